using System;
using System.Collections.Generic;

using VALVIDEX.Framework.Metier;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Global.Metier.Modeles;

using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Alnorio;

namespace VALVIDEX.Global.Metier.Contrats.Droits
{
	/// <summary>
	/// Server form of IDroitsMetierContratBase without the firm argument. Note that
	/// AuthentifierUtilisateurAutomatiquement_ViaLogin has no ReferenceTechnique parameter here,
	/// unlike the client form.
	/// </summary>
	public interface IDroitsMetierServeurContratBase : IMetierContratBase
	{
		/// <summary>
		/// Vérifie si un utilisateur avec le login donné existe dans le système
		/// </summary>
		/// <param name="pLogin">Le login</param>
		/// <param name="pUtilisateur">L'utilisateur correspondant</param>
		/// <returns>Vrai si il s'agit d'un utilisateur valide</returns>
		bool Existe(string pLogin, out Utilisateur pUtilisateur);

		/// <summary>
		/// Insère un nouvel utilisateur dans le système avec le mot de passe fourni
		/// </summary>
		/// <param name="pUtilisateur">L'utilisateur à insérer</param>
		/// <param name="pReferenceTechnique">Référence technique à associer à l'utilisateur externe</param>
		/// <param name="pMotDePasse">Le mot de passe pour le login</param>
		/// <param name="pMotDePasseMsg">Le mot de passe qui sera envoyé par mail (chiffré)</param>
		/// <param name="pIdentifiant">Identifiant du nouvel utilisateur après la création</param>
		/// <returns>Vrai si l'utilisateur a été inséré correctement</returns>
		bool Inserer(Utilisateur pUtilisateur, ReferenceTechnique pReferenceTechnique, String pMotDePasse, String pMotDePasseMsg, out int pIdentifiant);

		/// <summary>
		/// Modifie le login/mot de passe d'un utilisateur déjà existant
		/// </summary>
		/// <param name="pUtilisateur">L'utilisateur à modifier</param>		
		/// <param name="pMotDePasse">Le nouveau mot de passe pour le login</param>
		/// <param name="pMotDePasseMsg">Le mot de passe qui sera envoyé par mail (chiffré)</param>
		/// <returns>Vrai si l'utilisateur a été modifé correctement</returns>
		bool Modifier(Utilisateur pUtilisateur, String pMotDePasse, String pMotDePasseMsg);

		/// <summary>
		/// Récupère le mot de passe pour l'envoi du mail
		/// </summary>
		string RecupererMotDePasseMail(int pIdUtilisateur);

		/// <summary>
		/// Ajoute un dossier (ReferenceTechnique) pour un utilisateur externe.
		/// </summary>
		/// <param name="pUtilisateur">L'utilisateur concerné</param>
		/// <param name="pReferenceTechnique">Le dossier à lui ajouter</param>
		/// <returns>Vrai si l'opération s'est bien passée</returns>
		bool AjouterDossierPourUnUtilisateur(Utilisateur pUtilisateur, ReferenceTechnique pReferenceTechnique);

		/// <summary>
		/// Enlève un dossier (ReferenceTechnique) pour un utilisateur externe.
		/// </summary>
		/// <param name="pUtilisateur">L'utilisateur concerné</param>
		/// <param name="pReferenceTechnique">Le dossier à enlever</param>
		/// <returns>Vrai si l'opération s'est bien passée</returns>
		bool EnleverDossierPourUnUtilisateur(Utilisateur pUtilisateur, ReferenceTechnique pReferenceTechnique);

		/// <summary>
		/// Supprime l'utilisateur aisni que tous les dossiers qui y sont associés (Relations entre Utilisateurs et ReferencesTechniques)
		/// </summary>
		/// <param name="pUtilisateur">L'utilisateur Externe à supprimer, l'utilisateur peut être passé avec uniquement son identifiant</param>
		/// <returns>Vrai si tout s'est bien passé</returns>
		bool Supprimer(Utilisateur pUtilisateur);

		/// <summary>
		/// Récupère un utilisateur externe à partir de son identifiant. Il n'y aura 
		/// </summary>
		/// <param name="pIdUtilisateur">L'id de l'utilisateur à récupérer</param>
		/// <param name="pUtilisateur">Utilisateur résultant</param>
		/// <returns>Vrai si tout s'est bien passé</returns>
		bool Recuperer(int pIdUtilisateur, out Utilisateur pUtilisateur);

		/// <summary>
		/// Récupère le nombre de dossier associé à un utilisateur externe.
		/// </summary>
		/// <param name="pIdUtilisateur">L'identifiant de l'utilisateur</param>
		int RecupererNombreDeDossiers(int pIdUtilisateur);

		/// <summary>
		/// Récupère la liste des utilisateurs internes. Aucun info autre que la liste des utilisateurs internes n'est récupérée
		/// </summary>
		/// <param name="pSupprime">Vrai si les utilisateurs supprimés doivent être renvoyés</param>
		/// <param name="pListeUtilisateur">Liste des utilisateurs internes</param>
		/// <returns>Vrai si tout s'est bien passé</returns>
		bool ListeDesUtilisateursInternes(Boolean pSupprime, out List<Utilisateur> pListeUtilisateur);

