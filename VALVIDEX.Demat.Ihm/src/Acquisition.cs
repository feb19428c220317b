/*
 * Runs the modal window in which documents for one business reference are gathered, edited,
 * checked and sent on. Documents come in from the scan and browse dialogs and go into a bound list
 * shown in the grid. After most changes to that list it is written to a pending XML file in the
 * reference's own directory, and the next opening reads that file back and deletes every file it
 * does not list. The selected row is shown in an embedded viewer. The grid's SelectionChanged and
 * DataBindingComplete handlers are detached while merge, detach, delete and validation change
 * rows, so documents are not reopened row by row. Validation either hands each document to the
 * workflow service or, when the local acquisition service is running, queues a copy of its file
 * with an XML description in a send directory, and sent rows leave the list and the pending file.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using VALVIDEX.Droits;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Images;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Supervision.Exceptions;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Global.Configuration;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Demat;
using VALVIDEX.Global.Metier.Contrats.Ged;
using VALVIDEX.Global.Metier.Contrats.GestionLicences;
using VALVIDEX.Global.Metier.Contrats.Workflow;
using VALVIDEX.Global.Metier.Modeles.Demat;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.GestionLicences;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Workflow;
using VALVIDEX.Global.Services;
using VALVIDEX.Numerisation.Visionneuse;
using Environnement = VALVIDEX.Global.Ihm.Environnement;
using ServiceProcess = System.ServiceProcess;
using VALVIDEX.Numerisation.ModuleDeScan;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win.Outils;


#endregion

namespace VALVIDEX.Demat.Ihm
    {
    /// <summary>
    /// Construction is private, so Afficher is the way in. The form owns the bound list, the viewer
    /// and the pending file for one reference. Every action handler ends by saving the pending list
    /// or by calling dgvDocuments_SelectionChanged directly, which keeps disk, grid and viewer in
    /// step.
    /// </summary>
    public class Acquisition : Form
        {
        #region Champs privès

        /// <summary>
        /// Rows bound to the grid. CompteLesDocuments reads its NombreObjetsOrigine for the totals,
        /// while the validation loop walks it by index and Count.
        /// </summary>
        private VALVIDEXBindingList<DocumentAIntegrerNumerote> _blDocument;
        /// <summary>
        /// Looked up in the constructor from the business reference's name. It is passed to the
        /// Demat service for settings and status, and it is set on every workflow document sent.
        /// </summary>
        private ReferenceTechnique _referenceTechnique;
        private ReferenceMetier _referenceMetier;
        private VisionneuseVALVIDEX _visionneuse;

        /// <summary>
        /// Holds the acquisition data root until the constructor appends the reference's name to
        /// it. From then on, every document path, the pending file and the stray-file cleanup live
        /// in that subdirectory.
        /// </summary>
        private String _repertoire;
        private String _repertoireXML;

        /// <summary>
        /// Pending list of this reference, kept in _repertoire next to the documents.
        /// </summary>
        private const String _fichierXml_ResteATraiter = "ResteATraiter.xml";
        /// <summary>
        /// Element and attribute names of the pending file, shared by the writer and the loader.
        /// Both XPath queries repeat the DOCUMENT tag as a literal, so renaming _baliseDocument on
        /// its own would stop saved documents from being found again.
        /// </summary>
        private const String _baliseRacine = "RACINE";
        private const String _baliseDocument = "DOCUMENT";
        private const String _attributNomFichier = "NomFichier";
        private const String _attributNature = "Nature";
        private const String _attributDateDeReception = "DateDeReception";
        private const String _attributPeriode = "Periode";
        private const String _attributVisa = "Visa";
        private const String _attributAnnotation = "Annotation";

        /// <summary>
        /// _estUtilisateurExterne is the current user's Externe flag, or the enterprise flag when
        /// nobody is logged in. _estUtilisateurExterneAvecVisa also needs the reference parameters
        /// to ask for visas. It decides whether the visa column, button, header and totals appear,
        /// and which rows validation sends.
        /// </summary>
        private Boolean _estUtilisateurExterne;
        private Boolean _estUtilisateurExterneAvecVisa;
        private Boolean _estVersionEntreprise;
        /// <summary>
        /// Maps each nature to the label shown in the Nature column by dgvDocuments_CellFormatting.
        /// </summary>
        private Dictionary<NatureDocumentGedValeur, String> _dictionnaireGedValeur;
        /// <summary>
        /// True between a mouse press and release on the grid.
        /// </summary>
        private Boolean _estEnCoursDeSelection;
        /// <summary>
        /// True when the pending list could not be read at load, so it is not overwritten.
        /// </summary>
        private Boolean _listeEnAttenteIllisible;

        /// <summary>
        /// Typed service contracts stored under the base interface and cast back by the lazy
        /// properties below. Each one is built by MetierFabrique the first time it is used and then
        /// kept for the life of the form.
        /// </summary>
        private IMetierContratBase _serviceDemat;
        private IMetierContratBase _serviceWorkflow;
        private IMetierContratBase _serviceLicences;
        private IMetierContratBase _serviceGed;
        /// <summary>
        /// Built on first use and then reused for every queued document, since constructing an
        /// XmlSerializer for a type costs far more than reusing one.
        /// </summary>
        private XmlSerializer _documentAEnvoyerSerializer;

        #endregion

        #region Proprietès Privès

        private IDematMetierContrat ServiceDemat
            {
            get
                {
                // Each service contract is created on first use and then reused.
                if (_serviceDemat == null)
                    _serviceDemat = MetierFabrique.CreerContrat<IDematMetierContrat>();
                return (IDematMetierContrat)_serviceDemat;
                }
            }

        private IWorkflowMetierContrat ServiceWorkflow
            {
            get
                {
                if (_serviceWorkflow == null)
                    _serviceWorkflow = MetierFabrique.CreerContrat<IWorkflowMetierContrat>();
                return (IWorkflowMetierContrat)_serviceWorkflow;
                }
            }

        private IGestionLicencesMetierContrat ServiceLicences
            {
            get
                {
                if (_serviceLicences == null)
                    _serviceLicences = MetierFabrique.CreerContrat<IGestionLicencesMetierContrat>();
                return (IGestionLicencesMetierContrat)_serviceLicences;
                }
            }

        private IGedMetierContrat ServiceGed
            {
            get
                {
                if (_serviceGed == null)
                    _serviceGed = MetierFabrique.CreerContrat<IGedMetierContrat>();
                return (IGedMetierContrat)_serviceGed;
                }
            }

        public XmlSerializer DocumentAEnvoyerSerializer
            {
            get
                {
                if (_documentAEnvoyerSerializer == null)
                    _documentAEnvoyerSerializer = new XmlSerializer(typeof(DocumentAEnvoyer));
                return _documentAEnvoyerSerializer;
                }
            }

        /// <summary>
        /// Background worker that the constructor wires to merge files off the form's thread.
        /// DoWork hands its ParamFusion back as the result, and RunWorkerCompleted finishes the
        /// merge on the form's thread.
        /// </summary>
        private System.ComponentModel.BackgroundWorker BackWorkImages
            {
            get;
            set;
            }

        /// <summary>
        /// Last merge parameters. btnFusionner_Click sets them before merging, and
        /// BackWorkImages_RunWorkerCompleted replaces them with the worker's result.
        /// </summary>
        private ParamFusion ParametreFusion
            {
            get;
            set;
            }

        private Version OSWindows10Version
            {
            get;
            set;
            }
        #endregion

        #region Constructeur

        /// <summary>
        /// Any exception raised here is logged and shown, and the object is still handed back to
        /// Afficher with whatever had been set before the failure.
        /// </summary>
        private Acquisition(ReferenceMetier pReferenceMetier, string pNomDossier, string pPrenomDossier, bool pVersionEntreprise)
            {
            try
                {
                // The demonstration notice appears only when the program runs as a demonstration
                // and the DematIhm setting asks for the message.
                if (ServiceGlobal.EstVersionDemonstration)
                    if (DematIhm.Default.MessageAcquisitionDemo)
                        MessageVersionDemonstration.Afficher();

                InitializeComponent();
                OSWindows10Version = new Version(6, 3, 0, 0);

                Environnement.CleDeLancement = VALVIDEXConfiguration.Instance.ServeurAcquisition.Nom;

                // Also called when the form closes.
                DocumentAIntegrerNumerote.InitialiserListe();
                _dictionnaireGedValeur = GedOutil.DictionnaireNatureDocumentGed;

                // Without a current user, the enterprise flag decides whether the user counts as
                // external.
                if (Environnement.UtilisateurCourant != null)
                    _estUtilisateurExterne = Environnement.UtilisateurCourant.Externe;
                else
                    _estUtilisateurExterne = pVersionEntreprise;

                _estVersionEntreprise = pVersionEntreprise;                

                // GetReferenceTechnique is called with pReferenceMetier.Nom, so a null reference
                // fails here and ends in the catch block below.
                _referenceTechnique = Environnement.GetReferenceTechnique(pReferenceMetier.Nom);
                _referenceMetier = pReferenceMetier;
                // Both directories come from Environnement. _repertoire is narrowed to the
                // reference's subdirectory a few lines further down.
                _repertoire = Environnement.ProgrammeDataVALVIDEX_acquisition;
                _repertoireXML = Environnement.ProgrammeDataVALVIDEX_acquisition_DocumentsAEnvoyer;
                _estEnCoursDeSelection = false;

                // Visas apply only to external users, and only when the reference's parameters ask
                // for them.
                if (_estUtilisateurExterne)
                    {
                    // The Demat service is asked only for external users, and Visa is the only
                    // setting read from the answer.
                    ParametrageReference parametrage = ServiceDemat.RecupererParametrageReference(Environnement.InfoCabinet, _referenceTechnique);
                    _estUtilisateurExterneAvecVisa = parametrage.Visa;
                    }
                else
                    _estUtilisateurExterneAvecVisa = false;

                // The start-service label and button appear only when EstOSWindows10 is false and
                // the service is known but not started. The same expression is evaluated again
                // after a validation and after a start attempt.
                lblInfoServiceAcquisition.Visible = btnActionServiceAcquisition.Visible = (!EstOSWindows10() && ServiceAcquisitionPeutEtreLance());

                // Each reference keeps its own working directory, created on first use.
                _repertoire = Path.Combine(_repertoire, _referenceMetier.Nom);
                if (!Directory.Exists(_repertoire))
                    Directory.CreateDirectory(_repertoire);

                // One viewer is created per form and closed in Acquisition_FormClosing. Its
                // ChangementTypeImage event keeps the selected row's file name equal to the file
                // the viewer now shows.
                _visionneuse = new VisionneuseVALVIDEX();
                // Reading Handle forces the window handle to exist before the viewer attaches to
                // it.
                _visionneuse.OuvrirVisionneuse(this.Handle, 0);
                _visionneuse.ChangementTypeImageEvent += new VisionneuseVALVIDEX.ChangementTypeImageEventHandler(ChangementTypeImage);

                // The grid uses the designer's columns, which bind by DataPropertyName, so column
                // generation is turned off before the list is bound.
                _blDocument = new VALVIDEXBindingList<DocumentAIntegrerNumerote>(new List<DocumentAIntegrerNumerote>());
                dgvDocuments.AutoGenerateColumns = false;
                dgvDocuments.DataSource = _blDocument;

                if (!_estUtilisateurExterneAvecVisa)
                    {
                    // The order matters. Parcourir takes Numeriser's place before Numeriser moves
                    // into the hidden Viser slot, which closes the gap.
                    btnParcourir.Left = btnNumeriser.Left;
                    btnNumeriser.Left = btnViser.Left;
                    }
                // The visa column, Viser button, header panel and totals panel are shown or hidden
                // together, and all are visible only for external users with visas.
                ColonneVisa.Visible = _estUtilisateurExterneAvecVisa;
                btnViser.Visible = _estUtilisateurExterneAvecVisa;
                pnlEntete.Visible = _estUtilisateurExterneAvecVisa;
                pnlTotaux.Visible = _estUtilisateurExterneAvecVisa;

                // Send times earlier than ten past midnight today cannot be chosen.
                dtpHeureEnvoi.MinDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 10, 0);                

                // The title joins the reference name with the file's name and first name in
                // brackets.
                Text = @"Acquisition de documents : " + pReferenceMetier.Nom + @" (" + pNomDossier + @" " + pPrenomDossier + @")";

                #region BackWorker

                // The handlers are attached once, when the form is built, so every run of this
                // worker uses the same three methods.
                BackWorkImages = new System.ComponentModel.BackgroundWorker();
                BackWorkImages.WorkerReportsProgress = true;
                BackWorkImages.DoWork += BackWorkImages_DoWork;
                BackWorkImages.RunWorkerCompleted += BackWorkImages_RunWorkerCompleted;
                BackWorkImages.ProgressChanged += BackWorkImages_ProgressChanged;

                #endregion
                }
            catch (Exception ex)
                {
                Loggers.Default.Error(ex, "Acquisition.Acquisition({0}, {1}, {2}, {3})", pReferenceMetier, pNomDossier, pPrenomDossier, pVersionEntreprise);
                AfficheException.Afficher(ex);
                }
            }

        private void BackWorkImages_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
            {
            }

        /// <summary>
        /// Only a result that is a ParamFusion with resultatFusion true leads to FinaliserFusion
        /// and to the re-attaching of the two grid handlers.
        /// </summary>
        private void BackWorkImages_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
            {
            ParametreFusion = e.Result as ParamFusion;
            if (ParametreFusion != null)
                if (ParametreFusion.resultatFusion)
                    {
                    // This runs on the form's thread after the background merge. The handlers
                    // re-attached here must have been detached before the worker started, or they
                    // are subscribed twice.
                    FinaliserFusion(ParametreFusion.FichierFusion, ParametreFusion.ListeFichier);
                    dgvDocuments.SelectionChanged += dgvDocuments_SelectionChanged;
                    dgvDocuments.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(dgvDocuments_DataBindingComplete);
                    }
            }

        private void BackWorkImages_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
            {
            // Merging runs off the form's thread. The result is null when the argument is not a
            // ParamFusion, and then nothing is finalised.
            var param = e.Argument as ParamFusion;
            string nomFichierFinal = null;
            if (param != null)
                {
                // The merged file is created in _repertoire. The two false arguments are the same
                // as those passed by btnFusionner_Click, so both merge paths behave alike.
                param.resultatFusion = FusionnerDetacherDocument.FusionnerListeDocument(param.ListeFichier, _repertoire, false, false, out nomFichierFinal);
                param.FichierFusion = nomFichierFinal;
                }
            e.Result = param;
            }

        /// <summary>
        /// The viewer can change the file behind the shown document. The selected row follows the
        /// new name so that saves and sends use it.
        /// </summary>
        private void ChangementTypeImage(string pAncienNomImage, string pNouveauNomImage)
            {
            // With no selected row the event is ignored and the list keeps the old name. The
            // pending file is not saved here, so the new name reaches disk with the next save.
            if (dgvDocuments.SelectedRows.Count > 0)
                {
                var documentNumerote = dgvDocuments.SelectedRows[0].DataBoundItem as DocumentAIntegrerNumerote;
                if (documentNumerote != null)
                    documentNumerote.NomFichier = pNouveauNomImage;
                }
            }
        #endregion

        #region Méthodes statiques publiques

        /// <summary>
        /// Fenêtre d'acquisition de documents
        /// </summary>
        /// <param name="pReferenceMetier">La référence metier en cours.</param>
        /// <param name="pNomDossier">Le nom du dossier qui est en sélection.</param>
        /// <param name="pPrenomDossier">le Prënom du dossier</param>
        /// <param name="pVersionEntreprise">Indique la variable est en version Entreprise.</param>
        public static void Afficher(ReferenceMetier pReferenceMetier, String pNomDossier, String pPrenomDossier, Boolean pVersionEntreprise)
            {
            try
                {
                // The form is disposed once the modal dialog returns.
                using (Acquisition Win = new Acquisition(pReferenceMetier, pNomDossier, pPrenomDossier, pVersionEntreprise)) Win.ShowDialog();
                }
            catch (Exception ex)
                {
                Loggers.Default.Error(ex, "Acquisition.Afficher({0}, {1}, {2}, {3})", pReferenceMetier, pNomDossier, pPrenomDossier, pVersionEntreprise);
                AfficheException.Afficher(ex);
                }
            }

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Fills the three totals boxes. It is called after rows are added, removed or have their
        /// visa changed, and it fills the boxes even while pnlTotaux is hidden.
        /// </summary>
        private void CompteLesDocuments()
            {
            try
                {
                Int32 nombreVise = 0;
                foreach (DocumentAIntegrerNumerote documentAIntegrerNumerote in _blDocument)
                    if (documentAIntegrerNumerote.Visa)
                        ++nombreVise;

                tbxDocumentsVises.Text = nombreVise.ToString();
                // Non-visa documents are the total less those with a visa. Example: with 10 in
                // total and 4 with a visa, 6 are shown.
                tbxDocumentsNonVises.Text = (_blDocument.NombreObjetsOrigine - nombreVise).ToString();
                tbxTotalDocument.Text = _blDocument.NombreObjetsOrigine.ToString();
                }
            catch (Exception ex)
                {
                Loggers.Default.Error(ex, "Acquisition.CompteLesDocuments()");
                AfficheException.Afficher(ex);
                }
            }

        #region Evenements

        /// <summary>
        /// Rebuilds the list from the pending file, then deletes every other file in the reference
        /// directory. Only XmlException is caught here. On it, the totals and the stray-file
        /// cleanup are skipped, and the pending file is marked unreadable so later saves leave it
        /// alone.
        /// </summary>
        private void Acquisition_Load(object sender, EventArgs e)
            {
            try
                {
                List<String> listeDesDocument = new List<String>();
                // With no pending file the list stays empty, and SupprimerFichiersInutiles then
                // deletes every file in _repertoire, since no name is listed and no XML file
                // exists to spare.
                if (new FileInfo(Path.Combine(_repertoire, _fichierXml_ResteATraiter)).Exists)
                    {
                    XmlDocument xmlDocument = new XmlDocument();
                    // With no resolver, a DTD or external reference in the file is not fetched
                    // while it loads.
                    xmlDocument.XmlResolver = null;
                    xmlDocument.Load(Path.Combine(_repertoire, _fichierXml_ResteATraiter));
                    // The XPath takes DOCUMENT elements directly under the root, whatever the root
                    // is called. Emptied nodes left by SupprimerDocumentEnAttenteDeValidation
                    // match too, and the attribute count filters them out.
                    foreach (XmlNode node in xmlDocument.SelectNodes("/*/DOCUMENT"))
                        {
                        if (node.Attributes.Count > 0)
                            {
                            // Only the file name is kept from the stored path and it is re-rooted
                            // in _repertoire, so the list always points into this reference's
                            // directory. NomFichier, Nature and Visa must be present on every
                            // non-empty node, while the other attributes are optional.
                            DocumentAIntegrerNumerote documentNumerote = new DocumentAIntegrerNumerote(Path.Combine(_repertoire, Path.GetFileName(node.Attributes[_attributNomFichier].Value)));
                            // Parsed as Int16 and cast, the inverse of the save. A number with no
                            // matching enum member is still accepted by the cast.
                            documentNumerote.Nature = (NatureDocumentGedValeur)Convert.ToInt16(node.Attributes[_attributNature].Value);
                            if (node.Attributes[_attributDateDeReception] != null)
                                documentNumerote.DateDeReception = Convert.ToDateTime(node.Attributes[_attributDateDeReception].Value);
                            if (node.Attributes[_attributPeriode] != null)
                                documentNumerote.Periode = Convert.ToDateTime(node.Attributes[_attributPeriode].Value);
                            if (node.Attributes[_attributAnnotation] != null)
                                documentNumerote.Annotation = node.Attributes[_attributAnnotation].Value.ToString();
                            // Convert.ToBoolean reads the True or False text that bool.ToString
                            // writes at save time.
                            documentNumerote.Visa = Convert.ToBoolean(node.Attributes[_attributVisa].Value);
                            _blDocument.Add(documentNumerote);
                            // Names are lower-cased so that SupprimerFichiersInutiles compares
                            // them without regard to case.
                            listeDesDocument.Add(documentNumerote.NomFichier.ToLower());
                            }
                        }
                    }
                CompteLesDocuments();
                SupprimerFichiersInutiles(listeDesDocument);
                }
            catch (XmlException ex)
                {
                _listeEnAttenteIllisible = true;
                Loggers.Default.Error(ex, "Acquisition.Acquisition_Load(...)");
                AfficheException.Afficher(ex);
                }
            // The designer does not attach SelectionChanged. It is attached here, after the rows
            // are loaded, so loading does not open documents one by one. These lines also run
            // after an XmlException, because they sit outside the try block.
            this.dgvDocuments.SelectionChanged += new EventHandler(this.dgvDocuments_SelectionChanged);
            this.dgvDocuments_SelectionChanged(sender, e);
            }

        /// <summary>
        /// An error is logged and shown, but the close itself is never cancelled because e.Cancel
        /// is left unset.
        /// </summary>
        private void Acquisition_FormClosing(object sender, FormClosingEventArgs e)
            {
            try
                {
                // The pending list is saved before the viewer is closed, so the next opening
                // reloads the same documents.
                EnregistrerDocumentsEnAttenteDeValidation();
                _visionneuse.FermerVisionneuse();
                // The constructor calls the same reset, so both the opening and the closing of the
                // form clear it.
                DocumentAIntegrerNumerote.InitialiserListe();
                }
            catch (Exception ex)
                {
                Loggers.Default.Error(ex, "Acquisition.Acquisition_FormClosing(...)");
                AfficheException.Afficher(ex);
                }
            }

        /// <summary>
        /// A check box edit is normally committed only when the cell is left. Ending the edit here
        /// commits the visa at once so the totals update on the click.
        /// </summary>
        private void dgvDocuments_CurrentCellDirtyStateChanged(object sender, EventArgs e)
            {
            if (dgvDocuments.CurrentCell.ColumnIndex == ColonneVisa.Index)
                {
                this.dgvDocuments.EndEdit();
                this.CompteLesDocuments();
                }
            }

        /// <summary>
        /// Central refresh of the buttons and the viewer. Several methods call it directly with
        /// null arguments while it is detached, which works because it reads neither sender nor e.
        /// </summary>
        private void dgvDocuments_SelectionChanged(object sender, EventArgs e)
            {
            try
                {
                GererActivationBouton();

                // GetFirstRow returns -1 with no selection. During a mouse drag, opening is
                // deferred until MouseUp so that each row crossed is not loaded.
                if (dgvDocuments.Rows.GetFirstRow(DataGridViewElementStates.Selected) >= 0 && !_estEnCoursDeSelection)
                    {
                    DocumentAIntegrerNumerote documentAIntegrerNumerote = (DocumentAIntegrerNumerote)dgvDocuments.SelectedRows[0].DataBoundItem;
                    // SelectedRows[0] is the row opened in the viewer, and its visa also sets the
                    // caption of the Viser button.
                    _visionneuse.OuvrirDocument(documentAIntegrerNumerote.NomFichier, false);
                    btnViser.Text = documentAIntegrerNumerote.Visa ? "Supprimer le visa" : "Viser";
                    }
                else
                    _visionneuse.FermerDocument(false);
                }
            catch (Exception ex)
                {
                Loggers.Default.Error(ex, "Acquisition.dgvDocuments_SelectionChanged(...)");
                AfficheException.Afficher(ex);
                }
            }

        /// <summary>
        /// NumeriserGED scans into _repertoire and hands back the new documents. A false result
        /// adds nothing, and then the pending file is not saved.
        /// </summary>
        private void btnNumeriser_Click(object sender, EventArgs e)
            {
            List<DocumentAIntegrer> lstDocNumeriser;
            if (NumeriserGED.Afficher(_repertoire, out lstDocNumeriser))
                {
                foreach (DocumentAIntegrer document in lstDocNumeriser)
                    _blDocument.Add(new DocumentAIntegrerNumerote(document));

                CompteLesDocuments();
                // Saved right away so that newly scanned files are listed and are not treated as
                // strays on the next load.
                EnregistrerDocumentsEnAttenteDeValidation();
                }
            }

        /// <summary>
        /// Only SelectionChanged is detached here. DataBindingComplete stays attached while the
        /// browsed files are added.
        /// </summary>
        private void btnParcourir_Click(object sender, EventArgs e)
            {
            // Detached so that adding the browsed files does not open each one in the viewer. It
            // is re-attached after the rows are added.
            dgvDocuments.SelectionChanged -= new EventHandler(dgvDocuments_SelectionChanged);

            //On verrouille l'acces à la visionneuse de doc.
            _visionneuse.SetActif(false);

            List<DocumentAIntegrer> lstDocParcourir;
            Parcourir.Afficher(_repertoire, out lstDocParcourir);

            //On relache l'acces à la visionneuse de doc.
            _visionneuse.SetActif(true);

            // Browsed files are appended in the order Parcourir returns them, after every existing
            // row.
            foreach (DocumentAIntegrer document in lstDocParcourir)
                _blDocument.Add(new DocumentAIntegrerNumerote(document));

            CompteLesDocuments();

            dgvDocuments.SelectionChanged += new EventHandler(dgvDocuments_SelectionChanged);

            // Saved after the handler is re-attached. The new files are then listed and are not
            // deleted as strays on the next load.
            EnregistrerDocumentsEnAttenteDeValidation();
            }

        /// <summary>
        /// Opens ModifierDocument with the values shared by all selected rows, then writes back
        /// only the fields it reports as changed. Every row written to loses its visa.
        /// </summary>
        private void btnModifier_Click(object sender, EventArgs e)
            {
            try
                {
                ModifierDocument.ChampsModifiesValeur champsModifies;
                

                #region Gestion de la visualisation de l'enregistrement modifié.

                // The names are swapped relative to their fields: _champDateValeur holds the
                // period and _champHeureValeur the reception date, matching the order of the ref
                // arguments below.
                DateTime? _champDateValeur = null;
                DateTime? _champHeureValeur = null;
                // Null means either that the selected rows disagree or that the first row has no
                // value. The Non-Uniforme flags tell the two cases apart for period, date and
                // annotation, but nature has no such flag.
                NatureDocumentGedValeur? _champNatureDocuementValeur = null;

                bool _periodeNonUniforme = false;
                bool _dateNonUniforme = false;
                bool _annotationNonUniforme = false;

                bool premiereEtape = true;

                string _annotation = null;

                foreach (DataGridViewRow rowSelectionne in dgvDocuments.SelectedRows)
                    {
                    DocumentAIntegrerNumerote documentAIntegrerNumerote = (DocumentAIntegrerNumerote)rowSelectionne.DataBoundItem;

                    // The first selected row seeds the shown values. Each later row clears a field
                    // that differs and sets its flag, so a later matching value cannot bring it
                    // back. Example: periods A, A, B leave the period null and _periodeNonUniforme
                    // true.
                    if (premiereEtape)
                        {
                        _champNatureDocuementValeur = documentAIntegrerNumerote.Nature;

                        _champDateValeur = documentAIntegrerNumerote.Periode;
                        _champHeureValeur = documentAIntegrerNumerote.DateDeReception;

                        _annotation = documentAIntegrerNumerote.Annotation;

                        premiereEtape = false;
                        continue;
                        }

                    /***  NatureDocumentGedValeur?   ***/
                    /***   Champ : > _champNatureDocuementValeur < ***/

                    if (_champNatureDocuementValeur == documentAIntegrerNumerote.Nature)
                        //On conserve la nature car elle n'a pas changé.
                        _champNatureDocuementValeur = documentAIntegrerNumerote.Nature;
                    else
                        //On force la valeur à NULL car elle ont changés.
                        _champNatureDocuementValeur = null;

                    /***  DateTime?   ***/
                    /***   Champ 1 > _champDateValeur <       NonUniforme > _periodeNonUniforme <  ***/

                    if (!_periodeNonUniforme)
                        {
                        // Compared as nullable DateTime, so two nulls count as equal, and a null
                        // against a value counts as a difference.
                        if (_champDateValeur != documentAIntegrerNumerote.Periode)
                            {
                            _champDateValeur = null;
                            _periodeNonUniforme = true;
                            }
                        }

                    /***  DateTime?   ***/
                    /***   Champ 2  > _champHeureValeur <    NonUniforme > _dateNonUniforme <  ***/

                    if (!_dateNonUniforme)
                        {
                        // Same rule as the period: only the first difference counts, and the flag
                        // then blocks every later comparison.
                        if (_champHeureValeur != documentAIntegrerNumerote.DateDeReception)
                            {
                            _champHeureValeur = null;
                            _dateNonUniforme = true;
                            }
                        }

                    /***  String   ***/
                    /***   Champ 3  > _annotation <    NonUniforme > _annotationNonUniforme <  ***/

                    if (!_annotationNonUniforme)
                        {
                        // Strings are compared by value and with case, so "abc" and "ABC" differ,
                        // and so do null and an empty string.
                        if (_annotation != documentAIntegrerNumerote.Annotation)
                            {
                            _annotation = null;
                            _annotationNonUniforme = true;
                            }
                        }
                    }
                #endregion

                // The dialog gets the row count and the three non-uniform flags, and hands the
                // values to apply back through ref. A false return leaves every row unchanged and
                // the pending file unsaved.
                if (ModifierDocument.Afficher(
                    dgvDocuments.SelectedRows.Count,
                    ModifierDocument.EcranValeur.EcranModifier,
                    _periodeNonUniforme,
                    _dateNonUniforme,
                    _annotationNonUniforme,
                    ref _champNatureDocuementValeur,
                    ref _champDateValeur,
                    ref _champHeureValeur,
                    ref _annotation,
                    out champsModifies
                    ))
                    {
                    foreach (DataGridViewRow rowSelectionne in dgvDocuments.SelectedRows)
                        {
                        DocumentAIntegrerNumerote documentAIntegrerNumerote = (DocumentAIntegrerNumerote)rowSelectionne.DataBoundItem;

                        // Only fields the dialog reports as changed are applied. When Nature is
                        // reported, _champNatureDocuementValeur must be non-null, or .Value
                        // throws.
                        if ((champsModifies & ModifierDocument.ChampsModifiesValeur.Nature) == ModifierDocument.ChampsModifiesValeur.Nature)
                            documentAIntegrerNumerote.Nature = _champNatureDocuementValeur.Value;

                        // When the period is reported as changed, whatever comes back is applied
                        // to every selected row, a null included, which clears it.
                        if ((champsModifies & ModifierDocument.ChampsModifiesValeur.Periode) == ModifierDocument.ChampsModifiesValeur.Periode)
                            documentAIntegrerNumerote.Periode = _champDateValeur;

                        if ((champsModifies & ModifierDocument.ChampsModifiesValeur.DateDeReception) == ModifierDocument.ChampsModifiesValeur.DateDeReception)
                            documentAIntegrerNumerote.DateDeReception = _champHeureValeur;

                        if ((champsModifies & ModifierDocument.ChampsModifiesValeur.Annotation) == ModifierDocument.ChampsModifiesValeur.Annotation)
                            documentAIntegrerNumerote.Annotation = _annotation;

                        // Any modification removes the visa, so the document must be checked
                        // again.
                        documentAIntegrerNumerote.Visa = false;
                        }
                    // Saved once after all rows are updated, not once per row.
                    EnregistrerDocumentsEnAttenteDeValidation();
                    }
                }
            catch (Exception ex)
                {
                Loggers.Default.Error(ex, "Acquisition.btnModifier_Click(...)");
                AfficheException.Afficher(ex);
                }
            }

        /// <summary>
        /// Close goes through Acquisition_FormClosing, which saves the pending list and closes the
        /// viewer.
        /// </summary>
        private void btnFermer_Click(object sender, EventArgs e)
            {
            Close();
            }

        /// <summary>
        /// Shared by btnValider and the hidden btnValiderTest. The sender decides the count passed
        /// with each queued document: 1 for btnValider, or the value of nupNombreDocument for the
        /// other button.
        /// </summary>
        private void btnValider_Click(object sender, EventArgs e)
            {
            Boolean pAvecVisa = false;
            Boolean pVisionneuseOuvert = false;
            bool documentMauvaiseResolution = false;
            bool documentNonAutorise = false;
            bool serviceAquisition = false;
            bool docEnvoye = false;
            int compteurDocNonVise = 0;
            LotGed lotGed = null;
            // Taken once before the loop, so every document of one validation carries the same
            // acquisition time, just as they share one lotGed.
            DateTime dateDebutAttenteOcr = DateTime.Now;

            // Local function handed to Barre. It captures the outer flags and the index, so the
            // messages after Lancer can read what the run set, and the sender it reads belongs to
            // the enclosing click.
            void TraitementDocument(Barre pBarre, object pObjet)
                {
                // The three licence checks are read once per run, not once per document, so a
                // licence change during a run is not seen until the next run.
                Boolean estInstalleControleFacture = ServiceLicences.EstInstalle(Environnement.InfoCabinet, ProduitValeur.DematFact);
                Boolean estInstalleOCR = ServiceLicences.EstInstalle(Environnement.InfoCabinet, ProduitValeur.DematOcr);
                Boolean estInstalleLiasse = ServiceLicences.EstInstalle(Environnement.InfoCabinet, ProduitValeur.DematExpertProFacture);

                // The bar's maximum counts every row, including rows later skipped.
                pBarre.Max = _blDocument.Count;

                // One lot is created per run and shared by every document sent in it, whether it
                // goes to the workflow service or to the queue.
                lotGed = ServiceGed.CreerNouveauLot(Environnement.InfoCabinet);
                // compteurDocNonVise is the index of the next document still to look at. Skipped
                // documents advance it, and sent documents are removed so the next one slides into
                // the same index. The loop ends when the index reaches the count. Example: with
                // three rows where the first has no visa, the second is sent and the third is not
                // authorised, the index goes 0→1, stays at 1 after the removal, then reaches 2,
                // which equals the count of 2, and the loop stops.
                while (_blDocument.Count > 0 && compteurDocNonVise < _blDocument.Count)
                    {
                    // Tested again for each document, so one run can switch between the workflow
                    // path and the queue path partway through.
                    serviceAquisition = TesterServiceAcquisition();

                    DocumentAIntegrerNumerote documentAIntegrerNumerote = _blDocument[compteurDocNonVise];
                    // Without visas every row is eligible. With visas only rows whose Visa is set
                    // go further, and the others are stepped over by advancing the index.
                    if (!_estUtilisateurExterneAvecVisa || documentAIntegrerNumerote.Visa)
                        {
                        // Invoices need the invoice product, while statements need both the OCR
                        // and statement products. Refused documents stay in the list and are
                        // reported once after the run.
                        if (((documentAIntegrerNumerote.Nature == NatureDocumentGedValeur.FactureAvoirClient) ||
                            (documentAIntegrerNumerote.Nature == NatureDocumentGedValeur.FactureAvoirFournisseur)) &&
                            !estInstalleControleFacture)
                            {
                            documentNonAutorise = true;
                            compteurDocNonVise++;
                            continue;
                            }

                        if (documentAIntegrerNumerote.Nature == NatureDocumentGedValeur.ReleveBancaire && (!estInstalleOCR || !estInstalleLiasse))
                            {
                            documentNonAutorise = true;
                            compteurDocNonVise++;
                            continue;
                            }

                        // In demonstration mode, images whose resolution fails the check are left
                        // in the list and reported afterwards.
                        if (ServiceGlobal.EstVersionDemonstration
                            && !ImageOutil.VerifierResolution(documentAIntegrerNumerote.NomFichier))
                            {
                            documentMauvaiseResolution = true;
                            compteurDocNonVise++;
                            continue;
                            }
                        // The status depends on the nature and the reference. It is stored on the
                        // row before either sending path runs.
                        WFDocument.StatutValeur statut = ServiceDemat.RecupererStatut(Environnement.InfoCabinet, _referenceTechnique, documentAIntegrerNumerote.Nature);

                        documentAIntegrerNumerote.Statut = statut;
                        _blDocument[compteurDocNonVise] = documentAIntegrerNumerote;

                        if (!serviceAquisition)
                            {
                            // The workflow document takes the row's metadata. TypeFlux is the
                            // extension with its dot, so "scan.pdf" gives ".pdf".
                            WFDocument wfDoc = new WFDocument(documentAIntegrerNumerote.Nature);
                            wfDoc.DocumentBase.DateReception = documentAIntegrerNumerote.DateDeReception;
                            wfDoc.DocumentBase.Periode = documentAIntegrerNumerote.Periode;
                            wfDoc.DocumentBase.TypeFlux = Path.GetExtension(documentAIntegrerNumerote.NomFichier);
                            wfDoc.DocumentBase.Annotation = documentAIntegrerNumerote.Annotation;
                            wfDoc.ReferenceTechnique = _referenceTechnique;
                            wfDoc.Statut = statut;
                            wfDoc.DateHeureAcquisition = dateDebutAttenteOcr;
                            wfDoc.IndexAjouter = true;

                            //Detection du fichier corrompu
                            wfDoc.FichierEstCorrompu = GedOutil.TesterFichierEstCorrompu(documentAIntegrerNumerote.NomFichier);

                            // wfDoc goes by reference, so the service can hand back a different
                            // object. The row's file is sent under its full path.
                            docEnvoye = ServiceWorkflow.AjouterDocument(Environnement.InfoCabinet, Environnement.UtilisateurCourant, ref wfDoc, documentAIntegrerNumerote.NomFichier, lotGed);
                            // A refusal from the server aborts the whole run. Documents already
                            // sent have been removed, and the rest remain pending.
                            if (!docEnvoye)
                                throw new VALVIDEXIhmException("Erreur lors de l'ajout du document dans le serveur de documents.");

                            // Invoke runs the removal on the form's thread and waits for it, so
                            // compteurDocNonVise still points at the next document when the loop
                            // resumes.
                            Invoke((MethodInvoker)delegate
                            {
                                SupprimerDocumentEnAttenteDeValidation(_blDocument[compteurDocNonVise].NomFichier);
                                _blDocument.RemoveAt(compteurDocNonVise);
                            });
                            }
                        else
                            {
                            try
                                {
                                // The file is opened read-only only for the copy. The using block
                                // closes it before the row is removed, and the removal deletes
                                // that same file.
                                using (FileStream flux = new FileStream(documentAIntegrerNumerote.NomFichier, FileMode.Open, FileAccess.Read))
                                    docEnvoye = DeposserDocumentAEnvoyer(new DocumentAEnvoyer(documentAIntegrerNumerote, VALVIDEX.Global.Ihm.Environnement.UtilisateurCourant, Environnement.DossierCourant, lotGed, (sender == this.btnValider) ? 1 : (int)nupNombreDocument.Value, dtpHeureEnvoi.Value, Environment.UserName), flux);
                                }
                            catch (Exception ex)
                                {
                                Loggers.Default.Error(ex, "AcquisitionMetierContrat.EnvoyerDocument");
                                serviceAquisition = false;
                                docEnvoye = false;
                                // The document is skipped and left in the list. The service state
                                // is tested anew at the top of the next pass.
                                compteurDocNonVise++;
                                continue;
                                }
                            // A false result leaves the row in place and moves the index on to the
                            // next row.
                            if (docEnvoye)
                                Invoke((MethodInvoker)delegate
                                {
                                    SupprimerDocumentEnAttenteDeValidation(_blDocument[compteurDocNonVise].NomFichier);
                                    _blDocument.RemoveAt(compteurDocNonVise);
                                });
                            else
                                compteurDocNonVise++;
                            }
                        }
                    else
                        compteurDocNonVise++;
                    // The progress bar advances only on passes that do not end with continue. Its
                    // maximum is the count taken before the loop.
                    pBarre++;
                    }
                }

            try
                {
                // Here the test only feeds the visibility of the service controls. Each document
                // is tested again inside TraitementDocument.
                serviceAquisition = TesterServiceAcquisition();
                lblInfoServiceAcquisition.Visible = btnActionServiceAcquisition.Visible = (!EstOSWindows10() && ServiceAcquisitionPeutEtreLance());

                #region Blocages Apriori

                try
                    {
                    // The result is ignored. The call only probes the connection, and any failure
                    // becomes the "no connection" message.
                    ServiceLicences.EstInstalle(Environnement.InfoCabinet, ProduitValeur.DematOcr);
                    }
                catch
                    {
                    throw new ValidationException(MessagesBloquants.MessagePasDeConnexion);
                    }

                // Both blocking checks throw ValidationException, whose message alone is shown by
                // the catch below. The text chosen depends on the enterprise flag.
                if (Environnement.DossierCourant == null)
                    throw new ValidationException(_estVersionEntreprise ? MessagesBloquants.MessagePasDeConnexionEntreprise : MessagesBloquants.MessagePasDeConnexion);

                if (Environnement.UtilisateurCourant == null)
                    throw new ValidationException(_estVersionEntreprise ? MessagesBloquants.MessageUtilisateurNonAutoriseEntreprise : MessagesBloquants.MessageSiUtilisateurNonIdentifie);

                #endregion

                // Detached before the run, so removing rows neither reopens documents in the
                // viewer nor refreshes the buttons for each removal.
                dgvDocuments.SelectionChanged -= dgvDocuments_SelectionChanged;
                dgvDocuments.DataBindingComplete -= dgvDocuments_DataBindingComplete;
                // Set only once the grid handlers are detached. The finally block re-attaches them
                // on this flag alone, so an early ValidationException does not subscribe them
                // twice.
                pVisionneuseOuvert = true;

                // The shown document is closed so that its file can be read for sending and then
                // deleted.
                _visionneuse.FermerDocument(false);

                #region Vérification des visas

                // With visas on, the run needs at least one row with a visa, and with none it
                // stops before a lot is created or any service is called.
                if (_estUtilisateurExterneAvecVisa)
                    {
                    foreach (DocumentAIntegrerNumerote document in _blDocument)
                        {
                        if (document.Visa)
                            pAvecVisa = true;
                        }

                    if (!pAvecVisa)
                        {
                        MessageOutil.VALVIDEXInformation("Vous n'avez pas visé les documents que vous souhaitez valider.");
                        // The finally block still runs, so handlers are re-attached and the viewer
                        // reopens the selection.
                        return;
                        }
                    }
                #endregion

                // Lancer runs the single step added below. The two warnings that follow read the
                // flags TraitementDocument set during that step.
                Barre valvidexBarre = new Barre("Valider les documents");
                // Reset before each run so that the warning reflects only this run.
                documentNonAutorise = false;
                valvidexBarre.Ajouter("Envoi vers le serveur de documents", TraitementDocument);
                valvidexBarre.Lancer();
                // One warning covers every refused document. Its closing advice depends on whether
                // the user is external.
                if (documentNonAutorise)
                    {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("Des documents n'ont pas été validés car certaines natures nécessitent l'accès à des produits spécifiques :\n");
                    sb.Append("\tFact/Av fournisseurs ou clients : DEMAT'EXPERT module Facture\n");
                    sb.Append("\tRelevés bancaires : DEMAT'EXPERT module Banque option OCR\n");
                    sb.Append("\tAutres documents : l'un des deux produits ci-dessus\n\n");
                    if( !_estUtilisateurExterne )
                        {
                        sb.Append("Nous vous conseillons donc de vérifier le paramétrage de votre dossier\nou de compléter vos licences en contactant notre service commercial.");
                        }
                    else
                        {
                        sb.Append("Nous vous conseillons donc de contacter votre cabinet comptable\nafin de vérifier le paramétrage de votre dossier.");
                        }
                    MessageOutil.VALVIDEXAttention(sb.ToString());
                    }
                // Shown once for the run when any image failed the resolution check in
                // demonstration mode.
                if (documentMauvaiseResolution)
                    {
                    MessageOutil.VALVIDEXAttention("Les performances de l'OCR sont optimum pour une résolution comprise entre 300 et 400dpi. En version de démonstration, les " +
                        "documents qui ont une résolution différente ne sont pas traités.");
                    }
                // Recomputed after the run because sent rows have left the list.
                CompteLesDocuments();
                }
            catch (ValidationException ex)
                {
                MessageOutil.VALVIDEXAttention("Validation impossible.\n\n" + ex.Message);
                }
            catch (Exception ex)
                {
                Loggers.Default.Error(ex, "Acquisition.btnValider_Click(...)");
                AfficheException.Afficher(ex);
                }
            finally
                {
                // Also runs after the early return when no row has a visa. The direct call reopens
                // the current selection, since no SelectionChanged event was handled while the
                // handler was detached.
                if (pVisionneuseOuvert)
                    {
                    dgvDocuments.SelectionChanged += dgvDocuments_SelectionChanged;
                    dgvDocuments.DataBindingComplete += dgvDocuments_DataBindingComplete;
                    dgvDocuments_SelectionChanged(sender, e);
                    }
                // The buttons are refreshed even when the handlers were never detached, for
                // example after a blocking check failed.
                GererActivationBouton();
                }
            }

        /// <summary>
        /// Shows the service label and button when pServiceAcquisition is false and hides them when
        /// it is true.
        /// </summary>
        private void AfficherControlServiceAcquisition(bool pServiceAcquisition)
            {
            AfficherControlServiceAcquisition(lblInfoServiceAcquisition, !pServiceAcquisition);
            AfficherControlServiceAcquisition(btnActionServiceAcquisition, !pServiceAcquisition);
            }

        private delegate void AfficherControlServiceAcquisitionCallback(System.Windows.Forms.Control pControl, bool pVisible);
        /// <summary>
        /// When called from another thread, the callback delegate re-enters this same method on the
        /// form's thread through Invoke, and only then is Visible set.
        /// </summary>
        private void AfficherControlServiceAcquisition(Control pControl, bool pVisible)
            {
            if (pControl.InvokeRequired)
                {
                AfficherControlServiceAcquisitionCallback delegue = new AfficherControlServiceAcquisitionCallback(this.AfficherControlServiceAcquisition);
                this.Invoke(delegue, new object[] { pControl, pVisible });
                }
            else
                {
                pControl.Visible = pVisible;
                }
            }


        /// <summary>
        /// Turns stored values into display text without changing the bound row: the nature becomes
        /// its label, the period its month and year, and the file name its upper-case extension.
        /// </summary>
        private void dgvDocuments_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
            {
            if (dgvDocuments.Columns[e.ColumnIndex] == ColonneNature)
                {
                // The boxed enum unboxes into a nullable nature, and a null cell value is left as
                // it is.
                var v = e.Value as NatureDocumentGedValeur?;
                if (v != null)
                    e.Value = _dictionnaireGedValeur[v.Value];
                }
            else if (dgvDocuments.Columns[e.ColumnIndex] == ColonnePeriode)
                {
                // Only month and year show, as a two-digit month, a slash and a four-digit year.
                // An empty period stays empty.
                if (e.Value != null)
                    e.Value = String.Format("{0:MM/yyyy}", e.Value);
                }
            else if (dgvDocuments.Columns[e.ColumnIndex] == ColonneFormat)
                e.Value = Path.GetExtension((String)e.Value).Substring(1).ToUpper();
            }

        /// <summary>
        /// Splits the single selected document at a page the user picks. The row keeps the first
        /// part and the other parts are appended as new rows.
        /// </summary>
        private void btnDetacher_Click(object sender, EventArgs e)
            {
            int nombreDePages = 0;
            int aPartirDeLaPage = 0;
            string nomFichierFinal = string.Empty;
            string ficherASupprimer = string.Empty;

            try
                {
                dgvDocuments.SelectionChanged -= dgvDocuments_SelectionChanged;
                dgvDocuments.DataBindingComplete -= dgvDocuments_DataBindingComplete;
                // Detach is enabled only when exactly one row is selected, so SelectedRows[0] is
                // that row.
                DocumentAIntegrerNumerote documentSelectionné = dgvDocuments.SelectedRows[0].DataBoundItem as DocumentAIntegrerNumerote;

                if (Path.GetExtension(documentSelectionné.NomFichier).ToLower() == ".pdf")
                    {
                    // Declining the question leaves nombreDePages at 0, and case 0 then cancels
                    // without touching any file.
                    if (MessageOutil.VALVIDEXQuestion("Détacher un document PDF transformera celui-ci en document(s) au format TIF. Souhaitez-vous continuer ?"))
                        nombreDePages = ImageOutil.getNumberOfPdfPages(documentSelectionné.NomFichier);
                    }
                else
                    nombreDePages = ImageOutil.RecupererNombreDePageDocument(Path.GetExtension(documentSelectionné.NomFichier), documentSelectionné.NomFichier);

                // Two pages split at page 2 without asking, more pages ask the user, and a single
                // page is refused. An answer of 0 from the question window leaves aPartirDeLaPage
                // at 0 and cancels the operation.
                switch (nombreDePages)
                    {
                    case 0:
                        aPartirDeLaPage = 0;
                        break;

                    case 1:
                        MessageOutil.VALVIDEXInformation("Ce document ne comporte qu'une seule page. Aucun détachement n'est possible.");
                        return;

                    case 2:
                        aPartirDeLaPage = 2;
                        break;

                    default:
                        aPartirDeLaPage = QuestionAPartirDeLaPage.AfficherFenetreQuestionAPartirDeLaPage(nombreDePages);
                        break;
                    }
                if (aPartirDeLaPage != 0)
                    {
                    // A PDF is first converted to TIF, because only TIF documents can be detached.
                    // The original PDF name is kept in ficherASupprimer so it can be restored if
                    // detaching fails.
                    if (Path.GetExtension(documentSelectionné.NomFichier).ToLower() == ".pdf")
                        FusionnerDetacherDocument.ConvertionPdf(documentSelectionné.NomFichier, Path.GetDirectoryName(documentSelectionné.NomFichier), nombreDePages, out nomFichierFinal);

                    // The viewer releases the file before it is replaced or deleted.
                    _visionneuse.FermerDocument(false);

                    // nomFichierFinal is set only for a converted PDF. For other files the row
                    // keeps its name and ficherASupprimer stays empty.
                    if (!string.IsNullOrEmpty(nomFichierFinal))
                        {
                        ficherASupprimer = documentSelectionné.NomFichier;
                        documentSelectionné.NomFichier = nomFichierFinal;
                        }

                    // Only a successful detach reopens the selection and saves the pending list.
                    // After a failure the row has already been pointed back at its original file.
                    if (LancerDetacherImage(nombreDePages, aPartirDeLaPage, nomFichierFinal, ficherASupprimer, documentSelectionné))
                        {
                        dgvDocuments_SelectionChanged(null, null);
                        EnregistrerDocumentsEnAttenteDeValidation();
                        }
                    }
                }
            catch (Exception ex)
                {
                Loggers.Default.Error(ex, "Acquisition.btnDetacher_Click(...)");
                AfficheException.Afficher(ex);
                }
            finally
                {
                // Re-attached in finally, so also after the one-page return and after a cancelled
                // question.
                dgvDocuments.SelectionChanged += dgvDocuments_SelectionChanged;
                dgvDocuments.DataBindingComplete += dgvDocuments_DataBindingComplete;
                }
            }

        /// <summary>
        /// maxPage is the page count and aPartirDeLaPage the page where the split starts.
        /// fichierCree is the converted TIF or empty, and ficherASupprimer is the original PDF or
        /// empty.
        /// </summary>
        private bool LancerDetacherImage(int maxPage, int aPartirDeLaPage, String fichierCree, String ficherASupprimer, DocumentAIntegrerNumerote doc)
            {
            bool resultat = false;
            List<String> lstFichierDetache = null;
            try
                {
                // On failure the row goes back to the original file and the converted file is
                // removed.
                if (!FusionnerDetacherDocument.DetacherImage(doc.NomFichier, aPartirDeLaPage, maxPage, out lstFichierDetache))
                    {
                    MessageOutil.VALVIDEXInformation("OPERATION IMPOSSIBLE:\nLe détachement d'un document n'est possible que sur un document de format TIF");
                    if (!string.IsNullOrEmpty(ficherASupprimer))
                        doc.NomFichier = ficherASupprimer;
                    SupprimerFichier(fichierCree);
                    }
                else
                    {
                    // On success the original PDF and the multi-page source are deleted. The first
                    // detached file takes over the selected row, and the others are appended with
                    // the same metadata.
                    SupprimerFichier(ficherASupprimer);
                    // At this point doc.NomFichier is the multi-page source, converted or not. Its
                    // read-only flag is cleared before it is deleted.
                    File.SetAttributes(doc.NomFichier, FileAttributes.Normal);
                    File.Delete(doc.NomFichier);

                    ((DocumentAIntegrerNumerote)dgvDocuments.SelectedRows[0].DataBoundItem).NomFichier = lstFichierDetache[0];
                    ((DocumentAIntegrerNumerote)dgvDocuments.SelectedRows[0].DataBoundItem).Visa = false;
                    // After RemoveAt(0) the list holds only the parts that become new rows.
                    // Example: three parts give one updated row and two new rows.
                    lstFichierDetache.RemoveAt(0);

                    foreach (String nomFichier in lstFichierDetache)
                        {
                        DocumentAIntegrerNumerote docNumeroteDetache = new DocumentAIntegrerNumerote(nomFichier);
                        docNumeroteDetache.Nature = doc.Nature;
                        docNumeroteDetache.DateDeReception = doc.DateDeReception;
                        docNumeroteDetache.Periode = doc.Periode;
                        // New rows copy the source's visa, while the updated row above loses its
                        // visa.
                        docNumeroteDetache.Visa = doc.Visa;
                        docNumeroteDetache.Annotation = doc.Annotation;
                        _blDocument.Add(docNumeroteDetache);
                        // Each appended row is selected as it is added.
                        dgvDocuments.Rows[dgvDocuments.RowCount - 1].Selected = true;
                        }
                    resultat = true;
                    }
                }
            catch (Exception ex)
                {
                Loggers.Default.Error(ex, "Acquisition.LancerDetacherImage(...)");
                throw ex;
                }
            return resultat;
            }

        /// <summary>
        /// Merges the selected files into one file in _repertoire and keeps a single row for it.
        /// The merge runs here on the form's thread, and FinaliserFusion then updates the rows and
        /// removes the sources.
        /// </summary>
        private void btnFusionner_Click(object sender, EventArgs e)
            {
            string nomFichierFinal = null;
            Boolean paramDifferent = false;

            try
                {
                NatureDocumentGedValeur natureDoc = NatureDocumentGedValeur.TousDocument;

                dgvDocuments.SelectionChanged -= dgvDocuments_SelectionChanged;
                dgvDocuments.DataBindingComplete -= dgvDocuments_DataBindingComplete;

                // This return still passes through finally, which re-attaches the handlers.
                if (dgvDocuments.SelectedRows.Count < 2)
                    {
                    MessageOutil.VALVIDEXInformation("Veuillez sélectionner plusieurs documents pour effectuer une fusion.");
                    return;
                    }
                List<String> listeFichier = new List<String>();

                // Nature is compared against the first selected row. As soon as one differs,
                // TousDocument marks the set as mixed and the user must confirm.
                natureDoc = (dgvDocuments.SelectedRows[0].DataBoundItem as DocumentAIntegrerNumerote).Nature;
                // Rows are read from the last index of SelectedRows down to 0, so listeFichier is
                // the reverse of SelectedRows and is passed to the merge in that order. Example:
                // SelectedRows A, B, C gives the list C, B, A.
                for (int indiceFichier = dgvDocuments.SelectedRows.Count - 1; indiceFichier >= 0; indiceFichier--)
                    {
                    DocumentAIntegrerNumerote _doc = dgvDocuments.SelectedRows[indiceFichier].DataBoundItem as DocumentAIntegrerNumerote;

                    if (natureDoc != _doc.Nature)
                        natureDoc = NatureDocumentGedValeur.TousDocument;

                    if (natureDoc == NatureDocumentGedValeur.TousDocument)
                        paramDifferent = true;

                    listeFichier.Add(_doc.NomFichier);
                    }

                if (paramDifferent)
                    if (!MessageOutil.VALVIDEXQuestion("Vous souhaitez fusionner des documents de diverses natures. La nature du document fusionné sera celle du premier document sélectionné.\r\nSouhaitez vous poursuivre l'opération ?"))
                        return;

                // The viewer releases the open file before the sources are merged and deleted.
                _visionneuse.FermerDocument(false);

                // ParametreFusion records the file list before the merge, while nomFichierFinal is
                // still null.
                ParametreFusion = new ParamFusion(listeFichier, nomFichierFinal);
                // A failed merge returns here without changing any row or file.
                if (!FusionnerDetacherDocument.FusionnerListeDocument(listeFichier, _repertoire, false, false, out nomFichierFinal))
                    return;
                nomFichierFinal = FinaliserFusion(nomFichierFinal, listeFichier);
                }
            catch (Exception ex)
                {
                Loggers.Default.Error(ex, "Acquisition.btnFusionner_Click(...)");
                AfficheException.Afficher(ex);
                }
            finally
                {
                dgvDocuments.SelectionChanged += dgvDocuments_SelectionChanged;
                dgvDocuments.DataBindingComplete += dgvDocuments_DataBindingComplete;
                }
            }

        /// <summary>
        /// Every selected row but one is removed from the list. The remaining row takes the merged
        /// file and loses its visa, then the source files are deleted.
        /// </summary>
        private string FinaliserFusion(string nomFichierFinal, List<string> listFichier)
            {
            // Every entry of SelectedRows except the last is removed from the bound list by its
            // row index. The selected row that remains is then read back as SelectedRows[0] and
            // takes the merged file.
            DataGridViewSelectedRowCollection documentSelectionnees = dgvDocuments.SelectedRows;
            for (int indiceFichier = 0; indiceFichier < documentSelectionnees.Count - 1; indiceFichier++)
                _blDocument.RemoveAt(documentSelectionnees[indiceFichier].Index);

            ((DocumentAIntegrerNumerote)dgvDocuments.SelectedRows[0].DataBoundItem).NomFichier = nomFichierFinal;
            ((DocumentAIntegrerNumerote)dgvDocuments.SelectedRows[0].DataBoundItem).Visa = false;

            try
                {
                foreach (string item in listFichier)
                    {
                    // nomFichierFinal is reused to hold the file being deleted so the log can name
                    // it. The method therefore returns the last path in listFichier, or the merged
                    // name when the list is empty.
                    nomFichierFinal = item;
                    if (File.Exists(item))
                        {
                        // Read-only attributes are cleared first so that the delete is not
                        // refused.
                        File.SetAttributes(item, FileAttributes.Normal);
                        File.Delete(item);
                        }
                    }
                }
            catch (UnauthorizedAccessException uae)
                {
                // A refused delete ends the loop, so files later in the list stay on disk. The
                // error is logged and not shown.
                Loggers.Default.Error(uae, "Erreur lors de la suppresion du fichier ({0})", nomFichierFinal);
                }

            // Reopens the kept row in the viewer and saves, because callers detach the grid
            // handlers before calling this.
            dgvDocuments_SelectionChanged(null, null);
            EnregistrerDocumentsEnAttenteDeValidation();

            return nomFichierFinal;

            }

        /// <summary>
        /// Toggles the visa of each selected row, then moves on to the next row, which makes it
        /// possible to visa documents one after another.
        /// </summary>
        private void btnViser_Click(object sender, EventArgs e)
            {
            try
                {
                foreach (DataGridViewRow documentSelectionne in dgvDocuments.SelectedRows)
                    {
                    DocumentAIntegrer documentAIntegrerNumerote = (DocumentAIntegrerNumerote)documentSelectionne.DataBoundItem;
                    documentAIntegrerNumerote.Visa = !documentAIntegrerNumerote.Visa;
                    }

                if (dgvDocuments.SelectedRows.Count != 0)
                    {
                    // Moves the selection to the next row so documents can be checked one after
                    // another. Example: acting on row index 2 selects index 3 when it exists.
                    Int32 numeroLigneDejaSelect = dgvDocuments.SelectedRows[0].Index + 1;
                    if (numeroLigneDejaSelect < dgvDocuments.RowCount)
                        dgvDocuments.SelectRow(numeroLigneDejaSelect);
                    }
                // The totals are recomputed after the toggle, whether the selection moved or not.
                CompteLesDocuments();
                }
            catch (Exception ex)
                {
                Loggers.Default.Error(ex, "Acquisition.btnViser_Click(...)");
                AfficheException.Afficher(ex);
                }
            }

        /// <summary>
        /// Deletes the files of the selected rows and removes the rows, after the user confirms.
        /// </summary>
        private void btnSupprimer_Click(object sender, EventArgs e)
            {
            try
                {
                dgvDocuments.SelectionChanged -= dgvDocuments_SelectionChanged;
                dgvDocuments.DataBindingComplete -= dgvDocuments_DataBindingComplete;
                // Rows and files change only after confirmation. Either way, the grid refresh, the
                // totals and the save below still run.
                if (MessageOutil.VALVIDEXQuestion("Confirmez-vous la suppression définitive de ce(s) document(s) ?", "Suppression de documents acquis"))
                    {
                    // The viewer releases the shown file before it is deleted.
                    _visionneuse.FermerDocument(false);
                    DocumentAIntegrer documentAIntegrerNumerote = null;

                    DataGridViewSelectedRowCollection lignesSelectionnees = dgvDocuments.SelectedRows;
                    for (Int32 index = 0; index < lignesSelectionnees.Count; index++)
                        {
                        documentAIntegrerNumerote = lignesSelectionnees[index].DataBoundItem as DocumentAIntegrer;
                        // Each file is deleted before its row leaves the bound list. A file that
                        // cannot be deleted stops the loop, and the later rows stay in the list.
                        SupprimerFichier(documentAIntegrerNumerote.NomFichier);
                        _blDocument.RemoveAt(lignesSelectionnees[index].Index);
                        }
                    }
                // Called directly because the DataBindingComplete handler is detached at this
                // point.
                dgvDocuments_DataBindingComplete(sender, new DataGridViewBindingCompleteEventArgs(System.ComponentModel.ListChangedType.Reset));
                CompteLesDocuments();
                EnregistrerDocumentsEnAttenteDeValidation();
                }
            catch (Exception ex)
                {
                Loggers.Default.Error(ex, "Acquisition.btnSupprimer_Click(...)");
                AfficheException.Afficher(ex);
                }
            // Re-attached outside the try, so this also runs after an error or a refused
            // confirmation.
            dgvDocuments.SelectionChanged += new EventHandler(dgvDocuments_SelectionChanged);
            dgvDocuments.DataBindingComplete += dgvDocuments_DataBindingComplete;
            }

        /// <summary>
        /// Refreshes the buttons and the viewer whenever the grid finishes binding.
        /// </summary>
        private void dgvDocuments_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
            {
            dgvDocuments_SelectionChanged(null, null);
            }

        private void GererActivationBouton()
            {
            // Validation works on the whole list, yet its button too is enabled only while some
            // row is selected.
            Boolean pSelectionEstFaite = dgvDocuments.SelectedRows.Count != 0;
            btnValider.Enabled = pSelectionEstFaite;
            // Detach needs exactly one row, and merge needs at least two.
            btnDetacher.Enabled = pSelectionEstFaite && dgvDocuments.SelectedRows.Count == 1;
            btnSupprimer.Enabled = pSelectionEstFaite;
            btnFusionner.Enabled = pSelectionEstFaite && dgvDocuments.SelectedRows.Count > 1;
            btnModifier.Enabled = pSelectionEstFaite;
            // Visa toggling works on one row at a time and only for external users with visas.
            btnViser.Enabled = dgvDocuments.SelectedRows.Count == 1 && _estUtilisateurExterneAvecVisa;
            }

        /// <summary>
        /// Writes the pending file from _blDocument and replaces what was on disk. It is called
        /// after adding, editing, detaching, merging, deleting and on closing.
        /// </summary>
        private void EnregistrerDocumentsEnAttenteDeValidation()
            {
            // An unreadable pending list is kept as is rather than replaced by a partial one.
            if (_listeEnAttenteIllisible)
                return;
            try
                {
                // The whole file is rebuilt from the current list on every save. Optional
                // attributes are written only when set, matching the null checks in
                // Acquisition_Load.
                XmlDocument xmlDocument = new XmlDocument();
                XmlElement RacineElement = xmlDocument.CreateElement(_baliseRacine);
                xmlDocument.AppendChild(RacineElement);
                foreach (DocumentAIntegrerNumerote document in _blDocument)
                    {
                    XmlElement documentElement = xmlDocument.CreateElement(_baliseDocument);

                    XmlAttribute attributNomFichierElement = xmlDocument.CreateAttribute(_attributNomFichier);
                    // The full path is stored. Acquisition_Load keeps only the file name and
                    // places it back in _repertoire, while SupprimerDocumentEnAttenteDeValidation
                    // matches on this full path.
                    attributNomFichierElement.Value = document.NomFichier;
                    documentElement.Attributes.Append(attributNomFichierElement);

                    XmlAttribute attributNatureElement = xmlDocument.CreateAttribute(_attributNature);
                    // Nature is stored as its Int16 value and cast back on load.
                    attributNatureElement.Value = ((Int16)document.Nature).ToString();
                    documentElement.Attributes.Append(attributNatureElement);

                    if (document.DateDeReception.HasValue)
                        {
                        XmlAttribute attributDateReception = xmlDocument.CreateAttribute(_attributDateDeReception);
                        // Stored with the current culture's format. Acquisition_Load parses it
                        // with the same culture.
                        attributDateReception.Value = document.DateDeReception.ToString();
                        documentElement.Attributes.Append(attributDateReception);
                        }
                    if (document.Periode.HasValue)
                        {
                        XmlAttribute attributPeriode = xmlDocument.CreateAttribute(_attributPeriode);
                        // The period uses the same culture-dependent text as the reception date.
                        attributPeriode.Value = document.Periode.ToString();
                        documentElement.Attributes.Append(attributPeriode);
                        }
                    if (document.Annotation != null)
                        {
                        XmlAttribute attributAnnotationElement = xmlDocument.CreateAttribute(_attributAnnotation);
                        attributAnnotationElement.Value = document.Annotation;
                        documentElement.Attributes.Append(attributAnnotationElement);
                        }
                    XmlAttribute attributVisaElement = xmlDocument.CreateAttribute(_attributVisa);
                    // Written as True or False, which Convert.ToBoolean reads back on load.
                    attributVisaElement.Value = document.Visa.ToString();
                    documentElement.Attributes.Append(attributVisaElement);

                    xmlDocument.DocumentElement.AppendChild(documentElement);
                    }

                // Save writes the whole file at once. Errors are logged and shown and are not
                // rethrown to the caller.
                xmlDocument.Save(Path.Combine(_repertoire, _fichierXml_ResteATraiter));
                }
            catch (Exception ex)
                {
                Loggers.Default.Error(ex, "Acquisition.EnregistrerDocumentsEnAttenteDeValidation()");
                AfficheException.Afficher(ex);
                }
            }

        /// <summary>
        /// Removes a sent document from the pending file and deletes its file from disk.
        /// </summary>
        private void SupprimerDocumentEnAttenteDeValidation(String pNomFichier)
            {
            // The pending file is loaded and saved once for each sent document, inside the Invoke
            // call of the validation loop.
            if (new FileInfo(Path.Combine(_repertoire, _fichierXml_ResteATraiter)).Exists)
                {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.XmlResolver = null;
                xmlDocument.Load(Path.Combine(_repertoire, _fichierXml_ResteATraiter));
                foreach (XmlNode node in xmlDocument.SelectNodes("/*/DOCUMENT"))
                    {
                    if (node.Attributes[_attributNomFichier] != null)
                        if (node.Attributes[_attributNomFichier].Value == pNomFichier)
                            {
                            // RemoveAll strips the node's attributes but leaves an empty DOCUMENT
                            // element. Acquisition_Load skips nodes without attributes, so it is
                            // never reloaded. The match is an exact, case-sensitive comparison of
                            // the stored full path, and only the first match is cleared.
                            node.RemoveAll();
                            break;
                            }
                    }
                xmlDocument.Save(Path.Combine(_repertoire, _fichierXml_ResteATraiter));
                // The file is deleted even if no node matched. Nothing is deleted when the XML
                // file does not exist.
                SupprimerFichier(pNomFichier);
                }
            }

        private void dgvDocuments_MouseDown(object sender, MouseEventArgs e)
            {
            // Set for the whole press so that dgvDocuments_SelectionChanged does not open
            // documents while rows are being dragged over.
            _estEnCoursDeSelection = true;
            }

        private void dgvDocuments_MouseUp(object sender, MouseEventArgs e)
            {
            if (_estEnCoursDeSelection)
                {
                _estEnCoursDeSelection = false;
                // Shows the final selection once the drag ends.
                dgvDocuments_SelectionChanged(null, null);
                }
            }

        /// <summary>
        /// Keeps the Annotation cell's tooltip equal to its text, so the full annotation can be
        /// read when the column is narrower than it. Header rows, which have index -1, are skipped.
        /// </summary>
        private void dgvDocuments_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
            {
            if (e.ColumnIndex == ColonneAnnotation.Index)
                {
                if (e.RowIndex >= 0)
                    if (this.dgvDocuments[e.ColumnIndex, e.RowIndex].Value != null)
                        this.dgvDocuments[e.ColumnIndex, e.RowIndex].ToolTipText = this.dgvDocuments[e.ColumnIndex, e.RowIndex].Value.ToString();
                    else
                        this.dgvDocuments[e.ColumnIndex, e.RowIndex].ToolTipText = string.Empty;
                }
            }

        /// <summary>
        /// Supprimer tous les fichiers présents dans le résident.
        /// </summary>
        /// <param name="pListeFichier"></param>
        private void SupprimerFichiersInutiles(List<String> pListeFichier)
            {
            // Lower-casing both sides makes the comparison case-insensitive, matching the
            // lower-cased names built in Acquisition_Load.
            String nomFichierXmlMin = Path.Combine(_repertoire, _fichierXml_ResteATraiter).ToLower();
            try
                {
                // Every file in the directory that is not listed in the pending list is deleted,
                // except the XML file itself. The list must hold lower-cased full paths built from
                // _repertoire, the same form Directory.GetFiles returns.
                foreach (String nomCheminFichier in Directory.GetFiles(_repertoire))
                    if (!pListeFichier.Contains(nomCheminFichier.ToLower()) && nomCheminFichier.ToLower() != nomFichierXmlMin)
                        SupprimerFichier(nomCheminFichier);
                }
            catch (Exception ex)
                {
                // Errors are only logged. ToString on a List gives its type name, not the file
                // names it holds.
                Loggers.Default.Error(ex, "Acquisition.SupprimerFichiersInutiles({0})", pListeFichier.ToString());
                }
            }

        /// <summary>
        /// A missing file is not an error. Each fallback retries once, and an exception from that
        /// retry reaches the caller.
        /// </summary>
        private void SupprimerFichier(String pNomFichier)
            {
            try
                {
                if (File.Exists(pNomFichier))
                    File.Delete(pNomFichier);
                }
            catch (UnauthorizedAccessException)
                {
                // A read-only file refuses deletion, so its attributes are cleared and it is tried
                // once more.
                File.SetAttributes(pNomFichier, FileAttributes.Normal);
                File.Delete(pNomFichier);
                }
            catch (IOException)
                {
                // A file still in use gets one more attempt after a second. A second failure
                // propagates to the caller.
                Thread.Sleep(1000);
                File.Delete(pNomFichier);
                }
            }

        /// <summary>
        /// F1 on the form opens the same manual as the help button.
        /// </summary>
        private void Acquisition_HelpRequested(object sender, HelpEventArgs hlpevent)
            {
            this.btnAide_Click(sender, null);
            }

        private void btnAide_Click(object sender, EventArgs e)
            {
            // With CommunAlnorio empty, the bare file name is resolved against the working
            // directory. Process.Start opens it with the application associated with PDF files.
            String nomFichier = Path.Combine((String.IsNullOrEmpty(Environnement.CommunAlnorio)) ? String.Empty : Path.Combine(Environnement.CommunAlnorio, "Manuels"), "FDEMAT1.pdf");
            try
                {
                // Errors, such as a manual that cannot be found, are logged and shown.
                Process.Start(nomFichier);
                }
            catch (Exception ex)
                {
                Loggers.Default.Error(ex, "Acquisition.btnAide_Click");
                AfficheException.Afficher(ex);
                }
            }

        #endregion

        #region Méthodes transverses

        /// <summary>
        /// Permet de préparer l'envoi du document et du flux à travers le réseau et le service d'acquisition.
        /// </summary>
        /// <param name="pDocument">Le document numerisé et numerote.</param>
        /// <param name="pFlux">Le flux qui représente le contenu de ce document numerique.</param>
        /// <returns></returns>
        private bool DeposserDocumentAEnvoyer(DocumentAEnvoyer pDocument, Stream pFlux)
            {
            string nomFichierTemporaireAEnvoyer = null;
            bool resultat = false;
            try
                {
                //Copier le fichier temporaire dans le répertoire ou l'on attend que l'envoi soit fait.
                pDocument.NomFichierTemporaireAEnvoyer = nomFichierTemporaireAEnvoyer = FichiersOutils.GetTempFileName(Global.Ihm.Environnement.ProgrammeDataVALVIDEX_acquisition_DocumentsAEnvoyer, string.Format("{0}.{1}.tmp", pDocument.DossierCourant.ReferenceTechnique, pDocument.UserNameSession), Path.GetExtension(pDocument.Document.NomFichier), false);
                // CreateNew fails if the file already exists, so an existing queued file is never
                // overwritten.
                using (FileStream fichierTemporaire = new FileStream(pDocument.NomFichierTemporaireAEnvoyer, FileMode.CreateNew))
                    StreamOutil.Copier(pFlux, new RemotingStream(fichierTemporaire));
                //Génération du fichier XML à envoyer.
                using (TextWriter xml = new StreamWriter(Path.Combine(Global.Ihm.Environnement.ProgrammeDataVALVIDEX_acquisition_DocumentsAEnvoyer, Path.GetFileNameWithoutExtension(nomFichierTemporaireAEnvoyer) + ".xml")))
                    DocumentAEnvoyerSerializer.Serialize(xml, pDocument);
                // The content is written before the description, so a failed copy never leaves a
                // description without its content.
                resultat = true;
                }
            catch (Exception ex)
                {
                StringBuilder message = new StringBuilder();
                Loggers.Default.Error(ex, "ServiceAcquisition.EnvoyerDocument({0}, {1}, {2})", pDocument.Document.NomFichier, pDocument.DossierCourant.Nom, pDocument.UtilisateurCourant.Nom);
                message.AppendLine(string.Format("Erreur lors de l'envoi du document {0}.", pDocument.Document.NomFichier));
                message.AppendLine(ex.Message);
                }
            // False on any failure, which is logged. The caller then leaves the document in the
            // list.
            return resultat;
            }

        #endregion

        #region Fonctionnement du service d'acquisition

        #region IHM

        /// <summary>
        /// Hides the controls during the attempt, then starts the first service whose name begins
        /// with the built prefix. They become visible again only if the service still reads as
        /// known and not started.
        /// </summary>
        private void btnActionServiceAcquisition_Click(object sender, EventArgs e)
            {
            try
                {
                lblInfoServiceAcquisition.Visible = btnActionServiceAcquisition.Visible = false;
                string nomService = string.Format("VALVIDEX - ServiceAcquisition-{0}", VALVIDEXConfiguration.Instance.ServeurAcquisition.Nom);
                ServiceProcess.ServiceController serviceAcquisition = RecupererServiceAcquistion(nomService);
                if (serviceAcquisition != null)
                    GererServiceAcquisition(serviceAcquisition);
                else
                    MessageOutil.VALVIDEXAttention("Le service {0} n'est pas installé.", nomService);
                lblInfoServiceAcquisition.Visible = btnActionServiceAcquisition.Visible = (!EstOSWindows10() && ServiceAcquisitionPeutEtreLance());
                }
            catch (Exception ex)
                {
                // Errors are only logged. The controls then stay hidden, because they were hidden
                // before the attempt.
                Loggers.Default.Error(ex, "btnActionServiceAcquisition_Click()");
                }
            }

        /// <summary>
        /// Logs the running OS version at Info level on each call, then compares it with a fixed
        /// version. When the result is true, the service start controls stay hidden.
        /// </summary>
        private static bool EstOSWindows10()
            {
            Loggers.Default.Info("#OSVersion={0}", Environment.OSVersion);
            return (Environment.OSVersion.Version >= new Version(6, 0, 6, 0));
            }
        /// <summary>
        /// Chooses the sending path in the validation loop. True queues files for the local
        /// service, and false sends straight to the workflow service.
        /// </summary>
        private static bool TesterServiceAcquisition()
            {
            bool 
                pServiceAcquisition = false;

            try
                {
                // False when the service is unknown or cannot be queried.
                ServiceProperties serviceProperties = ServicesManager.GetServiceProperties(Environment.MachineName, VALVIDEXConfiguration.Instance.ServeurAcquisition.NomService);
                if (serviceProperties != null)
                    pServiceAcquisition = serviceProperties.Started;
                }
            catch (Exception ex)
                {
                Loggers.Default.Error(ex, "TesterServiceAcquisition() - Erreur lors de la récupération des infos du service d'acquisition");
                }
            return pServiceAcquisition;
            }

        private static bool ServiceAcquisitionPeutEtreLance()
            {
            bool pResult = false;

            try
                {
                ServiceProperties serviceProperties = ServicesManager.GetServiceProperties(Environment.MachineName, VALVIDEXConfiguration.Instance.ServeurAcquisition.NomService);
                // True only when the service is known and not started. Any query error hides the
                // start button.
                if (serviceProperties != null)
                    pResult = !serviceProperties.Started;
                }
            catch (Exception ex)
                {
                Loggers.Default.Error(ex, "ServiceAcquisitionPeutEtreLance() - Erreur lors de la récupération des infos du service d'acquisition");
                }
            return pResult;
            }
        #endregion

        /// <summary>
        /// GetServices lists every service on this machine. StartsWith is case-sensitive and uses
        /// the current culture.
        /// </summary>
        private ServiceProcess.ServiceController RecupererServiceAcquistion(string pNomService)
            {
            ServiceProcess.ServiceController serviceRecu = null;
            try
                {
                // The first service whose name starts with pNomService is returned, or null when
                // none matches.
                serviceRecu = new List<ServiceProcess.ServiceController>(ServiceProcess.ServiceController.GetServices()).Find((serviceCtrl) => { return serviceCtrl.ServiceName.StartsWith(pNomService); });
                }
            catch (Exception ex)
                {
                Loggers.ValvidexConfig.Error(ex, "RecupererServiceAcquistion({0})", pNomService);
                }
            return serviceRecu;
            }

        /// <summary>
        /// Called only after a matching controller was found, so pService is set on this path.
        /// </summary>
        private void GererServiceAcquisition(ServiceProcess.ServiceController pService)
            {
            try
                {
                if (pService != null)
                    {
                    // Only a stopped or stopping service is started. Any other state leaves it as
                    // is. Start does not wait, so the logged status is the one at call time.
                    switch (pService.Status)
                        {
                        case ServiceProcess.ServiceControllerStatus.Stopped:
                        case ServiceProcess.ServiceControllerStatus.StopPending:
                            pService.Start();
                            Loggers.Default.Info("Démarrage du service d'acquisition {0} statut {1}", pService.DisplayName, pService.Status);
                            break;
                        default:
                            break;
                        }
                    }
                }
            catch (Exception ex)
                {
                Loggers.Default.Error(ex, "Acquisition.GererServiceAcquisition({0})", pService.ServiceName);
                }
            }

        #endregion

        #endregion

        #region Code généré par le Concepteur Windows Form

        private System.ComponentModel.IContainer components;
        private VALVIDEXDataGridView dgvDocuments;
        private VALVIDEXPanel pnlBoutons;
        private VALVIDEXPanel pnlValidation;
        private VALVIDEXPanel pnlEntete;
        private VALVIDEXButton btnValider;
        private VALVIDEXButton btnParcourir;
        private VALVIDEXButton btnViser;
        private VALVIDEXButton btnNumeriser;
        private VALVIDEXButton btnFusionner;
        private VALVIDEXButton btnDetacher;
        private VALVIDEXButton btnModifier;
        private VALVIDEXButton btnSupprimer;
        private VALVIDEXButton btnFermer;
        private System.Windows.Forms.Panel pnlTotaux;
        private VALVIDEXPanel valvidexPanel1;
        private VALVIDEXLabel valvidexLabel2;
        private VALVIDEXTextBox tbxTotalDocument;
        private VALVIDEXTextBox tbxDocumentsNonVises;
        private VALVIDEXTextBox tbxDocumentsVises;
        private VALVIDEXLabel valvidexLabel1;
        private VALVIDEXLabel lblNbDocumentsVises;
        /// <summary>
        /// Hidden button wired to btnValider_Click. With it as the sender, each queued document
        /// carries the value of nupNombreDocument instead of 1.
        /// </summary>
        private VALVIDEXButton btnValiderTest;
        private System.Windows.Forms.NumericUpDown nupNombreDocument;
        /// <summary>
        /// Hidden, yet its value goes into every queued document from either button. The
        /// constructor sets its minimum to ten past midnight of the current day.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtpHeureEnvoi;
        private VALVIDEXButton btnAide;
        private VALVIDEXButton btnActionServiceAcquisition;
        private VALVIDEXLabel lblInfoServiceAcquisition;
        private System.Windows.Forms.DataGridViewTextBoxColumn Numero;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColonneNature;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColonnePeriode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColonneDateReception;
        private VALVIDEXDataGridViewTextBoxColumn ColonneAnnotation;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColonneVisa;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColonneFormat;

        /// <summary>
        /// Disposes only the designer components. The viewer is closed in Acquisition_FormClosing,
        /// not here.
        /// </summary>
        protected override void Dispose(bool disposing)
            {
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        /// <summary>
        /// Builds the controls and wires the designer events. SelectionChanged is not among them
        /// and is attached in Acquisition_Load.
        /// </summary>
        private void InitializeComponent()
            {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvDocuments = new VALVIDEXDataGridView();
            this.Numero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColonneNature = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColonnePeriode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColonneDateReception = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColonneAnnotation = new VALVIDEXDataGridViewTextBoxColumn();
            this.ColonneVisa = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColonneFormat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlEntete = new VALVIDEXPanel();
            this.pnlValidation = new VALVIDEXPanel();
            this.btnActionServiceAcquisition = new VALVIDEXButton();
            this.btnAide = new VALVIDEXButton();
            this.btnParcourir = new VALVIDEXButton();
            this.btnViser = new VALVIDEXButton();
            this.btnNumeriser = new VALVIDEXButton();
            this.btnFusionner = new VALVIDEXButton();
            this.btnDetacher = new VALVIDEXButton();
            this.btnModifier = new VALVIDEXButton();
            this.btnSupprimer = new VALVIDEXButton();
            this.lblInfoServiceAcquisition = new VALVIDEXLabel();
            this.pnlBoutons = new VALVIDEXPanel();
            this.dtpHeureEnvoi = new System.Windows.Forms.DateTimePicker();
            this.nupNombreDocument = new System.Windows.Forms.NumericUpDown();
            this.btnValiderTest = new VALVIDEXButton();
            this.pnlTotaux = new System.Windows.Forms.Panel();
            this.valvidexPanel1 = new VALVIDEXPanel();
            this.valvidexLabel2 = new VALVIDEXLabel();
            this.tbxTotalDocument = new VALVIDEXTextBox();
            this.tbxDocumentsNonVises = new VALVIDEXTextBox();
            this.tbxDocumentsVises = new VALVIDEXTextBox();
            this.valvidexLabel1 = new VALVIDEXLabel();
            this.lblNbDocumentsVises = new VALVIDEXLabel();
            this.btnFermer = new VALVIDEXButton();
            this.btnValider = new VALVIDEXButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocuments)).BeginInit();
            this.pnlValidation.SuspendLayout();
            this.pnlBoutons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupNombreDocument)).BeginInit();
            this.pnlTotaux.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvDocuments
            // 
            this.dgvDocuments.AllowUserToAddRows = false;
            this.dgvDocuments.AllowUserToDeleteRows = false;
            this.dgvDocuments.AllowUserToResizeRows = false;
            this.dgvDocuments.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDocuments.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDocuments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDocuments.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Numero,
            this.ColonneNature,
            this.ColonnePeriode,
            this.ColonneDateReception,
            this.ColonneAnnotation,
            this.ColonneVisa,
            this.ColonneFormat});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDocuments.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDocuments.Location = new System.Drawing.Point(0, 26);
            this.dgvDocuments.Name = "dgvDocuments";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDocuments.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDocuments.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDocuments.Size = new System.Drawing.Size(631, 268);
            this.dgvDocuments.TabIndex = 1;
            this.dgvDocuments.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvDocuments_CellFormatting);
            this.dgvDocuments.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDocuments_CellMouseMove);
            this.dgvDocuments.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvDocuments_CurrentCellDirtyStateChanged);
            this.dgvDocuments.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvDocuments_DataBindingComplete);
            this.dgvDocuments.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvDocuments_MouseDown);
            this.dgvDocuments.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgvDocuments_MouseUp);
            // 
            // Numero
            // 
            this.Numero.DataPropertyName = "Numero";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Format = "N0";
            dataGridViewCellStyle4.NullValue = null;
            this.Numero.DefaultCellStyle = dataGridViewCellStyle4;
            this.Numero.FillWeight = 35F;
            this.Numero.Frozen = true;
            this.Numero.HeaderText = "N°";
            this.Numero.MinimumWidth = 35;
            this.Numero.Name = "Numero";
            this.Numero.ReadOnly = true;
            this.Numero.Width = 35;
            // 
            // ColonneNature
            // 
            this.ColonneNature.DataPropertyName = "Nature";
            this.ColonneNature.Frozen = true;
            this.ColonneNature.HeaderText = "Nature";
            this.ColonneNature.Name = "ColonneNature";
            this.ColonneNature.ReadOnly = true;
            this.ColonneNature.Width = 162;
            // 
            // ColonnePeriode
            // 
            this.ColonnePeriode.DataPropertyName = "Periode";
            this.ColonnePeriode.Frozen = true;
            this.ColonnePeriode.HeaderText = "Période";
            this.ColonnePeriode.Name = "ColonnePeriode";
            this.ColonnePeriode.ReadOnly = true;
            this.ColonnePeriode.Width = 71;
            // 
            // ColonneDateReception
            // 
            this.ColonneDateReception.DataPropertyName = "DateDeReception";
            this.ColonneDateReception.Frozen = true;
            this.ColonneDateReception.HeaderText = "Date de réception";
            this.ColonneDateReception.Name = "ColonneDateReception";
            this.ColonneDateReception.ReadOnly = true;
            this.ColonneDateReception.Width = 70;
            // 
            // ColonneAnnotation
            // 
            this.ColonneAnnotation.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColonneAnnotation.DataPropertyName = "Annotation";
            this.ColonneAnnotation.HeaderText = "Annotation";
            this.ColonneAnnotation.MaxInputLength = 100;
            this.ColonneAnnotation.Name = "ColonneAnnotation";
            // 
            // ColonneVisa
            // 
            this.ColonneVisa.DataPropertyName = "Visa";
            this.ColonneVisa.HeaderText = "Visa";
            this.ColonneVisa.Name = "ColonneVisa";
            this.ColonneVisa.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColonneVisa.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColonneFormat
            // 
            this.ColonneFormat.DataPropertyName = "NomFichier";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColonneFormat.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColonneFormat.FillWeight = 50F;
            this.ColonneFormat.HeaderText = "Format";
            this.ColonneFormat.MinimumWidth = 50;
            this.ColonneFormat.Name = "ColonneFormat";
            this.ColonneFormat.ReadOnly = true;
            this.ColonneFormat.Width = 50;
            // 
            // pnlEntete
            // 
            this.pnlEntete.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEntete.Location = new System.Drawing.Point(0, 0);
            this.pnlEntete.Name = "pnlEntete";
            this.pnlEntete.Size = new System.Drawing.Size(631, 26);
            this.pnlEntete.TabIndex = 0;
            // 
            // pnlValidation
            // 
            this.pnlValidation.Controls.Add(this.btnActionServiceAcquisition);
            this.pnlValidation.Controls.Add(this.btnAide);
            this.pnlValidation.Controls.Add(this.btnParcourir);
            this.pnlValidation.Controls.Add(this.btnViser);
            this.pnlValidation.Controls.Add(this.btnNumeriser);
            this.pnlValidation.Controls.Add(this.btnFusionner);
            this.pnlValidation.Controls.Add(this.btnDetacher);
            this.pnlValidation.Controls.Add(this.btnModifier);
            this.pnlValidation.Controls.Add(this.btnSupprimer);
            this.pnlValidation.Controls.Add(this.lblInfoServiceAcquisition);
            this.pnlValidation.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlValidation.Location = new System.Drawing.Point(0, 294);
            this.pnlValidation.Name = "pnlValidation";
            this.pnlValidation.Size = new System.Drawing.Size(631, 63);
            this.pnlValidation.TabIndex = 2;
            // 
            // btnActionServiceAcquisition
            // 
            this.btnActionServiceAcquisition.Action = ImagesActions.TypeActionValeur.Reessayer;
            this.btnActionServiceAcquisition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnActionServiceAcquisition.ImageIndex = 38;
            this.btnActionServiceAcquisition.Location = new System.Drawing.Point(16, 37);
            this.btnActionServiceAcquisition.Name = "btnActionServiceAcquisition";
            this.btnActionServiceAcquisition.Size = new System.Drawing.Size(209, 23);
            this.btnActionServiceAcquisition.TabIndex = 9;
            this.btnActionServiceAcquisition.Text = "Démarrer le service d'acquisition";
            this.btnActionServiceAcquisition.UseVisualStyleBackColor = true;
            this.btnActionServiceAcquisition.Visible = false;
            this.btnActionServiceAcquisition.Click += new System.EventHandler(this.btnActionServiceAcquisition_Click);
            // 
            // btnAide
            // 
            this.btnAide.Action = ImagesActions.TypeActionValeur.Aide;
            this.btnAide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAide.ImageIndex = 6;
            this.btnAide.Location = new System.Drawing.Point(241, 6);
            this.btnAide.Name = "btnAide";
            this.btnAide.Size = new System.Drawing.Size(26, 23);
            this.btnAide.TabIndex = 7;
            this.btnAide.UseVisualStyleBackColor = true;
            this.btnAide.Click += new System.EventHandler(this.btnAide_Click);
            // 
            // btnParcourir
            // 
            this.btnParcourir.Action = ImagesActions.TypeActionValeur.Parcourir;
            this.btnParcourir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnParcourir.ImageIndex = 31;
            this.btnParcourir.Location = new System.Drawing.Point(273, 34);
            this.btnParcourir.Name = "btnParcourir";
            this.btnParcourir.Size = new System.Drawing.Size(82, 23);
            this.btnParcourir.TabIndex = 4;
            this.btnParcourir.Text = "&Parcourir";
            this.btnParcourir.UseVisualStyleBackColor = true;
            this.btnParcourir.Click += new System.EventHandler(this.btnParcourir_Click);
            // 
            // btnViser
            // 
            this.btnViser.Action = ImagesActions.TypeActionValeur.Visa;
            this.btnViser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnViser.ImageIndex = 51;
            this.btnViser.Location = new System.Drawing.Point(449, 35);
            this.btnViser.Name = "btnViser";
            this.btnViser.Size = new System.Drawing.Size(170, 23);
            this.btnViser.TabIndex = 6;
            this.btnViser.Text = "V&iser";
            this.btnViser.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnViser.UseVisualStyleBackColor = true;
            this.btnViser.Click += new System.EventHandler(this.btnViser_Click);
            // 
            // btnNumeriser
            // 
            this.btnNumeriser.Action = ImagesActions.TypeActionValeur.Numeriser;
            this.btnNumeriser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNumeriser.ImageIndex = 30;
            this.btnNumeriser.Location = new System.Drawing.Point(361, 34);
            this.btnNumeriser.Name = "btnNumeriser";
            this.btnNumeriser.Size = new System.Drawing.Size(82, 23);
            this.btnNumeriser.TabIndex = 5;
            this.btnNumeriser.Text = "&Numériser";
            this.btnNumeriser.UseVisualStyleBackColor = true;
            this.btnNumeriser.Click += new System.EventHandler(this.btnNumeriser_Click);
            // 
            // btnFusionner
            // 
            this.btnFusionner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFusionner.Location = new System.Drawing.Point(273, 6);
            this.btnFusionner.Name = "btnFusionner";
            this.btnFusionner.Size = new System.Drawing.Size(82, 23);
            this.btnFusionner.TabIndex = 0;
            this.btnFusionner.Text = "&Fusionner";
            this.btnFusionner.UseVisualStyleBackColor = true;
            this.btnFusionner.Click += new System.EventHandler(this.btnFusionner_Click);
            // 
            // btnDetacher
            // 
            this.btnDetacher.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDetacher.Location = new System.Drawing.Point(361, 6);
            this.btnDetacher.Name = "btnDetacher";
            this.btnDetacher.Size = new System.Drawing.Size(82, 23);
            this.btnDetacher.TabIndex = 1;
            this.btnDetacher.Text = "&Détacher";
            this.btnDetacher.UseVisualStyleBackColor = true;
            this.btnDetacher.Click += new System.EventHandler(this.btnDetacher_Click);
            // 
            // btnModifier
            // 
            this.btnModifier.Action = ImagesActions.TypeActionValeur.Modifier;
            this.btnModifier.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModifier.ImageIndex = 29;
            this.btnModifier.Location = new System.Drawing.Point(449, 6);
            this.btnModifier.Name = "btnModifier";
            this.btnModifier.Size = new System.Drawing.Size(82, 23);
            this.btnModifier.TabIndex = 2;
            this.btnModifier.Text = "&Modifier";
            this.btnModifier.UseVisualStyleBackColor = true;
            this.btnModifier.Click += new System.EventHandler(this.btnModifier_Click);
            // 
            // btnSupprimer
            // 
            this.btnSupprimer.Action = ImagesActions.TypeActionValeur.Supprimer;
            this.btnSupprimer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSupprimer.ImageIndex = 44;
            this.btnSupprimer.Location = new System.Drawing.Point(537, 6);
            this.btnSupprimer.Name = "btnSupprimer";
            this.btnSupprimer.Size = new System.Drawing.Size(82, 23);
            this.btnSupprimer.TabIndex = 3;
            this.btnSupprimer.Text = "&Supprimer";
            this.btnSupprimer.UseVisualStyleBackColor = true;
            this.btnSupprimer.Click += new System.EventHandler(this.btnSupprimer_Click);
            // 
            // lblInfoServiceAcquisition
            // 
            this.lblInfoServiceAcquisition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblInfoServiceAcquisition.AutoSize = true;
            this.lblInfoServiceAcquisition.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblInfoServiceAcquisition.Location = new System.Drawing.Point(13, 6);
            this.lblInfoServiceAcquisition.Name = "lblInfoServiceAcquisition";
            this.lblInfoServiceAcquisition.Size = new System.Drawing.Size(206, 39);
            this.lblInfoServiceAcquisition.TabIndex = 8;
            this.lblInfoServiceAcquisition.Text = "Le service d'acquisition n'est pas démarré.\r\nSouhaitez-vous le démarrer?\r\n\r\n";
            this.lblInfoServiceAcquisition.Visible = false;
            // 
            // pnlBoutons
            // 
            this.pnlBoutons.Controls.Add(this.dtpHeureEnvoi);
            this.pnlBoutons.Controls.Add(this.nupNombreDocument);
            this.pnlBoutons.Controls.Add(this.btnValiderTest);
            this.pnlBoutons.Controls.Add(this.pnlTotaux);
            this.pnlBoutons.Controls.Add(this.btnFermer);
            this.pnlBoutons.Controls.Add(this.btnValider);
            this.pnlBoutons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBoutons.Location = new System.Drawing.Point(0, 357);
            this.pnlBoutons.Name = "pnlBoutons";
            this.pnlBoutons.Size = new System.Drawing.Size(631, 83);
            this.pnlBoutons.TabIndex = 3;
            // 
            // dtpHeureEnvoi
            // 
            this.dtpHeureEnvoi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpHeureEnvoi.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpHeureEnvoi.Location = new System.Drawing.Point(319, 27);
            this.dtpHeureEnvoi.Name = "dtpHeureEnvoi";
            this.dtpHeureEnvoi.Size = new System.Drawing.Size(89, 20);
            this.dtpHeureEnvoi.TabIndex = 11;
            this.dtpHeureEnvoi.Value = new System.DateTime(2009, 9, 9, 8, 0, 0, 0);
            this.dtpHeureEnvoi.Visible = false;
            // 
            // nupNombreDocument
            // 
            this.nupNombreDocument.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nupNombreDocument.Location = new System.Drawing.Point(319, 4);
            this.nupNombreDocument.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nupNombreDocument.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nupNombreDocument.Name = "nupNombreDocument";
            this.nupNombreDocument.Size = new System.Drawing.Size(86, 20);
            this.nupNombreDocument.TabIndex = 10;
            this.nupNombreDocument.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nupNombreDocument.Visible = false;
            // 
            // btnValiderTest
            // 
            this.btnValiderTest.Action = ImagesActions.TypeActionValeur.OK;
            this.btnValiderTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnValiderTest.ImageIndex = 3;
            this.btnValiderTest.Location = new System.Drawing.Point(319, 51);
            this.btnValiderTest.Name = "btnValiderTest";
            this.btnValiderTest.Size = new System.Drawing.Size(197, 25);
            this.btnValiderTest.TabIndex = 9;
            this.btnValiderTest.Text = "Envoyer X fois chaque documents";
            this.btnValiderTest.UseVisualStyleBackColor = true;
            this.btnValiderTest.Visible = false;
            this.btnValiderTest.Click += new System.EventHandler(this.btnValider_Click);
            // 
            // pnlTotaux
            // 
            this.pnlTotaux.Controls.Add(this.valvidexPanel1);
            this.pnlTotaux.Controls.Add(this.valvidexLabel2);
            this.pnlTotaux.Controls.Add(this.tbxTotalDocument);
            this.pnlTotaux.Controls.Add(this.tbxDocumentsNonVises);
            this.pnlTotaux.Controls.Add(this.tbxDocumentsVises);
            this.pnlTotaux.Controls.Add(this.valvidexLabel1);
            this.pnlTotaux.Controls.Add(this.lblNbDocumentsVises);
            this.pnlTotaux.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTotaux.Location = new System.Drawing.Point(0, 0);
            this.pnlTotaux.Name = "pnlTotaux";
            this.pnlTotaux.Size = new System.Drawing.Size(311, 83);
            this.pnlTotaux.TabIndex = 0;
            // 
            // valvidexPanel1
            // 
            this.valvidexPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.valvidexPanel1.Location = new System.Drawing.Point(16, 52);
            this.valvidexPanel1.Name = "valvidexPanel1";
            this.valvidexPanel1.Size = new System.Drawing.Size(281, 1);
            this.valvidexPanel1.TabIndex = 14;
            // 
            // valvidexLabel2
            // 
            this.valvidexLabel2.AutoSize = true;
            this.valvidexLabel2.Location = new System.Drawing.Point(13, 62);
            this.valvidexLabel2.Name = "valvidexLabel2";
            this.valvidexLabel2.Size = new System.Drawing.Size(120, 13);
            this.valvidexLabel2.TabIndex = 13;
            this.valvidexLabel2.Text = "Total documents acquis";
            // 
            // tbxTotalDocument
            // 
            this.tbxTotalDocument.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tbxTotalDocument.Enabled = false;
            this.tbxTotalDocument.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxTotalDocument.Location = new System.Drawing.Point(197, 59);
            this.tbxTotalDocument.Name = "tbxTotalDocument";
            this.tbxTotalDocument.ReadOnly = true;
            this.tbxTotalDocument.Size = new System.Drawing.Size(100, 20);
            this.tbxTotalDocument.TabIndex = 12;
            this.tbxTotalDocument.TabStop = false;
            this.tbxTotalDocument.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbxDocumentsNonVises
            // 
            this.tbxDocumentsNonVises.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tbxDocumentsNonVises.Enabled = false;
            this.tbxDocumentsNonVises.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxDocumentsNonVises.Location = new System.Drawing.Point(197, 28);
            this.tbxDocumentsNonVises.Name = "tbxDocumentsNonVises";
            this.tbxDocumentsNonVises.ReadOnly = true;
            this.tbxDocumentsNonVises.Size = new System.Drawing.Size(100, 20);
            this.tbxDocumentsNonVises.TabIndex = 11;
            this.tbxDocumentsNonVises.TabStop = false;
            this.tbxDocumentsNonVises.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbxDocumentsVises
            // 
            this.tbxDocumentsVises.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tbxDocumentsVises.Enabled = false;
            this.tbxDocumentsVises.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxDocumentsVises.Location = new System.Drawing.Point(197, 2);
            this.tbxDocumentsVises.Name = "tbxDocumentsVises";
            this.tbxDocumentsVises.ReadOnly = true;
            this.tbxDocumentsVises.Size = new System.Drawing.Size(100, 20);
            this.tbxDocumentsVises.TabIndex = 10;
            this.tbxDocumentsVises.TabStop = false;
            this.tbxDocumentsVises.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // valvidexLabel1
            // 
            this.valvidexLabel1.AutoSize = true;
            this.valvidexLabel1.Location = new System.Drawing.Point(13, 28);
            this.valvidexLabel1.Name = "valvidexLabel1";
            this.valvidexLabel1.Size = new System.Drawing.Size(162, 13);
            this.valvidexLabel1.TabIndex = 9;
            this.valvidexLabel1.Text = "Nombre de documents non visés";
            // 
            // lblNbDocumentsVises
            // 
            this.lblNbDocumentsVises.AutoSize = true;
            this.lblNbDocumentsVises.Location = new System.Drawing.Point(13, 6);
            this.lblNbDocumentsVises.Name = "lblNbDocumentsVises";
            this.lblNbDocumentsVises.Size = new System.Drawing.Size(141, 13);
            this.lblNbDocumentsVises.TabIndex = 8;
            this.lblNbDocumentsVises.Text = "Nombre de documents visés";
            // 
            // btnFermer
            // 
            this.btnFermer.Action = ImagesActions.TypeActionValeur.Fermer;
            this.btnFermer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFermer.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnFermer.ImageIndex = 21;
            this.btnFermer.Location = new System.Drawing.Point(537, 52);
            this.btnFermer.Name = "btnFermer";
            this.btnFermer.Size = new System.Drawing.Size(82, 23);
            this.btnFermer.TabIndex = 8;
            this.btnFermer.Text = "F&ermer";
            this.btnFermer.UseVisualStyleBackColor = true;
            this.btnFermer.Click += new System.EventHandler(this.btnFermer_Click);
            // 
            // btnValider
            // 
            this.btnValider.Action = ImagesActions.TypeActionValeur.OK;
            this.btnValider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnValider.ImageIndex = 3;
            this.btnValider.Location = new System.Drawing.Point(477, 19);
            this.btnValider.Name = "btnValider";
            this.btnValider.Size = new System.Drawing.Size(142, 23);
            this.btnValider.TabIndex = 0;
            this.btnValider.Text = "&Valider les documents";
            this.btnValider.UseVisualStyleBackColor = true;
            this.btnValider.Click += new System.EventHandler(this.btnValider_Click);
            // 
            // Acquisition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(631, 440);
            this.Controls.Add(this.dgvDocuments);
            this.Controls.Add(this.pnlEntete);
            this.Controls.Add(this.pnlValidation);
            this.Controls.Add(this.pnlBoutons);
            this.Name = "Acquisition";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Acquisition de documents";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Acquisition_FormClosing);
            this.Load += new System.EventHandler(this.Acquisition_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Acquisition_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocuments)).EndInit();
            this.pnlValidation.ResumeLayout(false);
            this.pnlValidation.PerformLayout();
            this.pnlBoutons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nupNombreDocument)).EndInit();
            this.pnlTotaux.ResumeLayout(false);
            this.pnlTotaux.PerformLayout();
            this.ResumeLayout(false);
            }

        #endregion

        #region Sous-classe privée

        /// <summary>
        /// Exception spécifique pour la gestion du bouton valider.
        /// </summary>
        private class ValidationException : VALVIDEXAnnulerException
            {
            /// <summary>
            /// Raised for blocking conditions of validation. It is caught separately so that only
            /// its message is shown and nothing is logged.
            /// </summary>
            public ValidationException(string pMessage) : base(pMessage) { }
            }

        /// <summary>
        /// Carries the file list into the background merge and the merged name and result back out.
        /// </summary>
        private class ParamFusion
            {
            /// <summary>
            /// Set by the worker to the merge result. RunWorkerCompleted finalises the merge only
            /// when it is true.
            /// </summary>
            public bool resultatFusion
                {
                get;
                set;
                }

            /// <summary>
            /// Files to merge, in the order given to the merge. FinaliserFusion later deletes them
            /// from disk.
            /// </summary>
            public List<String> ListeFichier
                {
                get;
                set;
                }

            /// <summary>
            /// Holds the name given to the constructor until the worker replaces it with the merged
            /// file's name.
            /// </summary>
            public String FichierFusion
                {
                get;
                set;
                }

            /// <summary>
            /// btnFusionner_Click passes a null merged name here, since the merge has not run yet.
            /// </summary>
            public ParamFusion(List<string> pListeFichier, string pFichierFusion)
                {
                this.ListeFichier = pListeFichier;
                this.FichierFusion = pFichierFusion;
                }

            }
        #endregion
        }
    }
