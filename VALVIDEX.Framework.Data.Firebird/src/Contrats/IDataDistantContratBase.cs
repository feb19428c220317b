namespace VALVIDEX.Framework.Data.Contrats
{
    /// <summary>
    /// Contrat d'un fournisseur de données distant, dont chaque opération reçoit le paramètre de connexion.
    /// </summary>
    public interface IDataDistantContratBase
    {
    }
}
