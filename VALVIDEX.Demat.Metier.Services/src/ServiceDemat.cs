using System;
using System.Collections.Generic;
using VALVIDEX.Framework.Supervision.Exceptions;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Demat;
using VALVIDEX.Global.Metier.Contrats.GestionLicences;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Demat;
using VALVIDEX.Global.Metier.Modeles.Ged;
using static VALVIDEX.Global.Metier.Modeles.Workflow.WFDocument;
using System.Security.Principal;

namespace VALVIDEX.Demat.Metier.Services
{
    /// <summary>
    /// ServiceDemat implémente l'interface des fonctionnalités de Service dématérialisation.
    /// </summary>
    public class ServiceDemat : MarshalByRefObject, IDematMetierContrat
    {
        /// <summary>
        /// Référence sur le service des licences.
        /// </summary>
        IGestionLicencesMetierContrat _serviceLicences;

        private IGestionLicencesMetierContrat ServiceLicences
        {
            get
            {
                // The licence contract is created on first access only and kept for the life of
                // this instance, the same way as the proxy below.
                if (_serviceLicences == null)
                {
                    _serviceLicences = MetierFabrique.CreerContrat<IGestionLicencesMetierContrat>();
                }
                return _serviceLicences;
            }
        }

        /// <summary>
        /// Référence sur le service proxy Demat.
        /// </summary>
        IMetierContratBase _serviceProxyDemat;

        /// <summary>
        /// The backing field is typed as the base contract, so this cast restores the proxy
        /// contract. The object comes from
        /// MetierFabrique.CreerContrat&lt;IDematMetierProxyContrat&gt;, so the cast matches what
        /// was stored.
        /// </summary>
        private IDematMetierProxyContrat ServiceProxyDemat
        {
            get
            {
                // The proxy is created on first use and then reused for the life of this instance.
                // Every method below goes through this getter, so none of them touches the field
                // directly.
                if (_serviceProxyDemat == null)
                {
                    _serviceProxyDemat = MetierFabrique.CreerContrat<IDematMetierProxyContrat>();
                }
                return (IDematMetierProxyContrat)_serviceProxyDemat;
            }
        }

        /// <summary>
        /// Pour tester si l'assembly est correcte par rapport au Launcher.
        /// </summary>
        /// <returns>Retourne True si l'instanciation est correcte.</returns>
        bool IMetierContratBase.TesterAssembly()
        {
            // Always true. Reaching this line shows that the assembly loaded and that the contract
            // could be instantiated.
            return true;
        }

        #region IDematMetierContrat Members

        /// <summary>
        /// Insérer ou modifier un paramétrage de la dématérialisation dans la base.
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet (Base de données, Agence et Plateforme) ciblé.</param>
        /// <param name="pReferenceTechnique">La référence technique cible.</param>
        /// <param name="pParametrageDocument">Les informations de paramétrage.</param>
        void IDematMetierContratBase.InsererModifierParametrage(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, ParametrageDocument pParametrageDocument)
        {
            // Every member follows the same pattern: delegate to the proxy, and on any exception
            // log it with its arguments and rethrow it wrapped. The original exception stays as
            // the inner exception, so callers only ever receive a VALVIDEXMetierException.
            try
            {
                ((IDematMetierContratBase)ServiceProxyDemat).InsererModifierParametrage(pInfoCabinet, pReferenceTechnique, pParametrageDocument);
            }
            catch (Exception ex)
            {
                // The arguments are formatted into the log through their ToString, so the log
                // shows whatever those types render.
                Loggers.Default.Error(ex, "ServiceDemat.InsererModifierParametrage({0}, {1}, {2})", pInfoCabinet, pReferenceTechnique, pParametrageDocument);
                // The first argument names the failing operation. It must stay in step with the
                // method name so that logs and exceptions can be matched.
                throw new VALVIDEXMetierException("ServiceDemat.InsererModifierParametrage", ex);
            }
        }

