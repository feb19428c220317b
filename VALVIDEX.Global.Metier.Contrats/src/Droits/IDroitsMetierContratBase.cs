using System;
using System.Collections.Generic;

using VALVIDEX.Framework.Metier;

using VALVIDEX.Global.Metier.Modeles;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Alnorio;

namespace VALVIDEX.Global.Metier.Contrats.Droits
{
	/// <summary>
	/// Client form of the users-and-rights contract. Every method takes the firm first;
	/// IDroitsMetierServeurContratBase mirrors these methods without it, so both forms must change
	/// together.
	/// </summary>
	public interface IDroitsMetierContratBase : IMetierContratBase
	{
		/// <summary>
		/// Vérifie si un utilisateur avec le login donné existe dans le système
		/// </summary>
		/// <param name="pInfoCabinet">Informations du cabinet</param>
		/// <param name="pLogin">Le login</param>
		/// <param name="pUtilisateur">L'utilisateur correspondant</param>
		/// <returns>Vrai si il s'agit d'un utilisateur valide</returns>
		bool Existe(InfoCabinet pInfoCabinet, string pLogin, out Utilisateur pUtilisateur);

		/// <summary>
		/// Insère un nouvel utilisateur dans le système avec le mot de passe fourni
		/// </summary>
		/// <param name="pInfoCabinet">Informations du cabinet</param>
		/// <param name="pUtilisateur">L'utilisateur à insérer</param>
		/// <param name="pReferenceTechnique">Référence technique à associer à l'utilisateur externe</param>
		/// <param name="pMotDePasse">Le mot de passe pour le login</param>
		/// <param name="pMotDePasseMsg">Le mot de passe qui sera envoyé par mail (chiffré)</param>
		/// <param name="pIdentifiant">Identifiant du nouvel utilisateur après la création</param>
		/// <returns>Vrai si l'utilisateur a été inséré correctement</returns>
		bool Inserer(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ReferenceTechnique pReferenceTechnique, String pMotDePasse, String pMotDePasseMsg, out int pIdentifiant);

		/// <summary>
		/// Modifie le login/mot de passe d'un utilisateur déjà existant
		/// </summary>
		/// <param name="pInfoCabinet">Informations du cabinet</param>
		/// <param name="pUtilisateur">L'utilisateur à modifier</param>		
		/// <param name="pMotDePasse">Le nouveau mot de passe pour le login</param>
		/// <param name="pMotDePasseMsg">Le mot de passe qui sera envoyé par mail (chiffré)</param>
		/// <returns>Vrai si l'utilisateur a été modifé correctement</returns>
		bool Modifier(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, String pMotDePasse, String pMotDePasseMsg);

		/// <summary>
		/// Récupère le mot de passe pour l'envoi du mail
		/// </summary>
		/// <param name="pInfoCabinet">Informations du cabinet</param>
		string RecupererMotDePasseMail(InfoCabinet pInfoCabinet, int pIdUtilisateur);

		/// <summary>
		/// Ajoute un dossier (ReferenceTechnique) pour un utilisateur externe.
		/// </summary>
		/// <param name="pInfoCabinet">Informations du cabinet</param>
		/// <param name="pUtilisateur">L'utilisateur concerné</param>
		/// <param name="pReferenceTechnique">Le dossier à lui ajouter</param>
		/// <returns>Vrai si l'opération s'est bien passée</returns>
		bool AjouterDossierPourUnUtilisateur(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ReferenceTechnique pReferenceTechnique);

		/// <summary>
		/// Enlève un dossier (ReferenceTechnique) pour un utilisateur externe.
		/// </summary>
		/// <param name="pInfoCabinet">Informations du cabinet</param>
		/// <param name="pUtilisateur">L'utilisateur concerné</param>
		/// <param name="pReferenceTechnique">Le dossier à enlever</param>
		/// <returns>Vrai si l'opération s'est bien passée</returns>
		bool EnleverDossierPourUnUtilisateur(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ReferenceTechnique pReferenceTechnique);

		/// <summary>
		/// Supprime l'utilisateur aisni que tous les dossiers qui y sont associés (Relations entre Utilisateurs et ReferencesTechniques)
		/// </summary>
		/// <param name="pInfoCabinet">Informations du cabinet</param>
		/// <param name="pUtilisateur">L'utilisateur Externe à supprimer, l'utilisateur peut être passé avec uniquement son identifiant</param>
		/// <returns>Vrai si tout s'est bien passé</returns>
		bool Supprimer(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur);

