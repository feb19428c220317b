using System;
using System.Collections.Generic;
using System.Linq;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Contrats.Collaboratif;
using VALVIDEX.Global.Metier.Modeles.Collaboratif;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace ServeurVALVIDEX
{
    /// <summary>
    /// Messagerie entre le cabinet et ses clients (ICollaboratifMetierProxyContrat) : messages, pièces jointes
    /// et abonnements des utilisateurs internes aux notifications des dossiers.
    /// </summary>
    public class ServeurCollaboratif : MarshalByRefObject, ICollaboratifMetierProxyContrat
    {
        private static void Abonner(int pIdUtilisateur, ReferenceTechnique pReference, bool? pSelectionne)
        {
            string vCle = pIdUtilisateur + "|" + pReference.Nom;
            if (pSelectionne == true)
                Magasin.Notifications.Add(vCle);
            else
                Magasin.Notifications.Remove(vCle);
        }

        bool IMetierContratBase.TesterAssembly()
        {
            return true;
        }

        bool ICollaboratifMetierContratClient.InsererMessage(InfoCabinet pInfoCabinet, ref ClbMessage pMessage)
        {
            lock (Magasin.Verrou)
            {
                pMessage.IdMessage = Magasin.NouvelId();
                FicheUtilisateur vEmetteur = ServeurDroits.Trouver(pMessage.IdUtilisateur);
                pMessage.LoginUtilisateur = vEmetteur != null ? vEmetteur.Utilisateur.Login : null;
                if (!pMessage.DateEnvoi.HasValue)
                    pMessage.DateEnvoi = DateTime.Now;
                // Les fichiers des pièces jointes arrivent ensuite, un à un.
                Magasin.Messages.Add(pMessage);
            }
            return true;
        }

        bool ICollaboratifMetierProxyContrat.InsererPieceJointe(InfoCabinet pInfoCabinet, ClbPieceJointe pPieceJointe, string pCleFlux, long plongueurFlux)
        {
            byte[] vContenu = Magasin.Recevoir(pCleFlux, plongueurFlux);
            lock (Magasin.Verrou)
            {
                ClbMessage vMessage = Magasin.Messages.FirstOrDefault(m => m.IdMessage == pPieceJointe.IdMessage);
                ClbPieceJointe vPieceJointe = vMessage == null ? null : vMessage.pListePiecesJointes.FirstOrDefault(p => p.Id == 0 && p.NomCourt == pPieceJointe.NomCourt);
                if (vContenu == null || vPieceJointe == null)
                    return false;
                vPieceJointe.Id = Magasin.NouvelId();
                vPieceJointe.NomComplet = null;
                Magasin.FichiersPiecesJointes[vPieceJointe.Id] = vContenu;
            }
            return true;
        }

        /// <summary>
        /// Fin de l'envoi des pièces jointes : vrai si le serveur les a toutes reçues.
        /// </summary>
        bool ICollaboratifMetierContratClient.InsererPiecesJointes(InfoCabinet pInfoCabinet, ClbMessage pMessage)
        {
            lock (Magasin.Verrou)
            {
                ClbMessage vMessage = Magasin.Messages.FirstOrDefault(m => m.IdMessage == pMessage.IdMessage);
                return vMessage != null && vMessage.pListePiecesJointes.All(p => p.Id != 0);
            }
        }

        List<ClbMessage> ICollaboratifMetierContratClient.RecupererMessages(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, ClbTransfertValeur? pTypeTransfert)
        {
            lock (Magasin.Verrou)
            {
                return Magasin.Messages.Where(m => Magasin.Meme(m.ReferenceTechnique, pReferenceTechnique) && (!pTypeTransfert.HasValue || m.TypeTransfert == pTypeTransfert.Value)).ToList();
            }
        }

        RemotingStream ICollaboratifMetierContratClient.RecupererFluxPieceJointe(InfoCabinet pInfoCabinet, ClbPieceJointe pPieceJointe)
        {
            lock (Magasin.Verrou)
            {
                byte[] vContenu;
                return Magasin.FichiersPiecesJointes.TryGetValue(pPieceJointe.Id, out vContenu) ? Magasin.Lire(vContenu) : null;
            }
        }

        List<ClbMailInfos_Reference> ICollaboratifMetierContratClient.RecupererListeReferences_Utilisateur(int pID_Utilisateur)
        {
            lock (Magasin.Verrou)
            {
                return Magasin.Dossiers.Select(d => new ClbMailInfos_Reference(d.ReferenceMetier, d.ReferenceTechnique, d.Nom, d.Prenom)
                {
                    Selectionne = Magasin.Notifications.Contains(pID_Utilisateur + "|" + d.ReferenceTechnique.Nom)
                }).ToList();
            }
        }

        List<ClbMailInfos_Utilisateur> ICollaboratifMetierContratClient.RecupererListeUtilisateursInternes_Reference(ReferenceTechnique pReferenceTechnique)
        {
            lock (Magasin.Verrou)
            {
                return Magasin.Utilisateurs.Select(f => f.Utilisateur).Where(u => u.Interne && !u.DateDeSuppression.HasValue)
                    .Select(u => new ClbMailInfos_Utilisateur(u.Identifiant, u.Login, u.Nom, u.Prenom, u.EMail)
                    {
                        Selectionne = Magasin.Notifications.Contains(u.Identifiant + "|" + pReferenceTechnique.Nom)
                    }).ToList();
            }
        }

        bool ICollaboratifMetierContratClient.MiseAJoursNotifications(Dictionary<int, List<ClbMailInfos_Reference>> pDictionnaireNotification)
        {
            lock (Magasin.Verrou)
            {
                foreach (KeyValuePair<int, List<ClbMailInfos_Reference>> vUtilisateur in pDictionnaireNotification)
                    foreach (ClbMailInfos_Reference vReference in vUtilisateur.Value)
                        Abonner(vUtilisateur.Key, vReference.ReferenceTechnique, vReference.Selectionne);
            }
            return true;
        }

        bool ICollaboratifMetierContratClient.MiseAJoursNotifications(ReferenceTechnique pReferenceTech, List<ClbMailInfos_Utilisateur> pListeUtilisateurs)
        {
            lock (Magasin.Verrou)
            {
                foreach (ClbMailInfos_Utilisateur vUtilisateur in pListeUtilisateurs)
                    Abonner(vUtilisateur.ID_Utilisateur, pReferenceTech, vUtilisateur.Selectionne);
            }
            return true;
        }

        #region Membres qu'aucun travail n'appelle

        bool ICollaboratifMetierContratClient.SupprimerMessages(InfoCabinet pInfoCabinet, List<ClbMessage> pListeMessages) { throw new NotSupportedException(); }
        bool ICollaboratifMetierContratClient.SupprimerMessage(InfoCabinet pInfoCabinet, int pIdMessage) { throw new NotSupportedException(); }
        bool ICollaboratifMetierContratClient.ValiderTraitement(InfoCabinet pInfoCabinet, int pIdMessage, DateTime? pDateTraitement) { throw new NotSupportedException(); }
        Dictionary<string, ClbCompteTransfert> ICollaboratifMetierContratClient.RecupererNombreTransfert(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, CLbEmetteurValeur pTypeEmetteur) { throw new NotSupportedException(); }
        RemotingStream ICollaboratifMetierContratClient.InsererPieceJointe(InfoCabinet pInfoCabinet, ClbPieceJointe pPieceJointe) { throw new NotSupportedException(); }

        #endregion
    }
}
