namespace VALVIDEX.Global.Metier.Contrats.GestionLicences
{
    /// <summary>
    /// Contrat métier de gestion des licences côté client.
    /// </summary>
    public interface IGestionLicencesMetierContrat : IGestionLicencesMetierContratBase
    {
    }
}
