namespace VALVIDEX.Global.Metier.Contrats.Demat
{
    /// <summary>
    /// Contrat métier Demat côté client.
    /// </summary>
    public interface IDematMetierContrat : IDematMetierContratBase
    {
    }
}
