namespace VALVIDEX.Demat.Ihm
{
    partial class ModifierDocument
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
            this.pnlBoutons = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
            this.btnValider = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnAbandonner = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.lblAttention = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.lblMessage = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.pnlAvertissement = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
            this.valvidexLabel2 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.valvidexLabel4 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.dtcDateReception = new VALVIDEX.Framework.Win.Composants.VALVIDEXDate();
            this.lblNature = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.dtPeriode = new VALVIDEX.Framework.Win.Composants.VALVIDEXDateSansJour(this.components);
            this.pnlModif = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
            this.tbxAnnotationsMultiples = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.lblAnnotation = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.tbxAnnotation = new System.Windows.Forms.TextBox();
            this.rdbAutresDoc = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.rdbReleves = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.rdbFactClients = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.rdbFactFournisseurs = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.btnEffacerDateDeReception = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnEffacerPeriode = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.txbDateDeReceptionMultiple = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.txbPeriodeMultiple = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.pnlBoutons.SuspendLayout();
            this.pnlAvertissement.SuspendLayout();
            this.pnlModif.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBoutons
            // 
            this.pnlBoutons.Controls.Add(this.btnValider);
            this.pnlBoutons.Controls.Add(this.btnAbandonner);
            this.pnlBoutons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBoutons.Location = new System.Drawing.Point(0, 327);
            this.pnlBoutons.Name = "pnlBoutons";
            this.pnlBoutons.Size = new System.Drawing.Size(420, 36);
            this.pnlBoutons.TabIndex = 2;
            // 
            // btnValider
            // 
            this.btnValider.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.OK;
            this.btnValider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnValider.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnValider.ImageIndex = 3;
            this.btnValider.Location = new System.Drawing.Point(238, 6);
            this.btnValider.Name = "btnValider";
            this.btnValider.Size = new System.Drawing.Size(75, 23);
            this.btnValider.TabIndex = 0;
            this.btnValider.Text = "&Valider";
            this.btnValider.UseVisualStyleBackColor = true;
            // 
            // btnAbandonner
            // 
            this.btnAbandonner.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Abandonner;
            this.btnAbandonner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAbandonner.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.btnAbandonner.ImageIndex = 0;
            this.btnAbandonner.Location = new System.Drawing.Point(319, 6);
            this.btnAbandonner.Name = "btnAbandonner";
            this.btnAbandonner.Size = new System.Drawing.Size(94, 23);
            this.btnAbandonner.TabIndex = 1;
            this.btnAbandonner.Text = "&Abandonner";
            this.btnAbandonner.UseVisualStyleBackColor = true;
            // 
            // lblAttention
            // 
            this.lblAttention.AutoSize = true;
            this.lblAttention.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAttention.Location = new System.Drawing.Point(12, 4);
            this.lblAttention.Name = "lblAttention";
            this.lblAttention.Size = new System.Drawing.Size(72, 13);
            this.lblAttention.TabIndex = 0;
            this.lblAttention.Text = "ATTENTION:";
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(3, 34);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(414, 48);
            this.lblMessage.TabIndex = 1;
            // 
            // pnlAvertissement
            // 
            this.pnlAvertissement.Controls.Add(this.lblMessage);
            this.pnlAvertissement.Controls.Add(this.lblAttention);
            this.pnlAvertissement.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAvertissement.Location = new System.Drawing.Point(0, 0);
            this.pnlAvertissement.Name = "pnlAvertissement";
            this.pnlAvertissement.Size = new System.Drawing.Size(420, 85);
            this.pnlAvertissement.TabIndex = 1;
            this.pnlAvertissement.Visible = false;
            // 
            // valvidexLabel2
            // 
            this.valvidexLabel2.AutoSize = true;
            this.valvidexLabel2.Location = new System.Drawing.Point(12, 121);
            this.valvidexLabel2.Name = "valvidexLabel2";
            this.valvidexLabel2.Size = new System.Drawing.Size(52, 13);
            this.valvidexLabel2.TabIndex = 5;
            this.valvidexLabel2.Text = "Période : ";
            // 
            // valvidexLabel4
            // 
            this.valvidexLabel4.AutoSize = true;
            this.valvidexLabel4.Location = new System.Drawing.Point(12, 147);
            this.valvidexLabel4.Name = "valvidexLabel4";
            this.valvidexLabel4.Size = new System.Drawing.Size(98, 13);
            this.valvidexLabel4.TabIndex = 6;
            this.valvidexLabel4.Text = "Date de réception :";
            // 
            // dtcDateReception
            // 
            this.dtcDateReception.BackColor = System.Drawing.Color.White;
            this.dtcDateReception.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dtcDateReception.Date = null;
            this.dtcDateReception.LectureSeule = false;
            this.dtcDateReception.Location = new System.Drawing.Point(113, 144);
            this.dtcDateReception.Name = "dtcDateReception";
            this.dtcDateReception.Size = new System.Drawing.Size(81, 20);
            this.dtcDateReception.TabIndex = 8;
            // 
            // lblNature
            // 
            this.lblNature.AutoSize = true;
            this.lblNature.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNature.Location = new System.Drawing.Point(4, 10);
            this.lblNature.Name = "lblNature";
            this.lblNature.Size = new System.Drawing.Size(107, 13);
            this.lblNature.TabIndex = 0;
            this.lblNature.Text = "Nature du document ";
            // 
            // dtPeriode
            // 
            this.dtPeriode.BackColor = System.Drawing.Color.White;
            this.dtPeriode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dtPeriode.Date = null;
            this.dtPeriode.LectureSeule = false;
            this.dtPeriode.Location = new System.Drawing.Point(72, 118);
            this.dtPeriode.Name = "dtPeriode";
            this.dtPeriode.Size = new System.Drawing.Size(68, 20);
            this.dtPeriode.TabIndex = 5;
            // 
            // pnlModif
            // 
            this.pnlModif.Controls.Add(this.tbxAnnotationsMultiples);
            this.pnlModif.Controls.Add(this.lblAnnotation);
            this.pnlModif.Controls.Add(this.tbxAnnotation);
            this.pnlModif.Controls.Add(this.rdbAutresDoc);
            this.pnlModif.Controls.Add(this.rdbReleves);
            this.pnlModif.Controls.Add(this.rdbFactClients);
            this.pnlModif.Controls.Add(this.rdbFactFournisseurs);
            this.pnlModif.Controls.Add(this.btnEffacerDateDeReception);
            this.pnlModif.Controls.Add(this.btnEffacerPeriode);
            this.pnlModif.Controls.Add(this.txbDateDeReceptionMultiple);
            this.pnlModif.Controls.Add(this.txbPeriodeMultiple);
            this.pnlModif.Controls.Add(this.dtPeriode);
            this.pnlModif.Controls.Add(this.lblNature);
            this.pnlModif.Controls.Add(this.dtcDateReception);
            this.pnlModif.Controls.Add(this.valvidexLabel4);
            this.pnlModif.Controls.Add(this.valvidexLabel2);
            this.pnlModif.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlModif.Location = new System.Drawing.Point(0, 85);
            this.pnlModif.Name = "pnlModif";
            this.pnlModif.Size = new System.Drawing.Size(420, 242);
            this.pnlModif.TabIndex = 0;
            // 
            // tbxAnnotationsMultiples
            // 
            this.tbxAnnotationsMultiples.BackColor = System.Drawing.SystemColors.Window;
            this.tbxAnnotationsMultiples.Enabled = false;
            this.tbxAnnotationsMultiples.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxAnnotationsMultiples.Location = new System.Drawing.Point(15, 219);
            this.tbxAnnotationsMultiples.Name = "tbxAnnotationsMultiples";
            this.tbxAnnotationsMultiples.Size = new System.Drawing.Size(100, 20);
            this.tbxAnnotationsMultiples.TabIndex = 21;
            this.tbxAnnotationsMultiples.Text = "multiple";
            this.tbxAnnotationsMultiples.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblAnnotation
            // 
            this.lblAnnotation.AutoSize = true;
            this.lblAnnotation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAnnotation.Location = new System.Drawing.Point(4, 174);
            this.lblAnnotation.Name = "lblAnnotation";
            this.lblAnnotation.Size = new System.Drawing.Size(58, 13);
            this.lblAnnotation.TabIndex = 20;
            this.lblAnnotation.Text = "Annotation";
            // 
            // tbxAnnotation
            // 
            this.tbxAnnotation.AcceptsReturn = true;
            this.tbxAnnotation.BackColor = System.Drawing.SystemColors.Window;
            this.tbxAnnotation.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxAnnotation.Location = new System.Drawing.Point(15, 190);
            this.tbxAnnotation.MaxLength = 100;
            this.tbxAnnotation.Multiline = true;
            this.tbxAnnotation.Name = "tbxAnnotation";
            this.tbxAnnotation.Size = new System.Drawing.Size(402, 37);
            this.tbxAnnotation.TabIndex = 19;
            // 
            // rdbAutresDoc
            // 
            this.rdbAutresDoc.AutoSize = true;
            this.rdbAutresDoc.Location = new System.Drawing.Point(15, 95);
            this.rdbAutresDoc.Name = "rdbAutresDoc";
            this.rdbAutresDoc.Size = new System.Drawing.Size(110, 17);
            this.rdbAutresDoc.TabIndex = 4;
            this.rdbAutresDoc.Text = "Autres documents";
            this.rdbAutresDoc.UseVisualStyleBackColor = true;
            // 
            // rdbReleves
            // 
            this.rdbReleves.AutoSize = true;
            this.rdbReleves.Location = new System.Drawing.Point(15, 72);
            this.rdbReleves.Name = "rdbReleves";
            this.rdbReleves.Size = new System.Drawing.Size(113, 17);
            this.rdbReleves.TabIndex = 3;
            this.rdbReleves.Text = "Relevés bancaires";
            this.rdbReleves.UseVisualStyleBackColor = true;
            // 
            // rdbFactClients
            // 
            this.rdbFactClients.AutoSize = true;
            this.rdbFactClients.Location = new System.Drawing.Point(15, 49);
            this.rdbFactClients.Name = "rdbFactClients";
            this.rdbFactClients.Size = new System.Drawing.Size(132, 17);
            this.rdbFactClients.TabIndex = 2;
            this.rdbFactClients.Text = "Factures/avoirs clients";
            this.rdbFactClients.UseVisualStyleBackColor = true;
            // 
            // rdbFactFournisseurs
            // 
            this.rdbFactFournisseurs.AutoSize = true;
            this.rdbFactFournisseurs.Location = new System.Drawing.Point(15, 26);
            this.rdbFactFournisseurs.Name = "rdbFactFournisseurs";
            this.rdbFactFournisseurs.Size = new System.Drawing.Size(158, 17);
            this.rdbFactFournisseurs.TabIndex = 1;
            this.rdbFactFournisseurs.Text = "Factures/avoirs fournisseurs";
            this.rdbFactFournisseurs.UseVisualStyleBackColor = true;
            // 
            // btnEffacerDateDeReception
            // 
            this.btnEffacerDateDeReception.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Restaurer;
            this.btnEffacerDateDeReception.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEffacerDateDeReception.ImageIndex = 17;
            this.btnEffacerDateDeReception.Location = new System.Drawing.Point(200, 141);
            this.btnEffacerDateDeReception.Name = "btnEffacerDateDeReception";
            this.btnEffacerDateDeReception.Size = new System.Drawing.Size(23, 23);
            this.btnEffacerDateDeReception.TabIndex = 9;
            this.btnEffacerDateDeReception.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnEffacerDateDeReception.UseVisualStyleBackColor = true;
            this.btnEffacerDateDeReception.Click += new System.EventHandler(this.btnEffacerDateDeReception_Click);
            // 
            // btnEffacerPeriode
            // 
            this.btnEffacerPeriode.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Restaurer;
            this.btnEffacerPeriode.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEffacerPeriode.ImageIndex = 17;
            this.btnEffacerPeriode.Location = new System.Drawing.Point(146, 116);
            this.btnEffacerPeriode.Name = "btnEffacerPeriode";
            this.btnEffacerPeriode.Size = new System.Drawing.Size(23, 23);
            this.btnEffacerPeriode.TabIndex = 6;
            this.btnEffacerPeriode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnEffacerPeriode.UseVisualStyleBackColor = true;
            this.btnEffacerPeriode.Click += new System.EventHandler(this.btnEffacerPeriode_Click);
            // 
            // txbDateDeReceptionMultiple
            // 
            this.txbDateDeReceptionMultiple.BackColor = System.Drawing.SystemColors.Window;
            this.txbDateDeReceptionMultiple.Enabled = false;
            this.txbDateDeReceptionMultiple.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txbDateDeReceptionMultiple.Location = new System.Drawing.Point(222, 144);
            this.txbDateDeReceptionMultiple.Name = "txbDateDeReceptionMultiple";
            this.txbDateDeReceptionMultiple.Size = new System.Drawing.Size(100, 20);
            this.txbDateDeReceptionMultiple.TabIndex = 10;
            this.txbDateDeReceptionMultiple.Text = "multiple";
            this.txbDateDeReceptionMultiple.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txbPeriodeMultiple
            // 
            this.txbPeriodeMultiple.BackColor = System.Drawing.SystemColors.Window;
            this.txbPeriodeMultiple.Enabled = false;
            this.txbPeriodeMultiple.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txbPeriodeMultiple.Location = new System.Drawing.Point(222, 118);
            this.txbPeriodeMultiple.Name = "txbPeriodeMultiple";
            this.txbPeriodeMultiple.Size = new System.Drawing.Size(100, 20);
            this.txbPeriodeMultiple.TabIndex = 7;
            this.txbPeriodeMultiple.Text = "multiple";
            this.txbPeriodeMultiple.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ModifierDocument
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAbandonner;
            this.ClientSize = new System.Drawing.Size(420, 363);
            this.Controls.Add(this.pnlModif);
            this.Controls.Add(this.pnlBoutons);
            this.Controls.Add(this.pnlAvertissement);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModifierDocument";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Modification d\'un document";
            this.pnlBoutons.ResumeLayout(false);
            this.pnlAvertissement.ResumeLayout(false);
            this.pnlAvertissement.PerformLayout();
            this.pnlModif.ResumeLayout(false);
            this.pnlModif.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private VALVIDEX.Framework.Win.Composants.VALVIDEXPanel pnlBoutons;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnAbandonner;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnValider;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel lblAttention;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel lblMessage;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXPanel pnlAvertissement;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel2;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel4;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXDate dtcDateReception;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel lblNature;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXDateSansJour dtPeriode;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXPanel pnlModif;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnEffacerDateDeReception;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnEffacerPeriode;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox txbDateDeReceptionMultiple;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox txbPeriodeMultiple;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbAutresDoc;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbReleves;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbFactClients;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbFactFournisseurs;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel lblAnnotation;
        private System.Windows.Forms.TextBox tbxAnnotation;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox tbxAnnotationsMultiples;



    }
}
