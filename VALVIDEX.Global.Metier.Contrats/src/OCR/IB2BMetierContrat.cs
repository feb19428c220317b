/*
 * Extends the B2B base contract with two calls that take an InfoCabinet and return their data only
 * through out parameters.
 */
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Framework.Metier;

namespace VALVIDEX.Global.Metier.Contrats.OCR
{
	public interface IB2BMetierContrat : IB2BMetierContratBase, IMetierContratBase
	{
		/// <summary>
		/// Returns, for one index of a profile, a page number, anchor and value rectangles as four
		/// ints each, two strings and a short.
		/// </summary>
		bool RecupererInfosIndexDocument(InfoCabinet pInfoCabinet, int pIdProfil, int pIdIndex, out int pNumeroPage, out int pRectAncreGauche, out int pRectAncreHaut, out int pRectAncreDroite, out int pRectAncreBas, out int pRectValeurGauche, out int pRectValeurHaut, out int pRectValeurDroite, out int pRectValeurBas, out string pValeur, out string pAncre, out short pSemantique);
		bool TraitementRecupererProfilDocument(InfoCabinet pInfoCabinet, out int pIdProfil, out string pNomProfil, out string pRefDossierProfil);
	}
}
