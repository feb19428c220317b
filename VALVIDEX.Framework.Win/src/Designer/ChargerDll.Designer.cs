namespace VALVIDEX.Framework.Win.Designer
{
    partial class ChargerDll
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
            this.components = new System.ComponentModel.Container();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cbxNomFenetre = new System.Windows.Forms.ComboBox();
            this.txbNomDll = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.valvidexButton1 = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.valvidexButton2 = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(59, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(273, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Selectionnez la dll dans laquelle se trouve votre fenêtre :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(81, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Nom de la Dll :";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(36, 91);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(121, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Sélectionnez la fenêtre :";
            // 
            // cbxNomFenetre
            // 
            this.cbxNomFenetre.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxNomFenetre.FormattingEnabled = true;
            this.cbxNomFenetre.Location = new System.Drawing.Point(163, 83);
            this.cbxNomFenetre.Name = "cbxNomFenetre";
            this.cbxNomFenetre.Size = new System.Drawing.Size(402, 21);
            this.cbxNomFenetre.TabIndex = 3;
            this.cbxNomFenetre.SelectedIndexChanged += new System.EventHandler(this.cbxNomFenetre_SelectedIndexChanged);
            // 
            // txbNomDll
            // 
            this.txbNomDll.Enabled = false;
            this.txbNomDll.Location = new System.Drawing.Point(163, 47);
            this.txbNomDll.Name = "txbNomDll";
            this.txbNomDll.Size = new System.Drawing.Size(402, 20);
            this.txbNomDll.TabIndex = 4;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(566, 47);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(24, 20);
            this.button1.TabIndex = 5;
            this.button1.Text = "...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // valvidexButton1
            // 
            this.valvidexButton1.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.OK;
            this.valvidexButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.valvidexButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.valvidexButton1.ImageIndex = 3;
            this.valvidexButton1.Location = new System.Drawing.Point(392, 136);
            this.valvidexButton1.Name = "valvidexButton1";
            this.valvidexButton1.Size = new System.Drawing.Size(75, 23);
            this.valvidexButton1.TabIndex = 6;
            this.valvidexButton1.Text = "&Ok";
            this.valvidexButton1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.valvidexButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.valvidexButton1.UseVisualStyleBackColor = true;
            this.valvidexButton1.Click += new System.EventHandler(this.valvidexButton1_Click);
            // 
            // valvidexButton2
            // 
            this.valvidexButton2.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Annuler;
            this.valvidexButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.valvidexButton2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.valvidexButton2.ImageIndex = 1;
            this.valvidexButton2.Location = new System.Drawing.Point(490, 136);
            this.valvidexButton2.Name = "valvidexButton2";
            this.valvidexButton2.Size = new System.Drawing.Size(75, 23);
            this.valvidexButton2.TabIndex = 7;
            this.valvidexButton2.Text = "&Annuler";
            this.valvidexButton2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.valvidexButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.valvidexButton2.UseVisualStyleBackColor = true;
            this.valvidexButton2.Click += new System.EventHandler(this.valvidexButton2_Click);
            // 
            // ChargerDll
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(615, 176);
            this.Controls.Add(this.valvidexButton2);
            this.Controls.Add(this.valvidexButton1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.txbNomDll);
            this.Controls.Add(this.cbxNomFenetre);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "ChargerDll";
            this.ShowInTaskbar = false;
            this.Text = "Chargement d\'une fenêtre";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbxNomFenetre;
        private System.Windows.Forms.TextBox txbNomDll;
        private System.Windows.Forms.Button button1;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton valvidexButton1;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton valvidexButton2;
    }
}
