/*
 * Serializable anchor expression: the anchor text plus a flag saying whether it is a regular
 * expression, both stored as XML attributes.
 */
using System;
using Xml = System.Xml.Serialization;

namespace VALVIDEX.Global.Metier.Modeles.OCR
{
    [Serializable]
    public class OcrIExpression_Ancre
    {
        [Xml.XmlAttribute]
        public string Ancre { get; set; }
        
        [Xml.XmlAttribute]
        public bool RegExp { get; set; }

        public override string ToString()
        {
            return Ancre;
        }

        public override bool Equals(object obj)
        {
            OcrIExpression_Ancre lAncre = obj as OcrIExpression_Ancre;

            if (lAncre == null)
            {
                return false;
            }

            // Only the text is compared, culture-sensitively and case-sensitively; the RegExp flag
            // is ignored, and two null anchors count as equal.
            return String.Compare(lAncre.Ancre, Ancre) == 0;
        }

        public override int GetHashCode()
        {
            // Hashes with the current culture to match the culture-based comparison in Equals; a
            // null anchor hashes to 0.
            return Ancre == null ? 0 : StringComparer.CurrentCulture.GetHashCode(Ancre);
        }

        public OcrIExpression_Ancre(string pAncre, bool pEstRegEx)
        {
            this.Ancre = pAncre;
            this.RegExp = pEstRegEx;
        }

        public OcrIExpression_Ancre()
        {

        }
    }
}
