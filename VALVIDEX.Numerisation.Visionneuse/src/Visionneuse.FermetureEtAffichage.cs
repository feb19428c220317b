/*
 * Handles the viewer's page thumbnails, the closing of the open document and the display of its
 * details. Closing first resets zone and resolution state, then picks a branch from the current
 * file type. Image and PDF pages are freed one at a time through SupprimerPage, which keeps
 * lbImage and _listeFichier in step. For Word, Excel and other external files, the embedded
 * process window is detached, asked to close and killed if it stays open. Other members fill the
 * index grid from the GED document's fields, size the split panel to that grid, enable the page
 * buttons, ask for confirmation before an OCR-sourced document is edited, and embed an external
 * program's window in a panel, shifting it up by a computed height to hide its top area.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Commun.Outils;

using VALVIDEX.Framework.Images;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Outils;

using VALVIDEX.Global.Metier.Contrats.Droits;
using VALVIDEX.Global.Metier.Contrats.GestionTiers;
using VALVIDEX.Global.Metier.Contrats.Workflow;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.GestionTiers;
using VALVIDEX.Global.Metier.Modeles.Workflow;

using VALVIDEX.Global.Ihm;
using VALVIDEX.Framework.Win.Composants;

namespace VALVIDEX.Numerisation.Visionneuse
{
    internal partial class Visionneuse : VALVIDEXForm
    {
        #region Gestion Thumbnails

        /// <summary>
        /// The thumbnail is cached next to the image under the same path with "valvidex" appended,
        /// so "page1.tif" gives "page1.tifvalvidex". In memory mode the thumbnail's Tag holds the
        /// full image, and that image's Tag holds the path. Otherwise the thumbnail's Tag holds the
        /// path. SupprimerPage depends on this layout. Any failure is logged and passed on.
        /// </summary>
        private Image RecupererMiniature(String pImage)
        {
            // Stays null until the call returns a thumbnail; on any exception the method rethrows
            // after logging, so callers never receive a null result from a failed load.
            Image retour = null;
            // Holds the full-size image, which is loaded only when it is needed: once to build a
            // missing thumbnail, or again in memory mode to be attached to the thumbnail.
            Image imageTamponBis = null;
            try
            {
                String cheminThumbnails = pImage + "valvidex";
                // The thumbnail is generated only once per image; later calls find the cached file
                // and skip the full-size load unless memory mode needs it.
                if (!File.Exists(cheminThumbnails))
                {
                    imageTamponBis = Image.FromFile(pImage);
                    ImageOutil.GenererImagette(imageTamponBis, pImage, cheminThumbnails);
                    // In memory mode the full-size image is not disposed here because it is reused
                    // below as the thumbnail's Tag.
                    if (!_estChargementImageEnMemoire) 
                        imageTamponBis.Dispose();
                }
                retour = Image.FromFile(cheminThumbnails);
                if (_estChargementImageEnMemoire)
                {
                    // This covers memory mode when the thumbnail file already existed, so the
                    // full-size image was not loaded in the block above.
                    if (imageTamponBis == null)
                        imageTamponBis = Image.FromFile(pImage);
                    imageTamponBis.Tag = pImage;
                    retour.Tag = imageTamponBis;
                }
                else
                    retour.Tag = pImage;
            }
            catch (Exception e) 
            {
                Loggers.Default.Error(e, "Visionneuse.RecupererMiniature({0})",pImage);
                // The exception is rethrown unchanged after logging, so the caller decides how a
                // page that cannot be read is handled.
                throw;
            }

            return retour;
        }
        #endregion

        #region Gestion Visionneuse

        public void FermerDocument(Boolean pRenvoyerDocumentALOCR)
        {
            // Passes false for pPourOuverture because this is a plain close rather than a close
            // before another document is opened; the image menu is refreshed afterwards to reflect
            // that no document is open.
            FermerDocumentInterne(false, pRenvoyerDocumentALOCR);
            ActiverMenuImage();
        }

        private void FermerDocumentInterne(bool pPourOuverture, bool pRenvoyerDocumentALOCR)
        {
            try
            {
                // Clears the anchor and data zones and the resolution bounds, so
                // AfficherInformationsImage and zone selection start from zero for the next
                // document.
                _zoneAncreOrigine.Width = _zoneAncreOrigine.Height = _zoneAncreOrigine.X = _zoneAncreOrigine.Y = 0;
                _zoneDonneeOrigine.Width = _zoneDonneeOrigine.Height = _zoneDonneeOrigine.X = _zoneDonneeOrigine.Y = 0;
                _resolutionXMin = _resolutionYMin = _resolutionXMax = _resolutionYMax = 0;
                _idDocumentOrigine = string.Empty;

                // The cache is keyed on the document id without its extension, e.g. "abc.tif"
                // gives "abc".
                CacheDoc.AnnulerAffichageDocument(Path.GetFileNameWithoutExtension(_idDocument));

                // A type that was never determined, while pages are still listed, is resolved
                // first so that the switch below frees those pages instead of taking the
                // unknown-file branch.
                if (_typeFichier == TypeFichierValeur.Inconnu && lbImage.Items.Count != 0)
                {
                    DeterminerTypeDocument();
                }
                switch (_typeFichier)
                {
                    case TypeFichierValeur.Inconnu:
                    case TypeFichierValeur.FichierSupprime:
                    case TypeFichierValeur.FichierInaccessible:
                        #region On ferme un fichier inconnu ou inaccessible
                        _heigthPicture = _widthPicture = 0;

                        if (scalablePictureBox1.Picture != null)
                        {
                            scalablePictureBox1.Picture.Dispose();
                            scalablePictureBox1.Picture = null;
                        }
                        break;
                        #endregion
                    case TypeFichierValeur.FichierImage:
                    case TypeFichierValeur.FichierTiff:
                        #region On ferme un fichier image
                        // The collapsed state of the panel is stored as a preference only when no
                        // opening is in progress and CacherInformationsDocument has not forced the
                        // panel closed.
                        if (!toolStripProgressBarOuverture.Visible && _enregistrerFermeturePanelIndex)
                        {
                            Properties.Settings.Default.FermeturePanelIndex = sbcPrincipal.IsCollapsed;
                        }
                        Properties.Settings.Default.PositionFenetreZoom = scalablePictureBox1.PositionFenetreZoom;
                        Properties.Settings.Default.OuvertureFenetreZoom = scalablePictureBox1.PictureTrackerVisible;
                        // Pending page edits are saved while the pages are still loaded, before
                        // they are disposed and removed below.
                        if (_modificationEffectuee)
                        {
                            SauvegarderDocument(false, true, pRenvoyerDocumentALOCR);
                            _modificationEffectuee = false;
                        }
                        // Only this branch takes the lbImage lock, around disposing, removing and
                        // clearing the pages.
                        lock (lbImage)
                        {
                            // In memory mode the current image belongs to a thumbnail's Tag and is
                            // disposed by SupprimerPage, so it is disposed here only in the other
                            // mode.
                            if (!_estChargementImageEnMemoire && _imageEnCours != null)
                                _imageEnCours.Dispose();

                            // Removing index 0 repeatedly empties the list front to back, and each
                            // call also drops the matching entry in _listeFichier.
                            while (lbImage.Items.Count != 0)
                                SupprimerPage(0);

                            // The MeasureItem handler is detached around Clear and attached again
                            // afterwards, so the list keeps exactly one subscription.
                            lbImage.MeasureItem -= lbImage_MeasureItem;
                            lbImage.Items.Clear();
                            lbImage.MeasureItem += lbImage_MeasureItem;

                            _heigthPicture = _widthPicture = 0;
                            if (scalablePictureBox1.Picture != null)
                            {
                                scalablePictureBox1.Picture.Dispose();
                                scalablePictureBox1.Picture = null;
                            }

                            // The replaced file is deleted only after every image has been
                            // disposed, because Image.FromFile keeps its file open until disposal.
                            if (!String.IsNullOrEmpty(_ancienFichierASupprimer) && File.Exists(_ancienFichierASupprimer))
                            {
                                File.Delete(_ancienFichierASupprimer);
                            }
                        }

                        break;
                        #endregion
                    // PDF pages are freed like image pages, but without the lock, without saving
                    // edits and without storing the zoom settings.
                    case TypeFichierValeur.FichierPDFenImage:
                        #region On ferme un fichier PDF

                        if (!_estChargementImageEnMemoire && _imageEnCours != null)
                            _imageEnCours.Dispose();

                        while (lbImage.Items.Count != 0)
                            SupprimerPage(0);

                        if (scalablePictureBox1.Picture != null)
                        {
                            scalablePictureBox1.Picture.Dispose();
                            scalablePictureBox1.Picture = null;
                        }
                        break;
                        #endregion
                    case TypeFichierValeur.FichierWord:
                    case TypeFichierValeur.FichierExcel:
                    case TypeFichierValeur.FichierPDFIncompatible:
                    case TypeFichierValeur.FichierApplication:
                        #region On ferme un fichier office
                        _heigthPicture = _widthPicture = 0;

                        if (scalablePictureBox1.Picture != null)
                        {
                            scalablePictureBox1.Picture.Dispose();
                            scalablePictureBox1.Picture = null;
                        }

                        // The embedded program is first detached from the viewer panel, then asked
                        // to close its main window.
                        if (_processusOuvertureFichier != null && !_processusOuvertureFichier.HasExited)
                        {
                            FonctionsNonManagees.SetParent(_processusOuvertureFichier.MainWindowHandle, IntPtr.Zero);
                            _processusOuvertureFichier.CloseMainWindow();
                            _processusOuvertureFichier.Refresh();
                            // Polls up to six times with a 500 ms sleep, i.e. about three seconds,
                            // then kills the process if it is still running.
                            for (int i = 0; i < 6; i++)
                            {
                                if (_processusOuvertureFichier.HasExited)
                                    break;

                                _processusOuvertureFichier.Refresh();

                                System.Threading.Thread.Sleep(500);
                            }
                            if (!_processusOuvertureFichier.HasExited)
                                _processusOuvertureFichier.Kill();
                        }
                        // The reference is cleared even when the process had already exited, so
                        // splitButtonContainer1_Panel2_Resize stops moving its window.
                        _processusOuvertureFichier = null;
                        break;
                        #endregion 
                }
                // The common reset runs after every branch, so the viewer is left with no file, an
                // unknown type, empty index rows and empty zone lists.
                toolStripProgressBarOuverture.Visible = false;
                _documentGed = null;
                _nomFichierEnCours = null;
                _typeFichier = TypeFichierValeur.Inconnu;
                _vueIndexGed.Clear();
                _listeFichier.Clear();
                if (_listRectAncre != null)
                    _listRectAncre.Clear();
                if (_listRectDonnee != null)
                    _listRectDonnee.Clear();
                tbxAnnotation.Text = string.Empty;
                // Writes the zoom window and panel settings stored above to the user settings.
                Properties.Settings.Default.Save();
            }
            catch (Exception e)
            {
                Loggers.Default.Error(e, "Visionneuse.FermerDocumentInterne()");
                // Errors are logged and reported to the user but not rethrown, so callers continue
                // as if the close had succeeded.
                MessageOutil.VALVIDEXErreur("Erreur à la fermeture du document : "+e.Message);
            }
        }

        /// <summary>
        /// pNumeroPage is a zero-based index into both lbImage and _listeFichier, which must hold
        /// the same number of entries in the same order.
        /// </summary>
        private void SupprimerPage(int pNumeroPage)
        {
            Image imageTamponBis;

            Image imageTampon = (Image)lbImage.Items[pNumeroPage];
            if (!_estChargementImageEnMemoire)
            {
                imageTampon.Dispose();
            }
            else
            {
                // In memory mode the thumbnail's Tag is the full-size image set by
                // RecupererMiniature, and it is disposed along with the thumbnail.
                imageTamponBis = (Image)imageTampon.Tag;
                imageTamponBis.Dispose();
                imageTampon.Dispose();
            }
            // Both lists lose the same index, which keeps them aligned for later removals.
            lbImage.Items.RemoveAt(pNumeroPage);
            _listeFichier.RemoveAt(pNumeroPage);
        }



        public void FermerVisionneuse(EventWaitHandle pEvent)
        {
            // Cancels the cache display even when no file is open; the document is closed only
            // when a file name is set, and the renvoi to OCR is not requested.
            CacheDoc.AnnulerAffichageDocument(Path.GetFileNameWithoutExtension(_idDocument));
            if (!String.IsNullOrEmpty(_nomFichierEnCours))
                FermerDocument(false);
            // Signals pEvent after the close, so a thread waiting on it resumes once the document
            // is released; a null event is allowed.
            if(pEvent != null)
                pEvent.Set();
        }

        public void FermerVisionneuse()
        {
            FermerVisionneuse(null);
        }

        public void OuvrirVisionneuse(IntPtr pHandleFenetreAssociee, Rectangle pTailleVisionneuse)
        {
            // Read before the handle is replaced: it is true only when an earlier call had already
            // stored a non-zero handle.
            Boolean affichageEnMode = _handleFenetreAssociee != IntPtr.Zero;
         
            _handleFenetreAssociee = pHandleFenetreAssociee; 
            StartPosition = FormStartPosition.Manual;
            Height = pTailleVisionneuse.Height;
            Width = pTailleVisionneuse.Width;
            Location = pTailleVisionneuse.Location;
      

            // Only the first call shows the form modally, without a taskbar entry or control box;
            // later calls just move and resize it.
            if(!affichageEnMode)
            {
                ShowInTaskbar = false;
                ControlBox = false;
           
                ShowDialog();
            }
        }



     
        private void AjouterValeurZoomPossible()
        {
            cbZoom.Items.Clear();
            // The handler is detached while the items and text are set, so the refill does not run
            // cbZoom_TextChanged.
            cbZoom.SelectedValueChanged -= cbZoom_TextChanged;
            if (scalablePictureBox1.ValeurZoom != null)
            {
                foreach (Int32 valeur in scalablePictureBox1.ValeurZoom)
                {
                    cbZoom.Items.Add(valeur);
                }
            }

            // The combo box text shows the current zoom as a whole number, which is not
            // necessarily one of the listed values.
            cbZoom.Text = Convert.ToInt32(scalablePictureBox1.Zoom).ToString();
            cbZoom.SelectedValueChanged += cbZoom_TextChanged;
        }

        private void CacherInformationsDocument()
        {
            // Clearing this flag prevents the forced collapse below from being saved as the
            // preference in FermerDocumentInterne.
            _enregistrerFermeturePanelIndex = false;
            sbcPrincipal.Panel2Collapsed = true;
            _vueIndexGed.Clear();
            SetTitre(String.Empty);
        }

        private void AfficherInformationsDocument()
        {
            // Index rows are built only in selection mode; otherwise nothing is added and the
            // title is left unchanged.
            if (!_visionneuseEnModeSelection)
                return;
            if (_documentGed != null)
            {
                Dictionary<IndexGedValeur, String> dictionnaireIndexGedValeur = VALVIDEX.Global.Metier.Modeles.Ged.GedOutil.DictionnaireIndexGed;
                foreach (PaireIndexGedValeur paireIndexGedValeur in _documentGed)
                {
                    // Each pair starts from its raw value as text, which the switch replaces with
                    // a readable form for the indexes it knows.
                    string valeur = paireIndexGedValeur.Valeur.ToString();
                    switch (paireIndexGedValeur.IndexGed)
                    {
                        case IndexGedValeur.NatureDocument:
                            valeur = GedOutil.DictionnaireNatureDocumentGed[(NatureDocumentGedValeur)(object)paireIndexGedValeur.Valeur];
                            break;
                        case IndexGedValeur.CreePar:
                        case IndexGedValeur.ModifiePar:
                            Utilisateur utilisateurRecupere = null;
                            try
                            {
                                // Creator and modifier ids are resolved to a full name; if the
                                // lookup throws, the error is shown and the raw id text is kept.
                                if (ServiceDroits.Recuperer(Environnement.InfoCabinet, (Int32)(object)paireIndexGedValeur.Valeur, out utilisateurRecupere))
                                    valeur = utilisateurRecupere.NomComplet;
                                else
                                    valeur = "Utilisateur inconnu";
                            }
                            catch (Exception ex)
                            {
                                Loggers.Default.Error(ex, "Visionneuse.AfficherInformationsDocument()");
                                AfficheException.Afficher(ex);
                            }
                            break;
                        case IndexGedValeur.Periode:
                            valeur = String.Format("{0: MM/yyyy}", paireIndexGedValeur.Valeur);
                            break;
                        case IndexGedValeur.Devise:
                            // The stored integer is turned into a Devise, and its Iso code is
                            // displayed.
                            Devise devise = new Devise((Int32)(Object)paireIndexGedValeur.Valeur);
                            valeur = devise.Iso;
                            break;
                        case IndexGedValeur.IdentifiantTiers:
                            try
                            {
                                ReferenceTechnique codeSS = Environnement.DossierCourant.ReferenceTechnique;
                                // Any failure to load the tiers, including an unset current
                                // dossier, falls back to the name of the unknown tiers.
                                Tiers tiers = ServiceGestionTiers.Recuperer(Environnement.InfoCabinet, codeSS, (Int32)(Object)paireIndexGedValeur.Valeur);
                                valeur = tiers.Nom;
                            }
                            catch
                            {
                                valeur = Tiers.TiersInconnu.Nom;
                            }
                            break;
                        case IndexGedValeur.DateDocument:
                        case IndexGedValeur.DateDeValidite:
                        case IndexGedValeur.DateEcheance:
                        case IndexGedValeur.DateEnvoiValidation:
                        case IndexGedValeur.DateExpedition:
                            //On recupere la date au format "jour/mois/annee"
                            valeur = String.Format("{0:d}", paireIndexGedValeur.Valeur);
                            break;
                        case IndexGedValeur.EmisOuRecu:
                            //On recupere la valeur du dictionnaire
                            valeur = _dictionnaireEmisRecu[(EmisRecuValeur)(Object)paireIndexGedValeur.Valeur];
                            break;
                        case IndexGedValeur.Debit:
                        case IndexGedValeur.Credit:
                        case IndexGedValeur.Interets:
                            //On formate le montant
                            valeur = ((Decimal)(Object)paireIndexGedValeur.Valeur).ToString("f2");
                            break;
                        case IndexGedValeur.Annotation:
                            // Stores the Annotation label from the label dictionary; the grid row
                            // still shows the value's text.
                            _texteAnnotation = dictionnaireIndexGedValeur[IndexGedValeur.Annotation];
                            break;
                        case IndexGedValeur.PropositionListeNatures:
                            // Skips this index entirely, so it gets no grid row.
                            continue;
                    }
                    

                    // Rows are labelled from the dictionary of index names, so every displayed
                    // index other than NONDEFINI needs an entry there or the lookup throws.
                    if (paireIndexGedValeur.IndexGed != IndexGedValeur.NONDEFINI)
                        _vueIndexGed.Add(new AffichageIndexGed(dictionnaireIndexGedValeur[paireIndexGedValeur.IndexGed], valeur));
                }

                // The title is the GED document id; AfficherInformationsImage uses the file name
                // only when there is no GED document.
                SetTitre(_documentGed.IdDocument);
            }
        }

        private void AfficherInformationsImage()
        {
            if (_typeFichier == TypeFichierValeur.FichierImage || _typeFichier == TypeFichierValeur.Inconnu)
            {
                // Two range rows are added when the pages differ in resolution on either axis,
                // e.g. pages at 200 and 300 DPI give "De 200 à 300 DPI".
                if (_resolutionXMin != _resolutionXMax || _resolutionYMin != _resolutionYMax)
                {
                    _vueIndexGed.Add(new AffichageIndexGed("Résolution horizontale de l'image", "De " + _resolutionXMin.ToString() + " à " + _resolutionXMax.ToString() + " DPI"));
                    _vueIndexGed.Add(new AffichageIndexGed("Résolution verticale de l'image", "De " + _resolutionYMin.ToString() + " à " + _resolutionYMax.ToString() + " DPI"));
                }
                else
                {
                    // With uniform resolution one row is enough, and the max values equal the min
                    // values.
                    _vueIndexGed.Add(new AffichageIndexGed("Résolution de l'image (horizontale - verticale)", _resolutionXMax.ToString() + " DPI - " + _resolutionYMax.ToString() + " DPI"));
                }
                // Dimensions come from _imageEnCours, so an image must be current whenever the
                // type is image or unknown.
                _vueIndexGed.Add(new AffichageIndexGed("Dimensions de l'image (L x H)", _imageEnCours.Width.ToString() + " x " + _imageEnCours.Height.ToString() + " pixels"));
            }
            if (_documentGed == null)
                SetTitre(_nomFichierEnCours);
        }
        
        private void PositionPanel(int pNombreLigneAutorise, int pNbLigneGrille)
        {
            // Under Mono the panels have no size until the viewer is shown (the distance below would be
            // negative): the panel is positioned once they have one.
            if (sbcPrincipal.Panel1.Height + sbcPrincipal.Panel2.Height == 0)
                return;
            // An empty grid still reserves one row, and a larger one is capped at the allowed
            // count.
            if (pNbLigneGrille == 0)
                pNbLigneGrille = 1;
            else
                pNbLigneGrille = Math.Min(pNombreLigneAutorise, pNbLigneGrille);

            // With 3 rows and panels totalling 600, the reserved height is 3 * 22 + 28 = 94, so
            // the splitter lands at 506.
            int distance = sbcPrincipal.Panel1.Height + sbcPrincipal.Panel2.Height - ((pNbLigneGrille * 22) + 28);
            sbcPrincipal.SplitterDistance = distance;
        }

        private void GererActivationBoutonImage()
        {
            // Delete, move up and move down need at least two pages, so this button can never
            // empty the list.
            btnSupprimer.Enabled = lbImage.Items.Count > 1;
            // With 3 pages and index 2 selected, Next is off, Previous is on and the page boxes
            // show "3" and "3".
            btnSuivant.Enabled = (lbImage.SelectedIndex != (lbImage.Items.Count - 1));
            btnPrecedent.Enabled = lbImage.SelectedIndex != 0;
            btnMonter.Enabled = btnSupprimer.Enabled;
            btnDescendre.Enabled = btnSupprimer.Enabled;
            tbxPageNumero.Text = (lbImage.SelectedIndex + 1).ToString();
            tbxPageSur.Text = lbImage.Items.Count.ToString();
        }

        private bool AutoriserModificationDocument()
        {
            //On vérifie que le document est issu d'une numerisation OCR
            bool res = true;

            // The default answer is true: when there is no GED document, the workflow lookup
            // fails, or the status is outside the four OCR statuses, editing is allowed without
            // asking.
            WFDocument document = null;
            if (_documentGed != null && ServiceWorkflow.RecupererDocument(Environnement.InfoCabinet, _documentGed.ReferenceTechnique, _documentGed.IdDocument, out document))
                if (document.Statut == WFDocument.StatutValeur.AReconnaitre || document.Statut == WFDocument.StatutValeur.AClasserAnnuel || document.Statut == WFDocument.StatutValeur.AClasserMensuel || document.Statut == WFDocument.StatutValeur.AIntegrer)
                {
                    res = MessageOutil.VALVIDEXQuestion("Attention :\nVous souhaitez modifier ce document qui est issu de l’OCR. Cette modification ne permettra plus l’actualisation des profils de reconnaissance OCR.\nConfirmez-vous la validation de cette modification ?", "Modification de documents acquis");
                    if (res)
                    {
                        // After confirmation, each OCR status moves to its matching "Modifier"
                        // status, and the change is written back through ModifierDocument.
                        switch (document.Statut)
                        {
                            case WFDocument.StatutValeur.AReconnaitre:
                                document.Statut = WFDocument.StatutValeur.AReconnaitreModifier;
                                break;
                            case WFDocument.StatutValeur.AClasserMensuel:
                                document.Statut = WFDocument.StatutValeur.AClasserMensuelModifier;
                                break;
                            case WFDocument.StatutValeur.AClasserAnnuel:
                                document.Statut = WFDocument.StatutValeur.AClasserAnnuelModifier;
                                break;
                            case WFDocument.StatutValeur.AIntegrer:
                                document.Statut = WFDocument.StatutValeur.AIntegrerModifier;
                                break;
                            default:
                                return true;
                        }
                        ServiceWorkflow.ModifierDocument(Environnement.InfoCabinet, ref document);
                    }
                }
            // Returns the user's answer, so a refusal cancels the calling edit.
            return res;
        }

        private void LancerApplicationExterne(String pProgramme, String pArgument)
        {
            try
            {
                // The process handle is stored for resizing and for the forced close in
                // FermerDocumentInterne; Process.Start may return null, in which case nothing is
                // embedded.
                _processusOuvertureFichier = Process.Start(pProgramme, pArgument);

                if (_processusOuvertureFichier != null)
                {
                    // Waits up to 30 seconds for the program to be idle, so that its main window
                    // handle is available.
                    _processusOuvertureFichier.WaitForInputIdle(30000);
                    IntPtr sonHandle;
                    if (_processusOuvertureFichier.MainWindowHandle != IntPtr.Zero)
                        sonHandle = _processusOuvertureFichier.MainWindowHandle;
                    else
                        sonHandle = _processusOuvertureFichier.Handle;
                    // With a GED document open, the program's menu bar is removed.
                    FonctionsNonManagees.GetMenu(sonHandle);
                    if (_documentGed != null)
                        FonctionsNonManagees.SetMenu(sonHandle, IntPtr.Zero);

                    Rectangle rectTotal = FonctionsNonManagees.GetWindowRect(sonHandle);
                    if (_typeFichier == TypeFichierValeur.FichierWord)
                    {
                        IntPtr sonHandleBarreOutils = FonctionsNonManagees.FindWindowEx(sonHandle, IntPtr.Zero, "MsoCommandBarDock", "MsoDockTop");

                        Rectangle rectSonHandleBarreOutils = FonctionsNonManagees.GetWindowRect(sonHandleBarreOutils);

                        Rectangle rectClient = FonctionsNonManagees.GetClientRect(sonHandle); ;
              
                        // Height to push above the panel, e.g. window 800 tall and 1000 wide,
                        // client 700 by 990, toolbar 60: 800 - 700 - 10 + 60 + 5 = 155; it is 0
                        // without a GED document.
                        _tailleBarreMenu = _documentGed != null ? (rectTotal.Height - rectClient.Height - (rectTotal.Width - rectClient.Width) /* Borde de gauche*/ + rectSonHandleBarreOutils.Height + ((rectTotal.Width - rectClient.Width) / 2) /* Borde de droite*/) : 0;

                        // The window becomes a child of the viewer panel and is placed at its
                        // origin; NOSIZE keeps its current size until the resize handler runs.
                        FonctionsNonManagees.SetParent(sonHandle, splitButtonContainer1.Panel2.Handle);
                        FonctionsNonManagees.SetWindowPos(sonHandle, splitButtonContainer1.Panel2.Handle, 0, 0, splitButtonContainer1.Panel2.Width, splitButtonContainer1.Panel2.Height, FonctionsNonManagees.SWPValeur.NOSIZE);
                    }
                    else if (_typeFichier == TypeFichierValeur.FichierExcel || _typeFichier == TypeFichierValeur.FichierPDFIncompatible)
                    {
                        // Same layout as for Word, but without a toolbar height.
                        Rectangle rectClient = FonctionsNonManagees.GetClientRect(sonHandle); ;
                       
                        _tailleBarreMenu = _documentGed != null ? (rectTotal.Height - rectClient.Height - (rectTotal.Width - rectClient.Width) /* Borde de gauche*/ + ((rectTotal.Width - rectClient.Width) / 2) /* Borde de droite*/) : 0;

                        FonctionsNonManagees.SetParent(sonHandle, splitButtonContainer1.Panel2.Handle);
                        FonctionsNonManagees.SetWindowPos(sonHandle, splitButtonContainer1.Panel2.Handle, 0, 0, splitButtonContainer1.Panel2.Width, splitButtonContainer1.Panel2.Height, FonctionsNonManagees.SWPValeur.NOSIZE);
                    }
                    // Called directly to apply the size and vertical offset once the window is
                    // embedded.
                    splitButtonContainer1_Panel2_Resize(null, null);
                }
            }
            catch (Exception e)
            {
                Loggers.Default.Error(e, "Visionneuse.LancerApplicationExterne({0},{1})", pProgramme, pArgument);
            }
        }

        /// <summary>
        /// pNumPage is one-based, so page 3 selects index 2; -1 or a page past the end leaves the
        /// selection as it is.
        /// </summary>
        private void SelectionnerLaZone(int pNumPage, Rectangle pZone1, Rectangle pZone2)
        {
            DetruireZoneReconnuEtNonReconnu();
            if (_pageEnCours != pNumPage)
            {
                if (lbImage.Items.Count >= pNumPage && pNumPage != -1)
                    lbImage.SelectedIndex = pNumPage - 1;
            }

            Boolean selectionEnCours = false;

            // Checks whether both zones fit on screen at the current zoom, e.g. zones at X 100 and
            // 700 at 150% span 900, which fits a width of 1000.
            if (((Math.Abs(pZone1.X - pZone2.X) * scalablePictureBox1.Zoom / 100.0) < scalablePictureBox1.ClientSize.Width) &&
                ((Math.Abs(pZone1.Y - pZone2.Y) * scalablePictureBox1.Zoom / 100.0) < scalablePictureBox1.ClientSize.Height))
                selectionEnCours = true;

            if (selectionEnCours)
            {
                // When both zones fit and neither is at the origin, the view is centred on their
                // midpoint, e.g. (100, y1) and (700, y2) give X 400.
                if ((pZone1.X != 0 || pZone1.Y != 0) && (pZone2.X != 0 || pZone2.Y != 0))
                {
                    Point ptCentre = new Point((pZone1.X + pZone2.X) / 2, (pZone1.Y + pZone2.Y) / 2);
                    scalablePictureBox1.SePositionnerSurLaZone(ptCentre);
                    return;
                }
            }

            // Otherwise the view goes to the first zone if both its coordinates are set, else to
            // the second; with neither set, the view does not move.
            if (pZone1.X != 0 && pZone1.Y != 0)
                scalablePictureBox1.SePositionnerSurLaZone(new Point(pZone1.X, pZone1.Y));
            else if (pZone2.X != 0 && pZone2.Y != 0)
                scalablePictureBox1.SePositionnerSurLaZone(new Point(pZone2.X, pZone2.Y));

        }

        private void splitButtonContainer1_Panel2_Resize(object sender, EventArgs e)
        {
            if (_typeFichier == TypeFichierValeur.FichierWord && null != _processusOuvertureFichier)
            {
                // The window is moved up by _tailleBarreMenu and made taller by the same amount,
                // so its top area sits above the panel while the rest fills it.
                FonctionsNonManagees.MoveWindow(_processusOuvertureFichier.MainWindowHandle.ToInt32(), 0, -1 * _tailleBarreMenu, splitButtonContainer1.Panel2.Width, splitButtonContainer1.Panel2.Height + _tailleBarreMenu, true);
                if (_documentGed != null)
                {
                    // With a GED document open, the Word top toolbar is also hidden after each
                    // move.
                    FonctionsNonManagees.ShowWindow(FonctionsNonManagees.FindWindowEx(_processusOuvertureFichier.MainWindowHandle, IntPtr.Zero, "MsoCommandBarDock", "MsoDockTop"), FonctionsNonManagees.SWValeur.HIDE);
                }
            }
            if ((_typeFichier == TypeFichierValeur.FichierExcel || _typeFichier == TypeFichierValeur.FichierPDFIncompatible) && null != _processusOuvertureFichier)
            {
                FonctionsNonManagees.MoveWindow(_processusOuvertureFichier.MainWindowHandle.ToInt32(), 0, -1 * _tailleBarreMenu, splitButtonContainer1.Panel2.Width, splitButtonContainer1.Panel2.Height + _tailleBarreMenu, true);
            }
        }    

        private void btnOuvrirAutreDocument_Click(object sender, EventArgs e)
        {
            try
            {
                // The type is set before launching, so the later close takes the external-program
                // branch and ends the process.
                _typeFichier = TypeFichierValeur.FichierApplication;
                LancerApplicationExterne(_nomFichierEnCours, String.Empty);
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "Visionneuse.btnOuvrirAutreDocument_Click({0})", _nomFichierEnCours);
                // If the launch fails, the viewer shows the unknown-format picture and resets the
                // type to unknown.
                _widthPicture = _heigthPicture = 0;
                scalablePictureBox1.Picture = Properties.Resources.Format_inconnu;
                _typeFichier = TypeFichierValeur.Inconnu;
                ActiverMenuImage();
            }
        }

        private void btnSupprimer_Click(object sender, EventArgs e)
        {
            // The OCR confirmation is asked first; the page is removed only after both questions
            // are accepted.
            if (AutoriserModificationDocument() && MessageOutil.VALVIDEXQuestion("Confirmez vous la suppression de cette page ?"))
            {
                if (!_estChargementImageEnMemoire && _imageEnCours != null)
                    _imageEnCours.Dispose();
                int pagePrecedente = lbImage.SelectedIndex;
                SupprimerPage(pagePrecedente);
                // Selects the page before the removed one, or index 0 if the first was removed,
                // e.g. removing index 2 selects 1.
                lbImage.SelectedIndex = (pagePrecedente == 0) ? 0 : pagePrecedente - 1;
                GererActivationBoutonImage();
                // Flags the change so that FermerDocumentInterne saves the document before it is
                // closed.
                _modificationEffectuee = true;
            }
        }

        private void btnSuivant_Click(object sender, EventArgs e)
        {
            // A single handler serves both buttons: the sender decides whether to go forward or
            // back.
            if (sender == btnSuivant)
                lbImage.SelectedIndex = lbImage.SelectedIndex + 1;
            else
                lbImage.SelectedIndex = lbImage.SelectedIndex - 1;
        }

        private void dgvIndexGed_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dgvIndexGed.IsCurrentCellDirty)
            {
                // Commits the edit as soon as the cell becomes dirty, so the new value is applied
                // right away rather than when the cell loses focus.
                dgvIndexGed.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }
        #endregion
    }
}
