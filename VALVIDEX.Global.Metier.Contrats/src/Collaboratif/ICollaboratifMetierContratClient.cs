using System;
using System.Collections.Generic;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Modeles.Collaboratif;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Global.Metier.Contrats.Collaboratif
{
    /// <summary>
    /// Client-facing collaborative contract: each method takes the firm so the call can be routed
    /// to that firm's server.
    /// </summary>
    public interface ICollaboratifMetierContratClient : IMetierContratBase
    {
        /// <summary>
        /// Insérer un message collaboratif
        /// </summary>
        /// <param name="pInfoCabinet">informations de connexions</param>
        /// <param name="pMessage">message collaboratif</param>
        /// <returns>retourne oui si le message est inséré sinon non</returns>
        bool InsererMessage(InfoCabinet pInfoCabinet, ref ClbMessage pMessage);

        /// <summary>
        /// Récupérer tous les messages collaboratif pour la reference passée en paramétre
        /// </summary>
        /// <param name="pInfoCabinet">informations de connexions</param>
        /// <param name="pReferenceTechnique">reference technique</param>
        /// <param name="pTypeTransfert">type du transfert</param>
        /// <returns>retourne la liste des messages collaboratifs trouvés</returns>
        List<ClbMessage> RecupererMessages(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, ClbTransfertValeur? pTypeTransfert);

        /// <summary>
        /// Supprimer les messages après envoi.
        /// </summary>
        /// <param name="pInfoCabinet">informations de connexions</param>
        /// <param name="pListeMessages">liste des messages a supprimé</param>
        /// <returns>retourne OK si la suppresion c'est bien déroulé sinon NOK</returns>
        bool SupprimerMessages(InfoCabinet pInfoCabinet, List<ClbMessage> pListeMessages);

        /// <summary>
        /// Deletes a single message by its identifier.
        /// </summary>
        bool SupprimerMessage(InfoCabinet pInfoCabinet, int pIdMessage);

        /// <summary>
        /// Valider le traitement d'un message collaboratif
        /// </summary>
        /// <param name="pInfoCabinet">informations de connexion</param>
        /// <param name="pIdMessage">identifiant du message</param>
        /// <param name="pDateTraitement">Date de validation du message</param>
        /// <returns>vrai si validation réussit</returns>
        bool ValiderTraitement(InfoCabinet pInfoCabinet, Int32 pIdMessage, DateTime? pDateTraitement);

        /// <summary>
        /// Récupérer la quantité de messages par référence
        /// </summary>
        /// <param name="pReferenceTechnique">référence technique du dossier</param>
        /// <param name="pTypeEmetteur">type de l'émetteur du dossier</param>
        /// <returns>retourne la quantité de messages par référence</returns>
        Dictionary<string, ClbCompteTransfert> RecupererNombreTransfert(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, CLbEmetteurValeur pTypeEmetteur);

        #region Gestion Piece Jointe

        /// <summary>
        /// Ajoute une pièce jointe.
        /// </summary>
        /// <param name="pInfoCabinet">informations de connexions</param>
        /// <param name="pPieceJointe">la pièce jointe a inséré</param>
        RemotingStream InsererPieceJointe(InfoCabinet pInfoCabinet, ClbPieceJointe pPieceJointe);

        /// <summary>
        /// Ajoute toutes les pièces jointes associé à la piece jointe.
        /// </summary>
        /// <param name="pInfoCabinet">informations de connexions</param>
        /// <param name="pMessage">message collaboratif en cours</param>
        /// <returns>true si tout ok sinon false si erreur</returns>
        bool InsererPiecesJointes(InfoCabinet pInfoCabinet, ClbMessage pMessage);

        /// <summary>
        /// Récupère un flux de pièce jointe.
        /// </summary>
        /// <param name="pInfoCabinet">informations de connexions</param>
        /// <param name="pPieceJointe">pièce jointe</param>
        /// <returns>le flux de la pièce jointe</returns>
        RemotingStream RecupererFluxPieceJointe(InfoCabinet pInfoCabinet, ClbPieceJointe pPieceJointe);

        #endregion

        #region Gestion des envois des mails de notification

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

        /// <summary>
        /// Updates notifications per user: the dictionary key is the user identifier and the value
        /// the references that user is notified on.
        /// </summary>
        bool MiseAJoursNotifications(Dictionary<int, List<ClbMailInfos_Reference>> pDictionnaireNotification);

        /// <summary>
        /// Updates notifications per reference: the internal users to notify for one reference.
        /// </summary>
        bool MiseAJoursNotifications(ReferenceTechnique pReferenceTech, List<ClbMailInfos_Utilisateur> pListeUtilisateurs);

        #endregion

    }
}
