using System;
using System.Collections.Generic;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Contrats.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Dispatching;

namespace VALVIDEX.Global.Metier.Contrats
{
    /// <summary>
    /// Dispatcher-side proxy contract for firm statistics, permissions and box lookups.
    /// </summary>
    public interface IDispatcheurMetierProxyContrat : IDispatcheurMetierContratBase
    {
        SerieChartData<Int32> RecupererNombreDocumentsParBox(InfoCabinet pInfoCabinet);

        /// <summary>
        /// The dates are passed as strings, so their format must match what the implementation
        /// expects.
        /// </summary>
        SerieChartData<Int32> RecupererSerie(InfoCabinet pInfoCabinet, string pDateDebut, string pDateFin, List<string> pReference, TypeSerieValeur pTypeSerie);

        /// <summary>
        /// Indique si le service interne est autorisé
        /// </summary>
        /// <param name="pInfoCabinet">informations du cabinet</param>
        /// <returns>vrai/faux selon l'autorisation</returns>
        bool RecupererUtilInterneAutoriseService(InfoCabinet pInfoCabinet);

        /// <summary>
        /// Récupérer la liste des box pour la liste de references passée en paramétre
        /// </summary>
        /// <param name="pInfoCabinet">informations du cabinet concerné</param>
        /// <param name="pReference">liste des references </param>
        /// <param name="pListeInfoBox">liste des box trouvées pour la liste de references passée en paramétre</param>
        bool RecupererListeBoxParReference(InfoCabinet pInfoCabinet, List<string> pReference, out List<InfoDematBox> pListeInfoBox);

    }
}
