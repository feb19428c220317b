using System;
using System.Collections.Generic;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Supervision.Exceptions;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Droits;
using VALVIDEX.Global.Metier.Contrats.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Reference;


namespace VALVIDEX.Alnorio.Metier.Services
{
    /// <summary>
    /// Business-layer implementation of the Alnorio contract that passes almost every call to a
    /// proxy contract obtained from MetierFabrique. Deriving from MarshalByRefObject lets callers
    /// in another application domain reach an instance by reference rather than by a serialized
    /// copy.
    /// </summary>
    public class ServiceAlnorio : MarshalByRefObject, IAlnorioMetierContrat
    {

        #region Propriétés

        #region Propriétés : Services

        /// <summary>
        /// Backing field for ServiceMetierDroits, typed as the base contract; it stays null until
        /// the property is first read.
        /// </summary>
        private IDroitsMetierContratBase _serviceDroits;

        /// <summary>
        /// Lazily creates the rights contract through MetierFabrique on first access and reuses it
        /// afterwards, casting the stored base reference back to IDroitsMetierContrat on every
        /// read. No method of this class reads it.
        /// </summary>
        private IDroitsMetierContrat ServiceMetierDroits
        {
            get
            {
                if (_serviceDroits == null)
                {
                    _serviceDroits = MetierFabrique.CreerContrat<IDroitsMetierContrat>();
                }
                return (IDroitsMetierContrat)_serviceDroits;
            }
        }

        /// <summary>
        /// Backing field for ServiceProxyAlnorio, held as IMetierContratBase and cast back on each
        /// read.
        /// </summary>
        private IMetierContratBase _serviceProxyAlnorio;

        /// <summary>
        /// Lazily obtains the proxy contract on first use, so the factory runs at most once per
        /// instance when calls are sequential. Every forwarding method below goes through this
        /// property.
        /// </summary>
        private IAlnorioMetierProxyContrat ServiceProxyAlnorio
        {
            get
            {
                if (_serviceProxyAlnorio == null)
                {
                    _serviceProxyAlnorio = MetierFabrique.CreerContrat<IAlnorioMetierProxyContrat>();
                }
                return (IAlnorioMetierProxyContrat)_serviceProxyAlnorio;
            }
        }

        #endregion

        #endregion

        #region Méthodes

        /// <summary>
        /// Always returns true without touching the proxy, so it only shows that this type could be
        /// loaded and called.
        /// </summary>
        bool IMetierContratBase.TesterAssembly()
        {
            return true;
        }

        /// <summary>
        /// Explicit implementation, so it is reachable only through the interface; the proxy's
        /// boolean result is returned unchanged.
        /// </summary>
        bool IAlnorioMetierContratBase.Inserer(InfoCabinet pInfoCabinet, Dossier pDossier)
        {
            // The null check sits before the try, so this ArgumentNullException reaches the caller
            // as is and is not logged or wrapped.
            if (pDossier == null)
            {
                throw new ArgumentNullException("L'argument pDossier ne doit pas être null");
            }

            // Any exception from the proxy, including one from creating it on first access, is
            // logged with the dossier and rethrown as VALVIDEXMetierException, keeping the
            // original as the inner exception.
            try
            {
                return ServiceProxyAlnorio.Inserer(pInfoCabinet, pDossier);
            }
            catch (System.Exception ex)
            {
                // The dossier is passed as the single format argument, so the log shows its string
                // form.
                Loggers.Default.Error(ex, "ServiceAlnorio.Inserer({0})", pDossier);
                throw new VALVIDEXMetierException("ServiceAlnorio.Inserer", ex);
            }
        }

        bool IAlnorioMetierContratBase.Modifier(InfoCabinet pInfoCabinet, Dossier pDossier)
        {
            if (pDossier == null)
            {
                throw new ArgumentNullException("L'argument pDossier ne doit pas être null");
            }

            try
            {
                return ServiceProxyAlnorio.Modifier(pInfoCabinet, pDossier);
            }
            catch (System.Exception ex)
            {
                Loggers.Default.Error(ex, "ServiceAlnorio.Modifier({0})", pDossier);
                throw new VALVIDEXMetierException("ServiceAlnorio.Modifier", ex);
            }
        }

