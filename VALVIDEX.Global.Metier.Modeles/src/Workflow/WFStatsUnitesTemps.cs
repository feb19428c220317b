/*
 * Time units used to group workflow statistics, from minutes to months.
 */
namespace VALVIDEX.Global.Metier.Modeles.Workflow
{
    public enum WFStatsUnitesTemps
    {
        Minutes = 0,

        Heures = 1,

        Jours = 2,

        Semaines = 3,

        Mois = 4
    }
}
