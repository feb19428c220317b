using System.Reflection;

namespace VALVIDEX.Framework.Data.Contrats
{
    /// <summary>
    /// Contrat de base d'un fournisseur de données.
    /// </summary>
    public interface IDataContratBase
    {
        /// <summary>
        /// Crée dans la base les objets manquants décrits par les scripts de l'assembly.
        /// </summary>
        /// <param name="pAssembly">Assembly contenant la ressource Sql.ListeScripts.xml et ses scripts.</param>
        /// <returns>Indique si l'initialisation s'est bien passée.</returns>
        bool InitialiserBaseDeDonneesAssembly(Assembly pAssembly);
    }
}
