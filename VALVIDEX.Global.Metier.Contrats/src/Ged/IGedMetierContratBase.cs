using System;
using System.Collections.Generic;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Ged.FullText;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Global.Metier.Contrats.Ged
{
    /// <summary>
    /// Interface de description du concept GED
    /// </summary>
    public interface IGedMetierContratBase : IMetierContratBase
    {
        /// <summary>
        /// Affecte un temps de passage à ALOCR sur un document
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pReferenceTechnique">La référence technique du document</param>
        /// <param name="pIdDocument">L'id du document</param>
        /// <param name="pTempsDePassage">Le temps de passage</param>
        void AffecterTempsDePassageALOCR(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument,
                                         TimeSpan pTempsDePassage);

        /// <summary>
        /// Créer un nouveau lot pour déposer des documents par lot
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <returns>Le nouveau lot</returns>
        LotGed CreerNouveauLot(InfoCabinet pInfoCabinet);

        /// <summary>
        /// Méthode de modification d'une liste de document
        /// </summary>
        /// <param name="pInfoCabinet">Les information cabinet</param>
        /// <param name="pListeDocumentGed">La liste des documents a modifier sans leur flux</param>
        /// <returns>Le résultat de l'opération</returns>
        bool ModifierGedDocuments(InfoCabinet pInfoCabinet, ref  List<DocumentGedBase> pListeDocumentGed);

        /// <summary>
        /// Méthode de recherche de document simple
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pIndexDeRecherche">La liste des index de recherche</param>
        /// <param name="pDocuments">La liste des documents trouvés si la méthode retourne true</param>
        /// <returns>True si la recherche se déroule bien</returns>
        bool Rechercher(InfoCabinet pInfoCabinet, List<PaireIndexGedValeur> pIndexDeRecherche, out List<DocumentGedBase> pDocuments);

        /// <summary>
        /// Méthode de recherche de document au format texte
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pReferenceTechnique">La référence technique à interroger</param>
        /// <param name="pTexte">Le texte à rechercher dans la GED</param>
        /// <param name="pDocuments">La liste des documents ou au moins 1 mot à été trouvé</param>
        /// <returns>True, si la recherche a terminé sans erreur</returns>
        bool RechercherTexte(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pTexte, out List<DocumentGedBase> pDocuments);

        /// <summary>
        /// Méthode de recherche de document au format texte avec position
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pReferenceTechnique">La référence technique à interroger</param>
        /// <param name="pTexte">Le texte à rechercher dans la GED</param>
        /// <param name="pDocuments">La liste des documents ou au moins 1 mot à été trouvé</param>
        /// <returns>True, si la recherche a terminé sans erreur</returns>
        bool RechercherMot(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pTexte,
                           out Dictionary<DocumentGedBase, GedLigneFulltext> pDocuments);

        /// <summary>
        /// Méthode de récupération d'un document simple
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pReferenceTechnique">La référence technique du document</param>
        /// <param name="pIdDocument">L'id du document a récupérer</param>
        /// <returns>Le document si le document n'existe pas le document n'est pas renseigné</returns>
        DocumentGedBase RecupererDocument(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument);

        /// <summary>
        /// Récupére une liste de document pour un exercice donné
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pReferenceTechnique">La référence technique à interroger</param>
        /// <param name="pListeIdDocuments">On peux envoyer un ou plusieurs clé de GED séparé par des points virgules</param>
        /// <returns>Liste de document</returns>
        /// <remarks>
        /// Si la liste d'id de document est null ou vide, la méthode va retourner tous les documents
        /// Sinon elle va essayer de récupérer des documents à partir de la liste des id donnée.
        /// </remarks>
        List<DocumentGedBase> RecupererDocuments(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pListeIdDocuments);

        /// <summary>
        /// Méthode de suppression d'un document de la GED
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pUtilisateur">L'utilisateur responsable de la suppression</param>
        /// <param name="pDocument">Le document a supprimer</param>
        /// <returns>True si la suppression se déroule bien</returns>
        bool Supprimer(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur,  DocumentGedBase  pDocument);

        /// <summary>
        /// Méthode de restauration d'un document de la corbeille
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pUtilisateur">L'utilisateur effectuant la demande</param>
        /// <param name="pReferenceTechnique">La référence technique</param>
        /// <param name="pIdDocument">L'ID du document à restaurer</param>
        /// <returns>True si la restauration s'est correctement effectuée</returns>
        bool Restaurer(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ReferenceTechnique pReferenceTechnique, string pIdDocument);

        /// <summary>
        /// Méthode de récupération du flux d'un document
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pDocument">Le document dont on veut récupérer son flux</param>
        /// <returns>Le flux du document</returns>
        RemotingStream RecupererFlux(InfoCabinet pInfoCabinet, DocumentGedBase pDocument);

        /// <summary>
        /// Méthode permettant  d'enregistrer un index pour un document donné
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pDocument">Le document a associé ou mettre a jour</param>
        /// <param name="pIndex">l'index du document a mettre à jour</param>
        /// <param name="pPosition">La position de l'index</param>
        /// <returns>True si tout c'est bien passé</returns>
        bool EnregistrerPositionIndex(InfoCabinet pInfoCabinet, DocumentGedBase pDocument, IndexGedValeur pIndex, PositionIndex pPosition);

        /// <summary>
        /// Méthode permettant  d'enregistrer un index pour un document donné
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pDocument">Le document a associé ou mettre a jour</param>
        /// <param name="pListePositions">La liste des index (clé) et des position (valeur)</param>
        /// <returns>True si tout c'est bien passé</returns>
        bool EnregistrerListePositionIndex(InfoCabinet pInfoCabinet, DocumentGedBase pDocument, Dictionary<IndexGedValeur, PositionIndex> pListePositions);

        /// <summary>
        /// Méthode permettant de récupérer tous les index d'un document associés à leur position
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pDocument">Le document dont on rechéerche les positions</param>
        /// <param name="pListePositions">Lst des positions</param>
        /// <returns>True si la méthode fonctionne bien</returns>
        bool RecupererListePositionsIndex(InfoCabinet pInfoCabinet, DocumentGedBase pDocument, out List<PaireIndexGedPosition> pListePositions);

        /// <summary>
        /// Récupérer les informations sur le dossier GED
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pReferenceTechnique">La référence sur laquelle on doit récupérer les onformation</param>
        /// <returns>Les informations sur le dossier GED</returns>
        InformationsDossier RecupererInformationsDossier(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique);

        /// <summary>
        /// Récupérer le fichier de log du serveur GED
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <returns>Le fichier de log du serveur</returns>
        RemotingStream RecupererLogDuServeur(InfoCabinet pInfoCabinet);

        /// <summary>
        /// Exporter une ou plusieurs écritures
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pListeEcriture">Liste des écritures a exporter</param>
        /// <returns>La résultat de l'export</returns>
        bool ExporterEcriture(InfoCabinet pInfoCabinet, List<GedEcriture> pListeEcriture);

        /// <summary>
        /// Recherche les relevés en doublons
        /// </summary>
        /// <param name="pReference">La référence du dossier a inspecter</param>
        /// <param name="pIdDocument">L'id du document à comparer</param>
        /// <param name="pListeDocsEnDoublon">Les Id des documents relevés en doublon</param>
        /// <returns>True si on trouve des doublons</returns>
        bool RechercherReleveEnDoublon(ReferenceTechnique pReference, string pIdDocument, out List<string> pListeDocsEnDoublon);
    }
}
