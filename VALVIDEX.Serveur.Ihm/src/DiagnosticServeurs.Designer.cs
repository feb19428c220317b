namespace VALVIDEX.Serveur.Ihm {
    partial class DiagnosticServeurs {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvListeVersion = new VALVIDEX.Framework.Win.Composants.VALVIDEXDataGridView();
            this.ColTypeServeur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColServeurVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNomServeur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIpServeur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColConnexion = new System.Windows.Forms.DataGridViewImageColumn();
            this.tbxInformation = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.btnFermer = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnSupprimer = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvListeVersion)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvListeVersion
            // 
            this.dgvListeVersion.AllowUserToResizeColumns = false;
            this.dgvListeVersion.AllowUserToResizeRows = false;
            this.dgvListeVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvListeVersion.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvListeVersion.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvListeVersion.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColTypeServeur,
            this.ColServeurVersion,
            this.ColNomServeur,
            this.ColIpServeur,
            this.ColConnexion});
            this.dgvListeVersion.Location = new System.Drawing.Point(12, 12);
            this.dgvListeVersion.Name = "dgvListeVersion";
            this.dgvListeVersion.ReadOnly = true;
            this.dgvListeVersion.RowHeadersVisible = false;
            this.dgvListeVersion.Size = new System.Drawing.Size(656, 113);
            this.dgvListeVersion.TabIndex = 0;
            // 
            // ColTypeServeur
            // 
            this.ColTypeServeur.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColTypeServeur.DataPropertyName = "NomServeurVersion";
            this.ColTypeServeur.HeaderText = "Serveur";
            this.ColTypeServeur.Name = "ColTypeServeur";
            this.ColTypeServeur.ReadOnly = true;
            this.ColTypeServeur.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ColServeurVersion
            // 
            this.ColServeurVersion.DataPropertyName = "ServeurVersion";
            this.ColServeurVersion.HeaderText = "Version";
            this.ColServeurVersion.Name = "ColServeurVersion";
            this.ColServeurVersion.ReadOnly = true;
            this.ColServeurVersion.Width = 75;
            // 
            // ColNomServeur
            // 
            this.ColNomServeur.DataPropertyName = "NomServeur";
            this.ColNomServeur.HeaderText = "Nom";
            this.ColNomServeur.Name = "ColNomServeur";
            this.ColNomServeur.ReadOnly = true;
            this.ColNomServeur.Width = 120;
            // 
            // ColIpServeur
            // 
            this.ColIpServeur.DataPropertyName = "IpServeur";
            this.ColIpServeur.HeaderText = "IP";
            this.ColIpServeur.Name = "ColIpServeur";
            this.ColIpServeur.ReadOnly = true;
            // 
            // ColConnexion
            // 
            this.ColConnexion.DataPropertyName = "Etat";
            this.ColConnexion.HeaderText = "Connexion";
            this.ColConnexion.Name = "ColConnexion";
            this.ColConnexion.ReadOnly = true;
            this.ColConnexion.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // tbxInformation
            // 
            this.tbxInformation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxInformation.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tbxInformation.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxInformation.Location = new System.Drawing.Point(12, 131);
            this.tbxInformation.Multiline = true;
            this.tbxInformation.Name = "tbxInformation";
            this.tbxInformation.ReadOnly = true;
            this.tbxInformation.Size = new System.Drawing.Size(656, 56);
            this.tbxInformation.TabIndex = 1;
            this.tbxInformation.TabStop = false;
            // 
            // btnFermer
            // 
            this.btnFermer.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Fermer;
            this.btnFermer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFermer.ImageIndex = 21;
            this.btnFermer.Location = new System.Drawing.Point(593, 197);
            this.btnFermer.Name = "btnFermer";
            this.btnFermer.Size = new System.Drawing.Size(75, 24);
            this.btnFermer.TabIndex = 2;
            this.btnFermer.Text = "&Fermer";
            this.btnFermer.UseVisualStyleBackColor = true;
            this.btnFermer.Click += new System.EventHandler(this.btnFermer_Click);
            // 
            // btnSupprimer
            // 
            this.btnSupprimer.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Supprimer;
            this.btnSupprimer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSupprimer.ImageIndex = 44;
            this.btnSupprimer.Location = new System.Drawing.Point(502, 197);
            this.btnSupprimer.Name = "btnSupprimer";
            this.btnSupprimer.Size = new System.Drawing.Size(85, 24);
            this.btnSupprimer.TabIndex = 3;
            this.btnSupprimer.Text = "&Supprimer";
            this.btnSupprimer.UseVisualStyleBackColor = true;
            this.btnSupprimer.Click += new System.EventHandler(this.btnSupprimer_Click);
            // 
            // DiagnosticServeurs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(680, 232);
            this.Controls.Add(this.btnSupprimer);
            this.Controls.Add(this.btnFermer);
            this.Controls.Add(this.tbxInformation);
            this.Controls.Add(this.dgvListeVersion);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(480, 270);
            this.Name = "DiagnosticServeurs";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Diagnostic des serveurs";
            ((System.ComponentModel.ISupportInitialize)(this.dgvListeVersion)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private VALVIDEX.Framework.Win.Composants.VALVIDEXDataGridView dgvListeVersion;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox tbxInformation;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnFermer;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTypeServeur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColServeurVersion;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNomServeur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIpServeur;
        private System.Windows.Forms.DataGridViewImageColumn ColConnexion;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnSupprimer;

    }
}
