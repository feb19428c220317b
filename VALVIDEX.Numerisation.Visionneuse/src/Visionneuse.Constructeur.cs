using System;
using System.Linq;
using System.Windows.Forms;
using VALVIDEX.Framework.Commun;
using System.Drawing;
using VALVIDEX.Numerisation.ModuleDeScan;
using QAlbum;
using VALVIDEX.Framework.Images;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win;

namespace VALVIDEX.Numerisation.Visionneuse
{
    internal partial class Visionneuse : VALVIDEXForm
    {

        #region Constructeur
        #endregion

        #region Méthodes
        public delegate void ChangementTypeImageEventHandler(string pAncienNomImage, string pNouveauNomImage);

        private delegate void delegateAffichageInfoBulle(bool pToutActualiser, bool pValeurAncre);

        /// <summary>
        /// Calcul le décalage de l'image dans le picturebox en prenant en compte le zoom courant de l'image
        /// </summary>
        /// <returns></returns>
        private Point calculerDecalage()
        {
            Point lLeDecalage = new Point();
            lLeDecalage = Point.Empty;
            // Without a picture the offset stays (0,0).
            if (this.scalablePictureBox1.Picture != null)
            {
                // The displayed image is centred in the box. A box 800 wide showing a picture 1000
                // wide at zoom 50 draws 500, so the offset is (800-500)/2 = 150. The offset is
                // negative when the zoomed image is larger than the box.
                lLeDecalage.X = Convert.ToInt32((this.scalablePictureBox1.PictureBox.Width - this.scalablePictureBox1.Picture.Width * this.scalablePictureBox1.Zoom / 100.0) / 2.0);
                lLeDecalage.Y = Convert.ToInt32((this.scalablePictureBox1.PictureBox.Height - this.scalablePictureBox1.Picture.Height * this.scalablePictureBox1.Zoom / 100.0) / 2.0);
            }
            return lLeDecalage;
        }

        private Rectangle TailleReelleZoneAncre()
        {
            //Calcul le décalage entre l'affichage de l'image et le picturebox centre
            Point decalage = calculerDecalage();

            //Applique à ces dimensions un ration qui correspond au zoom et en ôtant le décalage
            int lWidth = Convert.ToInt32(Math.Max(0, 100 * (this._pXFinZoneAncre - this._pXDepZoneAncre) / this.scalablePictureBox1.Zoom));
            int lHeight = Convert.ToInt32(Math.Max(0, 100 * (this._pYFinZoneAncre - this._pYDepZoneAncre) / this.scalablePictureBox1.Zoom));
            // The start clamps to 0 when it lies left of or above the displayed image, but the
            // width and height are not reduced to match.
            int lX = Convert.ToInt32(Math.Max(0, 100 * (this._pXDepZoneAncre - decalage.X) / this.scalablePictureBox1.Zoom));
            int lY = Convert.ToInt32(Math.Max(0, 100 * (this._pYDepZoneAncre - decalage.Y) / this.scalablePictureBox1.Zoom));

            // A zone drawn upward or leftward gets a width or height clamped to 0. The whole
            // rectangle is then reset to 0,0,0,0, so every empty zone comes out as one single
            // value.
            if (lWidth == 0 || lHeight == 0)
            {
                lY = lX = lHeight = lWidth = 0;
            }

            Rectangle lRect = new Rectangle(lX, lY, lWidth, lHeight);
            return lRect;
        }

