/*
 * Declares the server-side dispatcher contract. It adds to IDispatcheurMetierContratBase a
 * cabinet-information lookup, a protocol version update, and the creation or update of workflow
 * traces, each reporting success as a bool.
 */
using System;

using VALVIDEX.Framework.Metier;

using VALVIDEX.Global.Metier.Modeles;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Workflow;

namespace VALVIDEX.Global.Metier.Contrats.Dispatching
{
	public interface IDispatcheurMetierServeurContrat : IDispatcheurMetierContratBase
	{
		bool RecupererInfoCabinet(InfoCabinet pInfoCabinet);
		bool MettreAJourProtocole(InfoCabinet pInfoCabinet, Version pVersionProtocole);

		bool AjouterTrace(WFTrace pTrace);
		bool MettreAJourTrace(WFTrace pTrace);
	}
}
