/*
 * Opens documents in the viewer from a local path, a technical reference with a document id, or a
 * GED document, and prints the loaded thumbnail pages. Image and PDF content is keyed by an id,
 * fetched into CacheDoc when absent, and its display is started with two callbacks:
 * LancerAfficherDocument for each page and LancerFinaliserOuvertureDocument at the end. Both
 * callbacks use Invoke to reach AfficherDocument and FinaliserOuvertureDocument on the form's
 * thread. AfficherDocument drops any call whose id differs from _idDocument, sorts the work by
 * extension, and adds thumbnails to lbImage through AfficherMiniature and
 * PreparerAfficherMiniature, or starts Word or Excel. printpage keeps _pageEnCours across
 * PrintPage events, and the _estChargementImageEnMemoire flag tells it whether each thumbnail's
 * Tag holds an Image or a file path.
 */
using Microsoft.Win32;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Global.CacheDocument;
using VALVIDEX.Global.Metier.Contrats.Ged;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Framework.Supervision.Exceptions;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Global.Services;
using VALVIDEX.Global.Ihm;

namespace VALVIDEX.Numerisation.Visionneuse
{
	internal partial class Visionneuse : VALVIDEXForm
	{
        #region Evenements impression
        /// <summary>
        /// Handles one PrintPage event, so it runs once per printed page. It uses _pageEnCours to
        /// carry its position between calls: 0 means a new print job, so the first page of the
        /// range is taken, and any other value is moved on by one. The page image is scaled to fit
        /// the printable area and is never enlarged. Errors are logged and shown to the user and
        /// are not rethrown.
        /// </summary>
        private void printpage(System.Object o, System.Drawing.Printing.PrintPageEventArgs e)
        {
            try
            {
                float largeurSurPage;

                float hauteurSurPage;
                PrintDocument pd = (PrintDocument) o;
                int pageDepart;
                int pageFin;
                // "All pages" covers thumbnails 1 to lbImage.Items.Count. Any other range takes
                // FromPage and ToPage from the print dialog as they stand. Example: 3 thumbnails
                // and range 2-3 give pages 2 then 3 on two successive calls.
                if (pd.PrinterSettings.PrintRange == PrintRange.AllPages)
                {
                    pageDepart = 1;
                    pageFin = lbImage.Items.Count;
                }
                else
                {
                    pageDepart = pd.PrinterSettings.FromPage;
                    pageFin = pd.PrinterSettings.ToPage;
                }
                if (_pageEnCours == 0)
                {
                    _pageEnCours = pageDepart;
                }
                else
                {
                    _pageEnCours++;
                }
                // A page outside the loaded thumbnails ends the job at once and draws nothing.
                if (_pageEnCours > lbImage.Items.Count || _pageEnCours < 1)
                {
                    e.HasMorePages = false;
                    return;
                }
                // PageBounds are in hundredths of an inch. The configured printer margins are
                // taken off to get the usable width and height.
                float tailleZonePageX = e.PageBounds.Width - Properties.Settings.Default.MargeHImprimante;
                float tailleZonePageY = e.PageBounds.Height - Properties.Settings.Default.MargeVImprimante;
                Image flux;
                // Each lbImage item is a thumbnail Image whose Tag holds either the full image
                // (in-memory loading) or the path of the full image file, which is loaded here.
                // The list index is the 1-based page number minus one.
                if (_estChargementImageEnMemoire)
                {
                    flux = (Image) ((Image) lbImage.Items[_pageEnCours - 1]).Tag;
                }
                else
                {
                    flux = Image.FromFile((string) ((Image) lbImage.Items[_pageEnCours - 1]).Tag);
                }

                // Converts pixels to hundredths of an inch by way of the image's DPI, so both
                // sizes are in the same unit as the page area. Example: 2480 px at 300 dpi gives
                // 2480 / 300 * 100 = 826.67.
                largeurSurPage = flux.Width / flux.HorizontalResolution * 100.0F;
                hauteurSurPage = flux.Height / flux.VerticalResolution * 100.0F;

                // Takes the smaller of the two ratios so the whole page fits in both directions,
                // and caps the result at 1 so small images print at their true size. Example: an
                // area of 800x1050 and an image of 826.67x1169.33 give min(0.968, 0.898) = 0.898,
                // so the image is drawn at about 742x1050 from the top-left corner.
                float pourcentage = Math.Min(tailleZonePageX / largeurSurPage, tailleZonePageY / hauteurSurPage);
                if (pourcentage > 1)
                {
                    pourcentage = 1;
                }
                e.Graphics.DrawImage(flux, 0, 0, pourcentage * largeurSurPage, pourcentage * hauteurSurPage);

                // Stopping at pageFin resets _pageEnCours to 0, so the next print job starts again
                // from its first page.
                if (_pageEnCours < pageFin)
                {
                    e.HasMorePages = true;
                }
                else
                {
                    e.HasMorePages = false;
                    _pageEnCours = 0;
                }
                // Only an image loaded from its file path here is disposed. An in-memory image is
                // still held by the thumbnail's Tag and is reused.
                if (!_estChargementImageEnMemoire)
                {
                    flux.Dispose();
                }
            }
            catch(Exception ex)
            {
                Loggers.Default.Error(ex, "Visionneuse.printpage(...)");
                MessageOutil.VALVIDEXErreur("Erreur à l'impression du document : " + ex.Message);
            }

        }
        #endregion