        private Rectangle TailleReelleZoneDonnee()
        {
            //Calcul le décalage entre l'affichage de l'image et le picturebox centre
            Point decalage = calculerDecalage();

            //Applique à ces dimensions un ration qui correspond au zoom et en ôtant le décalage
            int lWidth = Convert.ToInt32(Math.Max(0, 100 * (this._pXFinZoneDonnee - this._pXDepZoneDonnee) / this.scalablePictureBox1.Zoom));
            int lHeight = Convert.ToInt32(Math.Max(0, 100 * (this._pYFinZoneDonnee - this._pYDepZoneDonnee) / this.scalablePictureBox1.Zoom));
            int lX = Convert.ToInt32(Math.Max(0, 100 * (this._pXDepZoneDonnee - decalage.X) / this.scalablePictureBox1.Zoom));
            int lY = Convert.ToInt32(Math.Max(0, 100 * (this._pYDepZoneDonnee - decalage.Y) / this.scalablePictureBox1.Zoom));

            if (lWidth == 0 || lHeight == 0)
            {
                lY = lX = lHeight = lWidth = 0;
            }

            Rectangle lRect = new Rectangle(lX, lY, lWidth, lHeight);
            return lRect;
        }

        private Rectangle RectangleALaBonneTaille(Rectangle pMonRect)
        {
            //Calcul le décalage entre l'affichage de l'image et le picturebox centre
            Point decalage = calculerDecalage();

            // Reverse of the zone conversion: image x 200 at zoom 50 becomes 200/2 + 150 = 250 on
            // screen. Convert.ToInt32 rounds halves to even, and the result is not clamped.
            return new Rectangle(
                //Applique à ces dimensions un ration qui correspond au zoom et en ôtant le décalage
                Convert.ToInt32((pMonRect.X / (100.0 / this.scalablePictureBox1.Zoom)) + decalage.X),
                Convert.ToInt32((pMonRect.Y / (100.0 / this.scalablePictureBox1.Zoom)) + decalage.Y),
                Convert.ToInt32(pMonRect.Width / (100.0 / this.scalablePictureBox1.Zoom)),
                Convert.ToInt32(pMonRect.Height / (100.0 / this.scalablePictureBox1.Zoom)));
        }

        /// <summary>
        /// A screen point becomes an image point by the same rule as the zone starts, clamped to 0.
        /// </summary>
        private Point PointALaTailleReel(Int32 pX, Int32 pY)
        {
            //Calcul le décalage entre l'affichage de l'image et le picturebox centre
            Point decalage = calculerDecalage();

            return new Point(
                //Applique à ces dimensions un ration qui correspond au zoom et en ôtant le décalage
                Convert.ToInt32(Math.Max(0, 100 * (pX - decalage.X) / this.scalablePictureBox1.Zoom)),
                Convert.ToInt32(Math.Max(0, 100 * (pY - decalage.Y) / this.scalablePictureBox1.Zoom)));
        }

        /// <summary>
        /// default(TypeFichierValeur) is FichierTiff (0), not Inconnu, and no member has the value
        /// 2.
        /// </summary>
        private enum TypeFichierValeur
        {
            Inconnu = -1,
            FichierTiff = 0,
            FichierImage = 1,
            FichierPDFIncompatible = 3,
            FichierWord = 4,
            FichierExcel = 5,
            FichierApplication = 6,
            FichierSupprime = 7,
            FichierInaccessible = 8,
            FichierPDFenImage = 9
        }

        /// <summary>
        /// default(TypeCoinRedimension) is CoinHautGauche (0), not Inconnu.
        /// </summary>
        private enum TypeCoinRedimension
        {
            Inconnu = -1,
            CoinHautGauche = 0,
            CoinHautDroit = 1,
            CoinBasGauche = 2,
            CoinBasDroit = 3
        }

        private Rectangle AgrandirRectangle(System.Drawing.Rectangle pRect, int pNbPixels)
        {
            // The total width and height grow by pNbPixels, split around the rectangle. With 5,
            // the left edge moves 2 and the right edge 3. A negative value shrinks it.
            Rectangle lRectTmp = new Rectangle(pRect.X - pNbPixels / 2, pRect.Y - pNbPixels / 2, pRect.Width + pNbPixels, pRect.Height + pNbPixels);
            return lRectTmp;

        }




        #endregion

    }
}
