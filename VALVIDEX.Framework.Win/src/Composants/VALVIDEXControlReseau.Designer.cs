namespace VALVIDEX.Framework.Win.Composants
{
    partial class VALVIDEXControlReseau
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private VALVIDEXTreeView trwVoisinnageReseau;
        private VALVIDEXTextBox tbxMachineSelectionnee;
        private VALVIDEXLabel lblMachinesDisponibles;
        private VALVIDEXLabel lblMachine;
        private System.Windows.Forms.ImageList imgList;
        private VALVIDEXTextBox tbxIp;
        private VALVIDEXLabel lblNomMachine;
        private VALVIDEXLabel lblIpMachine;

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

        #region Composants insérés par le Concepteur Windows Form

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VALVIDEXControlReseau));
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.lblIpMachine = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.lblNomMachine = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.tbxIp = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.lblMachine = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.lblMachinesDisponibles = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.tbxMachineSelectionnee = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.trwVoisinnageReseau = new VALVIDEX.Framework.Win.Composants.VALVIDEXTreeView();
            this.SuspendLayout();
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "Reseau.ico");
            this.imgList.Images.SetKeyName(1, "Machine.ico");
            // 
            // lblIpMachine
            // 
            this.lblIpMachine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblIpMachine.AutoSize = true;
            this.lblIpMachine.Location = new System.Drawing.Point(6, 337);
            this.lblIpMachine.Name = "lblIpMachine";
            this.lblIpMachine.Size = new System.Drawing.Size(86, 13);
            this.lblIpMachine.TabIndex = 8;
            this.lblIpMachine.Text = "IP de la machine";
            // 
            // lblNomMachine
            // 
            this.lblNomMachine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblNomMachine.AutoSize = true;
            this.lblNomMachine.Location = new System.Drawing.Point(6, 311);
            this.lblNomMachine.Name = "lblNomMachine";
            this.lblNomMachine.Size = new System.Drawing.Size(98, 13);
            this.lblNomMachine.TabIndex = 7;
            this.lblNomMachine.Text = "Nom de la machine";
            // 
            // tbxIp
            // 
            this.tbxIp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxIp.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tbxIp.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxIp.Location = new System.Drawing.Point(110, 334);
            this.tbxIp.Name = "tbxIp";
            this.tbxIp.ReadOnly = true;
            this.tbxIp.Size = new System.Drawing.Size(166, 20);
            this.tbxIp.TabIndex = 6;
            this.tbxIp.TabStop = false;
            // 
            // lblMachine
            // 
            this.lblMachine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMachine.AutoSize = true;
            this.lblMachine.Location = new System.Drawing.Point(6, 281);
            this.lblMachine.Name = "lblMachine";
            this.lblMachine.Size = new System.Drawing.Size(111, 13);
            this.lblMachine.TabIndex = 5;
            this.lblMachine.Text = "Machine sélectionnée";
            // 
            // lblMachinesDisponibles
            // 
            this.lblMachinesDisponibles.AutoSize = true;
            this.lblMachinesDisponibles.Location = new System.Drawing.Point(6, 0);
            this.lblMachinesDisponibles.Name = "lblMachinesDisponibles";
            this.lblMachinesDisponibles.Size = new System.Drawing.Size(110, 13);
            this.lblMachinesDisponibles.TabIndex = 4;
            this.lblMachinesDisponibles.Text = "Machines Disponibles";
            // 
            // tbxMachineSelectionnee
            // 
            this.tbxMachineSelectionnee.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxMachineSelectionnee.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tbxMachineSelectionnee.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxMachineSelectionnee.Location = new System.Drawing.Point(110, 308);
            this.tbxMachineSelectionnee.Name = "tbxMachineSelectionnee";
            this.tbxMachineSelectionnee.ReadOnly = true;
            this.tbxMachineSelectionnee.Size = new System.Drawing.Size(166, 20);
            this.tbxMachineSelectionnee.TabIndex = 3;
            this.tbxMachineSelectionnee.TabStop = false;
            // 
            // trwVoisinnageReseau
            // 
            this.trwVoisinnageReseau.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trwVoisinnageReseau.ImageIndex = 0;
            this.trwVoisinnageReseau.ImageList = this.imgList;
            this.trwVoisinnageReseau.Location = new System.Drawing.Point(3, 23);
            this.trwVoisinnageReseau.Name = "trwVoisinnageReseau";
            this.trwVoisinnageReseau.SelectedImageIndex = 0;
            this.trwVoisinnageReseau.Size = new System.Drawing.Size(284, 243);
            this.trwVoisinnageReseau.TabIndex = 0;
            this.trwVoisinnageReseau.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trwVoisinnageReseau_AfterSelect);
            // 
            // VALVIDEXControlReseau
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblIpMachine);
            this.Controls.Add(this.lblNomMachine);
            this.Controls.Add(this.tbxIp);
            this.Controls.Add(this.lblMachine);
            this.Controls.Add(this.lblMachinesDisponibles);
            this.Controls.Add(this.tbxMachineSelectionnee);
            this.Controls.Add(this.trwVoisinnageReseau);
            this.MinimumSize = new System.Drawing.Size(290, 360);
            this.Name = "VALVIDEXControlReseau";
            this.Size = new System.Drawing.Size(290, 360);
            this.Load += new System.EventHandler(this.VALVIDEXControlReseau_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


    }
}
