namespace VALVIDEX.Global.Metier.Contrats.ServeurApplications
{
    /// <summary>
    /// Contrat métier du serveur d'applications côté client.
    /// </summary>
    public interface IServeurApplicationsMetierContrat : IServeurApplicationsMetierClientContrat
    {
    }
}
