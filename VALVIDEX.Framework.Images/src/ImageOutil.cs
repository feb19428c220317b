using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Win32;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Supervision.Exceptions;
using VALVIDEX.Framework.Commun.Outils;

namespace VALVIDEX.Framework.Images
{
    /// <summary>
    /// Classe gérant la fusion, la séparation, la conversion des images.
    /// </summary>
    public static class ImageOutil
    {
        #region Champs

        /// <summary>
        /// Chemin de Ghostscript.
        /// </summary>
        static string _cheminGhostscript;
        /// <summary>
        /// Paramètres passés à GhostScript pour la transformation PDF TIFF N&B.
        /// </summary>
        static string _paramGhostScript;

        /// <summary>
        /// Gestion de la conversion couleur en noir et blanc
        /// </summary>
        private static ConversionNoirEtBlanc _conversion;

        /// <summary>
        /// Mode de fusion des images.
        /// </summary>
        static ModeFusionValeur _modeFusion;

        #endregion Champs

        private static string CheminGhostscript
        {
            get
            {
                // The registry lookup runs on first use and its result is kept. An empty value
                // triggers a new lookup.
                if (string.IsNullOrEmpty(_cheminGhostscript))
                {
                    _cheminGhostscript = RecupererCheminGhostscript();
                }
                return _cheminGhostscript;
            }
        }

