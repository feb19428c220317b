/*
 * Extends IDroitsMetierServeurContratBase with one operation, VerifierLesUtilisateursVALVIDEX,
 * which takes no arguments and returns nothing.
 */
using VALVIDEX.Framework.Metier;
using VALVIDEX.Framework.Commun.Modeles;

using VALVIDEX.Global.Metier.Modeles;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Alnorio;

namespace VALVIDEX.Global.Metier.Contrats.Droits
{
	public interface IDroitsMetierServeurContrat : IDroitsMetierServeurContratBase
	{
		void VerifierLesUtilisateursVALVIDEX();
	}
}
