#region Usings

using System;
using System.Collections.Generic;
using System.IO;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.OCR;
using VALVIDEX.Global.Metier.Modeles.Demat;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Workflow;
using VALVIDEX.Global.Metier.Modeles.Dispatching;

#endregion

namespace VALVIDEX.Global.Metier.Contrats.Workflow {
    /// <summary>
    ///   Modèle métier permettant de
    /// que le module AlnorioServeurCentralMetier communique avec les serveur qui cibleront les bases associées aux clients/cabinets
    /// </summary>
    public interface IWorkflowMetierServeurProxyContrat : IMetierContratBase {
        /// <summary>
        ///   Ajouter document dans le workflow.
        /// </summary>
        /// <param name="pInfoCabinet">Information de connexion au cabinet</param>
        /// <param name="pUtilisateur">Utilisateur connecté</param>
        /// <param name="pWFDocument">Document qui doit être ajouté dans le workflow</param>
        /// <returns></returns>
        bool AjouterDocumentDansLeWorkflow(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref WFDocument pWFDocument);

        /// <summary>
        ///   Ajouter document dans la GED.
        /// </summary>
        /// <param name="pInfoCabinet">Information de Connexion</param>
        /// <param name="pUtilisateur">Utilisateur</param>
        /// <param name="pWFDocument">Document</param>
        /// <param name="pLot">Lot</param>
        /// <param name="pFluxMD5">MD5 du Document</param>
        /// <param name="pCleFlux">Cle du flux enregistré sur le disque</param>
        /// <param name="pLongueurFlux"> Longueur du fichier </param>
        /// <returns>
        ///   False On erreur
        /// </returns>
        bool AjouterDocumentDansLaGed(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref WFDocument pWFDocument, LotGed pLot, string pFluxMD5, string pCleFlux, long pLongueurFlux);

        /// <summary>
        ///   Ajouter document dans la GED.
        /// </summary>
        /// <param name="pInfoCabinet">Information de Connexion</param>
        /// <param name="pUtilisateur">Utilisateur</param>
        /// <param name="pWFDocument">Document</param>
        /// <param name="pLot">Lot</param>
        /// <param name="pFluxMD5">MD5 du Document</param>
        /// <returns>
        ///   False On erreur
        /// </returns>
        RemotingStream AjouterDocumentDansLaGed(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref WFDocument pWFDocument, LotGed pLot, string pFluxMD5);

        /// <summary>
        ///   Recupere le numero de version du serveur OCR.
        /// </summary>
        /// <param name="pInfoCabinet">Information de connexion au cabinet</param>
        /// <returns></returns>
        Version DonnerVersionSeurveurOCR(InfoCabinet pInfoCabinet);


        /// <summary>
        ///   Ajouter document dans le workflow.
        /// </summary>
        /// <param name="pInfoCabinet">
        ///   Information de connexion au cabinet
        /// </param>
        /// <param name="pUtilisateur">
        ///   Utilisateur connecté
        /// </param>
        /// <param name="pWFDocument">
        ///   WFDocument qui doit être ajouté dans le
        ///   workflow
        /// </param>
        /// <param name="pFlux">
        ///   Le document à ajouter
        /// </param>
        /// <param name="pLotGed">
        ///   Le lot associé à cejout
        /// </param>
        /// <returns></returns>
        bool AjouterDocument(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref WFDocument pWFDocument, Stream pFlux, LotGed pLotGed);

        /// <summary>
        ///   Ajouter document dans le workflow en renseignant en parametre les valeurs non renseignés dans le WFDocumen.
        /// </summary>
        /// <param name="pInfoCabinet">Information de connexion au cabinet</param>
        /// <param name="pUtilisateur">Utilisateur connecté</param>
        /// <param name="pReferenceTechnique">Dossier auxquels appartient le document</param>
        /// <param name="pIdDocument">Id du document</param>
        /// <param name="pStatut">Statut du document</param>
        /// <param name="pReinitialiserIndex">
        ///   Reinitialiser l'index ou non
        /// </param>
        /// <returns></returns>
        bool AjouterDocument(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ReferenceTechnique pReferenceTechnique, string pIdDocument, WFDocument.StatutValeur pStatut, bool pReinitialiserIndex);

