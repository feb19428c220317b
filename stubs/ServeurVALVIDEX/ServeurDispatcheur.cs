using System;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Contrats.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Workflow;

namespace ServeurVALVIDEX
{
    /// <summary>
    /// Répartiteur des cabinets (IDispatcheurMetierServeurContrat) : ce serveur sert un seul cabinet,
    /// et aucun travail du code n'appelle ses membres (MetierFabrique.DispatcherCabinet n'a pas d'appelant).
    /// </summary>
    public class ServeurDispatcheur : MarshalByRefObject, IDispatcheurMetierServeurContrat
    {
        bool IMetierContratBase.TesterAssembly()
        {
            return true;
        }

        bool IDispatcheurMetierServeurContrat.RecupererInfoCabinet(InfoCabinet pInfoCabinet) { throw new NotSupportedException(); }
        bool IDispatcheurMetierServeurContrat.MettreAJourProtocole(InfoCabinet pInfoCabinet, Version pVersionProtocole) { throw new NotSupportedException(); }
        bool IDispatcheurMetierServeurContrat.AjouterTrace(WFTrace pTrace) { throw new NotSupportedException(); }
        bool IDispatcheurMetierServeurContrat.MettreAJourTrace(WFTrace pTrace) { throw new NotSupportedException(); }
    }
}