        #region Fonctions publiques
        /// <summary>
        /// Opens a local file. The previous document is closed first. The absolute path and its
        /// lowercase extension are stored, and the file type is set from the extension. With a null
        /// or empty name, the open goes on with whatever _nomFichierEnCours still holds, and
        /// finalisation shows the deleted-document picture when that name is empty too.
        /// </summary>
        public void OuvrirDocument(string pNomfichier, bool pModeOCR)
        {
            try
            {
                FermerDocumentInterne(true, false);
                _visionneuseEnModeOCR = pModeOCR;
                if (!string.IsNullOrEmpty(pNomfichier))
                {
                    pNomfichier = Path.GetFullPath(pNomfichier);
                    _nomFichierEnCours = pNomfichier;
                    _extensionFichierEnCours = Path.GetExtension(pNomfichier).ToLower();
                    DeterminerTypeDocument();
                }

                if (string.IsNullOrEmpty(_nomFichierEnCours))
                {
                    FinaliserOuvertureDocument(_nomFichierEnCours, string.Empty);
                    return;
                }

                // Image, TIFF and PDF files go through the document cache. Every other extension
                // is shown directly in this method.
                switch (Path.GetExtension(_nomFichierEnCours).ToLower())
                {
                    case ".bmp":
                    case ".jpg":
                    case ".jpeg":
                    case ".gif":
                    case ".ico":
                    case ".png":
                    case ".emf":
                    case ".tif":
                    case ".tiff":
                    case ".pdf":
                        // The MD5 of the file content is the cache id, so two files with the same
                        // bytes share one cache entry. A file not yet cached is stored under that
                        // id plus the file's extension, for example "<md5>.pdf".
                        FileStream fs = new FileStream(pNomfichier, FileMode.Open, FileAccess.Read);
                        string IDsocks = CryptageOutil.CalculerMd5(fs);

                        // Marks the load as in progress. FinaliserOuvertureDocument clears the
                        // flag once the open is complete.
                        _documentEnCoursDeChargement = true;

                        if (!CacheDoc.DocumentPresentDansCache(IDsocks))
                        {
                            RemotingStream remotingStream = new RemotingStream(fs);

                            CacheDoc.RecupererDocument(remotingStream, IDsocks + Path.GetExtension(pNomfichier));
                        }
                        else
                        {
                            // The stream is disposed here only when the document is already
                            // cached. Otherwise it is handed to the RemotingStream for the fetch.
                            fs.Dispose();
                        }

                        // _idDocument must be set before the display starts, because
                        // AfficherDocument ignores every callback whose id does not match it.
                        _idDocument = IDsocks;
                        CacheDoc.LancerAffichageDocument(IDsocks, LancerAfficherDocument, LancerFinaliserOuvertureDocument);
                        break;
                    default:
                        // Here the id is the file name itself, which matches the id passed to
                        // AfficherDocument on the next line, so its stale-call check lets the call
                        // through. No cache is used.
                        _idDocument = _nomFichierEnCours;
                        AfficherDocument(_nomFichierEnCours, _nomFichierEnCours, 1, 1);
                        FinaliserOuvertureDocument(_nomFichierEnCours, string.Empty);
                        break;
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "Visionneuse.OuvrirDocument({0},{1})", pNomfichier, pModeOCR.ToString());
                AfficheException.Afficher(ex);
            }
        }

        /// <summary>
        /// Opens a document identified by a technical reference and a document id. Read-only mode
        /// hides the image command panel, uses the simplified menu and turns selection mode off.
        /// The real lookup is done by OuvrirDocumentInterne, after the current document has been
        /// closed.
        /// </summary>
        public void OuvrirDocument(ReferenceTechnique pReferenceTechnique, string pIdDocument, bool pModeOCR, bool pLectureSeule = false)
        {
            panCommandeImage.Visible = !pLectureSeule;
            _menuSimplifie = pLectureSeule;
            _visionneuseEnModeSelection = !pLectureSeule;

            FermerDocumentInterne(true, false);
            _visionneuseEnModeOCR = pModeOCR;
            OuvrirDocumentInterne(pReferenceTechnique, pIdDocument);
        }

