/*
 * Exposes user login, user-record maintenance, folder listing and access checks to COM clients.
 * Most public methods wrap one call into a login or user dialog, a business contract or the shared
 * environment. They catch every exception, log it, show it to the user and then return false or an
 * empty result, so nothing is thrown across the COM boundary. The two business contracts are
 * created on first use through the factory and kept for the object's lifetime. Folder listing is a
 * cursor held in two fields: First loads the list and resets the index, then Next is called until
 * it returns false. Most methods read the current user from the shared environment, which the
 * login methods read back after a successful login.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Workflow.Ihm;


namespace VALVIDEX.Global.Interop.Droits
{
    /// <summary>
    /// AutoDual builds the COM interface from the public members, so renaming, reordering or
    /// changing the signature of a public method changes what existing COM clients bind to.
    /// </summary>
    [ComVisible(true)]
    [ProgId("VALVIDEX.Global.Interop.Droits")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class DroitsInterop
    {
        /// <summary>
        /// Written in place of password arguments whenever a call is logged, so password values
        /// stay out of the log text.
        /// </summary>
        private const string MasqueSecret = "***";

        /// <summary>
        /// Use only through ServiceDroits, which creates this contract on first access.
        /// </summary>
        private Global.Metier.Contrats.Droits.IDroitsMetierContrat    _serviceDroits;
        private Global.Metier.Contrats.Alnorio.IAlnorioMetierContrat _serviceAlnorio;
        /// <summary>
        /// Cursor list shared by the First and Next methods; null means no listing has been started
        /// or the last one has run to its end.
        /// </summary>
        private List<Global.Metier.Modeles.Alnorio.Dossier>           _listeDesDossiersDUnUtilisateurExterne;
        /// <summary>
        /// Position of the entry that the next call to Next returns; First sets it back to zero.
        /// </summary>
        private int                                                   _indexListeDesDossiersDUnUtilisateurExterne;

        #region Private

        /// <summary>
        /// Creates the rights contract through the factory on the first read and returns the cached
        /// instance after that.
        /// </summary>
        private Global.Metier.Contrats.Droits.IDroitsMetierContrat ServiceDroits
        {
            get
            {
                if (_serviceDroits == null)
                {
                    _serviceDroits = Global.Metier.Contrats.MetierFabrique.CreerContrat<Global.Metier.Contrats.Droits.IDroitsMetierContrat>();
                }
                return _serviceDroits;
            }
        }
        /// <summary>
        /// Same lazy creation and caching as ServiceDroits, for the contract that resolves
        /// references and lists folders for internal users.
        /// </summary>
        private Global.Metier.Contrats.Alnorio.IAlnorioMetierContrat ServiceAlnorio
        {
            get
            {
                if (_serviceAlnorio == null)
                {
                    _serviceAlnorio = Global.Metier.Contrats.MetierFabrique.CreerContrat<Global.Metier.Contrats.Alnorio.IAlnorioMetierContrat>();
                }
                return _serviceAlnorio;
            }
        }

        #endregion

        #region Methodes

        public DroitsInterop()
        {
        }

        /// <summary>
        /// Shows the interactive login dialog. The out values stay 0 and null unless the dialog
        /// reports success. The profile right and the three licence flags are applied only on
        /// success. Cancelling and exceptions both return false.
        /// </summary>
        public bool AuthentifierUtilisateur(out int pIdUtilisateur, out string pLogin, bool pPossedeLicenseDematBanque, bool pPossedeLicenseDematFacture, bool pPossedeLicenseOCR, bool pAuMoinsUnUtilisateurEnBase, bool pALesDroitsGestionProfils)
        {
            var retour = false;
            pLogin = null;
            pIdUtilisateur = 0;

            try
            {
                // The last argument tells the dialog whether any user already exists in the
                // database.
                if (VALVIDEX.Droits.Ihm.Login.Afficher(Global.Services.ServiceGlobal.EstVersionCabinet, false, VALVIDEXInteropConfiguration.Instance.ServeurDemat.VersionServeurDemat, pAuMoinsUnUtilisateurEnBase))
                {
                    retour = true;
                    pIdUtilisateur = Global.Ihm.Environnement.UtilisateurCourant.Identifiant;
                    pLogin = Global.Ihm.Environnement.UtilisateurCourant.Login;
                    // Sets a right on the environment's current user object, so it must run after
                    // the login has filled that user in.
                    Global.Ihm.Environnement.UtilisateurCourant.DroitISAGIGestionProfil = pALesDroitsGestionProfils;
                    GestionLicences.GestionLicencesInterop gestionLicences = new GestionLicences.GestionLicencesInterop();
                    gestionLicences.AjouterListeProduit(pPossedeLicenseDematBanque, pPossedeLicenseDematFacture, pPossedeLicenseOCR);
                }
            }
            catch (System.Exception ex)
            {
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.Default.Error("DroitsInterop.AuthentifierUtilisateur(out int, out string)", ex);
                AfficheException.Afficher(ex);
            }
            return retour;
        }

        /// <summary>
        /// Non-interactive login with supplied credentials and names. Unlike the dialog version, it
        /// also stores pEstAutoriseGestionUtilInterne on the environment and does not return the
        /// login.
        /// </summary>
        public bool AuthentifierUtilisateurSilencieu(string pLogin, string pMdp, string pNom, string pPrenom, out int pIdUtilisateur, bool pPossedeLicenseDematBanque, bool pPossedeLicenseDematFacture, bool pPossedeLicenseOCR, bool pALesDroitsGestionProfils, bool pEstAutoriseGestionUtilInterne, bool pUtiliserLoginAdminVALVIDEX)
        {
            var retour = false;
            pIdUtilisateur = 0;

            try
            {
                // When the flag is set, the supplied login and password are replaced before the
                // silent login. Both parameters are passed by value, so the caller's variables
                // keep their values.
                if (pUtiliserLoginAdminVALVIDEX) {
                    pLogin = "ADMINEIC";
                    pMdp   = "<ADMIN_PASSWORD_HASH>";
                }
                if (VALVIDEX.Droits.Ihm.Login.LoginSilencieu(pLogin, pMdp, pNom, pPrenom, Global.Services.ServiceGlobal.EstVersionCabinet))
                {
                    retour = true;
                    pIdUtilisateur = Global.Ihm.Environnement.UtilisateurCourant.Identifiant;
                    Global.Ihm.Environnement.UtilisateurCourant.DroitISAGIGestionProfil = pALesDroitsGestionProfils;
                    Global.Ihm.Environnement.EstAutoriseGestionUtilInterne = pEstAutoriseGestionUtilInterne;
                    GestionLicences.GestionLicencesInterop gestionLicences = new GestionLicences.GestionLicencesInterop();
                    gestionLicences.AjouterListeProduit(pPossedeLicenseDematBanque, pPossedeLicenseDematFacture, pPossedeLicenseOCR);
                }
            }
            catch (System.Exception ex)
            {
                // pLogin here may already hold the replacement login. The password is shown only
                // as MasqueSecret, and the admin-login flag is not included.
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.Default.Error(string.Format("DroitsInterop.AuthentifierUtilisateurSilencieu({0}, {1}, {2}, {3}, out int, {4}, {5}, {6}, {7}, {8})", pLogin, MasqueSecret, pNom, pPrenom, pPossedeLicenseDematBanque, pPossedeLicenseDematFacture, pPossedeLicenseOCR, pALesDroitsGestionProfils, pEstAutoriseGestionUtilInterne), ex);
                AfficheException.Afficher(ex);
            }
            return retour;
        }

        /// <summary>
        /// Opens the current user's own record, read-only when requested. Returns true only when
        /// the form itself returns true.
        /// </summary>
        public bool OuvrirMaFiche(bool pReadOnly)
        {
            var retour = false;
            try
            {
                if (VALVIDEX.Droits.Ihm.MaFiche.Afficher(Global.Ihm.Environnement.UtilisateurCourant, pReadOnly))
                {
                    retour = true;
                }
            }
            catch (System.Exception ex)
            {
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.Default.Error("DroitsInterop.OuvrirMaFiche()", ex);
                AfficheException.Afficher(ex);
            }
            return retour;
        }

        /// <summary>
        /// Opens the user list dialog and returns true once it closes, whatever the user did in it.
        /// A null or empty reference keeps a technical reference built from null; otherwise the
        /// reference is resolved through the environment.
        /// </summary>
        public bool ListeDesUtilisateurs(string pReferenceMetier)
        {
            var retour = false;
            try
            {
                Global.Metier.Modeles.Reference.ReferenceTechnique refTechnique = new Global.Metier.Modeles.Reference.ReferenceTechnique(null);
                if(!String.IsNullOrEmpty(pReferenceMetier))
                {
                    refTechnique = Global.Ihm.Environnement.GetReferenceTechnique(pReferenceMetier);
                }
                VALVIDEX.Droits.Ihm.ListeUtilisateurs.Afficher(null, refTechnique, false, false);
                retour = true;
            }
            catch (System.Exception ex)
            {
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.Default.Error(string.Format("DroitsInterop.ListeDesUtilisateurs({0})", pReferenceMetier), ex);
                AfficheException.Afficher(ex);
            }
            return retour;
        }
        /// <summary>
        /// Takes the null-reference path of ListeDesUtilisateurs, so the list is opened without a
        /// business reference.
        /// </summary>
        public bool ListeDesUtilisateursInternes()
        {
            return ListeDesUtilisateurs(null);
        }
        
        /// <summary>
        /// Builds a user from the arguments and inserts it through the rights contract. The
        /// messaging password goes as a separate argument rather than on the model.
        /// </summary>
        public bool Inserer(string pLogin, string pEMail, string pServeurPop, string pServeurSmtp, string pNomDuCompteMessagerie, string pMotDePasseMessagerie)
        {
            var retour = false;
            var idUtilisateur = 0;

            try
            {
                Global.Metier.Modeles.Droits.Utilisateur utilisateur = new Global.Metier.Modeles.Droits.Utilisateur();
                utilisateur.Login                  = pLogin;
                utilisateur.EMail                  = pEMail;
                utilisateur.ServeurPop             = pServeurPop;
                utilisateur.ServeurSmtp            = pServeurSmtp;
                utilisateur.NomDuCompteMessagerie  = pNomDuCompteMessagerie;

                // The new identifier written to idUtilisateur is not passed back; callers get only
                // the success flag.
                retour = ServiceDroits.Inserer(Global.Ihm.Environnement.InfoCabinet, utilisateur, new Global.Metier.Modeles.Reference.ReferenceTechnique(string.Empty), string.Empty, pMotDePasseMessagerie, out idUtilisateur);
            }
            catch (System.Exception ex)
            {
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.Default.Error(string.Format("DroitsInterop.Inserer({0}, {1}, {2}, {3}, {4}, {5})", pLogin, pEMail, pServeurPop, pServeurSmtp, pNomDuCompteMessagerie, MasqueSecret), ex);
                AfficheException.Afficher(ex);
            }
            return retour;
        }

        /// <summary>
        /// Same shape as Inserer, but Identifiant selects the existing record that the rights
        /// contract updates.
        /// </summary>
        public bool Modifier(int pIdUtilisateur, string pLogin, string pEMail, string pServeurPop, string pServeurSmtp, string pNomDuCompteMessagerie, string pMotDePasseMessagerie)
        {
            var retour = false;
            try
            {
                Global.Metier.Modeles.Droits.Utilisateur utilisateur = new Global.Metier.Modeles.Droits.Utilisateur();
                utilisateur.Identifiant            = pIdUtilisateur;
                utilisateur.Login                  = pLogin;
                utilisateur.EMail                  = pEMail;
                utilisateur.ServeurPop             = pServeurPop;
                utilisateur.ServeurSmtp            = pServeurSmtp;
                utilisateur.NomDuCompteMessagerie  = pNomDuCompteMessagerie;

                retour = ServiceDroits.Modifier(Global.Ihm.Environnement.InfoCabinet, utilisateur, string.Empty, pMotDePasseMessagerie);
            }
            catch (System.Exception ex)
            {
                // This logger overload takes format arguments; MasqueSecret fills the seventh
                // placeholder in place of the messaging password.
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.Default.Error(ex, "DroitsInterop.Modifier({0}, {1}, {2}, {3}, {4}, {5}, {6})", pIdUtilisateur, pLogin, pEMail, pServeurPop, pServeurSmtp, pNomDuCompteMessagerie, MasqueSecret);
                AfficheException.Afficher(ex);
            }
            return retour;
        }

        /// <summary>
        /// Loads the folder list for the current user. External users go through ServiceDroits and
        /// others through ServiceAlnorio, and both calls write into the same cursor field. Returns
        /// true only when the list is non-null and has at least one entry.
        /// </summary>
        public bool ListeDesDossiersDUnUtilisateurExterneFirst()
        {
            try
            {
                // Reset before loading so that a listing left unfinished earlier starts again from
                // its first entry.
                _indexListeDesDossiersDUnUtilisateurExterne = 0;
                if (Global.Ihm.Environnement.UtilisateurCourant.Externe)
                {
                    ServiceDroits.ListeDesDossiersDUnUtilisateurExterne(Global.Ihm.Environnement.InfoCabinet, Global.Ihm.Environnement.UtilisateurCourant.Identifiant, out _listeDesDossiersDUnUtilisateurExterne);
                }
                else
                {
                    ServiceAlnorio.RecupererListeDesDossiers(Global.Ihm.Environnement.InfoCabinet, Global.Ihm.Environnement.UtilisateurCourant, out _listeDesDossiersDUnUtilisateurExterne);
                }
                return _listeDesDossiersDUnUtilisateurExterne != null && _listeDesDossiersDUnUtilisateurExterne.Count != 0;
            }
            catch (System.Exception ex)
            {
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.Default.Error(ex, "DroitsInterop.ListeDesDossiersDUnUtilisateurExterneFirst()");
                AfficheException.Afficher(ex);
            }
            return false;
        }

        /// <summary>
        /// Returns the reference name, last name and first name of the next folder, or false when
        /// no listing is active or it is finished. With two folders loaded, three calls give true,
        /// true, false, and every later call gives false until First runs again.
        /// </summary>
        public bool ListeDesDossiersDUnUtilisateurExterneNext(out string pReferenceDossier, out string pNomDossier, out string pPrenomDossier)
        {
            pReferenceDossier = null;
            pNomDossier       = null;
            pPrenomDossier    = null;
            try
            {
                // Also covers calling Next before First, or after a listing has already ended.
                if (_listeDesDossiersDUnUtilisateurExterne == null)
                {
                    return false;
                }
                // At the end the list is cleared and dropped, which frees it and makes later Next
                // calls stop at the null check.
                if (_indexListeDesDossiersDUnUtilisateurExterne == _listeDesDossiersDUnUtilisateurExterne.Count)
                {
                    _listeDesDossiersDUnUtilisateurExterne.Clear();
                    _listeDesDossiersDUnUtilisateurExterne = null;
                    return false;
                }
                // The post-increment reads the current entry and then advances, so the index
                // always points at the entry not yet returned.
                Global.Metier.Modeles.Alnorio.Dossier dossier = _listeDesDossiersDUnUtilisateurExterne[_indexListeDesDossiersDUnUtilisateurExterne++];
                pReferenceDossier = dossier.ReferenceMetier.Nom;
                pNomDossier       = dossier.Nom;
                pPrenomDossier    = dossier.Prenom;
                return true;
            }
            catch (System.Exception ex)
            {
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.Default.Error(ex, "DroitsInterop.ListeDesDossiersDUnUtilisateurExterneNext(out string, out string, out string)");
                AfficheException.Afficher(ex);
            }
            return false;
        }

        /// <summary>
        /// Converts the business reference into a technical one through ServiceAlnorio, then asks
        /// the rights contract whether the current user may access it. Any exception leaves the
        /// result false, which reads as access denied.
        /// </summary>
        public bool EstAccesAutorise(string pReferenceMetier)
        {
            var retour = false;
            try
            {
                retour = ServiceDroits.EstAccesAutorise(Global.Ihm.Environnement.InfoCabinet, Global.Ihm.Environnement.UtilisateurCourant, ServiceAlnorio.GetReferenceTechnique(Global.Ihm.Environnement.InfoCabinet, new Global.Metier.Modeles.Reference.ReferenceMetier(pReferenceMetier)));
            }
            catch (System.Exception ex)
            {
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.Default.Error(ex, "DroitsInterop.EstAccesAutorise({0})", pReferenceMetier);
                AfficheException.Afficher(ex);
            }
            return retour;
        }

        /// <summary>
        /// Clears the environment's current user. Methods that read it need a new login before they
        /// work again.
        /// </summary>
        public void DesinitialiserUtilisateurCourant()
        {
            try
            {
                Global.Ihm.Environnement.UtilisateurCourant = null;
            }
            catch (System.Exception ex)
            {
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.Default.Error(ex, "DroitsInterop.DesinitialiserUtilisateurCourant)");
                AfficheException.Afficher(ex);
            }
        }

        /// <summary>
        /// Turns the boolean right into 1 or 0 for COM clients. The return value only says whether
        /// reading it succeeded. For example, a granted right gives 1 and true, while an exception
        /// gives 0 and false.
        /// </summary>
        public bool UtilisateurCourantPeutModifierProfil(out int pModifPossible)
        {
            var retour = false;
            pModifPossible = 0;
            try
            {
                pModifPossible = Global.Ihm.Environnement.UtilisateurCourant.DroitModifProfil ? 1 : 0;
                retour = true;
            }
            catch (System.Exception ex)
            {
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.Default.Error(ex, "DroitsInterop.UtilisateurCourantPeutModifierProfil(out bool)");
                AfficheException.Afficher(ex);
            }
            return retour;
        }

        /// <summary>
        /// Hidden from COM so these overrides stay off the generated dual interface. Both keep the
        /// base object behaviour.
        /// </summary>
        [ComVisible(false)]
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        [ComVisible(false)]
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        #endregion
    }
}
