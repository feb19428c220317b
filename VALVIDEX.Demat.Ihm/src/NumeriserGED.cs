/*
 * Scans pages from a TWAIN or WIA scanner into TIFF files and sends them to the document server,
 * either as new workflow documents, as a new or extended GED document, or as a list handed back to
 * the caller. The two static Afficher methods pick the mode and open the form as a modal dialog.
 * In TWAIN mode btnNumeriser_Click only starts the acquisition on ParametrerScanner, and the files
 * arrive later through OnTransfertOk. In WIA mode the click handler scans synchronously. Both
 * paths end in EnvoiDocument, which reads the nature, dates and annotation from the form before
 * closing it. Scanner objects and service contracts are created on first use and cached in fields.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Numerisation.ModuleDeScan;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Global.Metier.Modeles.Demat;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Framework.Images;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Workflow;
using VALVIDEX.Global.Metier.Contrats.Demat;
using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Global.Metier.Modeles.GestionLicences;
using VALVIDEX.Global.Metier.Contrats.Ged;
using VALVIDEX.Global.Metier.Contrats.Workflow;
using VALVIDEX.Global.Metier.Contrats.GestionLicences;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Services;
using VALVIDEX.Global.Configuration;
using StatutValeur = VALVIDEX.Global.Metier.Modeles.Workflow.WFDocument.StatutValeur;

namespace VALVIDEX.Demat.Ihm
{
    public partial class NumeriserGED : VALVIDEX.Framework.Win.Composants.VALVIDEXForm
    {
        /// <summary>
        /// True in multi-document mode. It decides whether the document-kind choice is used and
        /// whether files go to the workflow or the caller's list instead of a single GED document.
        /// </summary>
        private bool _estModeFenetreMultiDoc;
        /// <summary>
        /// Id of the GED document to extend, or empty for a new one. EnvoiDocument overwrites it
        /// after a successful insert or workflow add, and the second Afficher reads it back.
        /// </summary>
        private string _idDocument;
        /// <summary>
        /// Backing field for Scan. It is set back to null after source selection or configuration
        /// so that the next access builds a fresh scanner.
        /// </summary>
        private ParametrerScanner _scan;

        /// <summary>
        /// Folder for scanned files. When it is empty, Scan uses the parameterless
        /// ParametrerScanner constructor.
        /// </summary>
        private string _repertoireDocuments;
        /// <summary>
        /// List owned by the caller. When it is not null in multi-document mode, EnvoiDocument
        /// appends DocumentAIntegrer entries to it instead of posting to the workflow.
        /// </summary>
        private List<DocumentAIntegrer> _listeDocumentsSelectionnes;
        /// <summary>
        /// Set to true only by EnvoiDocument after a service call succeeds.
        /// </summary>
        private bool _estTransfertEtEnvoiReussi;
        /// <summary>
        /// Taken from the current dossier. It stays null when no dossier is passed and is forwarded
        /// as is to the GED, Demat and workflow services.
        /// </summary>
        private ReferenceTechnique _referenceTechnique;
        /// <summary>
        /// Selects how the Demat status is mapped to a workflow status in EnvoiDocument.
        /// </summary>
        private bool _estVersionEntreprise;

        /// <summary>
        /// The three service fields hold the base contract type and are cast on each access by the
        /// properties below.
        /// </summary>
        private IMetierContratBase _serviceWF;
        private IMetierContratBase _serviceGed;
        private IMetierContratBase _serviceDemat;
        /// <summary>
        /// TWAIN is used when the registry value WIA under the current user's scanner key reads 0,
        /// which is also the fallback passed to GetInt. Any other value switches the form to WIA.
        /// The registry is read again on every access.
        /// </summary>
        private bool ModeTwain
        {
            get
            {
                return RegistreOutil.GetInt("HKEY_CURRENT_USER\\SOFTWARE\\VALVIDEX\\SCANNER", "WIA", 0) == 0;
            }
        }

        /// <summary>
        /// Workflow contract, created by MetierFabrique on first access and then reused.
        /// </summary>
        private IWorkflowMetierContrat ServiceWorkflow
        {

            get
            {
                if (_serviceWF == null)
                {
                    _serviceWF =
                        VALVIDEX.Global.Metier.Contrats.MetierFabrique.CreerContrat<IWorkflowMetierContrat>();
                }
                return (IWorkflowMetierContrat)_serviceWF;
            }
        }

        /// <summary>
        /// GED contract, created on first access and used for lookup, download, insert and modify.
        /// </summary>
        private IGedMetierContrat ServiceGed
        {
            get
            {
                if (_serviceGed == null)
                {
                    _serviceGed =
                        VALVIDEX.Global.Metier.Contrats.MetierFabrique.CreerContrat<IGedMetierContrat>();
                }
                return (IGedMetierContrat)_serviceGed;
            }
        }

        /// <summary>
        /// Demat contract, used only to fetch the default status per nature.
        /// </summary>
        private IDematMetierContrat ServiceDemat
        {
            get
            {
                if (_serviceDemat == null)
                {
                    _serviceDemat =
                        VALVIDEX.Global.Metier.Contrats.MetierFabrique.CreerContrat<IDematMetierContrat>();
                }
                return (IDematMetierContrat)_serviceDemat;
            }
        }
        /// <summary>
        /// Read by Afficher after the dialog closes, to return the new or extended document id.
        /// </summary>
        private string IdDocument
        {
            get { return _idDocument; }
        }

        private string RepertoireDocuments
        {
            get { return _repertoireDocuments; }
            set { _repertoireDocuments = value; }
        }

        /// <summary>
        /// Set by the first Afficher before ShowDialog. It is null for the second entry point.
        /// </summary>
        private List<DocumentAIntegrer> ListeDocumentsSelectionnes
        {
            get { return _listeDocumentsSelectionnes; }
            set { _listeDocumentsSelectionnes = value; }
        }

        private bool EstTransfertEtEnvoiReussi
        {
            get { return _estTransfertEtEnvoiReussi; }
        }

        private GestionWIA _scanWIA;

        /// <summary>
        /// WIA helper, created on first use. Only the WIA branches access it.
        /// </summary>
        private GestionWIA ScanWIA
        {
            get
            {
                if (_scanWIA == null)
                {
                    _scanWIA = new GestionWIA();
                }
                return _scanWIA;
            }
        }

        #region Constructeurs

        /// <summary>
        /// Multi-document entry point that returns the scanned files instead of storing them. It
        /// opens the form with supplier invoices preselected, no dossier, no id and the given
        /// folder. The out list stays null when the demo check or an exception occurs before the
        /// form is built.
        /// </summary>
        public static bool Afficher(string pRepertoire, out List<DocumentAIntegrer> pListeDocumentsSelectionnes)
        {
            bool Resultat = false;
            pListeDocumentsSelectionnes = null;
            try
            {

                if (ServiceGlobal.EstVersionDemonstration)
                {
                    MessageOutil.VALVIDEXInformation("Cette fonctionnalité est disponible dans la version définitive.");
                    return false;
                }

                //Création de l'objet
                using (NumeriserGED form = new NumeriserGED(true,
                                                                (int)VALVIDEX.Global.Metier.Modeles.Ged.NatureDocumentGedValeur.FactureAvoirFournisseur,
                                                                null,
                                                                string.Empty,
                                                                pRepertoire,
                                                        false))
                {
                    // The list is attached before ShowDialog so that EnvoiDocument takes the
                    // branch that fills the list rather than the workflow branch.
                    pListeDocumentsSelectionnes = new List<DocumentAIntegrer>();
                    form.ListeDocumentsSelectionnes = pListeDocumentsSelectionnes;
                    form.ShowDialog();
                    // For example, two scanned mono-page files add 2 entries and give true, while
                    // closing with Annuler leaves 0 entries and gives false.
                    Resultat = pListeDocumentsSelectionnes.Count > 0;
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions are shown to the user and the method returns false.
                AfficheException.Afficher(ex);
            }
            return Resultat;
        }

        /// <summary>
        /// General entry point. pIdDocument names an existing document to extend when it is not
        /// empty, and receives the new or extended id on success. ListeDocumentsSelectionnes stays
        /// null here, so multi-document scans go to the workflow.
        /// </summary>
        public static bool Afficher(bool pModeFenetre, int pNatureDocument, Dossier pDossierCourant, ref string pIdDocument, bool pVersionEntreprise)
        {

            bool Resultat = false;
            try
            {

                if (ServiceGlobal.EstVersionDemonstration)
                {
                    MessageOutil.VALVIDEXInformation("Cette fonctionnalité est disponible dans la version définitive.");
                    return false;
                }

                //Création de l'objet
                using (NumeriserGED form = new NumeriserGED(pModeFenetre, pNatureDocument, pDossierCourant, pIdDocument, string.Empty, pVersionEntreprise))
                {
                    form.ShowDialog();
                    Resultat = form.EstTransfertEtEnvoiReussi;
                    if (Resultat)
                    {
                        // The caller's id is only overwritten on success. After a cancel or a
                        // failure it keeps its incoming value.
                        pIdDocument = form.IdDocument;
                    }
                }
            }
            catch (System.Exception ex)
            {
                AfficheException.Afficher(ex);
            }
            return Resultat;
        }

        /// <summary>
        /// Fields are set before any scanner access because Scan reads RepertoireDocuments when it
        /// builds the TWAIN scanner.
        /// </summary>
        private NumeriserGED(bool pModeFenetre, int pNatureDocument, Dossier pDossierCourant, string pIdDocument, string pRepertoireDocuments, bool pVersionEntreprise)
        {
            //Initialisation
            InitializeComponent();
            _repertoireDocuments = pRepertoireDocuments;
            this._estVersionEntreprise = pVersionEntreprise;
            _estModeFenetreMultiDoc = pModeFenetre;
            _idDocument = pIdDocument;
            _estTransfertEtEnvoiReussi = false;

            // External users get today's date as the reception date. Other users start with the
            // empty date set in the designer.
            if (Environnement.UtilisateurCourant != null && Environnement.UtilisateurCourant.Externe)
            {
                dtcDateReception.Date = DateTime.Today;
            }

            //Traitements selon version WIA ou TWAIN
            if (ModeTwain)
            {
                // The first access to Scan creates ParametrerScanner and subscribes OnTransfertOk.
                // If initialisation fails, the label keeps its designer text.
                if (this.Scan != null && this.Scan.ScannerEstInitialiser)
                {
                    lblNomScanner.Text = this.Scan.NomScanner();
                    chkRectoVerso.Checked = this.Scan.EstRectoVerso;
                }
            }
            else
            {
                // WIA hides the controls only TWAIN uses (recto-verso, configuration, document
                // kind). It shows the colour and flatbed/feeder panels, which occupy the same area
                // of the form.
                lblNomScanner.Text = ScanWIA.RecupererScannerDefaut();
                chkRectoVerso.Visible = false;
                pnlCouleurWIA.Visible = true;
                //Deplacer le bouton du scanner a gauche
                btnSelectionScanner.Left = btnConfigurer.Left;
                btnConfigurer.Visible = false;
                panTypeDoc.Visible = false;
                pnlWIA.Visible = true;
            }

            //Suivant la configuration du lancement on modifie l'affichage
            ActiverBouton();
            // In single-document mode the layout is compacted or relabelled, since only one
            // document is produced.
            if (!_estModeFenetreMultiDoc)
            {
                if (ModeTwain)
                {
                    // The document-kind panel is removed and the form, the parameter panel and the
                    // controls below it move up by its height. With the designer layout that is 47
                    // pixels.
                    this.Height = this.Height - panTypeDoc.Height;
                    panParam.Height = panParam.Height - panTypeDoc.Height;
                    tbxAnnotation.Top = tbxAnnotation.Top - panTypeDoc.Height;
                    lblAnnotation.Top = lblAnnotation.Top - panTypeDoc.Height;
                    chkRectoVerso.Top = chkRectoVerso.Top - panTypeDoc.Height;
                    lblTypeDoc.Visible = false;
                    panTypeDoc.Visible = false;
                    pnlChoixPage.Visible = false;    //toujours monopage
                }
                else
                {
                    // In WIA single-document mode the mono-page choice produces one document, so
                    // only its label changes.
                    rdbMonoPage.Text = "1 document mono-page";
                }
            }

            if (pDossierCourant != null)
            {
                _referenceTechnique = pDossierCourant.ReferenceTechnique;
            }

            //------------------------------------------------------------------------
            // Gestion des licences
            //------------------------------------------------------------------------
            bool produitIsDemat;
            bool produitIsFacturation;
            try
            {
                IGestionLicencesMetierContrat _ServiceLicences = VALVIDEX.Global.Metier.Contrats.MetierFabrique.CreerContrat<IGestionLicencesMetierContrat>();
                // Bank statements require both the eProduitAchapp and DematBanque licences.
                // Supplier and client invoices require DematFact. Other documents are never
                // restricted.
                produitIsDemat = _ServiceLicences.EstInstalle(Environnement.InfoCabinet, ProduitValeur.eProduitAchapp) && _ServiceLicences.EstInstalle(Environnement.InfoCabinet, ProduitValeur.DematBanque);
                produitIsFacturation = _ServiceLicences.EstInstalle(Environnement.InfoCabinet, ProduitValeur.DematFact);
            }
            catch
            {
                // If the licence service throws, every nature is left enabled.
                produitIsDemat = true;
                produitIsFacturation = true;
            }

            rdbReleves.Enabled = produitIsDemat;
            rdbFactFournisseurs.Enabled = produitIsFacturation;
            rdbFactClients.Enabled = produitIsFacturation;

            // The requested nature is selected only if it is enabled. If supplier invoices are
            // requested but not licensed, their designer check is cleared, no nature remains
            // checked, and rdbReleves_CheckedChanged disables Ok. A value outside the four cases
            // keeps the designer default.
            switch ((VALVIDEX.Global.Metier.Modeles.Ged.NatureDocumentGedValeur)pNatureDocument)
            {
                case NatureDocumentGedValeur.FactureAvoirFournisseur:
                    rdbFactFournisseurs.Checked = rdbFactFournisseurs.Enabled;
                    break;
                case NatureDocumentGedValeur.FactureAvoirClient:
                    rdbFactClients.Checked = rdbFactClients.Enabled;
                    break;
                case NatureDocumentGedValeur.ReleveBancaire:
                    rdbReleves.Checked = rdbReleves.Enabled;
                    break;
                case NatureDocumentGedValeur.AutreDocument:
                    rdbAutresDoc.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Builds the TWAIN scanner on first access, with the documents folder when one is set.
        /// Each new instance gets OnTransfertOk attached, so acquisitions report back to this form.
        /// </summary>
        private ParametrerScanner Scan
        {
            get
            {
                if (_scan == null)
                {
                    //Instansiation du Module SCANNER
                    if (string.IsNullOrEmpty(RepertoireDocuments))
                    {
                        _scan = new ParametrerScanner();
                    }
                    else
                    {
                        _scan = new ParametrerScanner(RepertoireDocuments);
                    }
                    //Ajout d'un evenement de retour
                    _scan.OnImageDisponible += OnTransfertOk;
                }
                return _scan;
            }
        }

        #endregion

        #region Gestionnaire d'evenements

        /// <summary>
        /// Complète le document en cours ou envoie les fichiers numérisés
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTransfertOk(object sender, FichierScanEventArgs e)
        {
            // Pages are added to the current document only in multi-document mode, with the
            // multi-page kind checked and the user choosing "Compléter le document".
            // Short-circuiting means the question is only asked when the first two conditions
            // hold. Acquisition then restarts with the first scanned file as its base.
            if ((rdbDocMulti.Checked) && (_estModeFenetreMultiDoc) && (VALVIDEX.Framework.Win.VALVIDEXMessageBox.Affiche("Numérisation d'un document multi-pages", "La ou les pages déposées dans votre scanner ont été numérisées.\nSouhaitez-vous compléter le document en cours avec d'autres pages ?", "Compléter le document", "Fin de document") == VALVIDEX.Framework.Win.VALVIDEXMessageBox.BoutonValeur.Bouton1))
            {
                this.Scan.AcquisitionSelonParametrage(e.FichierScanne[0]);
            }
            else
            {
                // Otherwise the files are sent, the scanner's temporary files are removed and the
                // dialog closes, which ends the TWAIN flow.
                EnvoiDocument(e.FichierScanne);
                this.Scan.SupprimerFichierTemp();
                this.Close();
            }
        }

        /// <summary>
        /// In TWAIN mode the scanner is disposed and cleared after the source is chosen, so the
        /// next access rebuilds it with the new source. The buttons are then re-enabled from the
        /// scanner name label.
        /// </summary>
        private void btnSelectionScanner_Click(object sender, EventArgs e)
        {
            if (ModeTwain)
            {
                this.Scan.SelectionnerSource();

                lblNomScanner.Text = this.Scan.NomScanner();
                chkRectoVerso.Checked = this.Scan.EstRectoVerso;
                this.Scan.Dispose();
                _scan = null;
            }
            else
            {
                lblNomScanner.Text = ScanWIA.SelectionnerSource();
            }
            ActiverBouton();
        }

        private void btnNumeriser_Click(object sender, EventArgs e)
        {
            try
            {
                bool monoDoc;
                // A mono-page batch is only possible in multi-document mode with the mono-page
                // kind checked. Single-document mode always passes false.
                if (_estModeFenetreMultiDoc)
                {
                    monoDoc = rdbDocMonoPage.Checked;
                }
                else
                {
                    monoDoc = false;
                }

                if (ModeTwain)
                {
                    this.Scan.PlusieurDocsMonoPage = monoDoc;
                    this.Scan.EstRectoVerso = chkRectoVerso.Checked;
                    // Starts the TWAIN acquisition. The result arrives later through
                    // OnTransfertOk, and the form stays open until then.
                    this.Scan.AcquisitionSelonParametrage(string.Empty);
                }
                else
                {
                    // Black and white is used when its button is checked, grey otherwise.
                    ScanWIA.CouleurScan = rdbNoirEtBlanc.Checked ? GestionWIA.ColorScan.COLOR_SCAN_NOIR_BLANC : GestionWIA.ColorScan.COLOR_SCAN_GRIS;
                    List<string> listeFichiers;
                    // A temporary .tif name with the eictmp prefix, created in the documents
                    // folder.
                    string nomFichierTemp = FichiersOutils.GetTempFileName(RepertoireDocuments, "eictmp", "tif", false);
                    listeFichiers = new List<string>();

                    // The multi-page option calls ScannerUnFichier with true. The flatbed calls it
                    // with false. The feeder with mono pages produces several files in
                    // multi-document mode and one file otherwise. Multi-page can only be checked
                    // when the feeder is selected.
                    if (rdbMultiPage.Checked)
                    {
                        listeFichiers.Add(nomFichierTemp);
                        ScanWIA.ScannerUnFichier(nomFichierTemp, true);
                    }
                    else if (rdbTypeScannerPlat.Checked)
                    {
                        listeFichiers.Add(nomFichierTemp);
                        ScanWIA.ScannerUnFichier(nomFichierTemp, false);
                    }
                    else
                    {
                        if (_estModeFenetreMultiDoc)
                        {
                            // Each file returned here later becomes its own workflow document or
                            // list entry.
                            listeFichiers = ScanWIA.ScannerPlusieursFichiersMono(RepertoireDocuments);
                        }
                        else
                        {
                            listeFichiers.Add(nomFichierTemp);
                            ScanWIA.ScannerUnFichier(nomFichierTemp, false);
                        }
                    }
                    // The WIA path sends and closes directly, with no prompt to add more pages.
                    EnvoiDocument(listeFichiers);

                    this.Close();


                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, and the form stays open.
                Loggers.Default.Error(ex, "NumeriserGED.btnNumeriser_Click(object sender, EventArgs e)");
            }
        }

        private void btnFermer_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Méthodes privées

        /// <summary>
        /// The recto-verso choice is pushed to the scanner before its configuration dialog and read
        /// back afterwards. The scanner is then dropped so that the next use picks up the new
        /// settings.
        /// </summary>
        private void btnConfigurer_Click(object sender, EventArgs e)
        {
            this.Scan.EstRectoVerso = chkRectoVerso.Checked;
            this.Scan.ShowDialog();
            chkRectoVerso.Checked = this.Scan.EstRectoVerso;
            //Met Scan a null pour forcer une réinstansiation à la prochaine demande
            _scan = null;
        }

        /// <summary>
        /// Sends the scanned files to one of three destinations: extend the existing document,
        /// insert one new GED document (single-document mode), or handle each file as its own
        /// document (multi-document mode). Errors are shown to the user and are not rethrown.
        /// </summary>
        private void EnvoiDocument(List<string> pListeFichier)
        {
            try
            {
                WFDocument documentWF;
                DocumentGedBase document = null;

                //Récupération de la nature du document
                NatureDocumentGedValeur natureDoc = NatureDocumentGedValeur.AutreDocument;
                // If no nature is checked, the nature stays AutreDocument.
                if (rdbFactFournisseurs.Checked)
                {
                    natureDoc = NatureDocumentGedValeur.FactureAvoirFournisseur;
                }
                else if (rdbFactClients.Checked)
                {
                    natureDoc = NatureDocumentGedValeur.FactureAvoirClient;
                }
                else if (rdbReleves.Checked)
                {
                    natureDoc = NatureDocumentGedValeur.ReleveBancaire;
                }
                else if (rdbAutresDoc.Checked)
                {
                    natureDoc = NatureDocumentGedValeur.AutreDocument;
                }

                // The existing document is fetched only when an id is set. If the lookup returns
                // null, the method falls through to the other branches.
                if (!string.IsNullOrEmpty(IdDocument))
                {
                    document = ServiceGed.RecupererDocument(Environnement.InfoCabinet,
                                                                     _referenceTechnique,
                                                                     IdDocument);
                }
                // Downloads the stored TIFF to a temporary file, splits it into pages, appends the
                // new files and rejoins everything with LZW compression. For example, 3 stored
                // pages plus 2 scanned pages give one 5-page file.
                if (document != null)
                {
                    String fichierSource;
                    using (RemotingStream stream = ServiceGed.RecupererFlux(Environnement.InfoCabinet,
                                                                            document))
                    {
                        fichierSource = FichiersOutils.GetTempFileName(Path.GetTempPath(), "eictmp", "tif");
                        using (FileStream fichier = new FileStream(fichierSource, FileMode.OpenOrCreate))
                        {
                            StreamOutil.Copier(stream, fichier);
                        }
                    }
                    String fichierDestination;
                    fichierDestination = FichiersOutils.GetTempFileName(Path.GetTempPath(), "eictmp", "tif");
                    using (TiffManager tiffManager = new TiffManager(fichierSource))
                    {
                        List<string> listeImages = tiffManager.SplitTiffImage(Path.GetTempPath(), EncoderValue.CompressionLZW);
                        // The new pages are placed after the existing ones.
                        listeImages.AddRange(pListeFichier);
                        tiffManager.JoinTiffImages(listeImages, fichierDestination, EncoderValue.CompressionLZW);
                    }

                    // A new object of the chosen nature is filled from the original, then the
                    // reception date and annotation are replaced with the form's values.
                    DocumentGedBase documentModifie = DocumentGedBase.Creer(natureDoc);
                    DocumentGedBase.Copier(document, documentModifie);
                    documentModifie.DateReception = dtcDateReception.Date;
                    documentModifie.Annotation = tbxAnnotation.Text;
                    using (FileStream fichier = new FileStream(fichierDestination, FileMode.Open, FileAccess.Read))
                    {
                        if (!ServiceGed.Modifier<DocumentGedBase>(Environnement.InfoCabinet,
                            Environnement.UtilisateurCourant,
                            ref documentModifie,
                            fichier,
                            false,
                            false))
                        {
                            MessageOutil.VALVIDEXErreur("Erreur lors de l'ajout du document dans le serveur de documents.");
                        }
                        else
                        {
                            _estTransfertEtEnvoiReussi = true;
                        }
                    }
                    //Suppression des fichiers temporaires
                    if (File.Exists(fichierSource))
                    {
                        // The temporary files are removed only when no exception occurred earlier
                        // in this branch.
                        File.Delete(fichierSource);
                    }
                    if (File.Exists(fichierDestination))
                    {
                        File.Delete(fichierDestination);
                    }
                }
                else if (!_estModeFenetreMultiDoc)
                {
                    // Only the first file is uploaded. In single-document mode every scan path
                    // produces exactly one file.
                    document = DocumentGedBase.Creer(natureDoc);
                    document.DateReception = dtcDateReception.Date;
                    document.TypeFlux = "tif";
                    document.ReferenceTechnique = _referenceTechnique;
                    document.Annotation = tbxAnnotation.Text;

                    using (FileStream fichier = new FileStream(pListeFichier[0],
                                                                FileMode.Open,
                                                                FileAccess.Read))
                    {
                        if (!ServiceGed.Inserer<DocumentGedBase>(Environnement.InfoCabinet,
                                                                        Environnement.UtilisateurCourant,
                                                                        ref document,
                                                                        fichier))
                        {
                            MessageOutil.VALVIDEXErreur("Erreur lors de l'ajout du document dans le serveur de documents.");
                        }
                        else
                        {
                            // Keeps the new id so that Afficher can return it.
                            _idDocument = document.IdDocument;
                            _estTransfertEtEnvoiReussi = true;
                        }
                    }
                }
                else
                {
                    // With no caller list, each file is posted to the workflow. With a list, each
                    // file is only recorded for the caller.
                    if (ListeDocumentsSelectionnes == null)
                    {
                        foreach (string fichierTemp in pListeFichier)
                        {
                            // Each file gets its own new lot and its own WFDocument.
                            LotGed lotNElement = ServiceGed.CreerNouveauLot(Environnement.InfoCabinet);
                            documentWF = new WFDocument(natureDoc);
                            documentWF.DocumentBase.DateReception = dtcDateReception.Date;
                            documentWF.DocumentBase.Periode = dtcPeriode.Date;
                            documentWF.DocumentBase.ReferenceTechnique = _referenceTechnique;
                            documentWF.DocumentBase.TypeFlux = "tif";
                            documentWF.DocumentBase.Annotation = tbxAnnotation.Text;

                            //En cas de Cabinet pur et simple on intègre le document directement en alimentation comptable
                            StatutValeur statut = ServiceDemat.RecupererStatut(Environnement.InfoCabinet, _referenceTechnique, natureDoc);
                            // Absent and eWfsComptaAlimenter are kept as they are. eWfsIntegrer
                            // and eWfsControlerOK become eWfsIntegrerAlimenter in the enterprise
                            // version and eWfsComptaAlimenter otherwise. eWfsControler becomes
                            // eWfsComptaAlimenter. eWfsIntegrerAlimenter is kept only in the
                            // enterprise version. Any other status leaves the WFDocument
                            // unchanged.
                            switch (statut)
                            {
                                case StatutValeur.Absent:
                                case StatutValeur.eWfsComptaAlimenter:
                                    documentWF.Statut = statut;
                                    break;
                                case StatutValeur.eWfsIntegrer:
                                case StatutValeur.eWfsControlerOK:
                                    documentWF.Statut = _estVersionEntreprise ? StatutValeur.eWfsIntegrerAlimenter : StatutValeur.eWfsComptaAlimenter;
                                    break;
                                case StatutValeur.eWfsAnnule:
                                    break;
                                case StatutValeur.eWfsClasse:
                                    break;
                                case StatutValeur.eWfsControler:
                                    documentWF.Statut = StatutValeur.eWfsComptaAlimenter;
                                    break;
                                case StatutValeur.eWfsIntegrerAlimenter:
                                    documentWF.Statut = _estVersionEntreprise ? statut : StatutValeur.eWfsComptaAlimenter;
                                    break;
                                default:
                                    break;
                            }

                            using (FileStream fichier = new FileStream(fichierTemp,
                                                                FileMode.Open,
                                                                FileAccess.Read))
                            {
                                if (!ServiceWorkflow.AjouterDocument(Environnement.InfoCabinet,
                                    Environnement.UtilisateurCourant,
                                    ref documentWF,
                                    fichier,
                                    lotNElement))
                                {
                                    // A failure is reported for that file and the loop continues.
                                    // The success flag is set if any file succeeds, and
                                    // _idDocument holds the last successful id.
                                    MessageOutil.VALVIDEXErreur("Erreur lors de l'ajout du document dans le Workflow");
                                }
                                else
                                {
                                    _idDocument = documentWF.DocumentBase.IdDocument;
                                    _estTransfertEtEnvoiReussi = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (string fichierTemp in pListeFichier)
                        {
                            // Entries carry the file path, not its content, so the scanned files
                            // stay on disk for the caller.
                            DocumentAIntegrer doc = new DocumentAIntegrer();
                            doc.Nature = natureDoc;
                            doc.DateDeReception = dtcDateReception.Date;
                            doc.NomFichier = fichierTemp;
                            doc.Periode = dtcPeriode.Date;
                            doc.Annotation = tbxAnnotation.Text;

                            ListeDocumentsSelectionnes.Add(doc);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are shown to the user. Success is left as set before the error.
                AfficheException.Afficher(ex);
            }
        }

        /// <summary>
        /// Both Configuration and Ok depend only on a non-empty scanner name label.
        /// </summary>
        private void ActiverBouton()
        {
            btnConfigurer.Enabled = !string.IsNullOrEmpty(lblNomScanner.Text);
            btnNumeriser.Enabled = btnConfigurer.Enabled;
        }
        #endregion

        /// <summary>
        /// In TWAIN mode, if the scanner failed to initialise, the form closes as soon as it loads,
        /// so Afficher returns false or an empty list.
        /// </summary>
        private void NumeriserGED_Load(object sender, EventArgs e)
        {
            if (ModeTwain)
            {
                if (!Scan.ScannerEstInitialiser)
                {
                    base.Close();
                }
            }
        }

        /// <summary>
        /// Shared by the four nature buttons. Ok is enabled only while one of them is checked.
        /// </summary>
        private void rdbReleves_CheckedChanged(object sender, EventArgs e)
        {
            btnNumeriser.Enabled = (rdbAutresDoc.Checked || rdbFactClients.Checked || rdbFactFournisseurs.Checked || rdbReleves.Checked);
        }

        /// <summary>
        /// Shared by the flatbed and feeder buttons. The page options are only usable with the
        /// feeder. Choosing the flatbed forces the mono-page option, so rdbMultiPage cannot stay
        /// checked.
        /// </summary>
        private void rdbTypeScannerPlat_CheckedChanged(object sender, EventArgs e)
        {
            rdbMonoPage.Enabled = rdbMultiPage.Enabled = rdbTypeScannerChargeur.Checked;
            if (!rdbMonoPage.Enabled)
            {
                rdbMonoPage.Checked = true;
            }
        }
    }
}
