using System.Collections.Generic;
using System.Threading;
using VALVIDEX.Global.Metier.Modeles.Workflow;

namespace VALVIDEX.Global.Interop.Workflow
{
    /// <summary>
    /// Paramètres du thread de chargement des flux dans le cache : documents à charger et évènement d'arrêt.
    /// </summary>
    public class ParametreThreadChargementFlux
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="pListeWFDocuments">Documents dont les flux sont chargés</param>
        /// <param name="pStopChargementFlux">Évènement qui arrête le chargement</param>
        public ParametreThreadChargementFlux(List<WFDocument> pListeWFDocuments, ManualResetEvent pStopChargementFlux)
        {
            ListeWFDocuments = pListeWFDocuments;
            StopChargementFlux = pStopChargementFlux;
        }

        /// <summary>
        /// Documents dont les flux sont chargés
        /// </summary>
        public List<WFDocument> ListeWFDocuments { get; private set; }

        /// <summary>
        /// Évènement qui arrête le chargement
        /// </summary>
        public ManualResetEvent StopChargementFlux { get; private set; }
    }
}
