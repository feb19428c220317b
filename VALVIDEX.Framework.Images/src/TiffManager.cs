using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using BitMiracle.LibTiff.Classic;
using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Supervision.Diagnostics;

namespace VALVIDEX.Framework.Images
{
    /// <summary>
    /// Classe gérant le découpage d'un TIFF multipages en un fichier par page et la fusion de fichiers images en un TIFF multipages.
    /// Les TIFF sont lus et écrits avec LibTiff.Net (libgdiplus ne sait enregistrer ni un TIFF 1 bit ni un TIFF multipages).
    /// </summary>
    public class TiffManager : IDisposable
    {
        #region Types

        /// <summary>
        /// Méthode de progression appelée après chaque page ou fichier traité.
        /// </summary>
        public delegate void NotifierProgression();

        /// <summary>
        /// Méthode appelée pour chaque page écrite lors du découpage.
        /// </summary>
        /// <param name="pNomFichier">Fichier de la page.</param>
        /// <param name="pPourcentage">Pourcentage de pages écrites.</param>
        /// <param name="pMax">Nombre de pages du document.</param>
        /// <param name="pAnnuler">Mis à vrai pour arrêter le découpage.</param>
        public delegate void NotifierFichier(string pNomFichier, int pPourcentage, int pMax, out bool pAnnuler);

        /// <summary>
        /// Page décodée : lignes 1 bit (noir et blanc) ou RVB 8 bits.
        /// </summary>
        private class Page
        {
            public int Largeur;
            public int Hauteur;
            public bool NoirEtBlanc;
            public bool ZeroEstBlanc;
            public float ResolutionX;
            public float ResolutionY;
            public int TailleLigne;
            public byte[] Donnees;
        }

        #endregion Types

        #region Champs

        /// <summary>
        /// Fichier image source.
        /// </summary>
        private string _nomFichier;
        /// <summary>
        /// Image source (non libérée ici).
        /// </summary>
        private Image _image;

        #endregion Champs

        #region Propriétés

        /// <summary>
        /// Plus petite résolution horizontale des pages découpées.
        /// </summary>
        public float ResolutionXMin { get; private set; }
        /// <summary>
        /// Plus petite résolution verticale des pages découpées.
        /// </summary>
        public float ResolutionYmin { get; private set; }
        /// <summary>
        /// Plus grande résolution horizontale des pages découpées.
        /// </summary>
        public float ResolutionXMax { get; private set; }
        /// <summary>
        /// Plus grande résolution verticale des pages découpées.
        /// </summary>
        public float ResolutionYMax { get; private set; }

        #endregion Propriétés

        #region Constructeurs

        public TiffManager()
        {
        }

        /// <param name="pNomFichier">Fichier image à découper.</param>
        public TiffManager(string pNomFichier)
        {
            _nomFichier = pNomFichier;
        }

        /// <param name="pImage">Image à découper.</param>
        public TiffManager(Image pImage)
        {
            _image = pImage;
        }

        #endregion Constructeurs

        #region Méthodes

        /// <summary>
        /// Découpe l'image en un fichier TIFF par page.
        /// </summary>
        /// <param name="pRepertoire">Répertoire des pages.</param>
        /// <param name="pCompression">Compression des pages.</param>
        /// <returns>Les fichiers des pages, dans l'ordre.</returns>
        public List<string> SplitTiffImage(string pRepertoire, EncoderValue pCompression)
        {
            return SplitTiffImage(pRepertoire, pCompression, false, null, null);
        }

        /// <summary>
        /// Découpe l'image en un fichier TIFF par page.
        /// </summary>
        /// <param name="pRepertoire">Répertoire des pages.</param>
        /// <param name="pCompression">Compression des pages.</param>
        /// <param name="pProgression">Méthode de progression appelée après chaque page.</param>
        /// <returns>Les fichiers des pages, dans l'ordre.</returns>
        public List<string> SplitTiffImage(string pRepertoire, EncoderValue pCompression, NotifierProgression pProgression)
        {
            return SplitTiffImage(pRepertoire, pCompression, false, null, pProgression);
        }

