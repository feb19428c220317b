using System;
using System.Drawing;
using System.Text;
using VALVIDEX.Framework.Supervision.Diagnostics;

namespace VALVIDEX.Global.Metier.Modeles.Ged.FullText
{
    /// <summary>
    /// Un rectangle du full texte
    /// </summary>
    [Serializable]
    public abstract class GedRectangleFulltext
    {
        /// <summary>
        /// Numéro de la page
        /// </summary>
        public int NumPage { get; set; }

        /// <summary>
        /// Numéro de ligne
        /// </summary>
        public int NumLigne { get; set; }

        /// <summary>
        /// Valeur en X
        /// </summary>
        public int X { get; set; }
        
        /// <summary>
        /// Valeur en Y
        /// </summary>
        public int Y { get; set; }

        /// <summary>
        /// Hauteur
        /// </summary>
        public int Hauteur { get; set; }
        
        /// <summary>
        /// Largeur
        /// </summary>
        public int Largeur { get; set; }

        private Rectangle _rectangle;

        public Rectangle Rectangle
        {
            get
            {
                // A new rectangle is built from the current fields on every read, so it always
                // reflects the latest X, Y and size. The setter is never used.
                _rectangle = new Rectangle(this.X, this.Y, this.Largeur, this.Hauteur);
                return _rectangle;
            }
            private set
            {
                _rectangle = value;
            }
        }

        /// <summary>
        /// Mot dans un rectangle
        /// </summary>
        public StringBuilder Texte { get; set; }

        public GedRectangleFulltext()
        {
        }

        /// <summary>
        /// Retourne le tableau de byte du texte
        /// </summary>
        /// <returns></returns>
        public virtual byte[] GetBytes()
        {
            byte[] tabByte = null;
            try
            {
                // If Texte is null, the exception is logged and null is returned instead of a byte
                // array.
                tabByte = Encoding.Default.GetBytes(Texte.ToString());
            }
            catch (Exception e)
            {
                Loggers.Default.Error(e, "GedRectangleFulltext.GetByte()");
            }
            return tabByte;
        }
    }
}
