using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Metier;

namespace VALVIDEX.Global.Metier.Modeles.Workflow
{
    /// <summary>
    /// INCONNU is -1; WORKFLOW_SANS_MOTS skips word-based processing.
    /// </summary>
    public enum WorkflowTypeTraitementValeurs
    {
        /// <summary>
        /// Inconnu
        /// </summary>
        INCONNU = -1,

        /// <summary>
        /// Traitement standard basé sur le parcours.
        /// </summary>
        WORKFLOW = 0,

        /// <summary>
        /// Traitement spécifique sans mots.
        /// </summary>
        WORKFLOW_SANS_MOTS = 1
    }
}
