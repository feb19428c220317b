using System;
using System.Collections.Generic;
using System.Net.Mail;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Modeles.Collaboratif;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Global.Metier.Contrats.Collaboratif
{
    /// <summary>
    /// Server-side collaborative contract. Its methods take no firm, since the server instance
    /// already serves one firm; it adds the SMTP and notification mailing.
    /// </summary>
    public interface ICollaboratifMetierServeurContratBase : IMetierContratBase
    {
        /// <summary>
        /// Insérer un message collaboratif
        /// </summary>
        /// <param name="pMessage">message collaboratif</param>
        /// <returns>retourne oui si le message est inséré sinon non</returns>
        bool InsererMessage(ref ClbMessage pMessage);

        #region Gestion Piece Jointe

        /// <summary>
        /// initialiser l'envoi d'une pièce jointe.
        /// </summary>
        /// <param name="pPieceJointe">la pièce jointe a inséré</param>
        RemotingStream InsererPieceJointe(ClbPieceJointe pPieceJointe);

        /// <summary>
        /// Ajoute une pièce jointe.
        /// </summary>
        /// <param name="pPieceJointe">la pièce jointe a inséré</param>
        /// <param name="pCleFlux">la clé du flux uploadé</param>
        /// <param name="plongueurFlux">la longueur du flux uploadé</param>
        bool InsererPieceJointe(ClbPieceJointe pPieceJointe, string pCleFlux, long plongueurFlux);

        /// <summary>
        /// Ajoute toutes les pièces jointes associé à la piece jointe.
        /// </summary>
        /// <param name="pMessage">message collaboratif en cours</param>
        /// <returns>true si tout ok sinon false si erreur</returns>
        bool InsererPiecesJointes(ClbMessage pMessage);

        /// <summary>
        /// Récupère un flux de pièce jointe.
        /// </summary>
        /// <param name="pPieceJointe">pièce jointe</param>
        /// <returns>le flux de la pièce jointe</returns>
        RemotingStream RecupererFluxPieceJointe(ClbPieceJointe pPieceJointe);

        #endregion

        /// <summary>
        /// Récupérer tous les messages collaboratif pour la reference passée en paramétre
        /// </summary>
        /// <param name="pReferenceTechnique">reference technique</param>
        /// <param name="pTypeTransfert">type du transfert</param>
        /// <returns>retourne la liste des messages collaboratifs trouvés</returns>
        List<ClbMessage> RecupererMessages(ReferenceTechnique pReferenceTechnique, ClbTransfertValeur? pTypeTransfert);


        /// <summary>
        /// Supprimer les messages après envoi.
        /// </summary>
        /// <param name="pListeMessages">liste des messages a supprimé</param>
        /// <returns>retourne OK si la suppresion c'est bien déroulé sinon NOK</returns>
        bool SupprimerMessages(List<ClbMessage> pListeMessages);

        /// <summary>
        /// Supprimer le message passé en paramétre
        /// </summary>
        /// <param name="pIdMessage">id du message</param>
        /// <returns>message de validation</returns>
        bool SupprimerMessage(Int32 pIdMessage);

        /// <summary>
        /// Valider le traitement d'un message collaboratif
        /// </summary>
        /// <param name="pIdMessage">identifiant du message</param>
        /// <param name="pDateTraitement">Date de validation du message</param>
        /// <returns>vrai si validation réussit</returns>
        bool ValiderTraitement(Int32 pIdMessage, DateTime? pDateTraitement);

        /// <summary>
        /// Récupérer la quantité de messages par référence
        /// </summary>
        /// <param name="pReferenceTechnique">référence technique du dossier</param>
        /// <param name="pTypeEmetteur">type de l'émetteur du dossier</param>
        /// <returns>retourne la quantité de messages par référence</returns>
        Dictionary<string, ClbCompteTransfert> RecupererNombreTransfert(ReferenceTechnique pReferenceTechnique, CLbEmetteurValeur pTypeEmetteur);

        #region Gestion des emails

        /// <summary>
        /// Appeller pour récupérer la liste des reférences
        /// sur lesquels le user peut recevoir des notifications
        /// </summary>
        /// <param name="pID_Utilisateur">id de l'utilisateur</param>
        /// <returns>Liste des références</returns>
        List<ClbMailInfos_Reference> RecupererListeReferences_Utilisateur(Int32 pID_Utilisateur);

        /// <summary>
        /// Appeller pour récupérer la liste des utilisateurs interne
        /// sur lesquels le user peut recevoir des notifications
        /// </summary>
        /// <param name="pReferenceTechnique">reference technique</param>
        /// <returns>Liste des références</returns>
        List<ClbMailInfos_Utilisateur> RecupererListeUtilisateursInternes_Reference(ReferenceTechnique pReferenceTechnique);

        bool MiseAJoursNotifications(Dictionary<int, List<ClbMailInfos_Reference>> pDictionnaireNotification);

        bool MiseAJoursNotifications(ReferenceTechnique pReferenceTech, List<ClbMailInfos_Utilisateur> pListeUtilisateurs);
        /// <summary>
        /// Reads the stored SMTP settings used for notification mails.
        /// </summary>
        ClbParamSmtp RecupererParametragesSMTP();

        bool MiseAJoursParametragesSMTP(ClbParamSmtp pParametrageSMTP);

        /// <summary>
        /// Sends a test mail with the current SMTP settings.
        /// </summary>
        bool EnvoyerMailTest();

        /// <summary>
        /// Builds a System.Net.Mail SmtpClient, which is disposable, so the caller owns it and
        /// should dispose it.
        /// </summary>
        SmtpClient GetClientSmtp();

        /// <summary>
        /// Sends the notification mails about acquisitions.
        /// </summary>
        bool EnvoyerNotificationAcquisition();

        #endregion

    }
}
