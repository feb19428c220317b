namespace VALVIDEX.Global.Metier.Contrats.Droits
{
    /// <summary>
    /// Contrat métier Droits servi par le serveur VALVIDEX.
    /// </summary>
    public interface IDroitsMetierProxyContrat : IDroitsMetierContratBase
    {
    }
}
