/*
 * Carries a file reference, its OCR index list and TIFF image bytes together; the setters are
 * private, so the three values are fixed at construction, and the list and array are kept as the
 * same objects passed in.
 */
using System;
using System.Collections.Generic;

namespace VALVIDEX.Global.Metier.Modeles.OCR
{
    [Serializable]
    public class OcrCaracteristiquesProfil
    {
        public string ReferenceDossier { get; private set; }
        public List<OcrIndex> ListeIndex { get; private set; }
        public Byte[] TiffBytes { get; private set; }

        public OcrCaracteristiquesProfil(string pReference, List<OcrIndex> pListeIndex, Byte[] pTiffBytes)
        {
            ReferenceDossier = pReference;
            ListeIndex = pListeIndex;
            TiffBytes = pTiffBytes;
        }
    }

}
