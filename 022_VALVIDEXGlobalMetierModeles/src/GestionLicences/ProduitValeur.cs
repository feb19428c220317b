using VALVIDEX.Framework.Metier;

namespace VALVIDEX.Global.Metier.Modeles.GestionLicences
{
    /// <summary>
    /// Stored product codes; keep the integers stable.
    /// </summary>
    public enum ProduitValeur
    {
        Inconnu = -1,

        DematBanque = 0,

        DematFact = 1,

        DematOcr = 2
    }
}
