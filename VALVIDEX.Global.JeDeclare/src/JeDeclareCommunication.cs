/*
 * Reads a local file, Base64-encodes it and uploads it through one SOAP deposit call, then turns
 * the service's reply code into a boolean and a French message. The class builds one generated
 * service client in its constructor, and DeposerInterchange configures that client and calls it.
 * The method changes process-wide ServicePointManager settings: it saves and restores
 * Expect100Continue but leaves SecurityProtocol set to TLS 1.2.
 */
using System;
using System.Net;
using System.IO;

using VALVIDEX.Global.JeDeclare.ServiceWebJeDeclare;

namespace VALVIDEX.Global.JeDeclare
{
    public class JeDeclareCommunication
	{
		/// <summary>
		/// A proxy assigned here during one call stays on this client for later calls on the same
		/// instance, because nothing clears it.
		/// </summary>
		private CommunicationV2Service _serviceJeDeclare;

		public JeDeclareCommunication()
		{
           _serviceJeDeclare = new CommunicationV2Service();
		}

        /// <summary>
        /// Returns true only when the reply code is "00". Any other code returns false and leaves a
        /// message in pMessageRetour. Exceptions from opening the file or from the SOAP call
        /// propagate to the caller.
        /// </summary>
        public bool DeposerInterchange
        (
          string pNomCompte
        , string pMotDePasse
        , string pFichierAEnvoyer
        , string pSujet
        , string pTypeProcedure
        , string pAdresseProxy
        , int pPortProxy
        , short pUtiliserAuthentificationProxy
        , string pLoginProxy
        , string pMotDePasseProxy
        , out string pMessageRetour
        )
        {
            // Variables de retour
            bool Resultat                     = false;

	        // Autres variables
	        byte[] buffer;
            string pieceJointe;
            // Recupération du expect100Continue par défaut 
            bool DefaultExpect100Continue = System.Net.ServicePointManager.Expect100Continue;

	        // Saisie des paramètres d'envoi
	        ServicePointManager.Expect100Continue = false;

	        pMessageRetour = String.Empty;

	        // Paramètre d'authentification
	        Authentification _authentification = new Authentification();
	        _authentification.nom = pNomCompte;
	        _authentification.motDePasse = pMotDePasse;

	        // Paramètre d'identification
	        Identification _identification = new Identification();
	        _identification.editeur = "VALVIDEX";
	        _identification.logiciel = "TELE'DECLAR";

	        // Définition de la version du TLS à utiliser
	        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

	        // A proxy is used only when an address is given, and pPortProxy matters only in that
	        // case.
	        if (!string.IsNullOrEmpty(pAdresseProxy))
	        {
		        WebProxy myProxy = new WebProxy(pAdresseProxy, pPortProxy);

		        // Only the value 1 sends the given login; any other value, such as 0 or 2, uses
		        // the process's default credentials.
		        if (pUtiliserAuthentificationProxy == 1)
		        {
			        NetworkCredential myNetworkCredential = new NetworkCredential(pLoginProxy, pMotDePasseProxy);
			        myProxy.UseDefaultCredentials = false;
			        myProxy.Credentials = myNetworkCredential;
		        }
                else
                {
                    myProxy.Credentials = System.Net.CredentialCache.DefaultCredentials;
                    myProxy.UseDefaultCredentials = true;
                }
                _serviceJeDeclare.Proxy = myProxy;

	        }

	        // Paramètre de dépôt
	        Depot _depot = new Depot();

	        // The whole file is held in memory, and Base64 grows it by a third: for example,
	        // 3,000,000 bytes become 4,000,000 characters.
	        FileStream fs = new FileStream(pFichierAEnvoyer, System.IO.FileMode.Open, System.IO.FileAccess.Read);
	        try
	        {
		        buffer = new byte[fs.Length];
		        fs.Read(buffer, 0, (int)fs.Length);
		        pieceJointe = System.Convert.ToBase64String(buffer);
	        }
	        finally
	        {
		        if (fs != null) fs.Dispose();
	        }

	        _depot.pieceJointe = pieceJointe; // base64Binary
	        _depot.sujet = pSujet;
	        _depot.typeProcedure = pTypeProcedure;

	        // Envoi requéte XML
	        DeposeInterchangeRequest deposeInterchangeRequest = new DeposeInterchangeRequest();
	        deposeInterchangeRequest.Authentification = _authentification;
	        deposeInterchangeRequest.Identification = _identification;
	        deposeInterchangeRequest.Depot = _depot;
	        // This is a synchronous call, so it blocks until the service replies.
	        var _responseDepotInterchange = _serviceJeDeclare.DeposeInterchange(deposeInterchangeRequest);

	        // Codes are matched as exact strings, so "0" or a null code falls to the default
	        // message.
	        switch (_responseDepotInterchange.codeRetour)
	        {
		        case "00" :
			        Resultat = true;
			        break;

		        case "01" : 
			        pMessageRetour = "Non abonné à la procédure";
			        break;

		        case "02" :
			        pMessageRetour = "Pièce jointe manquante";
			        break;

		        case "04" :
			        pMessageRetour = "Type de compression non supporté";
			        break;

		        case "05" :
			        pMessageRetour = "Requête mal formée";
			        break;

		        case "06" :
			        pMessageRetour = "Identifiant ou mot de passe incorrect, veuillez vérifier l'authentification auprès de votre partenaire EDI";
			        break;

		        case "10" :
			        pMessageRetour = "Type de pièce jointe incorrecte";
			        break;

		        case "11" :
			        pMessageRetour = "Télé-procédure incorrecte";
			        break;

		        case "99" :
			        pMessageRetour = "Problème technique";
			        break;

		        default :
			        pMessageRetour = "Problème inconnu";
			        break;
	        }

            // Puts back the saved process-wide setting so other HTTP requests in the process are
            // unaffected after this call.
            ServicePointManager.Expect100Continue = DefaultExpect100Continue;
            return Resultat;
        }
    }
}