        /// <summary>
        ///   Ajouter un document à partir du model DocumentGedBase
        /// </summary>
        /// <param name="pInfoCabinet">Information de connexion au cabinet</param>
        /// <param name="pUtilisateur">Utilisateur connecté</param>
        /// <param name="pDocument">Le document</param>
        ///   <param name="pStatut">Le status du document</param>
        /// <param name="pReinitialiserIndex">
        ///   Reinitialiser l'index ou non
        /// </param>
        /// <returns></returns>
        bool AjouterDocument(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, DocumentGedBase pDocument, WFDocument.StatutValeur pStatut, bool pReinitialiserIndex);


        /// <summary>
        ///   Recuperer document en attente de comptabilisation
        /// </summary>
        /// <param name="pInfoCabinet">Information de connexion au cabinet</param>
        /// <param name="pLotsEnAttenteOcr">Résultats de la recherche</param>
        /// <param name="pReferenceTechnique">Reference technique</param>
        /// <returns></returns>
        bool RechercherLotsEnAttenteOcr(InfoCabinet pInfoCabinet, out List<LotEnAttenteOcr> pLotsEnAttenteOcr, ReferenceTechnique pReferenceTechnique);

        /// <summary>
        /// This lists lots by simplified status rather than by creator. The other RechercherLots
        /// overload filters on pIdCreateur instead.
        /// </summary>
        bool RechercherLots(InfoCabinet pInfoCabinet, WFDocumentSimple.StatutSimplifieValeur pStatut, out List<Lot> pLots);

        /// <summary>
        ///   Recuperer les lotss quels sont liés à l'id créateur'
        /// </summary>
        /// <param name="pInfoCabinet">Information de connexion au cabinet</param>
        /// <param name="pIdCreateur">Id createur</param>
        /// <param name="pLots">Lots</param>
        /// <returns></returns>
        bool RechercherLots(InfoCabinet pInfoCabinet, int pIdCreateur, out List<Lot> pLots);

        /// <summary>
        /// Every filter here is required, including the traitement state, the internal/external
        /// location and the tiers string. There is no overload that leaves a criterion out, so a
        /// caller must pass whatever value the implementation treats as "any".
        /// </summary>
        bool RechercherDocuments(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, NatureDocumentGedValeur pNatureDocument, WFDocument.TraiteValeur pTraitement, InterneExterneValeur pLocalisationAlnorio, string pTiers, out List<WFDocument> pWFDocuments);

        /// <summary>
        ///   Recuperer les lotss quels sont liés à l'id créateur et pReferenceTechnique
        /// </summary>
        /// <param name="pInfoCabinet">Information de connexion au cabinet</param>
        /// <param name="pIdCreateur">Id createur</param>
        /// <param name="pReferenceTechnique">Reference technique</param>
        /// <param name="pLot">Lot</param>
        /// <param name="pListeDocuments">Documents des lots liés à l'id créateur et pReferenceTechnique</param>
        /// <returns></returns>
        bool RechercherDocuments(InfoCabinet pInfoCabinet, int pIdCreateur, ReferenceTechnique pReferenceTechnique, Lot pLot, out List<WFDocument> pListeDocuments);

        /// <summary>
        ///   Modifier un document
        /// </summary>
        /// <param name="pInfoCabinet">Information de connexion au cabinet</param>
        /// <param name="pWFDocument">Document</param>
        /// <returns></returns>
        bool ModifierDocument(InfoCabinet pInfoCabinet, ref WFDocument pWFDocument);

        /// <summary>
        /// The list is passed by ref, so the implementation may replace the list instance or its
        /// elements, for example with updated copies. Callers holding another reference to the old
        /// list may not see those changes. This is the batch form of ModifierDocument, which also
        /// takes its document by ref.
        /// </summary>
        bool ModifierDocuments(InfoCabinet pInfoCabinet, ref List<WFDocument> pListeWFDocument);

        /// <summary>
        ///   Recuperer documents en attente de comptabilisation
        /// </summary>
        /// <param name="pInfoCabinet">Information de connexion au cabinet</param>
        /// <param name="pLotsEnAttenteOcr">Lot pour la recherche</param>
        /// <param name="pListeIdDocument">Résultats de la recherche</param>
        /// <returns></returns>
        bool RechercheDocumentEnAttenteOcr(InfoCabinet pInfoCabinet, LotEnAttenteOcr pLotsEnAttenteOcr, out List<WFDocument> pListeIdDocument);

        /// <summary>
        ///   Supprimer document du worklfow et détacher des fichiers mots, obj, excel
        /// </summary>
        /// <param name="pInfoCabinet">Information de connexion au cabinet</param>
        /// <param name="pUtilisateur">Utilisateur</param>
        /// <param name="pWFDocument">Document à supprimer</param>
        /// <returns></returns>
        bool SupprimerDocument(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, WFDocument pWFDocument);

