using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using VALVIDEX.Global.CacheDocument;
using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Modeles;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Alnorio;
using VALVIDEX.Global.Services;
using VALVIDEX.Global.Metier.Contrats.Ged;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Framework.Supervision;
using VALVIDEX.Global.Metier.Contrats.Droits;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Global.Interop.Alnorio
{
    /// <summary>
    /// Classe Interop gérant le Alnorio.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [ProgId("VALVIDEX.Global.Interop.Alnorio")]
    public class AlnorioInterop
    {
        private IAlnorioMetierContrat _serviceAlnorio;
        /// <summary>
        /// Typed object and cast on each read; CacheDoc fills it once from
        /// Cache.InstanceCacheDocument and then reuses it.
        /// </summary>
        private object _cacheDoc = null;
        private IGedMetierContrat _instanceServiceGed;  
        private IDroitsMetierContrat _instanceServiceDroits;

        #region Propriété

        /// <summary>
        /// Service du alnorio à utiliser ou à instancier.
        /// </summary>
        private IAlnorioMetierContrat ServiceAlnorio
        {
            // Every service is created lazily and kept for the life of this COM object, so a
            // creation failure surfaces on the first call that needs it, inside that call's catch.
            get
            {
                if (_serviceAlnorio == null)
                {
                    _serviceAlnorio = MetierFabrique.CreerContrat<IAlnorioMetierContrat>();
                }
                return _serviceAlnorio;
            }
        }

        private Cache CacheDoc
        {
            get
            {
                if (_cacheDoc == null)
                {
                    _cacheDoc = Cache.InstanceCacheDocument;
                }
                return (Cache)_cacheDoc;
            }
        }

        /// <summary>
        /// Contrat du service GED.
        /// </summary>
        private IGedMetierContrat ServiceGed
        {
            get
            {
                if (_instanceServiceGed == null)
                {
                    _instanceServiceGed = MetierFabrique.CreerContrat<IGedMetierContrat>();
                }
                return _instanceServiceGed;
            }
        }

        /// <summary>
        /// Contrat du service droits.
        /// </summary>
        private IDroitsMetierContrat ServiceDroits
        {
            get
            {
                if (_instanceServiceDroits == null)
                {
                    _instanceServiceDroits = MetierFabrique.CreerContrat<IDroitsMetierContrat>();
                }
                return _instanceServiceDroits;
            }
        }

        /// <summary>
        /// Holds the folders between RecupererListeReferenceDebut and the
        /// RecupererListeReferenceSuivant calls; each call takes one folder out, so the list can be
        /// read only once per Debut.
        /// </summary>
        private Queue<Dossier> FileDossier { get; set; }
        #endregion Propriété


        #region Contructor

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public AlnorioInterop()
        {
        }

        #endregion Contructor


        #region Méthodes



        /// <summary>
        /// Insertion d'un dossier dans la base du Alnorio dans la base locale et demande l'ajout à la GED.
        /// </summary>
        /// <param name="pNom">Saisie de l'utilisateur.</param>
        /// <param name="pReferenceMetier">Référence du dossier composé dans Alnorio.</param>
        /// <returns>Retourne True si l'insertion c'est bien passé et False si une erreur est survenue.</returns>
        public bool Inserer(string pNom, string pPrenom, string pReferenceMetier)
        {
            bool ok = false;

            try
            {
                Dossier dossier = new Dossier();
                dossier.Nom = pNom;
                dossier.Prenom = pPrenom;
                // The technical reference starts empty; the service's Inserer is given an empty
                // one for a new folder.
                dossier.ReferenceTechnique = new ReferenceTechnique(string.Empty);
                dossier.ReferenceMetier = new ReferenceMetier(pReferenceMetier);
                ok = ServiceAlnorio.Inserer(Environnement.InfoCabinet, dossier);
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "AlnorioInterop.Inserer({0}, {1}, {2})", pNom, pPrenom, pReferenceMetier);
                AfficheException.Afficher(ex);
            }
            return ok;
        }

        /// <summary>
        /// Modification d'un dossier.
        /// </summary>
        /// <param name="pNom">Modification du nom.</param>
        /// <param name="pReferenceMetier">Référence du dossier composé dans Alnorio.</param>
        /// <returns>Retourne True si la modification c'est bien passé et False si une erreur est survenue.</returns>
        public bool Modifier(string pNom, string pPrenom, string pReferenceMetier)
        {
            Dossier dossier = null;
            bool ok = false;

            try
            {
                ReferenceMetier refMetier = new ReferenceMetier(pReferenceMetier);
                ReferenceTechnique refTechnique = ServiceAlnorio.GetReferenceTechnique(Environnement.InfoCabinet, refMetier);
                // An empty technical name means no folder has this business reference yet, so a
                // modification turns into an insertion.
                if (string.IsNullOrEmpty(refTechnique.Nom))
                {
                    ok = Inserer(pNom, pPrenom, pReferenceMetier);
                }
                else
                {
                    // When the lookup fails, dossier is left as the service's out value and is
                    // still passed to Modifier unchanged.
                    if (ServiceAlnorio.RecupererAvecRefTechnique(Environnement.InfoCabinet, refTechnique, out dossier))
                    {
                        dossier.Nom = pNom;
                        dossier.Prenom = pPrenom;
                        dossier.ReferenceTechnique = refTechnique;
                        dossier.ReferenceMetier = refMetier;
                    }
                    ok = ServiceAlnorio.Modifier(Environnement.InfoCabinet, dossier);
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "AlnorioInterop.Modifier({0}, {1}, {2})", pNom,pPrenom, pReferenceMetier);
                AfficheException.Afficher(ex);
            }
            return ok;
        }

        /// <summary>
        /// Initialise la base de données du Alnorio.
        /// </summary>
        /// <returns>Retourne True si l'initialisation c'est bien passé et False si une erreur est survenue.</returns>
        public bool InitialiserBaseDeDonnees()
        {
            bool ok = false;

            try
            {
                ok = ServiceAlnorio.InitialiserBaseDeDonnees(Environnement.InfoCabinet);
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "AlnorioInterop.InitialiserBaseDeDonnees()");
            }
            return ok;
        }

        /// <summary>
        /// Initialise les chaines de connexion des webservices.
        /// </summary>
        /// <returns>Ok</returns>
        private bool InitialiserChainesConnexion()
        {
            bool ok = false;
            // Performs no initialisation: it logs a debug line on the firm workstation and always
            // returns true.
            try
            {
                // Sur le poste cabinet, on ne lit pas le fichier ini
                if (ServiceGlobal.EstVersionCabinet)
                {
                    Loggers.Default.Debug("##### la chaine de connexion n'est plus initialisée !!!!");
                }
                ok = true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "AlnorioInterop.InitialiserChainesConnexion()");
            }
            return ok;
        }

        /// <summary>
        /// Récupéré le nom du dossier selon le référence métier passé en paramètre.
        /// </summary>
        /// <param name="pReferenceMetier">Référence du dossier composé dans Alnorio.</param>
        /// <param name="pNomPrenomDossier">Si le dossier exite le nom du dossier sinon retourne "".</param>
        /// <returns>Retourne True si la cela c'est bien passé et False si une erreur est survenue.</returns>
        public bool Recuperer(string pReferenceMetier, out string pNomPrenomDossier)
        {
            Dossier dossier;
            bool ok = false;
            pNomPrenomDossier = string.Empty;

            try
            {
                ReferenceTechnique refTechnique = ServiceAlnorio.GetReferenceTechnique(Environnement.InfoCabinet, new ReferenceMetier(pReferenceMetier));

                // An unknown reference is not an error: the name stays empty and the method still
                // returns true.
                if (!string.IsNullOrEmpty(refTechnique.Nom))
                {
                    if (ServiceAlnorio.RecupererAvecRefTechnique(Environnement.InfoCabinet, refTechnique, out dossier))
                    {
                        pNomPrenomDossier = dossier.Denomination;
                    }
                }
                ok = true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "AlnorioInterop.Recuperer({0})", pReferenceMetier);
                AfficheException.Afficher(ex);
            }
            return ok;
        }

        /// <summary>
        /// Vide le répertoire de cache (Temporaire ou complet).
        /// </summary>
        /// <returns>Retourne True si la suppression c'est bien passé et False sinon.</returns>
        public bool ViderRepertoireCache(bool pAutomatique, bool pUniquementTemporaire)
        {
            try
            {
                CacheDoc.ViderRepertoireCache(pAutomatique, pUniquementTemporaire);
                return true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "AlnorioInterop.ViderRepertoireCache({0})", pAutomatique);
                return false;
            }
        }

        /// <summary>
        /// Récupére un fichier de Log du Serveur.
        /// </summary>
        /// <param name="pRepertoireTemp">Le répertoire où ira le fichier.</param>
        /// <param name="pNomFichier">Retourne le nom du fichier récupér.</param>
        /// <returns>Retourne toujours True.</returns>
        public bool RecupererLogDuServeur(string pRepertoireTemp, out string pNomFichier)
        {
            // Fetches nothing: it always returns true with an empty file name.
            bool ok = true;

            pNomFichier = string.Empty;
            return ok;
        }

        /// <summary>
        /// Renommage la référence métier du dossier courant.
        /// </summary>
        /// <param name="pAncienneRefMetier">Ancienne référence métier à rennommer.</param>
        /// <param name="pNouvelleRef">Nouvelle référence métier à renommer.</param>
        /// <returns></returns>
        public bool RenommerReferenceMetier(string pAncienneRefMetier, string pNouvelleRefMetier, out short pNouvelleRefExiste)
        {
            bool ok = false;
            bool existe;
            // Starts at 1, so a blank new reference or an exception reports that the reference
            // already exists while the method returns false.
            pNouvelleRefExiste = 1;              // 1 si la nouvelle référence existe déjà, 0 sinon.

            try
            {
                // A null or empty new reference skips the service call entirely.
                if (!string.IsNullOrEmpty(pNouvelleRefMetier))
                {
                    ReferenceMetier refAvant = new ReferenceMetier(pAncienneRefMetier);
                    ReferenceMetier refApres = new ReferenceMetier(pNouvelleRefMetier);

                    ok = ServiceAlnorio.RenommerReferenceMetier(Environnement.InfoCabinet, refAvant, refApres, out existe);
                    pNouvelleRefExiste = Convert.ToInt16(existe);
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "AlnorioInterop.RenommerReferenceMetier({0}, {1}, out pNouvelleRefExiste)", pAncienneRefMetier, pNouvelleRefMetier);
                AfficheException.Afficher(ex);
            }
            return ok;
        }

        /// <summary>
        /// Début du service de récupération de la liste des dossiers/réference métier.
        /// </summary>
        public bool RecupererListeReferenceDebut()
        {
            bool ok = false;

            try
            {
                List<Dossier> listeDossier;
                if (ServiceAlnorio.RecupererListeDesDossiers(Environnement.InfoCabinet, Environnement.UtilisateurCourant, out listeDossier))
                {
                    // On a false service result FileDossier keeps its earlier queue or stays null,
                    // yet the method still returns true.
                    FileDossier = new Queue<Dossier>(listeDossier);
                } 
                ok = true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "AlnorioInterop.RecupererListeReferenceDebut()");
                AfficheException.Afficher(ex);
            }
            return ok;
        }
        
        /// <summary>
        /// Retourne la liste des dossiers/référence métier souhaité.
        /// </summary>
        /// <param name="pReferenceDossier">Référence métier du dossier le gros.</param>
        /// <param name="pNomDossier">Nom du dossier.</param>
        /// <param name="pPrenomDossier">Prenom du dossier.</param>
        /// <param name="pEstDernier">0 si c'est pas le dernier sinon 1.</param>
        /// <returns></returns>
        public bool RecupererListeReferenceSuivant(out string pReferenceDossier, out string pNomDossier, out string pPrenomDossier, out short pEstDernier)
        {
            bool ok = false;
            pEstDernier = 0;
            pReferenceDossier = pNomDossier = pPrenomDossier = null;

            try
            {
                if (FileDossier != null && FileDossier.Count != 0)
                {
                    Dossier dossier = FileDossier.Dequeue();
                    pReferenceDossier = dossier.ReferenceMetier.Nom;
                    pNomDossier = dossier.Nom;
                    pPrenomDossier = dossier.Prenom;
                    // Set on the call that takes the final folder: with three folders the third
                    // call returns 1. Calls after that return false with null outputs.
                    pEstDernier = Convert.ToInt16(FileDossier.Count == 0);
                    ok = true;
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "AlnorioInterop.RecupererListeReferenceSuivant(out string, out string, out string, out short");
                AfficheException.Afficher(ex);
            }
            return ok;
        }

        #endregion Méthodes

        #region Cast classique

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
        #endregion Cast classique
    }
}
