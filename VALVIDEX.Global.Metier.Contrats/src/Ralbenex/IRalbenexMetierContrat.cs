namespace VALVIDEX.Global.Metier.Contrats.Ralbenex
{
    /// <summary>
    /// Contrat métier Ralbenex côté client (servi par le serveur VALVIDEX).
    /// </summary>
    public interface IRalbenexMetierContrat : IRalbenexMetierContratBase
    {
    }
}