        /// <summary>
        ///   Supprimer document uniquement dans le workflow
        /// </summary>
        /// <param name="pInfoCabinet">Information de connexion au cabinet</param>
        /// <param name="pUtilisateur">Utilisateur</param>
        /// <param name="pWFDocument">Document à supprimer</param>
        /// <returns></returns>
        bool SupprimerDocumentDuWorkflow(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, WFDocument pWFDocument);
        /// <summary>
        ///   Valider la saisie d'un document
        /// </summary>
        /// <param name="pInfoCabinet">Information de connexion au cabinet</param>
        /// <param name="pUtilisateur">Utilisateur</param>
        /// <param name="pWFDocument">Document à valider</param>
        /// <param name="pValiderUniquementMiseAJourDesIndex"></param>
        /// <returns></returns>
        bool ValiderDocument(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, WFDocument pWFDocument, bool pValiderUniquementMiseAJourDesIndex);

        /// <summary>
        ///   Recupere un document selon le numéro du document
        /// </summary>
        /// <param name="pInfoCabinet">Information de connexion au cabinet</param>
        /// <param name="pReferenceTechnique">Reference technique</param>
        /// <param name="pIdDocument"> </param>
        /// <param name="pWFDocument">le document </param>
        /// <returns></returns>
        bool RecupererDocument(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument, out WFDocument pWFDocument);

        /// <summary>
        ///   Recuperer l'état d'avancement des documents
        /// </summary>
        /// <param name="pInfoCabinet">Information de connexion au cabinet</param>
        /// <param name="pReferenceTechnique">reference technique pour filtrer par reference</param>
        /// <param name="pListeAvancement">
        ///   Résultats de la
        /// recherche
        /// </param>
        /// <returns></returns>
        bool RecupererEtatAvancementDocuments(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, out List<AvancementWFDocuments> pListeAvancement);

        /// <summary>
        /// This is the per-nature counterpart of RecupererEtatAvancementDocuments. It returns
        /// AvancementWFDocumentNature items filtered by both reference technique and nature.
        /// </summary>
        bool RecupererEtatAvancementDocumentsNature(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, NatureDocumentGedValeur pNature, out List<AvancementWFDocumentNature> pListeAvancementNature);

        /// <summary>
        /// Three out values come back together: a total count, a to-process count and a volume. The
        /// volume is a long while both counts are int, so a total size can go past the int range
        /// even when the counts fit. Callers should read the outputs only when the call returns
        /// true.
        /// </summary>
        bool RecupererNombreEtVolumeDeDocuments(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, out int pNombreDocTotal, out int pNbDocATraiter, out long pVolumeDoc);
        /// <summary>
        ///   Recuperer l'état d'avancement des documents triés par nature etc..
        /// </summary>
        /// <param name="pInfoCabinet">Information de connexion au cabinet</param>
        /// <param name="pReferenceTechnique">reference technique pour filtrer par reference</param>
        /// <param name="pNature">Nature pour filtrer par Nature</param>
        /// <param name="pPeriode">Période pour filtrer </param>
        /// <param name="pStatutSimple"> </param>
        /// <param name="pListeWFDocumentSimple">Résultats de la
        /// recherche
        /// </param>
        /// <returns></returns>
        bool DetailEtatAvancementNature(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, NatureDocumentGedValeur pNature, DateTime? pPeriode, WFDocumentSimple.StatutSimplifieValeur pStatutSimple, out List<WFDocumentSimple> pListeWFDocumentSimple);

        /// <summary>
        /// Both arguments are OCR waiting-lot ids, and the name says the call changes priority. The
        /// signature does not say whether the lots swap places or the first moves to the position
        /// of the second, so implementations and callers must agree on that order.
        /// </summary>
        bool ModifierPrioriteLotAttenteOCR(InfoCabinet pInfoCabinet, int pIdLotAttenteOcrInitiale, int pIdLotAttenteOcrFinale);
        /// <summary>
        /// The lot is identified only by its OCR waiting-lot id within the cabinet given by
        /// pInfoCabinet. A false result means the removal did not succeed.
        /// </summary>
        bool SupprimerLotAttenteOCR(InfoCabinet pInfoCabinet, int pIdLotAttenteOcr);

