/*
 * Declares a provider holding a JeDeclareParam configuration, settable directly or through
 * Initialiser, with authentication, list and EDI deposit calls returning bool.
 */
using VALVIDEX.Global.Metier.Modeles.JeDeclare;

namespace VALVIDEX.Global.Metier.Contrats.JeDeclare
{
	public interface IJeDeclareWebServiceProviderContrat
	{
		JeDeclareParam Configuration { get; set; }

		bool Initialiser(JeDeclareParam pConfiguration);
		bool Authentification();
		bool RecupererListeListeDisponibilite(RequeteListeParam pRequeteListeParam);
		bool DeposerFichierEDI(string pTypeProcedure, string pFichierAEnvoyer, string pSujetDuDepot);
	}
}
