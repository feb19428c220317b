namespace VALVIDEX.Workflow.Ihm
{
    partial class EtatAvancementDossier
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlEtat = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
            this.tbxTotalComptabilisationExterne = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.tbxTotalComptabilisationInterne = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.tbxTotalIndexationExterne = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.tbxTotalIndexationInterne = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.tbxTotalAttenteOCR = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.lblTotal = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.dgvDocuments = new VALVIDEX.Framework.Win.Composants.VALVIDEXDataGridView();
            this.ColNature = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nbDocsEnAttenteOcrDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nbDocsEnAttenteIndexationInterneDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nbDocsEnAttenteIndexationExterneDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nbDocsEnAttenteComptabilisationInterneDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nbDocsEnAttenteComptabilisationExterneDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.avancementWFDocumentsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.pnlNature = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
            this.dgvDetail = new VALVIDEX.Framework.Win.Composants.VALVIDEXDataGridView();
            this.periodeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nbDocsEnAttenteOcrDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.nbDocsEnAttenteIndexationInterneDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.nbDocsEnAttenteIndexationExterneDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.nbDocsEnAttenteComptabilisationInterneDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.nbDocsEnAttenteComptabilisationExterneDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.avancementWFDocumentNatureBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.valvidexPanel1 = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
            this.btnRafraîchirEtatAvancement = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.tbxTotalComptabilisationExterneNature = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.tbxTotalComptabilisationInterneNature = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.tbxTotalIndexationExterneNature = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.tbxTotalIndexationInterneNature = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.tbxTotalAttenteOCRNature = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.lblTotalNature = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.btnFermer = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.lblNature = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.bckwEtatAvancement = new System.ComponentModel.BackgroundWorker();
            this.timerAvancement = new System.Windows.Forms.Timer(this.components);
            this.pnlEtat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocuments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.avancementWFDocumentsBindingSource)).BeginInit();
            this.pnlNature.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.avancementWFDocumentNatureBindingSource)).BeginInit();
            this.valvidexPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlEtat
            // 
            this.pnlEtat.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlEtat.Controls.Add(this.tbxTotalComptabilisationExterne);
            this.pnlEtat.Controls.Add(this.tbxTotalComptabilisationInterne);
            this.pnlEtat.Controls.Add(this.tbxTotalIndexationExterne);
            this.pnlEtat.Controls.Add(this.tbxTotalIndexationInterne);
            this.pnlEtat.Controls.Add(this.tbxTotalAttenteOCR);
            this.pnlEtat.Controls.Add(this.lblTotal);
            this.pnlEtat.Controls.Add(this.dgvDocuments);
            this.pnlEtat.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEtat.Location = new System.Drawing.Point(0, 0);
            this.pnlEtat.Name = "pnlEtat";
            this.pnlEtat.Size = new System.Drawing.Size(723, 191);
            this.pnlEtat.TabIndex = 16;
            // 
            // tbxTotalComptabilisationExterne
            // 
            this.tbxTotalComptabilisationExterne.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tbxTotalComptabilisationExterne.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxTotalComptabilisationExterne.Location = new System.Drawing.Point(624, 165);
            this.tbxTotalComptabilisationExterne.Name = "tbxTotalComptabilisationExterne";
            this.tbxTotalComptabilisationExterne.ReadOnly = true;
            this.tbxTotalComptabilisationExterne.Size = new System.Drawing.Size(100, 20);
            this.tbxTotalComptabilisationExterne.TabIndex = 6;
            this.tbxTotalComptabilisationExterne.TabStop = false;
            this.tbxTotalComptabilisationExterne.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbxTotalComptabilisationInterne
            // 
            this.tbxTotalComptabilisationInterne.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tbxTotalComptabilisationInterne.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxTotalComptabilisationInterne.Location = new System.Drawing.Point(531, 165);
            this.tbxTotalComptabilisationInterne.Name = "tbxTotalComptabilisationInterne";
            this.tbxTotalComptabilisationInterne.ReadOnly = true;
            this.tbxTotalComptabilisationInterne.Size = new System.Drawing.Size(100, 20);
            this.tbxTotalComptabilisationInterne.TabIndex = 5;
            this.tbxTotalComptabilisationInterne.TabStop = false;
            this.tbxTotalComptabilisationInterne.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbxTotalIndexationExterne
            // 
            this.tbxTotalIndexationExterne.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tbxTotalIndexationExterne.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxTotalIndexationExterne.Location = new System.Drawing.Point(425, 165);
            this.tbxTotalIndexationExterne.Name = "tbxTotalIndexationExterne";
            this.tbxTotalIndexationExterne.ReadOnly = true;
            this.tbxTotalIndexationExterne.Size = new System.Drawing.Size(100, 20);
            this.tbxTotalIndexationExterne.TabIndex = 4;
            this.tbxTotalIndexationExterne.TabStop = false;
            this.tbxTotalIndexationExterne.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbxTotalIndexationInterne
            // 
            this.tbxTotalIndexationInterne.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tbxTotalIndexationInterne.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxTotalIndexationInterne.Location = new System.Drawing.Point(319, 165);
            this.tbxTotalIndexationInterne.Name = "tbxTotalIndexationInterne";
            this.tbxTotalIndexationInterne.ReadOnly = true;
            this.tbxTotalIndexationInterne.Size = new System.Drawing.Size(100, 20);
            this.tbxTotalIndexationInterne.TabIndex = 3;
            this.tbxTotalIndexationInterne.TabStop = false;
            this.tbxTotalIndexationInterne.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbxTotalAttenteOCR
            // 
            this.tbxTotalAttenteOCR.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tbxTotalAttenteOCR.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxTotalAttenteOCR.Location = new System.Drawing.Point(213, 165);
            this.tbxTotalAttenteOCR.Name = "tbxTotalAttenteOCR";
            this.tbxTotalAttenteOCR.ReadOnly = true;
            this.tbxTotalAttenteOCR.Size = new System.Drawing.Size(100, 20);
            this.tbxTotalAttenteOCR.TabIndex = 2;
            this.tbxTotalAttenteOCR.TabStop = false;
            this.tbxTotalAttenteOCR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Location = new System.Drawing.Point(156, 168);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(31, 13);
            this.lblTotal.TabIndex = 1;
            this.lblTotal.Text = "Total";
            // 
            // dgvDocuments
            // 
            this.dgvDocuments.AllowUserToAddRows = false;
            this.dgvDocuments.AllowUserToDeleteRows = false;
            this.dgvDocuments.AllowUserToResizeColumns = false;
            this.dgvDocuments.AllowUserToResizeRows = false;
            this.dgvDocuments.AutoGenerateColumns = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDocuments.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDocuments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDocuments.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNature,
            this.nbDocsEnAttenteOcrDataGridViewTextBoxColumn,
            this.nbDocsEnAttenteIndexationInterneDataGridViewTextBoxColumn,
            this.nbDocsEnAttenteIndexationExterneDataGridViewTextBoxColumn,
            this.nbDocsEnAttenteComptabilisationInterneDataGridViewTextBoxColumn,
            this.nbDocsEnAttenteComptabilisationExterneDataGridViewTextBoxColumn});
            this.dgvDocuments.DataSource = this.avancementWFDocumentsBindingSource;
            this.dgvDocuments.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgvDocuments.Location = new System.Drawing.Point(0, 0);
            this.dgvDocuments.MultiSelect = false;
            this.dgvDocuments.Name = "dgvDocuments";
            this.dgvDocuments.ReadOnly = true;
            this.dgvDocuments.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDocuments.Size = new System.Drawing.Size(721, 161);
            this.dgvDocuments.StandardTab = true;
            this.dgvDocuments.TabIndex = 0;
            this.dgvDocuments.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvDocuments_CellFormatting);
            this.dgvDocuments.SelectionChanged += new System.EventHandler(this.dgvDocuments_SelectionChanged);
            // 
            // ColNature
            // 
            this.ColNature.DataPropertyName = "Nature";
            this.ColNature.HeaderText = "Nature des documents";
            this.ColNature.Name = "ColNature";
            this.ColNature.ReadOnly = true;
            this.ColNature.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColNature.Width = 178;
            // 
            // nbDocsEnAttenteOcrDataGridViewTextBoxColumn
            // 
            this.nbDocsEnAttenteOcrDataGridViewTextBoxColumn.DataPropertyName = "NbDocsEnAttenteOcr";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.NullValue = null;
            this.nbDocsEnAttenteOcrDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this.nbDocsEnAttenteOcrDataGridViewTextBoxColumn.HeaderText = "En attente OCR";
            this.nbDocsEnAttenteOcrDataGridViewTextBoxColumn.Name = "nbDocsEnAttenteOcrDataGridViewTextBoxColumn";
            this.nbDocsEnAttenteOcrDataGridViewTextBoxColumn.ReadOnly = true;
            this.nbDocsEnAttenteOcrDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.nbDocsEnAttenteOcrDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // nbDocsEnAttenteIndexationInterneDataGridViewTextBoxColumn
            // 
            this.nbDocsEnAttenteIndexationInterneDataGridViewTextBoxColumn.DataPropertyName = "NbDocsEnAttenteIndexationInterne";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.nbDocsEnAttenteIndexationInterneDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.nbDocsEnAttenteIndexationInterneDataGridViewTextBoxColumn.HeaderText = "En attente d\'indexation interne";
            this.nbDocsEnAttenteIndexationInterneDataGridViewTextBoxColumn.Name = "nbDocsEnAttenteIndexationInterneDataGridViewTextBoxColumn";
            this.nbDocsEnAttenteIndexationInterneDataGridViewTextBoxColumn.ReadOnly = true;
            this.nbDocsEnAttenteIndexationInterneDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.nbDocsEnAttenteIndexationInterneDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // nbDocsEnAttenteIndexationExterneDataGridViewTextBoxColumn
            // 
            this.nbDocsEnAttenteIndexationExterneDataGridViewTextBoxColumn.DataPropertyName = "NbDocsEnAttenteIndexationExterne";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.nbDocsEnAttenteIndexationExterneDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.nbDocsEnAttenteIndexationExterneDataGridViewTextBoxColumn.HeaderText = "En attente d\'indexation externe";
            this.nbDocsEnAttenteIndexationExterneDataGridViewTextBoxColumn.Name = "nbDocsEnAttenteIndexationExterneDataGridViewTextBoxColumn";
            this.nbDocsEnAttenteIndexationExterneDataGridViewTextBoxColumn.ReadOnly = true;
            this.nbDocsEnAttenteIndexationExterneDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.nbDocsEnAttenteIndexationExterneDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // nbDocsEnAttenteComptabilisationInterneDataGridViewTextBoxColumn
            // 
            this.nbDocsEnAttenteComptabilisationInterneDataGridViewTextBoxColumn.DataPropertyName = "NbDocsEnAttenteComptabilisationInterne";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.nbDocsEnAttenteComptabilisationInterneDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.nbDocsEnAttenteComptabilisationInterneDataGridViewTextBoxColumn.HeaderText = "En attente de comptabilisation interne";
            this.nbDocsEnAttenteComptabilisationInterneDataGridViewTextBoxColumn.Name = "nbDocsEnAttenteComptabilisationInterneDataGridViewTextBoxColumn";
            this.nbDocsEnAttenteComptabilisationInterneDataGridViewTextBoxColumn.ReadOnly = true;
            this.nbDocsEnAttenteComptabilisationInterneDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.nbDocsEnAttenteComptabilisationInterneDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // nbDocsEnAttenteComptabilisationExterneDataGridViewTextBoxColumn
            // 
            this.nbDocsEnAttenteComptabilisationExterneDataGridViewTextBoxColumn.DataPropertyName = "NbDocsEnAttenteComptabilisationExterne";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.nbDocsEnAttenteComptabilisationExterneDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle6;
            this.nbDocsEnAttenteComptabilisationExterneDataGridViewTextBoxColumn.HeaderText = "En attente de comptabilisation externe";
            this.nbDocsEnAttenteComptabilisationExterneDataGridViewTextBoxColumn.Name = "nbDocsEnAttenteComptabilisationExterneDataGridViewTextBoxColumn";
            this.nbDocsEnAttenteComptabilisationExterneDataGridViewTextBoxColumn.ReadOnly = true;
            this.nbDocsEnAttenteComptabilisationExterneDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.nbDocsEnAttenteComptabilisationExterneDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // avancementWFDocumentsBindingSource
            // 
            this.avancementWFDocumentsBindingSource.DataSource = typeof(VALVIDEX.Global.Metier.Modeles.Workflow.AvancementWFDocuments);
            // 
            // pnlNature
            // 
            this.pnlNature.Controls.Add(this.dgvDetail);
            this.pnlNature.Controls.Add(this.valvidexPanel1);
            this.pnlNature.Controls.Add(this.lblNature);
            this.pnlNature.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNature.Location = new System.Drawing.Point(0, 191);
            this.pnlNature.Name = "pnlNature";
            this.pnlNature.Size = new System.Drawing.Size(723, 248);
            this.pnlNature.TabIndex = 17;
            // 
            // dgvDetail
            // 
            this.dgvDetail.AllowUserToAddRows = false;
            this.dgvDetail.AllowUserToDeleteRows = false;
            this.dgvDetail.AllowUserToResizeColumns = false;
            this.dgvDetail.AllowUserToResizeRows = false;
            this.dgvDetail.AutoGenerateColumns = false;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDetail.ColumnHeadersVisible = false;
            this.dgvDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.periodeDataGridViewTextBoxColumn,
            this.nbDocsEnAttenteOcrDataGridViewTextBoxColumn1,
            this.nbDocsEnAttenteIndexationInterneDataGridViewTextBoxColumn1,
            this.nbDocsEnAttenteIndexationExterneDataGridViewTextBoxColumn1,
            this.nbDocsEnAttenteComptabilisationInterneDataGridViewTextBoxColumn1,
            this.nbDocsEnAttenteComptabilisationExterneDataGridViewTextBoxColumn1});
            this.dgvDetail.DataSource = this.avancementWFDocumentNatureBindingSource;
            this.dgvDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDetail.Location = new System.Drawing.Point(0, 13);
            this.dgvDetail.MultiSelect = false;
            this.dgvDetail.Name = "dgvDetail";
            this.dgvDetail.ReadOnly = true;
            this.dgvDetail.Size = new System.Drawing.Size(723, 175);
            this.dgvDetail.StandardTab = true;
            this.dgvDetail.TabIndex = 0;
            this.dgvDetail.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDetail_CellClick);
            this.dgvDetail.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvDetail_CellFormatting);
            // 
            // periodeDataGridViewTextBoxColumn
            // 
            this.periodeDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.periodeDataGridViewTextBoxColumn.DataPropertyName = "Periode";
            this.periodeDataGridViewTextBoxColumn.HeaderText = "Periode";
            this.periodeDataGridViewTextBoxColumn.Name = "periodeDataGridViewTextBoxColumn";
            this.periodeDataGridViewTextBoxColumn.ReadOnly = true;
            this.periodeDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // nbDocsEnAttenteOcrDataGridViewTextBoxColumn1
            // 
            this.nbDocsEnAttenteOcrDataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.nbDocsEnAttenteOcrDataGridViewTextBoxColumn1.DataPropertyName = "NbDocsEnAttenteOcr";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.nbDocsEnAttenteOcrDataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle8;
            this.nbDocsEnAttenteOcrDataGridViewTextBoxColumn1.HeaderText = "NbDocsEnAttenteOcr";
            this.nbDocsEnAttenteOcrDataGridViewTextBoxColumn1.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.nbDocsEnAttenteOcrDataGridViewTextBoxColumn1.Name = "nbDocsEnAttenteOcrDataGridViewTextBoxColumn1";
            this.nbDocsEnAttenteOcrDataGridViewTextBoxColumn1.ReadOnly = true;
            this.nbDocsEnAttenteOcrDataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.nbDocsEnAttenteOcrDataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // nbDocsEnAttenteIndexationInterneDataGridViewTextBoxColumn1
            // 
            this.nbDocsEnAttenteIndexationInterneDataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.nbDocsEnAttenteIndexationInterneDataGridViewTextBoxColumn1.DataPropertyName = "NbDocsEnAttenteIndexationInterne";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.nbDocsEnAttenteIndexationInterneDataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle9;
            this.nbDocsEnAttenteIndexationInterneDataGridViewTextBoxColumn1.HeaderText = "NbDocsEnAttenteIndexationInterne";
            this.nbDocsEnAttenteIndexationInterneDataGridViewTextBoxColumn1.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.nbDocsEnAttenteIndexationInterneDataGridViewTextBoxColumn1.Name = "nbDocsEnAttenteIndexationInterneDataGridViewTextBoxColumn1";
            this.nbDocsEnAttenteIndexationInterneDataGridViewTextBoxColumn1.ReadOnly = true;
            this.nbDocsEnAttenteIndexationInterneDataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.nbDocsEnAttenteIndexationInterneDataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // nbDocsEnAttenteIndexationExterneDataGridViewTextBoxColumn1
            // 
            this.nbDocsEnAttenteIndexationExterneDataGridViewTextBoxColumn1.DataPropertyName = "NbDocsEnAttenteIndexationExterne";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.nbDocsEnAttenteIndexationExterneDataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle10;
            this.nbDocsEnAttenteIndexationExterneDataGridViewTextBoxColumn1.HeaderText = "NbDocsEnAttenteIndexationExterne";
            this.nbDocsEnAttenteIndexationExterneDataGridViewTextBoxColumn1.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.nbDocsEnAttenteIndexationExterneDataGridViewTextBoxColumn1.Name = "nbDocsEnAttenteIndexationExterneDataGridViewTextBoxColumn1";
            this.nbDocsEnAttenteIndexationExterneDataGridViewTextBoxColumn1.ReadOnly = true;
            this.nbDocsEnAttenteIndexationExterneDataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.nbDocsEnAttenteIndexationExterneDataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // nbDocsEnAttenteComptabilisationInterneDataGridViewTextBoxColumn1
            // 
            this.nbDocsEnAttenteComptabilisationInterneDataGridViewTextBoxColumn1.DataPropertyName = "NbDocsEnAttenteComptabilisationInterne";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.nbDocsEnAttenteComptabilisationInterneDataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle11;
            this.nbDocsEnAttenteComptabilisationInterneDataGridViewTextBoxColumn1.HeaderText = "NbDocsEnAttenteComptabilisationInterne";
            this.nbDocsEnAttenteComptabilisationInterneDataGridViewTextBoxColumn1.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.nbDocsEnAttenteComptabilisationInterneDataGridViewTextBoxColumn1.Name = "nbDocsEnAttenteComptabilisationInterneDataGridViewTextBoxColumn1";
            this.nbDocsEnAttenteComptabilisationInterneDataGridViewTextBoxColumn1.ReadOnly = true;
            this.nbDocsEnAttenteComptabilisationInterneDataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.nbDocsEnAttenteComptabilisationInterneDataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // nbDocsEnAttenteComptabilisationExterneDataGridViewTextBoxColumn1
            // 
            this.nbDocsEnAttenteComptabilisationExterneDataGridViewTextBoxColumn1.DataPropertyName = "NbDocsEnAttenteComptabilisationExterne";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.nbDocsEnAttenteComptabilisationExterneDataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle12;
            this.nbDocsEnAttenteComptabilisationExterneDataGridViewTextBoxColumn1.HeaderText = "NbDocsEnAttenteComptabilisationExterne";
            this.nbDocsEnAttenteComptabilisationExterneDataGridViewTextBoxColumn1.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.nbDocsEnAttenteComptabilisationExterneDataGridViewTextBoxColumn1.Name = "nbDocsEnAttenteComptabilisationExterneDataGridViewTextBoxColumn1";
            this.nbDocsEnAttenteComptabilisationExterneDataGridViewTextBoxColumn1.ReadOnly = true;
            this.nbDocsEnAttenteComptabilisationExterneDataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.nbDocsEnAttenteComptabilisationExterneDataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // avancementWFDocumentNatureBindingSource
            // 
            this.avancementWFDocumentNatureBindingSource.DataSource = typeof(VALVIDEX.Global.Metier.Modeles.Workflow.AvancementWFDocumentNature);
            // 
            // valvidexPanel1
            // 
            this.valvidexPanel1.Controls.Add(this.btnRafraîchirEtatAvancement);
            this.valvidexPanel1.Controls.Add(this.tbxTotalComptabilisationExterneNature);
            this.valvidexPanel1.Controls.Add(this.tbxTotalComptabilisationInterneNature);
            this.valvidexPanel1.Controls.Add(this.tbxTotalIndexationExterneNature);
            this.valvidexPanel1.Controls.Add(this.tbxTotalIndexationInterneNature);
            this.valvidexPanel1.Controls.Add(this.tbxTotalAttenteOCRNature);
            this.valvidexPanel1.Controls.Add(this.lblTotalNature);
            this.valvidexPanel1.Controls.Add(this.btnFermer);
            this.valvidexPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.valvidexPanel1.Location = new System.Drawing.Point(0, 188);
            this.valvidexPanel1.Name = "valvidexPanel1";
            this.valvidexPanel1.Size = new System.Drawing.Size(723, 60);
            this.valvidexPanel1.TabIndex = 2;
            // 
            // btnRafraîchirEtatAvancement
            // 
            this.btnRafraîchirEtatAvancement.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Rafraichir;
            this.btnRafraîchirEtatAvancement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRafraîchirEtatAvancement.ImageIndex = 36;
            this.btnRafraîchirEtatAvancement.Location = new System.Drawing.Point(539, 29);
            this.btnRafraîchirEtatAvancement.Name = "btnRafraîchirEtatAvancement";
            this.btnRafraîchirEtatAvancement.Size = new System.Drawing.Size(80, 23);
            this.btnRafraîchirEtatAvancement.TabIndex = 1;
            this.btnRafraîchirEtatAvancement.Text = "Rafraîchir";
            this.btnRafraîchirEtatAvancement.UseVisualStyleBackColor = true;
            this.btnRafraîchirEtatAvancement.Click += new System.EventHandler(this.btnRafraîchirEtatAvancement_Click);
            // 
            // tbxTotalComptabilisationExterneNature
            // 
            this.tbxTotalComptabilisationExterneNature.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tbxTotalComptabilisationExterneNature.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxTotalComptabilisationExterneNature.Location = new System.Drawing.Point(612, 3);
            this.tbxTotalComptabilisationExterneNature.Name = "tbxTotalComptabilisationExterneNature";
            this.tbxTotalComptabilisationExterneNature.ReadOnly = true;
            this.tbxTotalComptabilisationExterneNature.Size = new System.Drawing.Size(100, 20);
            this.tbxTotalComptabilisationExterneNature.TabIndex = 0;
            this.tbxTotalComptabilisationExterneNature.TabStop = false;
            this.tbxTotalComptabilisationExterneNature.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbxTotalComptabilisationInterneNature
            // 
            this.tbxTotalComptabilisationInterneNature.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tbxTotalComptabilisationInterneNature.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxTotalComptabilisationInterneNature.Location = new System.Drawing.Point(519, 3);
            this.tbxTotalComptabilisationInterneNature.Name = "tbxTotalComptabilisationInterneNature";
            this.tbxTotalComptabilisationInterneNature.ReadOnly = true;
            this.tbxTotalComptabilisationInterneNature.Size = new System.Drawing.Size(100, 20);
            this.tbxTotalComptabilisationInterneNature.TabIndex = 7;
            this.tbxTotalComptabilisationInterneNature.TabStop = false;
            this.tbxTotalComptabilisationInterneNature.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbxTotalIndexationExterneNature
            // 
            this.tbxTotalIndexationExterneNature.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tbxTotalIndexationExterneNature.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxTotalIndexationExterneNature.Location = new System.Drawing.Point(413, 3);
            this.tbxTotalIndexationExterneNature.Name = "tbxTotalIndexationExterneNature";
            this.tbxTotalIndexationExterneNature.ReadOnly = true;
            this.tbxTotalIndexationExterneNature.Size = new System.Drawing.Size(100, 20);
            this.tbxTotalIndexationExterneNature.TabIndex = 6;
            this.tbxTotalIndexationExterneNature.TabStop = false;
            this.tbxTotalIndexationExterneNature.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbxTotalIndexationInterneNature
            // 
            this.tbxTotalIndexationInterneNature.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tbxTotalIndexationInterneNature.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxTotalIndexationInterneNature.Location = new System.Drawing.Point(307, 3);
            this.tbxTotalIndexationInterneNature.Name = "tbxTotalIndexationInterneNature";
            this.tbxTotalIndexationInterneNature.ReadOnly = true;
            this.tbxTotalIndexationInterneNature.Size = new System.Drawing.Size(100, 20);
            this.tbxTotalIndexationInterneNature.TabIndex = 5;
            this.tbxTotalIndexationInterneNature.TabStop = false;
            this.tbxTotalIndexationInterneNature.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbxTotalAttenteOCRNature
            // 
            this.tbxTotalAttenteOCRNature.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tbxTotalAttenteOCRNature.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxTotalAttenteOCRNature.Location = new System.Drawing.Point(201, 3);
            this.tbxTotalAttenteOCRNature.Name = "tbxTotalAttenteOCRNature";
            this.tbxTotalAttenteOCRNature.ReadOnly = true;
            this.tbxTotalAttenteOCRNature.Size = new System.Drawing.Size(100, 20);
            this.tbxTotalAttenteOCRNature.TabIndex = 4;
            this.tbxTotalAttenteOCRNature.TabStop = false;
            this.tbxTotalAttenteOCRNature.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTotalNature
            // 
            this.lblTotalNature.AutoSize = true;
            this.lblTotalNature.Location = new System.Drawing.Point(144, 6);
            this.lblTotalNature.Name = "lblTotalNature";
            this.lblTotalNature.Size = new System.Drawing.Size(31, 13);
            this.lblTotalNature.TabIndex = 3;
            this.lblTotalNature.Text = "Total";
            // 
            // btnFermer
            // 
            this.btnFermer.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Fermer;
            this.btnFermer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFermer.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnFermer.ImageIndex = 21;
            this.btnFermer.Location = new System.Drawing.Point(632, 29);
            this.btnFermer.Name = "btnFermer";
            this.btnFermer.Size = new System.Drawing.Size(80, 23);
            this.btnFermer.TabIndex = 2;
            this.btnFermer.Text = "&Fermer";
            this.btnFermer.UseVisualStyleBackColor = true;
            // 
            // lblNature
            // 
            this.lblNature.AutoSize = true;
            this.lblNature.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNature.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNature.Location = new System.Drawing.Point(0, 0);
            this.lblNature.Name = "lblNature";
            this.lblNature.Size = new System.Drawing.Size(45, 13);
            this.lblNature.TabIndex = 0;
            this.lblNature.Text = "Nature";
            // 
            // bckwEtatAvancement
            // 
            this.bckwEtatAvancement.WorkerReportsProgress = true;
            this.bckwEtatAvancement.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bckwEtatAvancement_DoWork);
            this.bckwEtatAvancement.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bckwEtatAvancement_RunWorkerCompleted);
            // 
            // timerAvancement
            // 
            this.timerAvancement.Enabled = true;
            this.timerAvancement.Interval = 3000;
            this.timerAvancement.Tick += new System.EventHandler(this.timerAvancement_Tick);
            // 
            // EtatAvancementDossier
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(723, 439);
            this.Controls.Add(this.pnlNature);
            this.Controls.Add(this.pnlEtat);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(731, 473);
            this.Name = "EtatAvancementDossier";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Etat d\'avancement des documents dématérialisés du dossier";
            this.Load += new System.EventHandler(this.EtatAvancementDossier_Load);
            this.Resize += new System.EventHandler(this.EtatAvancementDossier_Resize);
            this.pnlEtat.ResumeLayout(false);
            this.pnlEtat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocuments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.avancementWFDocumentsBindingSource)).EndInit();
            this.pnlNature.ResumeLayout(false);
            this.pnlNature.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.avancementWFDocumentNatureBindingSource)).EndInit();
            this.valvidexPanel1.ResumeLayout(false);
            this.valvidexPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource avancementWFDocumentsBindingSource;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXPanel pnlEtat;
        private Framework.Win.Composants.VALVIDEXTextBox tbxTotalComptabilisationExterne;
        private Framework.Win.Composants.VALVIDEXTextBox tbxTotalComptabilisationInterne;
        private Framework.Win.Composants.VALVIDEXTextBox tbxTotalIndexationExterne;
        private Framework.Win.Composants.VALVIDEXTextBox tbxTotalIndexationInterne;
        private Framework.Win.Composants.VALVIDEXTextBox tbxTotalAttenteOCR;
        private Framework.Win.Composants.VALVIDEXLabel lblTotal;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXDataGridView dgvDocuments;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXPanel pnlNature;
        private Framework.Win.Composants.VALVIDEXLabel lblNature;
        private Framework.Win.Composants.VALVIDEXPanel valvidexPanel1;
        private Framework.Win.Composants.VALVIDEXTextBox tbxTotalComptabilisationExterneNature;
        private Framework.Win.Composants.VALVIDEXTextBox tbxTotalComptabilisationInterneNature;
        private Framework.Win.Composants.VALVIDEXTextBox tbxTotalIndexationExterneNature;
        private Framework.Win.Composants.VALVIDEXTextBox tbxTotalIndexationInterneNature;
        private Framework.Win.Composants.VALVIDEXTextBox tbxTotalAttenteOCRNature;
        private Framework.Win.Composants.VALVIDEXLabel lblTotalNature;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnFermer;
        private System.Windows.Forms.BindingSource avancementWFDocumentNatureBindingSource;
        private Framework.Win.Composants.VALVIDEXDataGridView dgvDetail;
        private Framework.Win.Composants.VALVIDEXButton btnRafraîchirEtatAvancement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNature;
        private System.Windows.Forms.DataGridViewTextBoxColumn nbDocsEnAttenteOcrDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nbDocsEnAttenteIndexationInterneDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nbDocsEnAttenteIndexationExterneDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nbDocsEnAttenteComptabilisationInterneDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nbDocsEnAttenteComptabilisationExterneDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn periodeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewLinkColumn nbDocsEnAttenteOcrDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewLinkColumn nbDocsEnAttenteIndexationInterneDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewLinkColumn nbDocsEnAttenteIndexationExterneDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewLinkColumn nbDocsEnAttenteComptabilisationInterneDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewLinkColumn nbDocsEnAttenteComptabilisationExterneDataGridViewTextBoxColumn1;
        private System.ComponentModel.BackgroundWorker bckwEtatAvancement;
        private System.Windows.Forms.Timer timerAvancement;
    }
}
