/*
 * Defines the serializable JEDECLARE connection settings: an hour-and-minute interrogation time,
 * two destination strings for EDI REQUETE reports and received files, and a proxy. These sit on
 * top of the login, password, SaaS flag and client number held by PEDParam. The full constructor
 * forwards the shared values to the base with the platform type fixed to PED_JEDECLARE. Equality
 * is checked member by member, and the interrogation time is compared through its own typed Equals
 * on hour and minute.
 */
using System;
using Xml = System.Xml.Serialization;

namespace VALVIDEX.Global.Metier.Modeles.JeDeclare
{
    public class JeDeclareInterrogation : IEquatable<JeDeclareInterrogation>
    {
        /// <summary>
        /// Hour and minute are written as XML attributes; no range is enforced, so values such as
        /// 25 or -1 are stored as given.
        /// </summary>
        [Xml.XmlAttribute]
        public int Heure { get; set; }

        [Xml.XmlAttribute]
        public int Minute { get; set; }

        public JeDeclareInterrogation()
        {
            Heure = Minute = 0;
        }

        public JeDeclareInterrogation(int pHeure, int pMinute)
        {
            Heure = pHeure;
            Minute = pMinute;
        }

        #region IEquatable<JeDeclareInterrogation> Members

        public bool Equals(JeDeclareInterrogation other)
        {
            // A null argument is unequal; otherwise both hour and minute must match, so 8:30
            // equals 8:30 but not 8:31.
            if (other == null) return false;

            return (Heure.Equals(other.Heure) && Minute.Equals(other.Minute));
        }

        #endregion
    }

    /// <summary>
    /// Constructeur de paramètres JEDECLARE sérialisable
    /// </summary>
    public class JeDeclareParam : PEDParam, IEquatable<JeDeclareParam>
    {
        [Xml.XmlElement(ElementName = "Interrogation")]
        public JeDeclareInterrogation Interrogation { get; set; }

        /// <summary>
        /// Chaine de destination des compte rendu d'envois EDI REQUETE.
        /// Contient les informations de retour d'un envois à la plateforme EDI Gateway telle que des compte-rendu.
        /// </summary>
        public string DestinationComptesRendusEDIRequete { get; set; }

        /// <summary>
        /// Chaine de destination des fichier EDI REQUETE.
        /// Contient les fichiers réceptionnés à destination du client.
        /// </summary>
        public string DestinationReceptionsEDIRequete { get; set; }

        [Xml.XmlElement(ElementName="Proxy")]
        public JeDeclareProxy Proxy { get; set; }

        /// <summary>
        /// The parameterless constructor leaves every member null or false; XmlSerializer needs it
        /// to rebuild the object.
        /// </summary>
        public JeDeclareParam()
        { }

        /// <summary>
        /// Constructeur complet des paramètres JEDECLARE
        /// </summary>
        public JeDeclareParam(String pLogin, 
                              String pMotDePasse, 
                              string pDestinationComptesRendusEDIRequete, 
                              string pDestinationReceptionsEDIRequete, 
                              JeDeclareInterrogation pInterrogation, 
                              JeDeclareProxy pProxy,
                              Boolean pModeSaas,
                              String pNumClient)
            :
            base(pLogin, pMotDePasse, pModeSaas, pNumClient, AutomateEdi_TypePed.PED_JEDECLARE)
        {
            DestinationComptesRendusEDIRequete = pDestinationComptesRendusEDIRequete;
            DestinationReceptionsEDIRequete = pDestinationReceptionsEDIRequete;
            Interrogation = pInterrogation;
            Proxy = pProxy;
        }                  

        #region IEquatable<JeDeclareParam> Members

        public bool Equals(JeDeclareParam other)
        {
            if (other == null) return false;

            // Each comparison calls Equals on this instance's member, so every reference-typed
            // member compared here must be non-null on this side; the chain stops at the first
            // mismatch.
            return  Login.Equals(other.Login) &&
                    MotDePasse.Equals(other.MotDePasse) &&
                    DestinationComptesRendusEDIRequete.Equals(other.DestinationComptesRendusEDIRequete) &&
                    DestinationReceptionsEDIRequete.Equals(other.DestinationReceptionsEDIRequete) &&                            
                    Interrogation.Equals(other.Interrogation) &&
                    Proxy.Equals(other.Proxy) &&
                    ModeSaas.Equals(other.ModeSaas) &&
                    NumClient.Equals(other.NumClient);
        }

        #endregion
    }
}
