/*
 * Names each product by an explicit integer from -1 to 9, with Inconnu as the only negative value.
 */
using VALVIDEX.Framework.Metier;

namespace VALVIDEX.Global.Metier.Modeles.GestionLicences
{
    /// <summary>
    /// Stored product codes; keep the integers stable.
    /// </summary>
    public enum ProduitValeur
    {
        Inconnu = -1,

        /// <summary>
        /// Zero belongs to DematBanque, so a field never assigned reads as DematBanque, not as
        /// Inconnu.
        /// </summary>
        DematBanque = 0,

        DematFact = 1,

        DematOcr = 2,
        DematExpertProFacture = 3,
        COMPTABILITE = 4,
        SOCIAL = 5,
        FISCAL = 6,
        Fabric = 7,
        Divalicenceoffice = 8,
        eProduitAchapp = 9
    }
}
