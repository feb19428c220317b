namespace VALVIDEX.Demat.Ihm
{
    public partial class DetailAncres
    {
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_Ancres;
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; otherwise, false.</param>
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tbxIndex = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.dgvAncreDocument = new VALVIDEX.Framework.Win.Composants.VALVIDEXDataGridView();
            this.pnlIndex = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
            this.valvidexLabel1 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.pnlButton = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
            this.btnAnnuler = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnValider = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnAjouterAncre = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnSupprimerAncre = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.Col_Ancres = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAncreDocument)).BeginInit();
            this.pnlIndex.SuspendLayout();
            this.pnlButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbxIndex
            // 
            this.tbxIndex.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tbxIndex.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxIndex.Location = new System.Drawing.Point(57, 6);
            this.tbxIndex.Name = "tbxIndex";
            this.tbxIndex.ReadOnly = true;
            this.tbxIndex.Size = new System.Drawing.Size(245, 20);
            this.tbxIndex.TabIndex = 1;
            this.tbxIndex.TabStop = false;
            // 
            // dgvAncreDocument
            // 
            // No new-row line: anchors are added by btnAjouterAncre, and the code counts the grid's rows as the list's.
            this.dgvAncreDocument.AllowUserToAddRows = false;
            this.dgvAncreDocument.AllowUserToResizeRows = false;
            this.dgvAncreDocument.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.dgvAncreDocument.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAncreDocument.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvAncreDocument.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAncreDocument.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_Ancres});
            this.dgvAncreDocument.Location = new System.Drawing.Point(0, 30);
            this.dgvAncreDocument.Name = "dgvAncreDocument";
            this.dgvAncreDocument.RowHeadersVisible = false;
            this.dgvAncreDocument.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAncreDocument.Size = new System.Drawing.Size(534, 410);
            this.dgvAncreDocument.TabIndex = 1;
            // 
            // pnlIndex
            // 
            this.pnlIndex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.pnlIndex.Controls.Add(this.valvidexLabel1);
            this.pnlIndex.Controls.Add(this.tbxIndex);
            this.pnlIndex.Location = new System.Drawing.Point(0, -2);
            this.pnlIndex.Name = "pnlIndex";
            this.pnlIndex.Size = new System.Drawing.Size(534, 31);
            this.pnlIndex.TabIndex = 0;
            // 
            // valvidexLabel1
            // 
            this.valvidexLabel1.AutoSize = true;
            this.valvidexLabel1.Location = new System.Drawing.Point(12, 9);
            this.valvidexLabel1.Name = "valvidexLabel1";
            this.valvidexLabel1.Size = new System.Drawing.Size(39, 13);
            this.valvidexLabel1.TabIndex = 3;
            this.valvidexLabel1.Text = "Index :";
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.btnAnnuler);
            this.pnlButton.Controls.Add(this.btnValider);
            this.pnlButton.Controls.Add(this.btnAjouterAncre);
            this.pnlButton.Controls.Add(this.btnSupprimerAncre);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButton.Location = new System.Drawing.Point(0, 440);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(534, 44);
            this.pnlButton.TabIndex = 2;
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Fermer;
            this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnnuler.ImageIndex = 1;
            this.btnAnnuler.Location = new System.Drawing.Point(440, 11);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(82, 23);
            this.btnAnnuler.TabIndex = 3;
            this.btnAnnuler.Text = "&Annuler";
            this.btnAnnuler.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAnnuler.UseVisualStyleBackColor = true;
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // btnValider
            // 
            this.btnValider.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.OK;
            this.btnValider.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnValider.ImageIndex = 3;
            this.btnValider.Location = new System.Drawing.Point(343, 11);
            this.btnValider.Name = "btnValider";
            this.btnValider.Size = new System.Drawing.Size(82, 23);
            this.btnValider.TabIndex = 2;
            this.btnValider.Text = "&Valider";
            this.btnValider.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnValider.UseVisualStyleBackColor = true;
            this.btnValider.Click += new System.EventHandler(this.btnValider_Click);
            // 
            // btnAjouterAncre
            // 
            this.btnAjouterAncre.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Ajouter;
            this.btnAjouterAncre.ImageIndex = 7;
            this.btnAjouterAncre.Location = new System.Drawing.Point(10, 11);
            this.btnAjouterAncre.Name = "btnAjouterAncre";
            this.btnAjouterAncre.Size = new System.Drawing.Size(82, 23);
            this.btnAjouterAncre.TabIndex = 0;
            this.btnAjouterAncre.Text = "&Ajouter";
            this.btnAjouterAncre.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAjouterAncre.UseVisualStyleBackColor = true;
            this.btnAjouterAncre.Click += new System.EventHandler(this.btnAjouterAncre_Click);
            // 
            // btnSupprimerAncre
            // 
            this.btnSupprimerAncre.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Supprimer;
            this.btnSupprimerAncre.ImageIndex = 44;
            this.btnSupprimerAncre.Location = new System.Drawing.Point(107, 11);
            this.btnSupprimerAncre.Name = "btnSupprimerAncre";
            this.btnSupprimerAncre.Size = new System.Drawing.Size(82, 23);
            this.btnSupprimerAncre.TabIndex = 1;
            this.btnSupprimerAncre.Text = "&Supprimer";
            this.btnSupprimerAncre.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSupprimerAncre.UseVisualStyleBackColor = true;
            this.btnSupprimerAncre.Click += new System.EventHandler(this.btnSupprimerAncre_Click);
            // 
            // Col_Ancres
            // 
            this.Col_Ancres.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Col_Ancres.DataPropertyName = "Ancre";
            this.Col_Ancres.HeaderText = "Ancres";
            this.Col_Ancres.Name = "Col_Ancres";
            // 
            // DetailAncres
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(534, 484);
            this.Controls.Add(this.pnlButton);
            this.Controls.Add(this.dgvAncreDocument);
            this.Controls.Add(this.pnlIndex);
            this.MaximumSize = new System.Drawing.Size(550, 1000);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(550, 520);
            this.Name = "DetailAncres";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Détail des ancres";
            ((System.ComponentModel.ISupportInitialize)(this.dgvAncreDocument)).EndInit();
            this.pnlIndex.ResumeLayout(false);
            this.pnlIndex.PerformLayout();
            this.pnlButton.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox tbxIndex;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXDataGridView dgvAncreDocument;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXPanel pnlIndex;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXPanel pnlButton;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnAnnuler;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnValider;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnAjouterAncre;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnSupprimerAncre;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel1;
    }
}
