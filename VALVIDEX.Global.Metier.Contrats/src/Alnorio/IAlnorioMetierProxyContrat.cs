namespace VALVIDEX.Global.Metier.Contrats.Alnorio
{
    /// <summary>
    /// Contrat métier Alnorio servi par le serveur VALVIDEX.
    /// </summary>
    public interface IAlnorioMetierProxyContrat : IAlnorioMetierContratBase
    {
    }
}
