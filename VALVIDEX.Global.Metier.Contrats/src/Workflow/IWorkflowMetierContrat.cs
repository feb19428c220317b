using System;
using System.Collections.Generic;
using VALVIDEX.Framework.Commun;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.OCR;
using System.IO;
using VALVIDEX.Global.Metier.Modeles.Demat;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Workflow;

namespace VALVIDEX.Global.Metier.Contrats.Workflow
{
    /// <summary>
    /// Client-side workflow contract: each call carries an InfoCabinet to pick the firm, while the
    /// server contracts below drop it. It also inherits the Stream-based AjouterDocument overload,
    /// so the overload here that takes a file path must keep a distinct signature.
    /// </summary>
    public interface IWorkflowMetierContrat : IWorkflowMetierContratBase, IMetierContratBase
    {
        /// <summary>
        /// Ajoute un document à la Ged
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pUtilisateur">Informations sur l'utilisateur courant</param>
        /// <param name="pWFDocument">Document à enceristrer</param>
        /// <param name="pCheminFichier">Chemin du fichier à enregistrer</param>
        /// <param name="pLotGed">Lot GED contenant le document à enregistrer</param>
        /// <returns>Vrai si l'ajout à la ged a fonctionné</returns>
           bool AjouterDocument(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref WFDocument pWFDocument, string pCheminFichier, LotGed pLotGed);
        /// <summary>
        /// The document is passed by ref, so the caller must use the instance handed back after the
        /// call, not the one it passed in.
        /// </summary>
        bool ModifierDocument(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref WFDocument pWFDocument, Stream pFlux);
        /// <summary>
        /// Fusionner une liste de documents en un seul document
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pUtilisateur">Informations sur l'utilisateur courant</param>
        /// <param name="pDocuments">document servant de reference</param>
        /// <param name="pListFichier">Liste des documents à fusionner</param>
        /// <param name="pfichierFusionne">fichier fusionne</param>
        /// <param name="pMessage">Message si problème</param>
        /// <returns>Vrai si la fusion s'est bien passée</returns>
        bool MettreAJourDocFusionne(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, WFDocument[] pDocuments, List<string> pListFichier, string pfichierFusionne, out string pMessage);
        /// <summary>
        /// Detacher un document apres une page donnee
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pUtilisateur">Informations sur l'utilisateur courant</param>
        /// <param name="pDocument">document servant de reference</param>
        /// <param name="pAPartirDeLaPage">à partir de la page n° </param>
        /// <param name="pTypeFlux">type de flux à generer</param>
        /// <param name="pNomDocument">Nom du fichier détaché</param>
        /// <param name="pListeIdDocument">Liste des documents issus du détachement</param>
        /// <returns>Vrai si la fusion s'est bien passée</returns>
        bool DetacherDocument(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, WFDocument pDocument, int pAPartirDeLaPage, string pTypeFlux, string pNomDocument, out List<string> pListeIdDocument);

        /// <summary>
        /// Recupere la version du serveur OCR
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <returns>null ou la valeur de la version</returns>
        Version DonnerVersionSeurveurOCR(InfoCabinet pInfoCabinet);


        /// <summary>
        /// Vide la liste des différents objets stockés dans le cache
        /// </summary>
        void ViderCacheInfosOcr();

        /// <summary>
        /// Recupere le nombre de document sans fichier de mots
        /// </summary>
        /// <returns>Total</returns>
        WorkflowProgressionSansMots RecupererTotalDocumentSansFichierDeMots(InfoCabinet pInfoCabinet);

        /// <summary>
        /// Recherche dans le full text
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pReferenceTechnique">Reference du dossier</param>
        /// <param name="pTexte">Texte à rechercher</param>
        /// <param name="pListePaireIndexDeRecherche">Liste paire index de recherche</param>
        /// <param name="pListeDocuments">Liste de workflowdocument</param>
        /// <returns>true si la requete si ok sinon false</returns>
        bool RechercherFullText(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pTexte, List< PaireIndexGedValeur> pListePaireIndexDeRecherche, out List<WFDocumentRecherche> pListeDocuments);
         /// <summary>
        ///  Recherche dans la ged
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pListePaireIndexDeRecherche">Liste paire index de recherche</param>
        /// <param name="pListeDocuments">Liste de workflowdocument</param>
        /// <returns>true si la requete si ok sinon false</returns>
        bool RechercherGed(InfoCabinet pInfoCabinet, List<PaireIndexGedValeur> pListePaireIndexDeRecherche, out List<WFDocumentRecherche> pListeDocuments);
        /// <summary>
        /// Fusionner une liste de documents en un seul document cote serveur
        /// </summary>
        /// <param name="pInfoCabinet">Infos cabinet utilisateur</param>
        /// <param name="pUtilisateur">Informations sur l'utilisateur courant</param>
        /// <param name="pDocuments">document servant de reference</param>
        /// <param name="pStatutAAffecter">Statut de destination du document apres detachement </param>
        /// <returns>Vrai si la fusion s'est bien passée</returns>
        bool FusionnerListeDocumentsServeur(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, WFDocument[] pDocuments, WFDocument.StatutValeur pStatutAAffecter);
        /// <summary>
        /// Detacher un document apres une page donnee cote serveur
        /// </summary>
        /// <param name="pInfoCabinet">Infos cabinet utilisateur</param>
        /// <param name="pUtilisateur">Informations sur l'utilisateur courant</param>
        /// <param name="pDocument">document servant de reference</param>
        /// <param name="pAPartirDeLaPage">à partir de la page n° </param>
        /// <returns>Vrai si la fusion s'est bien passée</returns>
        bool DetacherDocumentServeur(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, WFDocument pDocument, int pAPartirDeLaPage, WFDocument.StatutValeur pStatutAAffecter);
    }
}
