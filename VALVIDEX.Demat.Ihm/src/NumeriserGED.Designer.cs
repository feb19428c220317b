namespace VALVIDEX.Demat.Ihm
{
    partial class NumeriserGED
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.valvidexLabel1 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.btnSelectionScanner = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.lblNomScanner = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.valvidexLabel2 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.rdbFactFournisseurs = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.rdbFactClients = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.rdbAutresDoc = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.rdbReleves = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.valvidexLabel3 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.valvidexLabel4 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.lblTypeDoc = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.btnNumeriser = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnFermer = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.panParam = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
            this.pnlWIA = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
            this.pnlChoixPage = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
            this.rdbMultiPage = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.rdbMonoPage = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.rdbTypeScannerChargeur = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.rdbTypeScannerPlat = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.pnlCouleurWIA = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
            this.rdbGris = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.rdbNoirEtBlanc = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.chkRectoVerso = new VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox();
            this.lblAnnotation = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.tbxAnnotation = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.dtcPeriode = new VALVIDEX.Framework.Win.Composants.VALVIDEXDateSansJour(this.components);
            this.panTypeDoc = new System.Windows.Forms.Panel();
            this.rdbDocMulti = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.rdbDocMonoPage = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.dtcDateReception = new VALVIDEX.Framework.Win.Composants.VALVIDEXDate();
            this.btnConfigurer = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.panParam.SuspendLayout();
            this.pnlWIA.SuspendLayout();
            this.pnlChoixPage.SuspendLayout();
            this.pnlCouleurWIA.SuspendLayout();
            this.panTypeDoc.SuspendLayout();
            this.SuspendLayout();
            // 
            // valvidexLabel1
            // 
            this.valvidexLabel1.AutoSize = true;
            this.valvidexLabel1.Location = new System.Drawing.Point(12, 17);
            this.valvidexLabel1.Name = "valvidexLabel1";
            this.valvidexLabel1.Size = new System.Drawing.Size(53, 13);
            this.valvidexLabel1.TabIndex = 0;
            this.valvidexLabel1.Text = "Scanner :";
            // 
            // btnSelectionScanner
            // 
            this.btnSelectionScanner.Location = new System.Drawing.Point(274, 12);
            this.btnSelectionScanner.Name = "btnSelectionScanner";
            this.btnSelectionScanner.Size = new System.Drawing.Size(24, 23);
            this.btnSelectionScanner.TabIndex = 0;
            this.btnSelectionScanner.Text = "...";
            this.btnSelectionScanner.UseVisualStyleBackColor = true;
            this.btnSelectionScanner.Click += new System.EventHandler(this.btnSelectionScanner_Click);
            // 
            // lblNomScanner
            // 
            this.lblNomScanner.Location = new System.Drawing.Point(62, 17);
            this.lblNomScanner.Name = "lblNomScanner";
            this.lblNomScanner.Size = new System.Drawing.Size(201, 13);
            this.lblNomScanner.TabIndex = 2;
            this.lblNomScanner.Text = "NomScanner";
            // 
            // valvidexLabel2
            // 
            this.valvidexLabel2.AutoSize = true;
            this.valvidexLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valvidexLabel2.Location = new System.Drawing.Point(6, 7);
            this.valvidexLabel2.Name = "valvidexLabel2";
            this.valvidexLabel2.Size = new System.Drawing.Size(120, 13);
            this.valvidexLabel2.TabIndex = 3;
            this.valvidexLabel2.Text = "Nature des documents :";
            // 
            // rdbFactFournisseurs
            // 
            this.rdbFactFournisseurs.AutoSize = true;
            this.rdbFactFournisseurs.Checked = true;
            this.rdbFactFournisseurs.Location = new System.Drawing.Point(19, 23);
            this.rdbFactFournisseurs.Name = "rdbFactFournisseurs";
            this.rdbFactFournisseurs.Size = new System.Drawing.Size(158, 17);
            this.rdbFactFournisseurs.TabIndex = 0;
            this.rdbFactFournisseurs.TabStop = true;
            this.rdbFactFournisseurs.Text = "Factures/avoirs fournisseurs";
            this.rdbFactFournisseurs.UseVisualStyleBackColor = true;
            this.rdbFactFournisseurs.CheckedChanged += new System.EventHandler(this.rdbReleves_CheckedChanged);
            // 
            // rdbFactClients
            // 
            this.rdbFactClients.AutoSize = true;
            this.rdbFactClients.Location = new System.Drawing.Point(19, 46);
            this.rdbFactClients.Name = "rdbFactClients";
            this.rdbFactClients.Size = new System.Drawing.Size(132, 17);
            this.rdbFactClients.TabIndex = 1;
            this.rdbFactClients.Text = "Factures/avoirs clients";
            this.rdbFactClients.UseVisualStyleBackColor = true;
            this.rdbFactClients.CheckedChanged += new System.EventHandler(this.rdbReleves_CheckedChanged);
            // 
            // rdbAutresDoc
            // 
            this.rdbAutresDoc.AutoSize = true;
            this.rdbAutresDoc.Location = new System.Drawing.Point(19, 92);
            this.rdbAutresDoc.Name = "rdbAutresDoc";
            this.rdbAutresDoc.Size = new System.Drawing.Size(110, 17);
            this.rdbAutresDoc.TabIndex = 3;
            this.rdbAutresDoc.Text = "Autres documents";
            this.rdbAutresDoc.UseVisualStyleBackColor = true;
            this.rdbAutresDoc.CheckedChanged += new System.EventHandler(this.rdbReleves_CheckedChanged);
            // 
            // rdbReleves
            // 
            this.rdbReleves.AutoSize = true;
            this.rdbReleves.Location = new System.Drawing.Point(19, 69);
            this.rdbReleves.Name = "rdbReleves";
            this.rdbReleves.Size = new System.Drawing.Size(113, 17);
            this.rdbReleves.TabIndex = 2;
            this.rdbReleves.Text = "Relevés bancaires";
            this.rdbReleves.UseVisualStyleBackColor = true;
            this.rdbReleves.CheckedChanged += new System.EventHandler(this.rdbReleves_CheckedChanged);
            // 
            // valvidexLabel3
            // 
            this.valvidexLabel3.AutoSize = true;
            this.valvidexLabel3.Location = new System.Drawing.Point(6, 128);
            this.valvidexLabel3.Name = "valvidexLabel3";
            this.valvidexLabel3.Size = new System.Drawing.Size(52, 13);
            this.valvidexLabel3.TabIndex = 8;
            this.valvidexLabel3.Text = "Période : ";
            // 
            // valvidexLabel4
            // 
            this.valvidexLabel4.AutoSize = true;
            this.valvidexLabel4.Location = new System.Drawing.Point(6, 157);
            this.valvidexLabel4.Name = "valvidexLabel4";
            this.valvidexLabel4.Size = new System.Drawing.Size(98, 13);
            this.valvidexLabel4.TabIndex = 10;
            this.valvidexLabel4.Text = "Date de réception :";
            // 
            // lblTypeDoc
            // 
            this.lblTypeDoc.AutoSize = true;
            this.lblTypeDoc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTypeDoc.Location = new System.Drawing.Point(6, 190);
            this.lblTypeDoc.Name = "lblTypeDoc";
            this.lblTypeDoc.Size = new System.Drawing.Size(107, 13);
            this.lblTypeDoc.TabIndex = 12;
            this.lblTypeDoc.Text = "Genre de document :";
            // 
            // btnNumeriser
            // 
            this.btnNumeriser.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.OK;
            this.btnNumeriser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNumeriser.ImageIndex = 3;
            this.btnNumeriser.Location = new System.Drawing.Point(232, 413);
            this.btnNumeriser.Name = "btnNumeriser";
            this.btnNumeriser.Size = new System.Drawing.Size(75, 23);
            this.btnNumeriser.TabIndex = 3;
            this.btnNumeriser.Text = "Ok";
            this.btnNumeriser.UseVisualStyleBackColor = true;
            this.btnNumeriser.Click += new System.EventHandler(this.btnNumeriser_Click);
            // 
            // btnFermer
            // 
            this.btnFermer.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Annuler;
            this.btnFermer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFermer.ImageIndex = 1;
            this.btnFermer.Location = new System.Drawing.Point(313, 413);
            this.btnFermer.Name = "btnFermer";
            this.btnFermer.Size = new System.Drawing.Size(75, 23);
            this.btnFermer.TabIndex = 4;
            this.btnFermer.Text = "Annuler";
            this.btnFermer.UseVisualStyleBackColor = true;
            this.btnFermer.Click += new System.EventHandler(this.btnFermer_Click);
            // 
            // panParam
            // 
            this.panParam.Controls.Add(this.pnlCouleurWIA);
            this.panParam.Controls.Add(this.chkRectoVerso);
            this.panParam.Controls.Add(this.lblAnnotation);
            this.panParam.Controls.Add(this.tbxAnnotation);
            this.panParam.Controls.Add(this.dtcPeriode);
            this.panParam.Controls.Add(this.panTypeDoc);
            this.panParam.Controls.Add(this.dtcDateReception);
            this.panParam.Controls.Add(this.rdbReleves);
            this.panParam.Controls.Add(this.valvidexLabel2);
            this.panParam.Controls.Add(this.rdbFactFournisseurs);
            this.panParam.Controls.Add(this.rdbFactClients);
            this.panParam.Controls.Add(this.rdbAutresDoc);
            this.panParam.Controls.Add(this.lblTypeDoc);
            this.panParam.Controls.Add(this.valvidexLabel3);
            this.panParam.Controls.Add(this.valvidexLabel4);
            this.panParam.Controls.Add(this.pnlWIA);
            this.panParam.Location = new System.Drawing.Point(6, 41);
            this.panParam.Name = "panParam";
            this.panParam.Size = new System.Drawing.Size(362, 366);
            this.panParam.TabIndex = 2;
            // 
            // pnlWIA
            // 
            this.pnlWIA.Controls.Add(this.pnlChoixPage);
            this.pnlWIA.Controls.Add(this.rdbTypeScannerChargeur);
            this.pnlWIA.Controls.Add(this.rdbTypeScannerPlat);
            this.pnlWIA.Location = new System.Drawing.Point(4, 206);
            this.pnlWIA.Name = "pnlWIA";
            this.pnlWIA.Size = new System.Drawing.Size(355, 50);
            this.pnlWIA.TabIndex = 24;
            this.pnlWIA.Visible = false;
            // 
            // pnlChoixPage
            // 
            this.pnlChoixPage.Controls.Add(this.rdbMultiPage);
            this.pnlChoixPage.Controls.Add(this.rdbMonoPage);
            this.pnlChoixPage.Location = new System.Drawing.Point(18, 26);
            this.pnlChoixPage.Name = "pnlChoixPage";
            this.pnlChoixPage.Size = new System.Drawing.Size(331, 21);
            this.pnlChoixPage.TabIndex = 25;
            // 
            // rdbMultiPage
            // 
            this.rdbMultiPage.AutoSize = true;
            this.rdbMultiPage.Enabled = false;
            this.rdbMultiPage.Location = new System.Drawing.Point(199, 2);
            this.rdbMultiPage.Name = "rdbMultiPage";
            this.rdbMultiPage.Size = new System.Drawing.Size(132, 17);
            this.rdbMultiPage.TabIndex = 24;
            this.rdbMultiPage.TabStop = true;
            this.rdbMultiPage.Text = "1 document multi-page";
            this.rdbMultiPage.UseVisualStyleBackColor = true;
            // 
            // rdbMonoPage
            // 
            this.rdbMonoPage.AutoSize = true;
            this.rdbMonoPage.Checked = true;
            this.rdbMonoPage.Enabled = false;
            this.rdbMonoPage.Location = new System.Drawing.Point(0, 2);
            this.rdbMonoPage.Name = "rdbMonoPage";
            this.rdbMonoPage.Size = new System.Drawing.Size(201, 17);
            this.rdbMonoPage.TabIndex = 23;
            this.rdbMonoPage.TabStop = true;
            this.rdbMonoPage.Text = "1 ou plusieurs documents mono page";
            this.rdbMonoPage.UseVisualStyleBackColor = true;
            // 
            // rdbTypeScannerChargeur
            // 
            this.rdbTypeScannerChargeur.AutoSize = true;
            this.rdbTypeScannerChargeur.Location = new System.Drawing.Point(120, 7);
            this.rdbTypeScannerChargeur.Name = "rdbTypeScannerChargeur";
            this.rdbTypeScannerChargeur.Size = new System.Drawing.Size(109, 17);
            this.rdbTypeScannerChargeur.TabIndex = 24;
            this.rdbTypeScannerChargeur.TabStop = true;
            this.rdbTypeScannerChargeur.Text = "Chargeur scanner";
            this.rdbTypeScannerChargeur.UseVisualStyleBackColor = true;
            this.rdbTypeScannerChargeur.CheckedChanged += new System.EventHandler(this.rdbTypeScannerPlat_CheckedChanged);
            // 
            // rdbTypeScannerPlat
            // 
            this.rdbTypeScannerPlat.AutoSize = true;
            this.rdbTypeScannerPlat.Checked = true;
            this.rdbTypeScannerPlat.Location = new System.Drawing.Point(12, 7);
            this.rdbTypeScannerPlat.Name = "rdbTypeScannerPlat";
            this.rdbTypeScannerPlat.Size = new System.Drawing.Size(102, 17);
            this.rdbTypeScannerPlat.TabIndex = 23;
            this.rdbTypeScannerPlat.TabStop = true;
            this.rdbTypeScannerPlat.Text = "Plateau scanner";
            this.rdbTypeScannerPlat.UseVisualStyleBackColor = true;
            this.rdbTypeScannerPlat.CheckedChanged += new System.EventHandler(this.rdbTypeScannerPlat_CheckedChanged);
            // 
            // pnlCouleurWIA
            // 
            this.pnlCouleurWIA.Controls.Add(this.rdbGris);
            this.pnlCouleurWIA.Controls.Add(this.rdbNoirEtBlanc);
            this.pnlCouleurWIA.Location = new System.Drawing.Point(33, 259);
            this.pnlCouleurWIA.Name = "pnlCouleurWIA";
            this.pnlCouleurWIA.Size = new System.Drawing.Size(200, 33);
            this.pnlCouleurWIA.TabIndex = 23;
            this.pnlCouleurWIA.Visible = false;
            // 
            // rdbGris
            // 
            this.rdbGris.AutoSize = true;
            this.rdbGris.Location = new System.Drawing.Point(100, 6);
            this.rdbGris.Name = "rdbGris";
            this.rdbGris.Size = new System.Drawing.Size(93, 17);
            this.rdbGris.TabIndex = 23;
            this.rdbGris.Text = "Niveau de gris";
            this.rdbGris.UseVisualStyleBackColor = true;
            // 
            // rdbNoirEtBlanc
            // 
            this.rdbNoirEtBlanc.AutoSize = true;
            this.rdbNoirEtBlanc.Checked = true;
            this.rdbNoirEtBlanc.Location = new System.Drawing.Point(9, 5);
            this.rdbNoirEtBlanc.Name = "rdbNoirEtBlanc";
            this.rdbNoirEtBlanc.Size = new System.Drawing.Size(85, 17);
            this.rdbNoirEtBlanc.TabIndex = 22;
            this.rdbNoirEtBlanc.TabStop = true;
            this.rdbNoirEtBlanc.Text = "Noir et blanc";
            this.rdbNoirEtBlanc.UseVisualStyleBackColor = true;
            // 
            // chkRectoVerso
            // 
            this.chkRectoVerso.AutoSize = true;
            this.chkRectoVerso.Location = new System.Drawing.Point(9, 259);
            this.chkRectoVerso.Name = "chkRectoVerso";
            this.chkRectoVerso.Size = new System.Drawing.Size(85, 17);
            this.chkRectoVerso.TabIndex = 19;
            this.chkRectoVerso.Text = "Recto-Verso";
            this.chkRectoVerso.UseVisualStyleBackColor = true;
            // 
            // lblAnnotation
            // 
            this.lblAnnotation.AutoSize = true;
            this.lblAnnotation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAnnotation.Location = new System.Drawing.Point(6, 290);
            this.lblAnnotation.Name = "lblAnnotation";
            this.lblAnnotation.Size = new System.Drawing.Size(58, 13);
            this.lblAnnotation.TabIndex = 18;
            this.lblAnnotation.Text = "Annotation";
            // 
            // tbxAnnotation
            // 
            this.tbxAnnotation.AcceptsReturn = true;
            this.tbxAnnotation.BackColor = System.Drawing.SystemColors.Window;
            this.tbxAnnotation.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxAnnotation.Location = new System.Drawing.Point(19, 306);
            this.tbxAnnotation.MaxLength = 100;
            this.tbxAnnotation.Multiline = true;
            this.tbxAnnotation.Name = "tbxAnnotation";
            this.tbxAnnotation.Size = new System.Drawing.Size(334, 46);
            this.tbxAnnotation.TabIndex = 17;
            // 
            // dtcPeriode
            // 
            this.dtcPeriode.BackColor = System.Drawing.Color.White;
            this.dtcPeriode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dtcPeriode.Date = null;
            this.dtcPeriode.LectureSeule = false;
            this.dtcPeriode.Location = new System.Drawing.Point(64, 125);
            this.dtcPeriode.Name = "dtcPeriode";
            this.dtcPeriode.Size = new System.Drawing.Size(68, 20);
            this.dtcPeriode.TabIndex = 4;
            // 
            // panTypeDoc
            // 
            this.panTypeDoc.Controls.Add(this.rdbDocMulti);
            this.panTypeDoc.Controls.Add(this.rdbDocMonoPage);
            this.panTypeDoc.Location = new System.Drawing.Point(19, 206);
            this.panTypeDoc.Name = "panTypeDoc";
            this.panTypeDoc.Size = new System.Drawing.Size(214, 47);
            this.panTypeDoc.TabIndex = 16;
            // 
            // rdbDocMulti
            // 
            this.rdbDocMulti.AutoSize = true;
            this.rdbDocMulti.Location = new System.Drawing.Point(0, 29);
            this.rdbDocMulti.Name = "rdbDocMulti";
            this.rdbDocMulti.Size = new System.Drawing.Size(132, 17);
            this.rdbDocMulti.TabIndex = 1;
            this.rdbDocMulti.Text = "1 document multi page";
            this.rdbDocMulti.UseVisualStyleBackColor = true;
            // 
            // rdbDocMonoPage
            // 
            this.rdbDocMonoPage.AutoSize = true;
            this.rdbDocMonoPage.Checked = true;
            this.rdbDocMonoPage.Location = new System.Drawing.Point(0, 6);
            this.rdbDocMonoPage.Name = "rdbDocMonoPage";
            this.rdbDocMonoPage.Size = new System.Drawing.Size(201, 17);
            this.rdbDocMonoPage.TabIndex = 0;
            this.rdbDocMonoPage.TabStop = true;
            this.rdbDocMonoPage.Text = "1 ou plusieurs documents mono page";
            this.rdbDocMonoPage.UseVisualStyleBackColor = true;
            // 
            // dtcDateReception
            // 
            this.dtcDateReception.BackColor = System.Drawing.Color.White;
            this.dtcDateReception.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dtcDateReception.Date = null;
            this.dtcDateReception.LectureSeule = false;
            this.dtcDateReception.Location = new System.Drawing.Point(110, 154);
            this.dtcDateReception.Name = "dtcDateReception";
            this.dtcDateReception.Size = new System.Drawing.Size(81, 20);
            this.dtcDateReception.TabIndex = 5;
            // 
            // btnConfigurer
            // 
            this.btnConfigurer.Location = new System.Drawing.Point(304, 12);
            this.btnConfigurer.Name = "btnConfigurer";
            this.btnConfigurer.Size = new System.Drawing.Size(80, 23);
            this.btnConfigurer.TabIndex = 1;
            this.btnConfigurer.Text = "Configuration";
            this.btnConfigurer.UseVisualStyleBackColor = true;
            this.btnConfigurer.Click += new System.EventHandler(this.btnConfigurer_Click);
            // 
            // NumeriserGED
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(390, 448);
            this.Controls.Add(this.btnConfigurer);
            this.Controls.Add(this.panParam);
            this.Controls.Add(this.btnFermer);
            this.Controls.Add(this.btnNumeriser);
            this.Controls.Add(this.lblNomScanner);
            this.Controls.Add(this.btnSelectionScanner);
            this.Controls.Add(this.valvidexLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "NumeriserGED";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Numériser";
            this.Load += new System.EventHandler(this.NumeriserGED_Load);
            this.panParam.ResumeLayout(false);
            this.panParam.PerformLayout();
            this.pnlWIA.ResumeLayout(false);
            this.pnlWIA.PerformLayout();
            this.pnlChoixPage.ResumeLayout(false);
            this.pnlChoixPage.PerformLayout();
            this.pnlCouleurWIA.ResumeLayout(false);
            this.pnlCouleurWIA.PerformLayout();
            this.panTypeDoc.ResumeLayout(false);
            this.panTypeDoc.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel1;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnSelectionScanner;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel lblNomScanner;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel2;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbFactFournisseurs;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbFactClients;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbAutresDoc;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbReleves;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel3;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel4;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel lblTypeDoc;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnNumeriser;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnFermer;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXPanel panParam;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnConfigurer;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXDate dtcDateReception;
        private System.Windows.Forms.Panel panTypeDoc;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbDocMulti;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbDocMonoPage;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXDateSansJour dtcPeriode;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel lblAnnotation;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox tbxAnnotation;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox chkRectoVerso;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXPanel pnlCouleurWIA;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbGris;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbNoirEtBlanc;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXPanel pnlWIA;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbTypeScannerChargeur;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbTypeScannerPlat;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXPanel pnlChoixPage;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbMultiPage;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbMonoPage;
    }
}
