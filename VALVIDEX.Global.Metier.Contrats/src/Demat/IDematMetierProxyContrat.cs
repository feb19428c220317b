namespace VALVIDEX.Global.Metier.Contrats.Demat
{
    /// <summary>
    /// Contrat métier Demat servi par le serveur VALVIDEX.
    /// </summary>
    public interface IDematMetierProxyContrat : IDematMetierContratBase
    {
    }
}