		/// <summary>
		/// Récupère la liste des utilisateurs externes liés à un dossier. Aucun info autre que la liste des utilisateurs externes
		/// n'est récupérée.
		/// </summary>
		/// <param name="pReferenceTechnique">Le dossier à chercher</param>
		/// <param name="pSupprime">Vrai si les utilisateurs supprimés doivent être renvoyés</param>
		/// <param name="pListeUtilisateur">La liste des utilisateurs externes liés au dossier</param>
		bool ListeDesUtilisateursExternes(ReferenceTechnique pReferenceTechnique, bool pSupprime, out List<Utilisateur> pListeUtilisateur);

		/// <summary>
		/// Récupère la liste des utilisateurs (internes et externes) liés à un dossier/référence. Aucun info autre que 
		/// la liste des utilisateurs. Les numéro sont null.
		/// </summary>
		/// <param name="pReferenceTechnique">Le dossier à chercher</param>
		/// <param name="pListeUtilisateur">Liste des utilisateurs</param>
		bool ListeDesUtilisateursDossier(ReferenceTechnique pReferenceTechnique, out List<Utilisateur> pListeUtilisateur);

		/// <summary>
		/// Récupère la liste des références associées à un utilisateur externe
		/// </summary>
		/// <returns>Vrai si tout s'est bien passé</returns>
		bool ListeDesReferencesDUnUtilisateurExterne(int pIdUtilisateur, out List<ReferenceTechnique> pListeReferenceTechnique);

		/// <summary>
		/// Récupère la liste des dossiers associées à un utilisateur externe, la liste sera de type dossiers et non référence comme la méthode ListeDesReferencesDUnUtilisateurExterne
		/// </summary>
		bool ListeDesDossiersDUnUtilisateurExterne(int pIdUtilisateur, out List<Dossier> pListeDossiers);

		/// <summary>
		/// S'authentifie à partir d'un login/mot de passe
		/// </summary>
		/// <param name="pLogin">Login</param>
		/// <param name="pMotDePasse">Mot de passe</param>
		/// <param name="pUtilisateur">Utilisateur résultant</param>
		/// <returns>Vrai si l'authentification est bonne</returns>
		bool AuthentifierUtilisateur(string pLogin, string pMotDePasse, out Utilisateur pUtilisateur);

		/// <summary>
		/// S'authentifie en tant qu'admin, puis en tant que l'utilisateur spécifié - et renvoie alors l'utilisateur avec droits + identification des sous utilisateurs
		/// </summary>
		/// <param name="pIdUtilisateur">Identifiant de l'utilisateur</param>
		/// <param name="pUtilisateur">Utilisateur résultant</param>
		bool AuthentifierUtilisateurAutomatiquement(string pLoginAdmin, string pMDPAdmin, int pIdUtilisateur, out Utilisateur pUtilisateur);

		/// <summary>
		/// S'authentifie en tant qu'admin, puis en tant que l'utilisateur spécifié - et renvoie alors l'utilisateur avec droits + identification des sous utilisateurs
		/// </summary>
		/// <param name="pUtilisateur">Utilisateur résultant</param>
		bool AuthentifierUtilisateurAutomatiquement_ViaLogin(string pLoginAdmin, string pMDPAdmin, string pLogin, out Utilisateur pUtilisateur);

		/// <summary>
		/// Génère un nouveau mot de passe pour l'utilisateur externe
		/// </summary>
		/// <param name="pUtilisateur">L'utilisateur à modifier</param>
		bool RegenererMotDePasse(Utilisateur pUtilisateur);

		/// <summary>
		/// Vérifie si l'utilisateur a accès à la reference spécifiée. Seul à en avoir le droit dans le cas d'un utilisateur externe c'est le cabinet.
		/// </summary>
		/// <param name="pUtilisateur">L'utilisateur</param>
		/// <param name="pReferenceTechnique">La reference à tester</param>
		/// <returns>Vrai si il y a accès</returns>
		bool EstAccesAutorise(Utilisateur pUtilisateur, ReferenceTechnique pReferenceTechnique);

		/// <summary>
		/// Permet de savoir si il y a au moins un utilisateurs internes de présent dans la base de données.
		/// </summary>
		/// <returns>Vrai si il y a au moins 1 utilisateur</returns>
		bool PresenceDUtilisateursInternes();

		/// <summary>
		/// Récupère l'identifiant de l'utilisateur à partir du login spécifié
		/// </summary>
		int Recuperer(string pLogin);

		/// <summary>
		/// Permet à un utilisateur d'aller récupérer le fichier des logs sur le serveur
		/// </summary>
		RemotingStream RecupererLogDuServeur();

		/// <summary>
		/// Récupère le droit de l'utilisateur sur la gestion des profils. Uniquement pour version Cabinet
		/// L'utilisateur verifie tout seul ses droit de Gestion Généraux (Détails Droits). La version externe vériie ses droits avant de faire quoi que ce soit dans ce domaine
		/// Pour le cabinet on a pas besoin de vérifier. on autorise l'admin et les différents droits suivants
		/// </summary>
		bool RecupererDroitGestionProfils(out Boolean pDroitGestionProfils);

		/// <summary>
		/// Same check as the client form. The error text comes back in pMessageErreur.
		/// </summary>
		bool TesterServeurDemat(bool pEstVersionCabinet, string pVersionServeurDemat, out string pMessageErreur);

		/// <summary>
		/// Modifie la valeur du droit de gestion des profils. Uniquement pour version Cabinet
		/// </summary>
		bool ModifierDroitGestionProfils(bool pDroitGestionProfils);

		/// <summary>
		/// One boolean result covers the whole list of users.
		/// </summary>
		bool EnregistrerModificationUtilisateurs(List<Utilisateur> pListeUtilisateurs);
	}
}
