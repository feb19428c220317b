/*
 * Takes documents submitted by clients, queues them on disk and sends each one to the document
 * server on a background worker; a second worker reads flat export files and copies the documents
 * they name out of the GED into destination folders. EnvoyerDocument writes a temporary file plus
 * an XML descriptor into the pending folder and enqueues the pair in the static PileAcquisition
 * queue. That queue is also filled at startup by InitialiserPileAcquisition and by the file
 * watcher's Created handler, and it is emptied by TraitementBoucleAcquisition. Progress and
 * failures are reported as .notif, .erreur or .fatale files written by EnvoyerMessage, and any
 * .fatale file pauses sending. LancerTraitementAcquisition must run first, because it creates the
 * queue, sets the retry-file path and starts the worker.
 */
#region Directives using
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Xsl;

// Directives VALVIDEX

using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Acquisition;
using VALVIDEX.Global.Metier.Contrats.Workflow;
using VALVIDEX.Global.Metier.Contrats.Alnorio;
using VALVIDEX.Global.Metier.Contrats.Droits;
using VALVIDEX.Global.Metier.Contrats.Ged;
using VALVIDEX.Global.Metier.Contrats.Demat;
using VALVIDEX.Global.Metier.Contrats.ServeurApplications;

using VALVIDEX.Global.Metier.Modeles.Demat;
using VALVIDEX.Global.Metier.Modeles.Workflow;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Reference;

using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Supervision.Exceptions;
using VALVIDEX.Framework.Supervision.Diagnostics;

using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Modeles.Ged;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using System.Text;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Framework.Commun.Fabrique;
using VALVIDEX.Global.Configuration;
using System.Threading;
using VALVIDEX.Global.Interop;
#endregion

namespace VALVIDEX.Acquisition.Metier.Services
{
    /// <summary>Service d'acquisition : envoi des documents en attente vers le serveur de documents et export des documents à partir des fichiers plats.</summary>    
    public class ServiceAcquisition : MarshalByRefObject, IAcquisitionMetierContrat, IMetierContratBase, IDisposable
    {
        #region Constantes

        /// <summary>La constante correspondant au fichier de retention du processus d'acquisition d'un document.</summary>
        private const string _cstVALVIDEXAcquistionIhm_retenter = "VALVIDEX.Acquisition.Ihm.retenter";

        /// <summary>La constante VALVIDEX-Acquisition.</summary>
        private const string _cstSujet = "VALVIDEX-Acquisition";

        #endregion Constantes

        #region Variables privées

        /// <summary>
        /// Cabinet credentials. The InfoCabinet property builds them on first access and reuses
        /// them for every later server call.
        /// </summary>
        VALVIDEX.Global.Metier.Modeles.Dispatching.InfoCabinet _infoCabinet;

        // Contrats
        IMetierContratBase _serviceGed;
        /// <summary>
        /// Each contract field stays null until its property first creates it through
        /// MetierFabrique. After a failed server test, EnvoyerDocumentEnAttente sets all of these
        /// fields back to null, so the next access creates them again under the switched connection
        /// type.
        /// </summary>
        IMetierContratBase _serviceDemat;
        IMetierContratBase _serviceWorkflow;
        IMetierContratBase _serviceAlnorio;
        IMetierContratBase _serviceMigrationCommun;
        IMetierContratBase _droitsProvider;
        #endregion Variables privées

        #region Propriétés

        /// <summary>Les informations du cabinet issues de la configuration.</summary>
        private VALVIDEX.Global.Metier.Modeles.Dispatching.InfoCabinet InfoCabinet
        {
            get
            {
                // Built once from VALVIDEXConfiguration. Values changed in the configuration
                // afterwards are not seen by this instance.
                if (_infoCabinet == null)
                    _infoCabinet = new VALVIDEX.Global.Metier.Modeles.Dispatching.InfoCabinet(VALVIDEXConfiguration.Instance.ServeurDemat.IDCabinet, VALVIDEXConfiguration.Instance.ServeurDemat.MdpCabinet);

                return _infoCabinet;
            }
        }

        /// <summary>
        /// GED contract, created on first use. The export loop uses it to find a document by
        /// technical reference and identifier and to open its content stream.
        /// </summary>
        private IGedMetierContrat ServiceGed
        {
            get
            {
                // The factory result is stored as the base contract type and cast back on each
                // read, so the reset to null in EnvoyerDocumentEnAttente is enough to force a new
                // instance.
                if (_serviceGed == null)
                    _serviceGed = MetierFabrique.CreerContrat<IGedMetierContrat>();

                return (IGedMetierContrat)_serviceGed;
            }
        }

        private IDematMetierContrat ServiceDemat
        {
            get
            {
                if (_serviceDemat == null)
                    _serviceDemat = MetierFabrique.CreerContrat<IDematMetierContrat>();

                return (IDematMetierContrat)_serviceDemat;
            }
        }

        /// <summary>
        /// Workflow contract, created on first use. Its AjouterDocument call performs the actual
        /// insertion of each copy of a document.
        /// </summary>
        private IWorkflowMetierContrat ServiceWorkflow
        {
            get
            {
                if (_serviceWorkflow == null)
                    _serviceWorkflow = MetierFabrique.CreerContrat<IWorkflowMetierContrat>();

                return (IWorkflowMetierContrat)_serviceWorkflow;
            }
        }

        /// <summary>
        /// Alnorio contract, created on first use. It checks that a technical reference exists
        /// before insertion and maps a business reference to a technical one during export.
        /// </summary>
        private IAlnorioMetierContrat ServiceAlnorio
        {
            get
            {
                if (_serviceAlnorio == null)
                    _serviceAlnorio = MetierFabrique.CreerContrat<IAlnorioMetierContrat>();

                return (IAlnorioMetierContrat)_serviceAlnorio;
            }
        }

        /// <summary>
        /// Created on first use. The server test casts it to
        /// IServeurApplicationsMetierClientContrat before calling TesterServeurDemat.
        /// </summary>
        private IServeurApplicationsMetierContrat ServiceMigrationCommun
        {
            get
            {
                if (_serviceMigrationCommun == null)
                    _serviceMigrationCommun = MetierFabrique.CreerContrat<IServeurApplicationsMetierContrat>();

                return (IServeurApplicationsMetierContrat)_serviceMigrationCommun;
            }
        }
        
        /// <summary>
        /// Path of the retry marker file in the pending folder, set by LancerTraitementAcquisition.
        /// While the queue is empty or a fatal notification exists, the presence of this file makes
        /// the acquisition loop reload the queue from disk and then delete the file.
        /// </summary>
        private string PathFichierRetenter { get; set; }

        /// <summary>La liste des documents en erreurs.</summary>
        private string[] ListeErreur { get; set; }

        /// <summary>La liste des documents en erreurs.</summary>
        private string[] ListeFatale { get; set; }

        /// <summary>La liste des documents en attente.</summary>
        private string[] ListeXml { get; set; }

        /// <summary>La liste des documents notifications.</summary>
        private string[] ListeNotif { get; set; }

        /// <summary>La liste des exports des documents.</summary>
        private List<string> ListeExport { get; set; }

        /// <summary>
        /// Rights contract, created on first use. It authenticates the submitting user
        /// automatically before each insertion attempt.
        /// </summary>
        private IDroitsMetierContrat ServiceDroits
        {
            get
            {
                if (_droitsProvider == null) 
                    _droitsProvider = MetierFabrique.CreerContrat<IDroitsMetierContrat>();

                return (IDroitsMetierContrat)_droitsProvider;
            }
        }

        /// <summary>La propriété représentant le BackGroundWorker pour exécuter le traitement de l'acquisition.</summary>
        BackgroundWorker BackGroundAcquisition { get; set; }

        /// <summary>La propriété représentant le BackGroundWorker pour exécuter le traitement de l'export.</summary>
        BackgroundWorker BackGroundExport { get; set; }

