namespace VALVIDEX.Numerisation.Visionneuse
{
    partial class FusionnerDetacherDocument
    {
        /// <summary>
        /// Conteneur des composants.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Libère les ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être libérées.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FusionnerDetacherDocument));
            this.lblInfo = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.valvidexLabel2 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.tbxRepertoireCopie = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.btnSelectionRepertoire = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.valvidexLabel3 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.btnOui = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnNon = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.fbdRepertoire = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(12, 9);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(395, 54);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = resources.GetString("lblInfo.Text");
            // 
            // valvidexLabel2
            // 
            this.valvidexLabel2.AutoSize = true;
            this.valvidexLabel2.Location = new System.Drawing.Point(12, 76);
            this.valvidexLabel2.Name = "valvidexLabel2";
            this.valvidexLabel2.Size = new System.Drawing.Size(101, 13);
            this.valvidexLabel2.TabIndex = 1;
            this.valvidexLabel2.Text = "Réaliser une copie :";
            // 
            // tbxRepertoireCopie
            // 
            this.tbxRepertoireCopie.BackColor = System.Drawing.SystemColors.Window;
            this.tbxRepertoireCopie.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxRepertoireCopie.Location = new System.Drawing.Point(119, 73);
            this.tbxRepertoireCopie.Name = "tbxRepertoireCopie";
            this.tbxRepertoireCopie.Size = new System.Drawing.Size(274, 20);
            this.tbxRepertoireCopie.TabIndex = 2;
            // 
            // btnSelectionRepertoire
            // 
            this.btnSelectionRepertoire.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Parcourir;
            this.btnSelectionRepertoire.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectionRepertoire.ImageIndex = 49;
            this.btnSelectionRepertoire.Location = new System.Drawing.Point(399, 71);
            this.btnSelectionRepertoire.Name = "btnSelectionRepertoire";
            this.btnSelectionRepertoire.Size = new System.Drawing.Size(24, 23);
            this.btnSelectionRepertoire.TabIndex = 3;
            this.btnSelectionRepertoire.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSelectionRepertoire.UseVisualStyleBackColor = true;
            this.btnSelectionRepertoire.Click += new System.EventHandler(this.btnSelectionRepertoire_Click);
            // 
            // valvidexLabel3
            // 
            this.valvidexLabel3.AutoSize = true;
            this.valvidexLabel3.Location = new System.Drawing.Point(138, 115);
            this.valvidexLabel3.Name = "valvidexLabel3";
            this.valvidexLabel3.Size = new System.Drawing.Size(130, 13);
            this.valvidexLabel3.TabIndex = 4;
            this.valvidexLabel3.Text = "Confirmez vous la fusion ?";
            // 
            // btnOui
            // 
            this.btnOui.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Oui;
            this.btnOui.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnOui.ImageIndex = 4;
            this.btnOui.Location = new System.Drawing.Point(274, 109);
            this.btnOui.Name = "btnOui";
            this.btnOui.Size = new System.Drawing.Size(75, 23);
            this.btnOui.TabIndex = 5;
            this.btnOui.Text = "&Oui";
            this.btnOui.UseVisualStyleBackColor = true;
            this.btnOui.Click += new System.EventHandler(this.btnOui_Click);
            // 
            // btnNon
            // 
            this.btnNon.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Non;
            this.btnNon.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnNon.ImageIndex = 2;
            this.btnNon.Location = new System.Drawing.Point(355, 109);
            this.btnNon.Name = "btnNon";
            this.btnNon.Size = new System.Drawing.Size(75, 23);
            this.btnNon.TabIndex = 6;
            this.btnNon.Text = "&Non";
            this.btnNon.UseVisualStyleBackColor = true;
            // 
            // FusionnerDocument
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 144);
            this.Controls.Add(this.btnNon);
            this.Controls.Add(this.btnOui);
            this.Controls.Add(this.valvidexLabel3);
            this.Controls.Add(this.btnSelectionRepertoire);
            this.Controls.Add(this.tbxRepertoireCopie);
            this.Controls.Add(this.valvidexLabel2);
            this.Controls.Add(this.lblInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FusionnerDocument";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Fusion de documents";
            this.Shown += new System.EventHandler(this.FusionnerDocument_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel lblInfo;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel2;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox tbxRepertoireCopie;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnSelectionRepertoire;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel3;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnOui;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnNon;
        private System.Windows.Forms.FolderBrowserDialog fbdRepertoire;
    }
}
