namespace VALVIDEX.Global.Metier.Contrats.JeDeclare
{
    /// <summary>
    /// Contrat métier JeDeclare côté client.
    /// </summary>
    public interface IJeDeclareMetierContrat : IJeDeclareMetierContratBase
    {
    }
}