        /// <summary>
        /// The out parameter is filled by the proxy; if the proxy throws, the
        /// VALVIDEXMetierException replaces the result.
        /// </summary>
        bool IAlnorioMetierContratBase.RecupererAvecRefTechnique(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, out Dossier pReference)
        {
            try
            {
                return ServiceProxyAlnorio.RecupererAvecRefTechnique(pInfoCabinet, pReferenceTechnique, out pReference);
            }
            catch (System.Exception ex)
            {
                Loggers.Default.Error(ex, "ServiceAlnorio.RecupererAvecRefTechnique({0}, {1}, out Dossier)", pInfoCabinet, pReferenceTechnique);
                throw new VALVIDEXMetierException("ServiceAlnorio.RecupererAvecRefTechnique()", ex);
            }
        }

        bool IAlnorioMetierContratBase.RecupererAvecRefMetier(InfoCabinet pInfoCabinet, ReferenceMetier pReferenceMetier, out Dossier pReference)
        {
            try
            {
                return ServiceProxyAlnorio.RecupererAvecRefMetier(pInfoCabinet, pReferenceMetier, out pReference);
            }
            catch (System.Exception ex)
            {
                Loggers.Default.Error(ex, "ServiceAlnorio.RecupererAvecRefMetier({0}, {1}, out Dossier)", pInfoCabinet, pReferenceMetier);
                throw new VALVIDEXMetierException("ServiceAlnorio.RecupererAvecRefMetier()", ex);
            }
        }

        bool IAlnorioMetierContratBase.ReferenceExiste(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique)
        {
            try
            {
                return ServiceProxyAlnorio.ReferenceExiste(pInfoCabinet, pReferenceTechnique);
            }
            catch (System.Exception ex)
            {
                Loggers.Default.Error(ex, "ServiceAlnorio.ReferenceExiste({0})", pReferenceTechnique);
                throw new VALVIDEXMetierException("ServiceAlnorio.ReferenceExiste", ex);
            }
        }

        /// <summary>
        /// Returns the proxy's flag and list unchanged; RecupererCorrespondanceReferences below
        /// builds on the same proxy call.
        /// </summary>
        bool IAlnorioMetierContratBase.RecupererListeDesDossiers(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, out List<Dossier> pListeDossier)
        {
            try
            {
                return ServiceProxyAlnorio.RecupererListeDesDossiers(pInfoCabinet, pUtilisateur, out pListeDossier);
            }
            catch (System.Exception ex)
            {
                Loggers.Default.Error(ex, "ServiceAlnorio.RecupererListeDesDossiers({0}, out List<Dossier>)", pUtilisateur);
                throw new VALVIDEXMetierException("ServiceAlnorio.RecupererListeDesDossiers", ex);
            }
        }

        bool IAlnorioMetierContratBase.RecupererListeDesDossiersPourComExpertWeb(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, out List<Dossier> pListeDossier)
        {
            try
            {
                return ServiceProxyAlnorio.RecupererListeDesDossiersPourComExpertWeb(pInfoCabinet, pUtilisateur, out pListeDossier);
            }
            catch (System.Exception ex)
            {
                Loggers.Default.Error(ex, "ServiceAlnorio.RecupererListeDesDossiersPourComExpertWeb({0}, out List<Dossier>)", pUtilisateur);
                throw new VALVIDEXMetierException("ServiceAlnorio.RecupererListeDesDossiersPourComExpertWeb", ex);
            }
        }

        /// <summary>
        /// Only the cabinet information is passed on; the log entry carries no arguments.
        /// </summary>
        bool IAlnorioMetierContratBase.InitialiserBaseDeDonnees(InfoCabinet pInfoCabinet)
        {
            try
            {
                return ServiceProxyAlnorio.InitialiserBaseDeDonnees(pInfoCabinet);
            }
            catch (System.Exception ex)
            {
                Loggers.Default.Error(ex, "ServiceAlnorio.InitialiserBaseDeDonnees()");
                throw new VALVIDEXMetierException("ServiceAlnorio.InitialiserBaseDeDonnees", ex);
            }

        }