        /// <summary>
        ///   Recuperer les documents selon id document
        /// </summary>
        /// <param name="pInfoCabinet">Information de connexion au cabinet</param>
        /// <param name="pReferenceTechnique">Reference technique</param>
        /// <param name="pIdDocuments">Id des documents</param>
        /// <param name="pListeWFDocuments">Resultats de la recherche</param>
        /// <returns></returns>
        bool RecupererDocuments(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, List<string> pIdDocuments, out List<WFDocument> pListeWFDocuments);

        /// <summary>
        /// This takes a single pIdDocument string even though the method name is plural. It is
        /// scoped by pReferenceTechnique, so the same id under another reference technique is a
        /// different target. The bool result is the only signal of success, so check it before
        /// assuming the document is back in the OCR queue.
        /// </summary>
        bool RenvoyerDocumentsVersOCR(InfoCabinet pInfoCabinet, string pIdDocument, ReferenceTechnique pReferenceTechnique);

        /// <summary>
        ///   Recuperer les Index d'un document
        /// </summary>
        /// <param name="pInfoCabinet">Information de connexion au cabinet</param>
        /// <param name="pReferenceTechnique">Reference technique</param>
        /// <param name="pIdDocument">Id du document</param>
        /// <param name="pOcrInfosDocument">Resultats de la recherche</param>
        /// <returns></returns>
        bool RecupererIndexDocument(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument, out OcrInfosDocument pOcrInfosDocument);

        /// <summary>
        ///   Recuperer li'ndex d'un profil selon l'iddocument
        /// </summary>
        /// <param name="pInfoCabinet">Information de connexion au cabinet</param>
        /// <param name="pReferenceTechnique">Reference technique</param>
        /// <param name="pIdDocument">Id du document</param>
        /// <param name="pIdProfil">Id du profil</param>
        /// <param name="pListeIndexProfil">Resultats de la recherche</param>
        /// <returns></returns>
        bool RecupererIndexProfil(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument, int pIdProfil, out List<KeyValuePair<OcrIndexKey, OcrIndex>> pListeIndexProfil);

        /// <summary>
        ///   Recuperer Les index de la liste selon iddoccument
        /// </summary>
        /// <param name="pInfoCabinet">Information de connexion au cabinet</param>
        /// <param name="pReferenceTechnique">Reference technique</param>
        /// <param name="pListIdDocument">Liste des id documents</param>
        /// <param name="pListOcrInfosDocument">Resultats de la recherche</param>
        /// <returns></returns>
        bool RecupererIndexDocuments(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, List<string> pListIdDocument, out List<OcrInfosDocument> pListOcrInfosDocument);

        /// <summary>
        ///   Recupérer l'état d'avancement des documents de tous les dossiers de la base
        /// </summary>
        /// <param name="pInfoCabinet">Information connexion</param>
        /// <param name="pDicoEtatAvancementDossiers">Reference technique et son avancement</param>
        /// <returns>Succès oe échec</returns>
        bool RecupererEtatAvancementTousLesDossiers(InfoCabinet pInfoCabinet, out Dictionary<ReferenceTechnique, List<AvancementWFDocuments>> pDicoEtatAvancementDossiers);


        /// <summary>
        /// Recuperer les Stats pour le ocr.
        /// </summary>
        /// <param name="pInfoCabinet">Le connexion au cabinet</param>
        /// <param name="pUniteTemps">Le type de l'unite de temps demandé</param>
        /// <param name="pDateFinale">Date riferenve pour on soustrait le nombre de Unite de Temps pour arriver a la premier date</param>
        /// <param name="pListeStatistique">Liste des statistiques</param>
        /// <returns></returns>
        bool RecupererStatistiqueOCR(InfoCabinet pInfoCabinet, WFStatsUnitesTemps pUniteTemps, DateTime pDateFinale, out List<WorkflowStats> pListeStatistique);

        /// <summary>
        /// Statistics are filtered by one reference technique and one acquisition DateTime. The
        /// contract does not say whether the time part of pAcquisition counts or only the day.
        /// </summary>
        bool RecupererWFDocumentStats(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, DateTime pAcquisition, out List<WFDocumentStats> pListeStatistique);