        /// <summary>
        /// Récupérer les informations de paramétrage de la dématérialisation pour une référence technique et une nature.
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet (Base de données, Agence et Plateforme) ciblé.</param>
        /// <param name="pReferenceTechnique">La référence technique cible.</param>
        /// <param name="pNature">La nature du document cible.</param>
        /// <returns>Retourne un paramétrage du document ciblé.</returns>
        ParametrageDocument IDematMetierContratBase.RecupererParametrage(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, NatureDocumentGedValeur pNature)
        {
            // The result comes back from the proxy unchanged. A null or default value is passed
            // through as is.
            try
            {
                return ((IDematMetierContratBase)ServiceProxyDemat).RecupererParametrage(pInfoCabinet, pReferenceTechnique, pNature);
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ServiceDemat.RecupererParametrage({0}, {1}, {2})", pInfoCabinet, pReferenceTechnique, pNature);
                throw new VALVIDEXMetierException("ServiceDemat.RecupererParametrage", ex);
            }
        }

        /// <summary>
        /// Récupérer les informations de paramétrage de la dématérialisation pour une référence technique.
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet (Base de données, Agence et Plateforme) ciblé.</param>
        /// <param name="pReferenceTechnique">La référence technique cible.</param>
        /// <returns>Retourne une liste de paramétrage.</returns>
        List<ParametrageDocument> IDematMetierContratBase.RecupererListeParametrages(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique)
        {
            try
            {
                // The list is handed back as the proxy built it. This layer does no filtering or
                // copying.
                return ((IDematMetierContratBase)ServiceProxyDemat).RecupererListeParametrages(pInfoCabinet, pReferenceTechnique);
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ServiceDemat.RecupererListeParametrages({0}, {1})", pInfoCabinet, pReferenceTechnique);
                throw new VALVIDEXMetierException("ServiceDemat.RecupererListeParametrages", ex);
            }
        }

        /// <summary>
        /// Insérer ou modifier un paramétrage de la référence de la dématérialisation dans la base.
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet (Base de données, Agence et Plateforme) ciblé.</param>
        /// <param name="pParametrageReference">Les informations de paramétrage.</param>
        /// <returns>Retourne true si insertion sinon false..</returns>
        bool IDematMetierContratBase.InsererModifierParametrageReference(InfoCabinet pInfoCabinet, ParametrageReference pParametrageReference)
        {
            try
            {
                // The boolean comes straight from the proxy. Its meaning, insert versus update,
                // follows the contract's documentation.
                return ((IDematMetierContratBase)ServiceProxyDemat).InsererModifierParametrageReference(pInfoCabinet, pParametrageReference);
            }
            catch (Exception ex)
            {
                // Only the cabinet is formatted into the message. The reference settings object is
                // written into the text by name, not by value.
                Loggers.Default.Error(ex, "ServiceDemat.InsererModifierParametrageReference({0}, pParametrageReference)", pInfoCabinet);
                throw new VALVIDEXMetierException("ServiceDemat.InsererModifierParametrageReference", ex);
            }
        }

        /// <summary>
        /// Récupérer les informations de paramétrage de la dématérialisation de la référence.
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet (Base de données, Agence et Plateforme) ciblé.</param>
        /// <param name="pReferenceTechnique">La référence technique cible.</param>
        /// <returns>Retourne un paramétrage du document ciblé.</returns>
        ParametrageReference IDematMetierContratBase.RecupererParametrageReference(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique)
        {
            try
            {
                return ((IDematMetierContratBase)ServiceProxyDemat).RecupererParametrageReference(pInfoCabinet, pReferenceTechnique);
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ServiceDemat.RecupererParametrageReference({0}, {1})", pInfoCabinet, pReferenceTechnique);
                throw new VALVIDEXMetierException("ServiceDemat.RecupererParametrageReference", ex);
            }
        }

