using System;
using System.Runtime.InteropServices;
using VALVIDEX.Global.JeDeclare;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Framework.Supervision;
using VALVIDEX.JeDeclare.Ihm;


namespace VALVIDEX.Global.Interop.JeDeclare
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class JeDeclareInterop
    {
        # region Classe Jedeclare
        /// <summary>
        /// Classe Jedeclare
        /// </summary>
        private JeDeclareCommunication _JeDeclare;
        /// <summary>
        /// Classe Jedeclare
        /// </summary>
        private JeDeclareCommunication JeDeclare
        {
            get
            {
                if (this._JeDeclare == null)
                {
                    // Created lazily on first use and kept for the lifetime of this object; the
                    // check is not thread-guarded.
                    this._JeDeclare = new JeDeclareCommunication();
                }
                return this._JeDeclare;
            }
        }
        # endregion

        # region Contrat service JeDeclare
        /// <summary>
        /// Contrat Métier du service JeDeclare
        /// </summary>
        private Global.Metier.Contrats.JeDeclare.IJeDeclareMetierContrat _serviceJedeclare;

        /// <summary>
        /// Contrat Métier du service JeDeclare
        /// </summary>
        private Global.Metier.Contrats.JeDeclare.IJeDeclareMetierContrat ServiceJedeclare
        {
            get
            {
                if (this._serviceJedeclare == null)
                {
                    // Created lazily by the factory; nothing in this class reads this property, so
                    // filing never triggers its creation.
                    this._serviceJedeclare = Global.Metier.Contrats.MetierFabrique.CreerContrat<Global.Metier.Contrats.JeDeclare.IJeDeclareMetierContrat>();
                }
                return this._serviceJedeclare;
            }
        }
        # endregion

        # region Méthodes JeDeclare
        /// <summary>
        /// Dépose une interchange JeDeclare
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
        /// <returns>True si succès, sinon false</returns>
        public bool DeposerInterchange(string pNomCompte, string pMotDePasse, string pFichierAEnvoyer, string pSujet,
                                       string pTypeProcedure, string pAdresseProxy, int pPortProxy, short pUtiliserAuthentificationProxy,
                                       string pLoginProxy, string pMotDePasseProxy)
        {
            // Stays false whenever an exception is caught, so the caller sees a plain failure and
            // the error has already been logged and shown.
            bool result = false;
            try
            {
                String pMessageRetour;
                // The result message comes back only through the out parameter; on failure it is
                // both logged and shown to the user, so it must not contain a password.
                result = this.JeDeclare.DeposerInterchange(pNomCompte, pMotDePasse, pFichierAEnvoyer, pSujet, pTypeProcedure, pAdresseProxy,
                                                    pPortProxy, pUtiliserAuthentificationProxy, pLoginProxy, pMotDePasseProxy,
                                                    out pMessageRetour);
                if (result == false)
                {
                    Loggers.Default.Info("Erreur lors du dépôt du fichier {0} : {1} ",
                                         pFichierAEnvoyer,
                                         pMessageRetour);

                    MessageOutil.VALVIDEXErreur("Erreur lors du dépôt du fichier {0} : {1} ",
                                    pFichierAEnvoyer,
                                     pMessageRetour);

                }
            }
            catch (System.ComponentModel.Win32Exception Ex)
            {
                // Both passwords are replaced by "***" in every log line; any new parameter that
                // carries a secret must be masked the same way. The native error code goes in the
                // last slot, {10}.
                Loggers.Default.Error(Ex, @"JeDeclareInterop.DeposerInterchange({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8},{9} : erreur native : {10})",
                                      pNomCompte, "***", pFichierAEnvoyer, pSujet, pTypeProcedure, pAdresseProxy,
                                      pPortProxy, pUtiliserAuthentificationProxy, pLoginProxy, "***", Ex.NativeErrorCode);
                AfficheException.Afficher(Ex);
            }
            catch (Exception ex)
            {
                // Same masking as above; the placeholder count must match the eleven arguments, or
                // the format call will fail inside the catch.
                Loggers.Default.Error(ex, "JeDeclareInterop.DeposerInterchange({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9})",
                                      pNomCompte, "***", pFichierAEnvoyer, pSujet, pTypeProcedure, pAdresseProxy,
                                      pPortProxy, pUtiliserAuthentificationProxy, pLoginProxy, "***");
                AfficheException.Afficher(ex);
            }
            return result;
        }

        /// <summary>
        /// Affiche le paramétrage JeDeclare
        /// </summary>
        /// <returns>True si succès, sinon false</returns>
        public bool AfficherParametrageServiceWebJedeclare()
        {
            bool result = false;
            try
            {
                // Opens the settings screen; a failure here is only logged, not shown, and the
                // caller learns of it only through the false return.
                ParametrageJeDeclare.Afficher();
                result = true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "JeDeclareInterop.AfficherParametrageServiceWebJedeclare()");
            }
            return result;
        }
        # endregion

        /// <summary>
        /// Kept out of the COM interface; these overrides only forward to the base behaviour.
        /// </summary>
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
