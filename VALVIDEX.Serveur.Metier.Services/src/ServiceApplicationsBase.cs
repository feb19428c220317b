/*
 * Implements the client application contract by forwarding every call, arguments and out
 * parameters unchanged, to one server proxy held in a single field. The proxy is created through
 * MetierFabrique on first use unless a derived class assigns one through the protected setter
 * first. No member catches exceptions, so any failure raised by the proxy reaches the caller as
 * is. No member checks or transforms its arguments or results.
 */
using System;
using System.Collections.Generic;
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
    /// The contract members are explicit interface implementations, so callers reach them only
    /// through an IServeurApplicationsMetierClientContrat reference. Derived classes inherit this
    /// forwarding and can swap the proxy used.
    /// </summary>
    public abstract class ServiceApplicationsBase : IServeurApplicationsMetierClientContrat
    {

        // Cache local pour le proxy.
        private IServeurApplicationsMetierServeurProxyContrat _serviceProxyApplications;

        /// <summary>
        /// Proxy d'accès au service des applications VALVIDEX.
        /// </summary>
        protected IServeurApplicationsMetierServeurProxyContrat ServiceProxyApplications
        {
            get
            {
                // Lazy creation: the factory is called only when no proxy is held. If the setter
                // stored null, the next read creates a fresh proxy instead of returning null.
                if (_serviceProxyApplications == null)
                {
                    _serviceProxyApplications = MetierFabrique.CreerContrat<IServeurApplicationsMetierServeurProxyContrat>();
                }
                return _serviceProxyApplications;
            }
            set
            {
                // Lets a derived class, such as ServiceApplications in its constructor, install
                // the proxy before any call. Because the getter only checks for null, an assigned
                // proxy is kept and the factory is not called.
                _serviceProxyApplications = value;
            }
        }

        /// <summary>
        /// Méthode de test de l'assembly d'implémentation du contrat.
        /// </summary>
        /// <returns>True si l'assembly d'implémentation correspond, False sinon.</returns>
        bool IMetierContratBase.TesterAssembly()
        {
            // Always reports a match, whatever assembly is loaded.
            return true;
        }

        MiseAJourCDPossibleValeur IServeurApplicationsMetierClientContrat.MiseAJourCDPossible(InfoCabinet pInfoCabinet, System.Version pVersionCD)
        {
            return ServiceProxyApplications.MiseAJourCDPossible(pInfoCabinet, pVersionCD);
        }

        EtatTestServeurDematValeur IServeurApplicationsMetierClientContrat.TesterServeurDemat(InfoCabinet pInfoCabinet, System.Version pVersionClient, out string pLienVersMiseAJour, out System.Version pVersionServeurDemat)
        {
            // Both out values come straight from the proxy call. This method neither reads them
            // nor sets defaults.
            return ServiceProxyApplications.TesterServeurDemat(pInfoCabinet, pVersionClient, out pLienVersMiseAJour, out pVersionServeurDemat);
        }

        bool IServeurApplicationsMetierClientContrat.RecupereChainesConnexion(InfoCabinet pInfoCabinet, out string pConnexionCommun, out string pConnexionDossiers, out string pConnexionB2B)
        {
            // The boolean result and the three connection strings are all produced by the proxy.
            return ServiceProxyApplications.RecupereChainesConnexion(pInfoCabinet, out pConnexionCommun, out pConnexionDossiers, out pConnexionB2B);
        }

        Dossier IServeurApplicationsMetierClientContrat.InitialiserDossier(InfoCabinet pInfoCabinet, ReferenceMetier pReference, string pNom, string pPrenom)
        {
            return ServiceProxyApplications.InitialiserDossier(pInfoCabinet, pReference, pNom, pPrenom);
        }

        System.Version IServeurApplicationsMetierClientContrat.RecupererVersionServeur(InfoCabinet pInfoCabinet, string pTypeService)
        {
            return ServiceProxyApplications.RecupererVersionServeur(pInfoCabinet, pTypeService);
        }

        bool IServeurApplicationsMetierClientContrat.InsererVersionServeur(InfoCabinet pInfoCabinet, VALVIDEXServeurType pTypeService, string pNomServeur, string pIpServeur, System.Version pVersion)
        {
            return ServiceProxyApplications.InsererVersionServeur(pInfoCabinet, pTypeService, pNomServeur, pIpServeur, pVersion);
        }

        List<VALVIDEXServeurVersion> IServeurApplicationsMetierClientContrat.LireVersions(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur)
        {
            return ServiceProxyApplications.LireVersions(pInfoCabinet, pUtilisateur);
        }

        bool IServeurApplicationsMetierClientContrat.SupprimerVersion(InfoCabinet pInfoCabinet, VALVIDEXServeurVersion pVersionASupprimer)
        {
            return ServiceProxyApplications.SupprimerVersion(pInfoCabinet, pVersionASupprimer);
        }

        InfoCabinet IServeurApplicationsMetierClientContrat.InitialiserInfoCabinet(InfoCabinet pInfoCabinet)
        {
            // Returns whatever the proxy returns, which may differ from the InfoCabinet that was
            // passed in.
            return ServiceProxyApplications.InitialiserInfoCabinet(pInfoCabinet);
        }
    }
}
