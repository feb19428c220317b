/*
 * Abstract remotable base for proxies that tracks the current cabinet and forwards dispatching,
 * protocol updates and workflow trace writes to the static MetierFabrique helpers. Dispatcher and
 * MettreAjoursProtocole store their result in CabinetCourant and turn a caught exception into a
 * logged, rethrown Exception carrying the arguments in its message. The trace methods instead log
 * the error and return false.
 */
using System;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Global.Metier.Contrats.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Demat;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Supervision.Exceptions;

using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Collaboratif;
using VALVIDEX.Global.Metier.Modeles.Workflow;


namespace VALVIDEX.Global.Metier.Contrats.Modeles
{
    /// <summary>
    /// Derives from MarshalByRefObject, so across a remoting or application domain boundary callers
    /// reach it by reference rather than receiving a copy.
    /// </summary>
    public abstract class ModeleProxy : MarshalByRefObject
    {
        protected virtual InfoCabinet CabinetCourant { get; set; }

        /// <summary>
        /// Dispatche l'utilisateur sur le cabinet le moins chargé
        /// </summary>
        /// <returns>le cabinet le moins chargé</returns>
        protected InfoCabinet Dispatcher(InfoCabinet pInfoCabinet)
        {
            // The argument is stored before the call, so CabinetCourant still holds it if the
            // factory call throws.
            CabinetCourant = pInfoCabinet;
            try
            {
                CabinetCourant = MetierFabrique.DispatcherCabinet(pInfoCabinet);
            }
            catch (Exception vErreur)
            {
                // The message names the cabinet, and the original error is kept as the inner
                // exception of the rethrown one.
                string message = string.Format("ModeleProxy.Dispatcher({0})", pInfoCabinet);
                Loggers.Default.Error(vErreur, message);
                throw new Exception(message, vErreur);
            }
            return CabinetCourant;
        }

        protected InfoCabinet MettreAjoursProtocole(InfoCabinet pInfoCabinet, Version pProtocole)
        {
            // As in Dispatcher, the argument is kept in CabinetCourant first so it survives a
            // throwing call.
            CabinetCourant = pInfoCabinet;
            try
            {
                CabinetCourant = MetierFabrique.MettreAJourProtocole(pInfoCabinet, pProtocole);
            }
            catch (Exception vErreur)
            {
                string message = string.Format("ModeleProxy.MettreAjoursProtocole({0}, {1})", pInfoCabinet, pProtocole);
                Loggers.Default.Error(vErreur, message);
                throw new Exception(message, vErreur);
            }
            return CabinetCourant;
        }

        #region Méthodes Workflow

        /// <summary>
        /// Ajoute le workflow en base
        /// </summary>
        /// <returns>Renvoie true si c'est ok sinon false</returns>
        protected bool AjouterTrace(WFTrace pTrace)
        {
            // Starts false so that any caught exception leaves the method reporting failure.
            bool vResEcriture = false;
            try
            {
                vResEcriture = MetierFabrique.AjouterTrace(pTrace);
            }
            catch (Exception vErreur)
            {
                Loggers.Default.Error(vErreur, "ModeleProxy.AjouterTrace(WFTrace pTrace)");
            }
            return vResEcriture;
        }

        protected bool MettreAJourTrace(WFTrace pTrace)
        {
            bool vResEcriture = false;
            try
            {
                vResEcriture = MetierFabrique.MettreAJourTrace(pTrace);
            }
            catch (Exception vErreur)
            {
                Loggers.Default.Error(vErreur, "ModeleProxy.MettreAJourTrace(WFTrace pTrace)");
            }
            return vResEcriture;
        }

        #endregion



    }
}