        /// <summary>La propriété représentant le FileSystemWatcher qui surveille le répertoire des documents en attente de traitement.</summary>
        private FileSystemWatcher FswDocumentsAEnvoyer { get; set; }

        /// <summary>La liste des fichiers en attente de traitement.</summary>
        private static VALVIDEXQueue<KeyValuePair<string, DocumentAEnvoyer>> PileAcquisition { get; set; }

        /// <summary>Le serialiseur de document.</summary>
        private System.Xml.Serialization.XmlSerializer SerialiseurDeDocuments { get; set; }
        
        /// <summary>Permet de sortir de la boucle du traitement de l'acquisition</summary>
        public bool BoucleAcquisition { get; set; }

        /// <summary>Permet de sortir de la boucle du traitement de l'export</summary>
        public bool BoucleExport { get; set; }

        /// <summary>Indique si le traitement de l'acquisition est en cours.</summary>
        public bool TraitementEstEncours
        {
            get
            {
                // BackGroundAcquisition is only assigned in LancerTraitementAcquisition, so this
                // property needs that call to have happened first.
                return BackGroundAcquisition.IsBusy;
            }
        }
        #endregion Propriétés
        #region Mécanismes internes

        /// <summary>Initialiser la pile d'acquisition avec les documents courant à importer.</summary>
        private void InitialiserPileAcquisition()
        {
            // Reloads the queue from the descriptors currently on disk. The refresh of the file
            // lists must come before SupprimerNotifications, because that method deletes exactly
            // the files those lists hold, including any .fatale file that would otherwise keep the
            // loop paused.
            try
            {
                // Source d'acquisition.
                if (PileAcquisition == null)
                {
                    // The queue is static, so it is created only once and then shared by every
                    // instance and by the watcher thread.
                    PileAcquisition = new VALVIDEXQueue<KeyValuePair<String, DocumentAEnvoyer>>();
                }

                // Serialiseur de document.
                if (SerialiseurDeDocuments == null)
                {
                    // A single serializer is kept for DocumentAEnvoyer. It is used here and by the
                    // watcher handler; EnvoyerDocument builds its own serializer instead.
                    SerialiseurDeDocuments = new System.Xml.Serialization.XmlSerializer(typeof(DocumentAEnvoyer));
                }

                // Liste des fichiers de notification ou xml.
                InitialiserInformationsFichiers();

                //Supprime d'éventuels notifications exitantes.
                SupprimerNotifications();

                // ListeXml was just filled by InitialiserInformationsFichiers. The directory test
                // avoids reading descriptors when the pending folder is absent.
                if (Directory.Exists(Environnement.ProgrammeDataVALVIDEX_acquisition_DocumentsAEnvoyer) && ListeXml != null)
                {
                    // S'il y a des documents en attente.
                    foreach (string nomFichier in ListeXml)
                    {
                        // Each descriptor is read in its own try block, so one unreadable or
                        // malformed XML file is logged and skipped while the remaining files are
                        // still enqueued.
                        try
                        {
                            using (StreamReader SourceDeDonnees = new StreamReader(nomFichier))
                            {
                                // The queue key is the descriptor path and the value is the
                                // deserialized document.
                                KeyValuePair<String, DocumentAEnvoyer> FichierAEnvoyer = new KeyValuePair<string, DocumentAEnvoyer>(nomFichier, (DocumentAEnvoyer)SerialiseurDeDocuments.Deserialize(SourceDeDonnees));
                                // On ajoute les document qui ne sont pas déja present dans la pile d'acquisition
                                if (!PileAcquisition.Contains(FichierAEnvoyer))
                                {
                                    // The Contains test compares whole key/value pairs. A freshly
                                    // deserialized DocumentAEnvoyer is a new object, so whether a
                                    // file already queued is skipped depends on how
                                    // DocumentAEnvoyer defines equality.
                                    VALVIDEX.Framework.Supervision.Diagnostics.Loggers.Default.Info("Ajout de {0} dans la pile.", FichierAEnvoyer.Key);
                                    PileAcquisition.Enqueue(FichierAEnvoyer);
                                }
                            }
                        }
                        catch (Exception ExFichier)
                        {
                            Loggers.Default.Error(ExFichier, "ServiceAcquisition.InitialiserPileAcquisition() {0}", nomFichier);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // This outer catch covers failures outside the per-file loop. One example is
                // GetFiles throwing because the notifications folder is missing, in which case
                // nothing is enqueued.
                Loggers.Default.Error(Ex, "ServiceAcquisition.InitialiserPileAcquisition()");
            }
        }

        /// <summary>Initialise le surveillant de fichiers de documents à envoyer.</summary>
        private void InitialiserFswDocumentsAEnvoyer()
        {
            // Watches the pending folder for new descriptors. Only file-name changes on *.xml
            // files are observed, and only Created events are handled.
            FswDocumentsAEnvoyer = new FileSystemWatcher(Environnement.ProgrammeDataVALVIDEX_acquisition_DocumentsAEnvoyer);
            FswDocumentsAEnvoyer.NotifyFilter = NotifyFilters.FileName;
            FswDocumentsAEnvoyer.Filter = "*.xml";
            FswDocumentsAEnvoyer.EnableRaisingEvents = true;
            // Created events run on thread-pool threads, so the handler can enqueue while
            // TraitementBoucleAcquisition is dequeuing.
            FswDocumentsAEnvoyer.Created += new FileSystemEventHandler(FswDocumentsAEnvoyer_Created);
        }

        /// <summary>
        /// Méthode récupérant le fichier de document envoyer dans la pile à traiter 
        /// </summary>
        /// <param name="sender">émetteur</param>
        /// <param name="e">identifiant du message</param>
        private void FswDocumentsAEnvoyer_Created(object sender, FileSystemEventArgs e)
        {
            // The new XML may still be held open by its writer. The handler therefore retries the
            // read up to 10 times, 250 ms apart, and gives up after about 2.5 s with only warnings
            // logged.
            KeyValuePair<String, DocumentAEnvoyer> FichierAEnvoyer;
            bool EntrerFichier = false;
            int Temporisation = 0;
            try
            {
                // On initialise la liste des fichiers.
                InitialiserInformationsFichiers();
                // The loop stops either on a successful read, when EntrerFichier becomes true, or
                // after the tenth failed attempt.
                do
                {
                    try
                    {
                        // Initialise la source de données.
                        using (var SourceDeDonnees = new FileStream(e.FullPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            // On créé le couple Key/Value qui compose le document à envoyer
                            // avec le chemin Complet du document + le document lui-même
                            FichierAEnvoyer = new KeyValuePair<string, DocumentAEnvoyer>(e.FullPath, (DocumentAEnvoyer)SerialiseurDeDocuments.Deserialize(SourceDeDonnees));
                            // On ajoute les documents qui ne sont pas déja present dans la pile d'acquisition
                            if (!PileAcquisition.Contains(FichierAEnvoyer))
                            {
                                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.Default.Info("Ajout de {0} dans la pile.", FichierAEnvoyer.Key);
                                PileAcquisition.Enqueue(FichierAEnvoyer);
                            }
                            // EntrerFichier is set only after deserialization succeeded, whether
                            // or not the pair was actually added to the queue.
                            EntrerFichier = true;
                        }
                    }
                    catch
                    {
                        // Every exception counts as one attempt, including a malformed XML file
                        // and not only a locked one. A corrupt descriptor is therefore retried 10
                        // times and then ignored.
                        Temporisation++;
                        VALVIDEX.Framework.Supervision.Diagnostics.Loggers.Default.Warning("Temporisation {0} le fichier {1} est en cours d'utilisation", Temporisation, e.FullPath);
                        System.Threading.Thread.Sleep(250);
                    }
                }
                // 10 tentatives surveillantes si le fichier de destination est disponible pour la copie de l'image ou que les temporisations sont trés courtes de 250 ms
                while (!EntrerFichier && Temporisation < 10);
            }
            catch (Exception Ex)
            {
                // This is reached when InitialiserInformationsFichiers throws, for example because
                // a folder is missing. The failure is reported to the client as an .erreur
                // notification carrying the file name and the exception message.
                StringBuilder ContenuSaisie = new StringBuilder();
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.Default.Error(Ex, "ServiceAcquisition.FswDocumentsAEnvoyer_Created {0}",e.Name);
                ContenuSaisie.AppendLine(String.Format("Erreur lors de l'envoi du document {0}.", e.Name));
                ContenuSaisie.AppendLine(Ex.Message);
                ((IAcquisitionMetierContrat)this).EnvoyerMessage(_cstSujet, ContenuSaisie.ToString(), null, VALVIDEXLogLevel.Error);
            }
        }

        /// <summary>Initialiser Les information sur les fichiers xml,notif,notifErreur</summary>
        private void InitialiserInformationsFichiers()
        {
            // Takes fresh snapshots of the three notification kinds and of the pending
            // descriptors. Each array stays unchanged until the next call, and GetFiles throws if
            // a folder does not exist.
            ListeNotif = Directory.GetFiles(Environnement.ProgrammeDataVALVIDEX_acquisition_notifications, "*.notif", SearchOption.TopDirectoryOnly);
            ListeErreur = Directory.GetFiles(Environnement.ProgrammeDataVALVIDEX_acquisition_notifications, "*.erreur", SearchOption.TopDirectoryOnly);
            ListeFatale = Directory.GetFiles(Environnement.ProgrammeDataVALVIDEX_acquisition_notifications, "*.fatale", SearchOption.TopDirectoryOnly);
            ListeXml = Directory.GetFiles(Environnement.ProgrammeDataVALVIDEX_acquisition_DocumentsAEnvoyer, "*.xml", SearchOption.TopDirectoryOnly);
        }
        /// <summary>Supprimes Les fichiers notifications</summary>
        private void SupprimerNotifications()
        {
            // The arrays come from the last InitialiserInformationsFichiers call. The File.Exists
            // checks skip entries that were already removed since that snapshot.
            foreach (var itemToDelete in ListeNotif)
            {
                if (File.Exists(itemToDelete))
                {
                    File.Delete(itemToDelete);
                }
            }
            foreach (var itemToDelete in ListeErreur)
            {
                if (File.Exists(itemToDelete))
                {
                    File.Delete(itemToDelete);
                }
            }
            // Removing the .fatale files clears the fatal state that makes the acquisition loop
            // stop sending.
            foreach (var itemToDelete in ListeFatale)
            {
                if (File.Exists(itemToDelete))
                {
                    File.Delete(itemToDelete);
                }
            }
        }

        /// <summary>Événement appelé lors du démarrage du BackGroundWorker.</summary>
        /// <param name="sender">L'expéditeur de l'événement.</param>
        /// <param name="e">Les arguments de l'événement.</param>        
        private void BackGroundAcquisition_DoWork(object sender, DoWorkEventArgs e)
        {
            // On appelle le traitement de la boucle principale de l'acquisition
            TraitementBoucleAcquisition();

        }
        /// <summary>Traitement principal de l'acquisition exécutée dans un thread dédié.</summary>
        private void TraitementBoucleAcquisition()
        {

            // Déclarations.
            KeyValuePair<String, DocumentAEnvoyer> FichierAEnvoyer;
            // Holds the size of the current batch so the "sending N documents" message goes out
            // only once per batch. While idle it is set to the count of pending XML files, so it
            // returns to 0 when the folder is empty and the next batch is announced again.
            int compte_fichierTotal = 0;

            Loggers.Default.Info("~");
            Loggers.Default.Info("Démarrage de la boucle d'acquisition.");
            // The watcher is created on the worker thread each time the loop starts.
            InitialiserFswDocumentsAEnvoyer();
            // BoucleAcquisition is read before each document and inside EnvoyerDocumentEnAttente.
            // Clearing it ends the loop after the current wait or send step.
            while (BoucleAcquisition)
            {
                 // On Initialise La liste des fichiers XML
                 InitialiserInformationsFichiers();
                // Si la pile d'acquisition possède des documents à ENVOYER et Que le client n'est pas en état fatale on les envois
                 if (PileAcquisition.Count != 0 && ListeFatale.Length == 0)
                 {
                     // On récupère le document à envoyer.
                     FichierAEnvoyer = PileAcquisition.Dequeue();

                     // On envois ce document dans le liste de documents en attente.
                     Loggers.Default.Info("Envoi du fichier {0}.", FichierAEnvoyer);
                     // This call blocks until every copy of the document is inserted or the loop
                     // is stopped, and it may wait 30 s at a time. Documents behind it in the
                     // queue wait meanwhile.
                     EnvoyerDocumentEnAttente(FichierAEnvoyer);
                     // ListeXml is the snapshot taken before the send. Worked example: the folder
                     // was empty, so the counter is 0, then three descriptors arrive. The first
                     // pass sends one, sees 3 files and the counter at 0, sets the counter to 3
                     // and announces "Envoi de 3 documents". Later passes see a non-zero counter
                     // and stay silent.
                     if (ListeXml.Length != 0 && compte_fichierTotal == 0)
                     {
                         compte_fichierTotal = ListeXml.Length;
                         if (ListeXml.Length == 1)
                         {
                             ((IAcquisitionMetierContrat)this).EnvoyerMessage(_cstSujet, "Envoi d'un document.", FichierAEnvoyer.Value.UserNameSession, VALVIDEX.Framework.Supervision.Diagnostics.VALVIDEXLogLevel.Information);
                         }
                         else
                         {
                             ((IAcquisitionMetierContrat)this).EnvoyerMessage(_cstSujet, String.Format("Envoi de {0} documents.", compte_fichierTotal), FichierAEnvoyer.Value.UserNameSession, VALVIDEX.Framework.Supervision.Diagnostics.VALVIDEXLogLevel.Information);
                         }
                     }
                 }
                // Sinon si la pile d'acquisition est vide et que le fichier de retention est créé on recommence une acquisition on en remplissant la pile par un reload
                else if (File.Exists(PathFichierRetenter))
                {
                    // Reached when the queue is empty or a .fatale file exists and the retry file
                    // is present. InitialiserPileAcquisition also deletes the .fatale files, so
                    // sending resumes on the next pass. The retry file is deleted only after the
                    // reload.
                    InitialiserPileAcquisition();
                    File.Delete(PathFichierRetenter);
                }
                else
                {
                    // Idle wait of 5 s. The counter then takes the current XML count, which is 0
                    // once everything has been sent, ready to announce the next batch.
                    Thread.Sleep(5000);
                    compte_fichierTotal = ListeXml.Length;
                }

            }
            Loggers.Default.Info("Fin de la boucle d'acquisition.");
        }

        /// <summary>Envoyer les document en attente.</summary>
        /// <param name="pFichierAEnvoyer">Le document en attente dans un keyValuesPair.</param>
        private void EnvoyerDocumentEnAttente(KeyValuePair<String, DocumentAEnvoyer> pFichierAEnvoyer)
        {
                #region Initialisation des variables

                // NouveauDocument and InsertionDocumentReussie are reset for each copy.
                // VersionSuccess and ProchaineHeureEssaie keep their values across copies so that
                // a version mismatch holds back every later copy.
                WFDocument NouveauDocument = null;
                bool InsertionDocumentReussie = false;
                bool connectionReussie;
                string VersionMessage;
                Version versionClient = null;
                Version versionServeur = null;
                EtatTestServeurDematValeur versionReussie = default(EtatTestServeurDematValeur);
                Utilisateur UserTemp;
                string NewName;
                DocumentAEnvoyer documentAEnvoyer;
                bool VersionSuccess = true;
                // Starts at the current time, so it blocks nothing until a version mismatch moves
                // it forward.
                DateTime ProchaineHeureEssaie = DateTime.Now;

                #endregion Initialisation des variables

                #region Envoi du document
                try
                {
                    // The exception is caught at the end of this method and turned into a Fatal
                    // notification. The resulting .fatale file pauses the acquisition loop until a
                    // retry-file reload.
                    if (String.IsNullOrEmpty(pFichierAEnvoyer.Key))
                    {
                        throw new ArgumentNullException("Le nom de fichier ne doit pas être Null.", "pFichierAEnvoyer");
                    }
                    // If the descriptor file no longer exists, the already-dequeued pair is not
                    // sent and no file is deleted.
                    if (File.Exists(pFichierAEnvoyer.Key))
                    {
                        //On récupère le document dans son container.
                        documentAEnvoyer = pFichierAEnvoyer.Value;
                        // On envois les différentes pages le document en cours.
                        for (int i = 0; i < documentAEnvoyer.NombresDEnvoisDuDocument; i++)
                        {
                            //On flag la variable pour pouvoir réinitialiser les infos d'authentification à chaque itération
                            InsertionDocumentReussie = false;
                            // Each copy of a multi-copy document is a separate insertion with its
                            // own WFDocument, built again on every attempt.
                            NouveauDocument = null;
                            NewName = null;
                            // Tant que le document n'est pas inséré on attend jusqu'a qu'il le soi
                            while (!InsertionDocumentReussie && BoucleAcquisition)
                            {

                                //Controle de la date d'envois
                                if (documentAEnvoyer.HeureEnvoi > DateTime.Now || (!VersionSuccess && ProchaineHeureEssaie > DateTime.Now))
                                {
                                    // Waits in 30 s slices while the scheduled send time is in the
                                    // future, or while a 2-hour version backoff runs. Example: a
                                    // mismatch at 10:00 sets the next try to 12:00, and the loop
                                    // checks again every 30 s until then.
                                    Thread.Sleep(30000);
                                    continue;
                                }

                                // On tente la creation de la version cliente pour rejet du message
                                try
                                {
                                    // The client version comes from the interop configuration. If
                                    // parsing fails, the previous value is kept, which is null on
                                    // the first pass.
                                    versionClient = new Version(VALVIDEXInteropConfiguration.Instance.ServeurDemat.VersionServeurDemat);
                                }
                                catch (Exception ex)
                                {
                                    Loggers.Default.Error("Erreur lors de la récupération de la version du client", ex);
                                }

                                // On test la connexion avec le serveur pour savoir    
                                connectionReussie = false;
                                // On essaie de se connecter 
                                try
                                {
                                    // A returned result means the server was reachable. Whether
                                    // the versions match is decided later from versionReussie.
                                    versionReussie = ((IServeurApplicationsMetierClientContrat)this.ServiceMigrationCommun).TesterServeurDemat(this.InfoCabinet,versionClient, out VersionMessage,out versionServeur);
                                    connectionReussie = true;
                                    

                                }
                                // Si une exception est levé alors on est pas connecté au serveur
                                catch (Exception ex)
                                {
                                    // After a communication failure, every cached contract is
                                    // discarded and the connection type toggles between Local and
                                    // Remoting. This path has no pause, so the next pass of the
                                    // while loop retries at once with the other mode.
                                    connectionReussie = false;
                                    _serviceGed = null;
                                    _serviceDemat = null;
                                    _serviceWorkflow = null;
                                    _serviceAlnorio = null;
                                    _serviceMigrationCommun = null;
                                    _droitsProvider = null;
                                    FabriqueLocalRemoting.TypeConnexion = FabriqueLocalRemoting.TypeConnexion == LocalRemotingValeur.Local ? LocalRemotingValeur.Remoting : LocalRemotingValeur.Local;
                                    Loggers.Default.Info("Problème lors de la communication avec le serveur : {0}. On tente d'inverser le mode de connexion", ex.Message);
                                }


                                // Si l'on est connecté
                                if (connectionReussie)
                                {

                                    // On créé le document à envoyer sur le serveur.
                                    NouveauDocument = new WFDocument(((DocumentAIntegrer)documentAEnvoyer.Document).Nature);
                                    // Copies the reception date, period, annotation and status
                                    // from the DocumentAIntegrer, and the references from the
                                    // current folder, onto the new workflow document.
                                    NouveauDocument.DocumentBase.DateReception = ((DocumentAIntegrer)documentAEnvoyer.Document).DateDeReception;
                                    NouveauDocument.DocumentBase.Periode = ((DocumentAIntegrer)documentAEnvoyer.Document).Periode;
                                    NouveauDocument.DocumentBase.ReferenceTechnique = documentAEnvoyer.DossierCourant.ReferenceTechnique;                           
                                    NouveauDocument.DocumentBase.ReferenceMetier = documentAEnvoyer.DossierCourant.ReferenceMetier;
                                    // Path.GetExtension keeps the leading dot, so a file ending in
                                    // .tif gives the flux type ".tif".
                                    NouveauDocument.DocumentBase.TypeFlux = Path.GetExtension(((DocumentAIntegrer)documentAEnvoyer.Document).NomFichier);
                                    NouveauDocument.DocumentBase.Annotation = ((DocumentAIntegrer)documentAEnvoyer.Document).Annotation;
                                    NouveauDocument.ReferenceTechnique = documentAEnvoyer.DossierCourant.ReferenceTechnique;
                                    NouveauDocument.Statut = ((DocumentAIntegrer)documentAEnvoyer.Document).Statut;
                                    // The corruption flag is tested on the temporary file, the
                                    // same file that is opened below and streamed to the server.
                                    NouveauDocument.FichierEstCorrompu = GedOutil.TesterFichierEstCorrompu(documentAEnvoyer.NomFichierTemporaireAEnvoyer);
                                    // For multi-copy documents the image is stamped before the
                                    // stream opens. EnvoyerDocument set NomFichier and
                                    // NomFichierTemporaireAEnvoyer to the same path, so the stamp
                                    // rewrites the file that is about to be sent.
                                    if (documentAEnvoyer.NombresDEnvoisDuDocument != 1)
                                    {
                                        // On écrit les informations de copie  du document sur le flux image
                                        EcrireInformationImage(documentAEnvoyer, i);
                                    }
                                    // Inside this stream, the code first shifts the lot date for
                                    // multi-copy documents. Only an AJour server state then leads
                                    // to automatic authentication as the document's user; any
                                    // other state schedules a 2-hour backoff.
                                    using (FileStream fileStream = new FileStream(documentAEnvoyer.NomFichierTemporaireAEnvoyer, FileMode.Open, FileAccess.Read))
                                    {
                                        // On ajoute de la date + un nbr de minute permettant a la fonction RecupererDocumentParDate de sortir les documents dans l'ordre des Envois (délai de 1min minimum entre les copies document multipage)
                                        if (documentAEnvoyer.NombresDEnvoisDuDocument != 1)
                                        {
                                            // Every pass that reaches this point adds one minute,
                                            // including retries after a failed authentication or a
                                            // missing reference. Example: with three copies, a lot
                                            // date of 09:00 and no retries, the copies carry
                                            // 09:01, 09:02 and 09:03.
                                            documentAEnvoyer.Lot.Date = documentAEnvoyer.Lot.Date.AddMinutes(1);
                                        }

                                        //true si EtatTestServeurDematValeur = AJour et si version serveur = version client
                                        VersionSuccess = (versionReussie == EtatTestServeurDematValeur.AJour);

                                        // On test si les versions sont correctes et si la connexion est ok
                                        if (VersionSuccess)
                                        {

                                            // On se connecte en mode machine au serveur avec les informations de connexion RemoteAdmin à minima
                                            ServiceDroits.AuthentifierUtilisateurAutomatiquement(InfoCabinet, 
                                                "ADMINEIC", 
                                                "MOT_DE_PASSE_ADMIN_A_CONFIGURER", 
                                                documentAEnvoyer.UtilisateurCourant.Identifiant, 
                                                out UserTemp);
                                            #region TestLoggers
                                            // UserTemp is the out value of the automatic
                                            // authentication just performed. It is logged here
                                            // together with the document's user and references.
                                            Loggers.Default.Debug("UtilisateurTemp Login-> {0}", UserTemp != null ? UserTemp.Login : null);
                                            Loggers.Default.Debug("UtilisateurTemp    ID-> {0}", UserTemp != null ? (object)UserTemp.Identifiant : null);

                                            Loggers.Default.Debug("Utilisateur Login-> {0}", documentAEnvoyer.UtilisateurCourant.Login);
                                            Loggers.Default.Debug("Utilisateur   ID -> {0}", documentAEnvoyer.UtilisateurCourant.Identifiant);

                                            Loggers.Default.Debug("Reference Metier -> {0}", documentAEnvoyer.DossierCourant.ReferenceMetier);
                                            Loggers.Default.Debug("Reference  Techn -> {0}", documentAEnvoyer.DossierCourant.ReferenceTechnique);
                                            #endregion TestLoggers

                                            // A null UserTemp means the authentication failed.
                                            // Otherwise the technical reference must exist on the
                                            // Alnorio server before AjouterDocument is called; a
                                            // false result from that call repeats the while loop
                                            // straight away.
                                            if (UserTemp != null)
                                            {
                                                
                                                
                                                // Test existence de la référence sur le serveur Alnorio
                                                if (ServiceAlnorio.ReferenceExiste(InfoCabinet, documentAEnvoyer.DossierCourant.ReferenceTechnique))
                                                {

                                                    // On fait l'insertion
                                                    InsertionDocumentReussie = ServiceWorkflow.AjouterDocument(InfoCabinet, documentAEnvoyer.UtilisateurCourant, ref NouveauDocument, fileStream, documentAEnvoyer.Lot);

                                                    // On supprime le fichier temporaire
                                                    if (InsertionDocumentReussie && !String.IsNullOrEmpty(NewName) && File.Exists(NewName))
                                                    {
                                                        File.Delete(NewName);
                                                    }

                                                }
                                                else
                                                {
                                                    // An .erreur notification does not pause the loop as
                                                    // a .fatale one would. The same document is retried
                                                    // every 30 s until the reference exists or the loop
                                                    // stops.
                                                    Loggers.Default.Warning(String.Format("Erreur à l'insertion d'un document : La référence {0} utilisée n'existe pas sur le serveur de document", documentAEnvoyer.DossierCourant.ReferenceTechnique));
                                                    ((IAcquisitionMetierContrat)this).EnvoyerMessage(_cstSujet, string.Format("Erreur à l'insertion d'un document : La référence {0} utilisée n'existe pas sur le serveur de document", documentAEnvoyer.DossierCourant.ReferenceTechnique), documentAEnvoyer.UserNameSession, VALVIDEX.Framework.Supervision.Diagnostics.VALVIDEXLogLevel.Error);
                                                    Thread.Sleep(30000);
                                                }


                                            }
                                            else
                                            {
                                                // On an authentication failure the client gets a
                                                // Warning notification and the same copy is tried
                                                // again after 30 s.
                                                Loggers.Default.Warning(String.Format("Problème lors de l'identification à l'utilisateur : {0}", documentAEnvoyer.UtilisateurCourant.NomComplet));
                                                ((IAcquisitionMetierContrat)this).EnvoyerMessage(_cstSujet, string.Format("Problème lors de l'identification à l'utilisateur : {0}", documentAEnvoyer.UtilisateurCourant.NomComplet), documentAEnvoyer.UserNameSession, VALVIDEX.Framework.Supervision.Diagnostics.VALVIDEXLogLevel.Warning);
                                                Thread.Sleep(30000);
                                            }

                                        }
                                        else
                                        {
                                            // On a version mismatch the next attempt is scheduled
                                            // 2 hours from now. The check at the top of the while
                                            // loop then waits until that time.
                                            ProchaineHeureEssaie = DateTime.Now;
                                            ProchaineHeureEssaie = ProchaineHeureEssaie.AddHours(2);
                                            //erreur version                                   
                                            Loggers.Default.Warning("Erreur à l'insertion d'un document : La version du serveur n'est pas la même que la version de l'acquisition. VersionClient : {0} ,VersionServeur : {1}",versionClient, versionServeur);
                                            ((IAcquisitionMetierContrat)this).EnvoyerMessage(_cstSujet, "Erreur à l'insertion d'un document : La version du serveur n'est pas la même que la version de l'acquisition.", documentAEnvoyer.UserNameSession, VALVIDEX.Framework.Supervision.Diagnostics.VALVIDEXLogLevel.Warning);
                                        }
                                    }
                                }
                            }
                        }
                        // Arrêt demandé avant l'insertion : le document reste en attente pour le prochain démarrage
                        if (!InsertionDocumentReussie && !BoucleAcquisition) return;
                        // On supprime les fichiers Physiques des documents à intégrés
                        FichiersOutils.SupprimerFichier(documentAEnvoyer.NomFichierTemporaireAEnvoyer);
                        // Supprime le fichier XML de la pile
                        FichiersOutils.SupprimerFichier(pFichierAEnvoyer.Key);
                        // Suppréssion du retenter si le document est rentré et que le client de l'ihm n'est pas en état fatale
                        if (InsertionDocumentReussie)
                        {
                            // The lists are refreshed after the descriptor was deleted, so an
                            // empty ListeXml means this was the last pending document and "Fin de
                            // l'envoi" can be sent.
                            InitialiserInformationsFichiers();
                            if (ListeXml.Length == 0)
                            {
                                ((IAcquisitionMetierContrat)this).EnvoyerMessage(_cstSujet, "Fin de l'envoi.", documentAEnvoyer.UserNameSession, VALVIDEX.Framework.Supervision.Diagnostics.VALVIDEXLogLevel.Information);
                            }
                        }
                    }
                }
                catch (Exception Ex)
                {
                    // Any exception becomes a Fatal notification with no user name, so the
                    // notification file uses the process user name. The .fatale file makes the
                    // loop stop sending until a reload through the retry file.
                    Loggers.Default.Error("ServiceAcquisition.EnvoyerDocumentEnAttente(object)", Ex);
                    ((IAcquisitionMetierContrat)this).EnvoyerMessage(_cstSujet, Ex.Message, null, VALVIDEXLogLevel.Fatal);
                }
                #endregion Envoi du document
       }

        /// <summary>Ecris les information pour les copie de l'image.</summary>
        /// <param name="docAEnvoyer">Le document à envoyer.</param>
        /// <param name="i">Le numéro de copie.</param>
        private static void EcrireInformationImage(DocumentAEnvoyer docAEnvoyer, int i)
        {
            // Redraws the image at the document path with a white band across the top 80 pixels.
            // The band shows the file name, the zero-based copy number, the sender's login and the
            // current time, so the first copy reads "… 0 Envoyé par : …".
            Image Image = null;
            Bitmap nouvelleImage = null;
            // On récupère le flux via la chaine en paramètre
            using (FileStream Retour = new FileStream((((DocumentAIntegrer)docAEnvoyer.Document).NomFichier), FileMode.Open, FileAccess.Read))
            {
                // The source stream stays open for as long as the Image object is used, which is
                // why drawing and disposal happen inside this using block.
                Image = System.Drawing.Image.FromStream(Retour);
                // On créé  une nouvelle image 
                nouvelleImage = new Bitmap(Image.Width, Image.Height);
                // The new bitmap keeps the source dimensions and DPI, so the stamped copy prints
                // at the same size.
                nouvelleImage.SetResolution(Image.HorizontalResolution, Image.VerticalResolution);
                Graphics contexteGraphic = Graphics.FromImage(nouvelleImage);
                // Coller l'image dans la nouvelle
                contexteGraphic.DrawImage(Image, new Point(0, 0));
                // The band spans the full width and 80 pixels of height. On an image shorter than
                // 80 pixels it covers the whole picture.
                contexteGraphic.FillRectangle(Brushes.White, 0, 0, Image.Width, 80);
                // On Met dans le coin haut gauche le nom de la personne qui a envoyé le document.
                contexteGraphic.DrawString(Path.GetFileName(((DocumentAIntegrer)docAEnvoyer.Document).NomFichier) + " " + i.ToString() + " Envoyé par : " + docAEnvoyer.UtilisateurCourant.Login + " à : " + DateTime.Now.ToString("T"), new System.Drawing.Font("Courrier New", 12), Brushes.Black, new PointF(10, 10));
                Image.Dispose();
            }
            // Saving comes after the using block has closed the source stream, because the result
            // overwrites the same path as TIFF. Only the active frame was drawn, so the saved file
            // has a single page.
            nouvelleImage.Save(((DocumentAIntegrer)docAEnvoyer.Document).NomFichier, ImageFormat.Tiff);
        }

        /// <summary>Événement appelé lors du démarrage du BackGroundWorker d'Export.</summary>
        /// <param name="sender">L'expéditeur de l'événement.</param>
        /// <param name="e">Les arguments de l'événement.</param>        
        private void BackGroundExport_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs the whole export loop on the BackgroundWorker's thread until BoucleExport is
            // cleared.
            TraitementBoucleExport();
        }

        /// <summary>Traitement principale de l'exportation des documents selon fichier plat.</summary>
        /// <remarks>Contrôle de façon régulière les documents à exporter à partir des fichiers plats.</remarks>
        private void TraitementBoucleExport()
        {
            // The flag is set here rather than by the caller, so a stop request that arrives
            // before the worker starts is overwritten and the loop runs anyway.
            this.BoucleExport = true;
            string[] valeurs = null;
            // Each line is split on this single separator character, and only lines that give
            // exactly two fields are used.
            char[] separateur = new char[] { '\x3B' };
            // Trim removes invalid path characters only at the start and end of the destination,
            // not in the middle.
            char[] invalideChar = Path.GetInvalidPathChars();
            int typeChamp;
            TypeChampsExport champ = default(TypeChampsExport);
            string dossier = null;
            string annotation = null;
            string valeur = null;
            ReferenceMetier refMetier;
            refMetier = default(ReferenceMetier);
            ReferenceTechnique refTechnique;
            refTechnique = default(ReferenceTechnique);
            DocumentGedBase document = null;
            string nomFichier;
            string NomArchive;
            System.Diagnostics.Stopwatch chrono;

            // Préparation du rapport.
            NotificationCollection rapport = new NotificationCollection("Export", "Liste des exports", VALVIDEXLogLevel.Information, new List<Notification>());

            // On part pour la boucle
            Loggers.Default.Info("Démarrage de la boucle d'export.");
            // Each pass lists the *.pltfrm files and processes each one completely before
            // archiving it. When none are found it sleeps 10 s.
            while (this.BoucleExport)
            {
                // On charge la liste des fichiers à exporter.
                this.ListeExport = new List<string>(Directory.GetFiles(VALVIDEX.Global.Ihm.Environnement.ProgrammeDataVALVIDEX_acquisition_export, "*.pltfrm", SearchOption.TopDirectoryOnly));
                // A single Stopwatch is reused and reset for each export file.
                chrono = new Stopwatch();
                // S'il y a des fichiers à exporter.
                if (this.ListeExport.Count != 0)
                {
                    // On exporte les fichiers en attente.
                    foreach (string fichierAExporter in this.ListeExport)
                    {
                        // Réinitialise les variables.
                        valeur = null;
                        // Field state is reset per file but carried from line to line within a
                        // file. Values set by earlier lines combine with later ones.
                        champ = default(TypeChampsExport);
                        dossier = null;
                        refTechnique = default(ReferenceTechnique);
                        refMetier = default(ReferenceMetier);
                        annotation = null;
                        valeurs = null;
                        document = null;
                        // One report object is reused, and its list is cleared for each file so
                        // that every report describes exactly one export file.
                        rapport.ListeNotifications.Clear();

                        // On chronometre pour le rapport.
                        chrono.Reset();
                        rapport.ListeNotifications.Add(new Notification("Export", String.Format("Début de l'exportation le {0} à {1}.", System.DateTime.Now.ToShortDateString(), System.DateTime.Now.ToLongTimeString()), VALVIDEXLogLevel.Information));
                        chrono.Start();

                        using (StreamReader fluxSource = new StreamReader(fichierAExporter))
                        {
                            while (!fluxSource.EndOfStream)
                            {
                                // On découpe la ligne du fichier.
                                valeurs = fluxSource.ReadLine().Split(separateur);
                                // Lines with more or fewer than two fields are skipped without any
                                // log entry.
                                if (valeurs.Length == 2)
                                {
                                    // A non-numeric field type skips the line. Any integer is cast
                                    // to TypeChampsExport, and values not handled in the switch
                                    // change nothing.
                                    if (int.TryParse(valeurs[0], out typeChamp))
                                    {
                                        champ = (TypeChampsExport)typeChamp;
                                        valeur = valeurs[1];
                                        switch (champ)
                                        {
                                            case TypeChampsExport.DESTINATION:
                                                // The comparison ignores case, so only a different
                                                // folder name replaces the current destination.
                                                if (String.Compare(valeur, dossier, true) != 0)
                                                {
                                                    dossier = valeur.Trim(invalideChar);
                                                }
                                                break;
                                            case TypeChampsExport.ID:
                                                // The ID value becomes the identifier passed to
                                                // RecupererDocument together with the technical
                                                // reference.
                                                if (String.Compare(valeur, annotation, true) != 0)
                                                {
                                                    annotation = valeur;
                                                }
                                                break;
                                            case TypeChampsExport.REF_METIER:
                                                // A new business reference triggers a lookup of its
                                                // technical reference on the Alnorio server.
                                                // Repeating the same name does not query the server
                                                // again.
                                                if (String.Compare(valeur, refMetier.Nom, true) != 0)
                                                {
                                                    refMetier = new ReferenceMetier(valeur);
                                                    refTechnique = ServiceAlnorio.GetReferenceTechnique(Environnement.InfoCabinet, refMetier);
                                                }
                                                break;
                                            case TypeChampsExport.INCONNU:
                                                Loggers.Default.Warning("le type de champ {0} n'est supporté pour la valeur {1}.", typeChamp, valeur);
                                                break;
                                        }

                                        try
                                        {
                                            // The test runs after every parsed line of any type.
                                            // Once destination, technical reference and identifier
                                            // are all set, each following line exports again with
                                            // the current values. Example: DESTINATION,
                                            // REF_METIER, ID, ID exports two documents; a later
                                            // DESTINATION line exports the last one again into the
                                            // new folder.
                                            if (!String.IsNullOrEmpty(dossier) && !String.IsNullOrEmpty(refTechnique.Nom) && !String.IsNullOrEmpty(annotation))
                                            {
                                                try
                                                {
                                                    // The destination folder is created on demand,
                                                    // including any missing parent folders.
                                                    if (!Directory.Exists(dossier))
                                                    {
                                                        Directory.CreateDirectory(dossier);
                                                    }
                                                    // A null result means the server has no document for
                                                    // this reference and identifier, which leads to the
                                                    // warning path.
                                                    document = this.ServiceGed.RecupererDocument(Environnement.InfoCabinet, refTechnique, annotation);
                                                    if (document != null)
                                                    {
                                                        // Si le fichier existe on le supprime.
                                                        nomFichier = Path.Combine(dossier, string.Format("{0}.{1}", document.IdDocument, document.TypeFlux.ToLower()));
                                                        // The file is named IdDocument plus the lower-cased
                                                        // flux type. Any earlier export with that name is
                                                        // deleted first, because the CreateNew mode below
                                                        // throws if the file exists.
                                                        if (File.Exists(nomFichier))
                                                        {
                                                            File.Delete(nomFichier);
                                                        }

                                                        // On créé le document et on le copie correctement.
                                                        using (FileStream cible = new FileStream(nomFichier, FileMode.CreateNew))
                                                        {
                                                            // The document content is read from the server
                                                            // stream and copied into the new file.
                                                            using (RemotingStream source = this.ServiceGed.RecupererFlux(Environnement.InfoCabinet, document))
                                                            {
                                                                StreamOutil.Copier(source, cible);
                                                            }
                                                        }
                                                        ((IAcquisitionMetierContrat)this).EnvoyerMessage("Export", String.Format("Le document {0}/{1} a été exporté.", refMetier.Nom, annotation), VALVIDEXLogLevel.Information);
                                                        // Each success is reported twice: as a notification
                                                        // file and as a line of this file's report.
                                                        rapport.ListeNotifications.Add(new Notification("Export", string.Format("Le document {0}/{1} a été exporté.", refMetier.Nom, annotation), VALVIDEXLogLevel.Debug));
                                                    }
                                                    else
                                                    {
                                                        Loggers.Default.Warning("le document {0}/{1} est introuvable.", refTechnique.Nom, annotation);
                                                        ((IAcquisitionMetierContrat)this).EnvoyerMessage("Export", string.Format("Le document {0}/{1} est introuvable.", refMetier.Nom, annotation), VALVIDEXLogLevel.Error);
                                                        rapport.ListeNotifications.Add(new Notification("Export", string.Format("Le document {0}/{1} est introuvable.", refMetier.Nom, annotation), VALVIDEXLogLevel.Warning));
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    // A failure on one document is recorded in the
                                                    // report and logged, and processing continues with
                                                    // the next line.
                                                    rapport.ListeNotifications.Add(new Notification("Export", string.Format("L'export de {0}/{1} est imossible {2}.", refMetier.Nom, annotation, ex.Message), VALVIDEXLogLevel.Error));
                                                    Loggers.Default.Error(ex, "ServiceAcquisition.TraitementBoucleExport() Export de {0}/{1} n'a été effectué.", refMetier.Nom, annotation);
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            Loggers.Default.Error(ex, "ServiceAcquisition.TraitementBoucleExport() {0}", fichierAExporter);
                                        }
                                    }
                                }
                            }
                        }
                        // The report always holds at least its start entry, so a report file is
                        // written for every export file into the notifications folder, under a
                        // name built from the user name and a random file name.
                        if (rapport != null && rapport.ListeNotifications.Count != 0)
                        {
                            chrono.Stop();
                            rapport.ListeNotifications.Add(new Notification("Export", String.Format("Fin de l'exportation le {0} à {1}.", System.DateTime.Now.ToShortDateString(), System.DateTime.Now.ToLongTimeString()), VALVIDEXLogLevel.Information));
                            // Elapsed.Seconds is the seconds part of the TimeSpan, between 0 and
                            // 59. A 65 s run reports 5 s, and any run shorter than one second gets
                            // the warning text instead of a duration.
                            if (chrono.Elapsed.Seconds > 0)
                            {
                                rapport.ListeNotifications.Add(new Notification("Export", string.Format("Exportation effectuée en {0} s.", chrono.Elapsed.Seconds), VALVIDEXLogLevel.Information));
                            }
                            else
                            {
                                rapport.ListeNotifications.Add(new Notification("Export", string.Format("L'exportation n'a pas réussie, vérifier le fichier d'export initiale."), VALVIDEXLogLevel.Warning));
                            }
                            //System.IO.Path.GetRandomFileName() permet de générer un nom random sans passer par randome, 8caractères + 3extensions
                            XmlOutil.Serializer<NotificationCollection>(rapport, System.IO.Path.Combine(VALVIDEX.Global.Ihm.Environnement.ProgrammeDataVALVIDEX_acquisition_notifications, string.Format("rapport.{0}.{1}.rpt", Environment.UserName, System.IO.Path.GetRandomFileName())));
                        }

                        // After processing, the export file is moved into the archive folder under
                        // the same name. An existing archive with that name is deleted first
                        // because File.Move throws when the target exists.
                        NomArchive = Path.Combine(VALVIDEX.Global.Ihm.Environnement.ProgrammeDataVALVIDEX_acquisition_export_archives, Path.GetFileName(fichierAExporter));
                        // On supprime le fichier d'archive de l'export si besoin
                        if (File.Exists(NomArchive))
                        {
                            File.Delete(NomArchive);
                        }

                        // On move le fichier d'export dans le répertoire des archives en gérant l'existence des fichiers d'archives
                        File.Move(fichierAExporter, NomArchive);
                    }
                }
                else
                {
                    // On fait attendre le thread.
                    System.Threading.Thread.Sleep(10000);
                }

            }
            // Sortie du log.
            Loggers.Default.Info("Fin de la boucle d'export.");
        }

        /// <summary>Supprime un fichier de notification d'erreur.</summary>
        /// <param name="pCheminNotification">Le chemin du fichier de notification.</param>
        private static void SupprimerNotificationErreur(string pCheminNotification)
        {
            // Deletes a single notification file, and only if it exists at that moment.
            if (File.Exists(pCheminNotification))
            {
                File.Delete(pCheminNotification);
            }
        }
        #endregion Mécanismes internes
        #region IContratBase
        
        bool IMetierContratBase.TesterAssembly()
        {
            // Returns true without checking anything.
            return true;
        }
        
        #endregion IContratBase
        #region IAcquisitionMetierContrat

        void IAcquisitionMetierContrat.LancerTraitementAcquisition()
        {
            Loggers.Default.Debug("LancerTraitementAcquisition()");
            // The retry-file path must be set before the worker starts, because the loop tests it
            // with File.Exists.
            PathFichierRetenter = Path.Combine(Environnement.ProgrammeDataVALVIDEX_acquisition_DocumentsAEnvoyer, _cstVALVIDEXAcquistionIhm_retenter);
            // On initialise la boucle principale pour l'acquisition
            BoucleAcquisition = true;
            // On initialise les informations de la pile d'acquisition.
            InitialiserPileAcquisition();
            // Initialise l'objet en arrière plan.
            BackGroundAcquisition = new BackgroundWorker();
            // The flag is set and the queue is loaded synchronously before this worker is created,
            // so the loop starts with the documents already on disk. Each call creates a new
            // worker and, inside the loop, a new watcher.
            BackGroundAcquisition.WorkerSupportsCancellation = true;
            BackGroundAcquisition.DoWork += new DoWorkEventHandler(BackGroundAcquisition_DoWork);
            // Démarre le process d'acquisition.
            BackGroundAcquisition.RunWorkerAsync();
            
        }

        void IAcquisitionMetierContrat.LancerTraitementExport()
        {
            // Unlike acquisition, nothing is prepared beforehand. TraitementBoucleExport sets its
            // own flag and lists its files on every pass.
            Loggers.Default.Debug("LancerTraitementExport()");
            // Initialise l'objet en arrière plan.
            BackGroundExport = new BackgroundWorker();
            BackGroundExport.WorkerSupportsCancellation = true;
            BackGroundExport.DoWork += new DoWorkEventHandler(BackGroundExport_DoWork);
            // Démarre le process d'export.
            BackGroundExport.RunWorkerAsync();
            
        }

        void IAcquisitionMetierContrat.ArreterTraitementAcquisition()
        {
            try
            {
                // Removing the handler has no effect on a DoWork call already running. What ends
                // the running loop is clearing BoucleAcquisition, which is seen at its next check,
                // and that can come after a 30 s wait.
                this.BackGroundAcquisition.DoWork -= new DoWorkEventHandler(this.BackGroundAcquisition_DoWork);
                this.BoucleAcquisition = false;
                this.ArreterWorker(this.BackGroundAcquisition, this.BoucleAcquisition);
            }
            catch (Exception ex)
            {
                Loggers.Default.Error("ServiceAcquistion.ArreterTraitementAcquisition()", ex);
                // Any failure, for example calling this before LancerTraitementAcquisition so that
                // the worker is null, is logged and rethrown as a VALVIDEXMetierException.
                throw new VALVIDEXMetierException("ServiceAcquisition.ArreterTraitementAcquisition()", ex);
            }
        }

        void IAcquisitionMetierContrat.ArreterTraitementExport()
        {
            try
            {
                // As with acquisition, clearing BoucleExport ends the loop at its next check,
                // which can come after a 10 s idle wait or after the current file.
                this.BackGroundExport.DoWork -= new DoWorkEventHandler(this.BackGroundExport_DoWork);
                this.BoucleExport = false;
                this.ArreterWorker(this.BackGroundExport, this.BoucleExport);
            }
            catch (Exception ex)
            {
                Loggers.Default.Error("ServiceAcquistion.ArreterTraitementExport()", ex);
                throw new VALVIDEXMetierException("ServiceAcquisition.ArreterTraitementExport()", ex);
            }
        }

        private void ArreterWorker(BackgroundWorker pWorker, bool pTestBoucle)
        {
            // CancelAsync sets CancellationPending at once on a worker that supports cancellation,
            // so the loop normally exits on its first check. This method does not wait for DoWork
            // to return.
            int compte = 0;
            pWorker.CancelAsync();
            pTestBoucle = false;
            do
            {
                if (pWorker.CancellationPending) break;
                System.Threading.Thread.Sleep(1000);
                pWorker.CancelAsync();
                compte++;
            }
            while (compte < 10);
        }

        void IAcquisitionMetierContrat.EnvoyerMessage(string pSujet, string pMessage, string pUserNameSession, VALVIDEXLogLevel pNiveauNotification)
        {
            String NomFichier = null;
            try
            {
                // With no session user name, the current process user's name goes into the file
                // name.
                if (string.IsNullOrEmpty(pUserNameSession)) pUserNameSession = Environment.UserName;
                // The level chooses the extension: Error gives .erreur and Fatal gives .fatale,
                // which pauses acquisition; every other level gives .notif. The random part keeps
                // simultaneous messages from overwriting each other.
                switch (pNiveauNotification)
                {
                    case VALVIDEXLogLevel.Error:
                        NomFichier = Path.Combine(Environnement.ProgrammeDataVALVIDEX_acquisition_notifications, string.Format("VALVIDEX.Global.ServeurAcquisition.{0}.{1}.erreur", pUserNameSession, Path.GetRandomFileName()));
                        break;
                    case VALVIDEXLogLevel.Fatal:
                        NomFichier = Path.Combine(Environnement.ProgrammeDataVALVIDEX_acquisition_notifications, string.Format("VALVIDEX.Global.ServeurAcquisition.{0}.{1}.fatale", pUserNameSession, Path.GetRandomFileName()));
                        break;
                    default:
                        NomFichier = Path.Combine(Environnement.ProgrammeDataVALVIDEX_acquisition_notifications, string.Format("VALVIDEX.Global.ServeurAcquisition.{0}.{1}.notif", pUserNameSession, Path.GetRandomFileName()));
                        break;
                }
                XmlOutil.Serializer<Notification>(new Notification(pSujet, pMessage, pNiveauNotification), NomFichier);
            }
            catch (Exception ex)
            {
                // Failures to write the notification are only logged, so callers, including the
                // catch blocks elsewhere in this class, never get an exception from here.
                Loggers.Default.Error(ex, "ServiceAcquisition.EnvoyerMessage({0}, {1}, {2})", pSujet, pMessage, pNiveauNotification);
            }
        }

        void IAcquisitionMetierContrat.EnvoyerMessage(string pSujet, string pMessage, VALVIDEXLogLevel pNiveauNotification)
        {
            ((IAcquisitionMetierContrat)this).EnvoyerMessage(pSujet, pMessage, null, pNiveauNotification);
        }

        /// <summary>
        /// Stores the incoming stream as a temporary file in the pending folder and points both
        /// file-name fields of the document at it. It then writes the XML descriptor with the same
        /// base name and enqueues the pair, returning true only if every step succeeded.
        /// </summary>
        bool IAcquisitionMetierContrat.EnvoyerDocument(DocumentAEnvoyer pDocument, Stream pFlux)
        {
            string NewName;
            var NomFichier = string.Empty;
            StringBuilder ContenuSaisie;
            try
            {
                  // On spécifie le cle de lancement pour le lancement des exécutables.
                 Environnement.CleDeLancement = VALVIDEXConfiguration.Instance.ServeurAcquisition.Nom;

                // On envoi le fichier image.
                NomFichier = FichiersOutils.GetTempFileName(Environnement.ProgrammeDataVALVIDEX_acquisition_DocumentsAEnvoyer, String.Format("{0}.{1}.tmp", pDocument.DossierCourant.ReferenceTechnique, pDocument.UserNameSession), System.IO.Path.GetExtension(((DocumentAIntegrer)pDocument.Document).NomFichier), false);
                
                // CreateNew throws if the name already exists, and the catch below turns that into
                // an .erreur notification and a false result.
                using (FileStream cible = new FileStream(NomFichier, FileMode.CreateNew))
                {
                    // On met à jour l'affichage du document.
                    StreamOutil.Copier(pFlux, new RemotingStream(cible));
                }
                // On change le chemin avec le nom du fichier
                ((DocumentAIntegrer)pDocument.Document).NomFichier = NomFichier;
                // From here on, the temporary file is both the content that gets sent and the
                // image that EcrireInformationImage stamps for multi-copy documents.
                pDocument.NomFichierTemporaireAEnvoyer = NomFichier;

                // On créé le fichier qui constitue le document dans la file d'attente.
                NewName = Path.Combine(Environnement.ProgrammeDataVALVIDEX_acquisition_DocumentsAEnvoyer, Path.GetFileNameWithoutExtension(NomFichier) + ".xml");
                // The descriptor is serialized after the file-name fields were updated, so a
                // reload from disk finds the temporary file. Creating this XML file also raises
                // the watcher's Created event.
                XmlSerializer SerialiseurDeDocuments = new XmlSerializer(typeof(DocumentAEnvoyer));                
                using (var cible = new StreamWriter(NewName))
                {
                    SerialiseurDeDocuments.Serialize(cible, pDocument);
                }


                // On ajoute le pdf en attente de traitement dans la pile d'acquisition et un lanceur de thread "BackGroundAcquisition" tourne tant que pas vide
                PileAcquisition.Enqueue(new KeyValuePair<string, DocumentAEnvoyer>(NewName, pDocument));

                // The queue now holds this pair. The watcher handler adds its own deserialized
                // copy only if Contains finds no equal pair.
                return true;
            }
            catch (Exception Ex)
            {
                // The client gets an .erreur notification that names the source file and includes
                // the exception message, and false is returned.
                ContenuSaisie = new StringBuilder();
                Loggers.Default.Error(Ex, "ServiceAcquisition.EnvoyerDocument({0}, {1}, {2})", ((DocumentAIntegrer)pDocument.Document).NomFichier, pDocument.DossierCourant.Nom, pDocument.UtilisateurCourant.Nom);
                ContenuSaisie.AppendLine(String.Format("Erreur lors de l'envoi du document {0}.", ((DocumentAIntegrer)pDocument.Document).NomFichier));
                ContenuSaisie.AppendLine(Ex.Message);
                ((IAcquisitionMetierContrat)this).EnvoyerMessage(_cstSujet, ContenuSaisie.ToString(), VALVIDEX.Framework.Supervision.Diagnostics.VALVIDEXLogLevel.Error);
                return false;
            }
        }

        #endregion IAcquisitionMetierContrat

        #region interface Idisposable
        public void Dispose()
        {
            // Only the acquisition DoWork handler is detached; the loop flag and the watcher are
            // left as they are.
            if (this.BackGroundAcquisition != null)
                this.BackGroundAcquisition.DoWork -= new DoWorkEventHandler(this.BackGroundAcquisition_DoWork);
        }

        #endregion interface Idisposable
    }
}
