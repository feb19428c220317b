namespace VALVIDEX.Workflow.Ihm
{
    partial class ListeDocumentsTraites
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle styleEntetes = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle styleMontant = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblReference = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblDossier = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnModifierStatut = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnToutDesel = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnFermer = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.dgvDocumentsTraites = new System.Windows.Forms.DataGridView();
            this.dateDerniereModificationDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IdentifiantDocument = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.natureDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomTiers = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.montantTtcDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FactureOuAvoir = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.documentTraiteBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocumentsTraites)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentTraiteBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblReference);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lblDossier);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(630, 55);
            this.panel1.TabIndex = 0;
            // 
            // lblReference
            // 
            this.lblReference.AutoSize = true;
            this.lblReference.Location = new System.Drawing.Point(92, 31);
            this.lblReference.Name = "lblReference";
            this.lblReference.Size = new System.Drawing.Size(67, 13);
            this.lblReference.TabIndex = 3;
            this.lblReference.Text = "lblReference";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Référence :";
            // 
            // lblDossier
            // 
            this.lblDossier.AutoSize = true;
            this.lblDossier.Location = new System.Drawing.Point(92, 9);
            this.lblDossier.Name = "lblDossier";
            this.lblDossier.Size = new System.Drawing.Size(52, 13);
            this.lblDossier.TabIndex = 1;
            this.lblDossier.Text = "lblDossier";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Dossier :";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnModifierStatut);
            this.panel2.Controls.Add(this.btnToutDesel);
            this.panel2.Controls.Add(this.btnFermer);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 378);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(630, 35);
            this.panel2.TabIndex = 1;
            // 
            // btnModifierStatut
            // 
            this.btnModifierStatut.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Modifier;
            this.btnModifierStatut.Enabled = false;
            this.btnModifierStatut.ImageIndex = 29;
            this.btnModifierStatut.Location = new System.Drawing.Point(134, 6);
            this.btnModifierStatut.Name = "btnModifierStatut";
            this.btnModifierStatut.Size = new System.Drawing.Size(125, 23);
            this.btnModifierStatut.TabIndex = 3;
            this.btnModifierStatut.Text = "&Modifier le statut";
            this.btnModifierStatut.UseVisualStyleBackColor = true;
            this.btnModifierStatut.Click += new System.EventHandler(this.btnModifierStatut_Click);
            // 
            // btnToutDesel
            // 
            this.btnToutDesel.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.ToutDeselectionner;
            this.btnToutDesel.ImageIndex = 47;
            this.btnToutDesel.Location = new System.Drawing.Point(3, 6);
            this.btnToutDesel.Name = "btnToutDesel";
            this.btnToutDesel.Size = new System.Drawing.Size(125, 23);
            this.btnToutDesel.TabIndex = 2;
            this.btnToutDesel.Text = "Tout &désélectionner";
            this.btnToutDesel.UseVisualStyleBackColor = true;
            this.btnToutDesel.Click += new System.EventHandler(this.btnToutDesel_Click);
            // 
            // btnFermer
            // 
            this.btnFermer.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Fermer;
            this.btnFermer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFermer.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnFermer.ImageIndex = 21;
            this.btnFermer.Location = new System.Drawing.Point(552, 6);
            this.btnFermer.Name = "btnFermer";
            this.btnFermer.Size = new System.Drawing.Size(75, 23);
            this.btnFermer.TabIndex = 0;
            this.btnFermer.Text = "&Fermer";
            this.btnFermer.UseVisualStyleBackColor = true;
            // 
            // dgvDocumentsTraites
            // 
            this.dgvDocumentsTraites.AllowUserToAddRows = false;
            this.dgvDocumentsTraites.AllowUserToDeleteRows = false;
            this.dgvDocumentsTraites.AllowUserToResizeRows = false;
            this.dgvDocumentsTraites.AutoGenerateColumns = false;
            styleEntetes.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            styleEntetes.BackColor = System.Drawing.SystemColors.Control;
            styleEntetes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            styleEntetes.ForeColor = System.Drawing.SystemColors.WindowText;
            styleEntetes.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            styleEntetes.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            styleEntetes.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDocumentsTraites.ColumnHeadersDefaultCellStyle = styleEntetes;
            this.dgvDocumentsTraites.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDocumentsTraites.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dateDerniereModificationDataGridViewTextBoxColumn,
            this.IdentifiantDocument,
            this.natureDataGridViewTextBoxColumn,
            this.NomTiers,
            this.montantTtcDataGridViewTextBoxColumn,
            this.FactureOuAvoir});
            this.dgvDocumentsTraites.DataSource = this.documentTraiteBindingSource;
            this.dgvDocumentsTraites.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDocumentsTraites.Location = new System.Drawing.Point(0, 55);
            this.dgvDocumentsTraites.Name = "dgvDocumentsTraites";
            this.dgvDocumentsTraites.ReadOnly = true;
            this.dgvDocumentsTraites.RowHeadersVisible = false;
            this.dgvDocumentsTraites.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDocumentsTraites.Size = new System.Drawing.Size(630, 323);
            this.dgvDocumentsTraites.TabIndex = 2;
            this.dgvDocumentsTraites.SelectionChanged += new System.EventHandler(this.dgvDocumentsTraites_SelectionChanged);
            // 
            // dateDerniereModificationDataGridViewTextBoxColumn
            // 
            this.dateDerniereModificationDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dateDerniereModificationDataGridViewTextBoxColumn.DataPropertyName = "DateDerniereModification";
            this.dateDerniereModificationDataGridViewTextBoxColumn.HeaderText = "Date de dernière modification";
            this.dateDerniereModificationDataGridViewTextBoxColumn.Name = "dateDerniereModificationDataGridViewTextBoxColumn";
            this.dateDerniereModificationDataGridViewTextBoxColumn.ReadOnly = true;
            this.dateDerniereModificationDataGridViewTextBoxColumn.Width = 110;
            // 
            // IdentifiantDocument
            // 
            this.IdentifiantDocument.DataPropertyName = "IdentifiantDocument";
            this.IdentifiantDocument.HeaderText = "Identifiant";
            this.IdentifiantDocument.Name = "IdentifiantDocument";
            this.IdentifiantDocument.ReadOnly = true;
            // 
            // natureDataGridViewTextBoxColumn
            // 
            this.natureDataGridViewTextBoxColumn.DataPropertyName = "Nature";
            this.natureDataGridViewTextBoxColumn.HeaderText = "Nature";
            this.natureDataGridViewTextBoxColumn.Name = "natureDataGridViewTextBoxColumn";
            this.natureDataGridViewTextBoxColumn.ReadOnly = true;
            this.natureDataGridViewTextBoxColumn.Width = 140;
            // 
            // NomTiers
            // 
            this.NomTiers.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NomTiers.DataPropertyName = "NomTiers";
            this.NomTiers.HeaderText = "Tiers";
            this.NomTiers.Name = "NomTiers";
            this.NomTiers.ReadOnly = true;
            // 
            // montantTtcDataGridViewTextBoxColumn
            // 
            this.montantTtcDataGridViewTextBoxColumn.DataPropertyName = "MontantTtc";
            styleMontant.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            styleMontant.Format = "N2";
            styleMontant.NullValue = null;
            this.montantTtcDataGridViewTextBoxColumn.DefaultCellStyle = styleMontant;
            this.montantTtcDataGridViewTextBoxColumn.HeaderText = "Montant TTC";
            this.montantTtcDataGridViewTextBoxColumn.Name = "montantTtcDataGridViewTextBoxColumn";
            this.montantTtcDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // FactureOuAvoir
            // 
            this.FactureOuAvoir.DataPropertyName = "FactureOuAvoir";
            this.FactureOuAvoir.HeaderText = "Facture / Avoir";
            this.FactureOuAvoir.Name = "FactureOuAvoir";
            this.FactureOuAvoir.ReadOnly = true;
            this.FactureOuAvoir.Width = 60;
            // 
            // documentTraiteBindingSource
            // 
            this.documentTraiteBindingSource.DataSource = typeof(ListeDocumentsTraites.DocumentTraite);
            // 
            // ListeDocumentsTraites
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnFermer;
            this.ClientSize = new System.Drawing.Size(630, 413);
            this.Controls.Add(this.dgvDocumentsTraites);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.MinimizeBox = false;
            this.Name = "ListeDocumentsTraites";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Liste des documents traités";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocumentsTraites)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentTraiteBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnModifierStatut;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnToutDesel;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnFermer;
        private System.Windows.Forms.DataGridView dgvDocumentsTraites;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblDossier;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblReference;
        private System.Windows.Forms.BindingSource documentTraiteBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn dateDerniereModificationDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdentifiantDocument;
        private System.Windows.Forms.DataGridViewTextBoxColumn natureDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomTiers;
        private System.Windows.Forms.DataGridViewTextBoxColumn montantTtcDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn FactureOuAvoir;
    }
}
