/*
 * Runs the acquisition Windows service. OnStart spawns a thread that loads the key from the
 * configuration file beside the assembly, restores the saved configuration and migrates files from
 * the old per-user folder. That thread then creates the acquisition contract and starts its
 * acquisition and export processing. In parallel, a BackgroundWorker polls for a stop file; once
 * the file appears it calls Stop, which runs OnStop and halts both processing loops through the
 * contract held in ServcieAcquisitionCourant. Main hosts a single instance of the service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using System.Xml;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Acquisition;

namespace VALVIDEX.Global.ServeurAcquisition
{
    /// <summary>
    /// Classe de service du ServeurAcquisition.
    /// </summary>
    public partial class ServeurAcquisition : ServiceBase
    {
        /// <summary>
        /// Processus d'acquisition automatique.
        /// </summary>
        private Thread _processusAcquisition = null;
        /// <summary>
        /// Backgroundworker d''arrêt du service.
        /// </summary>
        private BackgroundWorker BackgroundStop { get; set; }
        /// <summary>
        /// Nom du fichier "stop".
        /// </summary>
        private const string _cstVALVIDEXGlobalServeurAcquistion = "VALVIDEX.Global.ServeurAcquisition.stop";
        /// <summary>
        /// Accesseur sur le path du fichier indiquant le nom du fichier "stop"
        /// à rechercher.
        /// </summary>
        private string PathFichierStop { get; set; }

        /// <summary>
        /// Accesseur sur le service anlyse en cours.
        /// </summary>
        public IAcquisitionMetierContrat ServcieAcquisitionCourant { get; set; }

        /// <summary>
        /// Constructeur.
        /// </summary>
        public ServeurAcquisition()
        {
            // Logging is set up before anything else, so OnStart and the worker thread can log
            // from their first line.
            Loggers.InitialiserConfiguration("Acquisition");

            InitializeComponent();

            return;
        }

        /// <summary>
        /// Démarre le service.
        /// </summary>
        /// <param name="args"></param>
        protected override void OnStart(string[] args)
        {
            Loggers.Default.Info("****************************************");
            Loggers.Default.Info("*** Démarrage du service Acquisition ***");
            Loggers.Default.Info("****************************************");
            Loggers.Default.Info("{0} : Démarrage du service", this.ServiceName);
            // Startup runs on its own thread, so OnStart returns without waiting for
            // configuration, migration and the launch of processing.
            _processusAcquisition = new Thread(InitialisationDuService);
            _processusAcquisition.Start();
            // The stop watcher starts right after the startup thread, so a stop file can trigger
            // Stop even while startup is still running.
            InitialiseStop();
            return;
        }

        /// <summary>
        /// Arrete le service.
        /// </summary>
        protected override void OnStop()
        {
            // The contract is assigned by the startup thread, so it can still be null if the
            // service stops before that thread reaches it; in that case only the log line is
            // written.
            if (ServcieAcquisitionCourant != null)
            {
                ServcieAcquisitionCourant.EnvoyerMessage(null, "Arrêt du service en cours...", VALVIDEXLogLevel.Info);
                ServcieAcquisitionCourant.ArreterTraitementAcquisition();
                ServcieAcquisitionCourant.ArreterTraitementExport();
                ServcieAcquisitionCourant.EnvoyerMessage(null, "Le service est arrêté.", VALVIDEXLogLevel.Info);
            }

            Loggers.Default.Info("{0} : Arrêt du service", this.ServiceName);
            return;
        }//fin OnStop

        #region méthodes propres
        /// <summary>
        /// Initialisation service
        /// </summary>
        private void InitialisationDuService()
        {
            // Configuration comes first, so Environnement.CleDeLancement and the copied
            // configuration file are in place before the contract is created and started.
            InitialisationConfigurationProgrammeData();
            ServcieAcquisitionCourant = MetierFabrique.CreerContrat<IAcquisitionMetierContrat>();
            ServcieAcquisitionCourant.EnvoyerMessage(null, "Démarrage du service ...", null, VALVIDEXLogLevel.Info);
            // Acquisition is started before export, and OnStop stops them in the same order.
            ServcieAcquisitionCourant.LancerTraitementAcquisition();
            ServcieAcquisitionCourant.LancerTraitementExport();
            ServcieAcquisitionCourant.EnvoyerMessage(null, "Le service est démarré.", null, VALVIDEXLogLevel.Info);
            Loggers.Default.Debug("Répertoire de l'acquisition : {0} ", Environnement.ProgrammeDataVALVIDEX_acquisition);
            Loggers.Default.Debug("Répertoire des documents de l'acquisition : {0} ", Environnement.ProgrammeDataVALVIDEX_acquisition_DocumentsAEnvoyer);
            Loggers.Default.Info("~");
            return;
        }

        /// <summary>
        /// Récupération de la configuration et migration des répertoires de l'application (Produit VALVIDEX).
        /// </summary>
        private void InitialisationConfigurationProgrammeData()
        {
            // The key starts as null, so a missing file or an empty nom attribute leaves
            // CleDeLancement untouched and skips both the restore and the migration.
            string clefAlnorio = null;
            string path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "VALVIDEX.Global.Configuration.dll.config");
            if (File.Exists(path))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;

                using (XmlTextReader xrd = new XmlTextReader(path))
                {
                    xrd.XmlResolver = null;
                    doc.Load(xrd);
                    // The configuration node and its nom attribute must exist, since the value is
                    // read without a check.
                    clefAlnorio = doc.SelectSingleNode("configuration/VALVIDEX/VALVIDEX.ServeurAcquisition").Attributes["nom"].Value.ToString();
                }

                if (!string.IsNullOrEmpty(clefAlnorio))
                {
                    Environnement.CleDeLancement = clefAlnorio;
                    if (File.Exists(Environnement.ProgrammeDataVALVIDEX_FichierConfiguration) == true)
                    {
                        Loggers.Default.Info("#Récupération du fichier de configuration");
                        Loggers.Default.Info("#{0}", Environnement.ProgrammeDataVALVIDEX_FichierConfiguration);
                        // The restore overwrites the file beside the assembly. It runs after the
                        // using block has closed the reader, so the target is no longer held open.
                        File.Copy(Environnement.ProgrammeDataVALVIDEX_FichierConfiguration, path, true);
                        Loggers.Default.Info("#{0}", path);
                    }
                    // Migration depends only on the key, so it runs even when no saved
                    // configuration file exists.
                    MigrerAncienRepertoire(clefAlnorio);
                }
            }
            return;
        }//fin InitialisationConfigurationProgrammeData

        #region Gestionnaire pour l'arrêt du service
        /// <summary>
        /// Initialisation du BackgroundWorker d'attente d'arrêt du service.
        /// </summary>
        private void InitialiseStop()
        {
            try
            {
                // The stop file is looked for in the assembly's directory, under the fixed name
                // held in _cstVALVIDEXGlobalServeurAcquistion.
                PathFichierStop = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), _cstVALVIDEXGlobalServeurAcquistion);
                BackgroundStop = new BackgroundWorker();
                BackgroundStop.DoWork += new DoWorkEventHandler(BackgroundStop_DoWork);
                BackgroundStop.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundStop_RunWorkerCompleted);
                this.BackgroundStop.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                Loggers.ValvidexConfig.Error(ex, "FenetreTrayIcon.InitialiseStop()");
            }
            return;
        }//fin InitialiseStop
        /// <summary>
        /// Recherche de la présence d'un fichier stop.
        /// </summary>
        private void StoperService()
        {
            Loggers.Acquisition.Info("ServeurAcquisition.StoperTrayIcon()");
            // The loop checks every 3 seconds and only returns once the file exists, so a stop
            // file dropped just after a check is seen up to about 3 seconds later.
            do
            {
                Thread.Sleep(3000);
            }
            while (!File.Exists(PathFichierStop));
            Loggers.Default.Info("ServeurAcquisition.StoperTrayIcon() Demande d'arrêt du ServeurAcquisition");
        }
        private void BackgroundStop_DoWork(object sender, DoWorkEventArgs e)
        {
            this.StoperService();
        }
        /// <summary>
        /// Arret du service si présence du fichier stop.
        /// </summary>
        private void BackgroundStop_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The handlers are detached because the worker has finished. Stop then has the service
            // runtime invoke OnStop, which halts the contract's processing.
            BackgroundStop.DoWork -= new DoWorkEventHandler(BackgroundStop_DoWork);
            BackgroundStop.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(BackgroundStop_RunWorkerCompleted);
            this.Stop();
            Loggers.Default.Info("*** Demande d'arrêt du service ***");
            return;
        }//fin BackgroundStop_RunWorkerCompleted
        #endregion


        #region Migration de l'ancienne arborescence
        /// <summary>
        /// Migrer les fichiers de l'ancienne arborescence vers la nouvelle
        /// </summary>
        private void MigrerAncienRepertoire(string pCleAlnorio)
        {
            //AppDir
            string repApplication = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), pCleAlnorio);
            // Nothing happens unless the old folder exists; it is named after the key and sits
            // under the local application data folder.
            if (Directory.Exists(repApplication))
            {
                Loggers.Default.Info("Copie des fichiers en cours d'acquisition");
                Loggers.Default.Info("De {0}", repApplication);
                Loggers.Default.Info("Vers {0}", Environnement.ProgrammeDataVALVIDEX_acquisition);
                // Files are moved rather than copied: each source file is deleted after copying,
                // so files already moved are not copied again at the next start.
                MigrerAncienRepertoire_RecupererFichiers(new DirectoryInfo(repApplication), new DirectoryInfo(Environnement.ProgrammeDataVALVIDEX_acquisition));
                Loggers.Default.Info("Fin de la copie.");
            }
        }//MigrerAncienRepertoire()

        /// <summary>
        /// Copier le contenu du répertoire vers un nouveau répertoire
        /// </summary>
        /// <param name="pRepertoireSource">Répertoire source</param>
        /// <param name="pRepertoireDestination">Répertoire de destination</param>
        private void MigrerAncienRepertoire_RecupererFichiers(DirectoryInfo pRepertoireSource, DirectoryInfo pRepertoireDestination)
        {
            try
            {
                // Creating the destination first lets the recursion target folders that do not
                // exist yet.
                if (!Directory.Exists(pRepertoireDestination.FullName)) Directory.CreateDirectory(pRepertoireDestination.FullName);

                foreach (FileInfo fichier in pRepertoireSource.GetFiles())
                {
                    // The copy overwrites any file of the same name at the destination, and the
                    // source is deleted only after the copy succeeds.
                    fichier.CopyTo(Path.Combine(pRepertoireDestination.ToString(), fichier.Name), true);
                    fichier.Delete();
                }

                DirectoryInfo subDir = null;
                foreach (DirectoryInfo repertoire in pRepertoireSource.GetDirectories())
                {
                    // CreateSubdirectory also returns a folder that already exists. Each child is
                    // emptied by the recursion before Delete, which removes only empty folders.
                    // For example, old\a.txt and old\sub\b.txt end up as acquisition\a.txt and
                    // acquisition\sub\b.txt; sub is removed, and the top old folder stays, empty.
                    subDir = pRepertoireDestination.CreateSubdirectory(repertoire.Name);
                    MigrerAncienRepertoire_RecupererFichiers(repertoire, subDir);
                    repertoire.Delete();
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ServeurAcquisition.RecupererFichiers({0}, {1})", pRepertoireSource.Name, pRepertoireDestination.Name);
                // The error is logged and rethrown wrapped with both folder names. Each enclosing
                // recursion level logs and wraps it again, and the exception escapes up through
                // the startup thread, so the contract is never created.
                throw new Exception(string.Format("ServeurAcquisition.RecupererFichiers({0}, {1})", pRepertoireSource.Name, pRepertoireDestination.Name), ex);
            }
        }//fin MigrerAncienRepertoire_RecupererFichiers
        #endregion
        #endregion
    }//fin ServeurAcquisition

    /// <summary>
    /// Classe de lancement du service.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Point d'entrée principal pour le processus
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            // The constructor runs here, before Run, so logging is configured before the runtime
            // calls OnStart; Run blocks until the service stops.
            ServicesToRun = new ServiceBase[] { new ServeurAcquisition() };
            ServiceBase.Run(ServicesToRun);
        }//fin Main
    }//fin Program
}//fin VALVIDEX.Global.ServeurAcquisition
