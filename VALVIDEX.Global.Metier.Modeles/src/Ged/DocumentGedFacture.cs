/*
 * Abstract base for invoice-like documents. It adds net and VAT amounts, a due date, an invoice
 * date, the invoice or credit-note kind and a currency to the extended base document. Each one is
 * a nullable property tagged with IndexGed, so the base indexer, enumerator and Copier handle
 * them, and ReinitialiserIndex clears them all.
 */
using System;

namespace VALVIDEX.Global.Metier.Modeles.Ged
{
    /// <summary>
    /// Décrit un document de type facture
    /// Attributs :
    /// . Montants HT et TVA
    /// . Dates de facture et d'échéance
    /// . Devise
    /// </summary>
    [Serializable]
    public abstract class DocumentGedFacture : DocumentGedBaseEtendu
    {
        #region Attributs

        private Nullable<Int32> _devise;
        private Nullable<FactureAvoirValeur> _factureAvoir;
        private Nullable<DateTime> _dateEcheance;
        private Nullable<DateTime> _dateFacture;
        private Nullable<Decimal> _montantHt;
        private Nullable<Decimal> _montantTva;
        #endregion

        #region Propriétés

        [IndexGed(IndexGedValeur.MontantTVA)]
        public Nullable<Decimal> MontantTva
        {
            get { return _montantTva; }
            set { _montantTva = value; }
        }

        [IndexGed(IndexGedValeur.MontantHT)]
        public Nullable<Decimal> MontantHt
        {
            get { return _montantHt; }
            set { _montantHt = value; }
        }

        [IndexGed(IndexGedValeur.DateEcheance)]
        public Nullable<DateTime> DateEcheance
        {
            get { return _dateEcheance; }
            set { _dateEcheance = value; }
        }

        /// <summary>
        /// Null means the kind is not set, and the index is then left out of enumeration.
        /// </summary>
        [IndexGed(IndexGedValeur.FactureOuAvoir)]
        public Nullable<FactureAvoirValeur> FactureAvoir
        {
            get { return _factureAvoir; }

            set { _factureAvoir = value; }
        }

        /// <summary>
        /// Référence à la devise
        /// </summary>
        [IndexGed(IndexGedValeur.Devise)]
        public Nullable<Int32> Devise
        {
            get { return _devise; }

            set { _devise = value; }
        }

        /// <summary>
        /// Published under the generic DateDocument index rather than a facture-specific one, so it
        /// is read and reset through that key.
        /// </summary>
        [IndexGed(IndexGedValeur.DateDocument)]
        public Nullable<DateTime> DateFacture
        {
            get { return _dateFacture; }
            set { _dateFacture = value; }
        }
        #endregion
        #region Constructeur
        public DocumentGedFacture()
        {
        }
        #endregion
    }
}
