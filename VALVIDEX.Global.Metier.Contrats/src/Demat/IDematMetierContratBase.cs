/*
 * Declares the demat business contract for document parametrage per reference and nature,
 * statement entries and period dates, and B2B profiles and demat statistics. Every operation takes
 * an InfoCabinet first. IDematMetierServeurContratBase declares the same operations without that
 * argument, so each method here has a same-named counterpart there.
 */
using System.Collections.Generic;

using VALVIDEX.Framework.Metier;

using VALVIDEX.Global.Metier.Modeles;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Demat;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Workflow;

namespace VALVIDEX.Global.Metier.Contrats.Demat
{
	public interface IDematMetierContratBase : IMetierContratBase
	{
		#region Paramétrage

		void InsererModifierParametrage(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, ParametrageDocument pParametrageDocument);
		/// <summary>
		/// Looks up the one ParametrageDocument for the given nature within the reference, whereas
		/// RecupererListeParametrages returns every one for the reference.
		/// </summary>
		ParametrageDocument RecupererParametrage(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, NatureDocumentGedValeur pNature);
		List<ParametrageDocument> RecupererListeParametrages(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique);
		bool InsererModifierParametrageReference(InfoCabinet pInfoCabinet, ParametrageReference pParametrageReference);			 
		ParametrageReference RecupererParametrageReference(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique);		
		WFDocument.StatutValeur RecupererStatut(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, NatureDocumentGedValeur pNature);
		/// <summary>
		/// Entries are read for a single statement document, named by its string identifier, within
		/// the given reference.
		/// </summary>
		ResultatLectureReleve RecupererListeEcritures(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument);
		void SupprimerEcrituresRelevesValides(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique);

		bool InsererModifierInfosReleve_DatesPeriode(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument, InformationsComplementairesReleve pInfos);
		#endregion

		#region ProfilsB2B

		bool InsererModifierProfilB2B(InfoCabinet pInfoCabinet, int pIdProfil, string pNomProfil, int pIdUtilisateur, string pEmetteur);
		/// <summary>
		/// The B2B profile getters and RecupererStatsDemat return their data through out parameters
		/// rather than a return value.
		/// </summary>
		void RecupererProfilB2B(InfoCabinet pInfoCabinet, out List<ProfilB2B> pListeProfilB2b);
		void RecupererListeInfosProfilB2B(InfoCabinet pInfoCabinet, out Dictionary<string, int> pListeProfilB2b);
		int RecupererTypeProfilB2B(InfoCabinet pInfoCabinet, int pIDProfil);

		void RecupererStatsDemat(InfoCabinet pInfoCabinet, out Dictionary<string, List<int>> plistStatDemat);
		#endregion

	}
}
