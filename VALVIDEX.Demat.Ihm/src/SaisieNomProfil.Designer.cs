namespace VALVIDEX.Demat.Ihm
{
    partial class SaisieNomProfil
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
            this.btnValider = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnAnnuler = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.tbxProfil = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.valvidexLabel1 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.SuspendLayout();
            // 
            // btnValider
            // 
            this.btnValider.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.OK;
            this.btnValider.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnValider.Enabled = false;
            this.btnValider.ImageIndex = 3;
            this.btnValider.Location = new System.Drawing.Point(164, 42);
            this.btnValider.Name = "btnValider";
            this.btnValider.Size = new System.Drawing.Size(75, 23);
            this.btnValider.TabIndex = 1;
            this.btnValider.Text = "&Ok";
            this.btnValider.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnValider.UseVisualStyleBackColor = true;
            this.btnValider.Click += new System.EventHandler(this.btnValider_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Annuler;
            this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnnuler.ImageIndex = 1;
            this.btnAnnuler.Location = new System.Drawing.Point(245, 42);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.btnAnnuler.TabIndex = 2;
            this.btnAnnuler.Text = "&Annuler";
            this.btnAnnuler.UseVisualStyleBackColor = true;
            // 
            // tbxProfil
            // 
            this.tbxProfil.BackColor = System.Drawing.SystemColors.Window;
            this.tbxProfil.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxProfil.Location = new System.Drawing.Point(93, 12);
            this.tbxProfil.Name = "tbxProfil";
            this.tbxProfil.Size = new System.Drawing.Size(227, 20);
            this.tbxProfil.TabIndex = 0;
            this.tbxProfil.TextChanged += new System.EventHandler(this.tbxProfil_TextChanged);
            // 
            // valvidexLabel1
            // 
            this.valvidexLabel1.AutoSize = true;
            this.valvidexLabel1.Location = new System.Drawing.Point(12, 15);
            this.valvidexLabel1.Name = "valvidexLabel1";
            this.valvidexLabel1.Size = new System.Drawing.Size(75, 13);
            this.valvidexLabel1.TabIndex = 3;
            this.valvidexLabel1.Text = "Nom du profil :";
            // 
            // SaisieNomProfil
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(332, 77);
            this.Controls.Add(this.valvidexLabel1);
            this.Controls.Add(this.tbxProfil);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.btnValider);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SaisieNomProfil";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nom du profil";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnValider;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnAnnuler;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox tbxProfil;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel1;
    }
}
