/*
 * Exposes to COM clients one operation that submits an EDI IR file through a RalbenexCommunication
 * object, created on first use, and reports the outcome as a boolean. DeposerFichierEDI passes on
 * the file path and collaborator number, then copies back the chrono number and return message.
 * When the result is false, it logs the failure and shows an error to the user. Exceptions raised
 * during the call are caught, logged with the inputs and displayed, and the method then returns
 * false instead of throwing.
 */
using System;
using System.Runtime.InteropServices;
using VALVIDEX.Global.Ralbenex;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Framework.Supervision;

namespace VALVIDEX.Global.InteropTax.RALBENEX
{
    /// <summary>
    /// AutoDual generates a class interface so COM clients can bind to the public members, while
    /// members marked ComVisible(false) stay hidden.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class RalbenexInterop
    {
        # region Classe Ralbenex
        /// <summary>
        /// Classe Ralbenex
        /// </summary>
        private RalbenexCommunication _Ralbenex;
        /// <summary>
        /// Classe Ralbenex
        /// </summary>
        private RalbenexCommunication Ralbenex
        {
            get
            {
                // The communication object is created on the first access and then reused for
                // every later call on this instance.
                if (this._Ralbenex == null)
                {
                    this._Ralbenex = new RalbenexCommunication();
                }
                return this._Ralbenex;
            }
        }
        # endregion

        # region Contrat service Ralbenex
        /// <summary>
        /// Contrat Métier du service Ralbenex
        /// </summary>
        private Global.Metier.Contrats.Ralbenex.IRalbenexMetierContrat _serviceRalbenex;

        /// <summary>
        /// Contrat Métier du service Ralbenex
        /// </summary>
        private Global.Metier.Contrats.Ralbenex.IRalbenexMetierContrat ServiceRalbenex
        {
            get
            {
                if (this._serviceRalbenex == null)
                {
                    // The business contract is built by MetierFabrique on the first access and
                    // cached in the field.
                    this._serviceRalbenex = Global.Metier.Contrats.MetierFabrique.CreerContrat<Global.Metier.Contrats.Ralbenex.IRalbenexMetierContrat>();
                }
                return this._serviceRalbenex;
            }
        }
        # endregion

        # region Méthodes Ralbenex
        /// <summary>
        /// Dépose un fichier EDI IR pour Ralbenex
        /// </summary>
        /// <param name="pRepertoireNomFichier">Chemin du fichier avec son nom</param>
        /// <param name="pNumCollab">Numéro du collaborateur</param>
        /// <param name="pNumChrono">Numéro chrono retourné par Ralbenex si sucès (sinon retourne 0)</param>
        /// <param name="pMessageRetour">Si erreur est remplit avec un message (sinon retourne rien)</param>
        /// <returns>True si succès, sinon false</returns>
        public bool DeposerFichierEDI(string pRepertoireNomFichier, string pNumCollab, out int pNumChrono, out string pMessageRetour)
        {
            // The out parameters are set before the try, so a caller still receives chrono 0 and
            // an empty message if the call throws.
            bool result = false;
            string MessageRetour = string.Empty;
            pMessageRetour = string.Empty;
            pNumChrono = 0;
            try
            {
                // The callee writes the chrono number straight into pNumChrono, while the message
                // goes through a local variable and is copied at the next step.
                result = this.Ralbenex.DeposerFichierEDI(pRepertoireNomFichier, pNumCollab, out pNumChrono, out MessageRetour);
                pMessageRetour = MessageRetour;
                if (result == false)
                {
                    Loggers.Default.Info("Erreur lors du dépôt du fichier {0}. " +
                                         "Erreur : {1} (Dossier EDI IR non enregistré en central)",
                                         pRepertoireNomFichier,
                                         MessageRetour);

                    // A false result is logged at Info level and also shown to the user, with the
                    // note that the EDI IR file is not registered centrally.
                    MessageOutil.VALVIDEXErreur("Erreur lors du dépôt du fichier {0}." +
                                     "\nErreur : {1}." +
                                     "\nVotre dossier EDI IR n'est pas enregistré en central.",
                                     pRepertoireNomFichier,
                                     MessageRetour);

                }
            }
            catch (System.ComponentModel.Win32Exception Ex)
            {
                // Win32Exception is caught before the general handler so its NativeErrorCode
                // appears in the log; neither handler rethrows.
                Loggers.Default.Error(Ex, @"RalbenexInterop.DeposerFichierEDI({0}, {1}, {2} : erreur native : {3})",
                                      pRepertoireNomFichier, pNumCollab, MessageRetour, Ex.NativeErrorCode);
                AfficheException.Afficher(Ex);
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "RalbenexInterop.DeposerFichierEDI({0}, {1}, {2})",
                                      pRepertoireNomFichier, pNumCollab, MessageRetour);
                AfficheException.Afficher(ex);
            }

            // For example, if the call throws, the caller gets false, chrono 0 and an empty
            // message.
            return result;
        }
        # endregion

        /// <summary>
        /// Hidden from COM; both overrides only delegate to the default object behaviour.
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
