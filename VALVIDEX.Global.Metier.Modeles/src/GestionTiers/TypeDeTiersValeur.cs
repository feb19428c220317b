/*
 * Classifies third parties as client, supplier, employee, creditor or bank, with Inconnu -1 for
 * unset values.
 */
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Modeles.GestionLicences;

namespace VALVIDEX.Global.Metier.Modeles.GestionTiers
{
    public enum TypeDeTiersValeur
    {
        Inconnu = -1,

        Client = 0,

        Fournisseur = 1,

        Salarie = 2,

        Creancier = 3,

        Banque = 4,
    }
}
