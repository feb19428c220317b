/*
 * Runs a hidden form whose only visible part is a notification-area icon with a context menu for
 * an acquisition service. The constructor reads the configured key, refreshes the menu, deletes
 * leftover notification files and starts a BackgroundWorker that takes notification files off a
 * queue until a stop file appears, then closes the form. Two FileSystemWatchers feed that work:
 * created .notif, .erreur, .fatale and .rpt files are queued, and deleted .xml documents trigger a
 * remaining-count balloon. The document counts and file lists are rebuilt from the folders by
 * RecupererDetailInformationsEncours, which watcher threads, the worker and menu handlers all call
 * and all overwrite.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.IO;
using System.ServiceProcess;
using System.Diagnostics;

using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Outils;

using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Configuration;

using VALVIDEX.Acquisition.Ihm.Properties;


namespace VALVIDEX.Acquisition.Ihm
{
    /// <summary>
    /// Informations sur un fichier de notification
    /// </summary>
    internal class FichierNotification
    {
        #region Méthodes
        /// <summary>
        /// Type the file is deserialized into; DepilerMessages compares its FullName against two
        /// hard-coded names, and the watcher only ever enqueues Notification or
        /// NotificationCollection.
        /// </summary>
        public Type TypeNotification { get; set; }

        /// <summary>
        /// Full path as reported by the watcher event; the file may already be gone when it is
        /// dequeued, in which case the entry is just dropped.
        /// </summary>
        public String Fichier { get; set; }

        public FichierNotification(Type pType, String pFichier)
        {
            TypeNotification = pType;
            Fichier = pFichier;
        }
        #endregion

    }

    public partial class FenetreTrayIcon : Form
    {
        #region Attributs

        /// <summary>
        /// Fallback subject for notifications whose Sujet is empty, and the subject of the
        /// remaining-count balloons.
        /// </summary>
        private const string _cstSujet = "VALVIDEX-Acquisition";

        #endregion

        #region Proprietes

        /// <summary>
        /// Déclenche l'arrêt du composant
        /// </summary>
        /// <remarks>Dans ce composant, le thread technique lit regulièrement elle flag.</remarks>
        private BackgroundWorker BackgroundStop { get; set; }

        /// <summary>
        /// Liste des fichiers en cours d'acquisition dans le dossier 
        /// </summary>
        private FileSystemWatcher FswAcquisition { get; set; }

        /// <summary>
        /// Surveillance du dossier des notifications
        /// </summary>
        private FileSystemWatcher FswNotification { get; set; }

        /// <summary>
        /// Pile des messages de notification
        /// </summary>
        private VALVIDEXQueue<FichierNotification> PileNotification { get; set; }

        /// <summary>
        /// Liste des notifications d'erreur en cours
        /// </summary>
        private String[] ListeErreur { get; set; }

        /// <summary>
        /// Liste des notifications fatales en cours
        /// </summary>
        private String[] ListeFatale { get; set; }

        /// <summary>
        /// Liste des fichiers XML en cours d'envoi
        /// </summary>
        private String[] ListeXml { get; set; }

        /// <summary>
        /// Liste des notifications en cours
        /// </summary>
        private String[] ListeNotif { get; set; }

        /// <summary>
        /// Liste des rapports d'export en cours
        /// </summary>
        private String[] ListeRapportsExport { get; set; } 

        /// <summary>
        /// Nombre maximum de document à traiter
        /// </summary>
        private Int32 NB_Doc_Maximum { get; set; }

        /// <summary>
        /// Nombre de document en cours d'envoi
        /// </summary>
        private Int32 NB_Doc_EnCours { get; set; }

        /// <summary>
        /// Est-ce que les infobulles doivent être affichées
        /// </summary>
        private Boolean AfficherInfoBulles { get; set; }

        /// <summary>
        /// Service d'acquisition
        /// </summary>
        private ServiceController ServiceAcquisition { get; set; }

        /// <summary>
        /// Nom de l'utilisateur
        /// </summary>
        private String UserNameSession { get; set; }

        #endregion

        #region Constructeur

        /// <summary>
        /// Each step catches and logs its own failures except the two watcher setups, so a missing
        /// folder in InitialiserFswAcquisition is logged here and skips the notifications watcher,
        /// while the form still opens. The worker starts before PileNotification exists; until
        /// InitialiserFswAcquisition creates it, DepilerMessages sees null and only sleeps.
        /// </summary>
        public FenetreTrayIcon()
        {
            try
            {
                InitializeComponent();

                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.ValvidexConfig.Info("*** Initialisation du TrayIcon ***");

                // Must be set before the watchers start, since both filter file names on it.
                UserNameSession = Environment.UserName;
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.ValvidexConfig.Info("*** TrayIcon session {0} ***", UserNameSession);

                InitialiserTraitementAsynchrone();

                InitialiserFswAcquisition();

                InitialiserFswNotifications();
            }
            catch (Exception ex)
            {
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.ValvidexConfig.Error(ex, "FenetreTrayIcon.FenetreTrayIcon()");
            }
        }

        #endregion

        #region Méthodes

        #region Méthodes d'affichage

        /// <summary>
        /// Affiche une notification dans l'infobulle du TrayIcon
        /// </summary>
        /// <param name="pNotification">Notification à afficher</param>
        private void AfficherMessage(Notification pNotification)
        {
            // Stays None if the switch is never reached because of an exception.
            ToolTipIcon icon = ToolTipIcon.None;
            try
            {
                // Called from the watchers' and the worker's threads: Mono draws the balloon only when it is
                // raised on the form's own thread.
                if (InvokeRequired)
                {
                    // Re-enters this method on the form's thread, where InvokeRequired is false;
                    // the calling thread returns at once without waiting for the balloon.
                    BeginInvoke(new Action<Notification>(AfficherMessage), pNotification);
                    return;
                }

                // Mutates the caller's object, so the default subject sticks to it.
                if (String.IsNullOrEmpty(pNotification.Sujet))
                {
                    pNotification.Sujet = _cstSujet;
                }

                // FATAL and ERROR share the error icon; any other level, OFF included, shows no
                // icon.
                switch (pNotification.Niveau)
                {
                    case VALVIDEXLogLevel.FATAL:
                        {
                            icon = ToolTipIcon.Error;
                            break;
                        }
                    case VALVIDEXLogLevel.ERROR:
                        {
                            icon = ToolTipIcon.Error;
                            break;
                        }
                    case VALVIDEXLogLevel.WARN:
                        {
                            icon = ToolTipIcon.Warning;
                            break;
                        }
                    case VALVIDEXLogLevel.INFO:
                        {
                            icon = ToolTipIcon.Info;
                            break;
                        }
                    default:
                        {
                            icon = ToolTipIcon.None;
                            break;
                        }
                }

                // The timeout of 1 is passed as is; how long the balloon actually stays is left to
                // the platform.
                ntiTrayIcone.ShowBalloonTip(1, pNotification.Sujet, pNotification.Detail, icon);

                // The tooltip keeps this detail until DepilerMessages resets it to "..." when it
                // finds the queue empty.
                ntiTrayIcone.Text = pNotification.Detail;
            }
            catch (Exception ex)
            {
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.ValvidexConfig.Error(ex, "FenetreTrayIcon.AfficherMessage(Notification)");
            }
        }

        #endregion

        #region Méthode d'initialisation

        /// <summary>
        /// Initialise l'affichage et démarre le traitement asynchrone
        /// </summary>
        private void InitialiserTraitementAsynchrone()
        {
            try
            {
                // An empty key throws here and is caught below, so the menu key, the balloon
                // setting, the startup cleanup and the worker are all skipped; without the worker
                // the stop file is never watched and the form only closes through the menu.
                if (String.IsNullOrEmpty(VALVIDEXConfiguration.Instance.ServeurAcquisition.Nom))
                {
                    throw new ArgumentNullException("FenetreTrayIcon la clé ne doit pas être Null");
                }

                // Stored in the shared Environnement so other code reading CleDeLancement sees the
                // same key shown in the menu.
                Environnement.CleDeLancement = VALVIDEXConfiguration.Instance.ServeurAcquisition.Nom;

                toolStripCle.Text = Environnement.CleDeLancement;
                toolStripCle.Image = Properties.Resources.information;

                // Fills the service menu item with the current status before the menu is first
                // opened.
                AfficherStatutServiceAcquisition();

                // User-scoped setting whose default is True; it is read once here, and later
                // toggles only change this property.
                AfficherInfoBulles = Settings.Default.AfficherInfoBulles;

                if (AfficherInfoBulles == true)
                {
                    toolStripInfoBulle.Image = Properties.Resources.ok;
                }
                else
                {
                    toolStripInfoBulle.Image = Properties.Resources.fermer;
                }

                // Must precede SupprimerNotifications, which walks the lists built here; before
                // this call they are null and the loops would throw.
                RecupererDetailInformationsEncours();

                // Deletes the .notif, .erreur and .rpt files present at startup so old messages
                // are not shown; .fatale files are listed but left in place.
                SupprimerNotifications();

                // Démarrage du traitement en asynchrone
                BackgroundStop = new BackgroundWorker();
                // DoWork runs StoperTrayIcon on a pool thread and only returns once the stop file
                // exists.
                BackgroundStop.DoWork += new DoWorkEventHandler(BackgroundStop_DoWork);
                // Completion, normal or by exception, unhooks the handlers and closes the form.
                BackgroundStop.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundStop_RunWorkerCompleted);
                BackgroundStop.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.ValvidexConfig.Error(ex, "FenetreTrayIcon.InitialiserTraitementAsynchrone()");
            }
        }

        private void InitialiserFswAcquisition()
        {
            // The queue is created here, after the worker is already running; see the null check
            // in DepilerMessages.
            PileNotification = new VALVIDEXQueue<FichierNotification>();

            // The folder must exist, otherwise the FileSystemWatcher constructor throws and the
            // constructor's catch logs it.
            FswAcquisition = new FileSystemWatcher(Environnement.ProgrammeDataVALVIDEX_acquisition_DocumentsAEnvoyer);
            // FileName covers creations, deletions and renames of files; content changes raise
            // nothing.
            FswAcquisition.NotifyFilter = NotifyFilters.FileName;
            FswAcquisition.EnableRaisingEvents = true;

            // A document leaving this folder is read as having been sent.
            FswAcquisition.Deleted += new FileSystemEventHandler(FswAcquisition_Deleted);

            VALVIDEX.Framework.Supervision.Diagnostics.Loggers.ValvidexConfig.Info("*** Initilisation du watcher des acquisitions ***");
            VALVIDEX.Framework.Supervision.Diagnostics.Loggers.ValvidexConfig.Info("*** {0}", Environnement.ProgrammeDataVALVIDEX_acquisition_DocumentsAEnvoyer);
        }

        private void InitialiserFswNotifications()
        {
            FswNotification = new FileSystemWatcher(Environnement.ProgrammeDataVALVIDEX_acquisition_notifications);
            FswNotification.NotifyFilter = NotifyFilters.FileName;
            FswNotification.EnableRaisingEvents = true;

            // Add event handlers.
            FswNotification.Created += new FileSystemEventHandler(FswNotification_Created);

            VALVIDEX.Framework.Supervision.Diagnostics.Loggers.ValvidexConfig.Info("*** Initilisation du watcher des notifications ***");
            VALVIDEX.Framework.Supervision.Diagnostics.Loggers.ValvidexConfig.Info("*** {0}", Environnement.ProgrammeDataVALVIDEX_acquisition_notifications);
        }

        private void RecupererDetailInformationsEncours()
        {
            // Top folder only; every call replaces all five arrays and both counters, from
            // whichever thread calls it.
            ListeXml = Directory.GetFiles(Environnement.ProgrammeDataVALVIDEX_acquisition_DocumentsAEnvoyer, "*.xml", SearchOption.TopDirectoryOnly);

            // Pour savoir s'il y a des notif en cours
            ListeNotif = Directory.GetFiles(Environnement.ProgrammeDataVALVIDEX_acquisition_notifications, "*.notif", SearchOption.TopDirectoryOnly);
            ListeErreur = Directory.GetFiles(Environnement.ProgrammeDataVALVIDEX_acquisition_notifications, "*.erreur", SearchOption.TopDirectoryOnly);
            ListeFatale = Directory.GetFiles(Environnement.ProgrammeDataVALVIDEX_acquisition_notifications, "*.fatale", SearchOption.TopDirectoryOnly);
            ListeRapportsExport = Directory.GetFiles(Environnement.ProgrammeDataVALVIDEX_acquisition_notifications, "*.rpt", SearchOption.TopDirectoryOnly);

            // NB_Doc_EnCours is simply the number of .xml files present right now.
            NB_Doc_EnCours = ListeXml.Length;

            // NB_Doc_Maximum keeps the batch's peak and resets when the folder empties. Example
            // from 0: 5 files gives max 5; 3 files gives 3/5; 0 files resets max to 0; a new batch
            // of 2 gives max 2. Growing from 3 to 7 raises max to 7.
            if (ListeXml.Length > NB_Doc_Maximum || ListeXml.Length == 0)
            {
                NB_Doc_Maximum = ListeXml.Length;
            }
        }

        private void SupprimerNotifications()
        {
            // File.Exists guards against a file removed between listing and deletion.
            foreach (String fichiernofif in ListeNotif)
            {
                if (File.Exists(fichiernofif))
                {
                    File.Delete(fichiernofif);
                }
            }

            foreach (String fichiernofif in ListeErreur)
            {
                if (File.Exists(fichiernofif))
                {
                    File.Delete(fichiernofif);
                }
            }

            foreach (String fichiernofif in ListeRapportsExport)
            {
                if (File.Exists(fichiernofif))
                {
                    File.Delete(fichiernofif);
                }
            }
        }

        #endregion

        #region Méthodes - gestion des events

        /// <summary>
        /// Exécuté lorsque qu'un fichier notif/erreur est créé
        /// </summary>
        private void FswNotification_Created(object sender, FileSystemEventArgs e)
        {
            // Only files whose name contains the session user name or the literal "Système" are
            // handled; Contains is case-sensitive, so other sessions' files are ignored.
            if (e.Name.Contains(UserNameSession) || e.Name.Contains("Système"))
            {
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.ValvidexConfig.Info("Created {0}", e.FullPath);

                // Lower-cased so ".NOTIF" and ".notif" are treated alike.
                switch (Path.GetExtension(e.FullPath).ToLower())
                {
                    case ".notif":
                    case ".erreur":
                    case ".fatale":
                        {
                            // Counters are refreshed for message files, not for .rpt reports.
                            RecupererDetailInformationsEncours();
                            // The three message extensions all deserialize as a single
                            // Notification; severity comes from the file content, not the
                            // extension.
                            PileNotification.Enqueue(new FichierNotification(typeof(Notification), e.FullPath));
                            break;
                        }
                    case ".rpt":
                        {
                            // Reports deserialize as a NotificationCollection and are shown in
                            // their own window by DepilerMessages.
                            PileNotification.Enqueue(new FichierNotification(typeof(NotificationCollection), e.FullPath));
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Exécutée lorsque qu'un fichier XML est envoyé
        /// </summary>
        private void FswAcquisition_Deleted(object sender, FileSystemEventArgs e)
        {
            // Same name filter as the notifications watcher.
            if (e.Name.Contains(UserNameSession) || e.Name.Contains("Système"))
            {
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.ValvidexConfig.Info("Deleted {0}", e.FullPath);
                // Only the balloon setting gates these count balloons; queued notifications are
                // shown whatever its value.
                if (AfficherInfoBulles == true && Path.GetExtension(e.FullPath).ToLower() == ".xml")
                {
                    RecupererDetailInformationsEncours();
                    // A maximum above zero implies at least one .xml remains, because an empty
                    // folder resets it to 0; no balloon is shown after the last document leaves.
                    if (NB_Doc_Maximum > 0)
                    {
                        // Since NB_Doc_EnCours is at least 1 here, the else branch is exactly the
                        // single-document wording.
                        if (NB_Doc_EnCours > 1)
                        {
                            AfficherMessage(new Notification(_cstSujet, String.Format("Il reste {0} documents en cours d'acquisition.", NB_Doc_EnCours), VALVIDEXLogLevel.INFO));
                        }
                        else
                        {
                            AfficherMessage(new Notification(_cstSujet, String.Format("Il reste {0} document en cours d'acquisition.", NB_Doc_EnCours), VALVIDEXLogLevel.INFO));
                        }
                    }
                }
            }
        }

        #endregion

        #region Méthodes - gestion des Threads

        /// <summary>
        /// Runs after StoperTrayIcon returns or DoWork throws; e.Error is not inspected, so both
        /// end the same way.
        /// </summary>
        private void BackgroundStop_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On nettoie le traitement asynchrone
            BackgroundStop.DoWork -= new DoWorkEventHandler(BackgroundStop_DoWork);
            BackgroundStop.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(BackgroundStop_RunWorkerCompleted);

            // This is the form passed to Application.Run in Main, so closing it ends the message
            // loop and the program.
            Close();

            VALVIDEX.Framework.Supervision.Diagnostics.Loggers.ValvidexConfig.Info("*** Arrêt du TrayIcon ***");
        }

        /// <summary>
        /// Blocks this pool thread until the stop file is found.
        /// </summary>
        private void BackgroundStop_DoWork(object sender, DoWorkEventArgs e)
        {
            StoperTrayIcon();
        }

        #endregion

        /// <summary>
        /// Gère l'arrêt du TrayIcon lors de la demande arrêt du programme.
        /// </summary>
        private void StoperTrayIcon()
        {
            // Counter used only in the debug log, one per pass.
            Int32 cpt = 0;
            VALVIDEX.Framework.Supervision.Diagnostics.Loggers.ValvidexConfig.Info("FenetreTrayIcon.StoperTrayIcon()");
            // Each pass handles at most one queued file, or sleeps 5 s when the queue is empty, so
            // the stop file is noticed within about one pass. An exception from DepilerMessages
            // leaves DoWork, and the completed handler still closes the form.
            do
            {
                // On dépile tant qu'il y a des objets..
                DepilerMessages();

                // En cas d'ecxeption la boucle s'arrêtera
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.ValvidexConfig.Debug("FenetreTrayIcon.StoperTrayIcon() {0}", cpt++);
            } while (!File.Exists(Environnement.PathTrayIconAcquisitionStop));

            // The stop file is not deleted here.
            VALVIDEX.Framework.Supervision.Diagnostics.Loggers.ValvidexConfig.Info("FenetreTrayIcon.StoperTrayIcon() Demande d'arrêt du TrayIcon");
        }

        private void DepilerMessages()
        {
            FichierNotification objFichierNotification;
            Notification messageNotification;
            NotificationCollection messageCollection;

            // OFF means nothing read yet; any level but FATAL lets the file be deleted afterwards.
            VALVIDEXLogLevel loglevel = VALVIDEXLogLevel.OFF;

            // Calling BeginInvoke on this delegate runs AfficherRapportExport, with its own
            // message loop, on another thread, so the worker does not wait for the report window
            // to close.
            AsyncAfficheRapport aff = new AsyncAfficheRapport(AfficherRapportExport);

            // Si pas de pile, on arrête
            if (PileNotification != null && PileNotification.Count != 0)
            {
                // Extraction du premier objet de la pile
                objFichierNotification = PileNotification.Dequeue();

                // Reset for the item just dequeued.
                loglevel = VALVIDEXLogLevel.OFF;

                // A file already gone is dropped without logging or retry.
                if (File.Exists(objFichierNotification.Fichier))
                {
                    // A file still held open by its writer is queued again and retried later.
                    if (!EstFichierDisponible(objFichierNotification.Fichier))
                    {
                        // Re-added at the tail, so other queued files can be handled before this
                        // one is tried again.
                        PileNotification.Enqueue(objFichierNotification);
                        // Waits before the next pass so a file held open is not polled in a tight
                        // loop.
                        Thread.Sleep(5000);
                        return;
                    }

                    // Compared by full name string, so these literals must match the types'
                    // namespaces; an unmatched type shows nothing and its file is then deleted.
                    switch (objFichierNotification.TypeNotification.FullName)
                    {
                        case "VALVIDEX.Framework.Commun.Modeles.Notification":
                            {
                                // When deserialization yields null, nothing is shown and the level
                                // stays OFF, so the file is deleted.
                                messageNotification = XmlOutil.DeSerializer<Notification>(objFichierNotification.Fichier);
                                if (messageNotification != null)
                                {
                                    // Kept to decide below whether the file survives.
                                    loglevel = messageNotification.Niveau;
                                    AfficherMessage(messageNotification);
                                }
                                break;
                            }

                        case "VALVIDEX.Framework.Commun.Modeles.NotificationCollection":
                            {
                                messageCollection = XmlOutil.DeSerializer<NotificationCollection>(objFichierNotification.Fichier);
                                if (messageCollection != null)
                                {
                                    loglevel = messageCollection.Niveau;
                                    // Starts the report window without waiting; the worker goes on
                                    // with the next file.
                                    aff.BeginInvoke(messageCollection, null, null);
                                }
                                break;
                            }
                    }

                    // Si pas fatale.. on efface
                    if (loglevel != VALVIDEXLogLevel.FATAL)
                    {
                        // FATAL files stay in the folder; the watcher only reacts to creations, so
                        // a kept file is not shown again.
                        File.Delete(objFichierNotification.Fichier);
                    }

                    // on met à jour le nb de documents en cours d'Envoi
                    RecupererDetailInformationsEncours();

                    return;
                }
            }
            else
            {
                // Placeholder tooltip while nothing is pending, replacing the last detail shown.
                ntiTrayIcone.Text = "...";

                // Idle wait; this also sets how often the stop file is checked when nothing is
                // queued.
                Thread.Sleep(5000);
            }
        }

        private void AfficherRapportExport(NotificationCollection pCollection)
        {
             // Blocks its thread until the report window is closed.
             Application.Run(new AfficheNotfications(pCollection));
        }

        private static Boolean EstFichierDisponible(String pFichier)
        {
            try
            {
                // FileShare.None succeeds only if no other handle is open on the file; the stream
                // is closed immediately.
                using (FileStream fs = new FileStream(pFichier, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    return true;
                }
            }
            catch (IOException)
            {
                // Only IOException means busy; other exceptions such as
                // UnauthorizedAccessException propagate into DepilerMessages and end the worker
                // loop.
                return false;
            }
        }

        #endregion

        #region Gestionnaire de controles

        private void FenetreTrayIcon_Shown(object sender, EventArgs e)
        {
            // Hides the form once shown; with the designer's off-screen position and no taskbar
            // entry, only the tray icon stays visible.
            this.Visible = false;
        }
        
        private void fermerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closing the main form ends the application, as on the worker's stop path.
            Close();
        }

        private void recapitulatifToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Counts are rebuilt from the folder before display, e.g. 3 files left of a peak
                // of 5 shows "3/5".
                RecupererDetailInformationsEncours();
                if (NB_Doc_Maximum > 0)
                {
                    MessageOutil.VALVIDEXInformation(String.Format("Il reste {0}/{1} document(s)\nen cours d'envoi.", NB_Doc_EnCours, NB_Doc_Maximum));
                }
                else
                {
                    MessageOutil.VALVIDEXInformation("Il n'y a aucun document en cours d'envoi.");
                }
            }
            catch (Exception ex)
            {
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.ValvidexConfig.Error(ex, "FenetreTrayIcon.recapitulatifToolStripMenuItem_Click()");
            }
        }

        private void RetenterLEnvoiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Message text is built only when documents are pending.
            System.Text.StringBuilder trayIconMessage = new System.Text.StringBuilder();
            try
            {
                RecupererDetailInformationsEncours();
                if (NB_Doc_Maximum > 0)
                {
                    trayIconMessage.AppendLine("Un envoi va être retenté.");
                    trayIconMessage.AppendLine("- Si vous rencontrez un problème veuillez redémarrer le service d'envoi.");
                    trayIconMessage.AppendLine("- Si le problème persiste, veuillez contacter votre revendeur.");
                    MessageOutil.VALVIDEXAttention(trayIconMessage.ToString());
                    // Creates an empty marker file at PathTrayIconAcquisitionRetenter if absent;
                    // this form never deletes it.
                    if (!File.Exists(Environnement.PathTrayIconAcquisitionRetenter))
                    {
                        // The empty using body creates a zero-length file and releases the handle
                        // at once.
                        using (FileStream fs = new FileStream(Environnement.PathTrayIconAcquisitionRetenter, FileMode.Create))
                        {}
                    }
                }
                else
                {
                    MessageOutil.VALVIDEXInformation("Il n'y a aucun document en cours d'envoi.");
                }
            }
            catch (Exception ex)
            {
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.ValvidexConfig.Error(ex, "FenetreTrayIcon.RetenterLEnvoiToolStripMenuItem_Click()");
            }
        }

        private void FenetreTrayIcon_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Persists user-scoped settings; a failure is logged and does not stop the form
                // from closing.
                Settings.Default.Save();
            }
            catch (Exception ex)
            {
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.ValvidexConfig.Error(ex, "FenetreTrayIcon.FenetreTrayIcon_FormClosing()");
            }
        }

        private void toolStripInfoBulle_Click(object sender, EventArgs e)
        {
            // Changes only the in-memory flag read by FswAcquisition_Deleted; Settings.Default is
            // not written here.
            AfficherInfoBulles = !AfficherInfoBulles;

            if (AfficherInfoBulles == true)
            {
                toolStripInfoBulle.Image = Properties.Resources.ok;
            }
            else
            {
                toolStripInfoBulle.Image = Properties.Resources.fermer;
            }
        }

        private void toolStripServiceAcquisition_Click(object sender, EventArgs e)
        {
            // Looks the service up again on each click, so a service installed or removed
            // meanwhile is taken into account.
            ServiceAcquisition = RecupererServiceAcquistion(VALVIDEXConfiguration.Instance.ServeurAcquisition.Nom);

            GererServiceAcquisition(ServiceAcquisition);
        }

        private ServiceController RecupererServiceAcquistion(String pCleAlnorio)
        {
            ServiceController resultat = null;

            try
            {
                // Enumerates every service on the machine; a failure is logged and null is
                // returned.
                List<ServiceController> _nutcrackers = new List<ServiceController>(ServiceController.GetServices());

                // First service, in GetServices order, whose name starts with the prefix plus the
                // key; a longer name with the same start also matches.
                resultat = _nutcrackers.Find(delegate(ServiceController serviceCtrl)
                {
                    return serviceCtrl.ServiceName.StartsWith(String.Format("VALVIDEX - ServiceAcquisition-{0}", pCleAlnorio));
                }
                );
            }
            catch (Exception ex)
            {
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.ValvidexConfig.Error(ex, "RecupererServiceAcquistion({0})", pCleAlnorio);
            }

            return resultat;
        }

        /// <summary>
        /// Running, pending or paused services are stopped after a confirmation; stopped or
        /// stop-pending ones are started without asking. A null service does nothing, not even a
        /// menu refresh.
        /// </summary>
        private void GererServiceAcquisition(ServiceController pService)
        {
            try
            {
                if (pService != null)
                {
                    switch (pService.Status)
                    {
                        case ServiceControllerStatus.Running:
                        case ServiceControllerStatus.StartPending:
                        case ServiceControllerStatus.ContinuePending:
                        case ServiceControllerStatus.PausePending:
                        case ServiceControllerStatus.Paused:
                            {
                                if (MessageOutil.VALVIDEXQuestion("Voulez-vous arrêter le service ?"))
                                {
                                    VALVIDEX.Framework.Supervision.Diagnostics.Loggers.ValvidexConfig.Info("Arrêt du service d'acquisition {0} status {1}", pService.DisplayName, pService.Status);
                                    // Stop returns without waiting, so the refresh below may still
                                    // show a pending state.
                                    pService.Stop();
                                }
                                break;
                            }
                        case ServiceControllerStatus.Stopped:
                        case ServiceControllerStatus.StopPending:
                            {
                                pService.Start();
                                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.ValvidexConfig.Info("Démarrage du service d'acquisition {0} status {1}", pService.DisplayName, pService.Status);
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }
                    // Fetches a new controller so the menu shows the status after the request.
                    AfficherStatutServiceAcquisition();
                }
            }
            catch (Exception ex)
            {
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.ValvidexConfig.Error(ex, "GererServiceAcquisition({0})", pService.ServiceName);
            }
        }

        /// <summary>
        /// Replaces ServiceAcquisition with a freshly found controller; any status outside the
        /// listed cases leaves the item's text and image unchanged.
        /// </summary>
        private void AfficherStatutServiceAcquisition()
        {
            ServiceAcquisition = RecupererServiceAcquistion(VALVIDEXConfiguration.Instance.ServeurAcquisition.Nom);
            if (ServiceAcquisition != null)
            {
                switch (ServiceAcquisition.Status)
                {
                    case ServiceControllerStatus.Running:
                    case ServiceControllerStatus.StartPending:
                        {
                            toolStripServiceAcquisition.Text = "Arrêter le service";
                            toolStripServiceAcquisition.Image = Properties.Resources.ok;
                            break;
                        }
                    case ServiceControllerStatus.ContinuePending:
                    case ServiceControllerStatus.PausePending:
                    case ServiceControllerStatus.Paused:
                        {
                            toolStripServiceAcquisition.Text = "Service - Pause";
                            toolStripServiceAcquisition.Image = Properties.Resources.aide;
                            break;
                        }
                    case ServiceControllerStatus.Stopped:
                    case ServiceControllerStatus.StopPending:
                        {
                            toolStripServiceAcquisition.Text = "Démarrer le service";
                            toolStripServiceAcquisition.Image = Properties.Resources.fermer;
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
            else
            {
                // Shown when no service matches the key or the service enumeration failed.
                toolStripServiceAcquisition.Text = "Service - Absent";
                toolStripServiceAcquisition.Image = Properties.Resources._3points;
            }
        }

        private void cmsMenu_Opening(object sender, CancelEventArgs e)
        {
            // Refreshes the status each time the menu opens, since the service can change state
            // outside this program.
            AfficherStatutServiceAcquisition();
        }
        
        #endregion

        /// <summary>
        /// Signature matching AfficherRapportExport, so DepilerMessages can call it through
        /// BeginInvoke.
        /// </summary>
        private delegate void AsyncAfficheRapport(NotificationCollection pCollection);

        
    }

}