        /// <summary>
        /// Découpe l'image en un fichier TIFF par page, nommés &lt;préfixe&gt;000.tif, &lt;préfixe&gt;001.tif...
        /// </summary>
        /// <param name="pRepertoire">Répertoire des pages.</param>
        /// <param name="pCompression">Compression des pages.</param>
        /// <param name="pImagettes">Indique si l'imagette de chaque page est générée (&lt;page&gt;valvidex).</param>
        /// <param name="pNotification">Méthode appelée pour chaque page écrite ; elle peut arrêter le découpage.</param>
        /// <param name="pProgression">Méthode de progression appelée après chaque page.</param>
        /// <returns>Les fichiers des pages, dans l'ordre.</returns>
        public List<string> SplitTiffImage(string pRepertoire, EncoderValue pCompression, bool pImagettes, NotifierFichier pNotification, NotifierProgression pProgression = null)
        {
            List<string> listeFichiers = new List<string>();
            string prefixe = Path.ChangeExtension(FichiersOutils.GetTempFileName(pRepertoire, "eictmp", "tif", false), null);
            int nbPages = (_image != null) ? CompterPages(_image) : CompterPages(_nomFichier);
            bool annuler = false;

            ResolutionXMin = ResolutionYmin = ResolutionXMax = ResolutionYMax = 0;
            foreach (Page page in (_image != null) ? LirePages(_image) : LirePages(_nomFichier))
            {
                string nomPage = string.Format("{0}{1:000}.tif", prefixe, listeFichiers.Count);
                using (Tiff tiff = Tiff.Open(nomPage, "w"))
                {
                    EcrirePage(tiff, page, pCompression);
                }
                // Les résolutions extrêmes sont celles des pages écrites.
                if (listeFichiers.Count == 0 || page.ResolutionX < ResolutionXMin) ResolutionXMin = page.ResolutionX;
                if (listeFichiers.Count == 0 || page.ResolutionY < ResolutionYmin) ResolutionYmin = page.ResolutionY;
                if (page.ResolutionX > ResolutionXMax) ResolutionXMax = page.ResolutionX;
                if (page.ResolutionY > ResolutionYMax) ResolutionYMax = page.ResolutionY;
                listeFichiers.Add(nomPage);
                if (pImagettes)
                {
                    using (Image imagePage = Image.FromFile(nomPage))
                    {
                        ImageOutil.GenererImagette(imagePage, nomPage, nomPage + "valvidex");
                    }
                }

                if (pProgression != null)
                {
                    pProgression();
                }
                if (pNotification != null)
                {
                    pNotification(nomPage, listeFichiers.Count * 100 / nbPages, nbPages, out annuler);
                    if (annuler)
                        break;
                }
            }
            return listeFichiers;
        }

        /// <summary>
        /// Fusionne les pages des fichiers images dans un TIFF multipages.
        /// </summary>
        /// <param name="pListeFichiers">Fichiers images (TIFF éventuellement multipages, BMP, JPEG, PNG, GIF).</param>
        /// <param name="pNomFichierFinal">Fichier TIFF créé.</param>
        /// <param name="pCompression">Compression des pages.</param>
        /// <returns>Le fichier créé, chaîne vide en cas d'échec.</returns>
        public string JoinTiffImages(List<string> pListeFichiers, string pNomFichierFinal, EncoderValue pCompression)
        {
            return JoinTiffImages(pListeFichiers, pNomFichierFinal, pCompression, null);
        }

        /// <summary>
        /// Fusionne les pages des fichiers images dans un TIFF multipages.
        /// </summary>
        /// <param name="pListeFichiers">Fichiers images (TIFF éventuellement multipages, BMP, JPEG, PNG, GIF).</param>
        /// <param name="pNomFichierFinal">Fichier TIFF créé.</param>
        /// <param name="pCompression">Compression des pages.</param>
        /// <param name="pProgression">Méthode de progression appelée après chaque fichier.</param>
        /// <returns>Le fichier créé, chaîne vide en cas d'échec.</returns>
        public string JoinTiffImages(List<string> pListeFichiers, string pNomFichierFinal, EncoderValue pCompression, NotifierProgression pProgression)
        {
            try
            {
                using (Tiff tiff = Tiff.Open(pNomFichierFinal, "w"))
                {
                    foreach (string fichier in pListeFichiers)
                    {
                        foreach (Page page in LirePages(fichier))
                        {
                            EcrirePage(tiff, page, pCompression);
                        }
                        if (pProgression != null)
                        {
                            pProgression();
                        }
                    }
                }
                return pNomFichierFinal;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "TiffManager.JoinTiffImages({0})", pNomFichierFinal);
                return string.Empty;
            }
        }

        public void Dispose()
        {
            _image = null;
            _nomFichier = null;
        }

        #endregion Méthodes

