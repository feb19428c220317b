using System.Collections.Generic;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.JeDeclare;
using System;

namespace VALVIDEX.Global.Metier.Contrats.JeDeclare
{
    /// <summary>
    /// Contract for storing a firm's JeDeclare accounts, the daily retrieval time and the retrieval
    /// history. Every method takes the firm's information first and reports success as a bool, so
    /// callers must check that result before using any out value. A new account's id comes back
    /// only through pIdCompte, and that id is what SupprimerCompteJedeclare takes. The retrieval
    /// time is read back as a nullable DateTime, so callers must handle null. PurgerHistorique
    /// removes every retrieval entry for the firm, not just one.
    /// </summary>
    public interface IJeDeclareMetierContratBase : IMetierContratBase
    {

        /// <summary>
        /// Méthode permettant d'ajouter un compte jedeclare
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pAuthentification">Le compte jedeclare à insérer</param>
        /// <param name="pIdCompte">L'id du compte s'il a été inséré</param>
        /// <returns>Objet et Code de personne dans la base de données du centre JeDeclare allouée au cabinet </returns>
        bool InsererCompteJedeclare(InfoCabinet pInfoCabinet, AuthentificationJedeclare pAuthentification, out int pIdCompte);

        /// <summary>
        /// Méthode permettant de récupérer les comptes jedeclare
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pListeComptes">La liste des comptes jedeclare</param>
        /// <returns>True si la méthode c'est bien passée</returns>
        bool RecupererComptesJedeclare(InfoCabinet pInfoCabinet, out List<AuthentificationJedeclare> pListeComptes);

        /// <summary>
        /// Méthode permettant de supprimer un compte JeDeclare
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pIdCompte">L'id du compte a supprimer</param>
        /// <returns>True si la methode c'est bien passée</returns>
        bool SupprimerCompteJedeclare(InfoCabinet pInfoCabinet, int pIdCompte);

        /// <summary>
        /// Méthode permettant de modifier les informations d'un compte JeDeclare
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pAuthentification">Les information du compte modifier</param>
        /// <returns>True si la methode c'est bien passée</returns>
        bool ModifierCompteJedeclare(InfoCabinet pInfoCabinet, AuthentificationJedeclare pAuthentification);

        /// <summary>
        /// Méthode permettant d'enregistrer l'heure a laquelle il faut récuperer les données JeDeclare
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pHeure">L'heure a laquelle il faut récupérer les données</param>
        /// <returns>True si la methode c'est bien passée</returns>
        bool EnregistrerParametrageHeureDeRecuperation(InfoCabinet pInfoCabinet, DateTime pHeure);

        /// <summary>
        /// Méthode permettant de récupérer l'heure a laquelle il faut récuperer les données JeDeclare
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pHeure"> L'heure a laquelle il faut récupérer les données</param>
        /// <returns>True si la methode c'est bien passée</returns>
        bool DonnerHeureDeRecuperation(InfoCabinet pInfoCabinet, out DateTime? pHeure);

        /// <summary>
        /// Méthode permettant de lister les récupérations JeDeclare.
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pListeRecuperations">La liste des récupérations JeDeclare</param>
        /// <returns>True si la methode c'est bien passée</returns>
        bool RecupererHistorique(InfoCabinet pInfoCabinet, out List<RecuperationJedeclare> pListeRecuperations);

        /// <summary>
        /// Méthode permettant de supprimer toutes les récupérations JeDeclare.
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <returns>True si la méthode c'est bien passée</returns>
        bool PurgerHistorique(InfoCabinet pInfoCabinet);
    }

}
