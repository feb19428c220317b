namespace VALVIDEX.Global.Metier.Contrats.GestionLicences
{
    /// <summary>
    /// Contrat métier de gestion des licences servi par le serveur VALVIDEX.
    /// </summary>
    public interface IGestionLicencesMetierProxyContrat : IGestionLicencesMetierContratBase
    {
    }
}
