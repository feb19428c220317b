namespace VALVIDEX.Numerisation.Visionneuse
{
    partial class Parcourir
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Parcourir));
            this.fbdRepertoire = new System.Windows.Forms.FolderBrowserDialog();
            this.pnlRep = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
            this.btnRafraichir = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnParcourir = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.cboRep = new VALVIDEX.Framework.Win.Composants.VALVIDEXComboBox();
            this.valvidexLabel1 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.pnlNature = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
            this.dtPeriode = new VALVIDEX.Framework.Win.Composants.VALVIDEXDateSansJour(this.components);
            this.dtcDateReception = new VALVIDEX.Framework.Win.Composants.VALVIDEXDate();
            this.valvidexLabel4 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.valvidexLabel2 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.rdbAutresDoc = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.rdbReleves = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.rdbFactClients = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.rdbFactFournisseurs = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.valvidexLabel3 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.pnlFichiers = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
            this.lblAnnotation = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.tbxAnnotation = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.clbFichiers = new System.Windows.Forms.CheckedListBox();
            this.valvidexGroupBox1 = new VALVIDEX.Framework.Win.Composants.VALVIDEXGroupBox();
            this.valvidexLabel6 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.valvidexLabel5 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.lblInfoFormat = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.chkUtiliserOrigine = new VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox();
            this.btnAnnuler = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.chkDestruction = new VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox();
            this.btnValider = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnDeselect = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnSelect = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.pnlRep.SuspendLayout();
            this.pnlNature.SuspendLayout();
            this.pnlFichiers.SuspendLayout();
            this.valvidexGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlRep
            // 
            this.pnlRep.Controls.Add(this.btnRafraichir);
            this.pnlRep.Controls.Add(this.btnParcourir);
            this.pnlRep.Controls.Add(this.cboRep);
            this.pnlRep.Controls.Add(this.valvidexLabel1);
            this.pnlRep.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRep.Location = new System.Drawing.Point(0, 0);
            this.pnlRep.Name = "pnlRep";
            this.pnlRep.Size = new System.Drawing.Size(426, 36);
            this.pnlRep.TabIndex = 0;
            // 
            // btnRafraichir
            // 
            this.btnRafraichir.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Rafraichir;
            this.btnRafraichir.ImageIndex = 36;
            this.btnRafraichir.Location = new System.Drawing.Point(391, 7);
            this.btnRafraichir.MessageInfoBulle = "Rafraichir la liste des fichiers";
            this.btnRafraichir.Name = "btnRafraichir";
            this.btnRafraichir.Size = new System.Drawing.Size(31, 23);
            this.btnRafraichir.TabIndex = 3;
            this.btnRafraichir.UseVisualStyleBackColor = true;
            this.btnRafraichir.Click += new System.EventHandler(this.btnRafraichir_Click);
            // 
            // btnParcourir
            // 
            this.btnParcourir.Image = ((System.Drawing.Image)(resources.GetObject("btnParcourir.Image")));
            this.btnParcourir.Location = new System.Drawing.Point(345, 7);
            this.btnParcourir.Name = "btnParcourir";
            this.btnParcourir.Size = new System.Drawing.Size(40, 23);
            this.btnParcourir.TabIndex = 2;
            this.btnParcourir.Text = "...";
            this.btnParcourir.UseVisualStyleBackColor = true;
            this.btnParcourir.Click += new System.EventHandler(this.btnParcourir_Click);
            // 
            // cboRep
            // 
            this.cboRep.BackColor = System.Drawing.SystemColors.Window;
            this.cboRep.FormattingEnabled = true;
            this.cboRep.Location = new System.Drawing.Point(68, 9);
            this.cboRep.Name = "cboRep";
            this.cboRep.Size = new System.Drawing.Size(268, 21);
            this.cboRep.TabIndex = 1;
            this.cboRep.SelectedIndexChanged += new System.EventHandler(this.cboRep_TextUpdate);
            this.cboRep.TextUpdate += new System.EventHandler(this.cboRep_TextUpdate);
            // 
            // valvidexLabel1
            // 
            this.valvidexLabel1.AutoSize = true;
            this.valvidexLabel1.Location = new System.Drawing.Point(4, 12);
            this.valvidexLabel1.Name = "valvidexLabel1";
            this.valvidexLabel1.Size = new System.Drawing.Size(62, 13);
            this.valvidexLabel1.TabIndex = 0;
            this.valvidexLabel1.Text = "Répertoire :";
            // 
            // pnlNature
            // 
            this.pnlNature.Controls.Add(this.dtPeriode);
            this.pnlNature.Controls.Add(this.dtcDateReception);
            this.pnlNature.Controls.Add(this.valvidexLabel4);
            this.pnlNature.Controls.Add(this.valvidexLabel2);
            this.pnlNature.Controls.Add(this.rdbAutresDoc);
            this.pnlNature.Controls.Add(this.rdbReleves);
            this.pnlNature.Controls.Add(this.rdbFactClients);
            this.pnlNature.Controls.Add(this.rdbFactFournisseurs);
            this.pnlNature.Controls.Add(this.valvidexLabel3);
            this.pnlNature.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNature.Location = new System.Drawing.Point(0, 36);
            this.pnlNature.Name = "pnlNature";
            this.pnlNature.Size = new System.Drawing.Size(426, 118);
            this.pnlNature.TabIndex = 1;
            // 
            // dtPeriode
            // 
            this.dtPeriode.BackColor = System.Drawing.Color.White;
            this.dtPeriode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dtPeriode.Date = null;
            this.dtPeriode.LectureSeule = false;
            this.dtPeriode.Location = new System.Drawing.Point(268, 46);
            this.dtPeriode.Name = "dtPeriode";
            this.dtPeriode.Size = new System.Drawing.Size(68, 20);
            this.dtPeriode.TabIndex = 5;
            // 
            // dtcDateReception
            // 
            this.dtcDateReception.BackColor = System.Drawing.Color.White;
            this.dtcDateReception.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dtcDateReception.Date = null;
            this.dtcDateReception.LectureSeule = false;
            this.dtcDateReception.Location = new System.Drawing.Point(315, 72);
            this.dtcDateReception.Name = "dtcDateReception";
            this.dtcDateReception.Size = new System.Drawing.Size(81, 20);
            this.dtcDateReception.TabIndex = 6;
            // 
            // valvidexLabel4
            // 
            this.valvidexLabel4.AutoSize = true;
            this.valvidexLabel4.Location = new System.Drawing.Point(210, 77);
            this.valvidexLabel4.Name = "valvidexLabel4";
            this.valvidexLabel4.Size = new System.Drawing.Size(98, 13);
            this.valvidexLabel4.TabIndex = 5;
            this.valvidexLabel4.Text = "Date de réception :";
            // 
            // valvidexLabel2
            // 
            this.valvidexLabel2.AutoSize = true;
            this.valvidexLabel2.Location = new System.Drawing.Point(210, 48);
            this.valvidexLabel2.Name = "valvidexLabel2";
            this.valvidexLabel2.Size = new System.Drawing.Size(52, 13);
            this.valvidexLabel2.TabIndex = 5;
            this.valvidexLabel2.Text = "Période : ";
            // 
            // rdbAutresDoc
            // 
            this.rdbAutresDoc.AutoSize = true;
            this.rdbAutresDoc.Location = new System.Drawing.Point(41, 91);
            this.rdbAutresDoc.Name = "rdbAutresDoc";
            this.rdbAutresDoc.Size = new System.Drawing.Size(110, 17);
            this.rdbAutresDoc.TabIndex = 4;
            this.rdbAutresDoc.TabStop = true;
            this.rdbAutresDoc.Text = "&Autres documents";
            this.rdbAutresDoc.UseVisualStyleBackColor = true;
            // 
            // rdbReleves
            // 
            this.rdbReleves.AutoSize = true;
            this.rdbReleves.Location = new System.Drawing.Point(41, 68);
            this.rdbReleves.Name = "rdbReleves";
            this.rdbReleves.Size = new System.Drawing.Size(113, 17);
            this.rdbReleves.TabIndex = 3;
            this.rdbReleves.TabStop = true;
            this.rdbReleves.Text = "&Relevés bancaires";
            this.rdbReleves.UseVisualStyleBackColor = true;
            // 
            // rdbFactClients
            // 
            this.rdbFactClients.AutoSize = true;
            this.rdbFactClients.Location = new System.Drawing.Point(41, 45);
            this.rdbFactClients.Name = "rdbFactClients";
            this.rdbFactClients.Size = new System.Drawing.Size(132, 17);
            this.rdbFactClients.TabIndex = 2;
            this.rdbFactClients.TabStop = true;
            this.rdbFactClients.Text = "Factures/avoirs &clients";
            this.rdbFactClients.UseVisualStyleBackColor = true;
            // 
            // rdbFactFournisseurs
            // 
            this.rdbFactFournisseurs.AutoSize = true;
            this.rdbFactFournisseurs.Location = new System.Drawing.Point(41, 22);
            this.rdbFactFournisseurs.Name = "rdbFactFournisseurs";
            this.rdbFactFournisseurs.Size = new System.Drawing.Size(158, 17);
            this.rdbFactFournisseurs.TabIndex = 1;
            this.rdbFactFournisseurs.TabStop = true;
            this.rdbFactFournisseurs.Text = "&Factures/avoirs fournisseurs";
            this.rdbFactFournisseurs.UseVisualStyleBackColor = true;
            // 
            // valvidexLabel3
            // 
            this.valvidexLabel3.AutoSize = true;
            this.valvidexLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valvidexLabel3.Location = new System.Drawing.Point(28, 6);
            this.valvidexLabel3.Name = "valvidexLabel3";
            this.valvidexLabel3.Size = new System.Drawing.Size(120, 13);
            this.valvidexLabel3.TabIndex = 0;
            this.valvidexLabel3.Text = "Nature des documents :";
            // 
            // pnlFichiers
            // 
            this.pnlFichiers.Controls.Add(this.lblAnnotation);
            this.pnlFichiers.Controls.Add(this.tbxAnnotation);
            this.pnlFichiers.Controls.Add(this.clbFichiers);
            this.pnlFichiers.Controls.Add(this.valvidexGroupBox1);
            this.pnlFichiers.Controls.Add(this.btnDeselect);
            this.pnlFichiers.Controls.Add(this.btnSelect);
            this.pnlFichiers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFichiers.Location = new System.Drawing.Point(0, 154);
            this.pnlFichiers.Name = "pnlFichiers";
            this.pnlFichiers.Size = new System.Drawing.Size(426, 508);
            this.pnlFichiers.TabIndex = 2;
            // 
            // lblAnnotation
            // 
            this.lblAnnotation.AutoSize = true;
            this.lblAnnotation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAnnotation.Location = new System.Drawing.Point(27, 273);
            this.lblAnnotation.Name = "lblAnnotation";
            this.lblAnnotation.Size = new System.Drawing.Size(58, 13);
            this.lblAnnotation.TabIndex = 5;
            this.lblAnnotation.Text = "Annotation";
            // 
            // tbxAnnotation
            // 
            this.tbxAnnotation.AcceptsReturn = true;
            this.tbxAnnotation.BackColor = System.Drawing.SystemColors.Window;
            this.tbxAnnotation.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxAnnotation.Location = new System.Drawing.Point(27, 290);
            this.tbxAnnotation.MaxLength = 100;
            this.tbxAnnotation.Multiline = true;
            this.tbxAnnotation.Name = "tbxAnnotation";
            this.tbxAnnotation.Size = new System.Drawing.Size(373, 32);
            this.tbxAnnotation.TabIndex = 3;
            // 
            // clbFichiers
            // 
            this.clbFichiers.FormattingEnabled = true;
            this.clbFichiers.Location = new System.Drawing.Point(27, 9);
            this.clbFichiers.Name = "clbFichiers";
            this.clbFichiers.Size = new System.Drawing.Size(373, 229);
            this.clbFichiers.TabIndex = 0;
            this.clbFichiers.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbFichiers_ItemCheck);
            this.clbFichiers.SelectedIndexChanged += new System.EventHandler(this.clbFichiers_SelectedIndexChanged);
            // 
            // valvidexGroupBox1
            // 
            this.valvidexGroupBox1.Controls.Add(this.valvidexLabel6);
            this.valvidexGroupBox1.Controls.Add(this.valvidexLabel5);
            this.valvidexGroupBox1.Controls.Add(this.lblInfoFormat);
            this.valvidexGroupBox1.Controls.Add(this.chkUtiliserOrigine);
            this.valvidexGroupBox1.Controls.Add(this.btnAnnuler);
            this.valvidexGroupBox1.Controls.Add(this.chkDestruction);
            this.valvidexGroupBox1.Controls.Add(this.btnValider);
            this.valvidexGroupBox1.Location = new System.Drawing.Point(27, 322);
            this.valvidexGroupBox1.Name = "valvidexGroupBox1";
            this.valvidexGroupBox1.Size = new System.Drawing.Size(373, 174);
            this.valvidexGroupBox1.TabIndex = 4;
            this.valvidexGroupBox1.TabStop = false;
            // 
            // valvidexLabel6
            // 
            this.valvidexLabel6.Location = new System.Drawing.Point(21, 114);
            this.valvidexLabel6.Name = "valvidexLabel6";
            this.valvidexLabel6.Size = new System.Drawing.Size(346, 28);
            this.valvidexLabel6.TabIndex = 4;
            this.valvidexLabel6.Text = "-Si vous souhaitez les conserver dans leur format d'origine, assurez-vous d'en posséder une copie.";
            // 
            // valvidexLabel5
            // 
            this.valvidexLabel5.Location = new System.Drawing.Point(21, 86);
            this.valvidexLabel5.Name = "valvidexLabel5";
            this.valvidexLabel5.Size = new System.Drawing.Size(346, 28);
            this.valvidexLabel5.TabIndex = 3;
            this.valvidexLabel5.Text = "-Les documents aux formats pdf seront transformés au format tif lors du traitement OCR ou de certaines fusions";
            // 
            // lblInfoFormat
            // 
            this.lblInfoFormat.Location = new System.Drawing.Point(21, 58);
            this.lblInfoFormat.Name = "lblInfoFormat";
            this.lblInfoFormat.Size = new System.Drawing.Size(346, 28);
            this.lblInfoFormat.TabIndex = 2;
            this.lblInfoFormat.Text = "-Les documents aux formats bmp, jpg, jpeg, gif, ico, png, emf seront transformés au format tif";
            // 
            // chkUtiliserOrigine
            // 
            this.chkUtiliserOrigine.AutoSize = true;
            this.chkUtiliserOrigine.Location = new System.Drawing.Point(26, 13);
            this.chkUtiliserOrigine.Name = "chkUtiliserOrigine";
            this.chkUtiliserOrigine.Size = new System.Drawing.Size(280, 17);
            this.chkUtiliserOrigine.TabIndex = 0;
            this.chkUtiliserOrigine.Text = "Utiliser le document depuis son emplacement d'origine";
            this.chkUtiliserOrigine.UseVisualStyleBackColor = true;
            this.chkUtiliserOrigine.CheckedChanged += new System.EventHandler(this.chkUtiliserOrigine_CheckedChanged);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Annuler;
            this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnnuler.ImageIndex = 1;
            this.btnAnnuler.Location = new System.Drawing.Point(146, 145);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.btnAnnuler.TabIndex = 5;
            this.btnAnnuler.Text = "&Annuler";
            this.btnAnnuler.UseVisualStyleBackColor = true;
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // chkDestruction
            // 
            this.chkDestruction.AutoSize = true;
            this.chkDestruction.Checked = true;
            this.chkDestruction.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDestruction.Location = new System.Drawing.Point(26, 36);
            this.chkDestruction.Name = "chkDestruction";
            this.chkDestruction.Size = new System.Drawing.Size(241, 17);
            this.chkDestruction.TabIndex = 1;
            this.chkDestruction.Text = "Détruire les fichiers dans le répertoire d'origine";
            this.chkDestruction.UseVisualStyleBackColor = true;
            // 
            // btnValider
            // 
            this.btnValider.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.OK;
            this.btnValider.Enabled = false;
            this.btnValider.ImageIndex = 3;
            this.btnValider.Location = new System.Drawing.Point(227, 145);
            this.btnValider.Name = "btnValider";
            this.btnValider.Size = new System.Drawing.Size(140, 23);
            this.btnValider.TabIndex = 6;
            this.btnValider.Text = "&Valider la sélection";
            this.btnValider.UseVisualStyleBackColor = true;
            this.btnValider.Click += new System.EventHandler(this.btnValider_Click);
            // 
            // btnDeselect
            // 
            this.btnDeselect.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.ToutDeselectionner;
            this.btnDeselect.ImageIndex = 47;
            this.btnDeselect.Location = new System.Drawing.Point(270, 244);
            this.btnDeselect.Name = "btnDeselect";
            this.btnDeselect.Size = new System.Drawing.Size(130, 23);
            this.btnDeselect.TabIndex = 2;
            this.btnDeselect.Tag = "0";
            this.btnDeselect.Text = "Tout &désélectionner";
            this.btnDeselect.UseVisualStyleBackColor = true;
            this.btnDeselect.Click += new System.EventHandler(this.btnDeselect_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.ToutSelectionner;
            this.btnSelect.ImageIndex = 48;
            this.btnSelect.Location = new System.Drawing.Point(138, 244);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(126, 23);
            this.btnSelect.TabIndex = 1;
            this.btnSelect.Tag = "1";
            this.btnSelect.Text = "&Tout sélectionner";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnDeselect_Click);
            // 
            // Parcourir
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnnuler;
            this.ClientSize = new System.Drawing.Size(426, 662);
            this.Controls.Add(this.pnlFichiers);
            this.Controls.Add(this.pnlNature);
            this.Controls.Add(this.pnlRep);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Parcourir";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Parcourir et attacher";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Parcourir_FormClosing);
            this.Load += new System.EventHandler(this.Parcourir_Load);
            this.pnlRep.ResumeLayout(false);
            this.pnlRep.PerformLayout();
            this.pnlNature.ResumeLayout(false);
            this.pnlNature.PerformLayout();
            this.pnlFichiers.ResumeLayout(false);
            this.pnlFichiers.PerformLayout();
            this.valvidexGroupBox1.ResumeLayout(false);
            this.valvidexGroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FolderBrowserDialog fbdRepertoire;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXPanel pnlRep;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnParcourir;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXComboBox cboRep;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel1;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXPanel pnlNature;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXDate dtcDateReception;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel4;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel2;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbAutresDoc;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbReleves;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbFactClients;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbFactFournisseurs;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel3;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXPanel pnlFichiers;
        private System.Windows.Forms.CheckedListBox clbFichiers;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXGroupBox valvidexGroupBox1;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox chkUtiliserOrigine;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnAnnuler;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox chkDestruction;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnValider;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnDeselect;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnSelect;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXDateSansJour dtPeriode;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel lblInfoFormat;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel5;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel6;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox tbxAnnotation;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel lblAnnotation;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnRafraichir;
    }
}
