using System;
using VALVIDEX.Framework.Supervision.Diagnostics;

namespace VALVIDEX.Framework.Commun.Modeles
{
    /// <summary>
    /// Permet de faire une notification
    /// </summary>
    [Serializable]
    public class Notification : NotificationBase
    {
        /// <summary>
        /// Créé une instance d'un message.
        /// </summary>
        public Notification()
            : base()
        {
        }

        /// <summary>
        /// Créé une nouvelle notification, avec un sujet, un détail et un niveau.
        /// </summary>
        /// <param name="pSujet">Sujet du message.</param>
        /// <param name="pDetail">Détail du message.</param>
        /// <param name="pNiveau">Niveau du message.</param>
        public Notification(string pSujet, string pDetail, VALVIDEXLogLevel pNiveau)
            : base(pSujet, pDetail, pNiveau)
        {
        }

        /// <summary>
        /// Copie une notification dans une nouvelle.
        /// </summary>
        public Notification(Notification pNotification)
            :base(pNotification.Sujet, pNotification.Detail, pNotification.Niveau)
        {
        }
    }

    /// <summary>
    /// Base d'une notification.
    /// </summary>
    [Serializable]
    public class NotificationBase
    {
        /// <summary>
        /// Niveau de la notification (-2 / 3)
        /// </summary>
        public VALVIDEXLogLevel Niveau { get; set; }
        /// <summary>
        /// Niveau à afficher à l'utilisateur.
        /// </summary>
        public string NiveauTexte { get; set; }
        /// <summary>
        /// Sujet du message.
        /// </summary>
        public string Sujet { get; set; }
        /// <summary>
        /// Détail du message.
        /// </summary>
        public string Detail { get; set; }

        #region Constructeurs
        /// <summary>
        /// Créé une nouvelle instance d'une notification de base.
        /// </summary>
        public NotificationBase()            
        {
            
        }

        /// <summary>
        /// Crée une instance d'une notification de base, initialisée avec les données
        /// passés en paramètre.
        /// </summary>
        public NotificationBase(string pSujet, string pDetail, VALVIDEXLogLevel pNiveau)
        {
            // NiveauTexte is derived only here. Setting Niveau later does not update it.
            Sujet = pSujet;
            Detail = pDetail;
            Niveau = pNiveau;
            switch (pNiveau)
            {
                // Fatal, Erreur and Alert all show as "Erreur". Alerte is a different level that
                // shows as "Attention".
                case VALVIDEXLogLevel.Fatal:
                case VALVIDEXLogLevel.Erreur:
                case VALVIDEXLogLevel.Alert:
                    NiveauTexte = "Erreur";
                    break;
                case VALVIDEXLogLevel.Debug:
                    NiveauTexte = "Debugage";
                    break;
                case VALVIDEXLogLevel.Information:
                    NiveauTexte = "Information";
                    break;
                case VALVIDEXLogLevel.Alerte:
                    NiveauTexte = "Attention";
                    break;
                // Any other level leaves NiveauTexte null. The parameterless constructor also
                // leaves it null.
                default:
                    break;

            }
        } 
        #endregion
    }
}
