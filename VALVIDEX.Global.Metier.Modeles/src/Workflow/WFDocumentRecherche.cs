/*
 * Search result linking a GED document to its full-text line, workflow document, tiers and
 * creating user. Equality and hashing both rest on the text ReferenceTechnique/IdDocument produced
 * by ToString. This is the opposite order from WFDocument.IdentifiantImage.
 */
using System;
using VALVIDEX.Global.Metier.Modeles.GestionTiers;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Ged.FullText;

namespace VALVIDEX.Global.Metier.Modeles.Workflow
{
    [Serializable]
    public class WFDocumentRecherche : IEquatable<WFDocumentRecherche>
    {
        #region Propriétés

        public DocumentGedBase DocumentGedBase { get; set; }
        public DocumentGedFacture DocumentGedFacture { get { return (DocumentGedBase as DocumentGedFacture); } }
        public DocumentGedAutre DocumentGedAutre { get { return (DocumentGedBase as DocumentGedAutre); } }

        public GedLigneFulltext Ligne { get; set; }
        public WFDocumentSimple WFDocumentSimple { get; set; }

        public Tiers Tier { get; set; }
        public UtilisateurLight CreePar { get; set; }
        #endregion

        #region Constructeurs

        public WFDocumentRecherche()
        {

        }
        #endregion

        #region Méthodes

        public override string ToString()
        {
            if (DocumentGedBase != null)
            {
                return string.Format("{0}/{1}",
                    DocumentGedBase.ReferenceTechnique,
                    DocumentGedBase.IdDocument);
            }

            // With no document the key is null, and two such results count as equal, since
            // string.Compare treats two nulls as equal.
            return null;
        }

        public bool Equals(WFDocumentRecherche other)
        {
            if (other == null)
            {
                return false;
            }

            // Case-sensitive comparison under the current culture, matching the CurrentCulture
            // hash below.
            return (string.Compare(other.ToString(), this.ToString()) == 0);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as WFDocumentRecherche);
        }

        public override int GetHashCode()
        {
            string cle = this.ToString();
            // Returns 0 for the null key, so results without a document share one hash, consistent
            // with Equals.
            return cle == null ? 0 : StringComparer.CurrentCulture.GetHashCode(cle);
        }
        #endregion
    }
}
