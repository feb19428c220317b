namespace VALVIDEX.Numerisation.ModuleDeScan
{
    partial class Numeriser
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

        private void InitializeComponent()
        {
            this.valvidexLabel1 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.btnSelectionScanner = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.lblNomScanner = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.btnNumeriser = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnFermer = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnConfigurer = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.chkRectoVerso = new VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox();
            this.pnlWIA = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
            this.rdbTypeScannerChargeur = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.rdbTypeScannerPlat = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.valvidexPanel1 = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
            this.rdbMultiPage = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.rdbMonoPage = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.pnlWIA.SuspendLayout();
            this.valvidexPanel1.SuspendLayout();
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
            this.btnSelectionScanner.TabIndex = 9;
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
            // btnNumeriser
            // 
            this.btnNumeriser.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Numeriser;
            this.btnNumeriser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNumeriser.ImageIndex = 30;
            this.btnNumeriser.Location = new System.Drawing.Point(231, 90);
            this.btnNumeriser.Name = "btnNumeriser";
            this.btnNumeriser.Size = new System.Drawing.Size(80, 23);
            this.btnNumeriser.TabIndex = 11;
            this.btnNumeriser.Text = "Numériser";
            this.btnNumeriser.UseVisualStyleBackColor = true;
            this.btnNumeriser.Click += new System.EventHandler(this.btnNumeriser_Click);
            // 
            // btnFermer
            // 
            this.btnFermer.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Fermer;
            this.btnFermer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFermer.ImageIndex = 21;
            this.btnFermer.Location = new System.Drawing.Point(317, 90);
            this.btnFermer.Name = "btnFermer";
            this.btnFermer.Size = new System.Drawing.Size(67, 23);
            this.btnFermer.TabIndex = 12;
            this.btnFermer.Text = "Fermer";
            this.btnFermer.UseVisualStyleBackColor = true;
            this.btnFermer.Click += new System.EventHandler(this.btnFermer_Click);
            // 
            // btnConfigurer
            // 
            this.btnConfigurer.Location = new System.Drawing.Point(304, 12);
            this.btnConfigurer.Name = "btnConfigurer";
            this.btnConfigurer.Size = new System.Drawing.Size(80, 23);
            this.btnConfigurer.TabIndex = 10;
            this.btnConfigurer.Text = "Configuration";
            this.btnConfigurer.UseVisualStyleBackColor = true;
            this.btnConfigurer.Click += new System.EventHandler(this.btnConfigurer_Click);
            // 
            // chkRectoVerso
            // 
            this.chkRectoVerso.AutoSize = true;
            this.chkRectoVerso.Location = new System.Drawing.Point(15, 44);
            this.chkRectoVerso.Name = "chkRectoVerso";
            this.chkRectoVerso.Size = new System.Drawing.Size(85, 17);
            this.chkRectoVerso.TabIndex = 18;
            this.chkRectoVerso.Text = "Recto-Verso";
            this.chkRectoVerso.UseVisualStyleBackColor = true;
            // 
            // pnlWIA
            // 
            this.pnlWIA.Controls.Add(this.valvidexPanel1);
            this.pnlWIA.Controls.Add(this.rdbTypeScannerChargeur);
            this.pnlWIA.Controls.Add(this.rdbTypeScannerPlat);
            this.pnlWIA.Location = new System.Drawing.Point(12, 36);
            this.pnlWIA.Name = "pnlWIA";
            this.pnlWIA.Size = new System.Drawing.Size(366, 50);
            this.pnlWIA.TabIndex = 20;
            this.pnlWIA.Visible = false;
            // 
            // rdbTypeScannerChargeur
            // 
            this.rdbTypeScannerChargeur.AutoSize = true;
            this.rdbTypeScannerChargeur.Location = new System.Drawing.Point(120, 3);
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
            this.rdbTypeScannerPlat.Location = new System.Drawing.Point(12, 3);
            this.rdbTypeScannerPlat.Name = "rdbTypeScannerPlat";
            this.rdbTypeScannerPlat.Size = new System.Drawing.Size(102, 17);
            this.rdbTypeScannerPlat.TabIndex = 23;
            this.rdbTypeScannerPlat.TabStop = true;
            this.rdbTypeScannerPlat.Text = "Plateau scanner";
            this.rdbTypeScannerPlat.UseVisualStyleBackColor = true;
            this.rdbTypeScannerPlat.CheckedChanged += new System.EventHandler(this.rdbTypeScannerPlat_CheckedChanged);
            // 
            // valvidexPanel1
            // 
            this.valvidexPanel1.Controls.Add(this.rdbMultiPage);
            this.valvidexPanel1.Controls.Add(this.rdbMonoPage);
            this.valvidexPanel1.Location = new System.Drawing.Point(4, 21);
            this.valvidexPanel1.Name = "valvidexPanel1";
            this.valvidexPanel1.Size = new System.Drawing.Size(359, 26);
            this.valvidexPanel1.TabIndex = 25;
            // 
            // rdbMultiPage
            // 
            this.rdbMultiPage.AutoSize = true;
            this.rdbMultiPage.Enabled = false;
            this.rdbMultiPage.Location = new System.Drawing.Point(184, 5);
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
            this.rdbMonoPage.Location = new System.Drawing.Point(43, 5);
            this.rdbMonoPage.Name = "rdbMonoPage";
            this.rdbMonoPage.Size = new System.Drawing.Size(137, 17);
            this.rdbMonoPage.TabIndex = 23;
            this.rdbMonoPage.TabStop = true;
            this.rdbMonoPage.Text = "1 document mono-page";
            this.rdbMonoPage.UseVisualStyleBackColor = true;
            // 
            // Numeriser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(390, 121);
            this.Controls.Add(this.pnlWIA);
            this.Controls.Add(this.chkRectoVerso);
            this.Controls.Add(this.btnConfigurer);
            this.Controls.Add(this.btnFermer);
            this.Controls.Add(this.btnNumeriser);
            this.Controls.Add(this.lblNomScanner);
            this.Controls.Add(this.btnSelectionScanner);
            this.Controls.Add(this.valvidexLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "Numeriser";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Numériser";
            this.pnlWIA.ResumeLayout(false);
            this.pnlWIA.PerformLayout();
            this.valvidexPanel1.ResumeLayout(false);
            this.valvidexPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel1;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnSelectionScanner;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel lblNomScanner;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnNumeriser;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnFermer;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnConfigurer;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox chkRectoVerso;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXPanel pnlWIA;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbTypeScannerChargeur;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbTypeScannerPlat;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXPanel valvidexPanel1;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbMultiPage;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbMonoPage;
    }
}
