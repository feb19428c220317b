/*
 * Key for an OCR index within a profil, made of the index type and the profil id. ToString joins
 * them as type name, hyphen, id, e.g. "TOTAL_HT-3", and OcrIndexKeyComparer relies on that text.
 */
using System;

namespace VALVIDEX.Global.Metier.Modeles.OCR
{
    [Serializable]
    public class OcrIndexKey
    {
        public OcrIndexDocumentValeur TypeIndex { get; set; }
        public int IdProfil { get; set; }

        public OcrIndexKey()
        { }

        public OcrIndexKey(OcrIndexDocumentValeur pTypeIndex, int pIdProfil)
        {
            this.TypeIndex = pTypeIndex;
            this.IdProfil = pIdProfil;
        }

        public override string ToString()
        {
            return String.Format("{0}-{1}", this.TypeIndex, this.IdProfil);
        }
    }
}
