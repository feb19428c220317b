/*
 * Shows a modal, read-only grid of users, either internal ones or external ones of a technical
 * reference, and optionally the deleted ones too, with buttons to create, edit and delete them.
 * The static Afficher entry points build the form. Its constructor stores the filters and fills
 * the grid through Recharger. Each button handler calls MaFiche or the rights service and, on
 * success, calls Recharger again so the grid is rebuilt from the service. Errors in the entry
 * point and the handlers are logged and shown, not passed on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Droits;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Droits.Ihm
{
    /// <summary>
    /// Liste des utilisateurs internes, ou des utilisateurs externes d'une référence technique,
    /// avec création, modification et suppression.
    /// </summary>
    public class ListeUtilisateurs : VALVIDEXForm
    {
        /// <summary>
        /// Rights service, created once in the constructor and used both to list users and to
        /// delete them.
        /// </summary>
        private IDroitsMetierContrat _serviceDroits;
        /// <summary>
        /// Replaced on every Recharger call; the DataBoundItem of each grid row is an Utilisateur
        /// from this list.
        /// </summary>
        private VALVIDEXBindingList<Utilisateur> _blUtilisateurs;
        private ReferenceTechnique _referenceTechnique;
        /// <summary>
        /// Chooses which service list Recharger queries and the Externe flag given to users created
        /// here.
        /// </summary>
        private bool _externes;
        /// <summary>
        /// Passed to the service to include deleted users, and also controls whether the
        /// deletion-date column is visible.
        /// </summary>
        private bool _supprimes;

        private System.ComponentModel.IContainer components = null;
        private VALVIDEXPanel pnlBoutons;
        private VALVIDEXDataGridView dgvUtilisateurs;
        private DataGridViewTextBoxColumn ColonneLogin;
        private DataGridViewTextBoxColumn ColonneNom;
        private DataGridViewTextBoxColumn ColonnePrenom;
        private DataGridViewTextBoxColumn ColonneDateDeSuppression;
        private VALVIDEXButton btnCreer;
        private VALVIDEXButton btnModifier;
        private VALVIDEXButton btnSupprimer;
        private VALVIDEXButton btnFermer;

        /// <summary>
        /// Constructeur
        /// </summary>
        private ListeUtilisateurs(Dossier pDossier, ReferenceTechnique pReferenceTechnique, bool pExternes, bool pSupprimes)
        {
            InitializeComponent();
            _referenceTechnique = pReferenceTechnique;
            _externes = pExternes;
            _supprimes = pSupprimes;
            _serviceDroits = MetierFabrique.CreerContrat<IDroitsMetierContrat>();

            if (pDossier != null)
                this.Text += " - " + pDossier.Denomination;

            this.ColonneDateDeSuppression.Visible = pSupprimes;
            // This must be off before Recharger assigns the DataSource; otherwise the grid would
            // add columns for Utilisateur properties beyond the four designed ones.
            dgvUtilisateurs.AutoGenerateColumns = false;
            Recharger();
        }

        /// <summary>
        /// Affiche les utilisateurs internes, ou les externes de la référence si pExternes.
        /// </summary>
        /// <param name="pDossier">Dossier affiché dans le titre (peut être null)</param>
        /// <param name="pReferenceTechnique">Référence des utilisateurs externes</param>
        /// <param name="pExternes">Vrai pour les utilisateurs externes de la référence</param>
        /// <param name="pSupprimes">Vrai pour afficher aussi les utilisateurs supprimés</param>
        public static void Afficher(Dossier pDossier, ReferenceTechnique pReferenceTechnique, bool pExternes, bool pSupprimes)
        {
            try
            {
                // The using block disposes the form once ShowDialog returns, whether it was closed
                // with Fermer or with Escape.
                using (ListeUtilisateurs f = new ListeUtilisateurs(pDossier, pReferenceTechnique, pExternes, pSupprimes))
                {
                    f.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ListeUtilisateurs.Afficher({0}, {1}, {2}, {3})", pDossier, pReferenceTechnique, pExternes, pSupprimes);
                AfficheException.Afficher(ex);
            }
        }

        /// <summary>
        /// Affiche les utilisateurs internes, ou les externes sans référence si pExternes.
        /// </summary>
        public static void Afficher(bool pExternes, bool pSupprimes)
        {
            // No folder name goes into the title and the reference is empty, so in external mode
            // the users are listed for an empty reference.
            Afficher(null, new ReferenceTechnique(string.Empty), pExternes, pSupprimes);
        }

        /// <summary>
        /// Relit la liste depuis le service.
        /// </summary>
        private void Recharger()
        {
            List<Utilisateur> users;
            if (_externes)
                _serviceDroits.ListeDesUtilisateursExternes(Environnement.InfoCabinet, _referenceTechnique, _supprimes, out users);
            else
                _serviceDroits.ListeDesUtilisateursInternes(Environnement.InfoCabinet, _supprimes, out users);

            // A new binding list is built from each result instead of updating the old one, so the
            // grid rows and the selection are reset after every reload.
            _blUtilisateurs = new VALVIDEXBindingList<Utilisateur>(users);
            dgvUtilisateurs.DataSource = _blUtilisateurs;
        }

        private void btnCreer_Click(object sender, EventArgs e)
        {
            try
            {
                Utilisateur user = new Utilisateur();
                // New users take this list's internal or external kind; MaFiche picks their
                // reference from the current folder, not from this list's reference.
                user.Externe = _externes;
                if (MaFiche.Afficher(user, false))
                {
                    Recharger();
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error("ListeUtilisateurs.btnCreer_Click()", ex);
                AfficheException.Afficher(ex);
            }
        }

        private void btnModifier_Click(object sender, EventArgs e)
        {
            try
            {
                // MultiSelect is off and whole rows are selected, so SelectedRows holds at most
                // one row. MaFiche edits that row's Utilisateur in place, and the grid reloads
                // only when MaFiche reports that it was saved.
                if (dgvUtilisateurs.SelectedRows.Count > 0 && MaFiche.Afficher((Utilisateur)dgvUtilisateurs.SelectedRows[0].DataBoundItem, false))
                {
                    Recharger();
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error("ListeUtilisateurs.btnModifier_Click()", ex);
                AfficheException.Afficher(ex);
            }
        }

        private void btnSupprimer_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvUtilisateurs.SelectedRows.Count == 0)
                {
                    return;
                }
                Utilisateur rc = (Utilisateur)dgvUtilisateurs.SelectedRows[0].DataBoundItem;
                // Nothing is deleted unless the question returns true; the second button is made
                // the default one.
                if (MessageOutil.VALVIDEXQuestion(String.Format("Etes-vous sûr de vouloir supprimer l'utilisateur {0} ?", rc.NomComplet),
                    "Supprimer", MessageBoxDefaultButton.Button2))
                {
                    _serviceDroits.Supprimer(Environnement.InfoCabinet, rc);
                    Recharger();
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ListeUtilisateurs.btnSupprimer_Click()");
                AfficheException.Afficher(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is added to Controls before the bottom-docked panel. Docking therefore gives
        /// the panel its 33 pixels at the bottom of the 423-pixel client area (from y 390), and the
        /// grid fills the remaining 390 pixels. Fermer is also the CancelButton, so Escape closes
        /// the list.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBoutons = new VALVIDEXPanel();
            this.btnCreer = new VALVIDEXButton();
            this.btnModifier = new VALVIDEXButton();
            this.btnSupprimer = new VALVIDEXButton();
            this.btnFermer = new VALVIDEXButton();
            this.dgvUtilisateurs = new VALVIDEXDataGridView();
            this.ColonneLogin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColonneNom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColonnePrenom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColonneDateDeSuppression = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlBoutons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUtilisateurs)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBoutons
            // 
            this.pnlBoutons.Controls.Add(this.btnCreer);
            this.pnlBoutons.Controls.Add(this.btnModifier);
            this.pnlBoutons.Controls.Add(this.btnSupprimer);
            this.pnlBoutons.Controls.Add(this.btnFermer);
            this.pnlBoutons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBoutons.Location = new System.Drawing.Point(0, 390);
            this.pnlBoutons.Name = "pnlBoutons";
            this.pnlBoutons.Size = new System.Drawing.Size(600, 33);
            this.pnlBoutons.TabIndex = 1;
            // 
            // btnCreer
            // 
            this.btnCreer.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Ajouter;
            this.btnCreer.ImageIndex = 7;
            this.btnCreer.Location = new System.Drawing.Point(12, 6);
            this.btnCreer.Name = "btnCreer";
            this.btnCreer.Size = new System.Drawing.Size(96, 23);
            this.btnCreer.TabIndex = 0;
            this.btnCreer.Text = "&Créer";
            this.btnCreer.UseVisualStyleBackColor = true;
            this.btnCreer.Click += new System.EventHandler(this.btnCreer_Click);
            // 
            // btnModifier
            // 
            this.btnModifier.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Modifier;
            this.btnModifier.ImageIndex = 29;
            this.btnModifier.Location = new System.Drawing.Point(114, 6);
            this.btnModifier.Name = "btnModifier";
            this.btnModifier.Size = new System.Drawing.Size(96, 23);
            this.btnModifier.TabIndex = 1;
            this.btnModifier.Text = "&Modifier";
            this.btnModifier.UseVisualStyleBackColor = true;
            this.btnModifier.Click += new System.EventHandler(this.btnModifier_Click);
            // 
            // btnSupprimer
            // 
            this.btnSupprimer.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Supprimer;
            this.btnSupprimer.ImageIndex = 44;
            this.btnSupprimer.Location = new System.Drawing.Point(216, 6);
            this.btnSupprimer.Name = "btnSupprimer";
            this.btnSupprimer.Size = new System.Drawing.Size(96, 23);
            this.btnSupprimer.TabIndex = 2;
            this.btnSupprimer.Text = "Su&pprimer";
            this.btnSupprimer.UseVisualStyleBackColor = true;
            this.btnSupprimer.Click += new System.EventHandler(this.btnSupprimer_Click);
            // 
            // btnFermer
            // 
            this.btnFermer.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Fermer;
            this.btnFermer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFermer.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnFermer.ImageIndex = 21;
            this.btnFermer.Location = new System.Drawing.Point(492, 6);
            this.btnFermer.Name = "btnFermer";
            this.btnFermer.Size = new System.Drawing.Size(96, 23);
            this.btnFermer.TabIndex = 3;
            this.btnFermer.Text = "&Fermer";
            this.btnFermer.UseVisualStyleBackColor = true;
            // 
            // dgvUtilisateurs
            // 
            this.dgvUtilisateurs.AllowUserToAddRows = false;
            this.dgvUtilisateurs.AllowUserToDeleteRows = false;
            this.dgvUtilisateurs.AllowUserToResizeRows = false;
            this.dgvUtilisateurs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUtilisateurs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColonneLogin,
            this.ColonneNom,
            this.ColonnePrenom,
            this.ColonneDateDeSuppression});
            this.dgvUtilisateurs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvUtilisateurs.Location = new System.Drawing.Point(0, 0);
            this.dgvUtilisateurs.MultiSelect = false;
            this.dgvUtilisateurs.Name = "dgvUtilisateurs";
            this.dgvUtilisateurs.ReadOnly = true;
            this.dgvUtilisateurs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvUtilisateurs.Size = new System.Drawing.Size(600, 390);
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
            // ColonneDateDeSuppression
            // 
            this.ColonneDateDeSuppression.DataPropertyName = "DateDeSuppression";
            this.ColonneDateDeSuppression.HeaderText = "Supprimé le";
            this.ColonneDateDeSuppression.Name = "ColonneDateDeSuppression";
            this.ColonneDateDeSuppression.ReadOnly = true;
            // 
            // ListeUtilisateurs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnFermer;
            this.ClientSize = new System.Drawing.Size(600, 423);
            this.Controls.Add(this.dgvUtilisateurs);
            this.Controls.Add(this.pnlBoutons);
            this.Name = "ListeUtilisateurs";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Liste des utilisateurs";
            this.pnlBoutons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvUtilisateurs)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