		/// <summary>
		/// Récupère un utilisateur externe à partir de son identifiant. Il n'y aura 
		/// </summary>
		/// <param name="pInfoCabinet">Informations du cabinet</param>
		/// <param name="pIdUtilisateur">L'id de l'utilisateur à récupérer</param>
		/// <param name="pUtilisateur">Utilisateur résultant</param>
		/// <returns>Vrai si tout s'est bien passé</returns>
		bool Recuperer(InfoCabinet pInfoCabinet, int pIdUtilisateur, out Utilisateur pUtilisateur);

		/// <summary>
		/// Récupère le nombre de dossier associé à un utilisateur externe.
		/// </summary>
		/// <param name="pInfoCabinet">Informations du cabinet</param>
		/// <param name="pIdUtilisateur">L'identifiant de l'utilisateur</param>
		int RecupererNombreDeDossiers(InfoCabinet pInfoCabinet, int pIdUtilisateur);

		/// <summary>
		/// Récupère la liste des utilisateurs internes. Aucun info autre que la liste des utilisateurs internes n'est récupérée
		/// </summary>
		/// <param name="pInfoCabinet">Informations du cabinet</param>
		/// <param name="pSupprime">Vrai si les utilisateurs supprimés doivent être renvoyés</param>
		/// <param name="pListeUtilisateur">Liste des utilisateurs internes</param>
		/// <returns>Vrai si tout s'est bien passé</returns>
		bool ListeDesUtilisateursInternes(InfoCabinet pInfoCabinet, Boolean pSupprime, out List<Utilisateur> pListeUtilisateur);

		/// <summary>
		/// Récupère la liste des utilisateurs externes liés à un dossier. Aucun info autre que la liste des utilisateurs externes
		/// n'est récupérée.
		/// </summary>
		/// <param name="pInfoCabinet">Informations du cabinet</param>
		/// <param name="pReferenceTechnique">Le dossier à chercher</param>
		/// <param name="pSupprime">Vrai si les utilisateurs supprimés doivent être renvoyés</param>
		/// <param name="pListeUtilisateur">La liste des utilisateurs externes liés au dossier</param>
		bool ListeDesUtilisateursExternes(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, bool pSupprime, out List<Utilisateur> pListeUtilisateur);

		/// <summary>
		/// Récupère la liste des utilisateurs (internes et externes) liés à un dossier/référence. Aucun info autre que 
		/// la liste des utilisateurs. Les numéro sont null.
		/// </summary>
		/// <param name="pInfoCabinet">Informations du cabinet</param>
		/// <param name="pReferenceTechnique">Le dossier à chercher</param>
		/// <param name="pListeUtilisateur">Liste des utilisateurs</param>
		bool ListeDesUtilisateursDossier(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, out List<Utilisateur> pListeUtilisateur);

		/// <summary>
		/// Récupère la liste des références associées à un utilisateur externe
		/// </summary>
		/// <param name="pInfoCabinet">Informations du cabinet</param>
		/// <returns>Vrai si tout s'est bien passé</returns>
		bool ListeDesReferencesDUnUtilisateurExterne(InfoCabinet pInfoCabinet, int pIdUtilisateur, out List<ReferenceTechnique> pListeReferenceTechnique);

		/// <summary>
		/// Récupère la liste des dossiers associées à un utilisateur externe, la liste sera de type dossiers et non référence comme la méthode ListeDesReferencesDUnUtilisateurExterne
		/// </summary>
		/// <param name="pInfoCabinet">Informations du cabinet</param>
		bool ListeDesDossiersDUnUtilisateurExterne(InfoCabinet pInfoCabinet, int pIdUtilisateur, out List<Dossier> pListeDossiers);

		/// <summary>
		/// S'authentifie à partir d'un login/mot de passe
		/// </summary>
		/// <param name="pInfoCabinet">Informations du cabinet</param>
		/// <param name="pLogin">Login</param>
		/// <param name="pMotDePasse">Mot de passe</param>
		/// <param name="pUtilisateur">Utilisateur résultant</param>
		/// <returns>Vrai si l'authentification est bonne</returns>
		bool AuthentifierUtilisateur(InfoCabinet pInfoCabinet, string pLogin, string pMotDePasse, out Utilisateur pUtilisateur);

