namespace VALVIDEX.Global.Metier.Contrats.GestionTiers
{
    /// <summary>
    /// Contrat métier de gestion des tiers côté client (servi par le serveur VALVIDEX).
    /// </summary>
    public interface IGestionTiersMetierContrat : IGestionTiersMetierContratBase
    {
    }
}
