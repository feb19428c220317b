using System;
using System.Collections.Generic;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Contrats.ServeurApplications;
using VALVIDEX.Global.Metier.Contrats.Upload;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Serveur;

namespace ServeurVALVIDEX
{
    /// <summary>
    /// Serveur d'applications (IServeurApplicationsMetierServeurProxyContrat, avec EBICS) : tests de version,
    /// registre des versions des serveurs et réception des fichiers envoyés par morceaux.
    /// </summary>
    public class ServeurApplications : MarshalByRefObject, IServeurApplicationsMetierServeurProxyContratEBICS
    {
        bool IMetierContratBase.TesterAssembly()
        {
            return true;
        }

        /// <summary>
        /// Compare la version du poste à celle de ce serveur.
        /// </summary>
        EtatTestServeurDematValeur IServeurApplicationsMetierClientContrat.TesterServeurDemat(InfoCabinet pInfoCabinet, Version pVersionClient, out string pLienVersMiseAJour, out Version pVersionServeurDemat)
        {
            pLienVersMiseAJour = null;
            pVersionServeurDemat = Magasin.VersionServeurDemat;
            if (pVersionClient == null || pVersionServeurDemat == null)
                return EtatTestServeurDematValeur.Inconnu;
            int vComparaison = pVersionClient.CompareTo(pVersionServeurDemat);
            return vComparaison == 0 ? EtatTestServeurDematValeur.AJour : vComparaison < 0 ? EtatTestServeurDematValeur.PasAJour : EtatTestServeurDematValeur.TropAJour;
        }

        /// <summary>
        /// Une mise à jour des postes n'est possible qu'à la version du serveur : plus ancienne, le CD est trop ancien ;
        /// plus récente, le serveur doit être mis à jour avant.
        /// </summary>
        MiseAJourCDPossibleValeur IServeurApplicationsMetierClientContrat.MiseAJourCDPossible(InfoCabinet pInfoCabinet, Version pVersionCD)
        {
            Version vVersionServeur = Magasin.VersionServeurDemat;
            if (pVersionCD == null || vVersionServeur == null)
                return MiseAJourCDPossibleValeur.Inconnue;
            int vComparaison = pVersionCD.CompareTo(vVersionServeur);
            return vComparaison == 0 ? MiseAJourCDPossibleValeur.MiseAJourPossible : vComparaison < 0 ? MiseAJourCDPossibleValeur.MiseAJourImpossibleCDTropAncien : MiseAJourCDPossibleValeur.MiseAJourImpossibleMettreServeurAJourAvant;
        }

        List<VALVIDEXServeurVersion> IServeurApplicationsMetierClientContrat.LireVersions(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur)
        {
            lock (Magasin.Verrou)
            {
                return new List<VALVIDEXServeurVersion>(Magasin.Versions);
            }
        }

        bool IServeurApplicationsMetierClientContrat.SupprimerVersion(InfoCabinet pInfoCabinet, VALVIDEXServeurVersion pVersionASupprimer)
        {
            lock (Magasin.Verrou)
            {
                return Magasin.Versions.RemoveAll(v => v.TypeServeur == pVersionASupprimer.TypeServeur && v.NomServeur == pVersionASupprimer.NomServeur
                    && v.IpServeur == pVersionASupprimer.IpServeur && v.ServeurVersion == pVersionASupprimer.ServeurVersion) > 0;
            }
        }

        /// <summary>
        /// Reçoit un morceau de flux ; la clé rendue est celle du morceau suivant (UploadOutil côté serveur).
        /// </summary>
        string IServeurApplicationsMetierServeurProxyUpload.Upload(InfoCabinet pInfoCabinet, byte[] pbufferFlux, string pCleFlux, bool pFinFlux)
        {
            lock (UploadOutil.DictionnaireUpload)
            {
                return UploadOutil.AjouterFlux(pbufferFlux, pCleFlux, pFinFlux);
            }
        }

        #region Membres qu'aucun travail n'appelle

        bool IServeurApplicationsMetierClientContrat.RecupereChainesConnexion(InfoCabinet pInfoCabinet, out string pConnexionCommun, out string pConnexionDossiers, out string pConnexionB2B) { throw new NotSupportedException(); }
        Dossier IServeurApplicationsMetierClientContrat.InitialiserDossier(InfoCabinet pInfoCabinet, ReferenceMetier pReferenceMetier, string pNom, string pPrenom) { throw new NotSupportedException(); }
        Version IServeurApplicationsMetierClientContrat.RecupererVersionServeur(InfoCabinet pInfoCabinet, string pTypeService) { throw new NotSupportedException(); }
        bool IServeurApplicationsMetierClientContrat.InsererVersionServeur(InfoCabinet pInfoCabinet, VALVIDEXServeurType pTypeService, string pNomServeur, string pIpServeur, Version pVersion) { throw new NotSupportedException(); }
        InfoCabinet IServeurApplicationsMetierClientContrat.InitialiserInfoCabinet(InfoCabinet pInfoCabinet) { throw new NotSupportedException(); }
        bool IServeurApplicationsMetierContratEBICS.RecupererFichierEBICS(InfoCabinet pInfoCabinet, out RemotingStream pFlux, out string pNomFichier) { throw new NotSupportedException(); }
        bool IServeurApplicationsMetierContratEBICS.SupprimerFichierEBICS(InfoCabinet pInfoCabinet, string pNomFichier) { throw new NotSupportedException(); }

        #endregion
    }
}
