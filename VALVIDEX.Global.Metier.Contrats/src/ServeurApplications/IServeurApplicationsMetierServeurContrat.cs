using System.Collections.Generic;
using VALVIDEX.Framework.Commun;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Contrats.Upload;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Serveur;
using System;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
namespace VALVIDEX.Global.Metier.Contrats.ServeurApplications
{
	/// <summary>
	/// The result of comparing the client version with the server version; Inconnu covers the case
	/// where the comparison could not be made.
	/// </summary>
	public enum EtatTestServeurDematValeur
	{
		Inconnu,
		AJour,
		PasAJour,
		TropAJour,
		ModuleGedMetierPresent
	}

	/// <summary>
	/// Contrat pour le métier de gestion de l'Upload pour serveur d'applications (TCP et Pipe)
	/// </summary>
	/// <remarks>
	/// N'impose pas de type de client ou de provider, la seule contrainte est de respecter les types de communication pour les
	/// providers disponibles pour les serveurs d'applications
	/// </remarks>
	public interface IServeurApplicationsMetierServeurContrat : IMetierContratBase, IServeurApplicationsMetierServeurUpload, IUploadMetierServeurContrat
	{
		/// <summary>
		/// Server-side form of the client contract, with no InfoCabinet parameter.
		/// </summary>
		MiseAJourCDPossibleValeur MiseAJourCDPossible(Version pVersionCD);
		EtatTestServeurDematValeur TesterServeurDemat(Version pVersionClient, out string pLienVersMiseAJour, out Version pVersionServeurDemat);
		bool RecupereChainesConnexion(out string pConnexionCommun, out string pConnexionDossiers, out string pConnexionB2B);

		/// <summary>Initialiser un dossier</summary>
		Dossier InitialiserDossier(ReferenceMetier pReferenceMetier, string pNom, string pPrenom);

		/// <summary>Retourne la version du service</summary>
		Version RecupererVersionServeur(string pTypeService);
		/// <summary>Insérer la version du service</summary>
		bool InsererVersionServeur(VALVIDEXServeurType pTypeService, string pNomServeur, string pIpServeur, Version pVersion);
		/// <summary>Retourne la liste de toutes les versions</summary>
		List<VALVIDEXServeurVersion> LireVersions();
		/// <summary>Suppression d'une version</summary>
		bool SupprimerVersion(VALVIDEXServeurVersion pVersionASupprimer);

		/// <summary>Boucle de traitements du serveur</summary>
		/// <param name="pTypeServeur">Type du serveur dont on traite la boucle</param>
		void BoucleTraitementsServeur(object pTypeServeur);
	}

	public interface IServeurApplicationsMetierServeurContratEBICS : IServeurApplicationsMetierServeurContrat
	{
		/// <summary>
		/// The returned name identifies the file that SupprimerFichierEBICS will remove.
		/// </summary>
		bool RecupererFichierEBICS(out RemotingStream pFlux, out string pNomFichier);
		bool SupprimerFichierEBICS(string pNomFichier);
	}
}
