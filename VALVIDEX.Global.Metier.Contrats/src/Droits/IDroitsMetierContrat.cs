namespace VALVIDEX.Global.Metier.Contrats.Droits
{
    /// <summary>
    /// Contrat métier Droits côté client (servi par le serveur VALVIDEX).
    /// </summary>
    public interface IDroitsMetierContrat : IDroitsMetierContratBase
    {
    }
}