        /// <summary>
        ///   Détetecter si le document en attente de comptabilisation est un doublon
        /// </summary>
        /// <param name="pReferenceTechnique">Reference technique du document a comparer</param>
        /// <param name="pIdDocument">Id du document a comparer</param>
        /// <param name="pNature">Nature du document a comparer</param>
        /// <param name="pTVAIntracomDossier">Tva Intra Com du dossier du document a comparer</param>
        /// <returns>0K ou Erreur</returns>
        bool DetecterDoublonSurDocumentEnAttenteComptabilisation(ReferenceTechnique pReferenceTechnique, string pIdDocument, NatureDocumentGedValeur pNature, string pTVAIntracomDossier, out bool pEstUnDoublon, out string pIdDocEnDoublon);

        /// <summary>
        ///   Détetecter si le document en attente de comptabilisation est un doublon
        /// </summary>
        /// <param name="pReferenceTechnique">Reference technique du document a comparer</param>
        /// <param name="pIdDocument">Id du document a comparer</param>
        /// <param name="pNature">Nature du document a comparer</param>
        /// <returns>0K ou Erreur</returns>
        bool DetecterDoublonSurDocumentComptabilise(ReferenceTechnique pReferenceTechnique, string pIdDocument, NatureDocumentGedValeur pNature, out bool pEstUnDoublon, out string pIdDocEnDoublon);

        /// <summary>
        ///   Active ou non la gestion des doublons EXPERT +
        /// </summary>
        /// <param name="pReferenceTechnique">Reference technique du document</param>
        /// <param name="pIdDocument">Id du document</param>
        /// <param name="pActiverGestionDoublons">False le document sera contrôlé pour les doublons</param>
        /// <returns>0K ou Erreur</returns>
        bool GererGestionDesDoublons(ReferenceTechnique pReferenceTechnique, string pIdDocument, bool pActiverGestionDoublons);

        /// <summary>
        /// Récupère le comptage des documents sans fichiers de mots
        /// </summary>
        /// <param name="pInfoCabinet">InfoCabinet</param>
        /// <returns>WorkflowProgressionSansMots</returns>
        WorkflowProgressionSansMots RecupererTotalDocumentSansFichierDeMots(InfoCabinet pInfoCabinet);

        /// <summary>
        /// This combines a free-text pTexte with a list of index/value pairs under one reference
        /// technique. The contract does not define how an empty text or an empty pair list narrows
        /// the search. Results come back through the out list, which should be read only when the
        /// call returns true.
        /// </summary>
        bool RechercherFullText(InfoCabinet pInfoCabinet,
                                ReferenceTechnique pReferenceTechnique,
                                string pTexte,
                                List<PaireIndexGedValeur> pListePaireIndexDeRecherche,
                                out List<WFDocumentRecherche> pListeDocuments);

        /// <summary>
        /// Unlike RechercherFullText, there is no reference technique and no free text, so the
        /// index/value pairs are the only filter. The search scope is whatever pInfoCabinet
        /// connects to.
        /// </summary>
        bool RechercherGed(InfoCabinet pInfoCabinet,
                           List<PaireIndexGedValeur> pListePaireIndexDeRecherche,
                           out List<WFDocumentRecherche> pListeDocuments);

        /// <summary>
        ///   Fonction permettant d'envoyer au serveur OCR une trace, (par exemple "Comptabilisation terminé avec des lots à erreur").
        /// </summary>
        /// <param name="pInfoCabinet">Information de connexion</param>
        /// <param name="pTrace">Trace à envoyer</param>
        void AjouterTraceServeurWeb(InfoCabinet pInfoCabinet, WFTrace pTrace);

        /// <summary>
        ///   Fonction permettant de fusionner une liste de documents en un seul document
        /// </summary>
        /// <param name="pInfoCabinet">Information de connexion</param>
        /// <param name="pUtilisateur">Utilisateur demandeur</param>
        /// <param name="pDocuments">Liste des documents à fusionner</param>
        /// <returns>Succès ou échec de l'opération</returns>
        bool FusionnerListeDocumentsServeur(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, WFDocument[] pDocuments,
            WFDocument.StatutValeur pStatutAAffecter);

        /// <summary>
        /// The page number arrives as a plain int with no documented base or range, so every
        /// implementation and caller must agree on whether it counts from zero or one. The detached
        /// part gets pStatutAAffecter, and the signature alone does not say whether the source
        /// document keeps its own status. Unlike the merge method, the single WFDocument here is
        /// not passed by ref, so a caller must not expect the passed instance to show the result of
        /// the split.
        /// </summary>
        bool DetacherDocumentServeur(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur,
            WFDocument pDocuments, int pAPartirDeLaPage,
            WFDocument.StatutValeur pStatutAAffecter);
    }
}
