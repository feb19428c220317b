/*
 * Shows, in a modal dialog, the lots of documents that have the status chosen in a combo box,
 * together with their document total. A change of status, the Rafraîchir button, or a change
 * reported by the detail dialog runs InitialiseDocuments. It fetches the lots through the workflow
 * contract and turns each lot's origin and technical reference into display names, using caches
 * kept for the dialog's life. It then sorts the resulting InformationLot rows and binds them to
 * the grid. The three service contracts are created lazily and shared by every reload, and
 * PlacerTotal realigns the footer whenever the layout changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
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
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Workflow;
using VALVIDEX.Global.Ihm;

namespace VALVIDEX.Workflow.Ihm
{
    /// <summary>
    /// All state lives in instance fields, and Afficher builds a new instance each time, so caches
    /// and contracts start fresh on every opening.
    /// </summary>
    public class ListeDocumentDematerialises : VALVIDEXForm
    {
        #region Propriétés
        /// <summary>
        /// Null until the first load fills it; after that, each lot whose reference name is not yet
        /// cached is searched in this list.
        /// </summary>
        private List<Dossier> _listeReferences = null;
        /// <summary>
        /// Null until the first load fills it; searched by Identifiant before the rights contract
        /// is asked for a single user.
        /// </summary>
        private List<Utilisateur> _listeUtilisateurs = null;
        /// <summary>
        /// Held as the base contract type; only the matching property writes it, and it casts the
        /// value back on every read.
        /// </summary>
        private IMetierContratBase _metierProviderWorkflow;
        private IMetierContratBase _metierProviderDroit;
        private IMetierContratBase _metierProviderAlnorio;
        /// <summary>
        /// Replaced by each RechercherLots call; it feeds both the rows and the total, so both
        /// always describe the same fetch.
        /// </summary>
        private List<Lot> _listLot;
        /// <summary>
        /// Backs the status combo; its Statut values are what InitialiseDocuments casts from
        /// SelectedValue.
        /// </summary>
        private List<BindingStatut> _listeDesStatuts;
        /// <summary>
        /// Rebuilt from scratch on each load and assigned as the grid's DataSource.
        /// </summary>
        private VALVIDEXBindingList<InformationLot> _bindingListeLot;
        /// <summary>
        /// Scratch value used only inside the row-building loop.
        /// </summary>
        private Dossier _dossier;
        /// <summary>
        /// Maps a lot's Origine to a user's full name, or to "* Inconnu *" when no user is found;
        /// entries are never removed.
        /// </summary>
        private Dictionary<int, string> _dictionnaireOrigines;
        /// <summary>
        /// Maps ReferenceTechnique.Nom to the client file's Denomination, or to "* Inconnu *";
        /// entries are never removed.
        /// </summary>
        private Dictionary<string, string> _dictionnaireIdDossier;
        private IContainer components;
        private VALVIDEXPanel pnlChoix;
        private VALVIDEXComboBox cbxStatut;
        private VALVIDEXLabel lblChoix;
        private VALVIDEXPanel valvidexPanel1;
        private VALVIDEXButton btnCloseListDocDemat;
        private VALVIDEXButton btnRafraîchirListeDocDemat;
        private VALVIDEXLabel LblTotaDocAttOcr;
        private VALVIDEXButton btnDetailListeDocDemat;
        private VALVIDEXTextBox tbxTotalDemat;
        private DataGridViewTextBoxColumn referenceDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn dossierDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn acquisParDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn periodeDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn natureDocumentDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn nombreDocumentDataGridViewTextBoxColumn;
        private DataGridViewCheckBoxColumn retourOCRDataGridViewCheckBoxColumn;
        private VALVIDEXDataGridView dgvListDocDemat;
        private BindingSource informationLotBindingSource;
        private VALVIDEXTextBox tbxRechercheReference;

        /// <summary>
        /// The contract is created on first use and kept for the life of the dialog.
        /// </summary>
        private IWorkflowMetierContrat ServiceMetierWorkflow
        {
            get
            {
                if (_metierProviderWorkflow == null)
                {
                    _metierProviderWorkflow = MetierFabrique.CreerContrat<IWorkflowMetierContrat>();
                }
                // The cast holds because only CreerContrat<IWorkflowMetierContrat> ever assigns
                // this field.
                return (IWorkflowMetierContrat)_metierProviderWorkflow;
            }
        }
        /// <summary>
        /// Same lazy pattern as ServiceMetierWorkflow, for the rights contract that supplies user
        /// lists and single users.
        /// </summary>
        private IDroitsMetierContrat ServiceMetierDroits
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
        /// Same lazy pattern, for the contract that supplies the client file list.
        /// </summary>
        private IAlnorioMetierContrat ServiceMetierAlnorio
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
        #endregion

        #region Méthodes
        /// <summary>
        /// Private, so the dialog is only opened through Afficher.
        /// </summary>
        private ListeDocumentDematerialises()
        {
            // Runs first because the steps below use the grid and the combo it creates.
            InitializeComponent();

            _dictionnaireOrigines = new Dictionary<int, string>();
            _dictionnaireIdDossier = new Dictionary<string, string>();

            // Only the designer columns appear when DataSource is replaced by the binding list.
            dgvListDocDemat.AutoGenerateColumns = false;

            // Only these four statuses can be chosen; each key with its text becomes one
            // BindingStatut entry.
            Dictionary<WFDocumentSimple.StatutSimplifieValeur, string> dictionnaire = 
                EnumOutil.DictionnaireChaines<WFDocumentSimple.StatutSimplifieValeur>(
                    WFDocumentSimple.StatutSimplifieValeur.EnAttenteOCR,
                    WFDocumentSimple.StatutSimplifieValeur.DocumentEnAttenteValidation,
                    WFDocumentSimple.StatutSimplifieValeur.Valide,
                    WFDocumentSimple.StatutSimplifieValeur.DocumentRejete);
            _listeDesStatuts = new List<BindingStatut>();
            foreach (KeyValuePair<WFDocumentSimple.StatutSimplifieValeur, string> valeur in dictionnaire)
            {
                _listeDesStatuts.Add(new BindingStatut(valeur.Key, valeur.Value));
            }

            cbxStatut.ValueMember = "Statut";
            cbxStatut.DisplayMember = "Texte";
            // ValueMember and DisplayMember are set before DataSource because assigning DataSource
            // raises SelectedValueChanged, which runs the first load; at that point SelectedValue
            // must already be the Statut for the cast in InitialiseDocuments.
            cbxStatut.DataSource = _listeDesStatuts;
        }

        /// <summary>
        /// Shows the list modally and disposes it on close; any error is logged and shown rather
        /// than propagated.
        /// </summary>
        public static void Afficher()
        {
            try
            {
                using (ListeDocumentDematerialises form = new ListeDocumentDematerialises())
                {
                    form.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ListeDocumentDematerialises.Afficher()");
                AfficheException.Afficher(ex);
            }
        }

        /// <summary>
        /// Adds NombreDocuments over all the given lots and writes the sum to the read-only total
        /// box; for example, lots of 3, 5 and 0 documents show "8".
        /// </summary>
        private void SommeDocuments(List<Lot> pList)
        {
            int nombre = 0;
            foreach (Lot lot in pList)
            {
                nombre += lot.NombreDocuments;
            }
            tbxTotalDemat.Text = nombre.ToString();
        }

        /// <summary>
        /// Reloads the grid for the selected status: fetch lots, resolve names, sort, bind,
        /// reselect the former lot, then update the total and the Detail button. The combo change,
        /// the refresh button and the detail dialog all call it, and errors are logged and shown
        /// instead of propagating.
        /// </summary>
        private void InitialiseDocuments()
        {
            // With no status selected the cast of SelectedValue cannot run, so nothing is loaded.
            if (cbxStatut.SelectedIndex != -1)
            {
                try
                {
                    Utilisateur utilisateur;

                    //Recherche de la documents
                    bool recentrer = false;
                    int idSelect = 0;
                    // recentrer is assigned inside the condition and records whether a row was
                    // selected before the reload.
                    if (recentrer = (dgvListDocDemat.SelectedRows.Count > 0))
                    {
                        // The selected lot is remembered by its hash code, so after the reload it
                        // is found again only if a freshly fetched Lot for the same batch returns
                        // the same GetHashCode value; if none matches, no row is reselected.
                        idSelect = ((InformationLot)dgvListDocDemat.SelectedRows[0].DataBoundItem).LotEnCours.GetHashCode();
                    }

                    // The lots come back for the current office and the chosen status; the out
                    // argument replaces _listLot before any row is built.
                    ServiceMetierWorkflow.RechercherLots(Global.Ihm.Environnement.InfoCabinet,
                        (WFDocumentSimple.StatutSimplifieValeur)cbxStatut.SelectedValue,
                        out _listLot);

                    List<InformationLot> _infosLot = new List<InformationLot>();

                    // Client files and internal users are fetched once per dialog; later refreshes
                    // reuse them.
                    if (_listeReferences == null)
                    {
                        ServiceMetierAlnorio.RecupererListeDesDossiers(Global.Ihm.Environnement.InfoCabinet,
                            Global.Ihm.Environnement.UtilisateurCourant,
                            out _listeReferences);
                    }

                    if (_listeUtilisateurs == null)
                    {
                        ServiceMetierDroits.ListeDesUtilisateursInternes(Global.Ihm.Environnement.InfoCabinet, false, out _listeUtilisateurs);
                    }

                    foreach (Lot Lot in _listLot)
                    {
                        // Reset for each lot so a client file from the previous lot is never kept.
                        _dossier = null;

                        // The name caches live as long as the dialog, so an origin resolves at
                        // most once, and an unknown one is cached as "* Inconnu *" so later
                        // reloads don't query it again.
                        if (!_dictionnaireOrigines.ContainsKey(Lot.Origine))
                        {
                            // The internal user list is tried first, and the rights contract is
                            // asked for this one user only when the list has no match. ContainsKey
                            // above means each Add here cannot meet a duplicate key.
                            utilisateur = _listeUtilisateurs.Find(delegate(Utilisateur u) { return (u.Identifiant == Lot.Origine); });
                            if (utilisateur != null)
                            {
                                _dictionnaireOrigines.Add(Lot.Origine, utilisateur.NomComplet);
                            }
                            else
                            {
                                if (ServiceMetierDroits.Recuperer(Global.Ihm.Environnement.InfoCabinet, Lot.Origine, out utilisateur))
                                    _dictionnaireOrigines.Add(Lot.Origine, utilisateur.NomComplet);
                                else
                                    _dictionnaireOrigines.Add(Lot.Origine, "* Inconnu *");
                            }
                        }
                        // The cache is keyed by ReferenceTechnique.Nom, but the lookup matches on
                        // ReferenceTechnique.Equals.
                        if (!_dictionnaireIdDossier.ContainsKey(Lot.ReferenceTechnique.Nom))
                        {
                            _dossier = _listeReferences.Find(delegate(Dossier d) { return Lot.ReferenceTechnique.Equals(d.ReferenceTechnique); });
                            if (_dossier != null)
                                _dictionnaireIdDossier.Add(Lot.ReferenceTechnique.Nom, _dossier.Denomination);
                            else
                                _dictionnaireIdDossier.Add(Lot.ReferenceTechnique.Nom, "* Inconnu *");
                        }
                        // Every branch above ensures both dictionaries hold this lot's keys, so
                        // these indexers always find an entry.
                        _infosLot.Add(new InformationLot(Lot, _dictionnaireOrigines[Lot.Origine], _dictionnaireIdDossier[Lot.ReferenceTechnique.Nom]));
                    }
                    // Relies on InformationLot's own ordering.
                    _infosLot.Sort();

                    // Affichage dans le DataGrid
                    _bindingListeLot = new VALVIDEXBindingList<InformationLot>(_infosLot);
                    dgvListDocDemat.DataSource = _bindingListeLot;

                    if (recentrer)
                    {
                        // Scans from the last row upward and stops at the first match, so if two
                        // rows share a hash code, the lower one is selected.
                        for (int i = dgvListDocDemat.RowCount - 1; i >= 0; i--)
                        {
                            if (idSelect == ((InformationLot)dgvListDocDemat.Rows[i].DataBoundItem).LotEnCours.GetHashCode())
                            {
                                dgvListDocDemat.SelectRow(i);
                                break;
                            }
                        }
                    }
                    // The total covers every lot returned for the status, not only the rows
                    // matched by the reference search; an empty result shows "0".
                    SommeDocuments(_listLot);
                    // Without lots there is no row to open.
                    btnDetailListeDocDemat.Enabled = (_listLot.Count != 0);
                }
                catch (Exception ex)
                {
                    Loggers.Default.Error(ex, "ListeDocumentDematerialises.InitialiseDocuments()");
                    AfficheException.Afficher(ex);
                }
            }
        }
        #endregion

        #region Events Handlers
        /// <summary>
        /// Opens the selected row's lot in DetailLot; a true result triggers a reload so the grid
        /// shows its new state.
        /// </summary>
        private void btnDetailListeDocDemat_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so this only skips the call when no row is selected.
            if (dgvListDocDemat.SelectedRows.Count != 1)
                return;

            // Rafraichit la liste si anomalie ajoutée ou confirmation de lot
            if (DetailLot.Afficher((dgvListDocDemat.SelectedRows[0].DataBoundItem as InformationLot).LotEnCours))
                InitialiseDocuments();
        }

        private void btnCloseListDocDemat_Click(object sender, EventArgs e)
        {
            // Closing ends ShowDialog in Afficher, whose using block then disposes the form.
            Close();
        }

        private void btnRafraîchirListeDocDemat_Click(object sender, EventArgs e)
        {
            int selection = 0;
            if (dgvListDocDemat.RowCount != 0)
            {
                // Assumes a selected row whenever the grid has rows. The selection is put back by
                // row index after the reload, overriding the lot-based reselection done inside
                // InitialiseDocuments.
                selection = dgvListDocDemat.SelectedRows[0].Index;
                InitialiseDocuments();
                dgvListDocDemat.SelectRow(selection);
            }
            else
                InitialiseDocuments();
        }

        private void cbxStatut_SelectedValueChanged(object sender, EventArgs e)
        {
            // Every status change reloads from the service, while the user, file and name caches
            // are kept.
            InitialiseDocuments();
        }

        private void tbxRechercheReference_TextChanged(object sender, EventArgs e)
        {
            // The typed text is uppercased and matched as a prefix of ReferenceMetier.
            dgvListDocDemat.Recherche<InformationLot>("ReferenceMetier",
                tbxRechercheReference.Text.ToUpper(),
                StringSearchModeValeur.StartsWith, true);
        }

        private void PlacerTotal()
        {
            // Row headers are hidden, so the sum of the first five column widths is the left edge
            // of the document-count column, putting the total under it. For example, with the fill
            // column at 243: 139 + 243 + 150 + 100 + 138 = 770.
            tbxTotalDemat.Left =
                dgvListDocDemat.Columns[0].Width +
                dgvListDocDemat.Columns[1].Width +
                dgvListDocDemat.Columns[2].Width +
                dgvListDocDemat.Columns[3].Width +
                dgvListDocDemat.Columns[4].Width;
            // Keeps the Total label 40 pixels left of the box; with the box at 770 the label
            // starts at 730 and, at 31 wide, ends 9 pixels before it.
            LblTotaDocAttOcr.Left = tbxTotalDemat.Left - 40;

            // Keeps the search box as wide as the reference column it filters.
            tbxRechercheReference.Width = dgvListDocDemat.Columns[0].Width;
        }

        /// <summary>
        /// Resizing changes the Dossier fill column's width, which shifts the document-count
        /// column, so the footer is realigned.
        /// </summary>
        private void ListeDocumentDematerialises_Resize(object sender, EventArgs e)
        {
            PlacerTotal();
        }

        /// <summary>
        /// Also run on Shown because the Dossier column fills the remaining width, which is only
        /// known once the form is laid out.
        /// </summary>
        private void ListeDocumentDematerialises_Shown(object sender, EventArgs e)
        {
            PlacerTotal();
        }
        #endregion

        #region DataGridView Events Handlers
        private void dgvListDocDemat_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The cell in e is ignored: the selected row is opened through the Detail button's
            // logic, including its selection check.
            btnDetailListeDocDemat_Click(sender, e);
        }

        private void dgvListDocDemat_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Compared by column reference, so the check does not depend on column order.
            if (dgvListDocDemat.Columns[e.ColumnIndex] == periodeDataGridViewTextBoxColumn)
            {
                // Only the month and year of the period are shown; a null value is left blank.
                if (e.Value != null)
                    e.Value = ((DateTime)e.Value).ToString("MM/yyyy");
            }
        }
        #endregion

        #region Classes
        /// <summary>
        /// Binding reads properties, not fields; the names Statut and Texte must match the
        /// ValueMember and DisplayMember strings.
        /// </summary>
        private class BindingStatut
        {
            private WFDocumentSimple.StatutSimplifieValeur _statut;
            private string _texte;

            public BindingStatut(WFDocumentSimple.StatutSimplifieValeur pStatut, string pTexte)
            {
                Statut = pStatut;
                Texte = pTexte;
            }

            public WFDocumentSimple.StatutSimplifieValeur Statut
            {
                get { return _statut; }
                set { _statut = value; }
            }

            public string Texte
            {
                get { return _texte; }
                set { _texte = value; }
            }
        }
        #endregion

        #region Designer
        /// <summary>
        /// components owns the BindingSource created with it in InitializeComponent; the base call
        /// disposes the child controls.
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
        /// Designer layout: the status bar docked on top, the footer with search box, total and
        /// buttons docked at the bottom, and the grid filling the rest. The grid is bound at first
        /// to an empty BindingSource typed on InformationLot, later replaced by
        /// InitialiseDocuments. The column widths set here are the ones PlacerTotal adds up.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
            this.pnlChoix = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
            this.lblChoix = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.cbxStatut = new VALVIDEX.Framework.Win.Composants.VALVIDEXComboBox();
            this.valvidexPanel1 = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
            this.tbxRechercheReference = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.btnCloseListDocDemat = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnRafraîchirListeDocDemat = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.LblTotaDocAttOcr = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.btnDetailListeDocDemat = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.tbxTotalDemat = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.dgvListDocDemat = new VALVIDEX.Framework.Win.Composants.VALVIDEXDataGridView();
            this.informationLotBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.referenceDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dossierDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.acquisParDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.periodeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.natureDocumentDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nombreDocumentDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.retourOCRDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.pnlChoix.SuspendLayout();
            this.valvidexPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvListDocDemat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.informationLotBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlChoix
            // 
            this.pnlChoix.BackColor = System.Drawing.SystemColors.Control;
            this.pnlChoix.Controls.Add(this.lblChoix);
            this.pnlChoix.Controls.Add(this.cbxStatut);
            this.pnlChoix.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlChoix.Location = new System.Drawing.Point(0, 0);
            this.pnlChoix.Name = "pnlChoix";
            this.pnlChoix.Size = new System.Drawing.Size(840, 31);
            this.pnlChoix.TabIndex = 5;
            // 
            // lblChoix
            // 
            this.lblChoix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblChoix.AutoSize = true;
            this.lblChoix.Location = new System.Drawing.Point(355, 6);
            this.lblChoix.Name = "lblChoix";
            this.lblChoix.Size = new System.Drawing.Size(213, 13);
            this.lblChoix.TabIndex = 5;
            this.lblChoix.Text = "Choix du statut des documents à visualiser :";
            // 
            // cbxStatut
            // 
            this.cbxStatut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxStatut.BackColor = System.Drawing.SystemColors.Window;
            this.cbxStatut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxStatut.FormattingEnabled = true;
            this.cbxStatut.Location = new System.Drawing.Point(576, 3);
            this.cbxStatut.Name = "cbxStatut";
            this.cbxStatut.Size = new System.Drawing.Size(261, 21);
            this.cbxStatut.TabIndex = 4;
            this.cbxStatut.SelectedValueChanged += new System.EventHandler(this.cbxStatut_SelectedValueChanged);
            // 
            // valvidexPanel1
            // 
            this.valvidexPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.valvidexPanel1.Controls.Add(this.tbxRechercheReference);
            this.valvidexPanel1.Controls.Add(this.btnCloseListDocDemat);
            this.valvidexPanel1.Controls.Add(this.btnRafraîchirListeDocDemat);
            this.valvidexPanel1.Controls.Add(this.LblTotaDocAttOcr);
            this.valvidexPanel1.Controls.Add(this.btnDetailListeDocDemat);
            this.valvidexPanel1.Controls.Add(this.tbxTotalDemat);
            this.valvidexPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.valvidexPanel1.Location = new System.Drawing.Point(0, 557);
            this.valvidexPanel1.Name = "valvidexPanel1";
            this.valvidexPanel1.Size = new System.Drawing.Size(840, 63);
            this.valvidexPanel1.TabIndex = 9;
            // 
            // tbxRechercheReference
            // 
            this.tbxRechercheReference.BackColor = System.Drawing.SystemColors.Window;
            this.tbxRechercheReference.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxRechercheReference.Location = new System.Drawing.Point(3, 6);
            this.tbxRechercheReference.Name = "tbxRechercheReference";
            this.tbxRechercheReference.Size = new System.Drawing.Size(100, 20);
            this.tbxRechercheReference.TabIndex = 22;
            this.tbxRechercheReference.TextChanged += new System.EventHandler(this.tbxRechercheReference_TextChanged);
            // 
            // btnCloseListDocDemat
            // 
            this.btnCloseListDocDemat.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Fermer;
            this.btnCloseListDocDemat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCloseListDocDemat.ImageIndex = 21;
            this.btnCloseListDocDemat.Location = new System.Drawing.Point(753, 36);
            this.btnCloseListDocDemat.Name = "btnCloseListDocDemat";
            this.btnCloseListDocDemat.Size = new System.Drawing.Size(75, 23);
            this.btnCloseListDocDemat.TabIndex = 19;
            this.btnCloseListDocDemat.Text = "&Fermer";
            this.btnCloseListDocDemat.UseVisualStyleBackColor = true;
            this.btnCloseListDocDemat.Click += new System.EventHandler(this.btnCloseListDocDemat_Click);
            // 
            // btnRafraîchirListeDocDemat
            // 
            this.btnRafraîchirListeDocDemat.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Rafraichir;
            this.btnRafraîchirListeDocDemat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRafraîchirListeDocDemat.ImageIndex = 36;
            this.btnRafraîchirListeDocDemat.Location = new System.Drawing.Point(571, 36);
            this.btnRafraîchirListeDocDemat.Name = "btnRafraîchirListeDocDemat";
            this.btnRafraîchirListeDocDemat.Size = new System.Drawing.Size(80, 23);
            this.btnRafraîchirListeDocDemat.TabIndex = 17;
            this.btnRafraîchirListeDocDemat.Text = "Rafraîchir";
            this.btnRafraîchirListeDocDemat.UseVisualStyleBackColor = true;
            this.btnRafraîchirListeDocDemat.Click += new System.EventHandler(this.btnRafraîchirListeDocDemat_Click);
            // 
            // LblTotaDocAttOcr
            // 
            this.LblTotaDocAttOcr.AutoSize = true;
            this.LblTotaDocAttOcr.Location = new System.Drawing.Point(635, 6);
            this.LblTotaDocAttOcr.Name = "LblTotaDocAttOcr";
            this.LblTotaDocAttOcr.Size = new System.Drawing.Size(31, 13);
            this.LblTotaDocAttOcr.TabIndex = 21;
            this.LblTotaDocAttOcr.Text = "Total";
            // 
            // btnDetailListeDocDemat
            // 
            this.btnDetailListeDocDemat.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Detail;
            this.btnDetailListeDocDemat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDetailListeDocDemat.ImageIndex = 14;
            this.btnDetailListeDocDemat.Location = new System.Drawing.Point(662, 36);
            this.btnDetailListeDocDemat.Name = "btnDetailListeDocDemat";
            this.btnDetailListeDocDemat.Size = new System.Drawing.Size(80, 23);
            this.btnDetailListeDocDemat.TabIndex = 18;
            this.btnDetailListeDocDemat.Text = "Détail";
            this.btnDetailListeDocDemat.UseVisualStyleBackColor = true;
            this.btnDetailListeDocDemat.Click += new System.EventHandler(this.btnDetailListeDocDemat_Click);
            // 
            // tbxTotalDemat
            // 
            this.tbxTotalDemat.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tbxTotalDemat.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxTotalDemat.Location = new System.Drawing.Point(675, 3);
            this.tbxTotalDemat.Name = "tbxTotalDemat";
            this.tbxTotalDemat.ReadOnly = true;
            this.tbxTotalDemat.Size = new System.Drawing.Size(66, 20);
            this.tbxTotalDemat.TabIndex = 20;
            this.tbxTotalDemat.TabStop = false;
            this.tbxTotalDemat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // dgvListDocDemat
            // 
            this.dgvListDocDemat.AllowUserToAddRows = false;
            this.dgvListDocDemat.AllowUserToDeleteRows = false;
            this.dgvListDocDemat.AllowUserToResizeRows = false;
            this.dgvListDocDemat.AutoGenerateColumns = false;
            this.dgvListDocDemat.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvListDocDemat.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
            this.dgvListDocDemat.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvListDocDemat.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.referenceDataGridViewTextBoxColumn,
            this.dossierDataGridViewTextBoxColumn,
            this.acquisParDataGridViewTextBoxColumn,
            this.periodeDataGridViewTextBoxColumn,
            this.natureDocumentDataGridViewTextBoxColumn,
            this.nombreDocumentDataGridViewTextBoxColumn,
            this.retourOCRDataGridViewCheckBoxColumn});
            this.dgvListDocDemat.DataSource = this.informationLotBindingSource;
            this.dgvListDocDemat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvListDocDemat.Location = new System.Drawing.Point(0, 31);
            this.dgvListDocDemat.MultiSelect = false;
            this.dgvListDocDemat.Name = "dgvListDocDemat";
            this.dgvListDocDemat.ReadOnly = true;
            this.dgvListDocDemat.RowHeadersVisible = false;
            this.dgvListDocDemat.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvListDocDemat.Size = new System.Drawing.Size(840, 526);
            this.dgvListDocDemat.StandardTab = true;
            this.dgvListDocDemat.TabIndex = 11;
            this.dgvListDocDemat.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvListDocDemat_CellDoubleClick);
            this.dgvListDocDemat.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvListDocDemat_CellFormatting);
            // 
            // informationLotBindingSource
            // 
            this.informationLotBindingSource.DataSource = typeof(VALVIDEX.Workflow.Ihm.InformationLot);
            // 
            // referenceDataGridViewTextBoxColumn
            // 
            this.referenceDataGridViewTextBoxColumn.DataPropertyName = "ReferenceMetier";
            this.referenceDataGridViewTextBoxColumn.HeaderText = "Référence";
            this.referenceDataGridViewTextBoxColumn.Name = "referenceDataGridViewTextBoxColumn";
            this.referenceDataGridViewTextBoxColumn.ReadOnly = true;
            this.referenceDataGridViewTextBoxColumn.Width = 139;
            // 
            // dossierDataGridViewTextBoxColumn
            // 
            this.dossierDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dossierDataGridViewTextBoxColumn.DataPropertyName = "Dossier";
            this.dossierDataGridViewTextBoxColumn.HeaderText = "Dossier";
            this.dossierDataGridViewTextBoxColumn.Name = "dossierDataGridViewTextBoxColumn";
            this.dossierDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // acquisParDataGridViewTextBoxColumn
            // 
            this.acquisParDataGridViewTextBoxColumn.DataPropertyName = "AcquisPar";
            this.acquisParDataGridViewTextBoxColumn.HeaderText = "Envoyé par";
            this.acquisParDataGridViewTextBoxColumn.Name = "acquisParDataGridViewTextBoxColumn";
            this.acquisParDataGridViewTextBoxColumn.ReadOnly = true;
            this.acquisParDataGridViewTextBoxColumn.Width = 150;
            // 
            // periodeDataGridViewTextBoxColumn
            // 
            this.periodeDataGridViewTextBoxColumn.DataPropertyName = "Periode";
            this.periodeDataGridViewTextBoxColumn.HeaderText = "Période";
            this.periodeDataGridViewTextBoxColumn.Name = "periodeDataGridViewTextBoxColumn";
            this.periodeDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // natureDocumentDataGridViewTextBoxColumn
            // 
            this.natureDocumentDataGridViewTextBoxColumn.DataPropertyName = "NatureDocument";
            this.natureDocumentDataGridViewTextBoxColumn.HeaderText = "Nature des documents";
            this.natureDocumentDataGridViewTextBoxColumn.Name = "natureDocumentDataGridViewTextBoxColumn";
            this.natureDocumentDataGridViewTextBoxColumn.ReadOnly = true;
            this.natureDocumentDataGridViewTextBoxColumn.Width = 138;
            // 
            // nombreDocumentDataGridViewTextBoxColumn
            // 
            this.nombreDocumentDataGridViewTextBoxColumn.DataPropertyName = "NombreDocument";
            this.nombreDocumentDataGridViewTextBoxColumn.HeaderText = "Nombre de documents";
            this.nombreDocumentDataGridViewTextBoxColumn.Name = "nombreDocumentDataGridViewTextBoxColumn";
            this.nombreDocumentDataGridViewTextBoxColumn.ReadOnly = true;
            this.nombreDocumentDataGridViewTextBoxColumn.Width = 70;
            // 
            // retourOCRDataGridViewCheckBoxColumn
            // 
            this.retourOCRDataGridViewCheckBoxColumn.DataPropertyName = "RetourOCR";
            this.retourOCRDataGridViewCheckBoxColumn.HeaderText = "Retour OCR";
            this.retourOCRDataGridViewCheckBoxColumn.Name = "retourOCRDataGridViewCheckBoxColumn";
            this.retourOCRDataGridViewCheckBoxColumn.ReadOnly = true;
            // 
            // ListeDocumentDematerialises
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(840, 620);
            this.Controls.Add(this.dgvListDocDemat);
            this.Controls.Add(this.valvidexPanel1);
            this.Controls.Add(this.pnlChoix);
            this.MaximumSize = new System.Drawing.Size(1280, 1020);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(840, 654);
            this.Name = "ListeDocumentDematerialises";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Liste des documents dématérialisés";
            this.Shown += new System.EventHandler(this.ListeDocumentDematerialises_Shown);
            this.Resize += new System.EventHandler(this.ListeDocumentDematerialises_Resize);
            this.pnlChoix.ResumeLayout(false);
            this.pnlChoix.PerformLayout();
            this.valvidexPanel1.ResumeLayout(false);
            this.valvidexPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvListDocDemat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.informationLotBindingSource)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
