/*
 * Shows a modal dialog that lists the external users of one technical reference and returns the
 * one the operator picks. The constructor loads the list from the rights service into a binding
 * list bound to the grid. Text boxes under the grid pass prefix searches to the grid, and a resize
 * realigns those boxes with the columns. Create, modify and delete act on the same list. The
 * delete handler and the deleted-users button reload the list from the service with the arguments
 * the constructor used. The select button stores the chosen row, and Afficher reads it after the
 * dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Global.Metier.Contrats.Droits;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Droits.Ihm
{
    /// <summary>
    /// Modal picker for the external users of one technical reference. It is opened only through
    /// Afficher, which returns the user the operator picked.
    /// </summary>
    public class SelectionUtilisateurExterne : VALVIDEXForm
    {
        private Utilisateur _utilisateur;
        /// <summary>
        /// Created once in the constructor and reused for every reload, the case-file count and the
        /// deletion.
        /// </summary>
        private IDroitsMetierContratBase _serviceDroits;
        /// <summary>
        /// Replaced by a new instance on every reload, so nothing should keep a reference to an
        /// earlier list; btnCreer_Click appends to whichever instance is current.
        /// </summary>
        private VALVIDEXBindingList<Utilisateur> _blUtilisateurs;
        /// <summary>
        /// Kept so that each reload queries the same reference the dialog was opened with.
        /// </summary>
        ReferenceTechnique _referenceTechnique;

        private System.ComponentModel.IContainer components = null;
        private VALVIDEXPanel pnlBoutons;
        private VALVIDEXDataGridView dgvUtilisateurs;
        private VALVIDEXButton btnAbandonner;
        private VALVIDEXButton btnSelectionner;
        private VALVIDEXPanel pnlRecherche;
        private VALVIDEXTextBox tbxRecherchePrenom;
        private VALVIDEXTextBox tbxRechercheNom;
        private VALVIDEXTextBox tbxRechercheLogin;
        private DataGridViewTextBoxColumn ColonneLogin;
        private DataGridViewTextBoxColumn ColonneNom;
        private DataGridViewTextBoxColumn ColonnePrenom;
        private VALVIDEXButton btnUtilisateursSupprimes;
        private VALVIDEXButton btnCreer;
        private VALVIDEXButton btnSupprimer;
        private VALVIDEXButton btnModifier;

        /// <summary>
        /// Stays null until the select handler assigns it, which is how Afficher tells a pick from
        /// an abandon.
        /// </summary>
        private Utilisateur UtilisateurCourant
        {
            get { return _utilisateur; }
        }

        /// <summary>
        /// The constructor is private, so the service queries here always run inside the try block
        /// in Afficher. If one throws, it is shown to the operator and Afficher returns null.
        /// </summary>
        private SelectionUtilisateurExterne(ReferenceTechnique pReferenceTechnique)
        {
            InitializeComponent();
            _referenceTechnique = pReferenceTechnique;
            _serviceDroits = MetierFabrique.CreerContrat<IDroitsMetierContrat>();

            List<Utilisateur> users;
            // The same arguments are used by the two reloads below; keep them in step so every
            // reload shows the same set of users.
            _serviceDroits.ListeDesUtilisateursExternes(Environnement.InfoCabinet,pReferenceTechnique, false, out users);
            // Must be turned off before DataSource is set, otherwise the grid would add a column
            // for each public property of Utilisateur besides the three designer columns bound by
            // DataPropertyName.
            dgvUtilisateurs.AutoGenerateColumns = false;
            _blUtilisateurs = new VALVIDEXBindingList<Utilisateur>(users);
            dgvUtilisateurs.DataSource = _blUtilisateurs;


        }

        /// <summary>
        /// Returns null when the dialog is abandoned or closed without using the select button, or
        /// when an exception occurs. UtilisateurCourant is read after ShowDialog returns but before
        /// the using block disposes the form.
        /// </summary>
        public static Utilisateur Afficher(ReferenceTechnique pReferenceTechnique)
        {
            Utilisateur retour = null;
            try
            {
                using (SelectionUtilisateurExterne f = new SelectionUtilisateurExterne(pReferenceTechnique))
                {
                    // The DialogResult is not checked; only UtilisateurCourant decides the return
                    // value.
                    f.ShowDialog();
                    retour = f.UtilisateurCourant;
                }
            }
            catch (Exception ex)
            {
                AfficheException.Afficher(ex);
            }
            return retour;
        }

        /// <summary>
        /// Places each search box under its column. The left edge starts after the row headers and
        /// grows only by the widths of visible columns. For example, with headers 41 wide and Login
        /// 100 wide, the Login box sits at 41 and the Nom box at 141.
        /// </summary>
        void ReplacerChampRecherche()
        {
            try
            {
                int width = dgvUtilisateurs.RowHeadersWidth;
                // Columns are walked in collection order, which here is the order the designer
                // added them: Login, Nom, Prenom.
                for (int i = 0; i < dgvUtilisateurs.ColumnCount; i++)
                {
                    DataGridViewColumn dc = dgvUtilisateurs.Columns[i];
                    TextBox tb = null;
                    if (dc == this.ColonneLogin)
                    {
                        tb = this.tbxRechercheLogin;
                    }
                    else if (dc == this.ColonneNom)
                    {
                        tb = this.tbxRechercheNom;
                    }
                    else if (dc == this.ColonnePrenom)
                    {
                        tb = this.tbxRecherchePrenom;
                    }
                    // A column without a matching box still advances the offset when visible, so
                    // later boxes stay aligned.
                    if (tb != null)
                    {
                        tb.Left = width;
                        tb.Width = dc.Width;
                    }
                    // A hidden column's box is still placed at the running offset, but the column
                    // adds no width. For example, with Login hidden and headers 41 wide, the Nom
                    // box also starts at 41.
                    if (dc.Visible)
                    {
                        width += dc.Width;
                    }
                }
            }
            catch (Exception ex)
            {
                AfficheException.Afficher(ex);
            }
        }

        /// <summary>
        /// This handler is the only place that sets _utilisateur. The button's DialogResult of OK
        /// then closes the dialog.
        /// </summary>
        private void btnSelectionner_Click(object sender, EventArgs e)
        {
            try
            {
                // Without this check, SelectedRows[0] would be read on an empty grid. With no rows
                // the OK result still closes the dialog and Afficher returns null.
                if (dgvUtilisateurs.RowCount != 0)
                {
                    // MultiSelect is off and selection is by full row, so there is at most one
                    // selected row. DataBoundItem is the Utilisateur held by the binding list.
                    _utilisateur = (Utilisateur)dgvUtilisateurs.SelectedRows[0].DataBoundItem;
                }
            }
            catch (Exception ex)
            {
                AfficheException.Afficher(ex);
            }
        }

        /// <summary>
        /// The Nom column fills the remaining width, so column widths change with the form and the
        /// search boxes must be realigned.
        /// </summary>
        private void SelectionUtilisateurExterne_Resize(object sender, EventArgs e)
        {
            ReplacerChampRecherche();
        }

        private void tbxRechercheLogin_TextChanged(object sender, EventArgs e)
        {
            // The property name passed here must stay equal to the matching column's
            // DataPropertyName.
            dgvUtilisateurs.Recherche<Utilisateur>("Login", this.tbxRechercheLogin.Text, StringSearchModeValeur.StartsWith, false);
        }

        private void tbxRechercheNom_TextChanged(object sender, EventArgs e)
        {
            // Same pattern as the Login box. The property name has no accent, unlike the column
            // header text.
            dgvUtilisateurs.Recherche<Utilisateur>("Nom", this.tbxRechercheNom.Text, StringSearchModeValeur.StartsWith, false);
        }

        private void tbxRecherchePrenom_TextChanged(object sender, EventArgs e)
        {
            dgvUtilisateurs.Recherche<Utilisateur>("Prenom", this.tbxRecherchePrenom.Text, StringSearchModeValeur.StartsWith, false);
        }

        /// <summary>
        /// The grid is rebound to a fresh query after that window closes, so it reflects whatever
        /// changed there. The binding list is replaced, not refilled.
        /// </summary>
        private void btnUtilisateursSupprimes_Click(object sender, EventArgs e)
        {
            // No reload happens until this call returns.
            ListeUtilisateurs.Afficher(null, _referenceTechnique, true, true);
            List<Utilisateur> users;
            _serviceDroits.ListeDesUtilisateursExternes(Environnement.InfoCabinet,_referenceTechnique, false, out users);
            // Rebinding through a new list shows the refreshed rows.
            _blUtilisateurs = new VALVIDEXBindingList<Utilisateur>(users);
            dgvUtilisateurs.DataSource = _blUtilisateurs;
        }

        /// <summary>
        /// The new user is marked external before editing. It is appended to the list only when the
        /// form returns true, without reloading, and then selected as the last row.
        /// </summary>
        private void btnCreer_Click(object sender, EventArgs e)
        {
            try
            {
                Utilisateur user = new Utilisateur();
                // Set before the edit form opens, so the form receives a user already flagged as
                // external.
                user.Externe = true;
                bool resultat = MaFiche.Afficher(user, false);
                if (resultat)
                {
                    _blUtilisateurs.Add(user);
                    // The new item's index is the old count. With 5 users before the add, row 5 is
                    // selected.
                    dgvUtilisateurs.SelectRow(_blUtilisateurs.Count - 1);
                }
            }
            catch (Exception ex)
            {
                // A failure in the form or in the add is logged and shown, and the list keeps its
                // previous rows.
                Loggers.Default.Error("SelectionUtilisateurExterne.btnCreer_Click()", ex);
                AfficheException.Afficher(ex);
            }
        }

        private void btnModifier_Click(object sender, EventArgs e)
        {
            try
            {
                // Does nothing when no row is selected.
                if (dgvUtilisateurs.SelectedRows.Count > 0)
                {
                    Utilisateur rc = (Utilisateur)dgvUtilisateurs.SelectedRows[0].DataBoundItem;
                    // The form edits the bound object directly. Its result is ignored and the list
                    // is not reloaded.
                    MaFiche.Afficher(rc, false);
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error("SelectionUtilisateurExterne.btnModifier_Click()", ex);
                AfficheException.Afficher(ex);
            }
        }

        private void btnSupprimer_Click(object sender, EventArgs e)
        {
            try
            {
                // With nothing selected, no prompt is shown.
                if (dgvUtilisateurs.SelectedRows.Count == 0)
                {
                    return;
                }
                // The first prompt names the user through NomComplet.
                Utilisateur rc = (Utilisateur)dgvUtilisateurs.SelectedRows[0].DataBoundItem;
                // The second button is the default in both prompts.
                if (MessageOutil.VALVIDEXQuestion(String.Format("Etes-vous sûr de vouloir supprimer l'utilisateur {0} ?", rc.NomComplet),
                    "Supprimer", MessageBoxDefaultButton.Button2) == true)
                {
                    // The extra warning appears only when the user is tied to at least one case
                    // file. Declining it stops before Supprimer is called.
                    if (_serviceDroits.RecupererNombreDeDossiers(Environnement.InfoCabinet, rc.Identifiant) >= 1)
                    {
                        // A false answer means the operator declined, so the user is kept.
                        if (MessageOutil.VALVIDEXQuestion("ATTENTION\nCet utilisateur est rattaché à un ou plusieurs dossiers.\nSouhaitez-vous poursuivre sa suppression ?", "Supprimer", MessageBoxDefaultButton.Button2) == false)
                        {
                            return;
                        }
                    }                    
                    // The service receives the bound object itself.
                    _serviceDroits.Supprimer(Environnement.InfoCabinet, rc);
                    // After a deletion the whole list is reloaded from the service instead of
                    // removing the row locally.
                    dgvUtilisateurs.DataSource = null;
                    List<Utilisateur> users;
                    // Same arguments as the constructor's query, so the reloaded list matches the
                    // opening one minus the deleted user.
                    _serviceDroits.ListeDesUtilisateursExternes(Environnement.InfoCabinet, _referenceTechnique, false, out users);
                    _blUtilisateurs = new VALVIDEXBindingList<Utilisateur>(users);
                    dgvUtilisateurs.DataSource = _blUtilisateurs;
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "SelectionUtilisateurExterne.btnSupprimer_Click()");
                AfficheException.Afficher(ex);
            }
        }

        /// <summary>
        /// InitializeComponent never assigns components, so it stays null and only the base
        /// disposal runs.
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
        /// Builds the layout. The grid is added first, then the search panel, then the button
        /// panel. WinForms docks the last-added control first, so the buttons sit at the bottom,
        /// the search panel sits above them, and the grid fills the rest. The abandon button
        /// returns Abort and the select button returns OK, and either result closes the modal form.
        /// The Nom column uses Fill, which is why a resize changes column widths.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlBoutons = new VALVIDEXPanel();
            this.btnSupprimer = new VALVIDEXButton();
            this.btnModifier = new VALVIDEXButton();
            this.btnCreer = new VALVIDEXButton();
            this.btnUtilisateursSupprimes = new VALVIDEXButton();
            this.btnAbandonner = new VALVIDEXButton();
            this.btnSelectionner = new VALVIDEXButton();
            this.dgvUtilisateurs = new VALVIDEXDataGridView();
            this.ColonneLogin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColonneNom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColonnePrenom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlRecherche = new VALVIDEXPanel();
            this.tbxRecherchePrenom = new VALVIDEXTextBox();
            this.tbxRechercheNom = new VALVIDEXTextBox();
            this.tbxRechercheLogin = new VALVIDEXTextBox();
            this.pnlBoutons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUtilisateurs)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBoutons
            // 
            this.pnlBoutons.Controls.Add(this.btnSupprimer);
            this.pnlBoutons.Controls.Add(this.btnModifier);
            this.pnlBoutons.Controls.Add(this.btnCreer);
            this.pnlBoutons.Controls.Add(this.btnUtilisateursSupprimes);
            this.pnlBoutons.Controls.Add(this.btnAbandonner);
            this.pnlBoutons.Controls.Add(this.btnSelectionner);
            this.pnlBoutons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBoutons.Location = new System.Drawing.Point(0, 390);
            this.pnlBoutons.Name = "pnlBoutons";
            this.pnlBoutons.Size = new System.Drawing.Size(750, 33);
            this.pnlBoutons.TabIndex = 0;
            // 
            // btnSupprimer
            // 
            this.btnSupprimer.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Supprimer;
            this.btnSupprimer.ImageIndex = 44;
            this.btnSupprimer.Location = new System.Drawing.Point(359, 6);
            this.btnSupprimer.Name = "btnSupprimer";
            this.btnSupprimer.Size = new System.Drawing.Size(96, 23);
            this.btnSupprimer.TabIndex = 10;
            this.btnSupprimer.Text = "Su&pprimer";
            this.btnSupprimer.UseVisualStyleBackColor = true;
            this.btnSupprimer.Click += new System.EventHandler(this.btnSupprimer_Click);
            // 
            // btnModifier
            // 
            this.btnModifier.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Modifier;
            this.btnModifier.ImageIndex = 29;
            this.btnModifier.Location = new System.Drawing.Point(257, 6);
            this.btnModifier.Name = "btnModifier";
            this.btnModifier.Size = new System.Drawing.Size(96, 23);
            this.btnModifier.TabIndex = 9;
            this.btnModifier.Text = "&Modifier";
            this.btnModifier.UseVisualStyleBackColor = true;
            this.btnModifier.Click += new System.EventHandler(this.btnModifier_Click);
            // 
            // btnCreer
            // 
            this.btnCreer.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Ajouter;
            this.btnCreer.ImageIndex = 7;
            this.btnCreer.Location = new System.Drawing.Point(155, 6);
            this.btnCreer.Name = "btnCreer";
            this.btnCreer.Size = new System.Drawing.Size(96, 23);
            this.btnCreer.TabIndex = 8;
            this.btnCreer.Text = "&Créer";
            this.btnCreer.UseVisualStyleBackColor = true;
            this.btnCreer.Click += new System.EventHandler(this.btnCreer_Click);
            // 
            // btnUtilisateursSupprimes
            // 
            this.btnUtilisateursSupprimes.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnUtilisateursSupprimes.Location = new System.Drawing.Point(12, 6);
            this.btnUtilisateursSupprimes.Name = "btnUtilisateursSupprimes";
            this.btnUtilisateursSupprimes.Size = new System.Drawing.Size(117, 23);
            this.btnUtilisateursSupprimes.TabIndex = 7;
            this.btnUtilisateursSupprimes.Text = "&Utilisateurs supprimés";
            this.btnUtilisateursSupprimes.UseVisualStyleBackColor = true;
            this.btnUtilisateursSupprimes.Click += new System.EventHandler(this.btnUtilisateursSupprimes_Click);
            // 
            // btnAbandonner
            // 
            this.btnAbandonner.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Abandonner;
            this.btnAbandonner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAbandonner.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.btnAbandonner.ImageIndex = 0;
            this.btnAbandonner.Location = new System.Drawing.Point(642, 6);
            this.btnAbandonner.Name = "btnAbandonner";
            this.btnAbandonner.Size = new System.Drawing.Size(96, 23);
            this.btnAbandonner.TabIndex = 1;
            this.btnAbandonner.Text = "&Abandonner";
            this.btnAbandonner.UseVisualStyleBackColor = true;
            // 
            // btnSelectionner
            // 
            this.btnSelectionner.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Selectionner;
            this.btnSelectionner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectionner.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSelectionner.ImageIndex = 42;
            this.btnSelectionner.Location = new System.Drawing.Point(540, 6);
            this.btnSelectionner.Name = "btnSelectionner";
            this.btnSelectionner.Size = new System.Drawing.Size(96, 23);
            this.btnSelectionner.TabIndex = 0;
            this.btnSelectionner.Text = "&Sélectionner";
            this.btnSelectionner.UseVisualStyleBackColor = true;
            this.btnSelectionner.Click += new System.EventHandler(this.btnSelectionner_Click);
            // 
            // dgvUtilisateurs
            // 
            this.dgvUtilisateurs.AllowUserToAddRows = false;
            this.dgvUtilisateurs.AllowUserToDeleteRows = false;
            this.dgvUtilisateurs.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvUtilisateurs.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvUtilisateurs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUtilisateurs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColonneLogin,
            this.ColonneNom,
            this.ColonnePrenom});
            this.dgvUtilisateurs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvUtilisateurs.Location = new System.Drawing.Point(0, 0);
            this.dgvUtilisateurs.MultiSelect = false;
            this.dgvUtilisateurs.Name = "dgvUtilisateurs";
            this.dgvUtilisateurs.ReadOnly = true;
            this.dgvUtilisateurs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvUtilisateurs.Size = new System.Drawing.Size(750, 357);
            this.dgvUtilisateurs.TabIndex = 0;
            // 
            // ColonneLogin
            // 
            this.ColonneLogin.DataPropertyName = "Login";
            this.ColonneLogin.HeaderText = "Login";
            this.ColonneLogin.Name = "ColonneLogin";
            this.ColonneLogin.ReadOnly = true;
            // 
            // ColonneNom
            // 
            this.ColonneNom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColonneNom.DataPropertyName = "Nom";
            this.ColonneNom.HeaderText = "Nom";
            this.ColonneNom.Name = "ColonneNom";
            this.ColonneNom.ReadOnly = true;
            // 
            // ColonnePrenom
            // 
            this.ColonnePrenom.DataPropertyName = "Prenom";
            this.ColonnePrenom.HeaderText = "Prénom";
            this.ColonnePrenom.Name = "ColonnePrenom";
            this.ColonnePrenom.ReadOnly = true;
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Controls.Add(this.tbxRecherchePrenom);
            this.pnlRecherche.Controls.Add(this.tbxRechercheNom);
            this.pnlRecherche.Controls.Add(this.tbxRechercheLogin);
            this.pnlRecherche.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlRecherche.Location = new System.Drawing.Point(0, 357);
            this.pnlRecherche.Name = "pnlRecherche";
            this.pnlRecherche.Size = new System.Drawing.Size(750, 33);
            this.pnlRecherche.TabIndex = 1;
            // 
            // tbxRecherchePrenom
            // 
            this.tbxRecherchePrenom.BackColor = System.Drawing.SystemColors.Window;
            this.tbxRecherchePrenom.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxRecherchePrenom.Location = new System.Drawing.Point(643, 7);
            this.tbxRecherchePrenom.Name = "tbxRecherchePrenom";
            this.tbxRecherchePrenom.Size = new System.Drawing.Size(100, 20);
            this.tbxRecherchePrenom.TabIndex = 2;
            this.tbxRecherchePrenom.TextChanged += new System.EventHandler(this.tbxRecherchePrenom_TextChanged);
            // 
            // tbxRechercheNom
            // 
            this.tbxRechercheNom.BackColor = System.Drawing.SystemColors.Window;
            this.tbxRechercheNom.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxRechercheNom.Location = new System.Drawing.Point(138, 7);
            this.tbxRechercheNom.Name = "tbxRechercheNom";
            this.tbxRechercheNom.Size = new System.Drawing.Size(498, 20);
            this.tbxRechercheNom.TabIndex = 1;
            this.tbxRechercheNom.TextChanged += new System.EventHandler(this.tbxRechercheNom_TextChanged);
            // 
            // tbxRechercheLogin
            // 
            this.tbxRechercheLogin.BackColor = System.Drawing.SystemColors.Window;
            this.tbxRechercheLogin.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxRechercheLogin.Location = new System.Drawing.Point(32, 7);
            this.tbxRechercheLogin.Name = "tbxRechercheLogin";
            this.tbxRechercheLogin.Size = new System.Drawing.Size(100, 20);
            this.tbxRechercheLogin.TabIndex = 0;
            this.tbxRechercheLogin.TextChanged += new System.EventHandler(this.tbxRechercheLogin_TextChanged);
            // 
            // SelectionUtilisateurExterne
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(750, 423);
            this.Controls.Add(this.dgvUtilisateurs);
            this.Controls.Add(this.pnlRecherche);
            this.Controls.Add(this.pnlBoutons);
            this.Name = "SelectionUtilisateurExterne";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sélection d'un utilisateur externe";
            this.Resize += new System.EventHandler(this.SelectionUtilisateurExterne_Resize);
            this.pnlBoutons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvUtilisateurs)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlRecherche.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
