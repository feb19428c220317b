using System.Xml.Serialization;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Global.Metier.Modeles.Ged
{
    /// <summary>
    /// Value 3 is not used; the XML names must stay as they are for serialized data to read back.
    /// </summary>
    public enum NatureDocumentGedValeur
    {
        
        /// <summary>
        /// Inconnue
        /// </summary>
        [XmlEnum(Name = "Inconnue")]
        Inconnue = -1,

        /// <summary>
        /// FactureAvoirFournisseur
        /// </summary>
        [ChaineEnum("Facture avoir fournisseur"), XmlEnum(Name = "FactureAvoirFournisseur")]
        FactureAvoirFournisseur = 0,

        /// <summary>
        /// FactureAvoirClient
        /// </summary>
        [ChaineEnum("Facture avoir client"), XmlEnum(Name = "FactureAvoirClient")]
        FactureAvoirClient = 1,
        
        /// <summary>
        /// AutreDocument
        /// </summary>
        [ChaineEnum("Autre document"), XmlEnum(Name = "AutreDocument")]
        AutreDocument = 2,

        /// <summary>
        /// ReleveBancaire
        /// </summary>
        [ChaineEnum("Relevé bancaire"), XmlEnum(Name = "ReleveBancaire")]
        ReleveBancaire = 4,

        /// <summary>
        /// Toutes natures (sélection de documents de natures diverses)
        /// </summary>
        TousDocument = 5,

        /// <summary>
        /// Documents annuels
        /// </summary>
        [ChaineEnum("Annuel")]
        Annuel = 6,

        /// <summary>
        /// Lettre de mission
        /// </summary>
        [ChaineEnum("Lettre de mission")]
        LettreMission = 7,

        /// <summary>
        /// Kit bilan
        /// </summary>
        [ChaineEnum("Kit bilan")]
        KitBilan = 8,

        /// <summary>
        /// Numérisation
        /// </summary>
        [ChaineEnum("Numérisation")]
        Numerisation = 9
    }

    /// <summary>
    /// Starts at 1; 0 is undefined.
    /// </summary>
    public enum FactureAvoirValeur
    {
        Inconnu = -1,

        Facture = 1,
        
        Avoir = 2
    }
}
