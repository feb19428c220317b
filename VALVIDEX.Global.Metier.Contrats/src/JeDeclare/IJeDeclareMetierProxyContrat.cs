namespace VALVIDEX.Global.Metier.Contrats.JeDeclare
{
    /// <summary>
    /// Contrat métier JeDeclare servi par le serveur VALVIDEX.
    /// </summary>
    public interface IJeDeclareMetierProxyContrat : IJeDeclareMetierContratBase
    {
    }
}
