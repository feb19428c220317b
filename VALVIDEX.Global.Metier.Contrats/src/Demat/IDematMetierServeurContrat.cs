using System.Collections.Generic;

using System.IO;

using VALVIDEX.Framework.Metier;
using VALVIDEX.Framework.Commun.Modeles;

using VALVIDEX.Global.Metier.Modeles;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Workflow;

namespace VALVIDEX.Global.Metier.Contrats.Demat
{
	/// <summary>
	/// Server-only statement and multi-rate VAT operations, added on top of the server settings
	/// contract; they take no firm because they run on that firm's server.
	/// </summary>
	public interface IDematMetierServeurContrat : IDematMetierServeurContratBase
	{
		#region Relevés

		/// <summary>
		/// Extrait à partir du fichier de mot la liste des écritures pour créer une liste des saisies
		/// Il y aura un enregistrement par écriture  <see cref="EcritureDemat">EcritureDemat</see>et attribution d'une image lettre pour chacune d'entre elles
		/// Puis création des écritures de relevés <see cref="EcritureReleve">EcritureReleve</see>à partir des liste des saisies <see cref="EcritureDemat">EcritureDemat</see>
		/// </summary>
		/// <param name="pFichierDeMot">Flux du fichier OCR contenant le résultat du passage du fichier de mot dans Win-PDF</param>
		/// <param name="pRefTechnique">Référence technique en cours de traitement</param>
		/// <param name="pIdDocument">Document relevé assiociée à la liste des écritures</param>
		/// <param name="pResolutionX">Résolution X du scan</param>
		/// <param name="pResolutionY">Résolution Y du scan</param>
		/// <param name="pDimensionX">Largeur du scan (en pixels)</param>
		/// <param name="pDimensionY">Hauteur du scan (en pixels)</param>
		void CreerEcritureAPartirDuReleve(Stream pFichierDeMot, ReferenceTechnique pRefTechnique, string pIdDocument, int pResolutionX, int pResolutionY, int pDimensionX, int pDimensionY);

		#endregion

		#region MULTI_TVA
		/// <summary>
		/// Recupère le résultat du traitement multi-taux de la TVA au niveau du serveur
		/// </summary>
		bool RechercherMultiTauxTVA(WFDocument pWfDocument, RemotingStream pFluxServeur);
	   
		/// <summary>
		/// Si un résultat existe pour un document donné, le supprime au niveau du serveur
		/// </summary>
		bool Supprimer_ResultatMultiTaux(ReferenceTechnique pReference, string pIdDocument);

		/// <summary>
		/// Recupere le résultat au niveau du serveur si ce dernier existe
		/// </summary>
		bool Recuperer_ResultatMultiTaux(ReferenceTechnique pReference, string pIdDocument, out List<global::VALVIDEX.Global.Metier.Modeles.Demat.MultiTaux.ResultatsFacture> pListeResultatMultiTaux);
		#endregion

	}   
}
