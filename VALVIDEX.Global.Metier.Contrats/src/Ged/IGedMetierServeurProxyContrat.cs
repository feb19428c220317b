using System;
using System.Collections.Generic;
using System.IO;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Ged.FullText;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Global.Metier.Contrats.Ged
{
    /// <summary>
    /// Interface de description du concept GED
    /// </summary>
    public interface IGedMetierServeurProxyContrat : IMetierContratBase
    {
        /// <summary>
        /// Méthode de dépôt de flux
        /// </summary>
        /// <typeparam name="T">Le type du document doit hériter de DocumentGedBase</typeparam>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pUtilisateur">Les informations de l'utilisateur</param>
        /// <param name="pDocument">Les informations du document associé au flux</param>
        /// <param name="pLot">Le lot dans lequel le document sera déposé</param>
        /// <param name="pFluxMD5">Le MD5 du flux</param>
        /// <param name="pCleFlux">Le fichier a déposer encodé en base 64</param>
        /// <param name="pLongueurFlux">La longueur du flux</param>
        /// <param name="pAttenteEntreDeuxEnvois">Le nombre de millisecondes a attendre avant de relancer un envoi</param>
        /// <returns>True si le document a bien été envoyé</returns>
        bool DeposerFlux<T>(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref  T pDocument,  LotGed pLot, string pFluxMD5, string pCleFlux, Int64 pLongueurFlux, out int pAttenteEntreDeuxEnvois) where T : DocumentGedBase;

        /// <summary>
        /// Méthode d'insertion d'un document en GED
        /// </summary>
        /// <typeparam name="T">Le type du document doit hériter de DocumentGedBase</typeparam>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pUtilisateur">Les informations de l'utilisateur</param>
        /// <param name="pDocument">Le document a inséré</param>
        /// <param name="pLot">Le lot dans lequel le document sera déposé</param>
        /// <param name="pFluxMD5">Le MD5 du flux</param>
        /// <param name="pAttenteEntreDeuxEnvois">Le temps en millisecondes qui sépare 2 transféré de bloc</param>
        /// <returns>Le guid CLIENT DU FICHIER TEMPORAIRE A ENVOYER</returns>
        RemotingStream Inserer<T>(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur,  ref  T pDocument, LotGed pLot, string pFluxMD5, out  int pAttenteEntreDeuxEnvois) where T : DocumentGedBase;

        /// <summary>
        /// Méthode de modification d'un document
        /// </summary>
        /// <typeparam name="T">Le type doit hériter de DocumentGedBase</typeparam>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pUtilisateur">Les informations de l'utilisateur</param>
        /// <param name="pDocument">Le document a modifier</param>
        /// <param name="pFluxMD5">Le MD5 du pFlux</param>
        /// <param name="pModifierSeulementLeFlux">True si on doit modifier uniquement le flux</param>
        /// <returns>Le GUID du fichier CLIENT DU FICHIER TEMPORAIRE A ENVOYER</returns>
        /// <remarks>
        /// Si le document à modifier existe déja, on va remplacer intégralement le document existant,
        /// sauvegarder le fichier comme pièce jointe sous le format YYYYMMDDHHmmSSmmmm.pj..
        /// Si le document n'existe pas, la méthode ne fait rien, il faut utiliser la méthode insérer.
        /// </remarks>
        RemotingStream DebutModifier<T>(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref  T pDocument, string pFluxMD5, bool pModifierSeulementLeFlux) where T : DocumentGedBase;

        /// <summary>
        /// Méthode de modification d'un document
        /// </summary>
        /// <typeparam name="T">Le type de document doit hériter de DocumentGedBase</typeparam>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pUtilisateur">Les informations de l'utilisateur</param>
        /// <param name="pDocument">Le document a modifier</param>
        void Modifier2<T>(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref  T pDocument) where T : DocumentGedBase;

        /// <summary>
        /// Méthode de modification d'un document
        /// </summary>
        /// <typeparam name="T">Le type de document doit hériter de DocumentGedBase</typeparam>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pUtilisateur">Les informations de l'utilisateur</param>
        /// <param name="pDocument">Le document a modifier</param>
        /// <param name="pFlux">Le flux du document (peut être null)</param>
        /// <param name="pModifierSeulementLeFlux">True s'il faut modifier uniquement le flux</param>
        /// <remarks>
        /// Si le document à modifier existe déja, on va remplacer intégralement le document existant,
        /// sauvegarder le fichier comme pièce jointe sous le format YYYYMMDDHHmmSSmmmm.pj..
        /// Si le document n'existe pas, la méthode ne fait rien, il faut utiliser la méthode insérer.
        /// </remarks>
        void Modifier<T>(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref  T pDocument, Stream pFlux, bool pModifierSeulementLeFlux)
            where T : DocumentGedBase;

        /// <summary>
        /// Méthode d'insertion de document
        /// </summary>
        /// <typeparam name="T">Le type de document doit hériter de DocumentGedBase</typeparam>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pUtilisateur">Les informations de l'utilisateur</param>
        /// <param name="pDocument">Les informations du document a insérer</param>
        /// <param name="pFlux">Le flux du fichier</param>
        /// <param name="pLot">Le lot dans lequel ajouter le document (facultatif)</param>
        /// <returns>Le résultat de l'opération</returns>
        bool InsererDocumentServeur<T>(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref  T pDocument, Stream pFlux, LotGed pLot)
            where T : DocumentGedBase;

        /// <summary>
        /// Affecte un temps de passage à ALOCR sur un document
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pReferenceTechnique">La référence technique du document</param>
        /// <param name="pIdDocument">L'id du document</param>
        /// <param name="pTempsDePassage">Le temps de passage</param>
        void AffecterTempsDePassageALOCR(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument, TimeSpan pTempsDePassage);

        /// <summary>
        /// Créer un nouveau lot pour déposer des documents par lot
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <returns>Le nouveau lot</returns>
        LotGed CreerNouveauLot(InfoCabinet pInfoCabinet);

        /// <summary>
        /// Méthode de modification d'une liste de document
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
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
        bool RechercherMot(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pTexte, out Dictionary<DocumentGedBase, GedLigneFulltext> pDocuments);

        /// <summary>
        /// Méthode de récupération d'un document simple
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pReferenceTechnique">La référence technique du document</param>
        /// <param name="pIdDocument">L'id du document a récupérer</param>
        /// <returns>Le document si le document n'existe pas le document n'est pas renseigné</returns>
        DocumentGedBase RecupererDocument(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument);

        /// <summary>
        /// récupére une liste de document pour un exercice donné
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
        bool Supprimer(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur,  DocumentGedBase pDocument);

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
        RemotingStream RecupererFluxProxy(InfoCabinet pInfoCabinet, DocumentGedBase pDocument);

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
        /// Affecte une date d'exercice à une class donnée
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pListeDateExercice">liste de l'affectation de la date d'exercice</param>
        /// <returns>la liste des documents sans date d'exercice</returns>
        Queue<GedPaireInfoDateExercice> AffecterDateExercice(InfoCabinet pInfoCabinet, List<GedPaireInfoDateExercice> pListeDateExercice);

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
