using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Reference;
using System.Collections.Generic;
using VALVIDEX.Framework.Metier;
namespace VALVIDEX.Global.Metier.Contrats.Alnorio
{
	/// <summary>
	/// Contrat métier disposant d'une méthode supplémentaire
	/// </summary>
	public interface IAlnorioMetierContrat : IAlnorioMetierContratBase, IMetierContratBase
	{
		//Méthodes supplémentaires
		#region --- RecupererCorrespondanceReferenceTechnique ---

		/// <summary>
		/// Récupère les liaisons entre chaque référence distincte
		/// </summary>
		/// <param name="pInfoCabinet">Informations concernant l'archive visée</param>
		/// <param name="pUtilisateur">Utilisateur devant accéder aux dossiers</param>
		/// <param name="pDicoReference">Correspondances entre références techniques et références métier</param>
		/// <returns>Vrai si la récupération s'est bien passée</returns>
		bool RecupererCorrespondanceReferences(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, out Dictionary<ReferenceTechnique, ReferenceMetier> pDicoReference);
	}

	#endregion
}
