namespace VALVIDEX.Ged.Ihm
{
    partial class ClassementManuel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClassementManuel));
            this.btnAbandonner = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.tbxDocCourant = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.valvidexLabel1 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.valvidexLabel2 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.valvidexLabel3 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.btnParcourir = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.valvidexLabel4 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.rdbDocCourant = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.rdbTousLesDocs = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.ckbFusion = new VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox();
            this.valvidexLabel5 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.tbxNomDocument = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.btnAnnulerTous = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnEnvoyer = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.fbdRepertoire = new System.Windows.Forms.FolderBrowserDialog();
            this.tbxRepertoire = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.SuspendLayout();
            // 
            // btnAbandonner
            // 
            this.btnAbandonner.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Annuler;
            this.btnAbandonner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAbandonner.ImageIndex = 0;
            this.btnAbandonner.Location = new System.Drawing.Point(12, 252);
            this.btnAbandonner.Name = "btnAbandonner";
            this.btnAbandonner.Size = new System.Drawing.Size(171, 23);
            this.btnAbandonner.TabIndex = 5;
            this.btnAbandonner.Text = "&Annuler le document courant";
            this.btnAbandonner.UseVisualStyleBackColor = true;
            this.btnAbandonner.Click += new System.EventHandler(this.btnAbandonner_Click);
            // 
            // tbxDocCourant
            // 
            this.tbxDocCourant.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tbxDocCourant.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxDocCourant.Location = new System.Drawing.Point(125, 12);
            this.tbxDocCourant.Name = "tbxDocCourant";
            this.tbxDocCourant.ReadOnly = true;
            this.tbxDocCourant.Size = new System.Drawing.Size(314, 20);
            this.tbxDocCourant.TabIndex = 6;
            this.tbxDocCourant.TabStop = false;
            // 
            // valvidexLabel1
            // 
            this.valvidexLabel1.AutoSize = true;
            this.valvidexLabel1.Location = new System.Drawing.Point(15, 15);
            this.valvidexLabel1.Name = "valvidexLabel1";
            this.valvidexLabel1.Size = new System.Drawing.Size(104, 13);
            this.valvidexLabel1.TabIndex = 7;
            this.valvidexLabel1.Text = "Document courant : ";
            // 
            // valvidexLabel2
            // 
            this.valvidexLabel2.AutoSize = true;
            this.valvidexLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valvidexLabel2.Location = new System.Drawing.Point(15, 54);
            this.valvidexLabel2.Name = "valvidexLabel2";
            this.valvidexLabel2.Size = new System.Drawing.Size(149, 13);
            this.valvidexLabel2.TabIndex = 8;
            this.valvidexLabel2.Text = "Classer le(s) document(s)";
            // 
            // valvidexLabel3
            // 
            this.valvidexLabel3.AutoSize = true;
            this.valvidexLabel3.Location = new System.Drawing.Point(63, 77);
            this.valvidexLabel3.Name = "valvidexLabel3";
            this.valvidexLabel3.Size = new System.Drawing.Size(56, 13);
            this.valvidexLabel3.TabIndex = 9;
            this.valvidexLabel3.Text = "Répertoire";
            // 
            // btnParcourir
            // 
            this.btnParcourir.Image = ((System.Drawing.Image)(resources.GetObject("btnParcourir.Image")));
            this.btnParcourir.Location = new System.Drawing.Point(399, 72);
            this.btnParcourir.Name = "btnParcourir";
            this.btnParcourir.Size = new System.Drawing.Size(40, 23);
            this.btnParcourir.TabIndex = 11;
            this.btnParcourir.Text = "...";
            this.btnParcourir.UseVisualStyleBackColor = true;
            this.btnParcourir.Click += new System.EventHandler(this.btnParcourir_Click);
            // 
            // valvidexLabel4
            // 
            this.valvidexLabel4.AutoSize = true;
            this.valvidexLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valvidexLabel4.Location = new System.Drawing.Point(15, 122);
            this.valvidexLabel4.Name = "valvidexLabel4";
            this.valvidexLabel4.Size = new System.Drawing.Size(193, 13);
            this.valvidexLabel4.TabIndex = 12;
            this.valvidexLabel4.Text = "Appliquer le choix de classement";
            // 
            // rdbDocCourant
            // 
            this.rdbDocCourant.AutoSize = true;
            this.rdbDocCourant.Checked = true;
            this.rdbDocCourant.Location = new System.Drawing.Point(66, 141);
            this.rdbDocCourant.Name = "rdbDocCourant";
            this.rdbDocCourant.Size = new System.Drawing.Size(126, 17);
            this.rdbDocCourant.TabIndex = 13;
            this.rdbDocCourant.TabStop = true;
            this.rdbDocCourant.Text = "au document courant";
            this.rdbDocCourant.UseVisualStyleBackColor = true;
            this.rdbDocCourant.CheckedChanged += new System.EventHandler(this.rdbTousLesDocs_CheckedChanged);
            // 
            // rdbTousLesDocs
            // 
            this.rdbTousLesDocs.AutoSize = true;
            this.rdbTousLesDocs.Location = new System.Drawing.Point(66, 164);
            this.rdbTousLesDocs.Name = "rdbTousLesDocs";
            this.rdbTousLesDocs.Size = new System.Drawing.Size(158, 17);
            this.rdbTousLesDocs.TabIndex = 14;
            this.rdbTousLesDocs.Text = "à l'ensemble des documents";
            this.rdbTousLesDocs.UseVisualStyleBackColor = true;
            this.rdbTousLesDocs.CheckedChanged += new System.EventHandler(this.rdbTousLesDocs_CheckedChanged);
            // 
            // ckbFusion
            // 
            this.ckbFusion.AutoSize = true;
            this.ckbFusion.Location = new System.Drawing.Point(82, 187);
            this.ckbFusion.Name = "ckbFusion";
            this.ckbFusion.Size = new System.Drawing.Size(132, 17);
            this.ckbFusion.TabIndex = 15;
            this.ckbFusion.Text = "Fusion des documents";
            this.ckbFusion.UseVisualStyleBackColor = true;
            this.ckbFusion.CheckedChanged += new System.EventHandler(this.ckbFusion_CheckedChanged);
            // 
            // valvidexLabel5
            // 
            this.valvidexLabel5.AutoSize = true;
            this.valvidexLabel5.Location = new System.Drawing.Point(79, 216);
            this.valvidexLabel5.Name = "valvidexLabel5";
            this.valvidexLabel5.Size = new System.Drawing.Size(97, 13);
            this.valvidexLabel5.TabIndex = 17;
            this.valvidexLabel5.Text = "Nom du document ";
            // 
            // tbxNomDocument
            // 
            this.tbxNomDocument.BackColor = System.Drawing.SystemColors.Window;
            this.tbxNomDocument.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxNomDocument.Location = new System.Drawing.Point(182, 213);
            this.tbxNomDocument.Name = "tbxNomDocument";
            this.tbxNomDocument.Size = new System.Drawing.Size(257, 20);
            this.tbxNomDocument.TabIndex = 16;
            // 
            // btnAnnulerTous
            // 
            this.btnAnnulerTous.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Annuler;
            this.btnAnnulerTous.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnnulerTous.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.btnAnnulerTous.ImageIndex = 0;
            this.btnAnnulerTous.Location = new System.Drawing.Point(189, 252);
            this.btnAnnulerTous.Name = "btnAnnulerTous";
            this.btnAnnulerTous.Size = new System.Drawing.Size(164, 23);
            this.btnAnnulerTous.TabIndex = 18;
            this.btnAnnulerTous.Text = "A&nnuler tous les documents";
            this.btnAnnulerTous.UseVisualStyleBackColor = true;
            // 
            // btnEnvoyer
            // 
            this.btnEnvoyer.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Export;
            this.btnEnvoyer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnvoyer.ImageIndex = 20;
            this.btnEnvoyer.Location = new System.Drawing.Point(359, 252);
            this.btnEnvoyer.Name = "btnEnvoyer";
            this.btnEnvoyer.Size = new System.Drawing.Size(74, 23);
            this.btnEnvoyer.TabIndex = 19;
            this.btnEnvoyer.Text = "&Envoyer";
            this.btnEnvoyer.UseVisualStyleBackColor = true;
            this.btnEnvoyer.Click += new System.EventHandler(this.btnEnvoyer_Click);
            // 
            // tbxRepertoire
            // 
            this.tbxRepertoire.BackColor = System.Drawing.SystemColors.Window;
            this.tbxRepertoire.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxRepertoire.Location = new System.Drawing.Point(124, 74);
            this.tbxRepertoire.Name = "tbxRepertoire";
            this.tbxRepertoire.Size = new System.Drawing.Size(268, 20);
            this.tbxRepertoire.TabIndex = 20;
            // 
            // ClassementManuel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(447, 287);
            this.Controls.Add(this.tbxRepertoire);
            this.Controls.Add(this.btnEnvoyer);
            this.Controls.Add(this.btnAnnulerTous);
            this.Controls.Add(this.valvidexLabel5);
            this.Controls.Add(this.tbxNomDocument);
            this.Controls.Add(this.ckbFusion);
            this.Controls.Add(this.rdbTousLesDocs);
            this.Controls.Add(this.rdbDocCourant);
            this.Controls.Add(this.valvidexLabel4);
            this.Controls.Add(this.btnParcourir);
            this.Controls.Add(this.valvidexLabel3);
            this.Controls.Add(this.valvidexLabel2);
            this.Controls.Add(this.valvidexLabel1);
            this.Controls.Add(this.tbxDocCourant);
            this.Controls.Add(this.btnAbandonner);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ClassementManuel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Classement manuel";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ClassementManuel_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnAbandonner;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox tbxDocCourant;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel1;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel2;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel3;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnParcourir;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel4;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbDocCourant;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbTousLesDocs;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox ckbFusion;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel5;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox tbxNomDocument;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnAnnulerTous;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnEnvoyer;
        private System.Windows.Forms.FolderBrowserDialog fbdRepertoire;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox tbxRepertoire;
    }
}
