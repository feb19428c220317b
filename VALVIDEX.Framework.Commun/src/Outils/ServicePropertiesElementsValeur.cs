using System;

namespace VALVIDEX.Framework.Commun.Outils
{
    /// <summary>
    /// Enum contenant les caractéristiques d'un service
    /// </summary>
    public enum ServicePropertiesElementsValeur
    {
        /// <summary>
        /// Accepte la mise en pause
        /// </summary>
        AcceptPause,

        /// <summary>
        /// Accepte l'arrêt
        /// </summary>
        AcceptStop,

        /// <summary>
        /// Description courte du service
        /// </summary>
        Caption,

        /// <summary>
        /// Requis uniquement si le service emet une attente indéterminé
        /// </summary>
        CheckPoint,

        /// <summary>
        /// Nom de la classe attaché au service (Win32_Service)
        /// </summary>
        CreationClassName,

        /// <summary>
        /// Description plus long du service
        /// </summary>
        Description,

        /// <summary>
        /// Attribue la liberté de manipulation du service dans l'interface système (non XP)
        /// </summary>
        DesktopInteract,

        /// <summary>
        /// Nom du service attiché dans l'interface système 
        /// </summary>
        DisplayName,

        /// <summary>
        /// Controle d'erreur lors du démarrage, défini l'action à prendre en cas d'échec (ignore ou arrêt du système)
        /// </summary>
        ErrorControl,

        /// <summary>
        /// Code renvoyé par le service à sa fermeture
        /// </summary>
        ExitCode,

        /// <summary>
        /// Date de démarrage
        /// </summary>
        InstallDate,

        /// <summary>
        /// Nom du service (identique à DispayName avec espace en moins)
        /// </summary>
        Name,

        /// <summary>
        /// Chemin d'accès à l'application portée par le service
        /// </summary>
        PathName,

        /// <summary>
        /// Identifiant prit en mémoire
        /// </summary>
        ProcessId,

        /// <summary>
        /// Code spécifique au service lors de sa fermeture
        /// </summary>
        ServiceSpecificExitCode,

        /// <summary>
        /// Type du service (ex :kernel, file system driver, own process etc....)
        /// </summary>
        ServiceType,

        /// <summary>
        /// Booléen défininssant si le service à été démarré
        /// </summary>
        Started,

        /// <summary>
        /// Mode de démarrage (automatic, manual et deactived )
        /// </summary>
        StartMode,

        /// <summary>
        /// Compte du démarreur du service (Local System ou autre)
        /// </summary>
        StartName,

        /// <summary>
        /// Etat du service (pause, running, start pending, stop pending stopped, continue pendning or unknow )
        /// </summary>
        State,

        /// <summary>
        /// Etat fonctionnelle du service, OUTIL NON UTILISABLE DANS EXTERIEUR (IMPOSSIBLE)
        /// </summary>
        Status,

        /// <summary>
        /// Nom de la classe attaché au système (Win32_service)
        /// </summary>
        SystemCreationClassName,

        /// <summary>
        /// Nom du système qui a démarré le service
        /// </summary>
        SystemName,

        /// <summary>
        /// Id supérieur à 0 indique une attente du service 
        /// </summary>
        TagId,

        /// <summary>
        /// "pending" status, the WaitHint property contains an estimate of the amount of time, in milliseconds, 
        /// that a service operation, which is waiting for a response from the service, should wait for a service to respond.
        /// </summary>
        WaitHint
    };
}
