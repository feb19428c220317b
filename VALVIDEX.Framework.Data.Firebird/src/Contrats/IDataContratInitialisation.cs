using VALVIDEX.Framework.Data.Modeles;

namespace VALVIDEX.Framework.Data.Contrats
{
    /// <summary>
    /// Contrat d'initialisation de la structure d'une base de données.
    /// </summary>
    public interface IDataContratInitialisation
    {
        /// <summary>
        /// Initialise la base de données à partir des scripts du fournisseur.
        /// </summary>
        /// <returns>Indique si l'initialisation s'est bien passée.</returns>
        bool InitialiserBaseDeDonnees();

        /// <summary>
        /// Initialise la base de données à partir des scripts de l'assembly du contrat.
        /// </summary>
        /// <param name="pContrat">Contrat dont l'assembly porte les scripts.</param>
        /// <param name="pTypeInitialisation">Type des objets à créer.</param>
        /// <returns>Indique si l'initialisation s'est bien passée.</returns>
        bool InitialiserBaseDeDonnees(IDataContratInitialisation pContrat, DataInitialisationValeur pTypeInitialisation);
    }
}
