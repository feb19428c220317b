/*
 * A modal WinForms dialog lets the user pick a folder, browse its non-hidden files with a preview
 * in a VisionneuseVALVIDEX viewer, check one or several of them and pass them on. The static
 * Afficher overloads build the form for one mode (single or multiple selection, with or without
 * the Ged, with or without the nature panel) and read the result back from its fields after
 * ShowDialog. On validation btnValider_Click takes one of five paths: deposit one file in the Ged,
 * send every checked file to the workflow in a new lot, copy one file into RepDossier, copy each
 * checked file there and list it for the caller, or return the original path; it can then delete
 * the originals. The folders used are remembered per dossier reference in the application settings
 * as "path#reference" strings, read in the constructor and written by SauvegarderRepertoire.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Services;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Ged;
using VALVIDEX.Global.Metier.Contrats.Workflow;
using WF = VALVIDEX.Global.Metier.Modeles.Workflow;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Demat;
using VALVIDEX.Global.Metier.Modeles.GestionLicences;
using VALVIDEX.Global.Metier.Contrats.GestionLicences;

namespace VALVIDEX.Numerisation.Visionneuse
{
    public partial class Parcourir : Framework.Win.Composants.VALVIDEXForm
    {
        /// <summary>
        /// Bundles what the progress-bar callbacks need for one validation: the chosen nature, the
        /// list box's checked-items collection and, for workflow runs, the lot created just before;
        /// non-Ged runs pass a null lot.
        /// </summary>
        private class DocumentsSelectionnes
        {
            #region Variables de classes
            private NatureDocumentGedValeur _natureDoc;
            private CheckedListBox.CheckedItemCollection _CollectionItems;
            private LotGed _lot;
            #endregion

            #region Propriétés
            public NatureDocumentGedValeur NatureDoc
            {
                get { return _natureDoc; }
            }

            /// <summary>
            /// This is the CheckedListBox's own collection object, so it follows the list's current
            /// checks rather than holding a snapshot.
            /// </summary>
            public CheckedListBox.CheckedItemCollection CollectionItems
            {
                get { return _CollectionItems; }
            }

            public LotGed Lot
            {
                get { return _lot; }
            }
            #endregion           

            #region Constructeurs
            public DocumentsSelectionnes(NatureDocumentGedValeur pNature, CheckedListBox.CheckedItemCollection pCollection, LotGed pLot)
            {
                _natureDoc = pNature;
                _CollectionItems = pCollection;
                _lot = pLot;
            }
            #endregion

        }
        #region Frameworks & Services

        /// <summary>Service référencé sur le contrat lié aux métiers du Workflow</summary>
        private IWorkflowMetierContrat ServiceMetierWorkflow
        {
            get
            {
                // Each service contract is created on first use through MetierFabrique and cached
                // in its IMetierContratBase field, so a form instance asks the factory at most
                // once per contract; the getter casts the cached value back to the contract type.
                if (_serviceWF == null)
                { _serviceWF = MetierFabrique.CreerContrat<IWorkflowMetierContrat>(); }
                return (IWorkflowMetierContrat)_serviceWF;
            }
        }

        private IGestionLicencesMetierContrat ServiceMetierGestionLicences
        {
            get
            {
                if (_serviceGestionLicences == null)
                { _serviceGestionLicences = MetierFabrique.CreerContrat<IGestionLicencesMetierContrat>(); }
                return (IGestionLicencesMetierContrat)_serviceGestionLicences;
            }
        }

        /// <summary>Service référencé sur le contrat lié aux métiers Ged</summary>
        private IGedMetierContrat ServiceMetierGed
        {
            get
            {
                if (_serviceGed == null)
                { _serviceGed = MetierFabrique.CreerContrat<IGedMetierContrat>(); }
                return (IGedMetierContrat)_serviceGed; 
            }
        }
         #endregion

        #region Variables de classe
        /// <summary>Service référencé sur le contrat lié aux métiers du Workflow</summary>
        private IMetierContratBase _serviceWF = null;
        /// <summary>Service référencé sur le contrat lié aux métiers de Gestion de Licences</summary>
        private IMetierContratBase _serviceGestionLicences = null;
        /// <summary>Service référencé sur le contrat lié aux métiers Ged</summary>
        private IMetierContratBase _serviceGed = null;
        /// <summary>
        /// Opened in the constructor, fed by clbFichiers_SelectedIndexChanged, and closed in
        /// Parcourir_FormClosing.
        /// </summary>
        private VisionneuseVALVIDEX _visionneuse = null;

        /// <summary>
        /// Result for single-selection callers: the Ged document id, the copied file's name or the
        /// original full path, depending on the branch btnValider_Click takes.
        /// </summary>
        private string _nomFichier;
        /// <summary>
        /// Set only by the single non-Ged branch, to the full path of the copy made in RepDossier.
        /// </summary>
        private string _cheminFichier;
        /// <summary>
        /// Position, in the DernierRepertoireUtilise setting, of this reference's entry as found by
        /// the constructor; -1 when there is none, so SauvegarderRepertoire removes only an entry
        /// that was found.
        /// </summary>
        private int _indexCheminUtilise = -1;
        /// <summary>
        /// Lower-cased technical reference of the current dossier, used as the key after '#' in
        /// stored folder strings; without a current dossier every entry shares this default key.
        /// </summary>
        private string _reference = "-sansreference-";
        /// <summary>Set by AjouterUnDocument when the workflow refuses a document.</summary>
        private bool _echecWorkflow = false;
        #endregion

        #region Propriétés
        /// <summary>
        /// The caller's list from Afficher(string, out List), appended to by AjouterUnFichier; it
        /// stays null in the other modes.
        /// </summary>
        private List<DocumentAIntegrer> _listeDocumentsSelectionnes;

        private bool _unSeulDocumentASelectionner;
        private bool UnSeulDocumentASelectionner
        {
            get { return _unSeulDocumentASelectionner; }
            set { _unSeulDocumentASelectionner = value; }
        }

        public string CheminFichier
        {
            get { return _cheminFichier; }
            set { _cheminFichier = value; }
        }

        private string NomFichier
        {
            get { return _nomFichier; }
            set { _nomFichier = value; }
        }

        private List<DocumentAIntegrer> ListeDocumentsSelectionnes
        {
            get { return _listeDocumentsSelectionnes; }
            set { _listeDocumentsSelectionnes = value; }
        }
        
        private string _idDossier;
        private string IdDossier
        {
            get { return _idDossier; }
            set { _idDossier = value; }
        }

        /// <summary>
        /// Reported to single-selection callers; btnValider_Click sets it to 4 only after a Ged
        /// deposit, otherwise it keeps 0.
        /// </summary>
        private short _origineDocument;
        private short OrigineDocument
        {
            get { return _origineDocument; }
            set { _origineDocument = value; }
        }

        private string _repDossier;
        private string RepDossier
        {
            get { return _repDossier; }
            set { _repDossier = value; }
        }

        private bool _laGedEstInstallee;
        private bool LaGedEstInstallee
        {
            get { return _laGedEstInstallee; }
            set { _laGedEstInstallee = value; }
        }

        /// <summary>
        /// Chooses the workflow status given to each document in AjouterUnDocument.
        /// </summary>
        private InterneExterneValeur _interneExterne;
        #endregion

        #region Constructeurs
        /// <summary>
        /// Sets the form up for one mode: the select-all buttons, annotation and button caption
        /// follow the selection mode, and the nature panel follows pAfficheNature. It then checks
        /// licences, preselects the nature, opens the viewer and refills the folder combo from the
        /// settings. Any exception is logged and shown here without being rethrown, so Afficher
        /// still shows a partly prepared form.
        /// </summary>
        private Parcourir(bool pUnSeulDocumentASelectionner,int pNatureDocument, string pIdDossier,
                            bool pGedInstallee,string pRepDossier,bool pAfficheNature, InterneExterneValeur pDocumentsExternes,
                                bool pAutoriserEmplacementOrigine)
        {
            bool vLicenceFabricOuDivaLicenceoffice = false;
            bool vLicenceFactures = false;
            bool vDataMissing = false;
            // Separator between the folder path and the dossier reference in every stored setting
            // string.
            char vCarSeparateur = '#';
            try
            {
                InitializeComponent();

                _interneExterne = pDocumentsExternes;

                UnSeulDocumentASelectionner = pUnSeulDocumentASelectionner;

                _origineDocument = 0;
                
                IdDossier = pIdDossier;

                RepDossier = pRepDossier;
                LaGedEstInstallee = pGedInstallee;
                

                this.btnSelect.Visible = !UnSeulDocumentASelectionner;
                this.btnDeselect.Visible = !UnSeulDocumentASelectionner;
                this.chkUtiliserOrigine.Visible = UnSeulDocumentASelectionner;
                // The second assignment wins, so the checkbox is shown exactly when the caller
                // allows the original location, whatever the selection mode.
                this.chkUtiliserOrigine.Visible = pAutoriserEmplacementOrigine;

                this.tbxAnnotation.Visible = !UnSeulDocumentASelectionner;
                this.lblAnnotation.Visible = !UnSeulDocumentASelectionner;

                this.btnValider.Text = UnSeulDocumentASelectionner ? "A&ssocier le document" : "&Valider la sélection";
                this.Text = UnSeulDocumentASelectionner ? "Parcourir et attacher" : "Parcourir";

                pnlNature.Visible = pAfficheNature;

                #region GESTION DES DROITS
                if (!pAfficheNature)
                {
                    // pnlNature is docked at the top and pnlFichiers fills the rest, so shrinking
                    // the form by the hidden panel's height (118) leaves the file panel at its
                    // designed size.
                    this.Height -= pnlNature.Height;
                }
                else
                {
                    try
                    {
                        // Bank statements need both Fabric and Divalicenceoffice to be installed;
                        // supplier and customer invoices need DematFact.
                        vLicenceFabricOuDivaLicenceoffice = ServiceMetierGestionLicences.EstInstalle(Environnement.InfoCabinet, ProduitValeur.Fabric)
                                                            && ServiceMetierGestionLicences.EstInstalle(Environnement.InfoCabinet, ProduitValeur.Divalicenceoffice);
                        vLicenceFactures = ServiceMetierGestionLicences.EstInstalle(Environnement.InfoCabinet, ProduitValeur.DematFact);
                    }
                    catch
                    {
                        // If the licence check throws, every nature stays available instead of the
                        // dialog blocking them.
                        vLicenceFabricOuDivaLicenceoffice = true;
                        vLicenceFactures = true;
                    }

                    //-------------------------------------------------
                    //------------- VERIF DES LICENCES (Factures/Relevé)
                    //-------------------------------------------------
                    rdbFactFournisseurs.Enabled = vLicenceFactures;
                    rdbFactClients.Enabled = vLicenceFactures;
                    rdbReleves.Enabled = vLicenceFabricOuDivaLicenceoffice;
                }
                #endregion

                // The nature passed in is preselected only for multiple selection with the Ged; in
                // other modes no radio button starts checked, since the designer checks none.
                if (LaGedEstInstallee && !UnSeulDocumentASelectionner)
                {
                    #region Sélection de la nature déjà choisie sur la fenêtre appelante.
                    switch ((NatureDocumentGedValeur)pNatureDocument)
                    {
                        case NatureDocumentGedValeur.AutreDocument:
                            rdbAutresDoc.Checked = true;
                            break;
                        case NatureDocumentGedValeur.FactureAvoirClient:
                            // Assigning Enabled rather than true leaves a nature whose licence is
                            // missing unchecked, so the user has to choose another one.
                            rdbFactClients.Checked = rdbFactClients.Enabled;
                            break;
                        case NatureDocumentGedValeur.FactureAvoirFournisseur:
                            rdbFactFournisseurs.Checked = rdbFactFournisseurs.Enabled;
                            break;
                        case NatureDocumentGedValeur.ReleveBancaire:
                            rdbReleves.Checked = rdbReleves.Enabled;
                            break;
                    }
                    #endregion
                }

                _visionneuse = new VisionneuseVALVIDEX();
                // Opened with this form's handle before the settings are read, so the viewer
                // exists before any handler triggered below or later uses it.
                _visionneuse.OuvrirVisionneuse(this.Handle, -1);
                //CHARGEMENT DES DERNIERS CHEMINS SELECTIONNES

                if (Environnement.DossierCourant!=null)
                {
                    // Lower-cased because the comparisons below lower-case the stored reference
                    // part, making the match case-insensitive.
                    _reference = Environnement.DossierCourant.ReferenceTechnique.Nom.ToLower();
                }

                if (Properties.Settings.Default.RepertoiresSelectionnes != null)
                {
                    foreach (string repertoire in Properties.Settings.Default.RepertoiresSelectionnes)
                    {
                        // Each entry is "path#reference": the text after the first '#' is compared
                        // with the current reference and the text before it is offered in the
                        // combo. For "C:\Scans#dos01" and _reference "dos01", "C:\Scans" is added.
                        if (string.Compare(_reference,repertoire.Substring(repertoire.IndexOf(vCarSeparateur)+1).ToLower()) == 0)
                        {
                            this.cboRep.Items.Add(repertoire.Split(vCarSeparateur)[0]);
                        }
                    }
                }

                if (Properties.Settings.Default.DernierRepertoireUtilise != null)
                {
                    // Counts positions while scanning, so that on a match _indexCheminUtilise
                    // holds the matching entry's index for SauvegarderRepertoire.
                    _indexCheminUtilise = 0;
                    foreach (string repertoireunique in Properties.Settings.Default.DernierRepertoireUtilise)
                    {
                        if (string.Compare(_reference,repertoireunique.Substring(repertoireunique.IndexOf(vCarSeparateur)+1).ToLower()) == 0)
                        {
                            // Changing the selection raises SelectedIndexChanged, which is wired
                            // to cboRep_TextUpdate and so fills the file list for the remembered
                            // folder.
                            this.cboRep.SelectedItem = repertoireunique.Split(vCarSeparateur)[0];
                            vDataMissing = true;
                            // Leaves the constructor at the first match with the index still
                            // pointing at it; only the reset below follows the loop.
                            return;
                        }
                        _indexCheminUtilise++;
                    }
                    if (!vDataMissing)
                    {
                        // No entry exists for this reference, and -1 tells SauvegarderRepertoire
                        // there is nothing to remove.
                        _indexCheminUtilise = -1;
                    }
                }
            }
            catch (Exception vEx)
            {
                Loggers.Default.Error(vEx, "Parcourir.Parcourir({0}, {1}, {2}, {3}, {4}, {5}, {6})", pUnSeulDocumentASelectionner, pNatureDocument, pIdDossier, pGedInstallee, pRepDossier, pAfficheNature, pDocumentsExternes);
                AfficheException.Afficher(vEx);
            }
            finally
            {

            }
        }
        #endregion

        #region Méthodes de classe
        /// <summary>
        /// Shared core of the single-selection and Ged overloads. pGedInstallee is passed both as
        /// the Ged flag and as pAfficheNature, so the nature panel appears only when the Ged is
        /// used. The out values are read from the form after ShowDialog whatever its result, so
        /// after a cancel they hold what the dialog left in the fields.
        /// </summary>
        private static bool Afficher(bool pUnSeulDocumentASelectionner, int pNatureDocument, string pIdDossier, 
                                        bool pGedInstallee, string pRepDossier, InterneExterneValeur pDocumentsExternes, bool pAutoriserEmplacementOrigine, out string pNomFichier,out short pOrigineDocument)
        {
            bool vRetour = false;
            pNomFichier = string.Empty;
            pOrigineDocument = 0;

            try
            {
                using (Parcourir F = new Parcourir(pUnSeulDocumentASelectionner,pNatureDocument, pIdDossier, pGedInstallee, pRepDossier, pGedInstallee,pDocumentsExternes,pAutoriserEmplacementOrigine))
                {
                    vRetour = F.ShowDialog() == DialogResult.OK;                    
                    pNomFichier = F.NomFichier;
                    pOrigineDocument = F.OrigineDocument;
                }               
            }
            catch (Exception vEx)
            {
                Loggers.Default.Error(vEx, "Parcourir.Afficher({0}, {1}, {2}, {3}, {4}, {5}, {6}, out string, out bool)", pUnSeulDocumentASelectionner, pNatureDocument, pIdDossier, pGedInstallee, pRepDossier, pDocumentsExternes, pAutoriserEmplacementOrigine);
                AfficheException.Afficher(vEx);
            }
            finally
            {

            }
            return vRetour;
        }

        /// <summary>
        /// Multiple selection without the Ged, nature panel shown: the caller's list is handed to
        /// the form before ShowDialog, and AjouterUnFichier appends one DocumentAIntegrer per
        /// copied file during validation.
        /// </summary>
        public static bool Afficher(string pRepDossier, out List<DocumentAIntegrer> pListeDocumentsSelectionnes)
        {
            bool vRetour = false;
            pListeDocumentsSelectionnes = null;

            try
            {
                pListeDocumentsSelectionnes = new List<DocumentAIntegrer>();
                using (Parcourir F = new Parcourir(false, 0, string.Empty, false, pRepDossier,true,InterneExterneValeur.Inconnu,false))
                {
                    F.ListeDocumentsSelectionnes = pListeDocumentsSelectionnes;
                    vRetour = F.ShowDialog() == DialogResult.OK;
                }
            }
            catch (Exception vEx)
            {
                Loggers.Default.Error(vEx, "Parcourir.Afficher({0}, out List<DocumentAIntegrer>)", pRepDossier);
                AfficheException.Afficher(vEx);
            }
            finally
            {

            }

            return vRetour;
        }

        /// <summary>
        /// Single selection without the Ged and without the nature panel; on validation the checked
        /// file is copied into pRepDossier and the copy's full path comes back through
        /// CheminFichier.
        /// </summary>
        public static bool Afficher(string pRepDossier, int pNatureDocument, out string pCheminFichier)
        {
            bool vRetour = false;
            pCheminFichier = null;
            try
            {
                using (Parcourir F = new Parcourir(true, pNatureDocument, string.Empty, false, pRepDossier,false,InterneExterneValeur.Inconnu,false))
                {
                    vRetour = F.ShowDialog() == DialogResult.OK;
                    pCheminFichier = F.CheminFichier;
                }
            }
            catch (Exception vEx)
            {
                Loggers.Default.Error(vEx, "Parcourir.Afficher({0}, {1}, out List<DocumentAIntegrer>)", pRepDossier, pNatureDocument);
                AfficheException.Afficher(vEx);
            }
            finally
            {

            }

            return vRetour;
        }
        
        /// <summary>
        /// In the demonstration version it only warns and returns false; otherwise it opens
        /// multiple selection with the Ged, so validated files go to the workflow in a new lot, and
        /// only the OK result is returned.
        /// </summary>
        public static bool Afficher(int pNatureDocument, string pIdDossier,InterneExterneValeur pDocumentsExternes,bool pAutoriserEmplacementOrigine)
        {
            bool vRetour = false;
            try
            {
                if (ServiceGlobal.EstVersionDemonstration)
                {
                    MessageOutil.VALVIDEXAttention("Cette fonctionnalité est disponible dans la version définitive.");
                    return false;
                }
                else
                {
                    short vOrigineDocument;
                    string vNomFichier;
                    vRetour = Afficher(false, pNatureDocument, pIdDossier, true, string.Empty,pDocumentsExternes,pAutoriserEmplacementOrigine, out vNomFichier,out vOrigineDocument);
                }
            }
            catch (Exception vEx)
            {
                Loggers.Default.Error(vEx, "Parcourir.Afficher({0}, {1}, {2}, {3})", pNatureDocument, pIdDossier, pDocumentsExternes, pAutoriserEmplacementOrigine);
                AfficheException.Afficher(vEx);
            }
            finally
            {

            }
            return vRetour;
        }

        /// <summary>
        /// Single selection; returns the NomFichier the dialog set (Ged id, copied name or original
        /// path) together with its origin code, or null when an exception is caught here.
        /// </summary>
        public static string Afficher(string pIdDossier,bool pGedInstallee,string pRepDossier,bool pAutoriserEmplacementOrigine,out short pOrigineDocument)
        {
            string vRetour = null;
            pOrigineDocument = 0;
            try
            {
                Afficher(true, 0, pIdDossier, pGedInstallee, pRepDossier,InterneExterneValeur.Inconnu,pAutoriserEmplacementOrigine, out vRetour,out pOrigineDocument);
            }
            catch (Exception vEx)
            {
                Loggers.Default.Error(vEx, "Parcourir.Afficher({0}, {1}, {2}, {3}, out bool)", pIdDossier, pGedInstallee, pRepDossier, pAutoriserEmplacementOrigine);
                AfficheException.Afficher(vEx);
            }
            return vRetour;
        }
        #endregion

        #region Méthodes privées
        /// <summary>
        /// Maps the checked radio button to a nature, testing them in display order; when none is
        /// checked it warns and returns false, and btnValider_Click then stops with the dialog
        /// still open.
        /// </summary>
        private bool RecupererVerifierNatureSelectionnee(out NatureDocumentGedValeur pNatureDoc)
        {

            pNatureDoc = NatureDocumentGedValeur.Inconnue;
            if (rdbFactFournisseurs.Checked)
            {
                pNatureDoc = NatureDocumentGedValeur.FactureAvoirFournisseur;
            }
            else if (rdbFactClients.Checked)
            {
                pNatureDoc = NatureDocumentGedValeur.FactureAvoirClient;
            }
            else if (rdbReleves.Checked)
            {
                pNatureDoc = NatureDocumentGedValeur.ReleveBancaire;
            }
            else if (rdbAutresDoc.Checked)
            {
                pNatureDoc = NatureDocumentGedValeur.AutreDocument;
            }
            else
            {
                MessageOutil.VALVIDEXAttention("Veuillez choisir une nature de document");
                return false;
            }

            return true;

        }

        /// <summary>
        /// Handles both btnSelect and btnDeselect: every item is checked when the sender is
        /// btnSelect and unchecked otherwise. Each SetItemChecked that changes an item raises
        /// ItemCheck, which keeps btnValider in step.
        /// </summary>
        private void btnDeselect_Click(object sender, EventArgs e)
        {
            for (int i = 0; i <= clbFichiers.Items.Count - 1; i++)
            {
                clbFichiers.SetItemChecked(i, (VALVIDEXButton)sender == btnSelect);
            }
        }

        /// <summary>
        /// Rebuilds the file list from the combo's text. Empty text or a missing folder clears the
        /// list; an existing folder lists its files sorted with NumericComparer, skipping hidden
        /// ones. The items are FileInfo objects, which the other handlers cast back.
        /// </summary>
        private void MiseAJourListe()
        {
            try
            {
                if (string.IsNullOrEmpty(cboRep.Text))
                {
                    clbFichiers.Items.Clear();
                    return;
                }
                try
                {



                    // DirectoryInfo can throw ArgumentException for text that is not a valid path;
                    // the inner catch leaves the list as it was and shows no error.
                    var vRepSelec = new DirectoryInfo(cboRep.Text);

                    if (vRepSelec.Exists)
                    {
                        clbFichiers.Items.Clear();
                        FileInfo[] vFileSort = vRepSelec.GetFiles();
                        var vNumericComparer = new NumericComparer();
                        Array.Sort(vFileSort, vNumericComparer);
                        foreach (FileInfo vFileInfo in vFileSort)
                        {
                            if ((vFileInfo.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                            {
                                clbFichiers.Items.Add(vFileInfo);
                            }
                        }
                    }
                    else
                    {
                        clbFichiers.Items.Clear();
                    }
                }
                catch (ArgumentException)
                {
                    // ignore excpetion (probably in the path string
                }

            }
            catch (Exception vEx)
            {
                
                Loggers.Default.Error(vEx, "MiseAJourListe");
                AfficheException.Afficher(vEx);
            }
            finally
            {

            }
        }

        private void btnParcourir_Click(object sender, EventArgs e)
        {
            // Starts the folder dialog at the current text; after OK the chosen path goes into the
            // combo and the list is reloaded directly here.
            fbdRepertoire.SelectedPath = cboRep.Text;
            if (fbdRepertoire.ShowDialog() == DialogResult.OK)
            {
                cboRep.Text = fbdRepertoire.SelectedPath;
                MiseAJourListe();
            }
            // Brings the viewer back to the front after the folder dialog, whether or not a folder
            // was chosen.
            _visionneuse.MettreEnAvant();
        }

        /// <summary>
        /// Previews the highlighted file; highlighting and checking are separate, so a file can be
        /// viewed without being checked.
        /// </summary>
        private void clbFichiers_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (clbFichiers.SelectedItem != null)
            {
                _visionneuse.OuvrirDocument((clbFichiers.SelectedItem as FileInfo).FullName,false);
            }
        }

        private void btnValider_Click(object sender, EventArgs e)
        {
            try
            {
                NatureDocumentGedValeur vGedNatureDoc = NatureDocumentGedValeur.Inconnue;
                // btnValider is enabled only while at least one item is checked, so index 0
                // exists; in single mode it is the only checked item.
                string vPath = (clbFichiers.CheckedItems[0] as FileInfo).FullName;

                // A nature is required unless the original location is used, or in single mode
                // without the Ged, where no document is created.
                if (!chkUtiliserOrigine.Checked)
                {
                    if (LaGedEstInstallee || !UnSeulDocumentASelectionner)
                    {
                        if (!RecupererVerifierNatureSelectionnee(out vGedNatureDoc))
                        { return; }
                    }
                }

                // Releases the viewer's document before any file is read, copied or deleted below.
                _visionneuse.FermerDocument(false);

                if (!chkUtiliserOrigine.Checked)
                {
                    if (LaGedEstInstallee)
                    {
                        if (UnSeulDocumentASelectionner)
                        {
                            // Single Ged deposit: the document gets the entered dates, the current
                            // dossier's references or ones built from IdDossier, the extension as
                            // flux type and an annotation "[file name] text"; for "scan.pdf" and
                            // "urgent" it reads "[scan.pdf] urgent".
                            DocumentGedBase vDocumentGed = DocumentGedBase.Creer(vGedNatureDoc);
                            vDocumentGed.DateReception = dtcDateReception.Date;
                            vDocumentGed.Periode = dtPeriode.Date;
                            vDocumentGed.ReferenceTechnique = Environnement.DossierCourant != null ?
                                                           Environnement.DossierCourant.ReferenceTechnique : new ReferenceTechnique(IdDossier);

                            vDocumentGed.ReferenceMetier = Environnement.DossierCourant != null ?
                                                                Environnement.DossierCourant.ReferenceMetier : new ReferenceMetier(IdDossier);

                            vDocumentGed.TypeFlux = Path.GetExtension(vPath);
                            vDocumentGed.Annotation = string.Format("[{0}] {1}", Path.GetFileName(vPath), tbxAnnotation.Text);
                            Loggers.Default.Debug("#ReferenceTechnique {0}", vDocumentGed.ReferenceTechnique);
                            Loggers.Default.Debug("#ReferenceMetier {0}", vDocumentGed.ReferenceMetier);
                            // If DeposerFlux refuses, the method warns and returns with the dialog
                            // open and nothing deleted; on success the deposited document's id
                            // becomes the result and the origin code is 4.
                            using (FileStream vFileStream = new FileStream(vPath, FileMode.Open, FileAccess.Read))
                            {
                                if (!this.ServiceMetierGed.DeposerFlux<DocumentGedBase>(Environnement.InfoCabinet,
                                            Environnement.UtilisateurCourant,
                                            ref vDocumentGed,
                                            vFileStream,
                                            null))
                                {
                                    MessageOutil.VALVIDEXAttention("Impossible d'ajouter le document dans le serveur de documents.");
                                    return;
                                }
                                NomFichier = vDocumentGed.IdDocument;
                                OrigineDocument = 4;
                            }
                        }
                        else// multifichier
                        {
                            // Multiple Ged selection: one new lot groups every document of this
                            // validation, and the progress bar runs AjouterUnDocument over the
                            // checked files.
                            LotGed vLot = ServiceMetierGed.CreerNouveauLot(Environnement.InfoCabinet);

                            DocumentsSelectionnes vParam = new DocumentsSelectionnes(vGedNatureDoc, clbFichiers.CheckedItems, vLot);

                            Barre vBarre = new Barre(this.Text);
                            vBarre.Ajouter("Validation de la sélection", new Barre.FonctionBarre(AjouterUnDocument), vParam);
                            // Reset before each run so that a refusal during an earlier attempt
                            // does not stop a retry; after the run a refusal returns before any
                            // deletion or closing.
                            _echecWorkflow = false;
                            vBarre.Lancer();
                            if (_echecWorkflow)
                            { return; }
                        }
                    }
                    else
                    {
                        if (UnSeulDocumentASelectionner)
                        {
                            FileInfo vFileInfo = (FileInfo)clbFichiers.CheckedItems[0];
                            // Single non-Ged selection: the file is copied into RepDossier under a
                            // name from FichiersOutils.GetTempFileName built on its own name and
                            // extension, overwriting any file of that name; the caller gets both
                            // the name and the full path.
                            vPath = FichiersOutils.GetTempFileName(RepDossier, Path.GetFileNameWithoutExtension(vFileInfo.FullName), vFileInfo.Extension);

                            vFileInfo.CopyTo(vPath, true);
                            NomFichier = Path.GetFileName(vPath);
                            CheminFichier = vPath;
                        }
                        else//multiFichiers
                        {
                            // Multiple non-Ged selection: AjouterUnFichier copies each checked
                            // file and appends it to the caller's list; no lot is involved.
                            DocumentsSelectionnes vParam = new DocumentsSelectionnes(vGedNatureDoc, clbFichiers.CheckedItems, null);
                            Barre vBarre = new Barre(this.Text);
                            vBarre.Ajouter("Validation de la sélection", new Barre.FonctionBarre(AjouterUnFichier), vParam);
                            vBarre.Lancer();
                        }
                    }

                }
                else
                {
                    // Using the original location returns the full path unchanged with no copy;
                    // chkDestruction is unchecked whenever that box is set, so nothing is deleted
                    // either.
                    NomFichier = vPath;
                }



                // Deletes every checked original once it has been deposited, sent to the workflow
                // or copied.
                if (chkDestruction.Checked)
                {
                    foreach (object oFile in clbFichiers.CheckedItems)
                    {
                        File.Delete(((FileInfo)oFile).FullName);
                    }
                }

                // Setting DialogResult closes the modal dialog with OK after this handler returns,
                // and the folder history is saved first.
                this.DialogResult = DialogResult.OK;

                SauvegarderRepertoire();
            }
            catch (FileNotFoundException vEx)
            {
                // Only a missing file is caught here; it is reported by name and the dialog stays
                // open.
                MessageOutil.VALVIDEXAttention("Document \"" + vEx.FileName + "\" inaccessible.");
            }
        }

        /// <summary>
        /// Persists the folder history per reference: the current folder moves to the head of
        /// RepertoiresSelectionnes, the combo's other items are appended if absent, and in
        /// DernierRepertoireUtilise this reference's entry found at load is replaced by the current
        /// folder. Runs on both validation and cancel.
        /// </summary>
        private void SauvegarderRepertoire()
        {

            try
            {
                if (Properties.Settings.Default.RepertoiresSelectionnes == null)
                {
                    Properties.Settings.Default.RepertoiresSelectionnes = new System.Collections.ArrayList();
                }

                // For folder "D:\In" and reference "dos01" the entry is "D:\In#dos01"; removing it
                // and inserting it at 0 leaves one copy at the front.
                string vChaine = this.cboRep.Text + "#" + _reference;
                //SUPPRESSION DES DOUBLONS
                if (Properties.Settings.Default.RepertoiresSelectionnes.Contains(vChaine))
                {
                    Properties.Settings.Default.RepertoiresSelectionnes.Remove(vChaine);
                }
                //AJOUT EN TETE DE THE LIST
                Properties.Settings.Default.RepertoiresSelectionnes.Insert(0, vChaine);

                //ON AJOUTE LES AUTRES ELEMENTS DE LA LISTE DANS LES CHOIX DISPONIBLES
                foreach (object oElement in this.cboRep.Items)
                {
                    vChaine = oElement + "#" + _reference;
                    if (!Properties.Settings.Default.RepertoiresSelectionnes.Contains(vChaine))
                    {
                        Properties.Settings.Default.RepertoiresSelectionnes.Add(vChaine);
                    }
                }

                //SAUVEGARDE DU DERNIER CHEMIN UTILISE POUR L'EVENEMENT COURANT
                if (Properties.Settings.Default.DernierRepertoireUtilise == null)
                {
                    Properties.Settings.Default.DernierRepertoireUtilise = new System.Collections.ArrayList();
                }

                if (_indexCheminUtilise != -1)
                {
                    // Removes by the position found in the constructor, so this reference's
                    // previous entry is replaced instead of a second one being added.
                    Properties.Settings.Default.DernierRepertoireUtilise.RemoveAt(_indexCheminUtilise);
                }

                Properties.Settings.Default.DernierRepertoireUtilise.Add(this.cboRep.Text + "#" + _reference);

                Properties.Settings.Default.Save();
            }
            catch (Exception vEx)
            {
                Loggers.Default.Error(vEx, "SauvegarderRepertoire");
                AfficheException.Afficher(vEx);
            }
            finally
            {

            }
        }

        /// <summary>
        /// Progress-bar callback for multiple non-Ged selection: for each checked file it builds a
        /// DocumentAIntegrer with nature, dates and annotation, chooses a target name in
        /// RepDossier, appends it to the caller's list, copies the file there with overwrite and
        /// advances the bar. Errors are logged and rethrown to the bar.
        /// </summary>
        private void AjouterUnFichier(Barre pBarre, object pObjet)
        {
            try
            {
                DocumentsSelectionnes vParam = (DocumentsSelectionnes)pObjet;

                // Max equals the number of checked files, one step per loop pass.
                pBarre.Max = vParam.CollectionItems.Count;
                foreach (FileInfo vFileInfo in clbFichiers.CheckedItems)
                {
                        DocumentAIntegrer vDocAInteger = new DocumentAIntegrer();
                        vDocAInteger.Nature = vParam.NatureDoc;
                        vDocAInteger.DateDeReception = dtcDateReception.Date;
                        vDocAInteger.Periode = dtPeriode.Date;
                        vDocAInteger.Annotation = string.Format("[{0}] {1}", Path.GetFileName(vFileInfo.Name), tbxAnnotation.Text);

                        if (Environnement.DossierCourant != null)
                        {
                            // With a current dossier the target name starts with
                            // "{reference}.{Windows user}." instead of the file's own name, and
                            // the extra false argument is passed only in this case.
                            vDocAInteger.NomFichier = FichiersOutils.GetTempFileName(RepDossier,
                                                                                    string.Format("{0}.{1}.", Environnement.DossierCourant.ReferenceTechnique, Environment.UserName),
                                                                                    vFileInfo.Extension,false);
                        }
                        else
                        {
                            vDocAInteger.NomFichier = FichiersOutils.GetTempFileName(RepDossier, 
                                                                                    Path.GetFileNameWithoutExtension(vFileInfo.Name), vFileInfo.Extension);
                        }

                        _listeDocumentsSelectionnes.Add(vDocAInteger);
                        vFileInfo.CopyTo(vDocAInteger.NomFichier, true);
                        pBarre++;
                }
            }
            catch (Exception vEx)
            {
                Loggers.Default.Error("AjouterUnFichier(pBarre, pObjet)", vEx);
                throw vEx;
            }         
        }

        /// <summary>
        /// Progress-bar callback for multiple Ged selection: each checked file becomes a workflow
        /// document in the given lot, with the same dates, references, flux type and annotation as
        /// a single deposit. At the first refusal it warns, sets _echecWorkflow and stops;
        /// documents already added stay in the lot. Exceptions are not caught here.
        /// </summary>
        private void AjouterUnDocument(Barre pBarre, object pObjet)
        {
            WF.WFDocument vDocWF;

            DocumentsSelectionnes vCollectionSelect = (DocumentsSelectionnes)pObjet;

            pBarre.Max = vCollectionSelect.CollectionItems.Count;

            foreach (FileInfo vFileInfo in vCollectionSelect.CollectionItems)
            {
                vDocWF = new WF.WFDocument(vCollectionSelect.NatureDoc);
                vDocWF.DocumentBase.DateReception = dtcDateReception.Date;
                vDocWF.DocumentBase.Periode = dtPeriode.Date;
                vDocWF.DocumentBase.ReferenceTechnique = Environnement.DossierCourant != null ?
                                                            Environnement.DossierCourant.ReferenceTechnique : new ReferenceTechnique(IdDossier);
                vDocWF.DocumentBase.ReferenceMetier = Environnement.DossierCourant != null ?
                                                            Environnement.DossierCourant.ReferenceMetier : new ReferenceMetier(IdDossier);
                vDocWF.DocumentBase.TypeFlux = vFileInfo.Extension;
                // Documents marked pourGed go to Ged verification; every other _interneExterne
                // value gives OCR verification.
                vDocWF.Statut = (_interneExterne == InterneExterneValeur.pourGed)
                                    ? WF.WFDocument.StatutValeur.PourVerifierGed
                                    : WF.WFDocument.StatutValeur.PourVerifierOCR;
                vDocWF.DocumentBase.Annotation = string.Format("[{0}] {1}", Path.GetFileName(vFileInfo.Name), tbxAnnotation.Text);
                using (FileStream vFileStream = new FileStream(vFileInfo.FullName, FileMode.Open, FileAccess.Read))
                {
                    if (!ServiceMetierWorkflow.AjouterDocument(Environnement.InfoCabinet,
                                Environnement.UtilisateurCourant,
                                ref vDocWF,
                                vFileStream,
                                vCollectionSelect.Lot))
                    {
                        MessageOutil.VALVIDEXAttention("Impossible d'ajouter le document dans le workflow.");
                        _echecWorkflow = true;
                        return;
                    }
                }
                pBarre++;
            }
        }

        private void clbFichiers_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // In single mode every other item is unchecked first; each one that was checked raises
            // this handler again before the outer call finishes.
            if (UnSeulDocumentASelectionner)
            {
                for (int i = 0; i <= clbFichiers.Items.Count - 1; i++)
                {
                    if (e.Index != i)
                    {
                        clbFichiers.SetItemChecked(i, false);
                    }
                }
            }

            // ItemCheck fires before the new state is applied, so CheckedItems still has the old
            // count and the pending change is added: checking the first file gives 0 + 1 = 1 and
            // enables the button, unchecking the only file gives 1 - 1 = 0 and disables it.
            btnValider.Enabled = clbFichiers.CheckedItems.Count + (e.NewValue == CheckState.Checked ?
                                                                        1 : -1) > 0;

            
        }

        /// <summary>
        /// Using the original location rules out deleting it: the deletion box is disabled and
        /// cleared, and the format note is hidden; unchecking restores both.
        /// </summary>
        private void chkUtiliserOrigine_CheckedChanged(object sender, EventArgs e)
        {
            this.chkDestruction.Enabled = !(sender as VALVIDEXCheckBox).Checked;
            this.lblInfoFormat.Visible = this.chkDestruction.Enabled;
            if (!this.chkDestruction.Enabled)
            {
                this.chkDestruction.Checked = false;
            }
        }

        /// <summary>
        /// Wired to both SelectedIndexChanged and TextUpdate, so picking a stored folder or typing
        /// in the combo reloads the list on every change.
        /// </summary>
        private void cboRep_TextUpdate(object sender, EventArgs e)
        {
            MiseAJourListe();
        }

        /// <summary>
        /// Remembers the deletion choice for the next opening and closes the viewer; runs on every
        /// close, cancel included.
        /// </summary>
        private void Parcourir_FormClosing(object sender, FormClosingEventArgs e)
        {
            Properties.Settings.Default.DestructionFichier = chkDestruction.Checked;
            Properties.Settings.Default.Save();
            if (_visionneuse != null)
            {
                _visionneuse.FermerVisionneuse();
            }
        }

        /// <summary>
        /// Restores the saved deletion choice over the designer's default of checked.
        /// </summary>
        private void Parcourir_Load(object sender, EventArgs e)
        {
            if (chkDestruction.Enabled)
            {
                chkDestruction.Checked = Properties.Settings.Default.DestructionFichier;
            }
        }

        /// <summary>
        /// Reloads the list for the current folder so that files added or removed since the last
        /// load are shown.
        /// </summary>
        private void btnRafraichir_Click(object sender, EventArgs e)
        {
            MiseAJourListe();
        }

        /// <summary>
        /// Cancelling still saves the folder history; the button's DialogResult of Cancel closes
        /// the form.
        /// </summary>
        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            SauvegarderRepertoire();
        }

        #endregion
    }
}
