/*
 * Shows, in a modal dialog, the list of documents for a lot, for a lot awaiting OCR, or for
 * documents filtered by folder, nature, period and simplified status, and lets the user change the
 * selected documents. Each private constructor first calls InitiliserDetailLot, which builds the
 * controls and fills the header boxes. It then asks the workflow service for its list and binds it
 * to the grid. The static Afficher overloads create the form, show it, and turn an OK result into
 * their return value or ref outputs. Only the OCR variant starts a timer that polls the list while
 * the dialog is open.
 */
using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Droits;
using VALVIDEX.Global.Metier.Contrats.Alnorio;
using VALVIDEX.Global.Metier.Contrats.Workflow;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Workflow;
using VALVIDEX.Global.Ihm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VALVIDEX.Workflow.Ihm
{
    /// <summary>
    /// DetailLot.
    /// </summary>
    public class DetailLot : VALVIDEXForm
    {
        /// <summary>
        /// Cache for the workflow contract, created on first use through ServiceWorkflow and reused
        /// for the life of the form.
        /// </summary>
        private IMetierContratBase _metierProviderWorkflow;

        /// <summary>
        /// Service de workflow.
        /// </summary>
        private IWorkflowMetierContrat ServiceWorkflow
        {
            // Creates the contract through MetierFabrique only when the cache is null, then casts
            // the cached base reference back to the workflow contract on every read.
            get
            {
                if (_metierProviderWorkflow == null)
                {
                    _metierProviderWorkflow = MetierFabrique.CreerContrat<IWorkflowMetierContrat>();
                }
                return (IWorkflowMetierContrat)_metierProviderWorkflow;
            }
        }

        /// <summary>
        /// Cache for the rights contract, filled lazily by ServiceDroits the same way as the
        /// workflow one.
        /// </summary>
        private IMetierContratBase _metierProviderDroit;

        /// <summary>
        /// Service de droits.
        /// </summary>
        private IDroitsMetierContrat ServiceDroits
        {
            get
            {
                if (_metierProviderDroit == null)
                {
                    _metierProviderDroit = MetierFabrique.CreerContrat<IDroitsMetierContrat>();
                }
                return (IDroitsMetierContrat)_metierProviderDroit;
            }
        }

        /// <summary>
        /// Cache for the Alnorio contract, filled lazily by ServiceAlnorio and used to resolve the
        /// folder from its technical reference.
        /// </summary>
        private IMetierContratBase _metierProviderAlnorio;

        /// <summary>
        /// Service Alnorio : récupération des dossiers.
        /// </summary>
        private IAlnorioMetierContrat ServiceAlnorio
        {
            get
            {
                if (_metierProviderAlnorio == null)
                {
                    _metierProviderAlnorio = MetierFabrique.CreerContrat<IAlnorioMetierContrat>();
                }
                return (IAlnorioMetierContrat)_metierProviderAlnorio;
            }
        }

        /// <summary>
        /// Liste des pièces liées au lot.
        /// </summary>
        private VALVIDEXBindingList<WFDocument> _bindingListe = null;

        /// <summary>
        /// Grid source in the status mode only; the other two modes bind _bindingListe instead, so
        /// at most one of the two lists is bound.
        /// </summary>
        private VALVIDEXBindingList<WFDocumentSimple> _bindingListeSimple = null;

        /// <summary>
        /// Nature, period and status returned by the modify dialog; the Afficher overloads read
        /// them after an OK result and hand them back to the caller.
        /// </summary>
        private NatureDocumentGedValeur _natureModifiee = default(NatureDocumentGedValeur);

        private DateTime? _periodeModifiee = null;

        private WFDocumentSimple.StatutSimplifieValeur _statutModifiee = default(WFDocumentSimple.StatutSimplifieValeur);

        /// <summary>
        /// When true, the modify dialog opens in its Statut mode instead of Aucun.
        /// </summary>
        private bool _avecStatut = false;

        /// <summary>
        /// Kept so the timer can repeat the same OCR search on every tick.
        /// </summary>
        private LotEnAttenteOcr _lotAttenteOcr = null;

        /// <summary>
        /// Contient le dossier métier si disponible.
        /// </summary>
        private Dossier _dossier = null;

        /// <summary>
        /// Autorisations de modification. 
        /// </summary>
        private bool _autorisationModification = true;

        /// <summary>
        /// Owns the timer, so disposing it in Dispose also releases the timer.
        /// </summary>
        private IContainer components;
        private VALVIDEXDataGridView dgvDetailLot;
        private VALVIDEXTextBox tbxReference;
        private VALVIDEXTextBox tbxOrigine;
        private VALVIDEXTextBox tbxPeriode;
        private VALVIDEXTextBox tbxNature;
        private VALVIDEXLabel lblIdDossier;
        private VALVIDEXLabel lblOrigine;
        private VALVIDEXLabel lblPeriode;
        private VALVIDEXLabel lblNature;
        private DataGridViewTextBoxColumn colIdDocument;
        private VALVIDEXButton btnCloseDetailleLot;
        private VALVIDEXButton btnToutSelectionnerDetailLot;
        private VALVIDEXButton btnModifierDetailLot;
        private VALVIDEXButton btnToutDeSelectionnerDetailLot;
        private VALVIDEXLabel lblReference;
        private VALVIDEXTextBox tbxDossier;
        private VALVIDEXLabel lblDateHeureArrivee;
        private VALVIDEXTextBox tbxHeureArrivee;
        private VALVIDEXLabel valvidexLabel2;
        private VALVIDEXTextBox tbxStatut;
        private Timer timDetailLot;

        /// <summary>
        /// Active un lot.
        /// Alimente les contrôles du formulaire avec les valeurs fournies en paramétrage.
        /// </summary>
        private DetailLot(Utilisateur pUtilisateur, Lot pLot)
        {
            List<WFDocument> liste;

            // Must come before any use of dgvDetailLot, because InitiliserDetailLot is where
            // InitializeComponent creates the grid. Passing null as arrival date disables the
            // arrival box.
            InitiliserDetailLot(null, pLot.ReferenceTechnique, pLot.Origine, pLot.Periode, pLot.Nature, pLot.TransformeWFdocumentStatut());

            // When the search returns false the grid is left with no data source and no message is
            // shown.
            if (ServiceWorkflow.RechercherDocuments(Environnement.InfoCabinet, pLot.Origine, pLot.ReferenceTechnique, pLot, out liste))
            {
                _bindingListe = new VALVIDEXBindingList<WFDocument>(liste);
                dgvDetailLot.DataSource = _bindingListe;
            }
        }

        /// <summary>
        /// Active un lot en attente d'OCR.
        /// Alimente les contrôles du formulaire avec les valeurs fournies en paramétrage.
        /// </summary>
        private DetailLot(LotEnAttenteOcr pLotAttenteOcr, string pUtilisateurOrigine, bool pAutorisationModification)
        {
            List<WFDocument> liste = null;

            // Only the double-click handler reads this flag; the buttons are disabled separately
            // below.
            _autorisationModification = pAutorisationModification;
            _lotAttenteOcr = pLotAttenteOcr;
            InitiliserDetailLot(pLotAttenteOcr.DateHeureArrivee, pLotAttenteOcr.ReferenceTechnique, pLotAttenteOcr.Origine, pLotAttenteOcr.Periode, pLotAttenteOcr.Nature,
                pLotAttenteOcr.TransformeWFdocumentStatut());
            Text = "Détail du lot en attente d'OCR";

            if (ServiceWorkflow.RechercheDocumentEnAttenteOcr(Environnement.InfoCabinet, pLotAttenteOcr, out liste))
            {
                _bindingListe = new VALVIDEXBindingList<WFDocument>(liste);
                dgvDetailLot.DataSource = _bindingListe;
            }

            if (!pAutorisationModification)
            {
                btnToutDeSelectionnerDetailLot.Enabled = btnToutSelectionnerDetailLot.Enabled = btnModifierDetailLot.Enabled = false;
            }
            // Starts polling every 3000 ms, the interval set in InitializeComponent; only this
            // constructor starts the timer.
            timDetailLot.Start();
        }

        /// <summary>
        /// Active le détail des documents.
        /// Alimente les contrôles du formulaire avec les valeurs fournies en paramétrage.
        /// </summary>
        private DetailLot(Utilisateur pUtilisateur, ReferenceTechnique pReferenceTechnique, NatureDocumentGedValeur pNature, DateTime? pPeriode, WFDocumentSimple.StatutSimplifieValeur pStatutSimple)
        {
            List<WFDocumentSimple> liste = null;

            // The flag and the three values are set before initialisation; the values seed the
            // fields that the modify dialog later overwrites through its out parameters.
            _avecStatut = true;
            _natureModifiee = pNature;
            _periodeModifiee = pPeriode;
            _statutModifiee = pStatutSimple;

            // An origin of 0 falls in the "<= 0" branch of InitiliserDetailLot, so the origin box
            // and label are disabled.
            InitiliserDetailLot(null, pReferenceTechnique, 0, pPeriode, pNature, pStatutSimple);
            Text = "Détail des documents";

            _avecStatut = true;
            if (ServiceWorkflow.DetailEtatAvancementNature(Environnement.InfoCabinet, pReferenceTechnique, pNature, pPeriode, pStatutSimple, out liste))
            {
                _bindingListeSimple = new VALVIDEXBindingList<WFDocumentSimple>(liste);
                dgvDetailLot.DataSource = _bindingListeSimple;
            }
        }

        /// <summary>
        /// Affiche le "lot".
        /// </summary>
        public static bool Afficher(Lot pLot)
        {
            // Stays false unless the dialog closes with OK. Only a successful modification sets
            // OK; closing or an exception leaves it false.
            bool oper = false;

            try
            {
                using (DetailLot ecran = new DetailLot(Environnement.UtilisateurCourant, pLot))
                {
                    if (ecran.ShowDialog() == DialogResult.OK)
                    {
                        oper = true;
                    }
                }
            }
            catch (Exception oExp)
            {
                // Any exception from construction or display is logged and shown to the user, and
                // the method then returns false.
                Loggers.Default.Error(oExp, "DetailLot.Afficher({0})", pLot);
                AfficheException.Afficher(oExp);
            }

            return oper;
        }

        /// <summary>
        /// Affiche le "lot en attente d'OCR".
        /// </summary>
        public static bool Afficher(LotEnAttenteOcr pLotEnAttenteOcr, string pUtilisateurOrigine, bool pAutorisationModification)
        {
            bool oper = false;

            try
            {
                using (DetailLot ecran = new DetailLot(pLotEnAttenteOcr, pUtilisateurOrigine, pAutorisationModification))
                {
                    // Setting DialogResult on a modal form closes it, so OK here means the modify
                    // dialog succeeded.
                    oper = ecran.ShowDialog() == DialogResult.OK;
                }
            }
            catch (Exception oExp)
            {
                Loggers.Default.Error(oExp, "DetailLot.Afficher({0}, {1})", pLotEnAttenteOcr, pUtilisateurOrigine);
                AfficheException.Afficher(oExp);
            }

            return oper;
        }

        /// <summary>
        /// Affiche le "statut simplifié".
        /// </summary>
        public static NatureDocumentGedValeur Afficher(Utilisateur pUtilisateur, ReferenceTechnique pReferenceTechnique, NatureDocumentGedValeur pNature, DateTime? pPeriode, WFDocumentSimple.StatutSimplifieValeur pStatutSimple)
        {
            // Starts as the caller's nature, so Cancel or an exception returns the input
            // unchanged.
            NatureDocumentGedValeur retour = pNature;

            try
            {
                using (DetailLot ecran = new DetailLot(pUtilisateur, pReferenceTechnique, pNature, pPeriode, pStatutSimple))
                {
                    if (ecran.ShowDialog() == DialogResult.OK)
                    {
                        // Read after ShowDialog returns but still inside the using block, before
                        // the form is disposed.
                        retour = ecran._natureModifiee;
                    }
                }
            }
            catch (Exception oExp)
            {
                Loggers.Default.Error(oExp, "DetailLot.Afficher({0}, {1}, {2}, {3}, {4})", pUtilisateur, pReferenceTechnique, pNature, pPeriode.HasValue ? pPeriode.ToString() : string.Empty, pStatutSimple);
                AfficheException.Afficher(oExp);
            }

            return retour;
        }

        /// <summary>
        /// Affiche le "statut simplifié".
        /// </summary>
        public static bool Afficher(Utilisateur pUtilisateur, ReferenceTechnique pReferenceTechnique, ref NatureDocumentGedValeur pNature, ref DateTime? pPeriode, ref WFDocumentSimple.StatutSimplifieValeur pStatutSimple)
        {
            bool retour = false;

            try
            {
                // The ref arguments are written back only on OK; on Cancel or an exception they
                // keep the caller's values and the method returns false.
                using (DetailLot ecran = new DetailLot(pUtilisateur, pReferenceTechnique, pNature, pPeriode, pStatutSimple))
                {
                    if (ecran.ShowDialog() == DialogResult.OK)
                    {
                        pNature = ecran._natureModifiee;
                        pPeriode = ecran._periodeModifiee;
                        pStatutSimple = ecran._statutModifiee;
                        retour = true;
                    }
                }
            }
            catch (Exception oExp)
            {
                Loggers.Default.Error(oExp, "DetailLot.Afficher({0}, {1}, {2}, {3}, {4})", pUtilisateur, pReferenceTechnique, pNature, pPeriode.HasValue ? pPeriode.ToString() : string.Empty, pStatutSimple);
                AfficheException.Afficher(oExp);
            }

            return retour;
        }

        /// <summary>
        /// Initialiser détail lot.
        /// </summary>
        private void InitiliserDetailLot(DateTime? pDateArrivee, ReferenceTechnique pReferenceTechnique, int pUtilisateurOrigine, DateTime? pPeriode, NatureDocumentGedValeur pNature, WFDocumentSimple.StatutSimplifieValeur pStatut)
        {
            Utilisateur temp = null;

            // Creates every control, so each constructor has to call this method before it touches
            // a control.
            InitializeComponent();

            // With column generation off, the grid shows only colIdDocument, bound to the
            // IdDocument property, whatever type the list holds.
            dgvDetailLot.AutoGenerateColumns = false;

            if (pDateArrivee.HasValue)
            {
                tbxHeureArrivee.Text = pDateArrivee.Value.ToString();
            }
            else
            {
                tbxHeureArrivee.Enabled = lblDateHeureArrivee.Enabled = false;
            }

            // When the folder is found, its name and business reference fill the two boxes.
            // Modification later requires _dossier to be non-null.
            if (ServiceAlnorio.RecupererAvecRefTechnique(Environnement.InfoCabinet, pReferenceTechnique, out _dossier))
            {
                tbxDossier.Text = _dossier.Denomination;
                tbxReference.Text = _dossier.ReferenceMetier.Nom;
            }

            // A value of zero or less means there is no sending user, so the origin controls are
            // disabled instead of looked up.
            if (pUtilisateurOrigine <= 0)
            {
                tbxOrigine.Enabled = lblOrigine.Enabled = false;
            }
            else if (ServiceDroits.Recuperer(Environnement.InfoCabinet, pUtilisateurOrigine, out temp))
            {
                tbxOrigine.Text = temp.NomComplet;
            }

            if (pPeriode.HasValue)
            {
                // Only month and four-digit year are shown, for example "07/yyyy" form with a
                // leading zero; day and time are dropped. When there is no period the box stays
                // empty.
                tbxPeriode.Text = pPeriode.Value.ToString("MM/yyyy");
            }

            // The nature label comes from the shared GED dictionary keyed by nature, and the
            // status label from EnumOutil's text for the enum value.
            tbxNature.Text = GedOutil.DictionnaireNatureDocumentGed[pNature];
            tbxStatut.Text = EnumOutil.Chaine<WFDocumentSimple.StatutSimplifieValeur>(pStatut);
        }

        /// <summary>
        /// Handle the btnCloseDetailleLot_Click event.
        /// </summary>
        private void btnCloseDetailleLot_Click(object sender, EventArgs e)
        {
            // Cancel makes every Afficher overload report "no change".
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Handle the btnToutSelectionnerDetailLot_Click event.
        /// </summary>
        private void btnToutSelectionnerDetailLot_Click(object sender, EventArgs e)
        {
            // With FullRowSelect, this selects every row.
            dgvDetailLot.SelectAll();
        }

        /// <summary>
        /// Handle the btnToutDeSelectionnerDetailLot_Click event.
        /// </summary>
        private void btnToutDeSelectionnerDetailLot_Click(object sender, EventArgs e)
        {
            // Clears the selection row by row; the grid keeps its data.
            foreach (DataGridViewRow oLigne in dgvDetailLot.SelectedRows)
            {
                oLigne.Selected = false;
            }
        }

        /// <summary>
        /// Handle the btnModifierDetailLot_Click event.
        /// </summary>
        private void btnModifierDetailLot_Click(object sender, EventArgs e)
        {
            IWFDocument oDocument = null;
            List<string> listeIdDocuments = new List<string>();

            // Collects the IdDocument of each selected row whose bound item is an IWFDocument;
            // other rows are skipped.
            foreach (DataGridViewRow oLigne in dgvDetailLot.SelectedRows)
            {
                oDocument = oLigne.DataBoundItem as IWFDocument;
                if (oDocument != null)
                {
                    listeIdDocuments.Add(oDocument.IdDocument);
                }
            }

            // The warning in the else branch appears both when no row is selected and when no
            // folder was resolved at initialisation.
            if (listeIdDocuments.Count > 0 && _dossier != null)
            {
                // The three out parameters overwrite the stored nature, period and status whatever
                // the result. Only a true result sets OK, which closes this form and lets the
                // caller read them.
                if (ModifierWFDocument.Afficher(_dossier.ReferenceTechnique, listeIdDocuments, _avecStatut ? ModifierWFDocument.EcranValeur.Statut : ModifierWFDocument.EcranValeur.Aucun,
                    out _natureModifiee, out _periodeModifiee, out _statutModifiee))
                {
                    DialogResult = DialogResult.OK;
                }
            }
            else
            {
                MessageOutil.VALVIDEXAttention("Il faut sélectionner au moins une ligne pour avoir accès à la modification.");
            }
        }

        /// <summary>
        /// Handle the dgvDetailLot_DoubleClick event.
        /// </summary>
        private void dgvDetailLot_DoubleClick(object sender, EventArgs e)
        {
            // The flag is false only when the OCR constructor received no modification right; in
            // the other modes double-click always opens the modification.
            if (_autorisationModification)
            {
                btnModifierDetailLot_Click(sender, e);
            }
        }

        /// <summary>
        /// Synchronisation de la liste.
        /// </summary>
        private void timDetailLot_Tick(object sender, EventArgs e)
        {
            // In status mode and after a failed initial search _bindingListe is null, so the tick
            // does nothing.
            if (_bindingListe != null)
            {
                // An empty list stops the timer for good; later ticks never happen even if
                // documents arrive.
                if (_bindingListe.Count > 0)
                {
                    List<WFDocument> liste;
                    // The count before the refresh is kept to detect whether the list changed
                    // size.
                    int nbBindingList = _bindingListe.Count;
                    List<int> listeLignesSelectionne = new List<int>();

                    // Indexes of the selected rows, sorted ascending so the first entry is the
                    // lowest row.
                    foreach (DataGridViewRow oLigne in dgvDetailLot.SelectedRows)
                    {
                        listeLignesSelectionne.Add(oLigne.Index);
                    }
                    listeLignesSelectionne.Sort();

                    liste = null;
                    bool rechercheOk = ServiceWorkflow.RechercheDocumentEnAttenteOcr(Environnement.InfoCabinet, _lotAttenteOcr, out liste);

                    // Rebinds only when the new count differs. A list with the same count but
                    // other documents is not picked up. Clearing DataSource first detaches the old
                    // list before the new one is attached.
                    if (rechercheOk && liste != null && liste.Count != _bindingListe.Count)
                    {
                        dgvDetailLot.DataSource = null;
                        _bindingListe = new VALVIDEXBindingList<WFDocument>(liste);
                        dgvDetailLot.DataSource = _bindingListe;
                        dgvDetailLot.Refresh();
                    }

                    // Selection is restored only after an actual resize of the list, and only if
                    // something was selected.
                    if (_bindingListe.Count > 0 && nbBindingList != _bindingListe.Count && listeLignesSelectionne.Count > 0)
                    {
                        if (listeLignesSelectionne[0] == 0)
                        {
                            // List.Remove removes by value, here the entry equal to Count - 1 if
                            // present; no row is reselected in this branch.
                            listeLignesSelectionne.Remove(listeLignesSelectionne.Count - 1);
                        }
                        else
                        {
                            for (int i = 0; i < listeLignesSelectionne.Count; i++)
                            {
                                // Moves every stored index up one row, for example a selection {2,
                                // 5} becomes {1, 4}.
                                listeLignesSelectionne[i] = listeLignesSelectionne[i] - 1;
                            }

                            foreach (int val in listeLignesSelectionne)
                            {
                                // Indexes past the new row count are skipped, for example index 4
                                // when only 3 rows remain.
                                if (val < dgvDetailLot.Rows.Count)
                                {
                                    dgvDetailLot.Rows[val].Selected = true;
                                }
                            }

                            if (listeLignesSelectionne[0] != 0)
                            {
                                // Row 0 is unselected because it is not among the restored
                                // indexes, the list being sorted with a lowest value other than 0.
                                dgvDetailLot.Rows[0].Selected = false;
                            }
                        }
                    }
                }
                else
                {
                    timDetailLot.Stop();
                }
            }
        }

        /// <summary>
        /// Libère les ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes the timer created with it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialisation des composants du formulaire.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle styleEntetes = new DataGridViewCellStyle();
            this.dgvDetailLot = new VALVIDEXDataGridView();
            this.colIdDocument = new DataGridViewTextBoxColumn();
            this.tbxReference = new VALVIDEXTextBox();
            this.tbxOrigine = new VALVIDEXTextBox();
            this.tbxPeriode = new VALVIDEXTextBox();
            this.tbxNature = new VALVIDEXTextBox();
            this.lblIdDossier = new VALVIDEXLabel();
            this.lblOrigine = new VALVIDEXLabel();
            this.lblPeriode = new VALVIDEXLabel();
            this.lblNature = new VALVIDEXLabel();
            this.btnCloseDetailleLot = new VALVIDEXButton();
            this.btnToutSelectionnerDetailLot = new VALVIDEXButton();
            this.btnModifierDetailLot = new VALVIDEXButton();
            this.btnToutDeSelectionnerDetailLot = new VALVIDEXButton();
            this.lblReference = new VALVIDEXLabel();
            this.tbxDossier = new VALVIDEXTextBox();
            this.lblDateHeureArrivee = new VALVIDEXLabel();
            this.tbxHeureArrivee = new VALVIDEXTextBox();
            this.valvidexLabel2 = new VALVIDEXLabel();
            this.tbxStatut = new VALVIDEXTextBox();
            this.timDetailLot = new Timer(this.components);
            ((ISupportInitialize)(this.dgvDetailLot)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvDetailLot
            // 
            this.dgvDetailLot.AllowUserToAddRows = false;
            this.dgvDetailLot.AllowUserToDeleteRows = false;
            this.dgvDetailLot.AllowUserToResizeColumns = false;
            this.dgvDetailLot.AllowUserToResizeRows = false;
            this.dgvDetailLot.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            styleEntetes.Alignment = DataGridViewContentAlignment.MiddleCenter;
            styleEntetes.BackColor = SystemColors.Control;
            styleEntetes.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            styleEntetes.ForeColor = SystemColors.WindowText;
            styleEntetes.SelectionBackColor = SystemColors.Highlight;
            styleEntetes.SelectionForeColor = SystemColors.HighlightText;
            styleEntetes.WrapMode = DataGridViewTriState.True;
            this.dgvDetailLot.ColumnHeadersDefaultCellStyle = styleEntetes;
            this.dgvDetailLot.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDetailLot.Columns.AddRange(new DataGridViewColumn[] { this.colIdDocument });
            this.dgvDetailLot.Location = new Point(349, 8);
            this.dgvDetailLot.Name = "dgvDetailLot";
            this.dgvDetailLot.RowHeadersVisible = false;
            this.dgvDetailLot.RowTemplate.ReadOnly = true;
            this.dgvDetailLot.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvDetailLot.Size = new Size(200, 431);
            this.dgvDetailLot.TabIndex = 4;
            this.dgvDetailLot.DoubleClick += new EventHandler(this.dgvDetailLot_DoubleClick);
            // 
            // colIdDocument
            // 
            this.colIdDocument.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colIdDocument.DataPropertyName = "IdDocument";
            this.colIdDocument.HeaderText = "Identifiant du document";
            this.colIdDocument.Name = "colIdDocument";
            this.colIdDocument.ReadOnly = true;
            // 
            // tbxReference
            // 
            this.tbxReference.BackColor = SystemColors.ButtonFace;
            this.tbxReference.ForeColor = SystemColors.WindowText;
            this.tbxReference.Location = new Point(134, 68);
            this.tbxReference.Name = "tbxReference";
            this.tbxReference.ReadOnly = true;
            this.tbxReference.Size = new Size(200, 20);
            this.tbxReference.TabIndex = 0;
            this.tbxReference.TabStop = false;
            // 
            // tbxOrigine
            // 
            this.tbxOrigine.BackColor = SystemColors.ButtonFace;
            this.tbxOrigine.ForeColor = SystemColors.WindowText;
            this.tbxOrigine.Location = new Point(134, 140);
            this.tbxOrigine.Name = "tbxOrigine";
            this.tbxOrigine.ReadOnly = true;
            this.tbxOrigine.Size = new Size(200, 20);
            this.tbxOrigine.TabIndex = 1;
            this.tbxOrigine.TabStop = false;
            // 
            // tbxPeriode
            // 
            this.tbxPeriode.BackColor = SystemColors.ButtonFace;
            this.tbxPeriode.ForeColor = SystemColors.WindowText;
            this.tbxPeriode.Location = new Point(134, 176);
            this.tbxPeriode.Name = "tbxPeriode";
            this.tbxPeriode.ReadOnly = true;
            this.tbxPeriode.Size = new Size(200, 20);
            this.tbxPeriode.TabIndex = 2;
            this.tbxPeriode.TabStop = false;
            // 
            // tbxNature
            // 
            this.tbxNature.BackColor = SystemColors.ButtonFace;
            this.tbxNature.ForeColor = SystemColors.WindowText;
            this.tbxNature.Location = new Point(134, 212);
            this.tbxNature.Name = "tbxNature";
            this.tbxNature.ReadOnly = true;
            this.tbxNature.Size = new Size(200, 20);
            this.tbxNature.TabIndex = 3;
            this.tbxNature.TabStop = false;
            // 
            // lblIdDossier
            // 
            this.lblIdDossier.AutoSize = true;
            this.lblIdDossier.Location = new Point(29, 71);
            this.lblIdDossier.Name = "lblIdDossier";
            this.lblIdDossier.Size = new Size(99, 13);
            this.lblIdDossier.TabIndex = 9;
            this.lblIdDossier.Text = "Référence dossier :";
            this.lblIdDossier.TextAlign = ContentAlignment.TopRight;
            // 
            // lblOrigine
            // 
            this.lblOrigine.AutoSize = true;
            this.lblOrigine.Location = new Point(56, 143);
            this.lblOrigine.Name = "lblOrigine";
            this.lblOrigine.Size = new Size(72, 13);
            this.lblOrigine.TabIndex = 9;
            this.lblOrigine.Text = "Envoyés par :";
            this.lblOrigine.TextAlign = ContentAlignment.TopRight;
            // 
            // lblPeriode
            // 
            this.lblPeriode.AutoSize = true;
            this.lblPeriode.Location = new Point(79, 179);
            this.lblPeriode.Name = "lblPeriode";
            this.lblPeriode.Size = new Size(49, 13);
            this.lblPeriode.TabIndex = 9;
            this.lblPeriode.Text = "Période :";
            this.lblPeriode.TextAlign = ContentAlignment.TopRight;
            // 
            // lblNature
            // 
            this.lblNature.AutoSize = true;
            this.lblNature.Location = new Point(83, 215);
            this.lblNature.Name = "lblNature";
            this.lblNature.Size = new Size(45, 13);
            this.lblNature.TabIndex = 9;
            this.lblNature.Text = "Nature :";
            this.lblNature.TextAlign = ContentAlignment.TopRight;
            // 
            // btnCloseDetailleLot
            // 
            this.btnCloseDetailleLot.Action = ImagesActions.TypeActionValeur.Fermer;
            this.btnCloseDetailleLot.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnCloseDetailleLot.DialogResult = DialogResult.Cancel;
            this.btnCloseDetailleLot.ImageIndex = 21;
            this.btnCloseDetailleLot.Location = new Point(474, 445);
            this.btnCloseDetailleLot.Name = "btnCloseDetailleLot";
            this.btnCloseDetailleLot.Size = new Size(75, 23);
            this.btnCloseDetailleLot.TabIndex = 8;
            this.btnCloseDetailleLot.Text = "&Fermer";
            this.btnCloseDetailleLot.UseVisualStyleBackColor = true;
            this.btnCloseDetailleLot.Click += new EventHandler(this.btnCloseDetailleLot_Click);
            // 
            // btnToutSelectionnerDetailLot
            // 
            this.btnToutSelectionnerDetailLot.Action = ImagesActions.TypeActionValeur.ToutSelectionner;
            this.btnToutSelectionnerDetailLot.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnToutSelectionnerDetailLot.ImageIndex = 48;
            this.btnToutSelectionnerDetailLot.Location = new Point(7, 445);
            this.btnToutSelectionnerDetailLot.Name = "btnToutSelectionnerDetailLot";
            this.btnToutSelectionnerDetailLot.Size = new Size(142, 23);
            this.btnToutSelectionnerDetailLot.TabIndex = 5;
            this.btnToutSelectionnerDetailLot.Text = "Tout &sélectionner";
            this.btnToutSelectionnerDetailLot.UseVisualStyleBackColor = true;
            this.btnToutSelectionnerDetailLot.Click += new EventHandler(this.btnToutSelectionnerDetailLot_Click);
            // 
            // btnModifierDetailLot
            // 
            this.btnModifierDetailLot.Action = ImagesActions.TypeActionValeur.Modifier;
            this.btnModifierDetailLot.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnModifierDetailLot.ImageIndex = 29;
            this.btnModifierDetailLot.Location = new Point(349, 445);
            this.btnModifierDetailLot.Name = "btnModifierDetailLot";
            this.btnModifierDetailLot.Size = new Size(75, 23);
            this.btnModifierDetailLot.TabIndex = 7;
            this.btnModifierDetailLot.Text = "&Modifier";
            this.btnModifierDetailLot.UseVisualStyleBackColor = true;
            this.btnModifierDetailLot.Click += new EventHandler(this.btnModifierDetailLot_Click);
            // 
            // btnToutDeSelectionnerDetailLot
            // 
            this.btnToutDeSelectionnerDetailLot.Action = ImagesActions.TypeActionValeur.ToutDeselectionner;
            this.btnToutDeSelectionnerDetailLot.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnToutDeSelectionnerDetailLot.ImageIndex = 47;
            this.btnToutDeSelectionnerDetailLot.Location = new Point(181, 445);
            this.btnToutDeSelectionnerDetailLot.Name = "btnToutDeSelectionnerDetailLot";
            this.btnToutDeSelectionnerDetailLot.Size = new Size(142, 23);
            this.btnToutDeSelectionnerDetailLot.TabIndex = 6;
            this.btnToutDeSelectionnerDetailLot.Text = "Tout &désélectionner";
            this.btnToutDeSelectionnerDetailLot.UseVisualStyleBackColor = true;
            this.btnToutDeSelectionnerDetailLot.Click += new EventHandler(this.btnToutDeSelectionnerDetailLot_Click);
            // 
            // lblReference
            // 
            this.lblReference.AutoSize = true;
            this.lblReference.Location = new Point(42, 107);
            this.lblReference.Name = "lblReference";
            this.lblReference.Size = new Size(86, 13);
            this.lblReference.TabIndex = 11;
            this.lblReference.Text = "Nom du dossier :";
            this.lblReference.TextAlign = ContentAlignment.TopRight;
            // 
            // tbxDossier
            // 
            this.tbxDossier.BackColor = SystemColors.ButtonFace;
            this.tbxDossier.ForeColor = SystemColors.WindowText;
            this.tbxDossier.Location = new Point(134, 104);
            this.tbxDossier.Name = "tbxDossier";
            this.tbxDossier.ReadOnly = true;
            this.tbxDossier.Size = new Size(200, 20);
            this.tbxDossier.TabIndex = 10;
            this.tbxDossier.TabStop = false;
            // 
            // lblDateHeureArrivee
            // 
            this.lblDateHeureArrivee.AutoSize = true;
            this.lblDateHeureArrivee.Location = new Point(5, 36);
            this.lblDateHeureArrivee.Name = "lblDateHeureArrivee";
            this.lblDateHeureArrivee.Size = new Size(123, 13);
            this.lblDateHeureArrivee.TabIndex = 13;
            this.lblDateHeureArrivee.Text = "Date et Heure d'arrivée :";
            this.lblDateHeureArrivee.TextAlign = ContentAlignment.TopRight;
            // 
            // tbxHeureArrivee
            // 
            this.tbxHeureArrivee.BackColor = SystemColors.ButtonFace;
            this.tbxHeureArrivee.ForeColor = SystemColors.WindowText;
            this.tbxHeureArrivee.Location = new Point(134, 33);
            this.tbxHeureArrivee.Name = "tbxHeureArrivee";
            this.tbxHeureArrivee.ReadOnly = true;
            this.tbxHeureArrivee.Size = new Size(200, 20);
            this.tbxHeureArrivee.TabIndex = 12;
            this.tbxHeureArrivee.TabStop = false;
            // 
            // valvidexLabel2
            // 
            this.valvidexLabel2.AutoSize = true;
            this.valvidexLabel2.Location = new Point(12, 251);
            this.valvidexLabel2.Name = "valvidexLabel2";
            this.valvidexLabel2.Size = new Size(116, 13);
            this.valvidexLabel2.TabIndex = 15;
            this.valvidexLabel2.Text = "Statut des documents :";
            this.valvidexLabel2.TextAlign = ContentAlignment.TopRight;
            // 
            // tbxStatut
            // 
            this.tbxStatut.BackColor = SystemColors.ButtonFace;
            this.tbxStatut.ForeColor = SystemColors.WindowText;
            this.tbxStatut.Location = new Point(134, 248);
            this.tbxStatut.Name = "tbxStatut";
            this.tbxStatut.ReadOnly = true;
            this.tbxStatut.Size = new Size(200, 20);
            this.tbxStatut.TabIndex = 14;
            this.tbxStatut.TabStop = false;
            // 
            // timDetailLot
            // 
            this.timDetailLot.Interval = 3000;
            this.timDetailLot.Tick += new EventHandler(this.timDetailLot_Tick);
            // 
            // DetailLot
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(584, 480);
            this.Controls.Add(this.valvidexLabel2);
            this.Controls.Add(this.tbxStatut);
            this.Controls.Add(this.lblDateHeureArrivee);
            this.Controls.Add(this.tbxHeureArrivee);
            this.Controls.Add(this.lblReference);
            this.Controls.Add(this.tbxDossier);
            this.Controls.Add(this.btnToutDeSelectionnerDetailLot);
            this.Controls.Add(this.btnModifierDetailLot);
            this.Controls.Add(this.btnToutSelectionnerDetailLot);
            this.Controls.Add(this.btnCloseDetailleLot);
            this.Controls.Add(this.lblNature);
            this.Controls.Add(this.lblPeriode);
            this.Controls.Add(this.lblOrigine);
            this.Controls.Add(this.lblIdDossier);
            this.Controls.Add(this.tbxNature);
            this.Controls.Add(this.tbxPeriode);
            this.Controls.Add(this.tbxOrigine);
            this.Controls.Add(this.tbxReference);
            this.Controls.Add(this.dgvDetailLot);
            this.MaximumSize = new Size(600, 1024);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(600, 516);
            this.Name = "DetailLot";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Détail du lot";
            ((ISupportInitialize)(this.dgvDetailLot)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