        /// <summary>
        /// Récupérer un statut du document pour une référence technique et une nature.
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet (Base de données, Agence et Plateforme) ciblé.</param>
        /// <param name="pReferenceTechnique">La référence technique cible.</param>
        /// <param name="pNature">La nature du document cible.</param>
        /// <returns>Retourne le statut du document.</returns>
        StatutValeur IDematMetierContratBase.RecupererStatut(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, NatureDocumentGedValeur pNature)
        {
            try
            {
                // The status value is passed through without translation.
                return ((IDematMetierContratBase)ServiceProxyDemat).RecupererStatut(pInfoCabinet, pReferenceTechnique, pNature);
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ServiceDemat.RecupererStatut({0}, {1}, {2})", pInfoCabinet, pReferenceTechnique, pNature);
                throw new VALVIDEXMetierException("ServiceDemat.RecupererStatut", ex);
            }
        }

        /// <summary>
        /// Récupérer la liste des écritures extraites par l'OCR pour une référence technique et un document.
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet (Base de données, Agence et Plateforme) ciblé.</param>
        /// <param name="pReferenceTechnique">La référence technique cible.</param>
        /// <param name="pIdDocument">l'id du document.</param>
        /// <returns>Retourne la liste des écritures du relevé.</returns>
        ResultatLectureReleve IDematMetierContratBase.RecupererListeEcritures(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument)
        {
            try
            {
                // The document id is passed as received. This layer applies no check for null or
                // empty values.
                return ((IDematMetierContratBase)ServiceProxyDemat).RecupererListeEcritures(pInfoCabinet, pReferenceTechnique, pIdDocument);
            }
            catch (Exception ex)
            {
                // The text is built from the arguments given here. The cabinet does not appear
                // among them.
                Loggers.Default.Error(ex, "ServiceDemat.RecupererListeEcritures({0}, {1})", pReferenceTechnique, pIdDocument);
                throw new VALVIDEXMetierException("ServiceDemat.RecupererListeEcritures", ex);
            }
        }

        /// <summary>
        /// Supprimer les écritures extraites par l'OCR pour une référence technique.
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet (Base de données, Agence et Plateforme) ciblé.</param>
        /// <param name="pReferenceTechnique">La référence technique cible.</param>
        void IDematMetierContratBase.SupprimerEcrituresRelevesValides(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique)
        {
            try
            {
                ((IDematMetierContratBase)ServiceProxyDemat).SupprimerEcrituresRelevesValides(pInfoCabinet, pReferenceTechnique);
            }
            catch (Exception ex)
            {
                // The message is formatted with the reference only.
                Loggers.Default.Error(ex, "ServiceDemat.SupprimerEcrituresRelevesValides({0})", pReferenceTechnique);
                throw new VALVIDEXMetierException("ServiceDemat.SupprimerEcrituresRelevesValides", ex);
            }
        }


        /// <summary>
        /// Saves the period dates and other extra information for one bank statement document,
        /// delegating to the proxy. The boolean is the proxy's own result.
        /// </summary>
        bool IDematMetierContratBase.InsererModifierInfosReleve_DatesPeriode(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDoucment, InformationsComplementairesReleve pInfos)
        {
            try
            {
                // The parameter name is kept as it stands because it belongs to the contract's
                // signature.
                return ((IDematMetierContratBase)ServiceProxyDemat).InsererModifierInfosReleve_DatesPeriode(pInfoCabinet, pReferenceTechnique, pIdDoucment, pInfos);
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ServiceDemat.InsererModifierInfosReleve_DatesPeriode({0}, {1}, InformationsComplementairesReleve)", pReferenceTechnique, pIdDoucment);
                throw new VALVIDEXMetierException("ServiceDemat.InsererModifierInfosReleve_DatesPeriode", ex);
            }
        }


