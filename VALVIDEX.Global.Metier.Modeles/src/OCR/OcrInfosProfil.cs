/*
 * Describes one OCR recognition profil: id, name, technical reference, tiers values by index type,
 * recognition rate and order. Setters are private, so values come only from the constructors, and
 * each constructor fills a different subset. Tiers and TxReconnaissance are set only by the first,
 * Ordre only by the third, and every other member is left at its default.
 */
using System;
using System.Collections.Generic;

using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Global.Metier.Modeles.OCR
{
    [Serializable]
    public class OcrInfosProfil : IEquatable<OcrInfosProfil>
    {
        public int Identifiant { get; private set; }
        public string Nom { get; private set; }
        public ReferenceTechnique ReferenceTechnique { get; private set; }
        public Dictionary<OcrIndexDocumentValeur, string> Tiers { get; private set; }
        public float TxReconnaissance { get; private set; }
        public int Ordre { get; private set; }

        public OcrInfosProfil()
        { }

        public OcrInfosProfil(int pIdentifiant, string pNom, ReferenceTechnique pReferenceTechnique, Dictionary<OcrIndexDocumentValeur, string> pDictionnaireTiers, float pTauxReconnaissance)
        {
            Identifiant = pIdentifiant;
            Nom = pNom;
            ReferenceTechnique = pReferenceTechnique;
            Tiers = pDictionnaireTiers;
            TxReconnaissance = pTauxReconnaissance;
        }

        public OcrInfosProfil(int pIdentifiant, string pNom, ReferenceTechnique pReferenceTechnique)
        {
            Identifiant = pIdentifiant;
            Nom = pNom;
            ReferenceTechnique = pReferenceTechnique;
        }

        public OcrInfosProfil(int pIdentifiant, string pNom, ReferenceTechnique pReferenceTechnique, int pOrdre)
        {
            Identifiant = pIdentifiant;
            Nom = pNom;
            ReferenceTechnique = pReferenceTechnique;
            Ordre = pOrdre;
        }

        #region IEquatable

        public bool Equals(OcrInfosProfil other)
        {
            // Profils are equal when their ids match, whatever their other fields; a null argument
            // throws NullReferenceException.
            return Identifiant == other.Identifiant;
        }

        #endregion

    }
}
