/*
 * Gathers the OCR results for one document: indexes by type, indexes by type and profil, the
 * candidate profils and the per-rate invoice results.
 */
using System;
using System.Collections.Generic;

using VALVIDEX.Global.Metier.Modeles.Demat.MultiTaux;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Global.Metier.Modeles.OCR
{
    [Serializable]
    public class OcrInfosDocument
    {
        public String IdDocument { get; private set; }

        public ReferenceTechnique ReferenceTechnique { get; private set; }

        public Dictionary<OcrIndexDocumentValeur, OcrIndex> ListeIndex { get; set; }

        public Dictionary<OcrIndexKey, OcrIndex> ListeIndexProfil { get; set; }

        public List<OcrInfosProfil> ListInfosProfil { get; set; }
                
        /// <summary>
        /// Représente les résultats métiers par taux à afficher sur le visionneur à vérifier.
        /// Notamment pour les factures.
        /// Cette liste peut doublonner avec les informations listees en amont.
        /// </summary>        
        public List<ResultatsFacture> ListeResultatsMultiTaux { get; set; }
        
        public OcrInfosDocument()
        {

        }

        public OcrInfosDocument(ReferenceTechnique pReferenceTechnique, string pIdDocument)
        {
            ReferenceTechnique = pReferenceTechnique;
            IdDocument = pIdDocument;
            
            ListeIndex = new Dictionary<OcrIndexDocumentValeur, OcrIndex>();

            // The comparer makes keys match by type and profil id rather than by reference, so a
            // freshly built OcrIndexKey finds an existing entry.
            ListeIndexProfil = new Dictionary<OcrIndexKey, OcrIndex>(new OcrIndexKeyComparer());

            ListInfosProfil = new List<OcrInfosProfil>();
        }

        /// <summary>
        /// This constructor leaves IdDocument, ReferenceTechnique and ListeIndexProfil unset, and
        /// keeps the caller's profil list as the same object.
        /// </summary>
        public OcrInfosDocument(List<OcrIndex> pListeIndex, List<OcrInfosProfil> pListeInfosProfils)
        {
            this.ListeIndex = new Dictionary<OcrIndexDocumentValeur, OcrIndex>();

            foreach (OcrIndex lIndex in pListeIndex)
            {                                 
                // Add throws ArgumentException if two indexes share an Identifiant, so the input
                // list must hold at most one index per type; a null list also throws.
                this.ListeIndex.Add(lIndex.Identifiant, lIndex); 
            }

            this.ListInfosProfil = pListeInfosProfils;
        }
    }
}
