using System;
using VALVIDEX.Framework.Commun.Outils;
using System.Diagnostics.CodeAnalysis;

namespace VALVIDEX.Framework.Commun.Modeles
{
    /// <summary>
    /// Classe contenant les information de configiration
    /// d'un servuer SMTP
    /// </summary>
    [Serializable]
    public class ParamSMTP : IDisposable
    {
        #region Propriétés

        /// <summary>
        /// Adresse du serveur STMP
        /// </summary>
        public string Serveur { get; set; }
        /// <summary>
        /// Port du serveur.
        /// </summary>
        public int Port { get; set; }
        /// <summary>
        /// Utilisateur pour parlé à se serveur.
        /// </summary>
        public string Utilisateur { get; set; }
        /// <summary>
        /// Mot de passe pour accéder au serveur.
        /// </summary>
        public string MotdePasse { get; set; }
        /// <summary>
        /// Adresse mail depuis laquelle les messages seront envoyés.
        /// </summary>
        public string Messagerie { get; set; }
        /// <summary>
        /// Si le serveur utilise SSL ou pas.
        /// </summary>
        public bool SSL { get; set; } 
        #endregion

        #region Constructeurs
        /// <summary>
        /// constructeur par defaut.
        /// </summary>
        public ParamSMTP()
        {}
        /// <summary>
        /// Créé une instance des paramètre smtp en affectant
        /// les valeur passée en paramètre
        /// </summary>
        /// <param name="pServeurSmtp">Adresse du serveur</param>
        /// <param name="pPort">Port du serveur</param>
        /// <param name="pUtilisateurSmtp">Utilisateur du serveur</param>
        /// <param name="pMdpSmtp">Mot de passe du serveur</param>
        /// <param name="pAdresseMessagerieSmtp">Adresse des expediteurs de mails</param>
        /// <param name="pSsl">Si le mail utilise ou pas ssl</param>
        public ParamSMTP(string pServeurSmtp, int pPort, string pUtilisateurSmtp, string pMdpSmtp, string pAdresseMessagerieSmtp, bool pSsl)
        {
            // No value is checked: an empty server, a port of 0 or a null sender address are all
            // accepted.
            Serveur = pServeurSmtp;
            Port = pPort;
            Utilisateur = pUtilisateurSmtp;
            // The password is kept as plain text and is included whenever the object is
            // serialised.
            MotdePasse = pMdpSmtp;
            Messagerie = pAdresseMessagerieSmtp;
            SSL = pSsl;
        }
        /// <summary>
        /// Créé une instance du paramètre smtp en affectant les paramètres
        /// passés en paramètre
        /// </summary>
        public ParamSMTP(ParamSMTP pParamSMTP)
        {
            // Throws NullReferenceException when pParamSMTP is null. The strings are shared, which
            // is harmless because strings are immutable.
            Serveur = pParamSMTP.Serveur;
            Port = pParamSMTP.Port;
            Utilisateur = pParamSMTP.Utilisateur;
            MotdePasse = pParamSMTP.MotdePasse;
            Messagerie = pParamSMTP.Messagerie;
            SSL = pParamSMTP.SSL;
        } 
        #endregion
        /// <summary>
        /// Releases nothing. The class holds no unmanaged resource.
        /// </summary>
        public void Dispose()
        {
            
        }
    }


}
