using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Modeles.GestionLicences;
using System.Collections.Generic;

namespace VALVIDEX.Global.Metier.Contrats.GestionLicences
{
    /// <summary>
    /// Contrat parent des interfaces coté serveur IGestionLicencesMetierServeurContrat et IMetierContratBase.
    /// </summary>
    public interface IGestionLicencesMetierServeurContratBase : IMetierContratBase 
    {
        /// <summary>
        /// Permet de vérifier quel produit est a jour.
        /// </summary>
        /// <param name="pProduit">Le produit a contrôler</param>
        /// <returns>Renvoie si le produit est a jour</returns>
        bool EstInstalle(ProduitValeur pProduit);

        /// <summary>
        /// Permet de vérifier quel produit est a jour.
        /// </summary>
        /// <param name="pListeProduits">Le liste des produits à contrôler</param>
        /// <param name="pVersionCabinet">Indique si il s'agit de la version cabinet ou service</param>
        void Installer(List<ProduitValeur> pListeProduits, bool pVersionCabinet);
    }
}
