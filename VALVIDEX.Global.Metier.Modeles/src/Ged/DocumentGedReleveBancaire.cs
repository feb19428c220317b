/*
 * Concrete GED document for a bank statement, adding start and end dates and opening and closing
 * balances as nullable IndexGed properties. Its constructor sets the ReleveBancaire nature, and
 * Creer builds it for that nature. Equality comes from the base class; the hash sums the
 * ReferenceTechnique and IdDocument hashes, as in the other concrete documents.
 */
using System;

namespace VALVIDEX.Global.Metier.Modeles.Ged
{
    /// <summary>
    /// Décrit un relevé bancaire dans la GED
    /// </summary>
    [Serializable]
    public sealed class DocumentGedReleveBancaire : DocumentGedBase
    {
        #region Attributs propres

        /// <summary>
        /// ReinitialiserIndex clears all four, and while they are null they produce no pair in
        /// enumeration.
        /// </summary>
        private Nullable<DateTime> _dateDebutReleve;
        private Nullable<DateTime> _dateFinReleve;
        private Nullable<Decimal> _soldeDebut;
        private Nullable<Decimal> _soldeFin;
        #endregion

        #region Propriétés
        #region De base
        [IndexGed(IndexGedValeur.SoldeFinReleve)]
        public Nullable<Decimal> SoldeFin
        {
            get { return _soldeFin; }
            set { _soldeFin = value; }
        }

        [IndexGed(IndexGedValeur.SoldeDebutReleve)]
        public Nullable<Decimal> SoldeDebut
        {
            get { return _soldeDebut; }
            set { _soldeDebut = value; }
        }

        [IndexGed(IndexGedValeur.DateFinReleve)]
        public Nullable<DateTime> DateFinReleve
        {
            get { return _dateFinReleve; }
            set { _dateFinReleve = value; }
        }

        [IndexGed(IndexGedValeur.DateDebutReleve)]
        public Nullable<DateTime> DateDebutReleve
        {
            get { return _dateDebutReleve; }

            set { _dateDebutReleve = value; }
        }
        #endregion
        #endregion
        #region Constructeur
        public DocumentGedReleveBancaire()
        {
            // Set here because Nature has no setter and the indexer cannot write it.
            _nature = NatureDocumentGedValeur.ReleveBancaire;
        }
        #endregion
        #region Méthodes outillées

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return ReferenceTechnique.GetHashCode() + IdDocument.GetHashCode();
        }
        #endregion

    }
}
