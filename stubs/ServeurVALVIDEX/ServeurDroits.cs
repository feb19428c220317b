/*
 * Keeps users and their rights in the shared in-memory Magasin store: each contract member takes
 * Magasin.Verrou, finds a FicheUtilisateur by identifier or by login compared without case, then
 * reads or changes it. A password is kept only as Magasin.Empreinte of a random per-user salt and
 * the password, so Authentifier recomputes that hash to check it, and every password change draws
 * a fresh salt. Deleting a user only stamps DateDeSuppression, which authentication, access checks
 * and the lists then filter on. The members in the closing region throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Contrats.Droits;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace ServeurVALVIDEX
{
    /// <summary>
    /// Utilisateurs et droits (IDroitsMetierContrat, IDroitsMetierProxyContrat) : mots de passe conservés en empreinte
    /// salée, utilisateurs internes (accès à tous les dossiers) et externes (accès à leurs dossiers), suppression logique.
    /// </summary>
    public class ServeurDroits : MarshalByRefObject, IDroitsMetierContrat, IDroitsMetierProxyContrat
    {
        internal static FicheUtilisateur Trouver(int pIdentifiant)
        {
            return Magasin.Utilisateurs.FirstOrDefault(f => f.Utilisateur.Identifiant == pIdentifiant);
        }

        private static FicheUtilisateur Trouver(string pLogin)
        {
            return Magasin.Utilisateurs.FirstOrDefault(f => string.Equals(f.Utilisateur.Login, pLogin, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Utilisateur actif de ce login dont le mot de passe est le bon, null sinon.
        /// </summary>
        private static FicheUtilisateur Authentifier(string pLogin, string pMotDePasse)
        {
            FicheUtilisateur vFiche = Trouver(pLogin);
            if (vFiche == null || vFiche.Utilisateur.DateDeSuppression.HasValue || vFiche.Empreinte != Magasin.Empreinte(vFiche.Sel, pMotDePasse))
                return null;
            return vFiche;
        }

        private static void ChangerMotDePasse(FicheUtilisateur pFiche, string pMotDePasse)
        {
            pFiche.Sel = Guid.NewGuid().ToString("N");
            pFiche.Empreinte = Magasin.Empreinte(pFiche.Sel, pMotDePasse);
        }

        private static List<Utilisateur> Lister(Func<FicheUtilisateur, bool> pFiltre, bool pSupprime)
        {
            return Magasin.Utilisateurs.Where(f => pFiltre(f) && f.Utilisateur.DateDeSuppression.HasValue == pSupprime).Select(f => f.Utilisateur).ToList();
        }

        bool IMetierContratBase.TesterAssembly()
        {
            return true;
        }

        bool IDroitsMetierContratBase.Inserer(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ReferenceTechnique pReferenceTechnique, string pMotDePasse, string pMotDePasseMsg, out int pIdentifiant)
        {
            pIdentifiant = 0;
            lock (Magasin.Verrou)
            {
                if (string.IsNullOrEmpty(pUtilisateur.Login) || Trouver(pUtilisateur.Login) != null)
                    return false;
                FicheUtilisateur vFiche = new FicheUtilisateur { Utilisateur = pUtilisateur };
                pIdentifiant = pUtilisateur.Identifiant = Magasin.NouvelId();
                ChangerMotDePasse(vFiche, pMotDePasse);
                if (!string.IsNullOrEmpty(pReferenceTechnique.Nom))
                    vFiche.References.Add(pReferenceTechnique.Nom);
                Magasin.Utilisateurs.Add(vFiche);
            }
            return true;
        }

        /// <summary>
        /// Remplace la fiche de l'utilisateur ; un mot de passe vide garde l'ancien.
        /// </summary>
        bool IDroitsMetierContratBase.Modifier(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, string pMotDePasse, string pMotDePasseMsg)
        {
            lock (Magasin.Verrou)
            {
                FicheUtilisateur vFiche = Trouver(pUtilisateur.Identifiant);
                if (vFiche == null)
                    return false;
                vFiche.Utilisateur = pUtilisateur;
                if (!string.IsNullOrEmpty(pMotDePasse))
                    ChangerMotDePasse(vFiche, pMotDePasse);
            }
            return true;
        }

        bool IDroitsMetierContratBase.Supprimer(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur)
        {
            lock (Magasin.Verrou)
            {
                FicheUtilisateur vFiche = Trouver(pUtilisateur.Identifiant);
                if (vFiche == null)
                    return false;
                vFiche.Utilisateur.DateDeSuppression = DateTime.Now;
            }
            return true;
        }

        bool IDroitsMetierContratBase.Existe(InfoCabinet pInfoCabinet, string pLogin, out Utilisateur pUtilisateur)
        {
            lock (Magasin.Verrou)
            {
                FicheUtilisateur vFiche = Trouver(pLogin);
                pUtilisateur = vFiche != null ? vFiche.Utilisateur : null;
            }
            return pUtilisateur != null;
        }

        bool IDroitsMetierContratBase.Recuperer(InfoCabinet pInfoCabinet, int pIdUtilisateur, out Utilisateur pUtilisateur)
        {
            lock (Magasin.Verrou)
            {
                FicheUtilisateur vFiche = Trouver(pIdUtilisateur);
                pUtilisateur = vFiche != null ? vFiche.Utilisateur : null;
            }
            return pUtilisateur != null;
        }

        bool IDroitsMetierContratBase.AuthentifierUtilisateur(InfoCabinet pInfoCabinet, string pLogin, string pMotDePasse, out Utilisateur pUtilisateur)
        {
            lock (Magasin.Verrou)
            {
                FicheUtilisateur vFiche = Authentifier(pLogin, pMotDePasse);
                pUtilisateur = vFiche != null ? vFiche.Utilisateur : null;
            }
            return pUtilisateur != null;
        }

        /// <summary>
        /// Un administrateur (utilisateur interne authentifié) ouvre la session d'un autre utilisateur actif.
        /// </summary>
        bool IDroitsMetierContratBase.AuthentifierUtilisateurAutomatiquement(InfoCabinet pInfoCabinet, string pLoginAdmin, string pMDPAdmin, int pIdUtilisateur, out Utilisateur pUtilisateur)
        {
            pUtilisateur = null;
            lock (Magasin.Verrou)
            {
                FicheUtilisateur vAdministrateur = Authentifier(pLoginAdmin, pMDPAdmin);
                FicheUtilisateur vFiche = Trouver(pIdUtilisateur);
                if (vAdministrateur != null && vAdministrateur.Utilisateur.Interne && vFiche != null && !vFiche.Utilisateur.DateDeSuppression.HasValue)
                    pUtilisateur = vFiche.Utilisateur;
            }
            return pUtilisateur != null;
        }

        bool IDroitsMetierContratBase.EstAccesAutorise(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ReferenceTechnique pReferenceTechnique)
        {
            lock (Magasin.Verrou)
            {
                FicheUtilisateur vFiche = Trouver(pUtilisateur.Identifiant);
                return vFiche != null && !vFiche.Utilisateur.DateDeSuppression.HasValue
                    && (vFiche.Utilisateur.Interne || vFiche.References.Contains(pReferenceTechnique.Nom));
            }
        }

        bool IDroitsMetierContratBase.ListeDesUtilisateursInternes(InfoCabinet pInfoCabinet, bool pSupprime, out List<Utilisateur> pListeUtilisateur)
        {
            lock (Magasin.Verrou)
            {
                pListeUtilisateur = Lister(f => f.Utilisateur.Interne, pSupprime);
            }
            return true;
        }

        bool IDroitsMetierContratBase.ListeDesUtilisateursExternes(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, bool pSupprime, out List<Utilisateur> pListeUtilisateur)
        {
            lock (Magasin.Verrou)
            {
                pListeUtilisateur = Lister(f => f.Utilisateur.Externe && f.References.Contains(pReferenceTechnique.Nom), pSupprime);
            }
            return true;
        }

        bool IDroitsMetierContratBase.ListeDesDossiersDUnUtilisateurExterne(InfoCabinet pInfoCabinet, int pIdUtilisateur, out List<Dossier> pListeDossiers)
        {
            lock (Magasin.Verrou)
            {
                FicheUtilisateur vFiche = Trouver(pIdUtilisateur);
                pListeDossiers = vFiche == null ? new List<Dossier>() : Magasin.Dossiers.Where(d => vFiche.References.Contains(d.ReferenceTechnique.Nom)).ToList();
            }
            return true;
        }

        int IDroitsMetierContratBase.RecupererNombreDeDossiers(InfoCabinet pInfoCabinet, int pIdUtilisateur)
        {
            lock (Magasin.Verrou)
            {
                FicheUtilisateur vFiche = Trouver(pIdUtilisateur);
                return vFiche != null ? vFiche.References.Count : 0;
            }
        }

        bool IDroitsMetierContratBase.PresenceDUtilisateursInternes(InfoCabinet pInfoCabinet)
        {
            lock (Magasin.Verrou)
            {
                return Lister(f => f.Utilisateur.Interne, false).Count > 0;
            }
        }

        bool IDroitsMetierContratBase.RecupererDroitGestionProfils(InfoCabinet pInfoCabinet, out bool pDroitGestionProfils)
        {
            lock (Magasin.Verrou)
            {
                pDroitGestionProfils = Magasin.DroitGestionProfils;
            }
            return true;
        }

        bool IDroitsMetierContratBase.ModifierDroitGestionProfils(InfoCabinet pInfoCabinet, bool pDroitGestionProfils)
        {
            lock (Magasin.Verrou)
            {
                Magasin.DroitGestionProfils = pDroitGestionProfils;
            }
            return true;
        }

        /// <summary>
        /// Vrai si la version du poste est celle de ce serveur.
        /// </summary>
        bool IDroitsMetierContratBase.TesterServeurDemat(InfoCabinet pInfoCabinet, bool pEstVersionCabinet, string pVersionServeurDemat, out string pMessageErreur)
        {
            Version vVersionServeur = Magasin.VersionServeurDemat;
            Version vVersionPoste;
            if (vVersionServeur != null && Version.TryParse(pVersionServeurDemat, out vVersionPoste) && vVersionPoste == vVersionServeur)
            {
                pMessageErreur = null;
                return true;
            }
            pMessageErreur = string.Format("La version du poste ({0}) n'est pas celle du serveur ({1}).", pVersionServeurDemat, vVersionServeur);
            return false;
        }

        #region Membres qu'aucun travail n'appelle

        string IDroitsMetierContratBase.RecupererMotDePasseMail(InfoCabinet pInfoCabinet, int pIdUtilisateur) { throw new NotSupportedException(); }
        bool IDroitsMetierContratBase.AjouterDossierPourUnUtilisateur(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ReferenceTechnique pReferenceTechnique) { throw new NotSupportedException(); }
        bool IDroitsMetierContratBase.EnleverDossierPourUnUtilisateur(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ReferenceTechnique pReferenceTechnique) { throw new NotSupportedException(); }
        bool IDroitsMetierContratBase.ListeDesUtilisateursDossier(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, out List<Utilisateur> pListeUtilisateur) { throw new NotSupportedException(); }
        bool IDroitsMetierContratBase.ListeDesReferencesDUnUtilisateurExterne(InfoCabinet pInfoCabinet, int pIdUtilisateur, out List<ReferenceTechnique> pListeReferenceTechnique) { throw new NotSupportedException(); }
        bool IDroitsMetierContratBase.AuthentifierUtilisateurAutomatiquement_ViaLogin(InfoCabinet pInfoCabinet, string pLoginAdmin, string pMDPAdmin, string pLogin, ReferenceTechnique pReferenceTechnique, out Utilisateur pUtilisateur) { throw new NotSupportedException(); }
        bool IDroitsMetierContratBase.RegenererMotDePasse(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur) { throw new NotSupportedException(); }
        int IDroitsMetierContratBase.Recuperer(InfoCabinet pInfoCabinet, string pLogin) { throw new NotSupportedException(); }
        RemotingStream IDroitsMetierContratBase.RecupererLogDuServeur(InfoCabinet pInfoCabinet) { throw new NotSupportedException(); }
        bool IDroitsMetierContratBase.EnregistrerModificationUtilisateurs(InfoCabinet pInfoCabinet, List<Utilisateur> pListeUtilisateurs) { throw new NotSupportedException(); }

        #endregion
    }
}
