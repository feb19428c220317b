namespace VALVIDEX.Demat.Ihm
{
    partial class QuestionAPartirDeLaPage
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
            this.btnOK = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.valvidexButton2 = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.tbxPage = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.rdbApartirDeLaPage = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.rdbToutesLesPages = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.valvidexLabel1 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.lblNbPage = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.OK;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.ImageIndex = 3;
            this.btnOK.Location = new System.Drawing.Point(169, 67);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&Ok";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // valvidexButton2
            // 
            this.valvidexButton2.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Annuler;
            this.valvidexButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.valvidexButton2.ImageIndex = 1;
            this.valvidexButton2.Location = new System.Drawing.Point(250, 67);
            this.valvidexButton2.Name = "valvidexButton2";
            this.valvidexButton2.Size = new System.Drawing.Size(75, 23);
            this.valvidexButton2.TabIndex = 1;
            this.valvidexButton2.Text = "&Annuler";
            this.valvidexButton2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.valvidexButton2.UseVisualStyleBackColor = true;
            // 
            // tbxPage
            // 
            this.tbxPage.BackColor = System.Drawing.SystemColors.Window;
            this.tbxPage.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxPage.Location = new System.Drawing.Point(131, 35);
            this.tbxPage.Name = "tbxPage";
            this.tbxPage.Size = new System.Drawing.Size(54, 20);
            this.tbxPage.TabIndex = 4;
            this.tbxPage.TextChanged += new System.EventHandler(this.tbxPage_TextChanged);
            // 
            // rdbApartirDeLaPage
            // 
            this.rdbApartirDeLaPage.AutoSize = true;
            this.rdbApartirDeLaPage.Location = new System.Drawing.Point(12, 35);
            this.rdbApartirDeLaPage.Name = "rdbApartirDeLaPage";
            this.rdbApartirDeLaPage.Size = new System.Drawing.Size(111, 17);
            this.rdbApartirDeLaPage.TabIndex = 5;
            this.rdbApartirDeLaPage.Text = "A partir de la page";
            this.rdbApartirDeLaPage.UseVisualStyleBackColor = true;
            this.rdbApartirDeLaPage.CheckedChanged += new System.EventHandler(this.rdbApartirDeLaPage_CheckedChanged);
            // 
            // rdbToutesLesPages
            // 
            this.rdbToutesLesPages.AutoSize = true;
            this.rdbToutesLesPages.Checked = true;
            this.rdbToutesLesPages.Location = new System.Drawing.Point(12, 12);
            this.rdbToutesLesPages.Name = "rdbToutesLesPages";
            this.rdbToutesLesPages.Size = new System.Drawing.Size(106, 17);
            this.rdbToutesLesPages.TabIndex = 6;
            this.rdbToutesLesPages.TabStop = true;
            this.rdbToutesLesPages.Text = "Toutes les pages";
            this.rdbToutesLesPages.UseVisualStyleBackColor = true;
            // 
            // valvidexLabel1
            // 
            this.valvidexLabel1.AutoSize = true;
            this.valvidexLabel1.Location = new System.Drawing.Point(191, 39);
            this.valvidexLabel1.Name = "valvidexLabel1";
            this.valvidexLabel1.Size = new System.Drawing.Size(77, 13);
            this.valvidexLabel1.TabIndex = 7;
            this.valvidexLabel1.Text = "= 2 documents";
            // 
            // lblNbPage
            // 
            this.lblNbPage.AutoSize = true;
            this.lblNbPage.Location = new System.Drawing.Point(191, 14);
            this.lblNbPage.Name = "lblNbPage";
            this.lblNbPage.Size = new System.Drawing.Size(78, 13);
            this.lblNbPage.TabIndex = 8;
            this.lblNbPage.Text = "= X documents";
            // 
            // QuestionAPartirDeLaPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(337, 102);
            this.Controls.Add(this.lblNbPage);
            this.Controls.Add(this.valvidexLabel1);
            this.Controls.Add(this.rdbToutesLesPages);
            this.Controls.Add(this.rdbApartirDeLaPage);
            this.Controls.Add(this.tbxPage);
            this.Controls.Add(this.valvidexButton2);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QuestionAPartirDeLaPage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Détacher un document";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnOK;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton valvidexButton2;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox tbxPage;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbApartirDeLaPage;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbToutesLesPages;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel1;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel lblNbPage;
    }
}
