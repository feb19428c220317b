namespace VALVIDEX.Demat.Ihm
{
    partial class ParametrerDocuments
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlBoutons = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
            this.btnValider = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnAnnuler = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.pnlNatures = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
            this.dgvParametrages = new VALVIDEX.Framework.Win.Composants.VALVIDEXDataGridView();
            this.colNature = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTraitePar = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colOcr = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.lblTitre = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.pnlDossier = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
            this.chkVisa = new VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox();
            this.chkExportEcritures = new VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox();
            this.chkInvisibleSurComExpert = new VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox();
            this.pnlBoutons.SuspendLayout();
            this.pnlNatures.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParametrages)).BeginInit();
            this.pnlDossier.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBoutons
            // 
            this.pnlBoutons.Controls.Add(this.btnValider);
            this.pnlBoutons.Controls.Add(this.btnAnnuler);
            this.pnlBoutons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBoutons.Location = new System.Drawing.Point(0, 232);
            this.pnlBoutons.Name = "pnlBoutons";
            this.pnlBoutons.Size = new System.Drawing.Size(440, 37);
            this.pnlBoutons.TabIndex = 2;
            // 
            // btnValider
            // 
            this.btnValider.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.OK;
            this.btnValider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnValider.ImageIndex = 3;
            this.btnValider.Location = new System.Drawing.Point(272, 8);
            this.btnValider.Name = "btnValider";
            this.btnValider.Size = new System.Drawing.Size(75, 23);
            this.btnValider.TabIndex = 0;
            this.btnValider.Text = "&Valider";
            this.btnValider.UseVisualStyleBackColor = true;
            this.btnValider.Click += new System.EventHandler(this.btnValider_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Annuler;
            this.btnAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnnuler.ImageIndex = 1;
            this.btnAnnuler.Location = new System.Drawing.Point(353, 8);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.btnAnnuler.TabIndex = 1;
            this.btnAnnuler.Text = "&Annuler";
            this.btnAnnuler.UseVisualStyleBackColor = true;
            // 
            // pnlNatures
            // 
            this.pnlNatures.Controls.Add(this.dgvParametrages);
            this.pnlNatures.Controls.Add(this.lblTitre);
            this.pnlNatures.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNatures.Location = new System.Drawing.Point(0, 0);
            this.pnlNatures.Name = "pnlNatures";
            this.pnlNatures.Size = new System.Drawing.Size(440, 160);
            this.pnlNatures.TabIndex = 0;
            // 
            // dgvParametrages
            // 
            this.dgvParametrages.AllowUserToAddRows = false;
            this.dgvParametrages.AllowUserToDeleteRows = false;
            this.dgvParametrages.AllowUserToResizeRows = false;
            this.dgvParametrages.AutoGenerateColumns = false;
            this.dgvParametrages.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvParametrages.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNature,
            this.colTraitePar,
            this.colOcr});
            this.dgvParametrages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvParametrages.Location = new System.Drawing.Point(0, 13);
            this.dgvParametrages.MultiSelect = false;
            this.dgvParametrages.Name = "dgvParametrages";
            this.dgvParametrages.RowHeadersVisible = false;
            this.dgvParametrages.Size = new System.Drawing.Size(440, 147);
            this.dgvParametrages.TabIndex = 1;
            this.dgvParametrages.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvParametrages_CellFormatting);
            // 
            // colNature
            // 
            this.colNature.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colNature.DataPropertyName = "Nature";
            this.colNature.HeaderText = "Nature";
            this.colNature.Name = "colNature";
            this.colNature.ReadOnly = true;
            // 
            // colTraitePar
            // 
            this.colTraitePar.DataPropertyName = "TraitePar";
            this.colTraitePar.HeaderText = "Traité par";
            this.colTraitePar.Name = "colTraitePar";
            this.colTraitePar.Width = 120;
            // 
            // colOcr
            // 
            this.colOcr.DataPropertyName = "Ocr";
            this.colOcr.HeaderText = "OCR";
            this.colOcr.Name = "colOcr";
            this.colOcr.Width = 60;
            // 
            // lblTitre
            // 
            this.lblTitre.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitre.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitre.Location = new System.Drawing.Point(0, 0);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(440, 13);
            this.lblTitre.TabIndex = 0;
            this.lblTitre.Text = "Paramétrage par nature de document";
            this.lblTitre.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlDossier
            // 
            this.pnlDossier.Controls.Add(this.chkVisa);
            this.pnlDossier.Controls.Add(this.chkExportEcritures);
            this.pnlDossier.Controls.Add(this.chkInvisibleSurComExpert);
            this.pnlDossier.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDossier.Location = new System.Drawing.Point(0, 160);
            this.pnlDossier.Name = "pnlDossier";
            this.pnlDossier.Size = new System.Drawing.Size(440, 72);
            this.pnlDossier.TabIndex = 1;
            // 
            // chkVisa
            // 
            this.chkVisa.AutoSize = true;
            this.chkVisa.Location = new System.Drawing.Point(12, 6);
            this.chkVisa.Name = "chkVisa";
            this.chkVisa.Size = new System.Drawing.Size(300, 17);
            this.chkVisa.TabIndex = 0;
            this.chkVisa.Text = "Les documents sont visés par l\'utilisateur externe";
            this.chkVisa.UseVisualStyleBackColor = true;
            // 
            // chkExportEcritures
            // 
            this.chkExportEcritures.AutoSize = true;
            this.chkExportEcritures.Location = new System.Drawing.Point(12, 28);
            this.chkExportEcritures.Name = "chkExportEcritures";
            this.chkExportEcritures.Size = new System.Drawing.Size(300, 17);
            this.chkExportEcritures.TabIndex = 1;
            this.chkExportEcritures.Text = "Export des écritures";
            this.chkExportEcritures.UseVisualStyleBackColor = true;
            // 
            // chkInvisibleSurComExpert
            // 
            this.chkInvisibleSurComExpert.AutoSize = true;
            this.chkInvisibleSurComExpert.Location = new System.Drawing.Point(12, 50);
            this.chkInvisibleSurComExpert.Name = "chkInvisibleSurComExpert";
            this.chkInvisibleSurComExpert.Size = new System.Drawing.Size(300, 17);
            this.chkInvisibleSurComExpert.TabIndex = 2;
            this.chkInvisibleSurComExpert.Text = "Dossier invisible sur ComExpert";
            this.chkInvisibleSurComExpert.UseVisualStyleBackColor = true;
            // 
            // ParametrerDocuments
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnnuler;
            this.ClientSize = new System.Drawing.Size(440, 269);
            this.Controls.Add(this.pnlNatures);
            this.Controls.Add(this.pnlDossier);
            this.Controls.Add(this.pnlBoutons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParametrerDocuments";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Paramétrage des documents";
            this.pnlBoutons.ResumeLayout(false);
            this.pnlNatures.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvParametrages)).EndInit();
            this.pnlDossier.ResumeLayout(false);
            this.pnlDossier.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private VALVIDEX.Framework.Win.Composants.VALVIDEXPanel pnlBoutons;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnValider;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnAnnuler;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXPanel pnlNatures;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXDataGridView dgvParametrages;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNature;
        private System.Windows.Forms.DataGridViewComboBoxColumn colTraitePar;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colOcr;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel lblTitre;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXPanel pnlDossier;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox chkVisa;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox chkExportEcritures;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox chkInvisibleSurComExpert;
    }
}
