/*
 * Extends the JeDeclare server base contract with two more operations, each reporting its outcome
 * as a bool.
 */
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Modeles.JeDeclare;

namespace VALVIDEX.Global.Metier.Contrats.JeDeclare
{
	public interface IJeDeclareMetierServeurContrat : IJeDeclareMetierServeurContratBase, IMetierContratBase
	{
		bool RecupererRelevesBancaires();
		bool InsererRecuperationDansHistorique(RecuperationJedeclare pRecuperation);
	}
}
