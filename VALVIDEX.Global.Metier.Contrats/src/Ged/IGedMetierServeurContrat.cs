using System.Collections.Generic;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Ged.FullText;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Global.Metier.Contrats.Ged
{
    /// <summary>
    /// Interface de description du concept GED, cette interface est destinées aux consomations coté serveur
    /// </summary>
    public interface IGedMetierServeurContrat : IGedMetierServeurContratBase
    {
        /// <summary>
        /// Affecte les dates d'exercices aux documents non affectés
        /// </summary>
        /// <param name="pReferenceTechnique">La référence technique impactée</param>
        /// <param name="pListeInfoDateExercice">La liste des documents</param>
        /// <returns>True si ca c'est bien passé</returns>
        bool RecupererDocDateExercice(ReferenceTechnique pReferenceTechnique, out List<GedPaireInfoDateExercice> pListeInfoDateExercice);

        /// <summary>
        /// Méthode permettant de récupérer la liste des références de dossier
        /// </summary>
        /// <param name="pListeReferenceTechnique">La liste des références techniques éditable</param>
        /// <returns>True si la méthode c'est bien passée</returns>
        bool RecupererReferencesAvecDoc(out List<ReferenceTechnique> pListeReferenceTechnique);

        /// <summary>
        /// Méthode d'initialisation des données GED
        /// </summary>
        /// <returns>True, si tout c'est bien passé</returns>
        bool InitialiserDonneesGed();

        /// <summary>
        /// Méthode permettant d'ajouter un fichier de document mots
        /// </summary>
        /// <param name="pFichierMot">Le fichier mots à ajouter</param>
        /// <returns>La réponse</returns>
        bool AjouterFichierMot(GedFichierMot pFichierMot);

        /// <summary>
        /// Méthode permettant de récupérer les liste de documents ne possédant pas de fichier EDLU (mots)
        /// </summary>
        /// <param name="pListeDocuments">La résultat</param>
        /// <returns>La réponse</returns>
        bool RecupererDocumentSansFichierDeMots(out List<DocumentGedBase> pListeDocuments);

        /// <summary>
        /// Méthode permettant de récupérer le nom du fichier correspondant a un document
        /// </summary>
        /// <param name="pDocument">Le document</param>
        /// <returns>Le chemin et le nom du fichier</returns>
        string  RecupererNomFichierCompletDocument(DocumentGedBase pDocument);

        /// <summary>
        /// Méthode de récupération d'un document simple
        /// </summary>
        /// <param name="pReferenceTechnique">La référence technique du document</param>
        /// <param name="pIdDocument">L'id du document a récupérer</param>
        /// <param name="pVersion">Le numéro de version</param>
        /// <returns>Le document si le document n'existe pas le document n'est pas renseigné</returns>
        DocumentGedBase RecupererDocument(ReferenceTechnique pReferenceTechnique, string pIdDocument, int pVersion);
    }
}
