/*
 * Gathers the blocking message texts into one static class of read-only properties. Each getter
 * returns a string from the project's Resources class, and nothing is cached here. Callers read
 * the text through these properties rather than naming the resource keys themselves.
 */
using System;

namespace VALVIDEX.Demat.Ihm
{
    public static class MessagesBloquants
    {
        #region MessagesBloquants
        /// <summary>
        /// The property name adds "Si", but the key it reads is MessageUtilisateurNonIdentifie, so
        /// a search by property name will not find the resource entry.
        /// </summary>
        public static String MessageSiUtilisateurNonIdentifie
        {
            get
            {
                return VALVIDEX.Demat.Ihm.Properties.Resources.MessageUtilisateurNonIdentifie;
            }
        }
        public static String MessagePasDeConnexion
        {
            get
            {
                return VALVIDEX.Demat.Ihm.Properties.Resources.MessagePasDeConnexion;
            }
        }

        /// <summary>
        /// Reads a resource key separate from MessagePasDeConnexion, so the two texts are edited
        /// apart.
        /// </summary>
        public static String MessagePasDeConnexionEntreprise
        {
            get
            {
                return VALVIDEX.Demat.Ihm.Properties.Resources.MessagePasDeConnexionEntreprise;
            }
        }
        public static String MessagePasDeReference
        {
            get
            {
                return VALVIDEX.Demat.Ihm.Properties.Resources.MessagePasDeReference;
            }
        }
        public static String MessageUtilisateurNonAutorise
        {
            get
            {
                return VALVIDEX.Demat.Ihm.Properties.Resources.MessageUtilisateurNonAutorise;
            }
        }
        public static String MessageVersionSuperieure
        {
            get
            {
                return VALVIDEX.Demat.Ihm.Properties.Resources.MessageVersionSuperieure;
            }
        }
        /// <summary>
        /// Reads a resource key separate from MessageUtilisateurNonAutorise, so the two texts are
        /// edited apart.
        /// </summary>
        public static String MessageUtilisateurNonAutoriseEntreprise
        {
            get
            {
                return VALVIDEX.Demat.Ihm.Properties.Resources.MessageUtilisateurNonAutoriseEntreprise;
            }
        }
        #endregion MessagesBloquants        
    }
}
