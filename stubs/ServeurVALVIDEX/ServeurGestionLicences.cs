/*
 * Reports every product as not installed and refuses installation by throwing
 * InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Contrats.GestionLicences;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.GestionLicences;

namespace ServeurVALVIDEX
{
    /// <summary>
    /// Licences (IGestionLicencesMetierProxyContrat) : ce serveur de remplacement n'a aucune licence,
    /// il refuse tout produit et toute installation.
    /// </summary>
    public class ServeurGestionLicences : MarshalByRefObject, IGestionLicencesMetierProxyContrat
    {
        bool IMetierContratBase.TesterAssembly()
        {
            return true;
        }

        bool IGestionLicencesMetierContratBase.EstInstalle(InfoCabinet pInfoCabinet, ProduitValeur pProduit)
        {
            return false;
        }

        void IGestionLicencesMetierContratBase.Installer(InfoCabinet pInfoCabinet, List<ProduitValeur> pListeProduits, bool pVersionCabinet)
        {
            throw new InvalidOperationException("Aucune licence : l'installation des produits est refusée.");
        }
    }
}