        #region Lecture et écriture des pages

        private static bool EstTiff(string pNomFichier)
        {
            string extension = Path.GetExtension(pNomFichier).ToLower();
            return extension == ".tif" || extension == ".tiff";
        }

        private static int CompterPages(string pNomFichier)
        {
            if (!EstTiff(pNomFichier))
                return 1;
            using (Tiff tiff = Tiff.Open(pNomFichier, "r"))
            {
                return tiff.NumberOfDirectories();
            }
        }

        private static int CompterPages(Image pImage)
        {
            return pImage.GetFrameCount(new FrameDimension(pImage.FrameDimensionsList[0]));
        }

        /// <summary>
        /// Pages d'un fichier : par LibTiff pour un TIFF, par GDI+ pour les autres images.
        /// </summary>
        private static IEnumerable<Page> LirePages(string pNomFichier)
        {
            if (EstTiff(pNomFichier))
            {
                using (Tiff tiff = Tiff.Open(pNomFichier, "r"))
                {
                    if (tiff == null)
                        throw new IOException("TIFF illisible : " + pNomFichier);
                    do
                    {
                        yield return LirePage(tiff);
                    } while (tiff.ReadDirectory());
                }
            }
            else
            {
                using (Image image = Image.FromFile(pNomFichier))
                {
                    foreach (Page page in LirePages(image))
                        yield return page;
                }
            }
        }

        /// <summary>
        /// Pages d'une image GDI+ (une par trame).
        /// </summary>
        private static IEnumerable<Page> LirePages(Image pImage)
        {
            FrameDimension dimension = new FrameDimension(pImage.FrameDimensionsList[0]);
            int nbPages = pImage.GetFrameCount(dimension);
            for (int i = 0; i < nbPages; i++)
            {
                pImage.SelectActiveFrame(dimension, i);
                yield return LirePage(pImage);
            }
        }

        /// <summary>
        /// Page courante d'un TIFF : les lignes 1 bit sont gardées telles quelles, le reste est lu en RVB.
        /// </summary>
        private static Page LirePage(Tiff pTiff)
        {
            Page page = new Page();
            page.Largeur = pTiff.GetField(TiffTag.IMAGEWIDTH)[0].ToInt();
            page.Hauteur = pTiff.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
            FieldValue[] resolution = pTiff.GetField(TiffTag.XRESOLUTION);
            page.ResolutionX = resolution == null ? 0 : resolution[0].ToFloat();
            resolution = pTiff.GetField(TiffTag.YRESOLUTION);
            page.ResolutionY = resolution == null ? 0 : resolution[0].ToFloat();
            page.NoirEtBlanc = pTiff.GetFieldDefaulted(TiffTag.BITSPERSAMPLE)[0].ToInt() == 1 && pTiff.GetFieldDefaulted(TiffTag.SAMPLESPERPIXEL)[0].ToInt() == 1;

            if (page.NoirEtBlanc)
            {
                page.ZeroEstBlanc = pTiff.GetField(TiffTag.PHOTOMETRIC)[0].ToInt() == (int)Photometric.MINISWHITE;
                page.TailleLigne = pTiff.ScanlineSize();
                page.Donnees = new byte[page.TailleLigne * page.Hauteur];
                for (int ligne = 0; ligne < page.Hauteur; ligne++)
                {
                    pTiff.ReadScanline(page.Donnees, ligne * page.TailleLigne, ligne, 0);
                }
            }
            else
            {
                int[] raster = new int[page.Largeur * page.Hauteur];
                pTiff.ReadRGBAImageOriented(page.Largeur, page.Hauteur, raster, Orientation.TOPLEFT);
                page.TailleLigne = page.Largeur * 3;
                page.Donnees = new byte[page.TailleLigne * page.Hauteur];
                for (int i = 0; i < raster.Length; i++)
                {
                    page.Donnees[i * 3] = (byte)Tiff.GetR(raster[i]);
                    page.Donnees[i * 3 + 1] = (byte)Tiff.GetG(raster[i]);
                    page.Donnees[i * 3 + 2] = (byte)Tiff.GetB(raster[i]);
                }
            }
            return page;
        }