        /// <summary>
        /// Opens a GED document through the cache. Nothing is read from disk here: the content is
        /// fetched from the GED service only when the cache does not already hold this version.
        /// pAvecRetourOCR is stored inverted as _documentEstSansRetourOCR.
        /// </summary>
        public void OuvrirDocument(DocumentGedBase pDocumentGed, bool pAvecRetourOCR, bool pModeOCR)
        {
            try
            {
                FermerDocumentInterne(true, false);
                _documentGed = pDocumentGed;

                // The cache id joins the document id, the day, hour, minute and second of the last
                // file change, the current folder's technical reference and "." plus the stream
                // type, and then removes that extension. A document changed again therefore gets a
                // new id and is fetched again. Example: id "D12" changed on day 5 at 14:03:09 with
                // reference "R" gives "D1251439R".
                string IDsocks = Path.GetFileNameWithoutExtension(_documentGed.IdDocument + _documentGed.DateDerniereModifFichier.Day.ToString() + _documentGed.DateDerniereModifFichier.Hour.ToString() + _documentGed.DateDerniereModifFichier.Minute.ToString() + _documentGed.DateDerniereModifFichier.Second.ToString() + Environnement.DossierCourant.ReferenceTechnique + "." + _documentGed.TypeFlux);
                _extensionFichierEnCours = "." + _documentGed.TypeFlux.ToLower();

                _visionneuseEnModeOCR = pModeOCR;
                _documentEstSansRetourOCR = !pAvecRetourOCR;
                _documentEnCoursDeChargement = true;

                // Holding the shared cache instance makes the presence check and the fetch one
                // step with respect to any other code that locks the same object.
                lock (Cache.InstanceCacheDocument)
                {
                    if (!CacheDoc.DocumentPresentDansCache(IDsocks))
                    {
                        RemotingStream remotingStream = ServiceGed.RecupererFlux(Environnement.InfoCabinet, pDocumentGed);

                        CacheDoc.RecupererDocument(remotingStream, IDsocks, pDocumentGed.TypeFlux);
                    }
                }
                _idDocument = IDsocks;
                CacheDoc.LancerAffichageDocument(IDsocks, LancerAfficherDocument, LancerFinaliserOuvertureDocument);
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "Visionneuse.OuvrirDocument({0},{1})", pDocumentGed.IdDocument, pModeOCR.ToString());
                AfficheException.Afficher(ex);
            }
        }

        /// <summary>
        /// Cache completion callback. Invoke runs FinaliserOuvertureDocument synchronously on the
        /// form's thread, so controls may be touched from it. The calling thread waits until it has
        /// finished.
        /// </summary>
        private void LancerFinaliserOuvertureDocument(string pNomFichierFinal, string pFichierXml)
        {
            Invoke(new MethodInvoker(delegate ()
            {
                FinaliserOuvertureDocument(pNomFichierFinal, pFichierXml);
            }));
        }

