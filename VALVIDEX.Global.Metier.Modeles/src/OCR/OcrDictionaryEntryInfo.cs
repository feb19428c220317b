/*
 * Obsolete serializable record of an OCR dictionary entry's creation and last-use dates, rate and
 * use count, or of an anchor expression. Each constructor fills only its own subset: the first
 * leaves Ancre null, and the second leaves the dates at DateTime.MinValue and the counts at zero.
 */
using System;
using System.Xml.Serialization;

namespace VALVIDEX.Global.Metier.Modeles.OCR
{
    [Serializable]
    [Obsolete("La classe DictionaryEntryInfo n'est plus utilisé dans l'api B2B")]
    public class OcrDictionaryEntryInfo
    {
        public DateTime created { get; set; }
        public DateTime last_use { get; set; }
        public int rate { get; set; }
        public int use_count { get; set; }
        
        public OcrIExpression_Ancre Ancre { get; set; }        

        public OcrDictionaryEntryInfo(DateTime pCreated, DateTime pLastUse, int pRate, int pUseCount)
        {
            this.created = pCreated;
            this.last_use = pLastUse;
            this.rate = pRate;
            this.use_count = pUseCount;
        }

        public OcrDictionaryEntryInfo(OcrIExpression_Ancre pAncre)
        {
            this.Ancre = pAncre;            
        }
    }
}
