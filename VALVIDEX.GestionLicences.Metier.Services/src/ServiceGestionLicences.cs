/*
 * Forwards licence queries and installs to a back-end proxy that is created on first use and then
 * reused by every call. Both licence methods run the call inside a try block, log any exception
 * with the arguments passed, and rethrow it wrapped in a VALVIDEXMetierException that keeps the
 * original as inner exception. As a MarshalByRefObject, calls from another application domain
 * reach this instance by reference.
 */
using System;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Supervision.Exceptions;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.GestionLicences;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.GestionLicences;
using System.Collections.Generic;

namespace VALVIDEX.GestionLicences.Metier.Services
{
    #region Classe

    /// <summary>
    /// Business-layer front for licence management: every call is forwarded to a back-end proxy,
    /// and any failure is logged then rethrown wrapped in a VALVIDEXMetierException.
    /// </summary>
    public class ServiceGestionLicences : MarshalByRefObject, IGestionLicencesMetierContrat
    {
        /// <summary>
        /// Held as the base contract and cast to the proxy contract in the property below; stays
        /// null until first access.
        /// </summary>
        private IMetierContratBase _serviceProxyGestionLicences;

        #region Proprietes

        private IGestionLicencesMetierProxyContrat ServiceProxyGestionLicences
        {
            get
            {
                // A factory failure here surfaces inside the callers' try blocks, so it is logged
                // and wrapped like any proxy error.
                if (_serviceProxyGestionLicences == null)
                {
                    // Construction du service proxy
                    _serviceProxyGestionLicences = MetierFabrique.CreerContrat<IGestionLicencesMetierProxyContrat>();
                }

                // The cast holds because the field is only assigned from CreerContrat for this
                // same contract type.
                return (IGestionLicencesMetierProxyContrat)_serviceProxyGestionLicences;
            }
        }

        #endregion

        #region Methodes

        #region IMetierContratBase Membres

        bool IMetierContratBase.TesterAssembly()
        {
            // Answers without touching the proxy, so it never triggers proxy creation.
            return true;
        }

        #endregion

        #region IGestionLicencesMetierContratBase Membres

        bool IGestionLicencesMetierContratBase.EstInstalle(InfoCabinet pInfoCabinet, ProduitValeur pProduit)
        {
            try
            {
                return ((IGestionLicencesMetierContratBase)ServiceProxyGestionLicences).EstInstalle(pInfoCabinet, pProduit);
            }
            catch (Exception ex)
            {
                // Only the product goes into the message; the cabinet info is not logged.
                Loggers.Default.Error(ex, "IGestionLicencesMetierContrat.EstInstalle({0})", pProduit);

                // Callers see one exception type whatever failed, with the cause in
                // InnerException.
                throw new VALVIDEXMetierException("IGestionLicencesMetierContrat.EstInstalle", ex);
            }
        }

        void IGestionLicencesMetierContratBase.Installer(InfoCabinet pInfoCabinet, List<ProduitValeur> pListeProduits, bool pVersionCabinet)
        {
            try
            {
                ((IGestionLicencesMetierContratBase)ServiceProxyGestionLicences).Installer(pInfoCabinet, pListeProduits, pVersionCabinet);
            }
            catch (Exception ex)
            {
                // Logs the product list and flag; the cabinet info is again left out.
                Loggers.Default.Error(ex, "IGestionLicencesMetierContrat.Installer({0}, {1})", pListeProduits, pVersionCabinet);

                throw new VALVIDEXMetierException("IGestionLicencesMetierContrat.Installer", ex);
            }
        }

        #endregion

        #endregion
    }

    #endregion
}