        /// <summary>
        /// Final step of every open. It shows or hides the form, fills the file name when the cache
        /// supplied it, and picks a placeholder picture when the file is missing. It reads TIFF
        /// resolutions from the thumbnail XML, fills or hides the information panels, and may bring
        /// the earlier foreground window back. Exceptions are only logged, and in that case the
        /// progress bar and the loading flag are left as they are.
        /// </summary>
        private void FinaliserOuvertureDocument(string pNomFichierFinal, string pFichierXml)
        {
            try
            {
                int compteur = 0;
                lock (this)
                {
                    // The window in front is captured only while no handle is kept yet, so it
                    // stays the same across later openings until the handle is cleared. It is
                    // reactivated only in automatic display (an associated window sets it itself),
                    // so a viewer in a window of its own needs no Win32 call here.
                    if (_handleFenetreAReactiver == IntPtr.Zero && _affichageAutomatique)
                    {
                        _handleFenetreAReactiver = FonctionsNonManagees.GetForegroundWindow();

                        // Walks the z-order below the foreground window until it finds a visible
                        // one, taking at most 20000 steps. The counter reaching exactly 20000
                        // shows that the limit was hit, and that case is logged.
                        while (compteur < 20000 && !FonctionsNonManagees.IsWindowVisible(_handleFenetreAReactiver))
                        {
                            _handleFenetreAReactiver = FonctionsNonManagees.GetWindow(_handleFenetreAReactiver, FonctionsNonManagees.GetWindow_Cmd.GW_HWNDNEXT);
                            compteur++;
                        }

                        if (compteur == 20000)
                        {
                            Loggers.Default.Error("VisionneuseVALVIDEX.OuvrirDocumentInterne() - Attente supérieure à 10s", null);
                        }
                    }

                    // In print mode the form is hidden, so that opening for printing does not show
                    // the viewer.
                    if (VisionneuseEnModeImpression)
                    {
                        Hide();
                    }
                    else
                    {
                        if (!Visible)
                        {
                            Show();
                        }
                    }

                    _ancienFichierASupprimer = string.Empty;
                    if (!string.IsNullOrEmpty(pFichierXml) && File.Exists(pFichierXml))
                    {
                        // The thumbnail directory is taken from the folder of the XML file
                        // supplied by the cache, and only when that file exists.
                        _RepertoireImagette = Path.GetDirectoryName(pFichierXml);
                    }

                    // For cached documents _nomFichierEnCours may still be empty at this point.
                    // The file name produced by the cache then becomes the current file.
                    if (string.IsNullOrEmpty(_nomFichierEnCours))
                    {
                        _nomFichierEnCours = pNomFichierFinal;
                    }

                    panCommandeImage.Enabled = true;

                    GererActivationBoutonImage();

                    // An empty or missing file shows the deleted-document picture, resets the
                    // picture size to 0 and hides the document information. No extension-specific
                    // setup is done in that case.
                    if (string.IsNullOrEmpty(_nomFichierEnCours) || !File.Exists(_nomFichierEnCours))
                    {
                        _widthPicture = 0;
                        _heigthPicture = 0;
                        scalablePictureBox1.Picture = Properties.Resources.Document_supprime;
                        _typeFichier = TypeFichierValeur.FichierSupprime;

                        CacherInformationsDocument();
                    }
                    else
                    {
                        switch (_extensionFichierEnCours)
                        {
                            case ".tif":
                            case ".tiff":
                                // A single-page TIFF collapses the thumbnail side panel, because
                                // there is only one image to pick from.
                                if (!splitButtonContainer1.IsCollapsed && lbImage.Items.Count == 1)
                                {
                                    splitButtonContainer1.IsCollapsed = true;
                                }
                                GererActivationBoutonImage();
                                if (new FileInfo(pFichierXml).Exists)
                                {
                                    // An XML file with no thumbnail loaded means the file could
                                    // not be read as an image, so the corrupted-document picture
                                    // replaces it.
                                    if (lbImage.Items.Count == 0) // Le fichier n'est pas une image
                                    {
                                        _widthPicture = 0;
                                        _heigthPicture = 0;
                                        scalablePictureBox1.Picture = Properties.Resources.Document_Corrompu;
                                        _typeFichier = TypeFichierValeur.FichierSupprime;

                                        CacherInformationsDocument();
                                    }
                                    VALVIDEXXmlDocument valvidexXmlDocument = new VALVIDEXXmlDocument();
                                    valvidexXmlDocument.Load(pFichierXml);
                                    XmlNode node = valvidexXmlDocument.SimpleSelectSingleNode("ResolutionImage", null, null, null);

                                    // The ResolutionImage element gives the smallest and largest X
                                    // and Y resolutions found across the pages. Each attribute is
                                    // read with Convert.ToSingle.
                                    _resolutionXMin = Convert.ToSingle(node.Attributes["ResolutionXMin"].Value);
                                    _resolutionYMin = Convert.ToSingle(node.Attributes["ResolutionYMin"].Value);
                                    _resolutionXMax = Convert.ToSingle(node.Attributes["ResolutionXMax"].Value);
                                    _resolutionYMax = Convert.ToSingle(node.Attributes["ResolutionYMax"].Value);
                                }
                                // When both maxima are still 0, as happens without the XML, the
                                // resolution of the displayed picture is used for both minimum and
                                // maximum.
                                if (_resolutionXMax == 0 && _resolutionYMax == 0)
                                {
                                    _resolutionXMax = _resolutionXMin = scalablePictureBox1.Picture.HorizontalResolution;
                                    _resolutionYMax = _resolutionYMin = scalablePictureBox1.Picture.VerticalResolution;
                                }
                                scalablePictureBox1.PositionFenetreZoom = Properties.Settings.Default.PositionFenetreZoom;
                                scalablePictureBox1.PictureTrackerVisible = Properties.Settings.Default.OuvertureFenetreZoom;
                                break;
                            case ".pdf":
                                GererActivationBoutonImage();
                                break;
                            default:
                                break;
                        }

                        // Document information is shown for GED documents and for unknown, plain
                        // image and image-rendered PDF types. Other files only get their name as
                        // the window title, and their information and annotation are cleared.
                        if (_documentGed != null || _typeFichier == TypeFichierValeur.Inconnu || _typeFichier == TypeFichierValeur.FichierImage || _typeFichier == TypeFichierValeur.FichierPDFenImage)
                        {
                            if (_afficherInformationDocument)
                            {
                                AfficherInformationsDocument();
                                AfficherInformationsImage();

                                // The index panel's collapsed state follows the saved user
                                // setting, while its second panel is always expanded here.
                                sbcPrincipal.IsCollapsed = Properties.Settings.Default.FermeturePanelIndex;

                                sbcPrincipal.Panel2Collapsed = false;
                            }
                            if (!sbcPrincipal.IsCollapsed)
                            {
                                PositionPanel(10, dgvIndexGed.Rows.Count);
                            }

                            if (_documentGed != null)
                            {
                                tbxAnnotation.Text = _documentGed.Annotation;
                            }
                        }
                        else
                        {
                            SetTitre(_nomFichierEnCours);
                            CacherInformationsDocument();
                            tbxAnnotation.Text = string.Empty;
                        }

                        GererAffichagePanelAnnotation();

                        _modificationEffectuee = false;
                    }

                    // Types other than plain image and unknown refresh the image menu. For a GED
                    // document the local copy is also made read-only, so edits in an external
                    // application cannot change it.
                    if (_typeFichier != TypeFichierValeur.FichierImage && _typeFichier != TypeFichierValeur.Inconnu)
                    {
                        ActiverMenuImage();

                        if (_documentGed != null)
                        {
                            if (File.Exists(_nomFichierEnCours))
                            {
                                File.SetAttributes(_nomFichierEnCours, File.GetAttributes(_nomFichierEnCours) | FileAttributes.ReadOnly);
                            }
                        }
                    }

                    // After Word or Excel has been launched, the window captured above is switched
                    // back to the front, but only in automatic display or when an associated
                    // window is set.
                    if (_affichageAutomatique || HandleFenetreAssociee != IntPtr.Zero)
                    {
                        if (_typeFichier == TypeFichierValeur.FichierWord || _typeFichier == TypeFichierValeur.FichierExcel)
                        {
                            FonctionsNonManagees.SwitchToThisWindow(_handleFenetreAReactiver, true);
                        }
                    }
                } //LOCK
                

                toolStripProgressBarOuverture.Visible = false;

                _documentEnCoursDeChargement = false;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "Visionneuse.FinaliserOuvertureDocument({0}, {1})", pNomFichierFinal, pFichierXml);
            }
        }

        /// <summary>
        /// Maps the lowercase extension to a file type. Any extension not listed counts as a
        /// generic application file. AfficherDocument sets the type again from the same extension
        /// when the content arrives.
        /// </summary>
        private void DeterminerTypeDocument()
        {
            switch (_extensionFichierEnCours)
            {
                case ".tif":
                case ".tiff":
                    _typeFichier = TypeFichierValeur.FichierTiff;
                    break;
                case ".pdf":
                    _typeFichier = TypeFichierValeur.FichierPDFenImage;
                    break;
                case ".bmp":
                case ".jpg":
                case ".jpeg":
                case ".gif":
                case ".ico":
                case ".png":
                case ".emf":
                    _typeFichier = TypeFichierValeur.FichierImage;
                    break;
                case ".doc":
                case ".docx":
                case ".docm":
                case ".dot":
                case ".rtf":
                case ".txt":
                case ".wri":
                    _typeFichier = TypeFichierValeur.FichierWord;
                    break;
                case ".xls":
                case ".xlt":
                case ".xlsx":
                case ".xlsm":
                case ".xltm":
                case ".xlsb":
                    _typeFichier = TypeFichierValeur.FichierExcel;
                    break;
                default:
                    _typeFichier = TypeFichierValeur.FichierApplication;
                    break;
            }
        }

        private void AfficherPremiereImage()
        {
            try
            {
                // Acts only when thumbnails exist and none is selected yet. This means the first
                // thumbnail added selects itself, and later ones leave the user's selection alone.
                if (lbImage.Items.Count > 0 && lbImage.SelectedIndex == -1)
                {
                    lbImage.SelectedIndex = 0;
                    // The flag is raised only for the call that fills the zoom choices, so that
                    // this change is marked as automatic rather than as a user action.
                    _estChangementZoomAuto = true;
                    AjouterValeurZoomPossible();
                    _estChangementZoomAuto = false;
                    ActiverMenuImage();

                    // A saved zoom of 0 is passed together with true as the second argument. Any
                    // other saved value is passed with false.
                    scalablePictureBox1.ChangerZoomImage(Properties.Settings.Default.ZoomVisionneuse, Properties.Settings.Default.ZoomVisionneuse == 0);
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "Visionneuse.AfficherPremiereImage()");
            }
        }

        /// <summary>
        /// Shows the unknown-format picture, resets the picture size and treats the document as a
        /// generic application file.
        /// </summary>
        private void OuvrirDocumentFormatInconnu()
        {
            try
            {
                _widthPicture = 0;
                _heigthPicture = 0;
                scalablePictureBox1.Picture = Properties.Resources.Format_inconnu;
                _typeFichier = TypeFichierValeur.FichierApplication;
                ActiverMenuImage();
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "Visionneuse.OuvrirDocumentFormatInconnu()");
            }
        }

        /// <summary>
        /// Checks the preconditions in order: the server must be reachable, a user must be logged
        /// in, and a current folder with a named technical reference must exist. The first check
        /// that fails shows its own "inaccessible" picture. When all three pass, the GED document
        /// is fetched and opened. The form is shown in every case.
        /// </summary>
        private void OuvrirDocumentInterne(ReferenceTechnique pReferenceTechnique, string pIdDocument)
        {
            _referenceTechnique = pReferenceTechnique;
            _idDocumentOrigine = pIdDocument;

            if (!Environnement.EstServeurAccessible())
            {
                _typeFichier = TypeFichierValeur.FichierInaccessible;
                _widthPicture = 0;
                _heigthPicture = 0;
                scalablePictureBox1.Picture = Properties.Resources.Document_Inaccessible_Serveur_Inacessible;
                ActiverMenuImage();
            }
            else if (Environnement.UtilisateurCourant == null)
            {
                _typeFichier = TypeFichierValeur.FichierInaccessible;
                _widthPicture = 0;
                _heigthPicture = 0;
                // The missing-password picture depends on whether the cabinet version is running.
                if (ServiceGlobal.EstVersionCabinet)
                {
                    scalablePictureBox1.Picture = Properties.Resources.Document_Inaccessible_Mot_De_Passe;
                }
                else
                {
                    scalablePictureBox1.Picture = Properties.Resources.Document_Inaccessible_Mot_De_Passe_Entreprise;
                }
                ActiverMenuImage();
            }
            else if ((Environnement.DossierCourant == null || String.IsNullOrEmpty(Environnement.DossierCourant.ReferenceTechnique.Nom)))
            {
                _typeFichier = TypeFichierValeur.FichierInaccessible;
                _widthPicture = 0;
                _heigthPicture = 0;
                scalablePictureBox1.Picture = Properties.Resources.Document_Inaccessible_Aucune_Reverence;
                ActiverMenuImage();
            }
            else
            {
                try
                {
                    _documentGed = ServiceGed.RecupererDocument(Environnement.InfoCabinet, pReferenceTechnique, pIdDocument);

                    // A null GED document, like a deleted-document exception, goes straight to
                    // finalisation with empty names. That path shows the deleted-document picture
                    // when no current file name is set.
                    if (_documentGed != null)
                    {
                        OuvrirDocument(_documentGed, true, _visionneuseEnModeOCR);
                    }
                    else
                    {
                        FinaliserOuvertureDocument(String.Empty, String.Empty);
                    }
                }
                catch (Exception ex)
                {
                    // Only a deleted-document error wrapped as the inner exception is told apart.
                    // Any other failure is shown as an unreachable server.
                    if (ex.InnerException is VALVIDEXGedDocumentSupprimeException)
                    {
                        FinaliserOuvertureDocument(String.Empty, String.Empty);
                    }
                    else
                    {
                        _typeFichier = TypeFichierValeur.FichierInaccessible;
                        _widthPicture = 0;
                        _heigthPicture = 0;
                        scalablePictureBox1.Picture = Properties.Resources.Document_Inaccessible_Serveur_Inacessible;
                        ActiverMenuImage();
                    }
                }
            }
            if (!Visible)
            {
                Show();
            }
        }

        /// <summary>
        /// Per-page cache callback. Invoke runs AfficherDocument on the form's thread and waits for
        /// it to finish.
        /// </summary>
        private void LancerAfficherDocument(string pIdDocument, string pNomFichierImage, int pProgression, int pMax)
        {
            Invoke(new MethodInvoker(delegate ()
            {
                AfficherDocument(pIdDocument, pNomFichierImage, pProgression, pMax);
            }));
        }

        /// <summary>
        /// Shows the content received for one id. Images, TIFF and PDF pages are added as
        /// thumbnails. Word and Excel files are opened in the application found in the registry,
        /// and when none is registered a placeholder that depends on the platform is shown. Errors
        /// are logged and not rethrown.
        /// </summary>
        private void AfficherDocument(string pIdDocument, string pNomfichier, int pProgression, int pMax)
        {
            RegistryKey registryKey = null;
            try
            {
                // on vérifie si le nom du socket en cours arrive 
                // pour éviter l'affichage d'un mauvais document
                if (pIdDocument != _idDocument)
                {
                    return;
                }
                // Locking the form makes this display step run one at a time with
                // FinaliserOuvertureDocument and any other code that locks the form.
                lock (this)
                {
                    switch (_extensionFichierEnCours)
                    {
                        case ".tif":
                        case ".tiff":
                            _typeFichier = TypeFichierValeur.FichierTiff;
                            // A TIFF page is added as one thumbnail out of pMax, and the image
                            // commands stay disabled until finalisation turns them back on.
                            AfficherMiniature(pNomfichier, pProgression, pMax);
                            panCommandeImage.Enabled = false;
                            break;
                        case ".pdf":
                            try
                            {
                                _typeFichier = TypeFichierValeur.FichierPDFenImage;
                                AfficherMiniature(pNomfichier, pProgression, pMax);
                            }
                            catch (Exception)
                            {
                                _typeFichier = TypeFichierValeur.FichierPDFIncompatible;
                                LancerApplicationExterne(pNomfichier, null);/* on lance l'applicatif externe */
                            }
                            break;
                        case ".bmp":
                        case ".jpg":
                        case ".jpeg":
                        case ".gif":
                        case ".ico":
                        case ".png":
                        case ".emf":
                            _typeFichier = TypeFichierValeur.FichierImage;
                            // A plain image is always a single page, so it is added as progress 0
                            // of 1, and the panel is collapsed when it is the only thumbnail. Its
                            // own resolution then becomes both the minimum and the maximum.
                            AfficherMiniature(pNomfichier, 0, 1);
                            splitButtonContainer1.IsCollapsed = lbImage.Items.Count == 1;
                            AfficherPremiereImage();
                            _resolutionXMax = _resolutionXMin = scalablePictureBox1.Picture.HorizontalResolution;
                            _resolutionYMax = _resolutionYMin = scalablePictureBox1.Picture.VerticalResolution;

                            scalablePictureBox1.PositionFenetreZoom = Properties.Settings.Default.PositionFenetreZoom;
                            scalablePictureBox1.PictureTrackerVisible = Properties.Settings.Default.OuvertureFenetreZoom;
                            panCommandeImage.Enabled = false;
                            break;
                        case ".doc":
                        case ".docx":
                        case ".docm":
                        case ".dot":
                        case ".rtf":
                        case ".txt":
                        case ".wri":
                            // The registry key's default value holds a command. Every "/" is
                            // replaced by a NUL character and the quotes are removed, and the
                            // result is passed as the program with the quoted file path as its
                            // argument. Example: "C:\App\W.EXE" /n becomes C:\App\W.EXE followed
                            // by a space, NUL and n.
                            registryKey = Registry.ClassesRoot.OpenSubKey(Properties.Settings.Default.CheminVisionneuseWord, false);
                            if (registryKey != null)
                            {
                                string app = registryKey.GetValue(string.Empty).ToString();
                                registryKey.Close();
                                app = app.Replace("/", "\0");
                                app = app.Replace("\"", "");
                                _typeFichier = TypeFichierValeur.FichierWord;
                                // Only for Word does the current file name become the path that
                                // was received.
                                _nomFichierEnCours = pNomfichier;
                                LancerApplicationExterne(app, "\"" + pNomfichier + "\"");
                            }
                            else
                            {
                                _typeFichier = TypeFichierValeur.FichierApplication;
                                // Without a registered program, NT platforms get the Word viewer
                                // picture and Win32S or Win9x get the "not installable" picture.
                                // Any other platform keeps the picture it already had.
                                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                                {
                                    _widthPicture = 0;
                                    _heigthPicture = 0;
                                    scalablePictureBox1.Picture = Properties.Resources.Visionneuse_word;
                                }
                                else if (Environment.OSVersion.Platform == PlatformID.Win32S || Environment.OSVersion.Platform == PlatformID.Win32Windows)
                                {
                                    _widthPicture = 0;
                                    _heigthPicture = 0;
                                    scalablePictureBox1.Picture = Properties.Resources.visionneuse_word_non_installable;
                                }
                            }
                            break;
                        case ".xls":
                        case ".xlt":
                        case ".xlsx":
                        case ".xlsm":
                        case ".xltm":
                        case ".xlsb":
                            // The primary Excel key is tried first and the alternate key second.
                            // Compared with Word, "%" is also replaced by NUL before the "/" and
                            // quote handling.
                            registryKey = Registry.ClassesRoot.OpenSubKey(Properties.Settings.Default.CheminVisionneuseExcel, false);
                            if (registryKey == null)
                            {
                                registryKey = Registry.ClassesRoot.OpenSubKey(Properties.Settings.Default.CheminVisionneuseExcel2012, false);
                            }

                            if (registryKey != null)
                            {
                                string app = registryKey.GetValue(string.Empty).ToString();

                                registryKey.Close();
                                app = app.Replace("%", "\0");
                                app = app.Replace("/", "\0");
                                app = app.Replace("\"", "");
                                _typeFichier = TypeFichierValeur.FichierExcel;
                                LancerApplicationExterne(app, "\"" + pNomfichier + "\"");
                            }
                            else
                            {
                                _typeFichier = TypeFichierValeur.FichierApplication;
                                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                                {
                                    _widthPicture = 0;
                                    _heigthPicture = 0;
                                    scalablePictureBox1.Picture = Properties.Resources.Visionneuse_excel;
                                }
                                else if (Environment.OSVersion.Platform == PlatformID.Win32S || Environment.OSVersion.Platform == PlatformID.Win32Windows)
                                {
                                    _widthPicture = 0;
                                    _heigthPicture = 0;
                                    scalablePictureBox1.Picture = Properties.Resources.visionneuse_excel_non_installable;
                                }
                            }
                            break;
                        default:
                            OuvrirDocumentFormatInconnu();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "Visionneuse.AfficherDocument({0})", pNomfichier);
            }
        }

        /// <summary>
        /// Adds one thumbnail. On an out-of-memory error it switches off in-memory loading and
        /// tries once more, so from then on thumbnail Tags hold file paths, which printpage also
        /// relies on. The flag is not set back here. A second out-of-memory error only shows a
        /// message. Any other exception is logged, shown and rethrown to the caller.
        /// </summary>
        private void AfficherMiniature(string pNomFichierImage, int pProgression, int pMax)
        {
            try
            {
                PreparerAfficherMiniature(pNomFichierImage, pProgression, pMax);
            }
            catch (OutOfMemoryException)
            {
                //OutOfMemoryException : on essai de se passer du cache avec les mem. streams
                try
                {
                    _estChargementImageEnMemoire = false;
                    PreparerAfficherMiniature(pNomFichierImage, pProgression, pMax);
                }
                catch (OutOfMemoryException)
                {
                    MessageOutil.VALVIDEXErreur("Problème d'ouverture d'image");
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "Visionneuse.AfficherMiniature()");
                AfficheException.Afficher(ex);
                throw;
            }
        }

        /// <summary>
        /// Adds one page to the thumbnail list and updates the progress bar, while holding the
        /// lbImage lock. The side panel opens when more than one page is expected and closes when
        /// exactly one is. Exceptions are logged and rethrown.
        /// </summary>
        private void PreparerAfficherMiniature(string pNomFichierImage, int pProgression, int pMax)
        {
            try
            {
                Image image = null;
                lock (lbImage)
                {
                    if (splitButtonContainer1.IsCollapsed && pMax > 1)
                    {
                        splitButtonContainer1.IsCollapsed = false;
                    }
                    else if (!splitButtonContainer1.IsCollapsed && pMax == 1)
                    {
                        splitButtonContainer1.IsCollapsed = true;
                    }

                    // The file name is recorded before the thumbnail is read, so after a failed
                    // read this list and the thumbnail list differ in length.
                    _listeFichier.Add(pNomFichierImage);

                    image = RecupererMiniature(pNomFichierImage);
                    lbImage.Items.Add(image);

                    // Selects the first thumbnail only when nothing has been selected yet.
                    AfficherPremiereImage();

                    if (!toolStripProgressBarOuverture.Visible)
                    {
                        toolStripProgressBarOuverture.Visible = true;
                    }

                    // The progress maximum follows pMax. Example: plain images pass 0 of 1, which
                    // gives a maximum of 1 and a value of 0.
                    if (toolStripProgressBarOuverture.Maximum != pMax)
                    {
                        toolStripProgressBarOuverture.Maximum = pMax;
                    }

                    // Assigning a value above Maximum would throw, so a progress value past the
                    // end leaves the bar as it was.
                    if (pProgression <= toolStripProgressBarOuverture.Maximum)
                    {
                        toolStripProgressBarOuverture.Value = pProgression;
                    }
                } // LOCK
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "Visionneuse.PreparerAfficherMiniature()");
                throw;
            }
        }
        #endregion
    }
}
