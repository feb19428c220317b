/*
 * Exposes licence management to COM clients as a registered class. The constructor gets a licence
 * contract from the factory once, and both public methods pass it the current cabinet's
 * environment info. Each failure is logged with the call's arguments and shown to the user. It
 * then becomes a false return instead of an exception crossing the COM boundary.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.GestionLicences;
using VALVIDEX.Global.Metier.Modeles.GestionLicences;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Services;

namespace VALVIDEX.Global.Interop.GestionLicences
{
    /// <summary>
    /// AutoDual gives COM clients both early-bound and late-bound access, and the ProgId lets them
    /// create the class by name.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true), ProgId("VALVIDEX.Global.Interop.GestionLicences")]
    public class GestionLicencesInterop
    {
        // Fields
        private IGestionLicencesMetierContrat _gestionLicencesProvider;

        // Methods
        public GestionLicencesInterop()
        {
            try
            {
                // If creation throws, the field stays null, so each later call throws inside its
                // own try block and returns false.
                this._gestionLicencesProvider = MetierFabrique.CreerContrat<IGestionLicencesMetierContrat>();
            }
            catch (Exception exception)
            {
                Loggers.Default.Error(exception, "GestionLicencesInterop.GestionLicencesInterop()", new object[0]);
                AfficheException.Afficher(exception);
            }
        }

        public bool AjouterListeProduit(bool pPossedeLicenseDematBanque, bool pPossedeLicenseDematFacture, bool pPossedeLicenseOCR)
        {
            bool flag = false;
            try
            {
                List<ProduitValeur> produitValeurs = new List<ProduitValeur>();
                // Products are added in a fixed order: for example, (true, false, true) yields
                // DematBanque then DematOcr, and all false passes an empty list.
                if (pPossedeLicenseDematBanque)
                {
                    produitValeurs.Add(ProduitValeur.DematBanque);
                }
                if (pPossedeLicenseDematFacture)
                {
                    produitValeurs.Add(ProduitValeur.DematFact);
                }
                if (pPossedeLicenseOCR)
                {
                    produitValeurs.Add(ProduitValeur.DematOcr);
                }
                this._gestionLicencesProvider.Installer(Environnement.InfoCabinet, produitValeurs, ServiceGlobal.EstVersionCabinet);
                // Reached only if Installer returns without throwing.
                flag = true;
                produitValeurs = null;
            }
            catch (Exception exception)
            {
                Loggers.Default.Error(exception, "GestionLicencesInterop.AjouterListeProduit({0}, {1}, {2})", new object[] { pPossedeLicenseDematBanque, pPossedeLicenseDematFacture, pPossedeLicenseOCR });
                AfficheException.Afficher(exception);
            }
            return flag;
        }

        public bool EstInstalle(int pProduit)
        {
            bool flag = false;
            try
            {
                // The cast does not check that pProduit matches a defined ProduitValeur, and a
                // false result can mean either not installed or a caught error.
                flag = this._gestionLicencesProvider.EstInstalle(Environnement.InfoCabinet, (ProduitValeur)pProduit);
            }
            catch (Exception exception)
            {
                Loggers.Default.Error(exception, "GestionLicencesInterop.EstInstalle({0})", new object[] { pProduit });
                AfficheException.Afficher(exception);
            }
            return flag;
        }

        /// <summary>
        /// Keeps these Object members out of the class interface that COM clients see.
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
    }
}
