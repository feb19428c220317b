using System;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.ServeurApplications;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Framework.Supervision.Diagnostics;

namespace VALVIDEX.Serveur.Metier.Services
{
    public class ServiceApplicationsEbics : ServiceApplicationsBase, IServeurApplicationsMetierContratEBICS, IServeurApplicationsMetierContrat
    {
        #region Déclarations

        // Cache local pour le proxy.
        private IMetierContratBase _serviceProxyApplicationsEbics;
        /// <summary>
        /// Kept separate from the base proxy because the EBICS contract is a distinct interface
        /// created through its own factory call.
        /// </summary>
        public IServeurApplicationsMetierServeurProxyContratEBICS ServiceProxyApplicationsEbics
        {
            get
            {
                // Created on first access and cached; there is no setter, so it cannot be replaced
                // from outside.
                if (_serviceProxyApplicationsEbics == null)
                {
                    _serviceProxyApplicationsEbics = MetierFabrique.CreerContrat<IServeurApplicationsMetierServeurProxyContratEBICS>();
                }
                // The field is typed to the base contract, so the cast holds only because the
                // factory call above is the sole assignment.
                return (IServeurApplicationsMetierServeurProxyContratEBICS)_serviceProxyApplicationsEbics;
            }
        }

        #endregion //Déclarations

        #region Constructeur

        /// <summary>
        /// The base constructor creates nothing; its proxy stays null until first use.
        /// </summary>
        public ServiceApplicationsEbics() : base() { }


        #endregion Constructeur

        #region IMetierContratBase Membres

        /// <summary>
        /// Méthode de test de l'assembly d'implémentation du contrat.
        /// </summary>
        /// <returns>True si l'assembly d'implémentation correspond, False sinon.</returns>
        bool IMetierContratBase.TesterAssembly()
        {
            return true;
        }

        #endregion //IMetierContratBase Membres

        #region Méthodes publiques

        /// <summary>
        /// Permet de récupérer le fichier Zip des fichier EBICS.
        /// </summary>
        /// <param name="pFlux">Le flux du fichier créé.</param>
        /// <param name="pNomFichier">Nom du fichier Zip créé.</param>
        /// <returns>True si tout c'est déroulé correctement, false sinon.</returns>
        bool IServeurApplicationsMetierContratEBICS.RecupererFichierEBICS(InfoCabinet pInfoCabinet, out RemotingStream pFlux, out string pNomFichier)
        {
            bool lRes = false;

            try
            {
                // Both out parameters are assigned by this call; an exception leaves this method
                // before the return, so nothing reads them unassigned.
                lRes = ServiceProxyApplicationsEbics.RecupererFichierEBICS(pInfoCabinet,out pFlux, out pNomFichier);

            }
            catch (Exception ex)
            {
                // The error is logged with the method signature as context and then rethrown, so
                // the false default is never returned for a failure.
                Loggers.Default.Error(ex, "ServiceApplicationsEbics.RecupererFichierEBICS(out RemotingStream, out string)");
                throw;
            }

            return lRes;
        }

        /// <summary>
        /// Méthode qui permet de supprimer le fichier Zip.
        /// </summary>
        /// <param name="pNomFichier">Nom du fichier Zip à supprimer.</param>
        /// <returns>True si tout c'est déroulé correctement, false sinon.</returns>
        bool IServeurApplicationsMetierContratEBICS.SupprimerFichierEBICS(InfoCabinet pInfoCabinet,string pNomFichier)
        {
            bool lRes = false;

            try
            {
                lRes = this.ServiceProxyApplicationsEbics.SupprimerFichierEBICS(pInfoCabinet, pNomFichier);
            }
            catch ( Exception ex)
            {
                // The file name goes into the log message so a failed deletion can be traced; the
                // rethrow keeps the original stack trace.
                Loggers.Default.Error(ex, "ServiceApplicationsEbics.SupprimerFichierEBICS({0})", pNomFichier);
                throw;
            }

            return lRes;
        }
        #endregion

    }
}