        /// <summary>
        /// Inserts or updates a B2B profile, identified by id, name, user and issuer, through the
        /// proxy.
        /// </summary>
        bool IDematMetierContratBase.InsererModifierProfilB2B(InfoCabinet pInfoCabinet, int pIdProfil, string pNomProfil, int pIdUtilisateur, string pEmetteur)
        {
            try
            {
                // The profile fields are passed through unchanged. Any rule on ids or names is
                // applied beyond this layer.
                return ((IDematMetierContratBase)ServiceProxyDemat).InsererModifierProfilB2B(pInfoCabinet, pIdProfil, pNomProfil, pIdUtilisateur, pEmetteur);
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ServiceDemat.InsererModifierProfilB2B({0}, {1}, InformationsComplementairesReleve)", pIdProfil, pNomProfil);
                throw new VALVIDEXMetierException("ServiceDemat.InsererModifierProfilB2B", ex);
            }
        }


        /// <summary>
        /// Fills the out list with the cabinet's B2B profiles from the proxy.
        /// </summary>
        void IDematMetierContratBase.RecupererProfilB2B(InfoCabinet pInfoCabinet, out List<ProfilB2B> pListeProfilB2b)
        {
            // If the proxy throws, the exception is wrapped and rethrown, so the caller never
            // observes the out value.
            try
            {
                ((IDematMetierContratBase)ServiceProxyDemat).RecupererProfilB2B(pInfoCabinet, out pListeProfilB2b);
            }
            catch (Exception ex)
            {
                // The message has no arguments. The cabinet is not recorded for this operation.
                Loggers.Default.Error(ex, "ServiceDemat.RecupererProfilB2B()");
                throw new VALVIDEXMetierException("ServiceDemat.RecupererProfilB2B", ex);
            }
        }


        /// <summary>
        /// Fills the out dictionary with B2B profile information keyed by string, as returned by
        /// the proxy.
        /// </summary>
        void IDematMetierContratBase.RecupererListeInfosProfilB2B(InfoCabinet pInfoCabinet, out Dictionary<string, int> pListeProfilB2b)
        {
            try
            {
                ((IDematMetierContratBase)ServiceProxyDemat).RecupererListeInfosProfilB2B(pInfoCabinet, out pListeProfilB2b);
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ServiceDemat.RecupererListeInfosProfilB2B()");
                throw new VALVIDEXMetierException("ServiceDemat.RecupererListeInfosProfilB2B", ex);
            }
        }


        /// <summary>
        /// Returns the type of the given B2B profile as an integer code, taken from the proxy
        /// unchanged.
        /// </summary>
        int IDematMetierContratBase.RecupererTypeProfilB2B(InfoCabinet pInfoCabinet, int pIDProfil)
        {
            try
            {
                return ((IDematMetierContratBase)ServiceProxyDemat).RecupererTypeProfilB2B(pInfoCabinet, pIDProfil);
            }
            catch (Exception ex)
            {
                // The profile id is not recorded here. Only the exception itself identifies the
                // failing call.
                Loggers.Default.Error(ex, "ServiceDemat.RecupererTypeProfilB2B()");
                throw new VALVIDEXMetierException("ServiceDemat.RecupererTypeProfilB2B", ex);
            }
        }

        /// <summary>
        /// Fills the out dictionary with usage statistics, each key mapped to a list of integers,
        /// as the proxy provides them.
        /// </summary>
        void IDematMetierContratBase.RecupererStatsDemat(InfoCabinet pInfoCabinet, out Dictionary<string, List<int>> plistStatDemat)
        {
            // On failure no partial statistics reach the caller, because the exception is always
            // rethrown.
            try
            {
                ((IDematMetierContratBase)ServiceProxyDemat).RecupererStatsDemat(pInfoCabinet, out plistStatDemat);
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ServiceDemat.RecupererStatsDemat()");
                throw new VALVIDEXMetierException("ServiceDemat.RecupererStatsDemat", ex);
            }
        }
        #endregion
    }
}
