using System.Configuration;

namespace VALVIDEX.Global.Configuration
{
    /// <summary>
    /// Section VALVIDEX.ServeurAcquisition : clé de lancement du service d'acquisition.
    /// </summary>
    public class SectionServeurAcquisition : ConfigurationSection
    {
        /// <summary>
        /// Clé de lancement (lue aussi brute par l'installeur du service : attribut "nom").
        /// </summary>
        [ConfigurationProperty("nom", IsRequired = true)]
        public string Nom
        {
            get { return (string)this["nom"]; }
        }

        /// <summary>
        /// Nom du service Windows, tel que l'installeur le construit.
        /// </summary>
        public string NomService
        {
            get { return "VALVIDEX - ServiceAcquisition-" + Nom; }
        }

        /// <summary>
        /// Version embarquée.
        /// </summary>
        [ConfigurationProperty("versionEmbarquee", DefaultValue = false)]
        public bool VersionEmbarquee
        {
            get { return (bool)this["versionEmbarquee"]; }
        }
    }
}
