using System.Collections.Generic;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Framework.Commun;

namespace VALVIDEX.Global.Metier.Contrats.Alnorio
{
	/// <summary>
	/// Définit l'ensemble des fonctionnalités métier disponibles pour l'archive des documents Alnorio.
	/// </summary>
	public interface IAlnorioMetierServeurContratBase : IMetierContratBase
	{
		/// <summary>Insère un dossier dans l'archive</summary>
		/// <param name="pDossier">Dossier à insérer</param>
		/// <returns>Vrai si l'insertion s'est bien passée</returns>
		bool Inserer(Dossier pDossier);

		/// <summary>Modifie les informations rattachées à un dossier de l'archive</summary>
		/// <param name="pDossier">Dossier à modifier</param>
		/// <returns>Vrai si la modification s'est bien passée</returns>
		bool Modifier(Dossier pDossier);

		/// <summary>Récupère un dossier par sa référence métier</summary>
		/// <param name="pReferenceMetier">Référence métier</param>
		/// <param name="pDossier">Informations du dossier récupéré</param>
		/// <returns>Vrai si la récupération s'est bien passée</returns>
		bool RecupererAvecRefMetier(ReferenceMetier pReferenceMetier, out Dossier pDossier);

		/// <summary>Récupère un dossier par sa référence technique</summary>
		/// <param name="pReferenceTechnique">Référence technique</param>
		/// <param name="pDossier">Informations du dossier récupéré</param>
		/// <returns>Vrai si la récupération s'est bien passée</returns>
		bool RecupererAvecRefTechnique(ReferenceTechnique pReferenceTechnique, out Dossier pDossier);

		/// <summary>Récupère la liste des dossiers présents dans l'archive</summary>
		/// <param name="pUtilisateur">Utilisateur devant accéder aux dossiers</param>
		/// <param name="pListeDossier">Liste des dossiers lue depuis l'archive</param>
		/// <returns>Vrai si la récupération s'est bien passée</returns>
		bool RecupererListeDesDossiers(Utilisateur pUtilisateur, out List<Dossier> pListeDossier);

		/// <summary>Récupère la liste des dossiers présents dans l'archive</summary>
		/// <param name="pUtilisateur">Utilisateur devant accéder aux dossiers</param>
		/// <param name="pListeDossier">Liste des dossiers lue depuis l'archive</param>
		/// <returns>Vrai si la récupération s'est bien passée</returns>
		bool RecupererListeDesDossiersPourComExpertWeb(Utilisateur pUtilisateur, out List<Dossier> pListeDossier);

		/// <summary>Initialise la base de données de l'archive</summary>
		/// <returns>Vrai si l'initilisation s'est bien passée</returns>
		bool InitialiserBaseDeDonnees();

		/// <summary>Vérifie si une référence technique existe déjà</summary>
		/// <param name="pReferenceTechnique">Référence technique a rechercher</param>
		/// <returns>Vrai si la référence a été trouvée</returns>
		bool ReferenceExiste(ReferenceTechnique pReferenceTechnique);

		/// <summary>Récupère la référence technique correspondant à la référence métier d'un dossier</summary>
		/// <param name="pReferenceMetier">Référence du dossier</param>
		ReferenceTechnique GetReferenceTechnique(ReferenceMetier pReferenceMetier);

		/// <summary>Récupère la référence métier correspondant à la référence technique d'un dossier</summary>
		/// <param name="pReferenceTechnique">Référence technique du dossier dont on souhaite connaître la référence métier</param>
		ReferenceMetier GetReferenceMetier(ReferenceTechnique pReferenceTechnique);

		/// <summary>Renomme une référence métier</summary>
		/// <param name="pAncienneRefMetier">Ancienne référence métier du dossier à renommer</param>
		/// <param name="pNouvelleRefMetier">Nouvelle référence du dossier</param>
		bool RenommerReferenceMetier(ReferenceMetier pAncienneRefMetier, ReferenceMetier pNouvelleRefMetier, out bool pNouvelleRefExiste);

		/// <summary>Initialise les données Alnorio (Utilisés pour les stats ainsi que pour l'attribution du droit Alnorio.</summary>
		void InitialiserDonneesAlnorio();
	}
}
