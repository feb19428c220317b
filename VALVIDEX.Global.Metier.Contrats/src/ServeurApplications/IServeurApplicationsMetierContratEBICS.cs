/*
 * Extends the client applications contract with two EBICS file calls, each taking an InfoCabinet
 * and returning a bool.
 */
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Serveur;
namespace VALVIDEX.Global.Metier.Contrats.ServeurApplications
{
	public interface IServeurApplicationsMetierContratEBICS : IServeurApplicationsMetierClientContrat, IMetierContratBase
	{
		/// <summary>
		/// Hands back the file as a RemotingStream together with its name; that name is what
		/// SupprimerFichierEBICS takes.
		/// </summary>
		bool RecupererFichierEBICS(InfoCabinet pInfoCabinet, out RemotingStream pFlux, out string pNomFichier);
		bool SupprimerFichierEBICS(InfoCabinet pInfoCabinet, string pNomFichier);
	}
}
