using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VALVIDEX.Framework.Win.Composants;
using QAlbum;

namespace VALVIDEX.Numerisation.Visionneuse
{
	internal partial class Visionneuse : VALVIDEXForm
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Visionneuse));
			this.sbcPrincipal = new VALVIDEX.Framework.Win.Composants.VALVIDEXSplitButtonContainer();
			this.splitButtonContainer1 = new VALVIDEX.Framework.Win.Composants.VALVIDEXSplitButtonContainer();
			this.lbImage = new VALVIDEX.Framework.Win.Composants.VALVIDEXListBox();
			this.scalablePictureBox1 = new QAlbum.ScalablePictureBox();
			this.pnlAnnotation = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
			this.tbxAnnotation = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
			this.lblAnnotation = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
			this.dgvIndexGed = new System.Windows.Forms.DataGridView();
			this.ColonneIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColonneValeur = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColonneSupprimerAncre = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.ColonneValeurDonnee = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColonneSupprimerDonnee = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.affichageIndexGedBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.panCommandeImage = new System.Windows.Forms.FlowLayoutPanel();
			this.pnlImprimer = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
			this.btnImprimer = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
			this.pnlChangerPage = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
			this.valvidexLabel1 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
			this.tbxPageSur = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
			this.tbxPageNumero = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
			this.btnSuivant = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
			this.btnPrecedent = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
			this.pnlZoom = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
			this.btnZoomMoins = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
			this.cbZoom = new VALVIDEX.Framework.Win.Composants.VALVIDEXComboBox();
			this.btnZoomPlus = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
			this.pnlBouger = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
			this.btnBouger = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
			this.pnlBougerpage = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
			this.btnDescendre = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
			this.btnMonter = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
			this.pnlRotation = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
			this.btnRotationG = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
			this.btnRotationD = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
			this.pnlAjouterPage = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
			this.btnSupprimer = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
			this.btnAjouter = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
			this.pnlEnregistrer = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
			this.btnEnregistrerSous = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
			this.pnlParam = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
			this.btnParametrageZoom = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
			this.pnlLegende = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
			this.btnLegende = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
			this.stpBarreStatut = new System.Windows.Forms.StatusStrip();
			this.toolStripProgressBarOuverture = new System.Windows.Forms.ToolStripProgressBar();
			this.tslMessageBarreEtat = new System.Windows.Forms.ToolStripStatusLabel();
			this.pnlAutreDocument = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
			this.btnRestaurer = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
			this.btnEnregistrerDoc = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
			this.btnOuvrirAutreDocument = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.sfdEnregistrerSous = new System.Windows.Forms.SaveFileDialog();
			this.sbcPrincipal.Panel1.SuspendLayout();
			this.sbcPrincipal.Panel2.SuspendLayout();
			this.sbcPrincipal.SuspendLayout();
			this.splitButtonContainer1.Panel1.SuspendLayout();
			this.splitButtonContainer1.Panel2.SuspendLayout();
			this.splitButtonContainer1.SuspendLayout();
			this.pnlAnnotation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvIndexGed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.affichageIndexGedBindingSource)).BeginInit();
			this.panCommandeImage.SuspendLayout();
			this.pnlImprimer.SuspendLayout();
			this.pnlChangerPage.SuspendLayout();
			this.pnlZoom.SuspendLayout();
			this.pnlBouger.SuspendLayout();
			this.pnlBougerpage.SuspendLayout();
			this.pnlRotation.SuspendLayout();
			this.pnlAjouterPage.SuspendLayout();
			this.pnlEnregistrer.SuspendLayout();
			this.pnlParam.SuspendLayout();
			this.pnlLegende.SuspendLayout();
			this.stpBarreStatut.SuspendLayout();
			this.pnlAutreDocument.SuspendLayout();
			this.SuspendLayout();
			// 
			// sbcPrincipal
			// 
			this.sbcPrincipal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.sbcPrincipal.Cursor = System.Windows.Forms.Cursors.Default;
			this.sbcPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sbcPrincipal.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.sbcPrincipal.HighlightedColor = System.Drawing.SystemColors.InactiveBorder;
			this.sbcPrincipal.IsCollapsed = false;
			this.sbcPrincipal.Location = new System.Drawing.Point(0, 114);
			this.sbcPrincipal.Name = "sbcPrincipal";
			this.sbcPrincipal.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// sbcPrincipal.Panel1
			// 
			this.sbcPrincipal.Panel1.Controls.Add(this.splitButtonContainer1);
			this.sbcPrincipal.Panel1.Controls.Add(this.pnlAnnotation);
			// 
			// sbcPrincipal.Panel2
			// 
			this.sbcPrincipal.Panel2.Controls.Add(this.dgvIndexGed);
			this.sbcPrincipal.Panel2MinSize = 0;
			this.sbcPrincipal.PanelToHide = VALVIDEX.Framework.Win.Composants.VALVIDEXSplitButtonContainer.PanelToHideValeur.Panel2;
			this.sbcPrincipal.Size = new System.Drawing.Size(517, 382);
			this.sbcPrincipal.SplitterDistance = 282;
			this.sbcPrincipal.SplitterWidth = 6;
			this.sbcPrincipal.TabIndex = 0;
			this.sbcPrincipal.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.sbcPrincipal_SplitterMoved);
			this.sbcPrincipal.MouseDown += new System.Windows.Forms.MouseEventHandler(this.sbcPrincipal_MouseDown);
			this.sbcPrincipal.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sbcPrincipal_MouseUp);
			// 
			// splitButtonContainer1
			// 
			this.splitButtonContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitButtonContainer1.Cursor = System.Windows.Forms.Cursors.Default;
			this.splitButtonContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitButtonContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitButtonContainer1.HighlightedColor = System.Drawing.SystemColors.InactiveBorder;
			this.splitButtonContainer1.IsCollapsed = false;
			this.splitButtonContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitButtonContainer1.Name = "splitButtonContainer1";
			// 
			// splitButtonContainer1.Panel1
			// 
			this.splitButtonContainer1.Panel1.Controls.Add(this.lbImage);
			this.splitButtonContainer1.Panel1MinSize = 0;
			// 
			// splitButtonContainer1.Panel2
			// 
			this.splitButtonContainer1.Panel2.Controls.Add(this.scalablePictureBox1);
			this.splitButtonContainer1.Panel2.Resize += new System.EventHandler(this.splitButtonContainer1_Panel2_Resize);
			this.splitButtonContainer1.PanelToHide = VALVIDEX.Framework.Win.Composants.VALVIDEXSplitButtonContainer.PanelToHideValeur.AucuneValeur;
			this.splitButtonContainer1.Size = new System.Drawing.Size(517, 245);
			this.splitButtonContainer1.SplitterDistance = 100;
			this.splitButtonContainer1.SplitterWidth = 6;
			this.splitButtonContainer1.TabIndex = 0;
			// 
			// lbImage
			// 
			this.lbImage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbImage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.lbImage.FormattingEnabled = true;
			this.lbImage.ItemHeight = 1;
			this.lbImage.Location = new System.Drawing.Point(0, 0);
			this.lbImage.Name = "lbImage";
			this.lbImage.Size = new System.Drawing.Size(96, 241);
			this.lbImage.TabIndex = 1;
			this.lbImage.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbImage_DrawItem);
			this.lbImage.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.lbImage_MeasureItem);
			this.lbImage.SelectedIndexChanged += new System.EventHandler(this.lbImage_SelectedIndexChanged);
			this.lbImage.SizeChanged += new System.EventHandler(this.lbImage_SizeChanged);
			// 
			// scalablePictureBox1
			// 
			this.scalablePictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scalablePictureBox1.Location = new System.Drawing.Point(0, 0);
			this.scalablePictureBox1.ModeAffichage = QAlbum.ModeAffichageValeur.RedimensionnementHauteur;
			this.scalablePictureBox1.Name = "scalablePictureBox1";
			this.scalablePictureBox1.Picture = null;
			this.scalablePictureBox1.PictureTrackerVisible = false;
			this.scalablePictureBox1.PositionFenetreZoom = new System.Drawing.Point(250, 119);
			this.scalablePictureBox1.ScrollPosition = new System.Drawing.Point(0, 0);
			this.scalablePictureBox1.Size = new System.Drawing.Size(407, 241);
			this.scalablePictureBox1.TabIndex = 3;
			this.scalablePictureBox1.Zoom = 0D;
			this.scalablePictureBox1.ZoomMax = 100;
			this.scalablePictureBox1.ChangementZoomEvent += new QAlbum.ScalablePictureBox.ChangementZoomEventHandler(this.scalablePictureBox1_ChangementZoomEvent);
			this.scalablePictureBox1.Resize += new System.EventHandler(this.Visionneuse_Resize);
			// 
			// pnlAnnotation
			// 
			this.pnlAnnotation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlAnnotation.Controls.Add(this.tbxAnnotation);
			this.pnlAnnotation.Controls.Add(this.lblAnnotation);
			this.pnlAnnotation.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlAnnotation.Location = new System.Drawing.Point(0, 245);
			this.pnlAnnotation.Name = "pnlAnnotation";
			this.pnlAnnotation.Size = new System.Drawing.Size(517, 37);
			this.pnlAnnotation.TabIndex = 1;
			// 
			// tbxAnnotation
			// 
			this.tbxAnnotation.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.tbxAnnotation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbxAnnotation.ForeColor = System.Drawing.SystemColors.WindowText;
			this.tbxAnnotation.Location = new System.Drawing.Point(76, 0);
			this.tbxAnnotation.Name = "tbxAnnotation";
			this.tbxAnnotation.Size = new System.Drawing.Size(439, 35);
			this.tbxAnnotation.TabIndex = 1;
			// 
			// lblAnnotation
			// 
			this.lblAnnotation.AutoSize = true;
			this.lblAnnotation.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblAnnotation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAnnotation.Location = new System.Drawing.Point(0, 0);
			this.lblAnnotation.Name = "lblAnnotation";
			this.lblAnnotation.Size = new System.Drawing.Size(76, 13);
			this.lblAnnotation.TabIndex = 0;
			this.lblAnnotation.Text = "Annotation :";
			// 
			// dgvIndexGed
			// 
			this.dgvIndexGed.AllowUserToAddRows = false;
			this.dgvIndexGed.AllowUserToDeleteRows = false;
			this.dgvIndexGed.AutoGenerateColumns = false;
			this.dgvIndexGed.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvIndexGed.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvIndexGed.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColonneIndex,
            this.ColonneValeur,
            this.ColonneSupprimerAncre,
            this.ColonneValeurDonnee,
            this.ColonneSupprimerDonnee});
			this.dgvIndexGed.DataSource = this.affichageIndexGedBindingSource;
			this.dgvIndexGed.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvIndexGed.Location = new System.Drawing.Point(0, 0);
			this.dgvIndexGed.MultiSelect = false;
			this.dgvIndexGed.Name = "dgvIndexGed";
			this.dgvIndexGed.ReadOnly = true;
			this.dgvIndexGed.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvIndexGed.Size = new System.Drawing.Size(513, 90);
			this.dgvIndexGed.TabIndex = 0;
			this.dgvIndexGed.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvIndexGed_CellMouseMove);
			this.dgvIndexGed.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvIndexGed_CellPainting);
			this.dgvIndexGed.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvIndexGed_CellValueChanged);
			this.dgvIndexGed.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvIndexGed_CurrentCellDirtyStateChanged);
			this.dgvIndexGed.SelectionChanged += new System.EventHandler(this.dgvIndexGed_SelectionChanged);
			// 
			// ColonneIndex
			// 
			this.ColonneIndex.DataPropertyName = "IndexGed";
			this.ColonneIndex.FillWeight = 110F;
			this.ColonneIndex.HeaderText = "Index";
			this.ColonneIndex.Name = "ColonneIndex";
			this.ColonneIndex.ReadOnly = true;
			// 
			// ColonneValeur
			// 
			this.ColonneValeur.DataPropertyName = "Valeur";
			this.ColonneValeur.FillWeight = 92.74112F;
			this.ColonneValeur.HeaderText = "Valeur";
			this.ColonneValeur.Name = "ColonneValeur";
			this.ColonneValeur.ReadOnly = true;
			// 
			// ColonneSupprimerAncre
			// 
			this.ColonneSupprimerAncre.FillWeight = 40F;
			this.ColonneSupprimerAncre.HeaderText = "Supprimer";
			this.ColonneSupprimerAncre.MinimumWidth = 40;
			this.ColonneSupprimerAncre.Name = "ColonneSupprimerAncre";
			this.ColonneSupprimerAncre.ReadOnly = true;
			this.ColonneSupprimerAncre.Visible = false;
			// 
			// ColonneValeurDonnee
			// 
			this.ColonneValeurDonnee.DataPropertyName = "Ancre";
			this.ColonneValeurDonnee.HeaderText = "Donnee";
			this.ColonneValeurDonnee.Name = "ColonneValeurDonnee";
			this.ColonneValeurDonnee.ReadOnly = true;
			this.ColonneValeurDonnee.Visible = false;
			// 
			// ColonneSupprimerDonnee
			// 
			this.ColonneSupprimerDonnee.FillWeight = 40F;
			this.ColonneSupprimerDonnee.HeaderText = "Supprimer";
			this.ColonneSupprimerDonnee.MinimumWidth = 40;
			this.ColonneSupprimerDonnee.Name = "ColonneSupprimerDonnee";
			this.ColonneSupprimerDonnee.ReadOnly = true;
			this.ColonneSupprimerDonnee.Visible = false;
			// 
			// affichageIndexGedBindingSource
			// 
			this.affichageIndexGedBindingSource.DataSource = typeof(VALVIDEX.Numerisation.Visionneuse.AffichageIndexGed);
			// 
			// panCommandeImage
			// 
			this.panCommandeImage.AutoSize = true;
			this.panCommandeImage.Controls.Add(this.pnlImprimer);
			this.panCommandeImage.Controls.Add(this.pnlChangerPage);
			this.panCommandeImage.Controls.Add(this.pnlZoom);
			this.panCommandeImage.Controls.Add(this.pnlBouger);
			this.panCommandeImage.Controls.Add(this.pnlBougerpage);
			this.panCommandeImage.Controls.Add(this.pnlRotation);
			this.panCommandeImage.Controls.Add(this.pnlAjouterPage);
			this.panCommandeImage.Controls.Add(this.pnlEnregistrer);
			this.panCommandeImage.Controls.Add(this.pnlParam);
			this.panCommandeImage.Controls.Add(this.pnlLegende);
			this.panCommandeImage.Dock = System.Windows.Forms.DockStyle.Top;
			this.panCommandeImage.Location = new System.Drawing.Point(0, 0);
			this.panCommandeImage.Name = "panCommandeImage";
			this.panCommandeImage.Size = new System.Drawing.Size(517, 76);
			this.panCommandeImage.TabIndex = 1;
			// 
			// pnlImprimer
			// 
			this.pnlImprimer.Controls.Add(this.btnImprimer);
			this.pnlImprimer.Location = new System.Drawing.Point(3, 3);
			this.pnlImprimer.Name = "pnlImprimer";
			this.pnlImprimer.Size = new System.Drawing.Size(36, 32);
			this.pnlImprimer.TabIndex = 15;
			// 
			// btnImprimer
			// 
			this.btnImprimer.AccessibleDescription = "";
			this.btnImprimer.Image = ((System.Drawing.Image)(resources.GetObject("btnImprimer.Image")));
			this.btnImprimer.Location = new System.Drawing.Point(4, 2);
			this.btnImprimer.Name = "btnImprimer";
			this.btnImprimer.Size = new System.Drawing.Size(28, 28);
			this.btnImprimer.TabIndex = 9;
			this.toolTip1.SetToolTip(this.btnImprimer, "Imprimer");
			this.btnImprimer.UseVisualStyleBackColor = true;
			this.btnImprimer.Click += new System.EventHandler(this.btnImprimer_Click);
			// 
			// pnlChangerPage
			// 
			this.pnlChangerPage.Controls.Add(this.valvidexLabel1);
			this.pnlChangerPage.Controls.Add(this.tbxPageSur);
			this.pnlChangerPage.Controls.Add(this.tbxPageNumero);
			this.pnlChangerPage.Controls.Add(this.btnSuivant);
			this.pnlChangerPage.Controls.Add(this.btnPrecedent);
			this.pnlChangerPage.Location = new System.Drawing.Point(45, 3);
			this.pnlChangerPage.Name = "pnlChangerPage";
			this.pnlChangerPage.Size = new System.Drawing.Size(192, 32);
			this.pnlChangerPage.TabIndex = 18;
			// 
			// valvidexLabel1
			// 
			this.valvidexLabel1.AutoSize = true;
			this.valvidexLabel1.Location = new System.Drawing.Point(53, 9);
			this.valvidexLabel1.Name = "valvidexLabel1";
			this.valvidexLabel1.Size = new System.Drawing.Size(12, 13);
			this.valvidexLabel1.TabIndex = 12;
			this.valvidexLabel1.Text = "/";
			// 
			// tbxPageSur
			// 
			this.tbxPageSur.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.tbxPageSur.ForeColor = System.Drawing.SystemColors.WindowText;
			this.tbxPageSur.Location = new System.Drawing.Point(67, 6);
			this.tbxPageSur.Name = "tbxPageSur";
			this.tbxPageSur.ReadOnly = true;
			this.tbxPageSur.Size = new System.Drawing.Size(47, 20);
			this.tbxPageSur.TabIndex = 11;
			this.tbxPageSur.TabStop = false;
			// 
			// tbxPageNumero
			// 
			this.tbxPageNumero.BackColor = System.Drawing.SystemColors.Window;
			this.tbxPageNumero.ForeColor = System.Drawing.SystemColors.WindowText;
			this.tbxPageNumero.Location = new System.Drawing.Point(4, 6);
			this.tbxPageNumero.Name = "tbxPageNumero";
			this.tbxPageNumero.Size = new System.Drawing.Size(47, 20);
			this.tbxPageNumero.TabIndex = 10;
			this.tbxPageNumero.TextChanged += new System.EventHandler(this.tbxPageNumero_TextChanged);
			// 
			// btnSuivant
			// 
			this.btnSuivant.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Suivant;
			this.btnSuivant.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSuivant.ImageIndex = 43;
			this.btnSuivant.Location = new System.Drawing.Point(160, 2);
			this.btnSuivant.Name = "btnSuivant";
			this.btnSuivant.Size = new System.Drawing.Size(28, 28);
			this.btnSuivant.TabIndex = 8;
			this.toolTip1.SetToolTip(this.btnSuivant, "Page suivante");
			this.btnSuivant.UseVisualStyleBackColor = true;
			this.btnSuivant.Click += new System.EventHandler(this.btnSuivant_Click);
			// 
			// btnPrecedent
			// 
			this.btnPrecedent.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Precedent;
			this.btnPrecedent.Enabled = false;
			this.btnPrecedent.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnPrecedent.ImageIndex = 33;
			this.btnPrecedent.Location = new System.Drawing.Point(126, 2);
			this.btnPrecedent.Name = "btnPrecedent";
			this.btnPrecedent.Size = new System.Drawing.Size(28, 28);
			this.btnPrecedent.TabIndex = 9;
			this.toolTip1.SetToolTip(this.btnPrecedent, "Page précédente");
			this.btnPrecedent.UseVisualStyleBackColor = true;
			this.btnPrecedent.Click += new System.EventHandler(this.btnSuivant_Click);
			// 
			// pnlZoom
			// 
			this.pnlZoom.Controls.Add(this.btnZoomMoins);
			this.pnlZoom.Controls.Add(this.cbZoom);
			this.pnlZoom.Controls.Add(this.btnZoomPlus);
			this.pnlZoom.Location = new System.Drawing.Point(243, 3);
			this.pnlZoom.Name = "pnlZoom";
			this.pnlZoom.Size = new System.Drawing.Size(130, 32);
			this.pnlZoom.TabIndex = 13;
			// 
			// btnZoomMoins
			// 
			this.btnZoomMoins.Location = new System.Drawing.Point(4, 4);
			this.btnZoomMoins.Name = "btnZoomMoins";
			this.btnZoomMoins.Size = new System.Drawing.Size(25, 23);
			this.btnZoomMoins.TabIndex = 5;
			this.btnZoomMoins.Text = "-";
			this.toolTip1.SetToolTip(this.btnZoomMoins, "Zoom -");
			this.btnZoomMoins.UseVisualStyleBackColor = true;
			this.btnZoomMoins.Click += new System.EventHandler(this.btnZoomMoins_Click);
			// 
			// cbZoom
			// 
			this.cbZoom.BackColor = System.Drawing.SystemColors.Window;
			this.cbZoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbZoom.FormattingEnabled = true;
			this.cbZoom.Location = new System.Drawing.Point(35, 5);
			this.cbZoom.Name = "cbZoom";
			this.cbZoom.Size = new System.Drawing.Size(60, 21);
			this.cbZoom.TabIndex = 4;
			// 
			// btnZoomPlus
			// 
			this.btnZoomPlus.Location = new System.Drawing.Point(101, 4);
			this.btnZoomPlus.Name = "btnZoomPlus";
			this.btnZoomPlus.Size = new System.Drawing.Size(25, 23);
			this.btnZoomPlus.TabIndex = 3;
			this.btnZoomPlus.Text = "+";
			this.toolTip1.SetToolTip(this.btnZoomPlus, "Zoom +");
			this.btnZoomPlus.UseVisualStyleBackColor = true;
			this.btnZoomPlus.Click += new System.EventHandler(this.btnZoomPlus_Click);
			// 
			// pnlBouger
			// 
			this.pnlBouger.Controls.Add(this.btnBouger);
			this.pnlBouger.Location = new System.Drawing.Point(379, 3);
			this.pnlBouger.Name = "pnlBouger";
			this.pnlBouger.Size = new System.Drawing.Size(36, 32);
			this.pnlBouger.TabIndex = 11;
			// 
			// btnBouger
			// 
			this.btnBouger.Image = ((System.Drawing.Image)(resources.GetObject("btnBouger.Image")));
			this.btnBouger.Location = new System.Drawing.Point(4, 2);
			this.btnBouger.Name = "btnBouger";
			this.btnBouger.Size = new System.Drawing.Size(28, 28);
			this.btnBouger.TabIndex = 4;
			this.toolTip1.SetToolTip(this.btnBouger, "Ouvrir la fenêtre permettant de se déplacer sur l\'image");
			this.btnBouger.UseVisualStyleBackColor = true;
			this.btnBouger.Click += new System.EventHandler(this.btnBouger_Click);
			// 
			// pnlBougerpage
			// 
			this.pnlBougerpage.Controls.Add(this.btnDescendre);
			this.pnlBougerpage.Controls.Add(this.btnMonter);
			this.pnlBougerpage.Location = new System.Drawing.Point(421, 3);
			this.pnlBougerpage.Name = "pnlBougerpage";
			this.pnlBougerpage.Size = new System.Drawing.Size(70, 32);
			this.pnlBougerpage.TabIndex = 10;
			// 
			// btnDescendre
			// 
			this.btnDescendre.Image = ((System.Drawing.Image)(resources.GetObject("btnDescendre.Image")));
			this.btnDescendre.Location = new System.Drawing.Point(38, 2);
			this.btnDescendre.Name = "btnDescendre";
			this.btnDescendre.Size = new System.Drawing.Size(28, 28);
			this.btnDescendre.TabIndex = 0;
			this.toolTip1.SetToolTip(this.btnDescendre, "Descendre la page courante");
			this.btnDescendre.UseVisualStyleBackColor = true;
			this.btnDescendre.Click += new System.EventHandler(this.btnDescendre_Click);
			// 
			// btnMonter
			// 
			this.btnMonter.Image = ((System.Drawing.Image)(resources.GetObject("btnMonter.Image")));
			this.btnMonter.Location = new System.Drawing.Point(4, 2);
			this.btnMonter.Name = "btnMonter";
			this.btnMonter.Size = new System.Drawing.Size(28, 28);
			this.btnMonter.TabIndex = 1;
			this.toolTip1.SetToolTip(this.btnMonter, "Monter la page courante");
			this.btnMonter.UseVisualStyleBackColor = true;
			this.btnMonter.Click += new System.EventHandler(this.btnMonter_Click);
			// 
			// pnlRotation
			// 
			this.pnlRotation.Controls.Add(this.btnRotationG);
			this.pnlRotation.Controls.Add(this.btnRotationD);
			this.pnlRotation.Location = new System.Drawing.Point(3, 41);
			this.pnlRotation.Name = "pnlRotation";
			this.pnlRotation.Size = new System.Drawing.Size(70, 32);
			this.pnlRotation.TabIndex = 12;
			// 
			// btnRotationG
			// 
			this.btnRotationG.Image = ((System.Drawing.Image)(resources.GetObject("btnRotationG.Image")));
			this.btnRotationG.Location = new System.Drawing.Point(38, 2);
			this.btnRotationG.Name = "btnRotationG";
			this.btnRotationG.Size = new System.Drawing.Size(28, 28);
			this.btnRotationG.TabIndex = 6;
			this.toolTip1.SetToolTip(this.btnRotationG, "Rotation de 90° vers la gauche");
			this.btnRotationG.UseVisualStyleBackColor = true;
			this.btnRotationG.Click += new System.EventHandler(this.btnRotationG_Click);
			// 
			// btnRotationD
			// 
			this.btnRotationD.Image = ((System.Drawing.Image)(resources.GetObject("btnRotationD.Image")));
			this.btnRotationD.Location = new System.Drawing.Point(4, 2);
			this.btnRotationD.Name = "btnRotationD";
			this.btnRotationD.Size = new System.Drawing.Size(28, 28);
			this.btnRotationD.TabIndex = 7;
			this.toolTip1.SetToolTip(this.btnRotationD, "Rotation de 90° vers la droite");
			this.btnRotationD.UseVisualStyleBackColor = true;
			this.btnRotationD.Click += new System.EventHandler(this.btnRotationG_Click);
			// 
			// pnlAjouterPage
			// 
			this.pnlAjouterPage.Controls.Add(this.btnSupprimer);
			this.pnlAjouterPage.Controls.Add(this.btnAjouter);
			this.pnlAjouterPage.Location = new System.Drawing.Point(79, 41);
			this.pnlAjouterPage.Name = "pnlAjouterPage";
			this.pnlAjouterPage.Size = new System.Drawing.Size(70, 32);
			this.pnlAjouterPage.TabIndex = 16;
			// 
			// btnSupprimer
			// 
			this.btnSupprimer.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Supprimer;
			this.btnSupprimer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSupprimer.ImageIndex = 44;
			this.btnSupprimer.Location = new System.Drawing.Point(38, 2);
			this.btnSupprimer.Name = "btnSupprimer";
			this.btnSupprimer.Size = new System.Drawing.Size(28, 28);
			this.btnSupprimer.TabIndex = 6;
			this.toolTip1.SetToolTip(this.btnSupprimer, "Supprimer une page");
			this.btnSupprimer.UseVisualStyleBackColor = true;
			this.btnSupprimer.Click += new System.EventHandler(this.btnSupprimer_Click);
			// 
			// btnAjouter
			// 
			this.btnAjouter.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Ajouter;
			this.btnAjouter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnAjouter.ImageIndex = 7;
			this.btnAjouter.Location = new System.Drawing.Point(4, 2);
			this.btnAjouter.Name = "btnAjouter";
			this.btnAjouter.Size = new System.Drawing.Size(28, 28);
			this.btnAjouter.TabIndex = 7;
			this.toolTip1.SetToolTip(this.btnAjouter, "Ajouter une page");
			this.btnAjouter.UseVisualStyleBackColor = true;
			this.btnAjouter.Click += new System.EventHandler(this.btnAjouter_Click);
			// 
			// pnlEnregistrer
			// 
			this.pnlEnregistrer.Controls.Add(this.btnEnregistrerSous);
			this.pnlEnregistrer.Location = new System.Drawing.Point(155, 41);
			this.pnlEnregistrer.Name = "pnlEnregistrer";
			this.pnlEnregistrer.Size = new System.Drawing.Size(36, 32);
			this.pnlEnregistrer.TabIndex = 17;
			// 
			// btnEnregistrerSous
			// 
			this.btnEnregistrerSous.Enabled = false;
			this.btnEnregistrerSous.Image = ((System.Drawing.Image)(resources.GetObject("btnEnregistrerSous.Image")));
			this.btnEnregistrerSous.Location = new System.Drawing.Point(4, 2);
			this.btnEnregistrerSous.Name = "btnEnregistrerSous";
			this.btnEnregistrerSous.Size = new System.Drawing.Size(28, 28);
			this.btnEnregistrerSous.TabIndex = 11;
			this.toolTip1.SetToolTip(this.btnEnregistrerSous, "Enregistrer sous");
			this.btnEnregistrerSous.UseVisualStyleBackColor = true;
			this.btnEnregistrerSous.Click += new System.EventHandler(this.btnEnregistrerSous_Click);
			// 
			// pnlParam
			// 
			this.pnlParam.Controls.Add(this.btnParametrageZoom);
			this.pnlParam.Location = new System.Drawing.Point(197, 41);
			this.pnlParam.Name = "pnlParam";
			this.pnlParam.Size = new System.Drawing.Size(97, 32);
			this.pnlParam.TabIndex = 20;
			// 
			// btnParametrageZoom
			// 
			this.btnParametrageZoom.Location = new System.Drawing.Point(4, 5);
			this.btnParametrageZoom.Name = "btnParametrageZoom";
			this.btnParametrageZoom.Size = new System.Drawing.Size(89, 23);
			this.btnParametrageZoom.TabIndex = 20;
			this.btnParametrageZoom.Text = "Paramétrage";
			this.toolTip1.SetToolTip(this.btnParametrageZoom, "Paramétrage zoom");
			this.btnParametrageZoom.UseVisualStyleBackColor = true;
			this.btnParametrageZoom.Click += new System.EventHandler(this.btnParametrageZoom_Click);
			// 
			// pnlLegende
			// 
			this.pnlLegende.Controls.Add(this.btnLegende);
			this.pnlLegende.Location = new System.Drawing.Point(300, 41);
			this.pnlLegende.Name = "pnlLegende";
			this.pnlLegende.Size = new System.Drawing.Size(32, 32);
			this.pnlLegende.TabIndex = 23;
			this.pnlLegende.Visible = false;
			// 
			// btnLegende
			// 
			this.btnLegende.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Aide;
			this.btnLegende.ImageIndex = 6;
			this.btnLegende.Location = new System.Drawing.Point(2, 2);
			this.btnLegende.Name = "btnLegende";
			this.btnLegende.Size = new System.Drawing.Size(28, 28);
			this.btnLegende.TabIndex = 23;
			this.toolTip1.SetToolTip(this.btnLegende, "Aide");
			this.btnLegende.UseVisualStyleBackColor = true;
			this.btnLegende.Click += new System.EventHandler(this.btnLegende_Click);
			// 
			// stpBarreStatut
			// 
			this.stpBarreStatut.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBarOuverture,
            this.tslMessageBarreEtat});
			this.stpBarreStatut.Location = new System.Drawing.Point(0, 496);
			this.stpBarreStatut.Name = "stpBarreStatut";
			this.stpBarreStatut.Size = new System.Drawing.Size(517, 22);
			this.stpBarreStatut.TabIndex = 3;
			this.stpBarreStatut.Text = "statusStrip1";
			// 
			// toolStripProgressBarOuverture
			// 
			this.toolStripProgressBarOuverture.Name = "toolStripProgressBarOuverture";
			this.toolStripProgressBarOuverture.Size = new System.Drawing.Size(100, 16);
			// 
			// tslMessageBarreEtat
			// 
			this.tslMessageBarreEtat.Name = "tslMessageBarreEtat";
			this.tslMessageBarreEtat.Size = new System.Drawing.Size(37, 17);
			this.tslMessageBarreEtat.Text = "          ";
			// 
			// pnlAutreDocument
			// 
			this.pnlAutreDocument.Controls.Add(this.btnRestaurer);
			this.pnlAutreDocument.Controls.Add(this.btnEnregistrerDoc);
			this.pnlAutreDocument.Controls.Add(this.btnOuvrirAutreDocument);
			this.pnlAutreDocument.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlAutreDocument.Location = new System.Drawing.Point(0, 76);
			this.pnlAutreDocument.Name = "pnlAutreDocument";
			this.pnlAutreDocument.Size = new System.Drawing.Size(517, 38);
			this.pnlAutreDocument.TabIndex = 4;
			// 
			// btnRestaurer
			// 
			this.btnRestaurer.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Restaurer;
			this.btnRestaurer.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnRestaurer.ImageIndex = 38;
			this.btnRestaurer.Location = new System.Drawing.Point(184, 7);
			this.btnRestaurer.Name = "btnRestaurer";
			this.btnRestaurer.Size = new System.Drawing.Size(146, 23);
			this.btnRestaurer.TabIndex = 13;
			this.btnRestaurer.Text = "Restaurer le document";
			this.btnRestaurer.UseVisualStyleBackColor = true;
			this.btnRestaurer.Visible = false;
			this.btnRestaurer.Click += new System.EventHandler(this.btnRestaurer_Click);
			// 
			// btnEnregistrerDoc
			// 
			this.btnEnregistrerDoc.Image = ((System.Drawing.Image)(resources.GetObject("btnEnregistrerDoc.Image")));
			this.btnEnregistrerDoc.Location = new System.Drawing.Point(12, 4);
			this.btnEnregistrerDoc.Name = "btnEnregistrerDoc";
			this.btnEnregistrerDoc.Size = new System.Drawing.Size(28, 28);
			this.btnEnregistrerDoc.TabIndex = 12;
			this.toolTip1.SetToolTip(this.btnEnregistrerDoc, "Enregistrer sous");
			this.btnEnregistrerDoc.UseVisualStyleBackColor = true;
			this.btnEnregistrerDoc.Click += new System.EventHandler(this.btnEnregistrerSous_Click);
			// 
			// btnOuvrirAutreDocument
			// 
			this.btnOuvrirAutreDocument.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
			this.btnOuvrirAutreDocument.Location = new System.Drawing.Point(167, 6);
			this.btnOuvrirAutreDocument.Name = "btnOuvrirAutreDocument";
			this.btnOuvrirAutreDocument.Size = new System.Drawing.Size(183, 23);
			this.btnOuvrirAutreDocument.TabIndex = 0;
			this.btnOuvrirAutreDocument.Text = "Ouvrir avec le programme associé";
			this.btnOuvrirAutreDocument.UseVisualStyleBackColor = true;
			this.btnOuvrirAutreDocument.Click += new System.EventHandler(this.btnOuvrirAutreDocument_Click);
			// 
			// Visionneuse
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CleProprietes = "Visionneuse";
			this.ClientSize = new System.Drawing.Size(517, 518);
			this.Controls.Add(this.sbcPrincipal);
			this.Controls.Add(this.stpBarreStatut);
			this.Controls.Add(this.pnlAutreDocument);
			this.Controls.Add(this.panCommandeImage);
			this.MinimumSize = new System.Drawing.Size(500, 500);
			this.Name = "Visionneuse";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Visionneuse";
			this.Activated += new System.EventHandler(this.Visionneuse_Activated);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.fmImage_FormClosed);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Visionneuse_KeyDown);
			this.Resize += new System.EventHandler(this.Visionneuse_Resize);
			this.sbcPrincipal.Panel1.ResumeLayout(false);
			this.sbcPrincipal.Panel2.ResumeLayout(false);
			this.sbcPrincipal.ResumeLayout(false);
			this.splitButtonContainer1.Panel1.ResumeLayout(false);
			this.splitButtonContainer1.Panel2.ResumeLayout(false);
			this.splitButtonContainer1.ResumeLayout(false);
			this.pnlAnnotation.ResumeLayout(false);
			this.pnlAnnotation.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvIndexGed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.affichageIndexGedBindingSource)).EndInit();
			this.panCommandeImage.ResumeLayout(false);
			this.pnlImprimer.ResumeLayout(false);
			this.pnlChangerPage.ResumeLayout(false);
			this.pnlChangerPage.PerformLayout();
			this.pnlZoom.ResumeLayout(false);
			this.pnlBouger.ResumeLayout(false);
			this.pnlBougerpage.ResumeLayout(false);
			this.pnlRotation.ResumeLayout(false);
			this.pnlAjouterPage.ResumeLayout(false);
			this.pnlEnregistrer.ResumeLayout(false);
			this.pnlParam.ResumeLayout(false);
			this.pnlLegende.ResumeLayout(false);
			this.stpBarreStatut.ResumeLayout(false);
			this.stpBarreStatut.PerformLayout();
			this.pnlAutreDocument.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
