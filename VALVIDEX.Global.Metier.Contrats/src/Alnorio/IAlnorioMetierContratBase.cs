using System.Collections.Generic;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Framework.Commun;

namespace VALVIDEX.Global.Metier.Contrats.Alnorio
{
	/// <summary>
	/// Définit l'ensemble des fonctionnalités métier disponibles pour l'archive des documents Alnorio.
	/// </summary>
	public interface IAlnorioMetierContratBase : IMetierContratBase
	{
		/// <summary>Insère un dossier dans l'archive</summary>
		/// <param name="pInfoCabinet">Informations concernant l'archive visée</param>
		/// <param name="pDossier">Dossier à insérer</param>
		/// <returns>Vrai si l'insertion s'est bien passée</returns>
		bool Inserer(InfoCabinet pInfoCabinet, Dossier pDossier);

		/// <summary>Modifie les informations rattachées à un dossier de l'archive</summary>
		/// <param name="pInfoCabinet">Informations concernant l'archive visée</param>
		/// <param name="pDossier">Dossier à modifier</param>
		/// <returns>Vrai si la modification s'est bien passée</returns>
		bool Modifier(InfoCabinet pInfoCabinet, Dossier pDossier);

		/// <summary>Récupère un dossier par sa référence métier</summary>
		/// <param name="pInfoCabinet">Informations concernant l'archive visée</param>
		/// <param name="pReferenceMetier">Référence métier</param>
		/// <param name="pDossier">Informations du dossier récupéré</param>
		/// <returns>Vrai si la récupération s'est bien passée</returns>
		bool RecupererAvecRefMetier(InfoCabinet pInfoCabinet, ReferenceMetier pReferenceMetier, out Dossier pDossier);

		/// <summary>Récupère un dossier par sa référence technique</summary>
		/// <param name="pInfoCabinet">Informations concernant l'archive visée</param>
		/// <param name="pReferenceTechnique">Référence technique</param>
		/// <param name="pDossier">Informations du dossier récupéré</param>
		/// <returns>Vrai si la récupération s'est bien passée</returns>
		bool RecupererAvecRefTechnique(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, out Dossier pDossier);

		/// <summary>Récupère la liste des dossiers présents dans l'archive</summary>
		/// <param name="pInfoCabinet">Informations concernant l'archive visée</param>
		/// <param name="pUtilisateur">Utilisateur devant accéder aux dossiers</param>
		/// <param name="pListeDossier">Liste des dossiers lue depuis l'archive</param>
		/// <returns>Vrai si la récupération s'est bien passée</returns>
		bool RecupererListeDesDossiers(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, out List<Dossier> pListeDossier);

		/// <summary>Récupère la liste des dossiers présents dans l'archive pour l'authentification COM Expert Web</summary>
		/// <param name="pInfoCabinet">Informations concernant l'archive visée</param>
		/// <param name="pUtilisateur">Utilisateur devant accéder aux dossiers</param>
		/// <param name="pListeDossier">Liste des dossiers lue depuis l'archive</param>
		/// <returns>Vrai si la récupération s'est bien passée</returns>
		bool RecupererListeDesDossiersPourComExpertWeb(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, out List<Dossier> pListeDossier);

		/// <summary>Initialise la base de données de l'archive</summary>
		/// <param name="pInfoCabinet">Informations concernant l'archive visée</param>
		/// <returns>Vrai si l'initilisation s'est bien passée</returns>
		bool InitialiserBaseDeDonnees(InfoCabinet pInfoCabinet);

		/// <summary>Vérifie si une référence technique existe déjà</summary>
		/// <param name="pInfoCabinet">Informations concernant l'archive visée</param>
		/// <param name="pReferenceTechnique">Référence technique a rechercher</param>
		/// <returns>Vrai si la référence a été trouvée</returns>
		bool ReferenceExiste(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique);

		/// <summary>Récupère la référence technique par rapport à la référence métier</summary>
		/// <param name="pInfoCabinet">Informations concernant l'archive visée</param>
		/// <param name="pReferenceMetier">Référence métier du dossier</param>
		ReferenceTechnique GetReferenceTechnique(InfoCabinet pInfoCabinet, ReferenceMetier pReferenceMetier);

		/// <summary>Récupère la référence métier par rapport à la référence technique</summary>
		/// <param name="pInfoCabinet">Informations concernant l'archive visée</param>
		/// <param name="pReferenceTechnique">Référence technique du dossier dont on souhaite connaître la référence métier</param>
		ReferenceMetier GetReferenceMetier(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique);

		/// <summary>Renomme une référence métier</summary>
		/// <param name="pInfoCabinet">Informations concernant l'archive visée</param>
		/// <param name="pAncienneRefMetier">Ancienne référence métier du dossier à renommer</param>
		/// <param name="pNouvelleRefMetier">Nouvelle référence du dossier</param>
		bool RenommerReferenceMetier(InfoCabinet pInfoCabinet, ReferenceMetier pAncienneRefMetier, ReferenceMetier pNouvelleRefMetier, out bool pNouvelleRefExiste);

		/// <summary>Initialise les données Alnorio (Utilisés pour les stats ainsi que pour l'attribution du droit Alnorio.</summary>
		/// <param name="pInfoCabinet">Informations concernant l'archive visée</param>
		void InitialiserDonneesAlnorio(InfoCabinet pInfoCabinet);
	}
}
