namespace VALVIDEX.Numerisation.Visionneuse
{
    partial class LegendeVisionneuse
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LegendeVisionneuse));
            this.valvidexButton1 = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.grbRacourcis = new System.Windows.Forms.GroupBox();
            this.valvidexLabel14 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.valvidexLabel9 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.valvidexLabel8 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.grbLegende = new System.Windows.Forms.GroupBox();
            this.valvidexLabel13 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.valvidexLabel12 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.valvidexLabel10 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.valvidexLabel7 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.valvidexPanel1 = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblRouge = new System.Windows.Forms.Label();
            this.lblBleu = new System.Windows.Forms.Label();
            this.valvidexLabel6 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.valvidexLabel5 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.valvidexLabel3 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.valvidexLabel4 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.valvidexLabel2 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.valvidexLabel1 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.grbRacourcis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.grbLegende.SuspendLayout();
            this.valvidexPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // valvidexButton1
            // 
            this.valvidexButton1.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Annuler;
            this.valvidexButton1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.valvidexButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.valvidexButton1.ImageIndex = 3;
            this.valvidexButton1.Location = new System.Drawing.Point(208, 532);
            this.valvidexButton1.Name = "valvidexButton1";
            this.valvidexButton1.Size = new System.Drawing.Size(75, 23);
            this.valvidexButton1.TabIndex = 12;
            this.valvidexButton1.Text = "&Ok";
            this.valvidexButton1.UseVisualStyleBackColor = true;
            // 
            // grbRacourcis
            // 
            this.grbRacourcis.Controls.Add(this.valvidexLabel14);
            this.grbRacourcis.Controls.Add(this.pictureBox3);
            this.grbRacourcis.Controls.Add(this.pictureBox2);
            this.grbRacourcis.Controls.Add(this.pictureBox1);
            this.grbRacourcis.Controls.Add(this.valvidexLabel9);
            this.grbRacourcis.Controls.Add(this.valvidexLabel8);
            this.grbRacourcis.Location = new System.Drawing.Point(15, 12);
            this.grbRacourcis.Name = "grbRacourcis";
            this.grbRacourcis.Size = new System.Drawing.Size(459, 104);
            this.grbRacourcis.TabIndex = 15;
            this.grbRacourcis.TabStop = false;
            this.grbRacourcis.Text = "Raccourcis clavier";
            // 
            // valvidexLabel14
            // 
            this.valvidexLabel14.AutoSize = true;
            this.valvidexLabel14.Location = new System.Drawing.Point(61, 73);
            this.valvidexLabel14.Name = "valvidexLabel14";
            this.valvidexLabel14.Size = new System.Drawing.Size(220, 13);
            this.valvidexLabel14.TabIndex = 22;
            this.valvidexLabel14.Text = "< Ctrl > + < pavé numérique - > : Zoom arrière";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(19, 69);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(18, 19);
            this.pictureBox3.TabIndex = 18;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(19, 44);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(18, 19);
            this.pictureBox2.TabIndex = 17;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(19, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(18, 19);
            this.pictureBox1.TabIndex = 16;
            this.pictureBox1.TabStop = false;
            // 
            // valvidexLabel9
            // 
            this.valvidexLabel9.AutoSize = true;
            this.valvidexLabel9.Location = new System.Drawing.Point(61, 47);
            this.valvidexLabel9.Name = "valvidexLabel9";
            this.valvidexLabel9.Size = new System.Drawing.Size(221, 13);
            this.valvidexLabel9.TabIndex = 1;
            this.valvidexLabel9.Text = "< Ctrl > + < pavé numérique + > : Zoom avant";
            // 
            // valvidexLabel8
            // 
            this.valvidexLabel8.AutoSize = true;
            this.valvidexLabel8.Location = new System.Drawing.Point(61, 22);
            this.valvidexLabel8.Name = "valvidexLabel8";
            this.valvidexLabel8.Size = new System.Drawing.Size(390, 13);
            this.valvidexLabel8.TabIndex = 0;
            this.valvidexLabel8.Text = "< Ctrl > + < touches de direction > : Défilement de l\'image dans la direction voul" +
    "ue";
            // 
            // grbLegende
            // 
            this.grbLegende.Controls.Add(this.valvidexLabel13);
            this.grbLegende.Controls.Add(this.valvidexLabel12);
            this.grbLegende.Controls.Add(this.valvidexLabel10);
            this.grbLegende.Controls.Add(this.valvidexLabel7);
            this.grbLegende.Controls.Add(this.valvidexPanel1);
            this.grbLegende.Controls.Add(this.valvidexLabel6);
            this.grbLegende.Controls.Add(this.valvidexLabel5);
            this.grbLegende.Controls.Add(this.valvidexLabel3);
            this.grbLegende.Controls.Add(this.valvidexLabel4);
            this.grbLegende.Controls.Add(this.valvidexLabel2);
            this.grbLegende.Controls.Add(this.valvidexLabel1);
            this.grbLegende.Location = new System.Drawing.Point(15, 130);
            this.grbLegende.Name = "grbLegende";
            this.grbLegende.Size = new System.Drawing.Size(459, 388);
            this.grbLegende.TabIndex = 16;
            this.grbLegende.TabStop = false;
            this.grbLegende.Text = "Légende";
            // 
            // valvidexLabel13
            // 
            this.valvidexLabel13.AutoEllipsis = true;
            this.valvidexLabel13.Location = new System.Drawing.Point(15, 345);
            this.valvidexLabel13.Name = "valvidexLabel13";
            this.valvidexLabel13.Size = new System.Drawing.Size(266, 28);
            this.valvidexLabel13.TabIndex = 26;
            this.valvidexLabel13.Text = "- Déplacer une donnée avec soustraction               (Déplacer une donnée + Shift)" +
    "";
            // 
            // valvidexLabel12
            // 
            this.valvidexLabel12.AutoEllipsis = true;
            this.valvidexLabel12.Location = new System.Drawing.Point(16, 304);
            this.valvidexLabel12.Name = "valvidexLabel12";
            this.valvidexLabel12.Size = new System.Drawing.Size(266, 28);
            this.valvidexLabel12.TabIndex = 25;
            this.valvidexLabel12.Text = "- Déplacer une donnée avec addition               (Déplacer une donnée + Ctrl)";
            // 
            // valvidexLabel10
            // 
            this.valvidexLabel10.AutoEllipsis = true;
            this.valvidexLabel10.Location = new System.Drawing.Point(16, 263);
            this.valvidexLabel10.Name = "valvidexLabel10";
            this.valvidexLabel10.Size = new System.Drawing.Size(420, 28);
            this.valvidexLabel10.TabIndex = 23;
            this.valvidexLabel10.Text = "-Déplacer une donnée                                                                " +
    "                              Maintenir le clic gauche de la souris sur la donné" +
    "e et la glisser sur le champ voulu";
            // 
            // valvidexLabel7
            // 
            this.valvidexLabel7.AutoEllipsis = true;
            this.valvidexLabel7.Location = new System.Drawing.Point(17, 221);
            this.valvidexLabel7.Name = "valvidexLabel7";
            this.valvidexLabel7.Size = new System.Drawing.Size(326, 28);
            this.valvidexLabel7.TabIndex = 22;
            this.valvidexLabel7.Text = "- Identification des ancres et données associées à une zone sélectionnée (index, " +
    "champ de saisie)";
            // 
            // valvidexPanel1
            // 
            this.valvidexPanel1.BackColor = System.Drawing.Color.White;
            this.valvidexPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.valvidexPanel1.Controls.Add(this.label5);
            this.valvidexPanel1.Controls.Add(this.label6);
            this.valvidexPanel1.Controls.Add(this.label4);
            this.valvidexPanel1.Controls.Add(this.label3);
            this.valvidexPanel1.Controls.Add(this.label1);
            this.valvidexPanel1.Controls.Add(this.label2);
            this.valvidexPanel1.Controls.Add(this.lblRouge);
            this.valvidexPanel1.Controls.Add(this.lblBleu);
            this.valvidexPanel1.Location = new System.Drawing.Point(349, 19);
            this.valvidexPanel1.Name = "valvidexPanel1";
            this.valvidexPanel1.Size = new System.Drawing.Size(96, 241);
            this.valvidexPanel1.TabIndex = 21;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(26, 205);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(44, 21);
            this.label5.TabIndex = 13;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(244)))), ((int)(((byte)(46)))));
            this.label6.Location = new System.Drawing.Point(23, 202);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(50, 27);
            this.label6.TabIndex = 12;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(26, 157);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 21);
            this.label4.TabIndex = 11;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(26, 109);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 21);
            this.label3.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.label1.Location = new System.Drawing.Point(23, 154);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 27);
            this.label1.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(154)))), ((int)(((byte)(239)))));
            this.label2.Location = new System.Drawing.Point(23, 106);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 27);
            this.label2.TabIndex = 8;
            // 
            // lblRouge
            // 
            this.lblRouge.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.lblRouge.Location = new System.Drawing.Point(23, 58);
            this.lblRouge.Name = "lblRouge";
            this.lblRouge.Size = new System.Drawing.Size(50, 27);
            this.lblRouge.TabIndex = 7;
            // 
            // lblBleu
            // 
            this.lblBleu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(154)))), ((int)(((byte)(239)))));
            this.lblBleu.Location = new System.Drawing.Point(23, 10);
            this.lblBleu.Name = "lblBleu";
            this.lblBleu.Size = new System.Drawing.Size(50, 26);
            this.lblBleu.TabIndex = 6;
            // 
            // valvidexLabel6
            // 
            this.valvidexLabel6.AutoEllipsis = true;
            this.valvidexLabel6.Location = new System.Drawing.Point(17, 173);
            this.valvidexLabel6.Name = "valvidexLabel6";
            this.valvidexLabel6.Size = new System.Drawing.Size(326, 28);
            this.valvidexLabel6.TabIndex = 20;
            this.valvidexLabel6.Text = "- Identification de l\'index (donnée) issue de la recherche sémantique (Automatiqu" +
    "e)";
            // 
            // valvidexLabel5
            // 
            this.valvidexLabel5.AutoEllipsis = true;
            this.valvidexLabel5.Location = new System.Drawing.Point(17, 125);
            this.valvidexLabel5.Name = "valvidexLabel5";
            this.valvidexLabel5.Size = new System.Drawing.Size(310, 28);
            this.valvidexLabel5.TabIndex = 19;
            this.valvidexLabel5.Text = "- Identification de l’ancre issue de la recherche sémantique (Automatique)";
            // 
            // valvidexLabel3
            // 
            this.valvidexLabel3.AutoSize = true;
            this.valvidexLabel3.Location = new System.Drawing.Point(21, 85);
            this.valvidexLabel3.Name = "valvidexLabel3";
            this.valvidexLabel3.Size = new System.Drawing.Size(0, 13);
            this.valvidexLabel3.TabIndex = 18;
            // 
            // valvidexLabel4
            // 
            this.valvidexLabel4.AutoEllipsis = true;
            this.valvidexLabel4.Location = new System.Drawing.Point(17, 77);
            this.valvidexLabel4.Name = "valvidexLabel4";
            this.valvidexLabel4.Size = new System.Drawing.Size(286, 28);
            this.valvidexLabel4.TabIndex = 17;
            this.valvidexLabel4.Text = "- Identification de l\'index (donnée) issue de l\'apprentissage (Clic gauche de la" +
    " souris)";
            // 
            // valvidexLabel2
            // 
            this.valvidexLabel2.AutoSize = true;
            this.valvidexLabel2.Location = new System.Drawing.Point(26, 42);
            this.valvidexLabel2.Name = "valvidexLabel2";
            this.valvidexLabel2.Size = new System.Drawing.Size(0, 13);
            this.valvidexLabel2.TabIndex = 16;
            // 
            // valvidexLabel1
            // 
            this.valvidexLabel1.AutoEllipsis = true;
            this.valvidexLabel1.Location = new System.Drawing.Point(17, 29);
            this.valvidexLabel1.Name = "valvidexLabel1";
            this.valvidexLabel1.Size = new System.Drawing.Size(286, 28);
            this.valvidexLabel1.TabIndex = 15;
            this.valvidexLabel1.Text = "- Identification de l\'ancre issue de l\'apprentissage               (Ctrl+Clic gau" +
    "che de la souris)";
            // 
            // LegendeVisionneuse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(491, 561);
            this.Controls.Add(this.grbLegende);
            this.Controls.Add(this.grbRacourcis);
            this.Controls.Add(this.valvidexButton1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LegendeVisionneuse";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Aide";
            this.grbRacourcis.ResumeLayout(false);
            this.grbRacourcis.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.grbLegende.ResumeLayout(false);
            this.grbLegende.PerformLayout();
            this.valvidexPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton valvidexButton1;
        private System.Windows.Forms.GroupBox grbRacourcis;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel9;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel8;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox2;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel14;
        private System.Windows.Forms.GroupBox grbLegende;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel7;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXPanel valvidexPanel1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblRouge;
        private System.Windows.Forms.Label lblBleu;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel6;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel5;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel3;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel4;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel2;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel1;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel10;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel13;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel12;
    }
}
