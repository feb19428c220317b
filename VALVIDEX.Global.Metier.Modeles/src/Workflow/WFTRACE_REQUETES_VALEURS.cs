/*
 * Selects which workflow trace query to run, by flow or by document.
 */
using VALVIDEX.Framework.Metier;

namespace VALVIDEX.Global.Metier.Modeles.Workflow
{
    public enum WFTRACE_REQUETES_VALEURS
    {
        REPARTITION_FLUX_PRESTATAIRE = 0,

        REPARTITION_DOC_PRESTATAIRE = 1
    }
}
