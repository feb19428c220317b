using System;
using System.Collections.Generic;
using System.IO;

using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Global.Configuration;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Alnorio;
using VALVIDEX.Global.Metier.Contrats.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Demat.MultiTaux;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Global.Ihm
{
    /// <summary>
    /// Environnement de l'application : cabinet, utilisateur et dossier courants, répertoires de données de l'acquisition.
    /// </summary>
    public static class Environnement
    {
        #region Constantes

        /// <summary>Fichier de demande de nouvel envoi, surveillé par le service d'acquisition.</summary>
        private const string _cstRetenter = "VALVIDEX.Acquisition.Ihm.retenter";

        /// <summary>Fichier de demande d'arrêt de l'icône de l'acquisition.</summary>
        private const string _cstStop = "VALVIDEX.Acquisition.Ihm.stop";

        /// <summary>Fichier de configuration sauvegardé.</summary>
        private const string _cstFichierConfiguration = "VALVIDEX.Global.Configuration.dll.config";

        #endregion

        #region Attributs

        private static InfoCabinet _infoCabinet;
        private static Dossier _dossierCourant;
        private static Dictionary<KeyValuePair<ReferenceTechnique, string>, List<MTmot>> _dictionnaireMotsAVisualiser = new Dictionary<KeyValuePair<ReferenceTechnique, string>, List<MTmot>>();

        #endregion

        #region Propriétés

        /// <summary>
        /// Cabinet courant ; à la première lecture, construit avec les identifiants du cabinet de la configuration
        /// et résolu par le dispatcheur.
        /// </summary>
        public static InfoCabinet InfoCabinet
        {
            get
            {
                if (_infoCabinet == null)
                {
                    _infoCabinet = MetierFabrique.DispatcherCabinet(new InfoCabinet(VALVIDEXConfiguration.Instance.ServeurDemat.IDCabinet, VALVIDEXConfiguration.Instance.ServeurDemat.MdpCabinet));
                }
                return _infoCabinet;
            }
            set { _infoCabinet = value; }
        }

        /// <summary>Utilisateur connecté.</summary>
        public static Utilisateur UtilisateurCourant { get; set; }

        /// <summary>Dossier de la dernière référence métier lue par GetReferenceTechnique.</summary>
        public static Dossier DossierCourant
        {
            get { return _dossierCourant; }
        }

        /// <summary>Autorisation de gérer les utilisateurs internes, donnée par l'hôte.</summary>
        public static bool EstAutoriseGestionUtilInterne { get; set; }

        /// <summary>Mots à visualiser par document (référence technique, identifiant).</summary>
        public static Dictionary<KeyValuePair<ReferenceTechnique, string>, List<MTmot>> DictionnaireMotsAVisualiser
        {
            get { return _dictionnaireMotsAVisualiser; }
        }

        /// <summary>Clé de lancement : les répertoires de données en dérivent.</summary>
        public static string CleDeLancement { get; set; }

        /// <summary>Répertoire commun (ServeurDemat.ini, Manuels) : celui des exécutables.</summary>
        public static string CommunAlnorio
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        /// <summary>Répertoire des données de la clé de lancement.</summary>
        private static string ProgrammeDataVALVIDEX
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "VALVIDEX", CleDeLancement); }
        }

        /// <summary>Configuration sauvegardée de la clé de lancement.</summary>
        public static string ProgrammeDataVALVIDEX_FichierConfiguration
        {
            get { return Path.Combine(ProgrammeDataVALVIDEX, _cstFichierConfiguration); }
        }

        public static string ProgrammeDataVALVIDEX_acquisition
        {
            get { return RepertoireCree(Path.Combine(ProgrammeDataVALVIDEX, "acquisition")); }
        }

        public static string ProgrammeDataVALVIDEX_acquisition_DocumentsAEnvoyer
        {
            get { return RepertoireCree(Path.Combine(ProgrammeDataVALVIDEX_acquisition, "DocumentsAEnvoyer")); }
        }

        public static string ProgrammeDataVALVIDEX_acquisition_notifications
        {
            get { return RepertoireCree(Path.Combine(ProgrammeDataVALVIDEX_acquisition, "notifications")); }
        }

        public static string ProgrammeDataVALVIDEX_acquisition_export
        {
            get { return RepertoireCree(Path.Combine(ProgrammeDataVALVIDEX_acquisition, "export")); }
        }

        public static string ProgrammeDataVALVIDEX_acquisition_export_archives
        {
            get { return RepertoireCree(Path.Combine(ProgrammeDataVALVIDEX_acquisition_export, "archives")); }
        }

        /// <summary>Demande de nouvel envoi des documents en attente (le service d'acquisition le supprime).</summary>
        public static string PathTrayIconAcquisitionRetenter
        {
            get { return Path.Combine(ProgrammeDataVALVIDEX_acquisition_DocumentsAEnvoyer, _cstRetenter); }
        }

        /// <summary>Demande d'arrêt de l'icône de l'acquisition.</summary>
        public static string PathTrayIconAcquisitionStop
        {
            get { return Path.Combine(ProgrammeDataVALVIDEX_acquisition_DocumentsAEnvoyer, _cstStop); }
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Référence technique d'une référence métier ; charge le dossier courant (null si la référence est inconnue).
        /// </summary>
        /// <param name="pReferenceMetier">Référence métier du dossier.</param>
        public static ReferenceTechnique GetReferenceTechnique(string pReferenceMetier)
        {
            Dossier vDossier;
            if (!MetierFabrique.CreerContrat<IAlnorioMetierContrat>().RecupererAvecRefMetier(InfoCabinet, new ReferenceMetier(pReferenceMetier), out vDossier))
            {
                vDossier = null;
            }
            _dossierCourant = vDossier;
            return vDossier != null ? vDossier.ReferenceTechnique : new ReferenceTechnique(string.Empty);
        }

        /// <summary>
        /// Vrai si le serveur VALVIDEX répond ; ne lève jamais d'exception.
        /// </summary>
        public static bool EstServeurAccessible()
        {
            try
            {
                return MetierFabrique.CreerContrat<IDispatcheurMetierServeurContrat>().TesterAssembly();
            }
            catch (Exception vErreur)
            {
                Loggers.Default.Warning("Environnement.EstServeurAccessible() {0}", vErreur.Message);
                return false;
            }
        }

        /// <summary>Crée le répertoire s'il n'existe pas.</summary>
        private static string RepertoireCree(string pRepertoire)
        {
            if (!Directory.Exists(pRepertoire))
            {
                Directory.CreateDirectory(pRepertoire);
            }
            return pRepertoire;
        }

        #endregion
    }
}
