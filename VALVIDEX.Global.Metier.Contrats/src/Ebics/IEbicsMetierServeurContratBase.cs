using System;
using System.IO;

using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Modeles;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Ebics;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Global.Metier.Contrats.Ebics
{
	/// <summary>
	/// Server form of the EBICS contract without the firm argument. Keep it in step with
	/// IEbicsMetierContratBase.
	/// </summary>
	public interface IEbicsMetierServeurContratBase : IMetierContratBase
	{
		/// <summary>
		/// Same as the client form: pActionGeneration chooses the kind of generation and
		/// pTypeCertificat which certificate to produce.
		/// </summary>
		bool GenererCertificat(int pIdContratEBICS, CertificatEBICSValeur pTypeCertificat, ParametrageCertificat pParametrageCertificat,
																	String pMotDePasseDuCertificat, GenerationCertificatValeur pActionGeneration);

		/// <summary>
		/// Ouvre un canal en mode SSL pour vérifier l'URL, renvoi le certificat SSL
		/// </summary>
		/// <param name="pURL">URL</param>
		/// <param name="pHostId">Host Id</param>
		/// <param name="pTest">Test</param>
		/// <param name="pCertificatReconnu">Jeu de valeurs possibles : -1 : Erreur 0 : Inconnu 1 : AutoSigne 2 : EBICSChiffrement 3 : EBICSAuthentification</param>
		/// <returns>Vrai si tout s'est bien passé</returns>
		bool VerifierURL(string pURL, string pHostId, bool pTest, out int pCertificatReconnu);

		/// <summary>
		/// Envoie un SendHEV après avoir ouvert le canal SSL avec le host de la banque
		/// </summary>
		/// <param name="pURL">URL</param>
		/// <param name="pHostId">Host Id</param>
		/// <param name="pTest">Mode Test</param>
		/// <param name="pCertificatReconnu">Jeu de valeurs possibles : -1 : Erreur 0 : Inconnu 1 : AutoSigne 2 : EBICSChiffrement 3 : EBICSAuthentification</param>
		bool VerifierSendHEV(string pURL, string pHostId, bool pTest, out int pCertificatReconnu);

		/// <summary>
		/// Ouvre un canal SSL en ne reconnaissant pas les certificats pour pouvoir récupérer le certmgr, en faisant un show, le certificat sélectionné
		/// est importé dans la base de données
		/// </summary>
		/// <param name="pURL">URL</param>
		/// <param name="pHostId">Host Id</param>
		/// <returns>Vrai si tout s'est bien passé</returns>
		bool ImporterCertificat(String pURL, String pHostId);

		/// <summary>
		/// Ouvre un canal SSL en ne reconnaissant pas les certificats pour pouvoir récupérer le certmgr
		/// </summary>
		/// <param name="pURL">URL</param>
		/// <param name="pHostId">Host Id</param>
		/// <param name="pChaine">Chaine du certificat</param>
		void RecupererChaineCertificat(String pURL, String pHostId, out byte[] pChaine);

		/// <summary>
		/// Envoie des certificats publics d'authentification et de chiffrement à la banque.
		/// </summary>
		/// <param name="pContrat">Contrat que l'on cherche à initialiser</param>
		/// <param name="pErreur">Code erreur retourné éventuellement</param>
		/// <returns>Vrai si l'envoi a réussi</returns>
		bool EnvoyerCertificatsAuthentificationEtChiffrementALaBanque(ContratEBICS pContrat, out String pErreur);

		/// <summary>
		/// Envoie des certificats de signature à la banque.
		/// </summary>
		/// <param name="pContrat">Contrat que l'on cherche à initialiser</param>
		/// <param name="pMotDePasse">Mot de passe permettant de chiffrer les certificats</param>
		/// <param name="pErreur">Code erreur retourné éventuellement</param>
		/// <returns>Vrai si l'envoi a réussi</returns>
		bool EnvoyerCertificatDeSignatureALaBanque(ContratEBICS pContrat, string pMotDePasse, out String pErreur);

		/// <summary>
		/// Envoie des certificats de signature et de signature de la CA à la banque.
		/// </summary>
		/// <param name="pContrat">Contrat que l'on cherche à initialiser</param>
		/// <param name="pMotDePasse">Mot de passe permettant de chiffrer les certificats</param>
		/// <param name="pErreur">Code erreur retourné éventuellement</param>
		/// <returns>Vrai si l'envoi a réussi</returns>
		bool EnvoyerCertificatDeSignatureACALaBanque(ContratEBICS pContrat, string pChaineCertificat, string pMotDePasse, out String pErreur);

		/// <summary>
		/// Télécharge les certificats de la banque.
		/// </summary>
		/// <param name="pContrat">Certificat en cours</param>
		/// <param name="pHashCertificatX00">HashX00</param>
		/// <param name="pHashCertificatE00">HashE00</param>
		/// <param name="pHashCleX00">Clé X00</param>
		/// <param name="pHashCleE00">Clé E00</param>
		/// <param name="pErreur">Cpdr d'erreur éventuel</param>
		/// <returns>Vrai si opération OK</returns>
		bool TelechargerCertificatsBancaires(ContratEBICS pContrat, out String pHashCertificatX00, out String pHashCertificatE00,
			out String pHashCleX00, out String pHashCleE00, out byte[] pClePubliqueX00, out byte[] pClePubliqueE00, out String pErreur);

		/// <summary>
		/// Renouvelle le certificat de signature électronique auprès de la banque.
		/// </summary>
		/// <param name="pContrat">Certificat en cours</param>
		/// <param name="pClePubliqueE00">Clé publique de la banque E00</param>
		/// <param name="pClePubliqueX00">Clé publique de la banque X00</param>
		/// <param name="pChaineCertificatA00">Chaine de certificat de la banque</param>
		/// <param name="pMotDePasse">Mot de passe à utiliser</param>
		/// <returns>Code erreur éventuel</returns>
		bool RenouvelerCertificatDeSignatureAupresDeLaBanque(ContratEBICS pContrat, string pClePubliqueE00, string pClePubliqueX00, string pChaineCertificatA00,
																									string pMotDePasse, string pAncienMotDePasse, string pChaineAncienCertificatAC);
		/// <summary>
		/// Renouvelle les certificats d'authentification et de chiffrement autorès de la banque
		/// </summary>
		/// <param name="pContrat">Certificat en cours</param>
		/// <param name="pClePubliqueE00">Clé publique de la banque E00</param>
		/// <param name="pClePubliqueX00">Clé publique de la banque X00</param>
		/// <param name="pMotDePasse">Mot de passe à utiliser</param>
		/// <returns>Code erreur éventuel</returns>
		bool RenouvelerCertificatsAuthentificationEtChiffrementAupresDeLaBanque(ContratEBICS pContrat, string pClePubliqueE00, string pClePubliqueX00,
																					string pMotDePasse, string pChaineCertificatAC);

		/// <summary>
		/// Télécharge les fichiers de relevés bancaires de la banque.
		/// </summary>
		/// <param name="pContrat">Certificat en cours</param>
		/// <param name="pClePubliqueE00">Clé publique de la banque E00</param>
		/// <param name="pClePubliqueX00">Clé publique de la banque X00</param>
		/// <param name="pNomFichierTmp">Nom du fichier où sera extrait le contenu à la fin du téléchargement</param>
		/// <param name="pChaineOperation">Chaine du type d'opération</param>
		/// <param name="pTest">Test en mode test?</param>
		/// <param name="pDateDebut">Date de début ou null</param>
		/// <param name="pDateFin">Date de fin ou null</param>
		/// <param name="pFichierSurServeur">Booléen qui indique "Y" si le fichier existait en local, "N" à renvoyer au client flex qui aura le fichier sinon</param>
		/// <param name="pChaineErreur">Eventuelle erreur remontée</param>
		/// <returns>Vrai si opération terminée sans problème</returns>
		bool TelechargerReleves(ContratEBICS pContrat, string pClePubliqueE00, string pClePubliqueX00, string pNomFichierTmp, string pChaineOperation,
																				bool pTest, Nullable<DateTime> pDateDebut, Nullable<DateTime> pDateFin,
																				out bool pFichierSurServeur, out String pChaineErreur);

		/// <summary>
		/// Envoie un ordre à la banque (càdt, ebics : document principal ou signature associée
		/// </summary>
		/// <param name="pMotDePasse">Mot de passe servant au chiffrement/déchiffrement</param>
		/// <param name="pChaineCertificatA00">Chaine du certificat de la banque</param>
		/// <param name="pClePubliqueE00">Clé publique de la banque E00</param>
		/// <param name="pClePubliqueX00">Clé publique de la banque X00</param>
		/// <param name="pTest">Test en mode test</param>
		/// <param name="pInfos">paramètres nécessaires à l'ordre</param>
		/// <param name="pFluxFichierAEnvoyer">Flux contenant le fichier à envoyer - LE FLUX DOIT ETRE OUVERT EN LECTURE SEULE</param>
		/// <param name="pDateHeureEnvoi">date heure échange renvoyée</param>
		/// <param name="pIdDonneesStockees">Ident éventuel fichier trace stocké</param>
		/// <param name="pErreur">Erreur retournée éventuelle au format int + texte</param>
		/// <returns>Vrai si opération terminée sans problème</returns>
		bool EnvoyerOrdre(ContratEBICS pContrat, string pMotDePasse, string pChaineCertificatA00, string pClePubliqueE00, string pClePubliqueX00,
																		bool pTest, FileStream pFluxFichierAEnvoyer, InfosOrdre pInfos,
																	out string pDateHeureEnvoi, out int pIdDonneesStockees, out String pErreur);

		/// <summary>
		/// Envoie des requêtes de résiliation à la banque pour les certificats d'authentification, de chiffrement, 
		/// de signature électronique et de signature électronique de la CA
		/// </summary>
		/// <param name="pContrat">Contrat que l'on cherche à résilier</param>
		/// <param name="pMotDePasse">Le mot de passe à utiliser</param>
		/// <param name="pChaineCertificatA00">Chaine du certificat A00</param>
		/// <param name="pClePubliqueE00">Clé publique E00</param>
		/// <param name="pClePubliqueX00">Clé publique X00</param>
		/// <param name="pErreur">Erreur renvoyée éventuelle</param>
		/// <returns>Vrai si ca a fonctionné</returns>
		bool RevoquerCertificats(ContratEBICS pContrat, string pMotDePasse, string pChaineCertificatA00, string pClePubliqueE00, string pClePubliqueX00,
			out string pErreur);

		/// <summary>
		/// Supprime les certificats d'un contrat de la base.
		/// </summary>
		/// <param name="pIdContratEBICS">L'identifiant de contrat</param>
		/// <returns>True si l'opération s'est bien passée</returns>
		bool SupprimerCertificats(int pIdContratEBICS);

		/// <summary>
		/// Recupère le certificat désiré et son hash, s'il existe
		/// </summary>
		/// <param name="pIdContratEBICS">Contrat cherché</param>
		/// <param name="pTypeCertificat">Type de certificat cherché</param>
		/// <param name="pChaineCertificat">Chaine récupérée par VarChar</param>
		/// <param name="pHash">Hash du certificat</param>
		/// <returns>Vrai si trouvé</returns>
		bool RecupererCertificatEtHash(int pIdContratEBICS, int pTypeCertificat, out string pChaineCertificat, out string pHash);

		/// <summary>
		/// Récupère le nom du détenteur du certificat du lien SSL
		/// </summary>
		/// <param name="pURL">L'URL cible</param>
		/// <param name="pHostId">Host Id</param>
		/// <param name="pDetenteur">Le "nom" du détenteur à récupérer</param>
		/// <returns>Vrai si l'opération a fonctionné</returns>
		bool RecupererNomDetenteurDuCertificatSSL(string pURL, string pHostId, out string pDetenteur);

		/// <summary>
		/// Insère ou modifie le paramétrage les listes des autosignés et des certificats d'autorités connues
		/// Note : Supprime l'intégralité de la liste existante et ré-rentre toutes les listes passées
		/// </summary>
		/// <param name="pParametrage">Layout correspondant aux listes à indiquer</param>
		/// <returns>Vrai si l'opération a fonctionné</returns>
		bool InsererModifierParamCertificats(ParametrageCertificat pParametrage);

		/// <summary>
		/// Récupère le paramétrage des layout
		/// </summary>
		/// <param name="pParametrage">Paramétrage récupéré</param>
		/// <returns>Vrai si l'opération a fonctionné</returns>
		bool RecupererParamCertificats(out ParametrageCertificat pParametrage);

		/// <summary>
		/// Récupère la date d'expiration du certificat autogénéré courant - si aucun certif n'est trouvé, les deux chaines sont vides
		/// </summary>
		/// <param name="pIdContrat">Id du contrat</param>
		/// <param name="pTypeCertificat">Type de certificat</param>
		/// <param name="pDateExpiration">Date d'expiration du certificat</param>
		/// <param name="pNomCourant">Nom courant</param>
		bool DonnerNomEtDateExpirationDuCertificatAutogenere(int pIdContrat, CertificatEBICSValeur pTypeCertificat, out String pDateExpiration, out String pNomCourant);
		/// <summary>
		/// Récupère l'empreinte du certificat de la banque
		/// </summary>
		/// <param name="pChaineCertificat">Chaîne octale du certificat</param>
		/// <param name="pMotDePasse">Mot de passe de déchiffrement/chiffrement</param>
		/// <param name="pHash">empreinte retournée</param>
		/// <returns>Vrai si déroulement ok</returns>
		bool RecupererHashDuCertificatAC(string pChaineCertificat, string pMotDePasse, out string pHash);
	}
}
