using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.GestionTiers;
using VALVIDEX.Global.Metier.Modeles;
using VALVIDEX.Global.Metier.Modeles.GestionTiers;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Framework.Supervision.Diagnostics;

namespace VALVIDEX.Global.Interop.GestionTiers
{
    /// <summary>
    /// Classe Interop gérant les tiers.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [ProgId("VALVIDEX.Global.Interop.GestionTiers")]
    public class GestionTiersInterop
    {
        /// <summary>
        /// Stays null if the constructor fails; every later call then throws a
        /// NullReferenceException, which its own catch logs.
        /// </summary>
        private IGestionTiersMetierContrat _gestionTiersProvider;
        private List<Tiers> _listeTiers;
        private List<Tiers> _listeNomTiers;

        #region Constructeur

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public GestionTiersInterop()
        {
            try
            {
                _gestionTiersProvider = MetierFabrique.CreerContrat<IGestionTiersMetierContrat>();
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "GestionTiersInterop.GestionTiersInterop()");
                AfficheException.Afficher(ex);
            }
        }

        #endregion Constructeur


        #region Méthodes

        /// <summary>
        /// Début de la mise à jour.
        /// </summary>
        /// <returns></returns>
        public bool DebutMiseAJour() 
        {
            bool ok = false;

            try
            {
                _listeTiers = new List<Tiers>();
                // Reports false when there is no current folder or user, but the list is created
                // anyway, so MiseAJourInserer still accepts entries.
                ok = Environnement.DossierCourant != null && Environnement.UtilisateurCourant != null;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "GestionTiersInterop.DebutMiseAJour()");
                AfficheException.Afficher(ex);
            }
            return ok;
        }

        /// <summary>
        /// Entrés à mettre à jour dans la base de données.
        /// </summary>
        /// <param name = "pTypeDeTiers" >Type du tiers.</param>
        /// <param name="pCompte">Compte tiers.</param>
        /// <param name="pNom">Nom du tiers.</param>
        /// <param name="pRacine">Methode de génération de l'ID client du Tiers.</param>
        /// <param name="pSiren">Siren du tiers.</param>
        /// <param name="pTvaIntracomm">Siret du tiers.</param>
        /// <param name="pTelephone">Telephone du tiers.</param>
        /// <param name="pReference">Le value de la règle de la règle de reconnaissance du document correspondant à ce champ.</param>
        /// <param name="pIban"> Le Iban du tiers.</param>
        /// <returns></returns>
        public bool MiseAJourInserer(int pTypeDeTiers, string pRacine, string pCompte, string pNom, string pSiren, string pTvaIntracomm, string pTelephone, string pReference, string pIban)
        {
            bool ok = false;

            try
            {
                Tiers tiers = new Tiers();
                // The Id is the .NET string hash of pRacine, so two racines with the same hash
                // share an Id; a null pRacine throws and the entry is not added. The Recuperer
                // methods expect callers to compute pId the same way.
                tiers.Id = pRacine.GetHashCode();
                tiers.Compte = pCompte;
                tiers.Type = (TypeDeTiersValeur)pTypeDeTiers;
                tiers.Nom = pNom;
                tiers.Siren = pSiren;
                tiers.TvaIntracomm = pTvaIntracomm;
                tiers.Telephone = pTelephone;
                tiers.ReferenceClient = pReference;
                tiers.Iban = pIban;
                Loggers.Default.Debug("GestionTiersInterop.MiseAJourInserer Racine:[{0}] Tiers:[{1}].[{2}]", pRacine, Environnement.DossierCourant.ReferenceTechnique, tiers);
                // Entries are only buffered here; nothing reaches the database before
                // FinMiseAJour. Calling this without DebutMiseAJour throws on the null list.
                _listeTiers.Add(tiers);
                ok = true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "GestionTiersInterop.Inserer({0}, {1}, {2}, {3}, {4}, {5}, {6})", pCompte, pNom, pSiren, pTvaIntracomm, pTelephone, pReference, pIban);
                AfficheException.Afficher(ex);
            }
            return ok;
        }

        /// <summary>
        /// Fin de la mise à jour.
        /// </summary>
        /// <returns></returns>
        public bool FinMiseAJour() 
        {
            bool ok = false;

            try
            {
                // The whole buffered list is sent to the current folder in a single call. The list
                // is cleared only after that call returns, so after a failure a second
                // FinMiseAJour resends the same entries.
                ok = _gestionTiersProvider.MiseAJour(Environnement.InfoCabinet, Environnement.DossierCourant.ReferenceTechnique, _listeTiers);
                _listeTiers = null;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "GestionTiersInterop.FinInserer()");
                AfficheException.Afficher(ex);
            }
            return ok;
        }

        #region Recuperation 

        /// <summary>
        /// Charge le service de récupération des noms.
        /// </summary>
        public void DebutRecupererTiers() 
        {
            try
            {
                // Loads every third party of the current folder once, so the lookups below search
                // memory until FinRecupererTiers clears the list.
                _gestionTiersProvider.RecupererListeDesTiers(Environnement.InfoCabinet, Environnement.DossierCourant.ReferenceTechnique, out _listeNomTiers);
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "GestionTiersInterop.DebutRecupererTiers");
                AfficheException.Afficher(ex);
            }
        }

        /// <summary>
        /// Récupère le nom du Tiers suite à son Id.
        /// </summary>
        /// <param name="pId">Identifiant du Tiers.</param>
        /// <returns></returns>
        /// <remarks>Méthodologie de génération de l'ID client du Tiers.</remarks> <example>_id = racine.GetHashCode();</example> 
        public string RecupererNomTiers(int pId)
        {
            string tiers = null;

            try
            {
                // While a list is loaded, an unknown Id gives an empty string; without a list the
                // service is asked for each Id, and any failure gives null.
                if (_listeNomTiers != null)
                {
                    Tiers unTiers = _listeNomTiers.Find(delegate (Tiers pTiers)
                    {
                        return pTiers.Id == pId;
                    });
                    tiers = (unTiers != null) ? unTiers.Nom : string.Empty;
                }
                else
                {
                    tiers = _gestionTiersProvider.Recuperer(Environnement.InfoCabinet, Environnement.DossierCourant.ReferenceTechnique, pId).Nom;
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "GestionTiersInterop.RecupererNomTiers({0})", pId);
            }
            return tiers;
        }

        /// <summary>
        /// Récupère le compte du Tiers suite à son Id.
        /// </summary>
        /// <param name="pId">Identifiant du Tiers.</param>
        /// <returns></returns>
        /// <remarks>Méthodologie de génération de l'ID client du Tiers.</remarks> <example>_id = racine.GetHashCode();</example> 
        public string RecupererCompteTiers(int pId)
        {
            string tiers = null;

            try
            {
                if (_listeNomTiers != null)
                {
                    Tiers unTiers = _listeNomTiers.Find(delegate (Tiers pTiers)
                    {
                        return pTiers.Id == pId;
                    });
                    tiers = (unTiers != null) ? unTiers.Compte : string.Empty;
                }
                else
                {
                    tiers = _gestionTiersProvider.Recuperer(Environnement.InfoCabinet, Environnement.DossierCourant.ReferenceTechnique, pId).Compte;
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "GestionTiersInterop.RecupererCompteTiers({0})", pId);
            }
            return tiers;
        }

        /// <summary>
        /// Fin de récupération du nom du Tiers.
        /// </summary>
        public void FinRecupererTiers()
        {
            // Clearing the list sends later lookups back to one service call per Id.
            _listeNomTiers = null;
        }

        #endregion Recuperation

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
