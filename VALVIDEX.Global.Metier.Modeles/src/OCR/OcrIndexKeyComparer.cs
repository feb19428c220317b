/*
 * Treats two OcrIndexKey objects as equal when their ToString texts match, so dictionaries find
 * keys by value. The hash XORs the profil id with the type number, and null keys throw.
 */
using System;
using System.Collections.Generic;

namespace VALVIDEX.Global.Metier.Modeles.OCR
{
    [Serializable]
    public class OcrIndexKeyComparer : IEqualityComparer<OcrIndexKey>
    {
        public OcrIndexKeyComparer() { }

        public bool Equals(OcrIndexKey x, OcrIndexKey y)
        {
            return String.Compare(x.ToString(), y.ToString(), false) == 0;
        }

        public int GetHashCode(OcrIndexKey pIndexKey)
        {
            return (pIndexKey.IdProfil ^ (int)pIndexKey.TypeIndex).GetHashCode();
        }
    }
}
