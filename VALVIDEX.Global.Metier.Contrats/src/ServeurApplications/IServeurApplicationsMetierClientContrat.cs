using System;
using System.Collections.Generic;

using VALVIDEX.Framework.Metier;

using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Serveur;

namespace VALVIDEX.Global.Metier.Contrats.ServeurApplications
{


	/// <summary>
	/// Contrat pour un métier que peut utiliser un client
	/// </summary>
	public interface IServeurApplicationsMetierClientContrat : IMetierContratBase
	{
		/// <summary>
		/// The same operations as the server contract, with InfoCabinet added so the call reaches
		/// the right cabinet.
		/// </summary>
		MiseAJourCDPossibleValeur MiseAJourCDPossible(InfoCabinet pInfoCabinet, Version pVersionCD);
		/// <summary>
		/// On top of the comparison state, it returns the update link and the server version so the
		/// client can act on them.
		/// </summary>
		EtatTestServeurDematValeur TesterServeurDemat(InfoCabinet pInfoCabinet, Version pVersionClient, out String pLienVersMiseAJour, out Version pVersionServeurDemat);
		/// <summary>
		/// Returns three separate connection strings: common, dossiers and B2B.
		/// </summary>
		bool RecupereChainesConnexion(InfoCabinet pInfoCabinet, out string pConnexionCommun, out string pConnexionDossiers, out string pConnexionB2B);


		/// <summary>Initialiser un dossier</summary>
		Dossier InitialiserDossier(InfoCabinet pInfoCabinet, ReferenceMetier pReferenceMetier, string pNom, string pPrenom);

		/// <summary>Retourne la version du service</summary>
		Version RecupererVersionServeur(InfoCabinet pInfoCabinet, string pTypeService);
		/// <summary>Insérer la version du service</summary>
		bool InsererVersionServeur(InfoCabinet pInfoCabinet, VALVIDEXServeurType pTypeService, string pNomServeur, string pIpServeur, Version pVersion);
		/// <summary>Retourne la liste de toutes les versions</summary>
		List<VALVIDEXServeurVersion> LireVersions(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur);
		/// <summary>Suppression d'une version</summary>
		bool SupprimerVersion(InfoCabinet pInfoCabinet, VALVIDEXServeurVersion pVersionASupprimer);

		/// <summary>Initialiser un informations de connextion pour le cabinet</summary>
		InfoCabinet InitialiserInfoCabinet(InfoCabinet pInfoCabinet);
	}
}
