/*
 * Lists the possible outcomes when checking whether an update can proceed.
 */
using VALVIDEX.Framework.Metier;

namespace VALVIDEX.Global.Metier.Contrats.ServeurApplications
{
    public enum MiseAJourCDPossibleValeur
    {
        /// <summary>
        /// Zero, so an unassigned or default value of this enum reads as Inconnue.
        /// </summary>
        Inconnue = 0,
        MiseAJourPossible,
        MiseAJourImpossibleCDTropAncien,
        MiseAJourImpossibleMettreServeurAJourAvant,
        MiseAJourImpossibleMettreAttendreMiseAJourServeur,
    }
}
