using System;
using System.IO;
using System.Net;

using VALVIDEX.Global.ASPOne.ServiceWebASPOne;

namespace VALVIDEX.Global.ASPOne
{
    /// <summary>
    /// Dépôt d'une interchange sur le portail ASPOne : le même dépôt que JeDeclareCommunication, avec le numéro
    /// d'habilitation du partenaire EDI ; le compte s'authentifie d'abord, le dépôt se fait avec le jeton rendu.
    /// </summary>
    public class ASPOneCommunication
    {
        private DepotService _serviceASPOne;

        public ASPOneCommunication()
        {
            _serviceASPOne = new DepotService();
        }

        /// <summary>
        /// Retourne true quand le portail répond "00" ; sinon pMessageRetour porte la raison du refus.
        /// Les erreurs d'ouverture du fichier ou d'appel SOAP remontent à l'appelant.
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
        , string pNumeroHabilitation
        , out string pMessageRetour
        )
        {
            pMessageRetour = String.Empty;

            // Proxy : comme pour JeDeclare, la valeur 1 envoie le login donné, toute autre les identifiants Windows
            if (!string.IsNullOrEmpty(pAdresseProxy))
            {
                WebProxy myProxy = new WebProxy(pAdresseProxy, pPortProxy);
                if (pUtiliserAuthentificationProxy == 1)
                    myProxy.Credentials = new NetworkCredential(pLoginProxy, pMotDePasseProxy);
                else
                    myProxy.UseDefaultCredentials = true;
                _serviceASPOne.Proxy = myProxy;
            }

            // Authentification du compte : un jeton vide veut dire compte refusé
            string jeton = _serviceASPOne.Authentification(pNomCompte, pMotDePasse);
            if (string.IsNullOrEmpty(jeton))
            {
                pMessageRetour = "Identifiant ou mot de passe incorrect, veuillez vérifier l'authentification auprès de votre partenaire EDI";
                return false;
            }

            // Dépôt de l'interchange
            string message;
            string codeRetour = _serviceASPOne.DeposeInterchange(jeton, pNumeroHabilitation, pSujet, pTypeProcedure,
                                                                 Path.GetFileName(pFichierAEnvoyer), File.ReadAllBytes(pFichierAEnvoyer), out message);
            if (codeRetour == "00")
                return true;

            pMessageRetour = message;
            return false;
        }
    }
}
