namespace VALVIDEX.Numerisation.Visionneuse
{
    partial class AjouterPageDocument
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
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
            this.valvidexLabel1 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.tbxNumPage = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.btnAnnuler = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnNumeriser = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnParcourir = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.SuspendLayout();
            // 
            // valvidexLabel1
            // 
            this.valvidexLabel1.AutoSize = true;
            this.valvidexLabel1.Location = new System.Drawing.Point(12, 19);
            this.valvidexLabel1.Name = "valvidexLabel1";
            this.valvidexLabel1.Size = new System.Drawing.Size(113, 13);
            this.valvidexLabel1.TabIndex = 0;
            this.valvidexLabel1.Text = "Ajouter après la page :";
            // 
            // tbxNumPage
            // 
            this.tbxNumPage.BackColor = System.Drawing.SystemColors.Window;
            this.tbxNumPage.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxNumPage.Location = new System.Drawing.Point(131, 16);
            this.tbxNumPage.Name = "tbxNumPage";
            this.tbxNumPage.Size = new System.Drawing.Size(64, 20);
            this.tbxNumPage.TabIndex = 1;
            this.tbxNumPage.TextChanged += new System.EventHandler(this.tbxNumPage_TextChanged);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Annuler;
            this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnnuler.ImageIndex = 1;
            this.btnAnnuler.Location = new System.Drawing.Point(254, 56);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.btnAnnuler.TabIndex = 2;
            this.btnAnnuler.Text = "&Annuler";
            this.btnAnnuler.UseVisualStyleBackColor = true;
            // 
            // btnNumeriser
            // 
            this.btnNumeriser.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Numeriser;
            this.btnNumeriser.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnNumeriser.Enabled = false;
            this.btnNumeriser.ImageIndex = 30;
            this.btnNumeriser.Location = new System.Drawing.Point(164, 56);
            this.btnNumeriser.Name = "btnNumeriser";
            this.btnNumeriser.Size = new System.Drawing.Size(84, 23);
            this.btnNumeriser.TabIndex = 3;
            this.btnNumeriser.Text = "&Numériser";
            this.btnNumeriser.UseVisualStyleBackColor = true;
            this.btnNumeriser.Click += new System.EventHandler(this.btnNumeriser_Click);
            // 
            // btnParcourir
            // 
            this.btnParcourir.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Parcourir;
            this.btnParcourir.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnParcourir.Enabled = false;
            this.btnParcourir.ImageIndex = 31;
            this.btnParcourir.Location = new System.Drawing.Point(83, 56);
            this.btnParcourir.Name = "btnParcourir";
            this.btnParcourir.Size = new System.Drawing.Size(75, 23);
            this.btnParcourir.TabIndex = 4;
            this.btnParcourir.Text = "&Parcourir";
            this.btnParcourir.UseVisualStyleBackColor = true;
            this.btnParcourir.Click += new System.EventHandler(this.btnParcourir_Click);
            // 
            // AjouterPageDocument
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(341, 91);
            this.Controls.Add(this.btnParcourir);
            this.Controls.Add(this.btnNumeriser);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.tbxNumPage);
            this.Controls.Add(this.valvidexLabel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AjouterPageDocument";
            this.ShowIcon = false;
            this.Text = "Ajout de page";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel1;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox tbxNumPage;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnAnnuler;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnNumeriser;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnParcourir;
    }
}
