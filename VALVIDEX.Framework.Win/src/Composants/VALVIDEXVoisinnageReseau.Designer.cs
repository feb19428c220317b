namespace VALVIDEX.Framework.Win.Composants
{
    partial class VALVIDEXVoisinnageReseau
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private VALVIDEXControlReseau ctrlReseau;
        private VALVIDEXButton brnAnnuler;
        private VALVIDEXButton btnSelectNomMachine;
        private VALVIDEXButton btnSelectIPMachine;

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

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnSelectIPMachine = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnSelectNomMachine = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.brnAnnuler = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.ctrlReseau = new VALVIDEX.Framework.Win.Composants.VALVIDEXControlReseau();
            this.SuspendLayout();
            // 
            // btnSelectIPMachine
            // 
            this.btnSelectIPMachine.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.OK;
            this.btnSelectIPMachine.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectIPMachine.ImageIndex = 3;
            this.btnSelectIPMachine.Location = new System.Drawing.Point(152, 363);
            this.btnSelectIPMachine.Name = "btnSelectIPMachine";
            this.btnSelectIPMachine.Size = new System.Drawing.Size(136, 35);
            this.btnSelectIPMachine.TabIndex = 4;
            this.btnSelectIPMachine.Text = "&Sélectionner\r\nl\'IP de la machine";
            this.btnSelectIPMachine.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSelectIPMachine.UseVisualStyleBackColor = true;
            this.btnSelectIPMachine.Click += new System.EventHandler(this.btnSelectIPMachine_Click);
            // 
            // btnSelectNomMachine
            // 
            this.btnSelectNomMachine.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.OK;
            this.btnSelectNomMachine.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectNomMachine.ImageIndex = 3;
            this.btnSelectNomMachine.Location = new System.Drawing.Point(12, 363);
            this.btnSelectNomMachine.Name = "btnSelectNomMachine";
            this.btnSelectNomMachine.Size = new System.Drawing.Size(136, 35);
            this.btnSelectNomMachine.TabIndex = 3;
            this.btnSelectNomMachine.Text = "&Sélectionner\r\nle nom de la machine";
            this.btnSelectNomMachine.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSelectNomMachine.UseVisualStyleBackColor = true;
            this.btnSelectNomMachine.Click += new System.EventHandler(this.btnSelectNomMachine_Click);
            // 
            // brnAnnuler
            // 
            this.brnAnnuler.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Annuler;
            this.brnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.brnAnnuler.ImageIndex = 1;
            this.brnAnnuler.Location = new System.Drawing.Point(292, 363);
            this.brnAnnuler.Name = "brnAnnuler";
            this.brnAnnuler.Size = new System.Drawing.Size(104, 35);
            this.brnAnnuler.TabIndex = 2;
            this.brnAnnuler.Text = "&Annuler";
            this.brnAnnuler.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.brnAnnuler.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.brnAnnuler.UseVisualStyleBackColor = true;
            this.brnAnnuler.Click += new System.EventHandler(this.brnAnnuler_Click);
            // 
            // ctrlReseau
            // 
            this.ctrlReseau.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctrlReseau.Location = new System.Drawing.Point(0, 0);
            this.ctrlReseau.MinimumSize = new System.Drawing.Size(120, 190);
            this.ctrlReseau.Name = "ctrlReseau";
            this.ctrlReseau.NomMachineSelectionnee = null;
            this.ctrlReseau.Size = new System.Drawing.Size(409, 357);
            this.ctrlReseau.TabIndex = 0;
            // 
            // VALVIDEXVoisinnageReseau
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(409, 404);
            this.Controls.Add(this.btnSelectIPMachine);
            this.Controls.Add(this.btnSelectNomMachine);
            this.Controls.Add(this.brnAnnuler);
            this.Controls.Add(this.ctrlReseau);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VALVIDEXVoisinnageReseau";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);

        }
    }
}