        /// <summary>
        /// Gestion de la conversion couleur en noir et blanc.
        /// </summary>
        public static ConversionNoirEtBlanc Conversion
        {
            get
            {
                if (_conversion == null)
                {
                    // A shared converter is created on first use with no image.
                    // ConvertirImageEnNoirEtBlanc sets its image and size before each use.
                    _conversion = new ConversionNoirEtBlanc(null, 0, 0);
                }
                return _conversion;
            }
        }
        /// <summary>
        /// Paramètres passés à GhostScript pour la transformation PDF TIFF N&B.
        /// </summary>
        public static string ParamGhostScript
        {
            get
            {
                // A null value reads as empty, so it can always be concatenated into the command
                // line.
                if (_paramGhostScript != null)
                {
                    return _paramGhostScript;
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                _paramGhostScript = value;
            }
        }

        /// <summary>
        /// Mode de fusion des images.
        /// </summary>
        public static ModeFusionValeur ModeFusion
        {
            get
            {
                // 0 means "not read yet". The value is then read once from ServeurDemat.ini in the
                // application folder, defaulting to 1 (Interne_GDI). An ini value that is not a
                // defined member falls through to the default branch in the callers.
                if (_modeFusion == ModeFusionValeur.Non_Initialise)
                {
                    FichierIni mIni = new FichierIni(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServeurDemat.ini"));
                    _modeFusion = (ModeFusionValeur)mIni.GetInt("ServeurDocuments", "ModeFusion", 1);
                }
                return _modeFusion;
            }
            set
            {
                _modeFusion = value;
            }
        }

        /// <summary>
        /// Méthode pour récupérer le nombre de page d'un fichier image.
        /// </summary>
        /// <param name="pTypeFlux">Extension des fichiers.</param>
        /// <param name="pNomDocument">Nom du document image.</param>
        /// <returns>Le nombre de pages.</returns>
        public static int RecupererNombreDePageDocument(string pTypeFlux, string pNomDocument)
        {
            int numberofpages = 0;
            try
            {
                // On enlève le "." de l'extension s'il existe
                pTypeFlux = pTypeFlux.Replace(".", "");
                // An unknown extension returns 0 pages without an error. The leading dot is
                // removed first, so ".TIF" and "tif" are treated the same.
                switch (pTypeFlux.ToLower())
                {
                    case "tif":
                    case "tiff":
                        using (FileStream fs = new FileStream(pNomDocument, FileMode.Open, FileAccess.Read))
                        {
                            using (Image range = Image.FromStream(fs))
                            {
                                // The first frame dimension is used; for a multi-page TIFF its
                                // frame count is the page count.
                                FrameDimension framedimension = new FrameDimension(range.FrameDimensionsList[0]);
                                numberofpages = range.GetFrameCount(framedimension);
                            }
                        }

                        break;
                    case "bmp":
                    case "jpg":
                    case "jpeg":
                    case "png":
                    case "ico":
                    case "emf":
                    case "gif":
                        // On incrémente le nombre de page.
                        numberofpages = 1;
                        break;
                    case "pdf":
                        numberofpages = getNumberOfPdfPages(pNomDocument);
                        break;
                }
                return numberofpages;
            }
            catch (VALVIDEXMetierException mEx)
            {
                // Business exceptions are rethrown as they are, so they are not wrapped a second
                // time below.
                throw mEx;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ImageOutil.RecupererNombreDePageDocument({0}, {1})", pTypeFlux, pNomDocument);
                throw new VALVIDEXMetierException("ImageOutil.RecupererNombreDePageDocument", ex);
            }
        }

        #region Méthodes
        /// <summary>
        /// Méthode publique générique permettant de séparer les pages d'une image multipages.
        /// </summary>
        /// <param name="pImageOrigine">Image à séparer.</param>
        /// <param name="pAPartirDeLaPage">Page à partir de laquelle il faut appliquer le découpage.</param>
        /// <param name="pListeFichier">Liste des fichiers où il faut enregistrer les images.</param>
        /// <returns>Indique si l'opération s'est bien passée</returns>
        public static bool DetacherImage(string pImageOrigine, int pAPartirDeLaPage, out List<string> pListeFichier)
        {
            switch (ModeFusion)
            {
                case ModeFusionValeur.Interne_GDI:
                    return DetacherImage(pImageOrigine, pAPartirDeLaPage, null, out pListeFichier);
                case ModeFusionValeur.Externe_WIC:
                    return DetacherImageExterne(pImageOrigine, pAPartirDeLaPage, out pListeFichier);
            }
            // An uninitialised or unknown mode falls back to the internal split.
            return DetacherImage(pImageOrigine, pAPartirDeLaPage, null, out pListeFichier);
        }

        /// <summary>
        /// Méthode permettant de récupérer une page d'un fichier image.
        /// </summary>
        /// <param name="pImageOrigine">Image à séparer.</param>
        /// <param name="pAPartirDeLaPage">Page à partir de laquelle il faut appliquer le découpage.</param>
        /// <param name="pProgression">Méthode de progression utilisée pour mettre à jour l'ihm.</param>
        /// <param name="pListeFichier">Liste des fichiers où il faut enregistrer les images.</param>
        /// <returns>Indique si l'opération s'est bien passée</returns>
        public static bool DetacherImage(string pImageOrigine, int pAPartirDeLaPage, TiffManager.NotifierProgression pProgression, out List<string> pListeFichier)
        {
            try
            {
                pListeFichier = new List<string>();
                string vCouleur;
                // Only TIFF input is handled. Any other extension returns false with an empty
                // list.
                switch (Path.GetExtension(pImageOrigine).ToLower())
                {
                    case ".tif":
                    case ".tiff":
                        {
                            Loggers.Default.Debug("DetacherImage. Image origine : {0}", pImageOrigine);
                            using (TiffManager mUtil = new TiffManager(pImageOrigine))
                            {
                                // On sépare les images une par une , puis on les fusionne dans l'ordre demandé (rapidité en mode tiff)
                                pListeFichier = mUtil.SplitTiffImage(Path.GetDirectoryName(pImageOrigine), EncoderValue.CompressionLZW, pProgression);
                                // Splitting happens only when a page is given and the file has
                                // more than two pages. Otherwise the list of per-page files from
                                // SplitTiffImage is returned as is.
                                if (pAPartirDeLaPage > 0 && pListeFichier.Count > 2)
                                {
                                    List<string> pListeFichier2 = new List<string>();
                                    pListeFichier2.AddRange(pListeFichier);
                                    // Example with 5 pages and pAPartirDeLaPage = 3:
                                    // RemoveRange(2, 3) keeps pages 1–2 in the first list, and
                                    // RemoveRange(0, 2) on the copy keeps pages 3–5. The value
                                    // must be between 1 and Count, or RemoveRange throws.
                                    pListeFichier.RemoveRange(pAPartirDeLaPage - 1, pListeFichier.Count - pAPartirDeLaPage + 1);
                                    pListeFichier2.RemoveRange(0, pAPartirDeLaPage - 1);
                                    vCouleur = FichiersOutils.GetTempFileName(Path.GetDirectoryName(pImageOrigine), Path.GetFileNameWithoutExtension(pImageOrigine), "tif");
                                    string vNoire = FichiersOutils.GetTempFileName(Path.GetDirectoryName(pImageOrigine), Path.GetFileNameWithoutExtension(pImageOrigine), "tif");
                                    // Both joins must finish before the per-page files are deleted
                                    // below. The final list then holds exactly two files: the
                                    // pages before the split, then the rest.
                                    mUtil.JoinTiffImages(pListeFichier, vCouleur, EncoderValue.CompressionLZW);
                                    mUtil.JoinTiffImages(pListeFichier2, vNoire, EncoderValue.CompressionLZW);
                                    foreach (string vFile in pListeFichier)
                                    {
                                        if (File.Exists(vFile)) File.Delete(vFile);
                                    }
                                    foreach (string vFile in pListeFichier2)
                                    {
                                        if (File.Exists(vFile)) File.Delete(vFile);
                                    }
                                    pListeFichier.Clear();
                                    pListeFichier.Add(vCouleur);
                                    pListeFichier.Add(vNoire);
                                }
                            }
                            break;
                        }
                    default:
                        return false;
                }
                // Success also requires every resulting file to exist and be larger than 50 bytes.
                return VerifierDocumentNonCorrompu(pListeFichier);
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ImageOutil.DetacherImage({0}, {1})", pImageOrigine, pAPartirDeLaPage);
                throw new VALVIDEXMetierException("ImageOutil.DetacherImage", ex);
            }
        }

        /// <summary>
        /// Permet de convertir une image en image noire et blanche.
        /// </summary>
        /// <param name="pTypeFlux">Type de l'image.</param>
        /// <param name="pDocumentOrigine">Fichier à convertir.</param>
        /// <param name="pImageConvertie">Image N&B.</param>
        /// <returns>Indique si on a bien converti l'image.</returns>
        public static bool ConversionImageEnTiffNoirEtBlanc(string pTypeFlux, Stream pDocumentOrigine, out string pImageConvertie)
        {
            bool resultat = false;
            List<string> listeFichier = new List<string>();
            List<string> listeFichierFusion = new List<string>();
            try
            {
                pImageConvertie = null;

                // Erreur dans la récupération du flux ou le flux est vide.
                if (pDocumentOrigine == null)
                    return false;


                switch (pTypeFlux.ToLower())
                {
                    case "bmp":
                    case "jpg":
                    case "jpeg":
                    case "gif":
                    case "ico":
                    case "png":
                    case "emf":
                        // Dans le cas de fichier image monopage, on le passe en tiff noir et blanc.
                        using (Bitmap mBmpSource = new Bitmap(pDocumentOrigine))
                        {
                            string fichierConverti;
                            // A source that is already 1 bit per pixel is only re-saved as TIFF,
                            // without passing through the dithering.
                            if (mBmpSource.PixelFormat == PixelFormat.Format1bppIndexed)
                            {
                                fichierConverti = FichiersOutils.GetTempFileName(Path.GetTempPath(), "eictmp", "tiff");
                                mBmpSource.Save(fichierConverti, ImageFormat.Tiff);
                            }
                            else
                                ConvertirImageEnNoirEtBlanc(mBmpSource, out fichierConverti);
                            pImageConvertie = fichierConverti;
                            resultat = true;
                        }

                        break;
                    case "tif":
                    case "tiff":

                        // On découpe le fichier tiff pour passer chaque image en noir et blanc.
                        Image mTiff;
                        // Ouverture du flux
                        try
                        {
                            mTiff = Image.FromStream(pDocumentOrigine);
                        }
                        catch (Exception)
                        {
                            return false;
                        }

                        // A TIFF that is already 1 bit per pixel returns false, and
                        // pImageConvertie stays null. Callers that loop over pages, such as the
                        // PDF conversion, simply skip such a page.
                        if (mTiff.PixelFormat == PixelFormat.Format1bppIndexed)
                        {
                            resultat = false;
                        }
                        else
                        {
                            string vFichierTiff;
                            using (TiffManager mTiffUtil = new TiffManager(mTiff))
                            {
                                // Each frame is split into its own temporary file so it can be
                                // loaded as a plain Bitmap and converted separately.
                                listeFichier = mTiffUtil.SplitTiffImage(Path.GetTempPath(), EncoderValue.CompressionLZW);

                                foreach (string vFichier in listeFichier)
                                {
                                    using (Bitmap mBmpSource = new Bitmap(vFichier))
                                    {
                                        string fichierConverti;
                                        ConvertirImageEnNoirEtBlanc(mBmpSource, out fichierConverti);
                                        listeFichierFusion.Add(fichierConverti);
                                    }
                                }
                                vFichierTiff = FichiersOutils.GetTempFileName(Path.GetTempPath(), "eictmp", "tiff");
                                mTiffUtil.JoinTiffImages(listeFichierFusion, vFichierTiff, EncoderValue.CompressionLZW);
                            }

                            // The split frames and the converted frames are only temporary. The
                            // joined file at vFichierTiff is the only output kept.
                            foreach (string file in listeFichier)
                            {
                                File.Delete(file);
                            }

                            foreach (string file in listeFichierFusion)
                            {
                                File.Delete(file);
                            }

                            mTiff.Dispose();
                            pImageConvertie = vFichierTiff;
                            resultat = true;
                        }
                        break;
                    default:
                        resultat = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ImageOutil.ConversionImageEnTiffNoirEtBlanc({0}, Stream, out FileStream)", pTypeFlux);
                throw new VALVIDEXMetierException("ImageOutil.ConversionImageEnTiffNoirEtBlanc", ex);
            }

            return resultat;
        }

        /// <summary>
        /// Permet de convertir une image en image noire et blanche.
        /// </summary>
        /// <param name="pTypeFlux">Type de l'image.</param>
        /// <param name="pDocumentOrigine">Fichier à convertir.</param>
        /// <param name="pImageConvertie">Image N&B.</param>
        /// <returns>Indique si on a bien converti l'image.</returns>
        public static bool ConversionImageEnTiffNoirEtBlanc(string pTypeFlux, Stream pDocumentOrigine, out FileStream pImageConvertie)
        {
            bool resultat = false;
            try
            {
                pImageConvertie = null;
                string fichierConvertieString;
                resultat = ConversionImageEnTiffNoirEtBlanc(pTypeFlux, pDocumentOrigine, out fichierConvertieString);
                // The FileStream is opened here and handed to the caller, who must close it. The
                // temporary file behind it is not deleted by this method.
                if (resultat)
                    pImageConvertie = new FileStream(fichierConvertieString, FileMode.Open);
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ImageOutil.ConversionImageEnTiffNoirEtBlanc({0}, Stream, out FileStream)", pTypeFlux);
                throw new VALVIDEXMetierException("ImageOutil.ConversionImageEnTiffNoirEtBlanc", ex);
            }

            return resultat;
        }

        /// <summary>
        /// Méthode permettant de convertir une image couleur en image noire et blanche.
        /// </summary>
        /// <param name="pImageOrigine">Image couleur.</param>
        /// <param name="pFichierConvertie">Fichier image.</param>
        private static void ConvertirImageEnNoirEtBlanc(Bitmap pImageOrigine, out string pFichierConvertie)
        {
            try
            {
                float fDpiX = pImageOrigine.HorizontalResolution;
                float fDpiY = pImageOrigine.VerticalResolution;

                // Conversion is one static instance shared by every call. The image, size and
                // algorithm must all be set before BWImage is read, because BWImage uses the
                // current state.
                Conversion.SetImage(pImageOrigine);
                Conversion.Height = pImageOrigine.Height;
                Conversion.Width = pImageOrigine.Width;
                Conversion.DitherAlgo = ConversionNoirEtBlanc.BWAlgorithme.Haltone;

                Bitmap empty = Conversion.BWImage;
                // The source DPI is copied onto the result so the saved TIFF keeps the scan
                // resolution, which VerifierResolution later checks.
                empty.SetResolution(fDpiX, fDpiY);

                // libgdiplus (Mono) cannot save a 1-bit TIFF, so the page is written by TiffManager
                // (LibTiff.Net) with GDI+'s default LZW compression.
                using (TiffManager mTiff = new TiffManager(empty))
                {
                    pFichierConvertie = mTiff.SplitTiffImage(Path.GetTempPath(), EncoderValue.CompressionLZW)[0];
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ImageOutil.ConversionImageEnNoirEtBlanc(Bitmap, out string)");
                throw new VALVIDEXMetierException("ImageOutil.ConversionImageEnNoirEtBlanc", ex);
            }
        }

        /// <summary>
        /// Permet de fusionner des images ensembles.
        /// </summary>
        /// <param name="pListeImages">Liste de fichiers images.</param>
        /// <param name="pRepertoireFusion">Chemin du répertoire de fusion.</param>
        /// <param name="pProgression">Méthode de progression utilisée pour mettre à jour l'ihm.</param>
        /// <param name="pNomFichierFinal">Nom du fichier final.</param>
        /// <returns>Indique si l'opération s'est bien passé.</returns>
        public static bool FusionnerImages(List<string> pListeImages, string pRepertoireFusion, TiffManager.NotifierProgression pProgression, out string pNomFichierFinal)
        {
            // The output name is chosen before the merge, so the caller gets a path even when the
            // merge fails.
            pNomFichierFinal = FichiersOutils.GetTempFileName(pRepertoireFusion, "eictmp", "tif");
            return FusionnerImages(pListeImages, pNomFichierFinal, pProgression) != string.Empty;
        }

        /// <summary>
        /// Permet de fusionner des images ensembles.
        /// </summary>
        /// <param name="pListeImages">Liste de fichiers images.</param>
        /// <param name="pRepertoireFusion">Chemin du répertoire de fusion.</param>
		/// <param name="pNomFichierFinal">Nom du fichier final.</param>
        /// <returns>Indique si l'opération s'est bien passé.</returns>
        public static bool FusionnerImages(List<string> pListeImages, string pRepertoireFusion, out string pNomFichierFinal)
        {
            pNomFichierFinal = string.Empty;
            string nomFichierFinalTmp = null;
            switch (ModeFusion)
            {
                case ModeFusionValeur.Interne_GDI:
                        // The name is fixed first and passed to the merge. It is replaced only if
                        // the merge returns a non-empty name.
                        pNomFichierFinal = FichiersOutils.GetTempFileName(pRepertoireFusion, "eictmph", "tif");
                        nomFichierFinalTmp = FusionnerListeImages(pListeImages, pNomFichierFinal);

                        if(!string.IsNullOrEmpty(nomFichierFinalTmp)) pNomFichierFinal = nomFichierFinalTmp;
                    break;
                case ModeFusionValeur.Externe_WIC:
                    if (FusionnerImagesExterne(pListeImages, pRepertoireFusion, out nomFichierFinalTmp))
                        pNomFichierFinal = nomFichierFinalTmp;
                    break;
                default:
                        pNomFichierFinal = FichiersOutils.GetTempFileName(pRepertoireFusion, "eictmph", "tif");
                        nomFichierFinalTmp = FusionnerListeImages(pListeImages, pNomFichierFinal);
                        if(!string.IsNullOrEmpty(nomFichierFinalTmp)) pNomFichierFinal = nomFichierFinalTmp;         
                    break;
            }
            // Success needs a non-empty result and a final file larger than 50 bytes.
            return !string.IsNullOrEmpty(nomFichierFinalTmp) && VerifierDocumentNonCorrompu(nomFichierFinalTmp);
        }

        /// <summary>
        /// Permet de fusionner des images ensembles.
        /// </summary>
        /// <param name="pListeImages">Liste de fichiers images.</param>
        /// <param name="pNomFichierFinal">Nom du fichier final.</param>
        /// <returns>Indique si l'opération s'est bien passé.</returns>
        public static bool FusionnerImages(List<string> pListeImages, string pNomFichierFinal)
        {
            return FusionnerImages(pListeImages, pNomFichierFinal, null) != string.Empty;
        }

        /// <summary>
        /// Permet de fusionner des images ensembles.
        /// </summary>
        /// <param name="pListeImages">Liste de fichiers images.</param>
        /// <param name="pNomFichierFinal">Nom du fichier final.</param>
        /// <returns>Résultat de la fusion.</returns>
        private static string FusionnerListeImages(List<string> pListeImages, string pNomFichierFinal)
        {
            return FusionnerImages(pListeImages, pNomFichierFinal, null);
        }

        /// <summary>
        /// Permet de fusionner des images ensembles.
        /// </summary>
        /// <param name="pListeImages">Liste de fichiers images.</param>
        /// <param name="pNomFichierFinal">Nom du fichier final.</param>
        /// <param name="pProgression">Méthode de progression utilisée pour mettre à jour l'ihm.</param>
        /// <returns>Résultat de la fusion.</returns>
        public static string FusionnerImages(List<string> pListeImages, string pNomFichierFinal, TiffManager.NotifierProgression pProgression)
        {
            string fichierConverti = null;
            string erreur = null;
            try
            {
                List<string> listeFichierCouleurDelete = new List<string>();

                // The list passed in is changed in place: each EMF entry is replaced by the path
                // of a temporary TIFF. Those temporary files are deleted after the join.
                for (int cpt = 0; cpt < pListeImages.Count; cpt++)
                {
                    switch (Path.GetExtension(pListeImages[cpt]).ToLower())
                    {
                        case ".bmp":
                        case ".jpg":
                        case ".jpeg":
                        case ".gif":
                        case ".ico":
                        case ".png":
                        case ".tif":
                        case ".tiff":
                            break;
                        case ".emf":
                            using (FileStream fs = new FileStream(pListeImages[cpt], FileMode.Open, FileAccess.Read))
                            {
                                Image img = Image.FromStream(fs);

                                //on convertie le fichier EMF en TIf, sauvgrade du fichier temporaire EMF
                                fichierConverti = FichiersOutils.GetTempFileName(Path.GetTempPath(), "eictmp", "tif");
                                img.Save(fichierConverti, ImageFormat.Tiff);
                                pListeImages[cpt] = fichierConverti;
                                listeFichierCouleurDelete.Add(fichierConverti);
                            }

                            break;
                        // The first PDF found sends the whole list to the PDF merge and returns
                        // the output name at once. The merge's own result is not checked here, and
                        // any EMF converted before this point is not deleted.
                        case ".pdf":
                            //On cas de plusieurs pdf dans la liste on les fusionne en pdf + sauvgarde 
                            FusionnerPDF(pListeImages, pNomFichierFinal);
                            return pNomFichierFinal;
                        default:
                            // One entry with an unsupported extension aborts the merge and returns
                            // an empty string, which the callers treat as failure.
                            return string.Empty;
                    }

                }
                
                //Fusion des images tiff
                TiffManager tiffUtil = new TiffManager();
                erreur = tiffUtil.JoinTiffImages(pListeImages, pNomFichierFinal, EncoderValue.CompressionLZW, pProgression);
                //Suppression des fichiers couleurs temporaires
                foreach (string vFichier in listeFichierCouleurDelete)
                {
                    if (File.Exists(vFichier))
                        File.Delete(vFichier);
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ImageOutil.FusionnerImages({0}, {1})", pListeImages.ToString(), pNomFichierFinal);
                throw new VALVIDEXMetierException("ImageOutil.FusionnerImages", ex);
            }
            // This returns whatever JoinTiffImages gave back. The bool overloads count anything
            // other than an exact empty string as success.
            return erreur;
        }

        /// <summary>
        /// Méthode pour convertir un fichier pdf en fichier tiff.
        /// </summary>
        /// <param name="pFichierPDF">Fichier pdf à convertir.</param>
        /// <param name="pRepertoireFusion">Répertoire temporaire de stockage des fichiers.</param>
        /// <param name="pFichierTiffCree">Fichier tiff créé.</param>
        /// <returns>Indique si ça s'est bien passé.</returns>
        public static bool ConvertirPdfEnTiffNoirEtBlanc(string pFichierPDF, string pRepertoireFusion, out string pFichierTiffCree)
        {
            return ConvertirPdfEnTiffNoirEtBlanc(pFichierPDF, pRepertoireFusion, null, out pFichierTiffCree);
        }

        /// <summary>
        /// Méthode pour convertir un fichier pdf en fichier tiff.
        /// </summary>
        /// <param name="pFichierPDF">Fichier pdf à convertir.</param>
        /// <param name="pRepertoireFusion">Répertoire temporaire de stockage des fichiers.</param>
        /// <param name="pProgression">Méthode de progression utilisée pour mettre à jour l'ihm.</param>
        /// <param name="pFichierTiffCree">Fichier tiff créé.</param>
        /// <param name="limitsize">Force que la resultion finale dans les limites.</param>
        /// <returns>Indique si ça s'est bien passé.</returns>
        public static bool ConvertirPdfEnTiffNoirEtBlanc(string pFichierPDF, string pRepertoireFusion, TiffManager.NotifierProgression pProgression, out string pFichierTiffCree, Boolean limitsize = false)
        {
            bool resultat = false;
            string fichierTemporaire;
            string[] listeFichierPDF = null;
            List<string> listeFichierTemporaire = null;
            try
            {
                pFichierTiffCree = null;
                // Le nom du fichier où stocker le tif, il sera créé en plusieurs fichiers, un par page.
                pFichierTiffCree = FichiersOutils.GetTempFileName(pRepertoireFusion, "eictmpPdf%4d", "tif", false);
                if (limitsize)
                {
                    // This is the bounded variant: fit each page to fixed A4 media at 300x300 dpi.
                    // ParamGhostScript is not prepended here; only the default branch uses it.
                    resultat = LancerCommandeGhostscript(string.Format("-dBATCH -dSAFER -dNOPAUSE -sDEVICE=tiffgray -r300x300  "
                        + "-dPDFFitPage -sPAPERSIZE=a4 -dFIXEDMEDIA"
                        +" -sBandListStorage=memory -dBufferSpace=1000000000 -dBandBufferSpace=500000000 -dBandHeight=100 -sDither=adaptative " +
                        "-dAutoRotatePages=/None -sOutputFile=\"{0}\" \"{1}\"", pFichierTiffCree, pFichierPDF));
                }
                else
                {
                    // ParamGhostScript is prepended as free text and then run through
                    // string.Format. Any {0} or {1} inside it would be replaced by the output or
                    // input path.
                    resultat = LancerCommandeGhostscript(
                        string.Format(
                            ParamGhostScript
                        + " -dBATCH -dSAFER -dNOPAUSE -sDEVICE=tiffgray -r300x300 -sBandListStorage=memory -dBufferSpace=1000000000 -dBandBufferSpace=500000000 -dBandHeight=100 -sDither=adaptative "
                        +
                        "-dAutoRotatePages=/None -sOutputFile=\"{0}\" \"{1}\"", pFichierTiffCree, pFichierPDF));
                }
                if (resultat)
                {
                    try 
                    {
                        // Des fichiers ont été créés, on les parcourt dans l'ordre pour les passer en tiff noir et blanc
                        listeFichierTemporaire = new List<string>();
                        // Ghostscript writes one file per page by replacing %4d with the page
                        // number. Swapping %4d for * turns the output name into a search pattern
                        // that matches every page written by this call.
                        listeFichierPDF = Directory.GetFiles(pRepertoireFusion, Path.GetFileName(pFichierTiffCree.Replace("%4d", "*")));
                        // Directory.GetFiles does not guarantee any order. The names are sorted so
                        // the black-and-white pages are joined in the same order as the PDF.
                        Array.Sort(listeFichierPDF);
                        foreach (string fichierTiff in listeFichierPDF)
                        {
                            // Each page file is closed on both branches before the finally block
                            // deletes it. A file still open would make File.Delete fail there.
                            Stream fileSource = System.IO.File.Open(fichierTiff, FileMode.Open);
                            if (ConversionImageEnTiffNoirEtBlanc("tiff", fileSource, out fichierTemporaire))
                            {
                                fileSource.Close();
                                listeFichierTemporaire.Add(fichierTemporaire);
                            }
                            else fileSource.Close();
                            if (pProgression != null)
                            {
                                pProgression();
                            }
                        }
                        // On fusionne les tiff noir et blanc
                        TiffManager tiffUtil = new TiffManager();
                        // The joined result overwrites the path that held the %4d pattern.
                        // pFichierTiffCree is therefore the single multi-page output.
                        tiffUtil.JoinTiffImages(listeFichierTemporaire, pFichierTiffCree, EncoderValue.CompressionLZW);
                    }
                    finally
                    {
                        // Suppression des fichiers temporaires inutiles (pdf découpé)
                        if (listeFichierPDF != null)
                            foreach (string fichier in listeFichierPDF)
                            {
                                try
                                {
                                    if (File.Exists(fichier))
                                        File.Delete(fichier);
                                }
                                catch (Exception ex)
                                {
                                    Loggers.Default.Error(ex, "ImageOutil.ConvertirPdfEnTiffNoirEtBlanc({0}, {1}, TiffManager.NotifierProgression, out string) suppression listefichiers", pFichierPDF, pRepertoireFusion);
                                }
                            }
                        if (listeFichierTemporaire != null)
                            foreach (string fichier in listeFichierTemporaire)
                            {
                                try
                                {
                                    if (File.Exists(fichier))
                                        File.Delete(fichier);
                                }
                                catch (Exception ex)
                                {
                                    Loggers.Default.Error(ex, "ImageOutil.ConvertirPdfEnTiffNoirEtBlanc({0}, {1}, TiffManager.NotifierProgression, out string) suppression fichiersafusionner", pFichierPDF, pRepertoireFusion);
                                }
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                // This catch covers any exception, including Ghostscript failures on very large
                // pages. The first failure retries once with limitsize = true, which fits pages to
                // A4 at 300 dpi and so bounds their pixel size. A failure during that retry is
                // logged and rethrown, so the recursion stops after one level.
                if (!limitsize)
                {
                    //Bug avec stream quand Image trop grosse on applique une coupure à 600 000 000 pixel
                    return ConvertirPdfEnTiffNoirEtBlanc(pFichierPDF, pRepertoireFusion, pProgression, out pFichierTiffCree, true);
                }
                Loggers.Default.Error(ex, "ImageOutil.ConvertirPdfEnTiffNoirEtBlanc({0}, {1}, TiffManager.NotifierProgression, out string)", pFichierPDF, pRepertoireFusion);
                throw new VALVIDEXMetierException("ImageOutil.ConvertirPdfEnTiffNoirEtBlanc", ex);
            }
            return resultat;
        }

        /// <summary>
        /// Méthode pour convertir un fichier pdf en fichier tiff sans appliquer de noir et blanc dessus.
        /// </summary>
        /// <param name="pFichierPDF">Fichier pdf à convertir.</param>
        /// <param name="pRepertoireFusion">Répertoire temporaire de stockage des fichiers.</param>
        /// <param name="pFichierTiffCree">Fichier tiff créé.</param>
        /// <returns>Indique si ça s'est bien passé.</returns>
        public static bool ConvertirPdfEnTiffGris(string pFichierPDF, string pRepertoireFusion, out string pFichierTiffCree)
        {
            return ConvertirPdfEnTiffGris(pFichierPDF, pRepertoireFusion, null, out pFichierTiffCree);
        }

        /// <summary>
        /// Méthode pour convertir un fichier pdf en fichier tiff.
        /// </summary>
        /// <param name="pFichierPDF">Fichier pdf à convertir.</param>
        /// <param name="pRepertoireFusion">Répertoire temporaire de stockage des fichiers.</param>
        /// <param name="pProgression">Méthode de progression utilisée pour mettre à jour l'ihm.</param>
        /// <param name="pFichierTiffCree">Fichier tiff créé.</param>
        /// <returns>Indique si ça s'est bien passé.</returns>
        public static bool ConvertirPdfEnTiffGris(string pFichierPDF, string pRepertoireFusion, TiffManager.NotifierProgression pProgression, out string pFichierTiffCree)
        {
            bool resultat = false;
            try
            {
                pFichierTiffCree = null;
                // Le nom du fichier où stocker le tif, il sera créé en plusieurs fichiers, un par page.
                pFichierTiffCree = FichiersOutils.GetTempFileName(pRepertoireFusion, "eictmp", "tif", false);
                if (pProgression != null)
                {
                    pProgression();
                }
                resultat = LancerCommandeGhostscript(string.Format("-dBATCH -dSAFER -dNOPAUSE -sDEVICE=tiffgray -r300x300 -sBandListStorage=memory -dBufferSpace=1000000000 -dBandBufferSpace=500000000 -dBandHeight=100 -sDither=adaptative "
                + "-dAutoRotatePages=/None -sOutputFile=\"{0}\" \"{1}\"", pFichierTiffCree, pFichierPDF));
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ImageOutil.ConvertirPdfEnTiffGris({0}, {1}, TiffManager.NotifierProgression, out string)", pFichierPDF, pRepertoireFusion);
                throw new VALVIDEXMetierException("ImageOutil.ConvertirPdfEnTiffGris()", ex);
            }
            return resultat;
        }

        /// <summary>
        /// Méthode pour fusionner des fichiers pdf.
        /// </summary>
        /// <param name="pFichierPDF">Liste des fichiers pdf à fusionner.</param>
        /// <param name="pRepertoireFusion">Répertoire de stockage du fichier résultat.</param>
        /// <param name="pNomFichierFinal">Fichier créé.</param>
        /// <returns>Indique si ça s'est bien passé.</returns>
        public static bool FusionnerPDF(List<string> pFichierPDF, string pRepertoireFusion, out string pNomFichierFinal)
        {
            // Le nom du fichier où stocker le pdf créé.
            pNomFichierFinal = FichiersOutils.GetTempFileName(pRepertoireFusion, "eictmp", "pdf");
            return FusionnerPDF(pFichierPDF, pNomFichierFinal);


        }

        /// <summary>
        /// Méthode pour fusionner des fichiers pdf.
        /// </summary>
        /// <param name="pFichierPDF">Liste des fichiers pdf à fusionner.</param>
        /// <param name="pNomFichierFinal">Fichier créé.</param>
        /// <returns>Indique si ça s'est bien passé.</returns>
        public static bool FusionnerPDF(List<string> pFichierPDF, string pNomFichierFinal)
        {
            //On construit la ligne de commande de ghostscript
            string fichierCommande = string.Empty;
            try
            {
                foreach (string fichier in pFichierPDF)
                {
                    // Each path is wrapped in quotes, so paths containing spaces stay single
                    // arguments. Files are merged in list order.
                    fichierCommande += " \"" + fichier + "\"";
                }
                return LancerCommandeGhostscript(string.Format("-dBATCH -dSAFER -dNOPAUSE -q -sDEVICE=pdfwrite -sBandListStorage=memory -dBufferSpace=1000000000 -dBandBufferSpace=500000000 -dBandHeight=100 -dAutoRotatePages=/None -sOutputFile=\"{0}\"{1}", pNomFichierFinal, fichierCommande));
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ImageOutil.FusionnerPDF({0}, out string)", pFichierPDF);
                throw new VALVIDEXMetierException("ImageOutil.FusionnerPDF", ex);
            }
        }

        /// <summary>
        /// Méthode permettant de lancer une commande ghostscript.
        /// </summary>
        /// <param name="pCommande">Commande à exécuter en tant que paramètre de ligne de commande.</param>
        /// <returns>Indique si ça s'est bien passé.</returns>
        private static bool LancerCommandeGhostscript(string pCommande)
        {
            bool termineOK = false;

            StringBuilder strbOutput = new StringBuilder();
            StringBuilder strbError = new StringBuilder();
            
            // Instantiate AutoResetEvent
            AutoResetEvent outputWaitHandle = new AutoResetEvent(false);
            AutoResetEvent errorWaitHandle = new AutoResetEvent(false); 
            
            try
            {
                // Définir la spécification du processus.
                System.Diagnostics.ProcessStartInfo processStartInfo = new System.Diagnostics.ProcessStartInfo();
                processStartInfo.FileName = CheminGhostscript;
                processStartInfo.Arguments = pCommande;
                processStartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                processStartInfo.CreateNoWindow = true;
                processStartInfo.UseShellExecute = false;
                processStartInfo.RedirectStandardOutput = true;
                processStartInfo.RedirectStandardError = true;
                // Ghostscript writes in the system ANSI code page. Decoding stdout with
                // Encoding.Default keeps accented messages readable in the log.
                processStartInfo.StandardOutputEncoding = Encoding.Default;

                using (System.Diagnostics.Process pdfToTiffProcess = new System.Diagnostics.Process())
                {
                    pdfToTiffProcess.StartInfo = processStartInfo;

                    // Output lines are collected only for the log. A null Data marks the end of
                    // the stream. An empty buffer gets a leading newline so the logged text starts
                    // on its own line.
                    pdfToTiffProcess.OutputDataReceived += (sender, e) =>
                    {
                        // Le flux de sortie a été fermé (terminé)
                        if (e.Data == null)
                        {
                            outputWaitHandle.Set();
                        }
                        else 
                        {
                            if (strbOutput.Length == 0)
                            {
                                strbOutput.AppendLine();
                            }
                            strbOutput.AppendLine(e.Data);
                        }
                    };

                    pdfToTiffProcess.ErrorDataReceived += (sender, e) =>
                    {
                        if (e.Data == null)
                        {
                            errorWaitHandle.Set();
                        }
                        else 
                        {
                            if (strbError.Length == 0)
                            {
                                strbError.AppendLine();
                            }
                            strbError.AppendLine(e.Data);
                        }
                    };

                    pdfToTiffProcess.Start();

                    pdfToTiffProcess.BeginOutputReadLine();
                    pdfToTiffProcess.BeginErrorReadLine();

                    Loggers.Default.Debug("[GS] DEBUT {0}", pCommande);
                    // This waits up to 500000 ms (500 s). termineOK is true only if the process
                    // exited within that time. The exit code is not consulted.
                    termineOK = pdfToTiffProcess.WaitForExit(500000); // Temps d'attente de 500 secondes

                    // Affichage des sorties
                    if (strbOutput.Length > 0)
                        Loggers.Default.Debug("[GS] out: {0}", strbOutput.ToString());
                    if (strbError.Length > 0)
                        Loggers.Default.Warning("[GS] err: {0}", strbError.ToString());

                    Loggers.Default.Debug("[GS] FIN={0} {1}", termineOK, pCommande);

                    // On timeout the process is killed and false is returned. Callers treat false
                    // as "no output".
                    if (!termineOK)
                    {
                        // Le processus a duré plus du temps d'attente fixé, il est arrêté.
                        pdfToTiffProcess.Kill();
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ImageOutil.LancerCommandeGhostscript({0})", pCommande);
                throw new VALVIDEXMetierException("ImageOutil.LancerCommandeGhostscript", ex);
            }

            return termineOK;
        }


        /// <summary>
        /// Méthode publique permettant de récupérer le chemin où se trouve l'exécutable de ghostscript.
        /// </summary>
        /// <returns>le chemin où se trouve l'exécutable de ghostscript.</returns>
        private static string RecupererCheminGhostscript()
        {
            //recupération du chemin d'exécution
            string cheminVersionGhost;
            double _versionActif = 0.00;
            double _version;

            // Test la présence du répertoire que l'on recherche
            RegistryKey _key;
            try
            {
                _key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\GPL Ghostscript");
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ImageOutil.RecupererCheminGhostscript() - Problème lors de la lecture dans la base de registre : clé HKEYLocalMachine\\SOFTWARE\\GPL Ghostscript");
                throw new VALVIDEXMetierException("ImageOutil.RecupererCheminGhostscript", ex);
            }

            if (_key == null) throw new VALVIDEXMetierException("Impossible de convertir le pdf en image : Logiciel Ghostscript non présent sur le disque ou avec une version trop ancienne.");

            // parcourir les clés (version)
            foreach (string _subKeyName in _key.GetSubKeyNames())
            {
                // Each subkey name is a version such as "9.05". The dot is swapped for the current
                // culture's decimal separator so that double.TryParse reads it under cultures
                // using a comma. A name that does not parse leaves _version at 0 and cannot win.
                double.TryParse(_subKeyName.Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), out _version);
                if (_version > _versionActif) _versionActif = _version;
            }
            // Only a version strictly above 8.0 is accepted. If the key has no parsable subkey,
            // _versionActif stays 0.00 and this throws.
            if (_versionActif <= 8.0) throw new VALVIDEXMetierException("Version de Ghostscript trop ancienne. La version doit être au minimum la 8 et vous avez la : " + _versionActif.ToString());

            //récupération de la valeur de la clef dans le Registry du poste
            cheminVersionGhost = _key.OpenSubKey(string.Format("{0}", _versionActif.ToString("0.00").Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, "."))).GetValue("GS_DLL").ToString();
            // The console executable is expected in the same folder as the DLL named by GS_DLL.
            cheminVersionGhost = Path.GetDirectoryName(cheminVersionGhost) + "\\gswin32c.exe";

            // Test la présence de exécutable
            if (!System.IO.File.Exists(cheminVersionGhost)) throw new VALVIDEXMetierException("Exécutable de Ghostscript absent dans le répertoire : " + cheminVersionGhost);

            // y'a plus qu'a retourner le path 
            return cheminVersionGhost;
        }

        /// <summary>
        /// Méthode pour générer une imagette sous format jpeg.
        /// </summary>
        /// <param name="pImageEnCours">Image à partir de laquelle on génère une image.</param>
        /// <param name="pNomFichier">Nom du document à transformer.</param>
        /// <param name="pNomImagette">Nom de l'image résultat.</param>
        public static void GenererImagette(Image pImageEnCours, string pNomFichier, string pNomImagette)
        {
            // The longer side of the thumbnail is 50 pixels.
            int end = 50;
            Image new_image = null;
            float aspectRatio;
            float newWidth = 0;
            float newHeight = 0;
            try
            {
                //si l'image est paysage, on verifie la largeur.  0 passera toujours
                if (pImageEnCours.Width > pImageEnCours.Height)
                {
                    // Example for a landscape 1000x500 source: the ratio is 2, newHeight = 50 and
                    // newWidth = 25. Because GetThumbnailImage takes width first, this gives a
                    // 50x25 thumbnail.
                    aspectRatio = (float)pImageEnCours.Width / (float)pImageEnCours.Height;
                    newHeight = end;
                    newWidth = newHeight / aspectRatio;
                }
                else// portrait, test la hauteur.  
                {
                    // Example for a portrait 500x1000 source: newWidth = 50 and newHeight = 25,
                    // giving a 25x50 thumbnail.
                    aspectRatio = (float)pImageEnCours.Height / (float)pImageEnCours.Width;
                    newWidth = end;
                    newHeight = newWidth / aspectRatio;
                }
                //creation de l'image
                new_image = pImageEnCours.GetThumbnailImage(Convert.ToInt32(newHeight), Convert.ToInt32(newWidth), null, IntPtr.Zero);

                //sauvegarde dans le répertoire défini plus haut
                try
                {
                    new_image.Save(pNomImagette, ImageFormat.Jpeg);
                }
                catch (Exception ex)
                {
                    Loggers.Default.Error(ex, "ImageOutil.GenererImagette({0}, {1}) - Problème de sauvegarde, deuxième tentative.", pNomFichier, pNomImagette);
                    // If the JPEG cannot be saved, the source file is copied under the thumbnail
                    // name instead. File.Copy throws if that name already exists, and the outer
                    // catch then wraps the exception.
                    System.IO.File.Copy(pNomFichier, pNomImagette);
                }

                new_image.Dispose();
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ImageOutil.GenererImagette({0}, {1})", pNomFichier, pNomImagette);
                throw new VALVIDEXMetierException("ImageOutil.GenererImagette", ex);
            }
        }

        /// <summary>
        /// Méthodet pour vérifier la résolution d'une image.
        /// </summary>
        /// <param name="pNomfichier">Nom du fichier image.</param>
        /// <returns>Indique si la résolution est correcte.</returns>
        public static bool VerifierResolution(string pNomfichier)
        {
            string fichier = pNomfichier;
            List<string> listeFichiers;
            Image mImg;
            bool resultatFin = true;
            try
            {
                // Extensions not listed here, PDF included, are not checked and return true.
                switch (Path.GetExtension(pNomfichier).ToLower())
                {
                    case ".bmp":
                    case ".jpg":
                    case ".jpeg":
                    case ".gif":
                    case ".ico":
                    case ".png":
                    case ".emf":
                        using (FileStream fs = new FileStream(pNomfichier, FileMode.Open, FileAccess.Read))
                        {
                            mImg = Image.FromStream(fs);
                            //on conserve la résoltuion + ou - 100 dpi
                            if (mImg.HorizontalResolution < 300.0 || mImg.HorizontalResolution > 400.0 || mImg.VerticalResolution < 300.0 || mImg.VerticalResolution > 400.0)
                            {
                                mImg.Dispose();
                                resultatFin = false;
                            }
                        }
                        break;
                    case ".tif":
                    case ".tiff":
                        listeFichiers = new List<string>();
                        using (TiffManager mTiffUtil = new TiffManager(pNomfichier))
                        {
                            listeFichiers = mTiffUtil.SplitTiffImage(Path.GetTempPath(), EncoderValue.CompressionLZW);
                            foreach (string fichierTemp in listeFichiers)
                            {
                                using (FileStream fs = new FileStream(fichierTemp, FileMode.Open, FileAccess.Read))
                                {
                                    mImg = Image.FromStream(fs);
                                    //on conserve la résoltuion + ou - 100 dpi
                                    if (mImg.HorizontalResolution < 300.0 || mImg.HorizontalResolution > 400.0 || mImg.VerticalResolution < 300.0 || mImg.VerticalResolution > 400.0)
                                    {
                                        mImg.Dispose();
                                        resultatFin = false;
                                        // The first page out of range ends the check. The split
                                        // files are still deleted below.
                                        break;
                                    }
                                    mImg.Dispose();
                                }
                            }
                        }
                        foreach (string fichierASuppr in listeFichiers)
                        {
                            File.Delete(fichierASuppr);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "Acquisition.VerifierResolution({0})", fichier);
                // Unlike the other methods, any error here is logged and turned into false instead
                // of being thrown.
                return false;
            }
            return resultatFin;
        }

        /// <summary>
        /// Méthode permettant de convertir un fichier pdf en fichier image couleur.
        /// </summary>
        /// <param name="pFichierPDF">Chemin du fichier. Le fichier sera écrasé. renvoi le nouveau nom du fichier.</param>
        /// <param name="pRepertoireFusion">Répertoire de stockage des images créées.</param>
        /// <param name="pFichierCree">Liste des fichiers créés.</param>
        /// <returns>Indique si la méthode s'est bien passée.</returns>
        public static bool ConvertirPdfEnImage(string pFichierPDF, string pRepertoireFusion, out List<string> pFichierCree)
        {
            bool resultat = false;
            pFichierCree = null;
            try
            {
                // Le nom du fichier où stocker les images, il sera créé en plusieurs fichiers, un par page.
                string fichierTiffCree = FichiersOutils.GetTempFileName(pRepertoireFusion, "eictmpPdf%4d", "tiff", false);
                // Pages are fitted to fixed A4 media and rendered as 300 dpi JPEG images.
                resultat = LancerCommandeGhostscript(string.Format("-dBATCH -dSAFER -dNOPAUSE -dPDFFitPage -sPAPERSIZE=a4 -dFIXEDMEDIA -sDEVICE=jpeg -dQFactor=0.9"
                    + " -sBandListStorage=memory -dBufferSpace=1000000000 -dBandBufferSpace=500000000 -dBandHeight=100 -r300x300 -sDither=adaptative "
                + "-dAutoRotatePages=/None -sOutputFile=\"{0}\" \"{1}\"", fichierTiffCree, pFichierPDF));
                if (resultat)
                {
                    pFichierCree = new List<string>();
                    // Des fichiers ont été créés, on les parcourt dans l'ordre
                    string[] _listeFichierPDF = Directory.GetFiles(pRepertoireFusion, Path.GetFileName(fichierTiffCree.Replace("%4d", "*")));
                    // Des problèmes de conversion arrivaient avec le passage en couleur, on les ajoute dans le bon ordre.
                    Array.Sort(_listeFichierPDF);
                    foreach (string fichierImage in _listeFichierPDF)
                    {
                        pFichierCree.Add(fichierImage);
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ImageOutil.ConvertirPdfEnImage({0}, {1}, out List<string>)", pFichierPDF, pRepertoireFusion);
                throw new VALVIDEXMetierException("ImageOutil.ConvertirPdfEnImage()", ex);
            }
            return resultat;
        }

        /// <summary>
        /// Méthode permettant de détacher un pdf en plusieurs fichiers tiff.
        /// </summary>
        /// <param name="pFichierPDF">Chemin du fichier.</param>
        /// <returns>Indique si la méthode s'est bien passée.</returns>
        public static bool DetacherPDF_TO_TIFF(string pFichierPDF)
        {
            bool resultat = false;
            int nbPage = 0;
            try
            {
                // On regarde s'il y a plusieurs pages
                nbPage = getNumberOfPdfPages(pFichierPDF);

                // Récupération du nom du fichier
                for (int i = 1; i <= nbPage; i++)
                {
                    // The output name is built from the source name and page number: "scan.pdf"
                    // page 2 gives "scan.2.tif" in the same folder.
                    string fichierDuFutur = Path.Combine(Path.GetDirectoryName(pFichierPDF), string.Format("{0}.{1}.tif", Path.GetFileNameWithoutExtension(pFichierPDF), i));
                    // Each call renders a single page, because -dFirstPage and -dLastPage are both
                    // set to i.
                    LancerCommandeGhostscript(
                        string.Format("-dBATCH -dSAFER -dNOPAUSE -sDEVICE=tiffgray -r300x300 -sBandListStorage=memory -dBufferSpace=1000000000 -dBandBufferSpace=500000000 -dBandHeight=100 " +
                        "-dAutoRotatePages=/None -dFirstPage={0} -dLastPage={0} -sOutputFile=\"{1}\" \"{2}\"", i, fichierDuFutur, pFichierPDF));
                }

                resultat = true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ImageOutil.DetacherPDF_TO_TIFF({0})", pFichierPDF);
                throw new VALVIDEXMetierException("ImageOutil.DetacherPDF_TO_TIFF()", ex);
            }
            return resultat;
        }

        /// <summary>
        /// Méthode permettant de détacher un pdf en plusieurs fichiers pdf.
        /// </summary>
        /// <param name="pFichierPDF">Chemin du fichier.</param>
        /// <param name="pEffacerPDFOrigine">Indique si on efface le PDF original.</param>
        /// <returns>Indique si la méthode s'est bien passée.</returns>
        public static bool DetacherPDF(string pFichierPDF, bool pEffacerPDFOrigine)
        {
            bool resultat = false;
            int nbPage = 0;
            try
            {
                // On regarde s'il y a plusieurs pages
                nbPage = getNumberOfPdfPages(pFichierPDF);

                // Récupération du nom du fichier
                for (int i = 1; i <= nbPage; i++)
                {
                    string fichierDuFutur = Path.Combine(Path.GetDirectoryName(pFichierPDF), string.Format("{0}.{1}.pdf", Path.GetFileNameWithoutExtension(pFichierPDF), i));
                    LancerCommandeGhostscript(
                        string.Format("-dBATCH -dSAFER -dNOPAUSE -sDEVICE=pdfwrite -sBandListStorage=memory -dBufferSpace=1000000000 -dBandBufferSpace=500000000 -dBandHeight=100 " +
                        "-dAutoRotatePages=/None -dFirstPage={0} -dLastPage={0} -sOutputFile=\"{1}\" \"{2}\"", i, fichierDuFutur, pFichierPDF));
                }

                // The original is deleted only after every page command has run.
                if (pEffacerPDFOrigine)
                    File.Delete(pFichierPDF);

                resultat = true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ImageOutil.DetacherPDF({0}, {1})", pFichierPDF, pEffacerPDFOrigine);
                throw new VALVIDEXMetierException("ImageOutil.DetacherPDF", ex);
            }
            return resultat;
        }

        /// <summary>
        /// Méthode permettant de détacher un pdf en plusieurs fichiers pdf.
        /// </summary>
        /// <param name="pFichierPDF">Chemin du fichier.</param>
        /// <param name="pPrefixPage">Prefix des pages</param>
        /// <param name="pEffacerPDFOrigine">Indique si on efface le PDF original.</param>
        /// <returns>Indique si la méthode s'est bien passée.</returns>
        public static bool DetacherPDF(string pFichierPDF,string pPrefixPage, bool pEffacerPDFOrigine)
        {
            bool resultat = false;
            int nbPage = 0;
            try
            {
                // On regarde s'il y a plusieurs pages
                nbPage = getNumberOfPdfPages(pFichierPDF);
                // An empty prefix falls back to the source file name. The pages then take the same
                // names as in the two-argument overload.
                if (string.IsNullOrEmpty(pPrefixPage))
                {
                    pPrefixPage = Path.GetFileNameWithoutExtension(pFichierPDF);
                }
                // Récupération du nom du fichier
                for (int i = 1; i <= nbPage; i++)
                {
                    // For example, prefix "lot" and page 3 give "lot.3.pdf" next to the source
                    // PDF.
                    string fichierDuFutur = Path.Combine(Path.GetDirectoryName(pFichierPDF), string.Format("{0}.{1}.pdf", pPrefixPage, i));
                    LancerCommandeGhostscript(
                        string.Format("-dBATCH -dSAFER -dNOPAUSE -sDEVICE=pdfwrite -sBandListStorage=memory -dBufferSpace=1000000000 -dBandBufferSpace=500000000 -dBandHeight=100 " +
                        "-dAutoRotatePages=/None -dFirstPage={0} -dLastPage={0} -sOutputFile=\"{1}\" \"{2}\"", i, fichierDuFutur, pFichierPDF));
                }

                if (pEffacerPDFOrigine)
                    File.Delete(pFichierPDF);

                resultat = true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ImageOutil.DetacherPDF({0}, {1}, {2})", pFichierPDF, pPrefixPage, pEffacerPDFOrigine);
                throw new VALVIDEXMetierException("ImageOutil.DetacherPDF", ex);
            }
            return resultat;
        }


        #endregion Méthodes

        /// <summary>
        /// Méthode publique permettant de déterminer le nombre de pages d'un document pdf.
        /// </summary>
        /// <param name="pNomFichierPDF">Nom du fichier pdf.</param>
        /// <returns>Nombre de pages du document.</returns>
        public static int getNumberOfPdfPages(string pNomFichierPDF)
        {
            int _nb_page = 0;
            try
            {
                using (StreamReader sr = new StreamReader(File.OpenRead(pNomFichierPDF)))
                {
                    Loggers.Default.Debug("regex");
                    // This counts page objects written as "/Type /Page" with any spacing. [^s]
                    // rejects "/Pages", the page-tree nodes, so only leaf pages count. It needs
                    // one more character after "Page", so a match at the very end of the file is
                    // not counted.
                    Regex regex = new Regex(@"/Type\s*/Page[^s]");
                    _nb_page = regex.Matches(sr.ReadToEnd()).Count;

                    // The raw text scan finds nothing when page objects sit inside compressed
                    // object streams. iTextSharp then parses the real structure.
                    if (_nb_page == 0)
                    {
                        Loggers.Default.Debug("PdfReader");
                        iTextSharp.text.pdf.PdfReader reader = new iTextSharp.text.pdf.PdfReader(pNomFichierPDF);
                        _nb_page = reader.NumberOfPages;
                    }
                    // This is a last fallback through PDFsharp, used only when both earlier
                    // methods returned 0.
                    if (_nb_page == 0)
                    {
                        Loggers.Default.Debug("PDFSharp");
                        _nb_page = PDFSharp.PDFSharpOutil.DeterminerNombreDePage(pNomFichierPDF);
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ImageOutil.getNumberOfPdfPages({0})", pNomFichierPDF);
                throw new VALVIDEXMetierException("ImageOutil.getNumberOfPdfPages", ex);
            }
            return _nb_page;
        }

        /// <summary>
        /// Méthode permettant de vérifier la taille d'une liste de document non corrompu.
        /// </summary>
        /// <param name="pListeFichier">Liste de fichier.</param>
        /// <returns>Indique si la liste est valide.</returns>
        public static bool VerifierDocumentNonCorrompu(List<string> pListeFichier)
        {
            // An empty list counts as valid.
            foreach (string vFichier in pListeFichier)
                if (!VerifierDocumentNonCorrompu(vFichier))
                    return false;
            return true;
        }

        /// <summary>
        /// Méthode permettant de vérifier la taille d'un document non corrompu.
        /// </summary>
        /// <param name="pFichier">Chemin du fichier.</param>
        /// <returns>Indique si le fichier est valide.</returns>
        public static bool VerifierDocumentNonCorrompu(string pFichier)
        {
            try
            {
                // A missing file, or an error reading its size, counts as corrupt and never
                // throws.
                if (!File.Exists(pFichier))
                    return false;
                FileInfo vInfo = new FileInfo(pFichier);
                Loggers.Default.Debug("VerifierDocumentNonCorrompu - Le fichier est de taille {0}", vInfo.Length);
                // A file of 50 bytes or less is treated as corrupt. A header-only or truncated
                // image file stays below this size.
                return vInfo.Length > 50;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ImageOutil.VerifierDocumentCorrompu({0})", pFichier);
            }    
            return false;
        }
        /// <summary>
        /// Méthode utilisant l'application console VALVIDEX.Utilitaire.Images.exe pour découper l'image.
        /// </summary>      
        /// <param name="pImageOrigine">Image à séparer.</param>
        /// <param name="pAPartirDeLaPage">Page à partir de laquelle il faut appliquer le découpage.</param>
        /// <param name="pListeFichier">Liste des fichiers où il faut enregistrer les images.</param>
        /// <returns>Indique si l'opération s'est bien passée</returns>
        public static bool DetacherImageExterne(string pImageOrigine, int pAPartirDeLaPage, out List<string> pListeFichier)
        {
            pListeFichier = new List<string>();
            try
            {
                // The external tool writes its output under names containing this GUID. Its files
                // are found afterwards by scanning the source folder for that GUID.
                Guid vGuid = Guid.NewGuid();
                string vNom = System.IO.Path.Combine(Path.GetDirectoryName(pImageOrigine), vGuid.ToString() + ".tiff");
                Loggers.Default.Debug("ImageOutil.DetacherImageExterne({0}, {1}, {2})", pImageOrigine, pAPartirDeLaPage.ToString(), vNom);
                using (System.Diagnostics.Process vProc = new System.Diagnostics.Process())
                {
                    vProc.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    vProc.StartInfo.FileName = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"VALVIDEX.Utilitaire.Images.exe");
                    // Mode "1" tells the tool to split, followed by the source, the page to split
                    // from, and the output base name, each quoted.
                    vProc.StartInfo.Arguments = "1 " + FormaterChaine(pImageOrigine) + " " + pAPartirDeLaPage.ToString() + " " + FormaterChaine(vNom);
                    vProc.Start();
                    vProc.WaitForExit();
                }
                foreach (String vFile in new List<string>(Directory.GetFiles(Path.GetDirectoryName(pImageOrigine))))
                {
                    if (vFile.Contains(vGuid.ToString()))
                    {
                        Loggers.Default.Debug("ImageOutil.DetacherImageExterne2({0})", vFile);
                        pListeFichier.Add(vFile);
                    }
                }  
                // If no file containing the GUID appeared, the external split is treated as
                // failed.
                if(pListeFichier.Count == 0)
                    return false;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ImageOutil.DetacherImageExterne({0}, {1})", pImageOrigine, pAPartirDeLaPage);
                return false;
            }
            return VerifierDocumentNonCorrompu(pListeFichier);
        }

        /// <summary>
        /// Méthode utilisant l'application console VALVIDEX.Utilitaire.Images.exe pour fusionner les images.
        /// </summary> 
        /// <param name="pListeImages">Liste de fichiers images.</param>
        /// <param name="pRepertoireFusion">Chemin du répertoire de fusion.</param>
        /// <param name="pNomFichierFinal">Nom du fichier final.</param>
        /// <returns>Indique si l'opération s'est bien passée.</returns>
        public static bool FusionnerImagesExterne(List<string> pListeImages, string pRepertoireFusion, out string pNomFichierFinal)
        {
            pNomFichierFinal = string.Empty;
            List<String> vLstTemp = new List<String>();
            try
            {                
                Loggers.Default.Debug("ImageOutil.FusionnerImagesExterne({0})", pRepertoireFusion);
                Guid vGuid = Guid.NewGuid();
                // The inputs are renamed to base+1.tiff, base+2.tiff and so on, so the tool gets a
                // numbered sequence in list order. The loop in finally moves them back to their
                // original names.
                string vNom =  System.IO.Path.Combine(Path.GetDirectoryName(pRepertoireFusion), vGuid.ToString());
                pNomFichierFinal = System.IO.Path.Combine(Path.GetDirectoryName(pRepertoireFusion), Guid.NewGuid().ToString() + ".tiff");
                int i = 1;
                foreach(String vFile in pListeImages)
                {
                    Loggers.Default.Debug("ImageOutil.FusionnerImagesExterne2({0})", vFile);
                    System.IO.File.Move(vFile, vNom + i.ToString() + ".tiff");
                    vLstTemp.Add(vNom + i.ToString() + ".tiff");
                    i++;
                }
                Loggers.Default.Debug("ImageOutil.FusionnerImagesExterne3({0}, {1})", vNom, pNomFichierFinal); 
                using (System.Diagnostics.Process vProc = new System.Diagnostics.Process())
                {
                    vProc.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    vProc.StartInfo.FileName = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"VALVIDEX.Utilitaire.Images.exe");
                    // Mode "0" tells the tool to merge, and it receives the base name with ".tiff"
                    // appended.
                    vProc.StartInfo.Arguments = "0 " + FormaterChaine(vNom + ".tiff") + " " + FormaterChaine(pNomFichierFinal);
                    vProc.Start();
                    vProc.WaitForExit();
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged. The outcome then depends solely on whether the output
                // file exists and is larger than 50 bytes.
                Loggers.Default.Error(ex, "ImageOutil.FusionnerImagesExterne({0}, {1})",pListeImages[0], pRepertoireFusion);
            }
            finally
            {
                // Every input still under its temporary name is moved back, after a merge or a
                // failure alike.
                for (int j = 0; j < vLstTemp.Count; j++)
                {
                    try
                    {
                        if (System.IO.File.Exists(vLstTemp[j]) && !System.IO.File.Exists(pListeImages[j]))
                            System.IO.File.Move(vLstTemp[j], pListeImages[j]);
                    }
                    catch (Exception exRetour)
                    {
                        Loggers.Default.Error(exRetour, "ImageOutil.FusionnerImagesExterne({0}, {1})", vLstTemp[j], pListeImages[j]);
                    }
                }
            }
            return VerifierDocumentNonCorrompu(pNomFichierFinal);      
        }
        // Ajoute des guillemets pour protéger les espaces
        private static string FormaterChaine(string pChaine)
        {
            // The quotes keep a path with spaces as one argument on the command line.
            return "\""+pChaine+"\"" ;
        }

        #region Types

        /// <summary>
        /// Type permettant les différentes implémentations possibles de la méthode de fusion des images.
        /// </summary>
        public enum ModeFusionValeur
        {
            /// <summary>
            /// Non initialisé.
            /// </summary>
            Non_Initialise = 0,
            /// <summary>
            /// Traitement interne (GDI+).
            /// </summary>
            Interne_GDI = 1,
            /// <summary>
            /// Utilisation d'une application externe.
            /// </summary>
            Externe_WIC = 2
        }

        #endregion Types
    }
}