        /// <summary>
        /// Converts a business reference to a technical one by asking the proxy; the reverse lookup
        /// follows in GetReferenceMetier.
        /// </summary>
        ReferenceTechnique IAlnorioMetierContratBase.GetReferenceTechnique(InfoCabinet pInfoCabinet, ReferenceMetier pReferenceMetier)
        {
            try
            {
                return ServiceProxyAlnorio.GetReferenceTechnique(pInfoCabinet, pReferenceMetier);
            }
            catch (System.Exception ex)
            {
                Loggers.Default.Error(ex, "ServiceAlnorio.GetReferenceTechnique({0})", pReferenceMetier);
                throw new VALVIDEXMetierException("ServiceAlnorio.GetReferenceTechnique", ex);
            }
        }

        ReferenceMetier IAlnorioMetierContratBase.GetReferenceMetier(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique)
        {
            try
            {
                return ServiceProxyAlnorio.GetReferenceMetier(pInfoCabinet, pReferenceTechnique);
            }
            catch (System.Exception ex)
            {
                Loggers.Default.Error(ex, "ServiceAlnorio.GetReferenceMetier({0})", pReferenceTechnique);
                throw new VALVIDEXMetierException("ServiceAlnorio.GetReferenceMetier", ex);
            }
        }

        /// <summary>
        /// Unlike the methods above, this one has no try/catch, so proxy exceptions reach the
        /// caller unlogged and unwrapped. The out flag comes straight from the proxy.
        /// </summary>
        bool IAlnorioMetierContratBase.RenommerReferenceMetier(InfoCabinet pInfoCabinet, ReferenceMetier pAncienneRefMetier, ReferenceMetier pNouvelleRefMetier, out bool pNouvelleRefExiste)
        {
            return ServiceProxyAlnorio.RenommerReferenceMetier(pInfoCabinet, pAncienneRefMetier, pNouvelleRefMetier, out pNouvelleRefExiste);
        }

        /// <summary>
        /// Also forwarded without logging or wrapping, and returns nothing to report success.
        /// </summary>
        void IAlnorioMetierContratBase.InitialiserDonneesAlnorio(InfoCabinet pInfoCabinet)
        {
            ServiceProxyAlnorio.InitialiserDonneesAlnorio(pInfoCabinet);
        }

        /// <summary>
        /// Builds a map from each dossier's technical reference to its business reference, using
        /// the same list the proxy returns for RecupererListeDesDossiers.
        /// </summary>
        bool IAlnorioMetierContrat.RecupererCorrespondanceReferences(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, out Dictionary<ReferenceTechnique, ReferenceMetier> pDicoReference)
        {
            // Stays false only until the loop finishes; on any failure the method throws instead
            // of returning it.
            bool Resultat = false;
            pDicoReference = null;
            List<Dossier> listeDossiers = null;

            try
            {
                // The dictionary is created inside the try, so if the proxy call throws, the out
                // parameter stays null and the caller gets a VALVIDEXMetierException instead of a
                // partial map.
                pDicoReference = new Dictionary<ReferenceTechnique, ReferenceMetier>();

                // The proxy's boolean return is not checked here; only its list is used.
                this.ServiceProxyAlnorio.RecupererListeDesDossiers(pInfoCabinet, pUtilisateur, out listeDossiers);
                // If the proxy hands back a null list, the foreach throws NullReferenceException,
                // which the catch below wraps like any other failure.
                foreach (Dossier dossier in listeDossiers)
                {
                    // Dictionary.Add throws ArgumentException when two dossiers share a technical
                    // reference, for example two dossiers both with reference T1, so duplicates
                    // end in a VALVIDEXMetierException rather than one value overwriting another.
                    pDicoReference.Add(dossier.ReferenceTechnique, dossier.ReferenceMetier);
                }

                // Reached only after every dossier has been added, so true means the map is
                // complete; an empty list still gives true with an empty map.
                Resultat = true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ServiceAlnorio.RecupererCorrespondanceReferences(Utilisateur, out pDicoReference)");
                throw new VALVIDEXMetierException("ServiceAlnorio.RecupererCorrespondanceReferences", ex);
            }
            // Returns true whenever no exception occurred, whatever the proxy reported.
            return Resultat;
        }
        #endregion
    }
}
