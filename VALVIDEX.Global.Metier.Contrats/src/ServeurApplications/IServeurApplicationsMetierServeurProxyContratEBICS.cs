namespace VALVIDEX.Global.Metier.Contrats.ServeurApplications
{
    /// <summary>
    /// Contrat du serveur d'applications EBICS servi par le serveur VALVIDEX.
    /// </summary>
    public interface IServeurApplicationsMetierServeurProxyContratEBICS : IServeurApplicationsMetierServeurProxyContrat, IServeurApplicationsMetierContratEBICS
    {
    }
}
