using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using VALVIDEX.Framework.Supervision.Diagnostics;

namespace VALVIDEX.Framework.Commun.Modeles
{
    /// <summary>
    /// Représente une notification envoyée par le serveur.
    /// </summary>
    public class NotificationCollection : Notification
    {
        /// <summary>
        /// Liste des notifications du message.
        /// </summary>
        [XmlArray(ElementName="Notification")]
        public List<Notification> ListeNotifications { get; set; }

        /// <summary>
        /// Créé une nouvelle instance d'un message
        /// </summary>
        public NotificationCollection()
        {
            
        }

        /// <summary>
        /// Créé une nouvelle instance d'un Messagée 
        /// </summary>
        public NotificationCollection(string pSujet, string pDetail, VALVIDEXLogLevel pNiveau, List<Notification> pListeNotifications)
            :base(pSujet, pDetail, pNiveau)
        {
            // The list is stored as given, with no copy, and may be null. When XML serialised, the
            // items appear under a "Notification" array element.
            ListeNotifications = pListeNotifications;            
        }
    }
}
