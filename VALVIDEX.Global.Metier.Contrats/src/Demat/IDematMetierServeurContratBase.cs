/*
 * Declares the server-side demat contract. Its operations match IDematMetierContratBase one for
 * one but carry no InfoCabinet, so nothing in these signatures says which cabinet a call concerns.
 */
using System.Collections.Generic;

using VALVIDEX.Framework.Metier;

using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Demat;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Workflow;

namespace VALVIDEX.Global.Metier.Contrats.Demat
{
	public interface IDematMetierServeurContratBase : IMetierContratBase
	{
		#region Paramétrage

		void InsererModifierParametrage(ReferenceTechnique pReferenceTechnique, ParametrageDocument pParametrageDocument);
		ParametrageDocument RecupererParametrage(ReferenceTechnique pReferenceTechnique, NatureDocumentGedValeur pNature);
		List<ParametrageDocument> RecupererListeParametrages(ReferenceTechnique pReferenceTechnique);
		/// <summary>
		/// Unlike the document parametrage setter, this one takes no separate ReferenceTechnique
		/// argument and reports its outcome as a bool.
		/// </summary>
		bool InsererModifierParametrageReference(ParametrageReference pParametrageReference);
		ParametrageReference RecupererParametrageReference(ReferenceTechnique pReferenceTechnique);
		WFDocument.StatutValeur RecupererStatut(ReferenceTechnique pReferenceTechnique, NatureDocumentGedValeur pNature);
		ResultatLectureReleve RecupererListeEcritures(ReferenceTechnique pReferenceTechnique, string pIdDocument);
		void SupprimerEcrituresRelevesValides(ReferenceTechnique pReferenceTechnique);

		/// <summary>
		/// Stores complementary period information for one statement document of the reference and
		/// returns a bool outcome.
		/// </summary>
		bool InsererModifierInfosReleve_DatesPeriode(ReferenceTechnique pReferenceTechnique, string pIdDocument, InformationsComplementairesReleve pInfos);

		#endregion

		#region ProfilsB2B

		/// <summary>
		/// Profiles are keyed by an integer id, and RecupererTypeProfilB2B returns an int type for
		/// such an id.
		/// </summary>
		bool InsererModifierProfilB2B(int pIdProfil, string pNomProfil, int pIdUtilisateur, string pEmetteur);
		void RecupererProfilB2B(out List<ProfilB2B> pListeProfilB2b);
		void RecupererListeInfosProfilB2B(out Dictionary<string, int> pListeProfilB2b);
		int RecupererTypeProfilB2B(int pIDProfil);

		void RecupererStatsDemat(out Dictionary<string, List<int>> plistStatDemat);

		#endregion
	}
}
