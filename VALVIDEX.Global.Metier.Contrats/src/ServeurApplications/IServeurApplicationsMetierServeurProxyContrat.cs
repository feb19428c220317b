namespace VALVIDEX.Global.Metier.Contrats.ServeurApplications
{
    /// <summary>
    /// Contrat du serveur d'applications servi par le serveur VALVIDEX, avec l'envoi de flux par morceaux.
    /// </summary>
    public interface IServeurApplicationsMetierServeurProxyContrat : IServeurApplicationsMetierClientContrat, IServeurApplicationsMetierServeurProxyUpload
    {
    }
}