        /// <summary>
        /// Trame active d'une image GDI+ : une image 1 bit indexée est gardée en 1 bit, le reste est lu en RVB.
        /// </summary>
        private static Page LirePage(Image pImage)
        {
            Page page = new Page();
            page.Largeur = pImage.Width;
            page.Hauteur = pImage.Height;
            page.ResolutionX = pImage.HorizontalResolution;
            page.ResolutionY = pImage.VerticalResolution;
            page.NoirEtBlanc = pImage.PixelFormat == PixelFormat.Format1bppIndexed;
            page.TailleLigne = page.NoirEtBlanc ? (page.Largeur + 7) / 8 : page.Largeur * 3;
            page.Donnees = new byte[page.TailleLigne * page.Hauteur];
            Rectangle zone = new Rectangle(0, 0, page.Largeur, page.Hauteur);

            if (page.NoirEtBlanc)
            {
                Bitmap bitmap = (Bitmap)pImage;
                page.ZeroEstBlanc = bitmap.Palette.Entries[0].GetBrightness() > 0.5f;
                BitmapData donnees = bitmap.LockBits(zone, ImageLockMode.ReadOnly, PixelFormat.Format1bppIndexed);
                for (int ligne = 0; ligne < page.Hauteur; ligne++)
                {
                    Marshal.Copy(IntPtr.Add(donnees.Scan0, ligne * donnees.Stride), page.Donnees, ligne * page.TailleLigne, page.TailleLigne);
                }
                bitmap.UnlockBits(donnees);
            }
            else
            {
                using (Bitmap bitmap = new Bitmap(pImage))
                {
                    BitmapData donnees = bitmap.LockBits(zone, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                    byte[] ligneBgra = new byte[page.Largeur * 4];
                    for (int ligne = 0; ligne < page.Hauteur; ligne++)
                    {
                        Marshal.Copy(IntPtr.Add(donnees.Scan0, ligne * donnees.Stride), ligneBgra, 0, ligneBgra.Length);
                        for (int x = 0; x < page.Largeur; x++)
                        {
                            // BGRA (GDI+) vers RVB.
                            int cible = ligne * page.TailleLigne + x * 3;
                            page.Donnees[cible] = ligneBgra[x * 4 + 2];
                            page.Donnees[cible + 1] = ligneBgra[x * 4 + 1];
                            page.Donnees[cible + 2] = ligneBgra[x * 4];
                        }
                    }
                    bitmap.UnlockBits(donnees);
                }
            }
            return page;
        }

        /// <summary>
        /// Ecrit la page dans un nouveau répertoire (page) du TIFF.
        /// </summary>
        private static void EcrirePage(Tiff pTiff, Page pPage, EncoderValue pCompression)
        {
            pTiff.SetField(TiffTag.IMAGEWIDTH, pPage.Largeur);
            pTiff.SetField(TiffTag.IMAGELENGTH, pPage.Hauteur);
            pTiff.SetField(TiffTag.BITSPERSAMPLE, pPage.NoirEtBlanc ? 1 : 8);
            pTiff.SetField(TiffTag.SAMPLESPERPIXEL, pPage.NoirEtBlanc ? 1 : 3);
            pTiff.SetField(TiffTag.PHOTOMETRIC, !pPage.NoirEtBlanc ? Photometric.RGB : pPage.ZeroEstBlanc ? Photometric.MINISWHITE : Photometric.MINISBLACK);
            pTiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
            pTiff.SetField(TiffTag.COMPRESSION, CompressionTiff(pCompression));
            pTiff.SetField(TiffTag.ROWSPERSTRIP, pTiff.DefaultStripSize(0));
            if (pPage.ResolutionX > 0 && pPage.ResolutionY > 0)
            {
                pTiff.SetField(TiffTag.XRESOLUTION, pPage.ResolutionX);
                pTiff.SetField(TiffTag.YRESOLUTION, pPage.ResolutionY);
                pTiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
            }
            for (int ligne = 0; ligne < pPage.Hauteur; ligne++)
            {
                pTiff.WriteScanline(pPage.Donnees, ligne * pPage.TailleLigne, ligne, 0);
            }
            pTiff.WriteDirectory();
        }

        private static Compression CompressionTiff(EncoderValue pCompression)
        {
            switch (pCompression)
            {
                case EncoderValue.CompressionNone:
                    return Compression.NONE;
                case EncoderValue.CompressionCCITT3:
                    return Compression.CCITTFAX3;
                case EncoderValue.CompressionCCITT4:
                    return Compression.CCITTFAX4;
                case EncoderValue.CompressionRle:
                    return Compression.CCITTRLE;
                default:
                    return Compression.LZW;
            }
        }

        #endregion Lecture et écriture des pages
    }
}
