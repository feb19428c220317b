namespace VALVIDEX.Workflow.Ihm
{
    partial class ListeAttenteOcr
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">True si les ressources managées doivent être supprimées ; sinon, false.</param>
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvListeAttenteOcr = new VALVIDEX.Framework.Win.Composants.VALVIDEXDataGridView();
            this.colDateHeureArrivee = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDossier = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOrigine = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPeriode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNature = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNombreDocument = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOrdre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valvidexPanel1 = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
            this.btnRafraîchirListeAttOCR = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnFermerListeAttOCR = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnDetailListeDocDemat = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.tbxTotalBox = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.LblTotaDocAttOcr = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.btnVersLeBas = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnVersLeHaut = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.tlpPrioritéListe = new System.Windows.Forms.ToolTip(this.components);
            this.timRefresh = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvListeAttenteOcr)).BeginInit();
            this.valvidexPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvListeAttenteOcr
            // 
            this.dgvListeAttenteOcr.AllowUserToAddRows = false;
            this.dgvListeAttenteOcr.AllowUserToDeleteRows = false;
            this.dgvListeAttenteOcr.AllowUserToResizeRows = false;
            this.dgvListeAttenteOcr.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvListeAttenteOcr.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvListeAttenteOcr.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvListeAttenteOcr.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvListeAttenteOcr.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDateHeureArrivee,
            this.colReference,
            this.colDossier,
            this.colOrigine,
            this.colPeriode,
            this.colNature,
            this.colNombreDocument,
            this.colId,
            this.colOrdre});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvListeAttenteOcr.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvListeAttenteOcr.Location = new System.Drawing.Point(12, 12);
            this.dgvListeAttenteOcr.MultiSelect = false;
            this.dgvListeAttenteOcr.Name = "dgvListeAttenteOcr";
            this.dgvListeAttenteOcr.RowHeadersVisible = false;
            this.dgvListeAttenteOcr.RowTemplate.ReadOnly = true;
            this.dgvListeAttenteOcr.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvListeAttenteOcr.Size = new System.Drawing.Size(800, 554);
            this.dgvListeAttenteOcr.StandardTab = true;
            this.dgvListeAttenteOcr.TabIndex = 0;
            this.dgvListeAttenteOcr.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvListeAttenteOcr_CellDoubleClick);
            this.dgvListeAttenteOcr.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvListeAttenteOcr_CellFormatting);
            // 
            // colDateHeureArrivee
            // 
            this.colDateHeureArrivee.DataPropertyName = "DateHeureArrivee";
            this.colDateHeureArrivee.HeaderText = "Date et Heure d\'arrivée";
            this.colDateHeureArrivee.Name = "colDateHeureArrivee";
            // 
            // colReference
            // 
            this.colReference.DataPropertyName = "ReferenceMetier";
            this.colReference.HeaderText = "Référence";
            this.colReference.Name = "colReference";
            this.colReference.Width = 140;
            // 
            // colDossier
            // 
            this.colDossier.DataPropertyName = "ReferenceMetier";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colDossier.DefaultCellStyle = dataGridViewCellStyle3;
            this.colDossier.HeaderText = "Dossier";
            this.colDossier.Name = "colDossier";
            // 
            // colOrigine
            // 
            this.colOrigine.DataPropertyName = "Origine";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colOrigine.DefaultCellStyle = dataGridViewCellStyle4;
            this.colOrigine.HeaderText = "Envoyé par";
            this.colOrigine.Name = "colOrigine";
            this.colOrigine.Width = 130;
            // 
            // colPeriode
            // 
            this.colPeriode.DataPropertyName = "ChainePeriode";
            this.colPeriode.HeaderText = "Période";
            this.colPeriode.Name = "colPeriode";
            // 
            // colNature
            // 
            this.colNature.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colNature.DataPropertyName = "Nature";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colNature.DefaultCellStyle = dataGridViewCellStyle5;
            this.colNature.HeaderText = "Nature des documents";
            this.colNature.Name = "colNature";
            // 
            // colNombreDocument
            // 
            this.colNombreDocument.DataPropertyName = "NombreDocuments";
            this.colNombreDocument.HeaderText = "Nombre de documents";
            this.colNombreDocument.Name = "colNombreDocument";
            this.colNombreDocument.Width = 70;
            // 
            // colId
            // 
            this.colId.DataPropertyName = "Identifiant";
            this.colId.HeaderText = "ID";
            this.colId.Name = "colId";
            this.colId.Visible = false;
            this.colId.Width = 40;
            // 
            // colOrdre
            // 
            this.colOrdre.DataPropertyName = "Ordre";
            this.colOrdre.HeaderText = "Ordre";
            this.colOrdre.Name = "colOrdre";
            this.colOrdre.Visible = false;
            this.colOrdre.Width = 40;
            // 
            // valvidexPanel1
            // 
            this.valvidexPanel1.AllowDrop = true;
            this.valvidexPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valvidexPanel1.Controls.Add(this.btnRafraîchirListeAttOCR);
            this.valvidexPanel1.Controls.Add(this.btnFermerListeAttOCR);
            this.valvidexPanel1.Controls.Add(this.btnDetailListeDocDemat);
            this.valvidexPanel1.Controls.Add(this.tbxTotalBox);
            this.valvidexPanel1.Controls.Add(this.LblTotaDocAttOcr);
            this.valvidexPanel1.Controls.Add(this.btnVersLeBas);
            this.valvidexPanel1.Controls.Add(this.btnVersLeHaut);
            this.valvidexPanel1.Location = new System.Drawing.Point(12, 573);
            this.valvidexPanel1.Name = "valvidexPanel1";
            this.valvidexPanel1.Size = new System.Drawing.Size(800, 59);
            this.valvidexPanel1.TabIndex = 1;
            this.valvidexPanel1.TabStop = true;
            // 
            // btnRafraîchirListeAttOCR
            // 
            this.btnRafraîchirListeAttOCR.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Rafraichir;
            this.btnRafraîchirListeAttOCR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRafraîchirListeAttOCR.ImageIndex = 36;
            this.btnRafraîchirListeAttOCR.Location = new System.Drawing.Point(526, 31);
            this.btnRafraîchirListeAttOCR.Name = "btnRafraîchirListeAttOCR";
            this.btnRafraîchirListeAttOCR.Size = new System.Drawing.Size(80, 23);
            this.btnRafraîchirListeAttOCR.TabIndex = 4;
            this.btnRafraîchirListeAttOCR.Text = "Rafraîchir";
            this.btnRafraîchirListeAttOCR.UseVisualStyleBackColor = true;
            this.btnRafraîchirListeAttOCR.Click += new System.EventHandler(this.btnRafraîchirListeAttOCR_Click);
            // 
            // btnFermerListeAttOCR
            // 
            this.btnFermerListeAttOCR.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Fermer;
            this.btnFermerListeAttOCR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFermerListeAttOCR.ImageIndex = 21;
            this.btnFermerListeAttOCR.Location = new System.Drawing.Point(719, 31);
            this.btnFermerListeAttOCR.Name = "btnFermerListeAttOCR";
            this.btnFermerListeAttOCR.Size = new System.Drawing.Size(80, 23);
            this.btnFermerListeAttOCR.TabIndex = 6;
            this.btnFermerListeAttOCR.Text = "&Fermer";
            this.btnFermerListeAttOCR.UseVisualStyleBackColor = true;
            this.btnFermerListeAttOCR.Click += new System.EventHandler(this.btnFermerListeAttOCR_Click);
            // 
            // btnDetailListeDocDemat
            // 
            this.btnDetailListeDocDemat.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Detail;
            this.btnDetailListeDocDemat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDetailListeDocDemat.ImageIndex = 14;
            this.btnDetailListeDocDemat.Location = new System.Drawing.Point(612, 31);
            this.btnDetailListeDocDemat.Name = "btnDetailListeDocDemat";
            this.btnDetailListeDocDemat.Size = new System.Drawing.Size(80, 23);
            this.btnDetailListeDocDemat.TabIndex = 5;
            this.btnDetailListeDocDemat.Text = "&Détail";
            this.btnDetailListeDocDemat.UseVisualStyleBackColor = true;
            this.btnDetailListeDocDemat.Click += new System.EventHandler(this.btnDetailListeDocDemat_Click);
            // 
            // tbxTotalBox
            // 
            this.tbxTotalBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxTotalBox.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tbxTotalBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxTotalBox.Location = new System.Drawing.Point(698, 5);
            this.tbxTotalBox.Name = "tbxTotalBox";
            this.tbxTotalBox.ReadOnly = true;
            this.tbxTotalBox.Size = new System.Drawing.Size(100, 20);
            this.tbxTotalBox.TabIndex = 7;
            this.tbxTotalBox.TabStop = false;
            this.tbxTotalBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // LblTotaDocAttOcr
            // 
            this.LblTotaDocAttOcr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.LblTotaDocAttOcr.AutoSize = true;
            this.LblTotaDocAttOcr.Location = new System.Drawing.Point(658, 7);
            this.LblTotaDocAttOcr.Name = "LblTotaDocAttOcr";
            this.LblTotaDocAttOcr.Size = new System.Drawing.Size(31, 13);
            this.LblTotaDocAttOcr.TabIndex = 20;
            this.LblTotaDocAttOcr.Text = "Total";
            // 
            // btnVersLeBas
            // 
            this.btnVersLeBas.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Abaisser;
            this.btnVersLeBas.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnVersLeBas.ImageIndex = 5;
            this.btnVersLeBas.Location = new System.Drawing.Point(403, 31);
            this.btnVersLeBas.Name = "btnVersLeBas";
            this.btnVersLeBas.Size = new System.Drawing.Size(80, 23);
            this.btnVersLeBas.TabIndex = 3;
            this.tlpPrioritéListe.SetToolTip(this.btnVersLeBas, "Diminuer Priorité");
            this.btnVersLeBas.UseVisualStyleBackColor = true;
            this.btnVersLeBas.Click += new System.EventHandler(this.btnVersLeBas_Click);
            // 
            // btnVersLeHaut
            // 
            this.btnVersLeHaut.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Haut;
            this.btnVersLeHaut.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnVersLeHaut.ImageIndex = 22;
            this.btnVersLeHaut.Location = new System.Drawing.Point(317, 31);
            this.btnVersLeHaut.Name = "btnVersLeHaut";
            this.btnVersLeHaut.Size = new System.Drawing.Size(80, 23);
            this.btnVersLeHaut.TabIndex = 2;
            this.tlpPrioritéListe.SetToolTip(this.btnVersLeHaut, "Augmenter Priorité");
            this.btnVersLeHaut.UseVisualStyleBackColor = true;
            this.btnVersLeHaut.Click += new System.EventHandler(this.btnVersLeHaut_Click);
            // 
            // timRefresh
            // 
            this.timRefresh.Interval = 3000;
            this.timRefresh.Tick += new System.EventHandler(this.timRefresh_Tick);
            // 
            // ListeAttenteOcr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(824, 636);
            this.Controls.Add(this.dgvListeAttenteOcr);
            this.Controls.Add(this.valvidexPanel1);
            this.MaximumSize = new System.Drawing.Size(1280, 1020);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(840, 654);
            this.Name = "ListeAttenteOcr";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Attente OCR";
            this.Load += new System.EventHandler(this.ListeAttenteOcr_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvListeAttenteOcr)).EndInit();
            this.valvidexPanel1.ResumeLayout(false);
            this.valvidexPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private VALVIDEX.Framework.Win.Composants.VALVIDEXDataGridView dgvListeAttenteOcr;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXPanel valvidexPanel1;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnVersLeBas;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnVersLeHaut;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox tbxTotalBox;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel LblTotaDocAttOcr;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnDetailListeDocDemat;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnFermerListeAttOCR;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnRafraîchirListeAttOCR;
        private System.Windows.Forms.ToolTip tlpPrioritéListe;
        private System.Windows.Forms.Timer timRefresh;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDateHeureArrivee;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReference;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDossier;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOrigine;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPeriode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNature;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNombreDocument;
        private System.Windows.Forms.DataGridViewTextBoxColumn colId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOrdre;
    }
}
