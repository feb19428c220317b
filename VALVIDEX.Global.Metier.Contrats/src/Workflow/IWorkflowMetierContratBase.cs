using System;
using System.Collections.Generic;
using VALVIDEX.Framework.Commun;
using VALVIDEX.Framework.Commun.Modeles;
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
    /// Contrat de base pour le métier workflow
    /// </summary>
    public interface IWorkflowMetierContratBase : IMetierContratBase
    {
        /// <summary>
        /// Ajoute un document à la Ged
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pUtilisateur">Informations sur l'utilisateur courant</param>
        /// <param name="pWFDocument">Document à enregistrer</param>
        /// <param name="pFlux">Jeux de données permettant de créer le flux</param>
        /// <param name="pLotGed">Lot GED contenant le document à enregistrer</param>
        /// <returns>Vrai si l'ajout à la ged a fonctionné</returns>
        bool AjouterDocument(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref WFDocument pWFDocument, Stream pFlux, LotGed pLotGed);
        /// <summary>
        /// Ajoute un document à la Ged
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pUtilisateur">Informations sur l'utilisateur courant</param>
        /// <param name="pReferenceTechnique">reference du document à créer</param>
        /// <param name="pIdDocument">id du document à créer</param>
        /// <param name="pStatut">Statut du document à créer</param>
        /// <param name="pReinitialiserIndex">Pour vider et compléter avec les nouveaux index</param>
        /// <returns>Vrai si l'ajout à la ged a fonctionné</returns>
        bool AjouterDocument(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ReferenceTechnique pReferenceTechnique, string pIdDocument, WFDocument.StatutValeur pStatut, bool pReinitialiserIndex);
        /// <summary>
        /// Ajoute un document à la Ged
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pUtilisateur">Informations sur l'utilisateur courant</param>
        /// <param name="pDocument">document à créer</param>
        /// <param name="pStatut">Statut du document à créer</param>
        /// <param name="pReinitialiserIndex">Pour vider et compléter avec les nouveaux index</param>
        /// <returns>Vrai si l'ajout à la ged a fonctionné</returns>
        bool AjouterDocument(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, DocumentGedBase pDocument, WFDocument.StatutValeur pStatut, bool pReinitialiserIndex);
        /// <summary>
        ///  Recherche des lots en attente d'ocr
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pLotsEnAttenteOcr">contient les lots [En parametre et retour]</param>
        /// <param name="pReferenceTechnique">reference technique contenant les lots</param>
        /// <returns>Vrai si les lots sont trouvés</returns>
        bool RechercherLotsEnAttenteOcr(InfoCabinet pInfoCabinet, out List<LotEnAttenteOcr> pLotsEnAttenteOcr, ReferenceTechnique pReferenceTechnique);
        /// <summary>
        /// Recherche des lots
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pStatut">Statut simple</param>
        /// <param name="pLots">contient les lots [En parametre et retour]</param>
        /// <returns>True si ok</returns>
        bool RechercherLots(InfoCabinet pInfoCabinet, WFDocumentSimple.StatutSimplifieValeur pStatut, out List<Lot> pLots);
        /// <summary>
        /// Recherche des lots
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pIdCreateur">Identifiant du createur des lots</param>
        /// <param name="pLots">contient les lots [En parametre et retour]</param>
        /// <returns>True si ok</returns>
        bool RechercherLots(InfoCabinet pInfoCabinet, int pIdCreateur, out List<Lot> pLots);
        /// <summary>
        /// Recherche des Documents
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pReferenceTechnique">Reference technique du dossier</param>
        /// <param name="pNatureDocument">Nature des documents à rechercher</param>
        /// <param name="pTraitement">Etat de traitement des documents</param>
        /// <param name="pLocalisationAlnorio">Localisation interne ou externe</param>
        /// <param name="pTiers">Tiers des documents</param>
        /// <param name="pWFDocuments">contient les documents[En parametre et retour]</param>
        /// <returns>True si ok</returns>
        bool RechercherDocuments(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, NatureDocumentGedValeur pNatureDocument, WFDocument.TraiteValeur pTraitement, InterneExterneValeur pLocalisationAlnorio, string pTiers, out List<WFDocument> pWFDocuments);
        /// <summary>
        /// Recherche des Documents
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pIdCreateur">idCreateur</param>
        /// <param name="pReferenceTechnique">Reference technique du dossier</param>
        /// <param name="pLot">Lot à rechercher</param>
        /// <param name="pListeDocuments">contient les documents[En parametre et retour]</param>
        /// <returns>True si ok</returns>
        bool RechercherDocuments(InfoCabinet pInfoCabinet, int pIdCreateur, ReferenceTechnique pReferenceTechnique, Lot pLot, out List<WFDocument> pListeDocuments);
        /// <summary>
        /// Modifier le document
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pWFDocument">Document à modifier [En parametre et retour]</param>
        /// <returns>True si ok</returns>
        bool ModifierDocument(InfoCabinet pInfoCabinet, ref WFDocument pWFDocument);
        /// <summary>
        /// Modifier les documents
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pListeWFDocument">Liste de documents à modifier [En parametre et retour]</param>
        /// <returns>True si ok</returns>
        bool ModifierDocuments(InfoCabinet pInfoCabinet, ref List<WFDocument> pListeWFDocument);
        /// <summary>
        /// Recherche les documents en attente ocr
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pLotsEnAttenteOcr">LotEnAttenteOCR</param>
        /// <param name="pListeIdDocument">Liste de documents [En parametre et retour]</param>
        /// <returns>True si ok</returns>
        bool RechercheDocumentEnAttenteOcr(InfoCabinet pInfoCabinet, LotEnAttenteOcr pLotsEnAttenteOcr, out List<WFDocument> pListeIdDocument);
        /// <summary>
        /// Supprime un document
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pUtilisateur">Informations sur l'utilisateur courant</param>
        /// <param name="pWFDocument">Document à supprimer</param>
        /// <returns>True si ok</returns>
        bool SupprimerDocument(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, WFDocument pWFDocument);
        /// <summary>
        /// Supprime un document du workflow
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pUtilisateur">Informations sur l'utilisateur courant</param>
        /// <param name="pWFDocument">Document à supprimer</param>
        /// <returns>True si ok</returns>
        bool SupprimerDocumentDuWorkflow(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, WFDocument pWFDocument);
        /// <summary>
        /// Valider un document
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pUtilisateur">Informations sur l'utilisateur courant</param>
        /// <param name="pWFDocument">Document à valider</param>
        /// <param name="pValiderUniquementMiseAJourDesIndex">[En option pour valider uniquement mais pas les index]</param>
        /// <returns>True si ok</returns>
        bool ValiderDocument(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, WFDocument pWFDocument, bool pValiderUniquementMiseAJourDesIndex);
        /// <summary>
        /// Recuperer le document
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pReferenceTechnique">Reference technique du dossier</param>
        /// <param name="pIdDocument">Id du document à recuperer</param>
        /// <param name="pWFDocument">document à recuperer</param>
        /// <returns>True si ok</returns>
        bool RecupererDocument(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument, out WFDocument pWFDocument);
        /// <summary>
        /// Recuperer l'etat d'avancement des documents
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pReferenceTechnique">reference technique du dossier</param>
        /// <param name="pListeAvancement">Liste d'etats d'avancements [En parametre et retour]</param>
        /// <returns>True si ok</returns>
        bool RecupererEtatAvancementDocuments(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, out List<AvancementWFDocuments> pListeAvancement);
        /// <summary>
        /// Recuperer l'etat d'avancement des documents selon la nature
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pReferenceTechnique">reference technique du dossier</param>
        /// <param name="pNature">Nature du document à rechercher</param>
        /// <param name="pListeAvancementNature">Liste d'etats d'avancements selon la nature [En parametre et retour]</param>
        /// <returns>True si ok</returns>
        bool RecupererEtatAvancementDocumentsNature(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, NatureDocumentGedValeur pNature, out List<AvancementWFDocumentNature> pListeAvancementNature);
        /// <summary>
        /// Recuperer le nombre et le volume du dossier
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pReferenceTechnique">Reference technique du dossier</param>
        /// <param name="pNombreDocTotal">Nombre total du dossier [sortie]</param>
        /// <param name="pNbDocATraiter">Nombre total des documents en cours de traitement</param>
        /// <param name="pVolumeDoc">Volume du dossier [sortie]</param>
        /// <returns>True si ok</returns>
        bool RecupererNombreEtVolumeDeDocuments(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, out int pNombreDocTotal, out int pNbDocATraiter, out long pVolumeDoc);
        /// <summary>
        /// Recuperer l'etat d'avancement des documents par nature
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pReferenceTechnique">Reference technique du dossier</param>
        /// <param name="pNature">Nature des documents à rechercher</param>
        /// <param name="pPeriode">Periode de Recherche</param>
        /// <param name="pStatutSimple">Statut d'avancement à rechercher</param>
        /// <param name="pListeWFDocumentSimple">Liste des documents simples à retourner [En parametre et retour]</param>
        /// <returns>True si ok</returns>
        bool DetailEtatAvancementNature(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, NatureDocumentGedValeur pNature, Nullable<DateTime> pPeriode, WFDocumentSimple.StatutSimplifieValeur pStatutSimple, out List<WFDocumentSimple> pListeWFDocumentSimple);
        /// <summary>
        /// Modifier priorité lot attente ocr
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pIdLotAttenteOcrInitiale">Valeur originelle</param>
        /// <param name="pIdLotAttenteOcrFinale">Valeur finale</param>
        /// <returns>True si ok</returns>
        bool ModifierPrioriteLotAttenteOCR(InfoCabinet pInfoCabinet, int pIdLotAttenteOcrInitiale, int pIdLotAttenteOcrFinale);
        /// <summary>
        /// Supprimer Lot Attente OCR
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pIdLotAttenteOcr">Lot attente Ocr à supprimer</param>
        /// <returns>True si ok</returns>
        bool SupprimerLotAttenteOCR(InfoCabinet pInfoCabinet, int pIdLotAttenteOcr);
        /// <summary>
        /// Recuperer documents
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pReferenceTechnique">Reference technique du dossier</param>
        /// <param name="pIdDocuments">Liste des documents à recuperer</param>
        /// <param name="pListeWFDocuments">Liste de documents [En parametre et retour]</param>
        /// <returns>True si ok</returns>
        bool RecupererDocuments(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, List<string> pIdDocuments, out List<WFDocument> pListeWFDocuments);
        /// <summary>
        /// Renvoyer un document vers ocr
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pIdDocument">Document à renvoyer</param>
        /// <param name="pReferenceTechnique">Reference technique du dossier</param>
        /// <returns>True si ok</returns>
        bool RenvoyerDocumentsVersOCR(InfoCabinet pInfoCabinet, string pIdDocument, ReferenceTechnique pReferenceTechnique);
        /// <summary>
        /// Recuperer index document
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pReferenceTechnique">Reference technique du dossier</param>
        /// <param name="pIdDocument">Document dont il faut recuperer les index</param>
        /// <param name="pOcrInfosDocument">Informations sur les index du document [En parametre et retour]</param>
        /// <returns>True si ok</returns>
        bool RecupererIndexDocument(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument, out OcrInfosDocument pOcrInfosDocument);
        /// <summary>
        /// Recuperer les index d'un profil
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pReferenceTechnique">Reference technique du dossier</param>
        /// <param name="pIdDocument">Document dont il faut recuperer les index</param>
        /// <param name="pIdProfil">Profil à tester</param>
        /// <param name="pListeIndexProfil">Liste d'index par paire [En parametre et retour]</param>
        /// <returns>True si ok</returns>
        bool RecupererIndexProfil(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument, int pIdProfil, out List<KeyValuePair<OcrIndexKey, OcrIndex>> pListeIndexProfil);
        /// <summary>
        /// Recuperer index documents
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pReferenceTechnique">Reference technique du dossier</param>
        /// <param name="pListIdDocument">Liste des documents à recuperer</param>
        /// <param name="pListOcrInfosDocument">Liste d'informations sur les index du document à recuperer [En parametre et retour]</param>
        /// <returns>True si ok</returns>
        bool RecupererIndexDocuments(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, List<string> pListIdDocument, out List<OcrInfosDocument> pListOcrInfosDocument);
        /// <summary>
        /// Recuperer etat avancement des documents de tout les dossiers
        /// </summary>
        /// <param name="pInfoCabinet">Informations sur le cabinet</param>
        /// <param name="pDicoEtatAvancementDossiers">Etat d'avancement par dossier [En parametre et retour]</param>
        /// <returns>True si ok</returns>
        bool RecupererEtatAvancementTousLesDossiers(InfoCabinet pInfoCabinet, out Dictionary<ReferenceTechnique, List<AvancementWFDocuments>> pDicoEtatAvancementDossiers);
        /// <summary>
        /// Regarde si un document est un doublon en attente de compta
        /// </summary>
        /// <param name="pReferenceTechnique">Reference technique du dossier</param>
        /// <param name="pIdDocument">document dont il faut recuperer les index</param>
        /// <param name="pNature">Nature du doc</param>
        /// <param name="pTVAIntracomDossier">Tva du dossier client</param>
        /// <param name="pEstUnDoublon">Document est il en doublon? [En parametre et retour]</param>
        /// <param name="pIdDocEnDoublon">Document à jeter.. identifiant [En parametre et retour</param>
        /// <returns>True si ok</returns>
        bool DetecterDoublonSurDocumentEnAttenteComptabilisation(ReferenceTechnique pReferenceTechnique, string pIdDocument, NatureDocumentGedValeur pNature, string pTVAIntracomDossier, out bool pEstUnDoublon, out string pIdDocEnDoublon);
        /// <summary>
        /// Regarde si un document est un doublon comptabilisé
        /// </summary>
        /// <param name="pReferenceTechnique">Reference technique du dossier</param>
        /// <param name="pIdDocument">document dont il faut recuperer les index</param>
        /// <param name="pNature">Nature du doc</param>
        /// <param name="pEstUnDoublon">Document est il en doublon? [En parametre et retour]</param>
        /// <param name="pIdDocEnDoublon">Document à jeter.. identifiant [En parametre et retour</param>
        /// <returns>True si ok</returns>
        bool DetecterDoublonSurDocumentComptabilise(ReferenceTechnique pReferenceTechnique, string pIdDocument, NatureDocumentGedValeur pNature, out bool pEstUnDoublon, out string pIdDocEnDoublon);
        /// <summary>
        /// Gérer la gestion des doublons
        /// </summary>
        /// <param name="pReferenceTechnique">Reference technique du dossier</param>
        /// <param name="pIdDocument">document dont il faut recuperer les index</param>
        /// <param name="pActiverGestionDoublons">Activer le détection ou pas?</param>
        /// <returns>True si ok</returns>
        bool GererGestionDesDoublons(ReferenceTechnique pReferenceTechnique, string pIdDocument, bool pActiverGestionDoublons);
    }

    //Gestion stratégie contrat

    /// <summary>
    /// Contrat de base pour le métier workflow serveur
    /// </summary>
    public interface IWorkflowMetierServeurContratBase : IMetierContratBase
    {
        //Fonctionnalités provenant du Serveur GED

        /// <summary>
        /// Ajoute un document dans le workflow
        /// </summary>
        /// <param name="pUtilisateur">Informations sur l'utilisateur courant</param>
        /// <param name="pWFDocument">Document à enregistrer</param>
        /// <returns>Vrai si l'ajout au workflow a fonctionné</returns>
        bool AjouterDocumentDansLeWorkflow(Utilisateur pUtilisateur, ref WFDocument pWFDocument);
        /// <summary>
        /// Ajoute un document à la Ged
        /// </summary>
        /// <param name="pUtilisateur">Informations sur l'utilisateur courant</param>
        /// <param name="pWFDocument">Document à enceristrer</param>
        /// <param name="pLot">Lot GED contenant le document à enregistrer</param>
        /// <param name="pFluxMD5">Chaîne de caractère chiffré en hex de MD5</param>
        /// <param name="pCleFlux">Clé servant de clé pour le cache</param>
        /// <param name="pLongueurFlux">Longueur du flux</param>
        /// <returns>Vrai si l'ajout à la ged a fonctionné</returns>
        bool AjouterDocumentDansLaGed(Utilisateur pUtilisateur, ref WFDocument pWFDocument, LotGed pLot, string pFluxMD5, string pCleFlux, long pLongueurFlux);
        /// <summary>
        /// Same name as the bool overload above, told apart only by the missing cache key and
        /// length. It returns a RemotingStream instead of a success flag, so the caller gets no
        /// boolean result from this form.
        /// </summary>
        RemotingStream AjouterDocumentDansLaGed(Utilisateur pUtilisateur, ref WFDocument pWFDocument, LotGed pLot, string pFluxMD5);

        /// <summary>
        /// Recupere la version du serveur OCR
        /// </summary>
        /// <returns>null ou la valeur de la version</returns>
        Version DonnerVersionSeurveurOCR();

        //Fonctionnalités provenant du Workflow

        /// <summary>
        /// Ajoute un document à la Ged
        /// </summary>
        /// <param name="pUtilisateur">Informations sur l'utilisateur courant</param>
        /// <param name="pWFDocument">Document à enceristrer</param>
        /// <param name="pFlux">Jeux de données permettant de créer le flux</param>
        /// <param name="pLotGed">Lot GED contenant le document à enregistrer</param>
        /// <returns>Vrai si l'ajout à la ged a fonctionné</returns>
        bool AjouterDocument(Utilisateur pUtilisateur, ref WFDocument pWFDocument, Stream pFlux, LotGed pLotGed);
        /// <summary>
        /// Ajoute un document à la Ged
        /// </summary>
        /// <param name="pUtilisateur">Informations sur l'utilisateur courant</param>
        /// <param name="pReferenceTechnique">reference du document à créer</param>
        /// <param name="pIdDocument">id du document à créer</param>
        /// <param name="pStatut">Statut du document à créer</param>
        /// <param name="pReinitialiserIndex">Pour vider et compléter avec les nouveaux index</param>
        /// <returns>Vrai si l'ajout à la ged a fonctionné</returns>
        bool AjouterDocument(Utilisateur pUtilisateur, ReferenceTechnique pReferenceTechnique, string pIdDocument, WFDocument.StatutValeur pStatut, bool pReinitialiserIndex);
        /// <summary>
        /// Ajoute un document à la Ged
        /// </summary>
        /// <param name="pUtilisateur">Informations sur l'utilisateur courant</param>
        /// <param name="pDocument">document à créer</param>
        /// <param name="pStatut">Statut du document à créer</param>
        /// <param name="pReinitialiserIndex">Pour vider et compléter avec les nouveaux index</param>
        /// <returns>Vrai si l'ajout à la ged a fonctionné</returns>
        bool AjouterDocument(Utilisateur pUtilisateur, DocumentGedBase pDocument, WFDocument.StatutValeur pStatut, bool pReinitialiserIndex);
        /// <summary>
        ///  Recherche des lots en attente d'ocr
        /// </summary>
        /// <param name="pLotsEnAttenteOcr">contient les lots [En parametre et retour]</param>
        /// <param name="pReferenceTechnique">reference technique contenant les lots</param>
        /// <returns>Vrai si les lots sont trouvés</returns>
        bool RechercherLotsEnAttenteOcr(out List<LotEnAttenteOcr> pLotsEnAttenteOcr, ReferenceTechnique pReferenceTechnique);
        /// <summary>
        /// Recherche des lots
        /// </summary>
        /// <param name="pLots">contient les lots [En parametre et retour]</param>
        /// <param name="pStatut">Statut simple</param>
        /// <returns>True si ok</returns>
        bool RechercherLots(WFDocumentSimple.StatutSimplifieValeur pStatut, out List<Lot> pLots);
        /// <summary>
        /// Recherche des lots
        /// </summary>
        /// <param name="pLots">contient les lots [En parametre et retour]</param>
        /// <param name="pIdCreateur">Identifiant du createur des lots</param>
        /// <returns>True si ok</returns>
        bool RechercherLots(int pIdCreateur, out List<Lot> pLots);
        /// <summary>
        /// Recherche des Documents
        /// </summary>
        /// <param name="pReferenceTechnique">Reference technique du dossier</param>
        /// <param name="pNatureDocument">Nature des documents à rechercher</param>
        /// <param name="pTraitement">Etat de traitement des documents</param>
        /// <param name="pLocalisationAlnorio">Localisation interne ou externe</param>
        /// <param name="pTiers">Tiers des documents</param>
        /// <param name="pWFDocuments">contient les documents[En parametre et retour]</param>
        /// <returns>True si ok</returns>
        bool RechercherDocuments(ReferenceTechnique pReferenceTechnique, NatureDocumentGedValeur pNatureDocument, WFDocument.TraiteValeur pTraitement, InterneExterneValeur pLocalisationAlnorio, string pTiers, out List<WFDocument> pWFDocuments);
        /// <summary>
        /// Recherche des Documents
        /// </summary>
        /// <param name="pIdCreateur">idCreateur</param>
        /// <param name="pReferenceTechnique">Reference technique du dossier</param>
        /// <param name="pListeDocuments">contient les documents[En parametre et retour]</param>
        /// <param name="pLot">Lot à rechercher</param>
        /// <returns>True si ok</returns>
        bool RechercherDocuments(int pIdCreateur, ReferenceTechnique pReferenceTechnique, Lot  pLot, out List<WFDocument> pListeDocuments);

        /// <summary>
        /// Modifier le document
        /// </summary>
        /// <param name="pWFDocument">Document à modifier [En parametre et retour]</param>
        /// <returns>True si ok</returns>
        bool ModifierDocument(ref WFDocument pWFDocument);
        /// <summary>
        /// Modifier les documents
        /// </summary>
        /// <param name="pListeWFDocument">Liste de documents à modifier [En parametre et retour]</param>
        /// <returns>True si ok</returns>
        bool ModifierDocuments(ref List<WFDocument> pListeWFDocument);
        /// <summary>
        /// Recherche les documents en attente ocr
        /// </summary>
        /// <param name="pLotsEnAttenteOcr">LotEnAttenteOCR</param>
        /// <param name="pListeIdDocument">Liste de documents [En parametre et retour]</param>
        /// <returns>True si ok</returns>
        bool RechercheDocumentEnAttenteOcr(LotEnAttenteOcr pLotsEnAttenteOcr, out List<WFDocument> pListeIdDocument);
        /// <summary>
        /// Supprime un document
        /// </summary>
        /// <param name="pUtilisateur">Informations sur l'utilisateur courant</param>
        /// <param name="pWFDocument">Document à supprimer</param>
        /// <returns>True si ok</returns>
        bool SupprimerDocument(Utilisateur pUtilisateur, WFDocument pWFDocument);
        /// <summary>
        /// Supprime un document du workflow
        /// </summary>
        /// <param name="pUtilisateur">Informations sur l'utilisateur courant</param>
        /// <param name="pWFDocument">Document à supprimer</param>
        /// <returns>True si ok</returns>
        bool SupprimerDocumentDuWorkflow(Utilisateur pUtilisateur, WFDocument pWFDocument);
        /// <summary>
        /// Valider un document
        /// </summary>
        /// <param name="pUtilisateur">Informations sur l'utilisateur courant</param>
        /// <param name="pWFDocument">Document à valider</param>
        /// <param name="pValiderUniquementMiseAJourDesIndex">[En option pour valider uniquement mais pas les index]</param>
        /// <returns>True si ok</returns>
        bool ValiderDocument(Utilisateur pUtilisateur, WFDocument pWFDocument, bool pValiderUniquementMiseAJourDesIndex);
        /// <summary>
        /// Recuperer le document
        /// </summary>
        /// <param name="pReferenceTechnique">Reference technique du dossier</param>
        /// <param name="pIdDocument">Id du document à recuperer</param>
        /// <param name="pWFDocument">document à recuperer</param>
        /// <returns>True si ok</returns>
        bool RecupererDocument(ReferenceTechnique pReferenceTechnique, string pIdDocument, out WFDocument pWFDocument);
        /// <summary>
        /// Recuperer l'etat d'avancement des documents
        /// </summary>
        /// <param name="pReferenceTechnique">reference technique du dossier</param>
        /// <param name="pListeAvancement">Liste d'etats d'avancements [En parametre et retour]</param>
        /// <returns>True si ok</returns>
        bool RecupererEtatAvancementDocuments(ReferenceTechnique pReferenceTechnique, out List<AvancementWFDocuments> pListeAvancement);
        /// <summary>
        /// Recuperer l'etat d'avancement des documents selon la nature
        /// </summary>
        /// <param name="pReferenceTechnique">reference technique du dossier</param>
        /// <param name="pNature">Nature du document à rechercher</param>
        /// <param name="pListeAvancementNature">Liste d'etats d'avancements selon la nature [En parametre et retour]</param>
        /// <returns>True si ok</returns>
        bool RecupererEtatAvancementDocumentsNature(ReferenceTechnique pReferenceTechnique, NatureDocumentGedValeur pNature, out List<AvancementWFDocumentNature> pListeAvancementNature);
        /// <summary>
        /// Recuperer le nombre et le volume du dossier
        /// </summary>
        /// <param name="pReferenceTechnique">Reference technique du dossier</param>
        /// <param name="pNombreDocTotal">Nombre total du dossier [sortie]</param>
        /// <param name="pNbDocATraiter">Nombre total des documents en cours de traitement</param>
        /// <param name="pVolumeDoc">Volume du dossier [sortie]</param>
        /// <returns>True si ok</returns>
        bool RecupererNombreEtVolumeDeDocuments(ReferenceTechnique pReferenceTechnique, out int pNombreDocTotal, out int pNbDocATraiter, out long pVolumeDoc);
        /// <summary>
        /// Recuperer l'etat d'avancement des documents par nature
        /// </summary>
        /// <param name="pReferenceTechnique">Reference technique du dosseir</param>
        /// <param name="pNature">Nature des documents à rechercher</param>
        /// <param name="pPeriode">Periode de Recherche</param>
        /// <param name="pStatutSimple">Statut d'avancement à rechercher</param>
        /// <param name="pListeWFDocumentSimple">Liste des documents simples à retourner [En parametre et retour]</param>
        /// <returns>True si ok</returns>
        bool DetailEtatAvancementNature(ReferenceTechnique pReferenceTechnique, NatureDocumentGedValeur pNature, Nullable<DateTime> pPeriode, WFDocumentSimple.StatutSimplifieValeur pStatutSimple, out List<WFDocumentSimple> pListeWFDocumentSimple);
        /// <summary>
        /// Recuperer le detail de l'etat d'avancement des documents
        /// </summary>
        /// <param name="pReferenceTechnique">Reference technique du dossier</param>
        /// <param name="pListeDocuments">Liste des documents à retourner [En parametre et retour]</param>
        /// <returns>True si ok</returns>
        bool DetailEtatAvancement(ReferenceTechnique pReferenceTechnique, out List<string> pListeDocuments);

        /// <summary>
        /// Modifier priorité lot attente ocr
        /// </summary>
        /// <param name="pIdLotAttenteOcrInitiale">Valeur originelle</param>
        /// <param name="pIdLotAttenteOcrFinale">Valeur finale</param>
        /// <returns>True si ok</returns>
        bool ModifierPrioriteLotAttenteOCR(int pIdLotAttenteOcrInitiale, int pIdLotAttenteOcrFinale);
        /// <summary>
        /// Supprimer Lot Attente OCR
        /// </summary>
        /// <param name="pIdLotAttenteOcr">Lot attente Ocr à supprimer</param>
        /// <returns>True si ok</returns>
        bool SupprimerLotAttenteOCR(int pIdLotAttenteOcr);
        /// <summary>
        /// Recuperer documents
        /// </summary>
        /// <param name="pReferenceTechnique">Reference technique du dossier</param>
        /// <param name="pIdDocuments">Liste des documents à recuperer</param>
        /// <param name="pListeWFDocuments">Liste de documents [En parametre et retour]</param>
        /// <returns>True si ok</returns>
        bool RecupererDocuments(ReferenceTechnique pReferenceTechnique, List<string> pIdDocuments, out List<WFDocument> pListeWFDocuments);
        /// <summary>
        /// Renvoyer un document vers ocr
        /// </summary>
        /// <param name="pIdDocument">Document à renvoyer</param>
        /// <param name="pReferenceTechnique">Reference technique du dossier</param>
        /// <returns>True si ok</returns>
        bool RenvoyerDocumentsVersOCR(string pIdDocument, ReferenceTechnique pReferenceTechnique);
        /// <summary>
        /// Recuperer index document
        /// </summary>
        /// <param name="pReferenceTechnique">Reference technique du dossier</param>
        /// <param name="pIdDocument">Document dont il faut recuperer les index</param>
        /// <param name="pOcrInfosDocument">Informations sur les index du document [En parametre et retour]</param>
        /// <returns>True si ok</returns>
        bool RecupererIndexDocument(ReferenceTechnique pReferenceTechnique, string pIdDocument, out OcrInfosDocument pOcrInfosDocument);
        /// <summary>
        /// Recuperer les index d'un profil
        /// </summary>
        /// <param name="pReferenceTechnique">Reference technique du dossier</param>
        /// <param name="pIdDocument">Document dont il faut recuperer les index</param>
        /// <param name="pIdProfil">Profil à tester</param>
        /// <param name="pListeIndexProfil">Liste d'index svepar paire [En parametre et retour]</param>
        /// <returns>True si ok</returns>
        bool RecupererIndexProfil(ReferenceTechnique pReferenceTechnique, string pIdDocument, int pIdProfil, out List<KeyValuePair<OcrIndexKey, OcrIndex>> pListeIndexProfil);
        /// <summary>
        /// Recuperer index documents
        /// </summary>
        /// <param name="pReferenceTechnique">Reference technique du dossier</param>
        /// <param name="pListIdDocument">Liste des documents à recuperer</param>
        /// <param name="pListOcrInfosDocument">Liste d'informations sur les index du document à recuperer [En parametre et retour]</param>
        /// <returns>True si ok</returns>
        bool RecupererIndexDocuments(ReferenceTechnique pReferenceTechnique, List<string> pListIdDocument, out List<OcrInfosDocument> pListOcrInfosDocument);
        /// <summary>
        /// Recuperer etat avancement des documents de tout les dossiers
        /// </summary>
        /// <param name="pDicoEtatAvancementDossiers">Etat d'avancement par dossier [En parametre et retour]</param>
        /// <returns>True si ok</returns>
        bool RecupererEtatAvancementTousLesDossiers(out Dictionary<ReferenceTechnique, List<AvancementWFDocuments>> pDicoEtatAvancementDossiers);

        /// <summary>
        /// Regarde si un document est un doublon en attente de compta
        /// </summary>
        /// <param name="pReferenceTechnique">Reference technique du dossier</param>
        /// <param name="pIdDocument">document dont il faut recuperer les index</param>
        /// <param name="pNature">Nature du doc</param>
        /// <param name="pTVAIntracomDossier">Tva du dossier client</param>
        /// <param name="pEstUnDoublon">Document est il en doublon? [En parametre et retour]</param>
        /// <param name="pIdDocEnDoublon">Document à jeter.. identifiant [En parametre et retour</param>
        /// <returns>True si ok</returns>
        bool DetecterDoublonSurDocumentEnAttenteComptabilisation(ReferenceTechnique pReferenceTechnique, string pIdDocument, NatureDocumentGedValeur pNature, string pTVAIntracomDossier, out bool pEstUnDoublon, out string pIdDocEnDoublon);

        /// <summary>
        /// Regarde si un document est un doublon comptabilisé
        /// </summary>
        /// <param name="pReferenceTechnique">Reference technique du dossier</param>
        /// <param name="pIdDocument">document dont il faut recuperer les index</param>
        /// <param name="pNature">Nature du doc</param>
        /// <param name="pEstUnDoublon">Document est il en doublon? [En parametre et retour]</param>
        /// <param name="pIdDocEnDoublon">Document à jeter.. identifiant [En parametre et retour</param>
        /// <returns>True si ok</returns>
        bool DetecterDoublonSurDocumentComptabilise(ReferenceTechnique pReferenceTechnique, string pIdDocument, NatureDocumentGedValeur pNature, out bool pEstUnDoublon, out string pIdDocEnDoublon);

        /// <summary>
        /// Gérer la gestion des doublons
        /// </summary>
        /// <param name="pReferenceTechnique">Reference technique du dossier</param>
        /// <param name="pIdDocument">document dont il faut recuperer les index</param>
        /// <param name="pActiverGestionDoublons">Activer le détection ou pas?</param>
        /// <returns>True si ok</returns>
        bool GererGestionDesDoublons(ReferenceTechnique pReferenceTechnique, string pIdDocument, bool pActiverGestionDoublons);

        /// <summary>
        /// Recupere le nombre de document sans fichier de mots
        /// </summary>
        /// <returns>Total</returns>
        WorkflowProgressionSansMots RecupererTotalDocumentSansFichierDeMots();

        /// <summary>
        /// Recherche dans le full text
        /// </summary>
        /// <param name="pReferenceTechnique">Reference du dossier</param>
        /// <param name="pTexte">Texte à rechercher</param>
        /// <param name="pListePaireIndexDeRecherche">Liste paire index de recherche</param>
        /// <param name="pListeDocuments">Liste de workflowdocument</param>
        /// <returns>true si la requete si ok sinon false</returns>
        bool RechercherFullText(ReferenceTechnique pReferenceTechnique, string pTexte, List<PaireIndexGedValeur> pListePaireIndexDeRecherche, out List<WFDocumentRecherche> pListeDocuments);
        /// <summary>
        ///  Recherche dans la ged
        /// </summary>
        /// <param name="pListePaireIndexDeRecherche">Liste paire index de recherche</param>
        /// <param name="pListeDocuments">Liste de workflowdocument</param>
        /// <returns>true si la requete si ok sinon false</returns>
        bool RechercherGed(List<PaireIndexGedValeur> pListePaireIndexDeRecherche, out List<WFDocumentRecherche> pListeDocuments);
        /// <summary>
        /// Fusionner une liste de documents en un seul document cote serveur
        /// </summary>
        /// <param name="pUtilisateur">Informations sur l'utilisateur courant</param>
        /// <param name="pDocuments">document servant de reference</param>
        /// <param name="pStatutAAffecter">Statut de destination du document apres fusion</param>
        /// <returns>Vrai si la fusion s'est bien passée</returns>
        bool FusionnerListeDocumentsServeur(Utilisateur pUtilisateur, WFDocument[] pDocuments, WFDocument.StatutValeur pStatutAAffecter);
        /// <summary>
        /// Detacher un document apres une page donnee cote serveur
        /// </summary>
        /// <param name="pUtilisateur">Informations sur l'utilisateur courant</param>
        /// <param name="pDocument">document servant de reference</param>
        /// <param name="pAPartirDeLaPage">à partir de la page n° </param>
        /// <param name="pStatutAAffecter">Statut de destination du document apres detachement</param>
        /// <returns>Vrai si le détachement s'est bien passé</returns>
        bool DetacherDocumentServeur(Utilisateur pUtilisateur, WFDocument pDocument, int pAPartirDeLaPage, WFDocument.StatutValeur pStatutAAffecter);
    }

    /// <summary>
    /// Contrat pour le métier workflow serveur
    /// </summary>
    public interface IWorkflowMetierServeurContrat : IWorkflowMetierServeurContratBase, IMetierContratBase
    {
        /// <summary>
        /// Démarrage de la création de fichier de mot
        /// </summary>
        /// <param name="pStopOCR">Pour indiquer la fin</param>
        void PasserDocumentsALOcr(object pStopOCR);
        //Fonctionnalités du workflow
        bool InitialiserDonneesWorkflow();
        /// <summary>
        /// Statistics come back through the out list, grouped by the given time unit and ending at
        /// pDateFinale. The list is only meaningful when the call returns true.
        /// </summary>
        bool RecupererStatistiqueOCR(WFStatsUnitesTemps pUniteTemps, DateTime pDateFinale, out List<WorkflowStats> pListeStatistique);
        /// <summary>
        /// Per-document statistics for one client file, selected by acquisition date.
        /// </summary>
        bool RecupererWFDocumentStats(ReferenceTechnique pReferenceTechnique, DateTime pAcquisition, out List<WFDocumentStats> pListeStatistique);
        /// <summary>
        /// Deletes stored statistics, so it should not run while RecupererStatistiqueOCR or
        /// RecupererWFDocumentStats results are still needed.
        /// </summary>
        bool PurgerStatistiques();
    }

    /// <summary>
    /// Contrat pour le métier workflow serveur automate
    /// </summary>
    public interface IWorkflowMetierServeurAutomateContrat : IWorkflowMetierServeurContratBase, IMetierContratBase
    {
        /// <summary>
        /// The single object parameter gives these loops the void(object) shape that
        /// ParameterizedThreadStart and WaitCallback expect. pStopAutomate is the stop signal for
        /// the loop.
        /// </summary>
        void DeposerDocumentDansWorkflow(object pStopAutomate);
        /// <summary>
        /// Same object-typed stop parameter as DeposerDocumentDansWorkflow, so either method can be
        /// started as a thread or pool callback.
        /// </summary>
        void GererAutomateParRepertoire(object pStopAutomate);
    }
}
