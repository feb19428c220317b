/*
 * Two concrete invoice and credit-note classes, one for the client side and one for the supplier
 * side, that differ only by the nature each constructor sets; Creer maps each nature to its class.
 * Both keep base equality and hash the sum of the ReferenceTechnique and IdDocument hashes,
 * matching the base comparer.
 */
using System;

namespace VALVIDEX.Global.Metier.Modeles.Ged
{
    [Serializable]
    public sealed class DocumentGedFactureAvoirClient : DocumentGedFacture
    {
        public DocumentGedFactureAvoirClient()
        {
            _nature = NatureDocumentGedValeur.FactureAvoirClient;
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return ReferenceTechnique.GetHashCode() + IdDocument.GetHashCode();
        }

    }

    [Serializable]
    public sealed class DocumentGedFactureAvoirFournisseur : DocumentGedFacture
    {
        public DocumentGedFactureAvoirFournisseur()
        {
            _nature = NatureDocumentGedValeur.FactureAvoirFournisseur;
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return ReferenceTechnique.GetHashCode() + IdDocument.GetHashCode();
        }
    }
}
