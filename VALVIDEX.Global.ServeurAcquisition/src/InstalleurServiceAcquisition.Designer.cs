namespace VALVIDEX.Global.ServeurAcquisition
{
    partial class InstalleurServiceAcquisition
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

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();
            this.serviceInstaller1 = new System.ServiceProcess.ServiceInstaller();
            // 
            // serviceProcessInstaller1
            // 
            this.serviceProcessInstaller1.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.serviceProcessInstaller1.Password = null;
            this.serviceProcessInstaller1.Username = null;
            // 
            // serviceInstaller1
            // 
            this.serviceInstaller1.Description = "Serveur d\'acquisition pour les produits VALVIDEX";
            this.serviceInstaller1.DisplayName = "VALVIDEX - Serveur d\'acquisition";
            this.serviceInstaller1.ServiceName = "ServeurAcquisition";
            this.serviceInstaller1.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            // 
            // InstalleurServiceAcquisition
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.serviceInstaller1,
            this.serviceProcessInstaller1});

        }
        #endregion

        /// <summary>
        /// Processus InstallUtil.exe Installation
        /// </summary>
        private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller1;
        /// <summary>
        /// Installer le service ServeurAcquisition
        /// </summary>
        private System.ServiceProcess.ServiceInstaller serviceInstaller1;
    }
}
