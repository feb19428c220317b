using System.Configuration;

namespace VALVIDEX.Global.Configuration
{
    /// <summary>
    /// Section VALVIDEX.TypesContrat : point de connexion de chaque contrat métier, par nom d'interface.
    /// </summary>
    public class SectionTypesContrat : ConfigurationSection
    {
        /// <summary>
        /// Adresse du serveur VALVIDEX (ex. tcp://127.0.0.1:8085), préfixe des contrats sans classe locale.
        /// </summary>
        [ConfigurationProperty("serveur")]
        public string Serveur
        {
            get { return (string)this["serveur"]; }
        }

        /// <summary>
        /// Contrats métier.
        /// </summary>
        [ConfigurationProperty("Metier")]
        public CollectionContrats Metier
        {
            get { return (CollectionContrats)this["Metier"]; }
        }

        protected override void PostDeserialize()
        {
            base.PostDeserialize();
            foreach (ElementContrat vContrat in Metier)
            {
                vContrat.Serveur = Serveur;
            }
        }
    }

    /// <summary>
    /// Liste des contrats, indexée par nom d'interface.
    /// </summary>
    public class CollectionContrats : ConfigurationElementCollection
    {
        /// <summary>
        /// Contrat de ce nom, null s'il n'est pas configuré.
        /// </summary>
        public new ElementContrat this[string pNom]
        {
            get { return (ElementContrat)BaseGet(pNom); }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new ElementContrat();
        }

        protected override object GetElementKey(ConfigurationElement pElement)
        {
            return ((ElementContrat)pElement).Nom;
        }
    }

    /// <summary>
    /// Un contrat : classe locale (nom qualifié par l'assembly) ou URI du serveur.
    /// </summary>
    public class ElementContrat : ConfigurationElement
    {
        internal string Serveur { get; set; }

        /// <summary>
        /// Nom de l'interface du contrat.
        /// </summary>
        [ConfigurationProperty("nom", IsKey = true, IsRequired = true)]
        public string Nom
        {
            get { return (string)this["nom"]; }
        }

        /// <summary>
        /// Point de connexion local ; sans attribut "local", le contrat du même nom sur le serveur.
        /// </summary>
        [ConfigurationProperty("local")]
        public string Local
        {
            get
            {
                string vLocal = (string)this["local"];
                return string.IsNullOrEmpty(vLocal) ? Serveur + "/" + Nom : vLocal;
            }
        }

        /// <summary>
        /// Point de connexion distant ; sans attribut "distant", le point local.
        /// </summary>
        [ConfigurationProperty("distant")]
        public string Distant
        {
            get
            {
                string vDistant = (string)this["distant"];
                return string.IsNullOrEmpty(vDistant) ? Local : vDistant;
            }
        }
    }
}
