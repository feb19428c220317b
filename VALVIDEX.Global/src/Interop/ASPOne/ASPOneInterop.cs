using System;
using System.Runtime.InteropServices;
using VALVIDEX.Global.ASPOne;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Framework.Supervision;

namespace VALVIDEX.Global.Interop.ASPOne
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ASPOneInterop
    {
        # region Classe ASPOne
        /// <summary>
        /// Classe ASPOne
        /// </summary>
        private ASPOneCommunication _ASPOne;
        /// <summary>
        /// Classe ASPOne
        /// </summary>
        private ASPOneCommunication ASPOne
        {
            get
            {
                if (this._ASPOne == null)
                {
                    // Created on first use and reused afterwards; no locking around the check.
                    this._ASPOne = new ASPOneCommunication();
                }
                return this._ASPOne;
            }
        }
        # endregion

        # region Méthodes ASPOne
        /// <summary>
        /// Dépose une interchange ASPOne
        /// </summary>
        /// <param name="pNomCompte">Nom du compte Espace Pro</param>
        /// <param name="pMotDePasse">Mot de passe du compte Espace Pro</param>
        /// <param name="pFichierAEnvoyer">Nom du fichier à envoyer</param>
        /// <param name="pSujet">Sujet du fichier 1 caractère maximum (4 : IR à titre privé avec CVAE et 7 : IR à titre professionnel sans CVAE)</param>
        /// <param name="pTypeProcedure">Type de la procédure 7 caractères maximum (liste des 17 possibilités en tapant le mot clé TypeProcedure dans l'aide de JeDeclare)</param>
        /// <param name="pAdresseProxy">Adresse du proxy pour passer dedans (sinon mettre un blanc)</param>
        /// <param name="pPortProxy">Port du proxy pour passer dedans (sinon mettre un zéro)</param>
        /// <param name="pUtiliserAuthentificationProxy">Si authentification uilisée entrer 1 (sinon mettre un 0)</param>
        /// <param name="pLoginProxy">Login du proxy pour passer dedans (sinon mettre un blanc)</param>
        /// <param name="pMotDePasseProxy">Mdp du proxy pour passer dedans (sinon mettre un blanc)</param>
        /// <param name="pNumeroHabilitation">Numero d'Habilitation</param> 
        /// <returns>True si succès, sinon false</returns>
        public bool DeposerInterchange(string pNomCompte, string pMotDePasse, string pFichierAEnvoyer, string pSujet,
                                       string pTypeProcedure, string pAdresseProxy, int pPortProxy, short pUtiliserAuthentificationProxy,
                                       string pLoginProxy, string pMotDePasseProxy, string pNumeroHabilitation)
        {
            bool result = false;
            try
            {
                String pMessageRetour;
                // Same flow as the JeDeclare filing plus the authorisation number; the message
                // returned through the out parameter is shown to the user on failure.
                result = this.ASPOne.DeposerInterchange(pNomCompte, pMotDePasse, pFichierAEnvoyer, pSujet, pTypeProcedure, pAdresseProxy,
                                                    pPortProxy, pUtiliserAuthentificationProxy, pLoginProxy, pMotDePasseProxy, pNumeroHabilitation,
                                                    out pMessageRetour);
                if (result == false)
                {
                    Loggers.Default.Info("Erreur lors du dépôt ASPOne du fichier {0} : {1} ",
                                         pFichierAEnvoyer,
                                         pMessageRetour);

                    MessageOutil.VALVIDEXErreur("Erreur lors du dépôt ASPOne du fichier {0} : {1} ",
                                    pFichierAEnvoyer,
                                     pMessageRetour);

                }
            }
            catch (System.ComponentModel.Win32Exception Ex)
            {
                // Passwords are masked with "***" while the authorisation number is logged in
                // clear; the native code sits in slot {11}, so the placeholders must follow the
                // twelve arguments.
                Loggers.Default.Error(Ex, @"ASPOneInterop.DeposerInterchange({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8},{9},{10} : erreur native : {11})",
                                      pNomCompte, "***", pFichierAEnvoyer, pSujet, pTypeProcedure, pAdresseProxy,
                                      pPortProxy, pUtiliserAuthentificationProxy, pLoginProxy, "***", pNumeroHabilitation, Ex.NativeErrorCode);
                AfficheException.Afficher(Ex);
            }
            catch (Exception ex)
            {
                // Catches everything not handled above, logs with the same masking, and displays
                // the exception; result stays false.
                Loggers.Default.Error(ex, "ASPOneInterop.DeposerInterchange({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9},{10})",
                                      pNomCompte, "***", pFichierAEnvoyer, pSujet, pTypeProcedure, pAdresseProxy,
                                      pPortProxy, pUtiliserAuthentificationProxy, pLoginProxy, "***", pNumeroHabilitation);
                AfficheException.Afficher(ex);
            }
            return result;
        }
        # endregion

        [ComVisible(false)]
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        [ComVisible(false)]
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
    }
}