		/// <summary>
		/// S'authentifie en tant qu'admin, puis en tant que l'utilisateur spécifié - et renvoie alors l'utilisateur avec droits + identification des sous utilisateurs
		/// </summary>
		/// <param name="pInfoCabinet">Informations du cabinet</param>
		/// <param name="pIdUtilisateur">Identifiant de l'utilisateur</param>
		/// <param name="pUtilisateur">Utilisateur résultant</param>
		bool AuthentifierUtilisateurAutomatiquement(InfoCabinet pInfoCabinet, string pLoginAdmin, string pMDPAdmin, int pIdUtilisateur, out Utilisateur pUtilisateur);

		/// <summary>
		/// S'authentifie en tant qu'admin, puis en tant que l'utilisateur spécifié - et renvoie alors l'utilisateur avec droits + identification des sous utilisateurs
		/// </summary>
		/// <param name="pInfoCabinet">Informations du cabinet</param>
		/// <param name="pUtilisateur">Utilisateur résultant</param>
		bool AuthentifierUtilisateurAutomatiquement_ViaLogin(InfoCabinet pInfoCabinet, string pLoginAdmin, string pMDPAdmin, string pLogin, ReferenceTechnique pReferenceTechnique, out Utilisateur pUtilisateur);

		/// <summary>
		/// Génère un nouveau mot de passe pour l'utilisateur externe
		/// </summary>
		/// <param name="pInfoCabinet">Informations du cabinet</param>
		/// <param name="pUtilisateur">L'utilisateur à modifier</param>
		bool RegenererMotDePasse(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur);

		/// <summary>
		/// Vérifie si l'utilisateur a accès à la reference spécifiée. Seul à en avoir le droit dans le cas d'un utilisateur externe c'est le cabinet.
		/// </summary>
		/// <param name="pInfoCabinet">Informations du cabinet</param>
		/// <param name="pUtilisateur">L'utilisateur</param>
		/// <param name="pReferenceTechnique">La reference à tester</param>
		/// <returns>Vrai si il y a accès</returns>
		bool EstAccesAutorise(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ReferenceTechnique pReferenceTechnique);

		/// <summary>
		/// Permet de savoir si il y a au moins un utilisateurs internes de présent dans la base de données.
		/// </summary>
		/// <param name="pInfoCabinet">Informations du cabinet</param>
		/// <returns>Vrai si il y a au moins 1 utilisateur</returns>
		bool PresenceDUtilisateursInternes(InfoCabinet pInfoCabinet);

		/// <summary>
		/// Récupère l'identifiant de l'utilisateur à partir du login spécifié
		/// </summary>
		/// <param name="pInfoCabinet">Informations du cabinet</param>
		int Recuperer(InfoCabinet pInfoCabinet, string pLogin);

		/// <summary>
		/// Permet à un utilisateur d'aller récupérer le fichier des logs sur le serveur
		/// </summary>
		VALVIDEX.Framework.Commun.Modeles.RemotingStream RecupererLogDuServeur(InfoCabinet pInfoCabinet);

		/// <summary>
		/// Récupère le droit de l'utilisateur sur la gestion des profils. Uniquement pour version Cabinet
		/// L'utilisateur verifie tout seul ses droit de Gestion Généraux (Détails Droits). La version externe vériie ses droits avant de faire quoi que ce soit dans ce domaine
		/// Pour le cabinet on a pas besoin de vérifier. on autorise l'admin et les différents droits suivants
		/// </summary>
		bool RecupererDroitGestionProfils(InfoCabinet pInfoCabinet, out Boolean pDroitGestionProfils);

		/// <summary>
		/// pEstVersionCabinet tells the firm edition from the external one. On failure,
		/// pMessageErreur carries the reason to show the user.
		/// </summary>
		bool TesterServeurDemat(InfoCabinet pInfoCabinet, bool pEstVersionCabinet, string pVersionServeurDemat, out string pMessageErreur);

		/// <summary>
		/// Modifie la valeur du droit de gestion des profils. Uniquement pour version Cabinet
		/// </summary>
		bool ModifierDroitGestionProfils(InfoCabinet pInfoCabinet, bool pDroitGestionProfils);

		/// <summary>
		/// Saves a batch of user changes in one call; the boolean covers the whole list.
		/// </summary>
		bool EnregistrerModificationUtilisateurs(InfoCabinet pInfoCabinet, List<Utilisateur> pListeUtilisateurs);
	}
}
