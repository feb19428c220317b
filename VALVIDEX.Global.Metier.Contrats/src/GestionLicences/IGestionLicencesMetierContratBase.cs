using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.GestionLicences;
using System.Collections.Generic;

namespace VALVIDEX.Global.Metier.Contrats.GestionLicences
{
    /// <summary>
    /// Contrat parent des interfaces IGestionLicencesMetierContrat et IMetierContratBase.
    /// </summary>
    public interface IGestionLicencesMetierContratBase : IMetierContratBase
    {
        /// <summary>
        /// Permet de vérifier quel produit est a jour.
        /// </summary>
        /// <param name="pInfoCabinet">des Informations sur le cabinet.</param>
        /// <param name="pProduit">chemin de la DLL ou dossier à contrôler.</param>
        /// <returns>Renvoie si le produit est a jour.</returns>
        bool EstInstalle(InfoCabinet pInfoCabinet, ProduitValeur pProduit);

        /// <summary>
        /// Permet de vérifier quel produit est a jour.
        /// </summary>
        /// <param name="pInfoCabinet">des Informations sur le cabinet.</param>
        /// <param name="pListeProduits"> liste des produits a contrôler.</param>
        /// <param name="pVersionCabinet">Indique si il s'agit de la version cabinet ou service</param>
        void Installer(InfoCabinet pInfoCabinet, List<ProduitValeur> pListeProduits, bool pVersionCabinet);
    }
}
