namespace VALVIDEX.Acquisition.Ihm
{
    partial class FenetreTrayIcon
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
        /// Méthode requise pour la prise en charge du concepteur.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FenetreTrayIcon));
            this.ntiTrayIcone = new System.Windows.Forms.NotifyIcon(this.components);
            this.cmsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripCle = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripServiceAcquisition = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toollStripRecapitulatif = new System.Windows.Forms.ToolStripMenuItem();
            this.toollStripRetenterLEnvoi = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripInfoBulle = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.fermerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // ntiTrayIcone
            // 
            this.ntiTrayIcone.ContextMenuStrip = this.cmsMenu;
            this.ntiTrayIcone.Icon = ((System.Drawing.Icon)(resources.GetObject("ntiTrayIcone.Icon")));
            this.ntiTrayIcone.Text = "Acquisition";
            this.ntiTrayIcone.Visible = true;
            // 
            // cmsMenu
            // 
            this.cmsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripCle,
            this.toolStripSeparator3,
            this.toolStripServiceAcquisition,
            this.toolStripSeparator2,
            this.toollStripRecapitulatif,
            this.toollStripRetenterLEnvoi,
            this.toolStripInfoBulle,
            this.toolStripSeparator1,
            this.fermerToolStripMenuItem});
            this.cmsMenu.Name = "cmsMenu";
            this.cmsMenu.Size = new System.Drawing.Size(189, 154);
            this.cmsMenu.Opening += new System.ComponentModel.CancelEventHandler(this.cmsMenu_Opening);
            // 
            // toolStripCle
            // 
            this.toolStripCle.Name = "toolStripCle";
            this.toolStripCle.Size = new System.Drawing.Size(188, 22);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(185, 6);
            // 
            // toolStripServiceAcquisition
            // 
            this.toolStripServiceAcquisition.Name = "toolStripServiceAcquisition";
            this.toolStripServiceAcquisition.Size = new System.Drawing.Size(188, 22);
            this.toolStripServiceAcquisition.Text = "Service d'acquisition";
            this.toolStripServiceAcquisition.Click += new System.EventHandler(this.toolStripServiceAcquisition_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(185, 6);
            // 
            // toollStripRecapitulatif
            // 
            this.toollStripRecapitulatif.Name = "toollStripRecapitulatif";
            this.toollStripRecapitulatif.Size = new System.Drawing.Size(188, 22);
            this.toollStripRecapitulatif.Text = "Récapitulatif";
            this.toollStripRecapitulatif.Click += new System.EventHandler(this.recapitulatifToolStripMenuItem_Click);
            // 
            // toollStripRetenterLEnvoi
            // 
            this.toollStripRetenterLEnvoi.BackColor = System.Drawing.SystemColors.Control;
            this.toollStripRetenterLEnvoi.Name = "toollStripRetenterLEnvoi";
            this.toollStripRetenterLEnvoi.Size = new System.Drawing.Size(188, 22);
            this.toollStripRetenterLEnvoi.Text = "Retenter l'envoi";
            this.toollStripRetenterLEnvoi.Click += new System.EventHandler(this.RetenterLEnvoiToolStripMenuItem_Click);
            // 
            // toolStripInfoBulle
            // 
            this.toolStripInfoBulle.Name = "toolStripInfoBulle";
            this.toolStripInfoBulle.Size = new System.Drawing.Size(188, 22);
            this.toolStripInfoBulle.Text = "Afficher les infoBulles";
            this.toolStripInfoBulle.Click += new System.EventHandler(this.toolStripInfoBulle_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(185, 6);
            // 
            // fermerToolStripMenuItem
            // 
            this.fermerToolStripMenuItem.Name = "fermerToolStripMenuItem";
            this.fermerToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.fermerToolStripMenuItem.Text = "Fermer";
            this.fermerToolStripMenuItem.Click += new System.EventHandler(this.fermerToolStripMenuItem_Click);
            // 
            // FenetreTrayIcon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(270, 178);
            this.Location = new System.Drawing.Point(-500, -500);
            this.Name = "FenetreTrayIcon";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FenetreVALVIDEXTrayIcon";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FenetreTrayIcon_FormClosing);
            this.Shown += new System.EventHandler(this.FenetreTrayIcon_Shown);
            this.cmsMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.NotifyIcon ntiTrayIcone;
        private System.Windows.Forms.ContextMenuStrip cmsMenu;
        private System.Windows.Forms.ToolStripMenuItem fermerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toollStripRetenterLEnvoi;
        private System.Windows.Forms.ToolStripMenuItem toollStripRecapitulatif;
        private System.Windows.Forms.ToolStripMenuItem toolStripInfoBulle;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripServiceAcquisition;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolStripCle;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    }
}
