using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Contrats.ServeurApplications;
using VALVIDEX.Global.Metier.Modeles.Serveur;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Framework.Commun.Modeles;

namespace VALVIDEX.Serveur.Metier.Services
{
    /// <summary>
    /// Service de gestion des applications VALVIDEX.
    /// </summary>
    public class ServiceApplications : ServiceApplicationsBase, IServeurApplicationsMetierContrat
    {

        #region Constructeur

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public ServiceApplications()
        {
            // The base getter would create the same proxy lazily on first use; assigning it here
            // makes the factory call happen at construction, so a missing implementation fails
            // when the service is built rather than on the first request.
            base.ServiceProxyApplications = MetierFabrique.CreerContrat<IServeurApplicationsMetierServeurProxyContrat>();
        }

        #endregion //Constructeur

        #region IMetierContratBase Membres

        /// <summary>
        /// Méthode de test de l'assembly d'implémentation du contrat.
        /// </summary>
        /// <returns>True si l'assembly d'implémentation correspond, False sinon.</returns>
        bool IMetierContratBase.TesterAssembly()
        {
            // Always true: this class is itself the implementation, so there is nothing to check
            // at run time.
            return true;
        }

        #endregion //IMetierContratBase Membres

    }
}
