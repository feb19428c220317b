using VALVIDEX.Framework.Win.Composants;
using static VALVIDEX.Framework.Win.Composants.ImagesActions;

namespace VALVIDEX.Demat.Ihm
{
    public partial class EnregistrementProfil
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pnlBaseBas = new VALVIDEXPanel();
            this.valvidexPanel1 = new VALVIDEXPanel();
            this.btnSupprimerProfil = new VALVIDEXButton();
            this.btnRenommer = new VALVIDEXButton();
            this.pnlAbandonner = new VALVIDEXPanel();
            this.btnAbandonner = new VALVIDEXButton();
            this.pnlEnregistrement = new VALVIDEXPanel();
            this.btnEnregistrer = new VALVIDEXButton();
            this.btnNePasEnregistrer = new VALVIDEXButton();
            this.btnEnregistrerSous = new VALVIDEXButton();
            this.pnlBaseHaut = new VALVIDEXPanel();
            this.lblFact = new VALVIDEXLabel();
            this.lblRef = new VALVIDEXLabel();
            this.lblEmetteur = new VALVIDEXLabel();
            this.cboProfil = new VALVIDEXComboBox();
            this.valvidexLabel2 = new VALVIDEXLabel();
            this.lblAffichageEmetteur = new VALVIDEXLabel();
            this.pnlBaseBas.SuspendLayout();
            this.valvidexPanel1.SuspendLayout();
            this.pnlAbandonner.SuspendLayout();
            this.pnlEnregistrement.SuspendLayout();
            this.pnlBaseHaut.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBaseBas
            // 
            this.pnlBaseBas.Controls.Add(this.valvidexPanel1);
            this.pnlBaseBas.Controls.Add(this.pnlAbandonner);
            this.pnlBaseBas.Controls.Add(this.pnlEnregistrement);
            this.pnlBaseBas.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBaseBas.Location = new System.Drawing.Point(0, 672);
            this.pnlBaseBas.Name = "pnlBaseBas";
            this.pnlBaseBas.Size = new System.Drawing.Size(1084, 44);
            this.pnlBaseBas.TabIndex = 1;
            // 
            // valvidexPanel1
            // 
            this.valvidexPanel1.Controls.Add(this.btnSupprimerProfil);
            this.valvidexPanel1.Controls.Add(this.btnRenommer);
            this.valvidexPanel1.Location = new System.Drawing.Point(1, 3);
            this.valvidexPanel1.Name = "valvidexPanel1";
            this.valvidexPanel1.Size = new System.Drawing.Size(238, 35);
            this.valvidexPanel1.TabIndex = 7;
            // 
            // btnSupprimerProfil
            // 
            this.btnSupprimerProfil.Action = TypeActionValeur.Supprimer;
            this.btnSupprimerProfil.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSupprimerProfil.ImageIndex = 44;
            this.btnSupprimerProfil.Location = new System.Drawing.Point(111, 5);
            this.btnSupprimerProfil.Name = "btnSupprimerProfil";
            this.btnSupprimerProfil.Size = new System.Drawing.Size(124, 24);
            this.btnSupprimerProfil.TabIndex = 4;
            this.btnSupprimerProfil.Text = "Supprimer profil";
            this.btnSupprimerProfil.UseVisualStyleBackColor = true;
            this.btnSupprimerProfil.Click += new System.EventHandler(this.btnSupprimerProfil_Click);
            // 
            // btnRenommer
            // 
            this.btnRenommer.AutoSize = true;
            this.btnRenommer.Location = new System.Drawing.Point(3, 5);
            this.btnRenommer.Name = "btnRenommer";
            this.btnRenommer.Size = new System.Drawing.Size(104, 24);
            this.btnRenommer.TabIndex = 0;
            this.btnRenommer.Text = "Renommer le profil";
            this.btnRenommer.UseVisualStyleBackColor = true;
            this.btnRenommer.Click += new System.EventHandler(this.btnRenommer_Click);
            // 
            // pnlAbandonner
            // 
            this.pnlAbandonner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlAbandonner.Controls.Add(this.btnAbandonner);
            this.pnlAbandonner.Location = new System.Drawing.Point(628, 3);
            this.pnlAbandonner.Name = "pnlAbandonner";
            this.pnlAbandonner.Size = new System.Drawing.Size(112, 35);
            this.pnlAbandonner.TabIndex = 6;
            // 
            // btnAbandonner
            // 
            this.btnAbandonner.Action = TypeActionValeur.Fermer;
            this.btnAbandonner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAbandonner.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.btnAbandonner.ImageIndex = 0;
            this.btnAbandonner.Location = new System.Drawing.Point(5, 6);
            this.btnAbandonner.Name = "btnAbandonner";
            this.btnAbandonner.Size = new System.Drawing.Size(104, 24);
            this.btnAbandonner.TabIndex = 4;
            this.btnAbandonner.Text = "Fermer";
            this.btnAbandonner.UseVisualStyleBackColor = true;
            // 
            // pnlEnregistrement
            // 
            this.pnlEnregistrement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlEnregistrement.Controls.Add(this.btnEnregistrer);
            this.pnlEnregistrement.Controls.Add(this.btnNePasEnregistrer);
            this.pnlEnregistrement.Controls.Add(this.btnEnregistrerSous);
            this.pnlEnregistrement.Location = new System.Drawing.Point(746, 3);
            this.pnlEnregistrement.Name = "pnlEnregistrement";
            this.pnlEnregistrement.Size = new System.Drawing.Size(335, 35);
            this.pnlEnregistrement.TabIndex = 5;
            // 
            // btnEnregistrer
            // 
            this.btnEnregistrer.Action = TypeActionValeur.Enregistrer;
            this.btnEnregistrer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnregistrer.ImageIndex = 19;
            this.btnEnregistrer.Location = new System.Drawing.Point(228, 6);
            this.btnEnregistrer.Name = "btnEnregistrer";
            this.btnEnregistrer.Size = new System.Drawing.Size(104, 24);
            this.btnEnregistrer.TabIndex = 1;
            this.btnEnregistrer.Text = "Enregistrer";
            this.btnEnregistrer.UseVisualStyleBackColor = true;
            this.btnEnregistrer.Click += new System.EventHandler(this.btnEnregistrer_Click);
            // 
            // btnNePasEnregistrer
            // 
            this.btnNePasEnregistrer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNePasEnregistrer.AutoSize = true;
            this.btnNePasEnregistrer.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnNePasEnregistrer.Location = new System.Drawing.Point(4, 6);
            this.btnNePasEnregistrer.Name = "btnNePasEnregistrer";
            this.btnNePasEnregistrer.Size = new System.Drawing.Size(104, 24);
            this.btnNePasEnregistrer.TabIndex = 3;
            this.btnNePasEnregistrer.Text = "Ne pas enregistrer";
            this.btnNePasEnregistrer.UseVisualStyleBackColor = true;
            // 
            // btnEnregistrerSous
            // 
            this.btnEnregistrerSous.Action = TypeActionValeur.Enregistrer;
            this.btnEnregistrerSous.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnregistrerSous.AutoSize = true;
            this.btnEnregistrerSous.ImageIndex = 19;
            this.btnEnregistrerSous.Location = new System.Drawing.Point(114, 6);
            this.btnEnregistrerSous.Name = "btnEnregistrerSous";
            this.btnEnregistrerSous.Size = new System.Drawing.Size(108, 24);
            this.btnEnregistrerSous.TabIndex = 2;
            this.btnEnregistrerSous.Text = "Enregistrer sous";
            this.btnEnregistrerSous.UseVisualStyleBackColor = true;
            this.btnEnregistrerSous.Click += new System.EventHandler(this.btnEnregistrerSous_Click);
            // 
            // pnlBaseHaut
            // 
            this.pnlBaseHaut.Controls.Add(this.lblFact);
            this.pnlBaseHaut.Controls.Add(this.lblRef);
            this.pnlBaseHaut.Controls.Add(this.lblEmetteur);
            this.pnlBaseHaut.Controls.Add(this.cboProfil);
            this.pnlBaseHaut.Controls.Add(this.valvidexLabel2);
            this.pnlBaseHaut.Controls.Add(this.lblAffichageEmetteur);
            this.pnlBaseHaut.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBaseHaut.Location = new System.Drawing.Point(0, 0);
            this.pnlBaseHaut.Name = "pnlBaseHaut";
            this.pnlBaseHaut.Size = new System.Drawing.Size(1084, 95);
            this.pnlBaseHaut.TabIndex = 2;
            // 
            // lblFact
            // 
            this.lblFact.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFact.Location = new System.Drawing.Point(516, 60);
            this.lblFact.Name = "lblFact";
            this.lblFact.Size = new System.Drawing.Size(566, 35);
            this.lblFact.TabIndex = 0;
            this.lblFact.Text = "En cours";
            this.lblFact.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRef
            // 
            this.lblRef.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblRef.Location = new System.Drawing.Point(1, 60);
            this.lblRef.Name = "lblRef";
            this.lblRef.Size = new System.Drawing.Size(514, 35);
            this.lblRef.TabIndex = 0;
            this.lblRef.Text = "Référence";
            this.lblRef.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblEmetteur
            // 
            this.lblEmetteur.AutoSize = true;
            this.lblEmetteur.Location = new System.Drawing.Point(73, 9);
            this.lblEmetteur.Name = "lblEmetteur";
            this.lblEmetteur.Size = new System.Drawing.Size(0, 13);
            this.lblEmetteur.TabIndex = 3;
            // 
            // cboProfil
            // 
            this.cboProfil.BackColor = System.Drawing.SystemColors.Window;
            this.cboProfil.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProfil.FormattingEnabled = true;
            this.cboProfil.Location = new System.Drawing.Point(73, 30);
            this.cboProfil.Name = "cboProfil";
            this.cboProfil.Size = new System.Drawing.Size(155, 21);
            this.cboProfil.TabIndex = 2;
            // 
            // valvidexLabel2
            // 
            this.valvidexLabel2.AutoSize = true;
            this.valvidexLabel2.Location = new System.Drawing.Point(31, 33);
            this.valvidexLabel2.Name = "valvidexLabel2";
            this.valvidexLabel2.Size = new System.Drawing.Size(36, 13);
            this.valvidexLabel2.TabIndex = 1;
            this.valvidexLabel2.Text = "Profil :";
            // 
            // lblAffichageEmetteur
            // 
            this.lblAffichageEmetteur.AutoSize = true;
            this.lblAffichageEmetteur.Location = new System.Drawing.Point(12, 9);
            this.lblAffichageEmetteur.Name = "lblAffichageEmetteur";
            this.lblAffichageEmetteur.Size = new System.Drawing.Size(55, 13);
            this.lblAffichageEmetteur.TabIndex = 0;
            this.lblAffichageEmetteur.Text = "Emetteur :";
            // 
            // EnregistrementProfil
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1084, 716);
            this.Controls.Add(this.pnlBaseHaut);
            this.Controls.Add(this.pnlBaseBas);
            this.IsMdiContainer = true;
            this.MinimumSize = new System.Drawing.Size(525, 750);
            this.Name = "EnregistrementProfil";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Enregistrement du profil";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EnregistrementProfil_FormClosing);
            this.Shown += new System.EventHandler(this.EnregistrementProfil_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EnregistrementProfil_KeyDown);
            this.pnlBaseBas.ResumeLayout(false);
            this.valvidexPanel1.ResumeLayout(false);
            this.valvidexPanel1.PerformLayout();
            this.pnlAbandonner.ResumeLayout(false);
            this.pnlEnregistrement.ResumeLayout(false);
            this.pnlEnregistrement.PerformLayout();
            this.pnlBaseHaut.ResumeLayout(false);
            this.pnlBaseHaut.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private VALVIDEXPanel pnlBaseBas;
        private VALVIDEXButton btnRenommer;
        private VALVIDEXButton btnEnregistrer;
        private VALVIDEXButton btnNePasEnregistrer;
        private VALVIDEXButton btnEnregistrerSous;
        private VALVIDEXPanel pnlBaseHaut;
        private VALVIDEXComboBox cboProfil;
        private VALVIDEXLabel valvidexLabel2;
        private VALVIDEXLabel lblAffichageEmetteur;
        private VALVIDEXLabel lblEmetteur;
        private VALVIDEXLabel lblRef;
        private VALVIDEXLabel lblFact;
        private VALVIDEXButton btnAbandonner;
        private VALVIDEXPanel pnlEnregistrement;
        private VALVIDEXPanel pnlAbandonner;
        private VALVIDEXPanel valvidexPanel1;
        private VALVIDEXButton btnSupprimerProfil;
    }
}
