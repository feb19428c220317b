using System;
using System.Collections.Generic;
using System.IO;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Ged;

namespace VALVIDEX.Global.Metier.Contrats.Ged
{
    /// <summary>
    /// Interface de description du concept GED, cette interface est destinées aux consomations coté client
    /// </summary>
    public interface IGedMetierContrat : IGedMetierContratBase
    {
        /// <summary>
        /// Méthode d'insertion de document
        /// </summary>
        /// <typeparam name="T">Le type de document doit hériter de DocumentGedBase</typeparam>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pUtilisateur">Les informations du cabinet</param>
        /// <param name="pDocument">Les informations du document a insérer</param>
        /// <param name="pFlux">Le fichier associés</param>
        /// <returns>Le résultat de l'opération</returns>
        bool Inserer<T>(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref  T pDocument, Stream pFlux)
            where T : DocumentGedBase;

        /// <summary>
        /// Méthode de dépôt d'un document dans un lot
        /// </summary>
        /// <typeparam name="T">Le type de document doit hériter de DocumentGedBase</typeparam>
        /// <param name="pInfoCabinet">Les informations sur le cabinet</param>
        /// <param name="pUtilisateur">Les informations sur l'utilisateur</param>
        /// <param name="pDocument">Le document a affecter à un lot</param>
        /// <param name="pFlux">Le flux du document</param>
        /// <param name="pLot">Le lot auquel il va être affecté</param>
        /// <returns>True si l'ajout a réussi</returns>
        bool DeposerFlux<T>(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur,  ref T pDocument, Stream pFlux, LotGed pLot) where T : DocumentGedBase;

        /// <summary>
        /// Méthode BeginInvoke de la méthode modifier
        /// </summary>
        /// <typeparam name="T">Le type de document doit hériter de DocumentGedBase</typeparam>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pUtilisateur">Les informations de l'utilisateur</param>
        /// <param name="pDocument">Le document a modifier</param>
        /// <param name="pFlux">Le fichier associé au document</param>
        /// <param name="pCallback">Le callBacK</param>
        /// <param name="pEtat">L'état</param>
        /// <returns>Le résultat de l'opérations</returns>
        /// <remarks>
        /// Cette méthode est nécessaire dans la mesure ou les documents peuvent être de taille importante et peuvent donc durer longtemps
        /// Cette fonction, permet de conserver une interface réactive et ne pas empêcher l'utilisateur de travailler en attendant.
        /// </remarks>
        IAsyncResult BeginModifier<T>(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref  T pDocument, Stream pFlux, bool pRenvoyerDocumentALOcr, bool pModifierSeulementLeFlux, AsyncCallback pCallback, object pEtat)
            where T : DocumentGedBase;

        /// <summary>
        /// Méthode EndInvoke de la méthode modifier
        /// </summary>
        /// <typeparam name="T">Le type de document doit hériter de DocumentGedBase</typeparam>
        /// <param name="pInfoCabinet">Informations du cabinet</param>
        /// <param name="pDocument">Le document a modifier</param>
        /// <param name="pAsyncResultat">Le résultat de l'exécution asynchrone</param>
        /// <returns>Le résultat de l'opération</returns>
        /// <remarks>
        /// Cette méthode est nécessaire dans la mesure ou les documents peuvent être de taille importante et peuvent donc durer longtemps
        /// Cette fonction, permet de conserver une interface réactive et ne pas empêcher l'utilisateur de travailler en attendant.
        /// </remarks>
        bool EndModifier<T>(InfoCabinet pInfoCabinet,  ref T pDocument, IAsyncResult pAsyncResultat)
            where T : DocumentGedBase;

        /// <summary>
        /// Méthode BeginInvoke de la méthode Insérer
        /// </summary>
        /// <typeparam name="T">Le type de document doit hériter de DocumentGedBase</typeparam>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pUtilisateur">Les informations de l'utilisateur</param>
        /// <param name="pDocument">Le document a insérer</param>
        /// <param name="pFlux">Le flux du fichier</param>
        /// <param name="pCallback">La callback</param>
        /// <param name="pEtat">L'état</param>
        /// <returns>Le résultat de l'opération</returns>
        /// <remarks>
        /// Cette méthode est nécessaire dans la mesure ou les documents peuvent être de taille importante et peuvent donc durer longtemps
        /// Cette fonction, permet de conserver une interface réactive et ne pas empêcher l'utilisateur de travailler en attendant.
        /// </remarks>
        /// <param name="pLot">Le lot dans le quel on devra déposer les documents</param>
        IAsyncResult BeginInserer<T>(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref T pDocument, Stream pFlux, LotGed pLot, AsyncCallback pCallback, object pEtat)
            where T : DocumentGedBase;

        /// <summary>
        /// Méthode EndInvoke de la méthode modifier
        /// </summary>
        /// <typeparam name="T">Le type de document doit hériter de DocumentGedBase</typeparam>
        /// <param name="pInfoCabinet">Informations du cabinet</param>
        /// <param name="pDocument">Le document a modifier</param>
        /// <param name="pAsyncResultat">Le résultat de l'exécution asynchrone</param>
        /// <returns>Le résultat de l'opération</returns>
        /// <remarks>
        /// Cette méthode est nécessaire dans la mesure ou les documents peuvent être de taille importante et peuvent donc durer longtemps
        /// Cette fonction, permet de conserver une interface réactive et ne pas empêcher l'utilisateur de travailler en attendant.
        /// </remarks>
        bool EndInserer<T>(InfoCabinet pInfoCabinet,  ref T pDocument, IAsyncResult pAsyncResultat)
            where T : DocumentGedBase;

        /// <summary>
        /// Méthode de modification d'un document
        /// </summary>
        /// <typeparam name="T">Le type de document doit hériter de DocumentGedBase</typeparam>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pUtilisateur">Les informations de l'utilisateur</param>
        /// <param name="pDocument">Le document a modifier</param>
        /// <returns>True si l'opération a réussit</returns>
        bool Modifier2<T>(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur,  ref  T pDocument)
            where T : DocumentGedBase;

        /// <summary>
        /// Méthode de modification d'un document
        /// </summary>
        /// <typeparam name="T">Le type de document doit hériter de DocumentGedBase</typeparam>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pUtilisateur">Les informations de l'utilisateur</param>
        /// <param name="pDocument">Le document a modifier</param>
        /// <param name="pFlux">Le flux du fichier associé</param>
        /// <returns>True si l'opération a réussit</returns>
        bool Modifier<T>(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref  T pDocument, Stream pFlux, bool pRenvoyerDocumentALOcr, bool pModifierSeulementLeFlux)
            where T : DocumentGedBase;

        /// <summary>
        /// Affecte une date d'exercice à une class donnée
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pListeDateExercice">liste de l'affectation de la date d'exercice</param>
        /// <returns>la liste des documents sans date d'exercice</returns>
        Queue<GedPaireInfoDateExercice> AffecterDateExercice(InfoCabinet pInfoCabinet, List<GedPaireInfoDateExercice> pListeDateExercice);
    }
}
