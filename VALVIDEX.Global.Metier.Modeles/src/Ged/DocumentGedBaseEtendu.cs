using System;

namespace VALVIDEX.Global.Metier.Modeles.Ged
{
    /// <summary>
    /// Décrit un document évolué reprenant les fonctionnalités du document GED de base
    /// En plus et commun aux factures et apparentés, les pièces et le montant TTC
    /// </summary>
    [Serializable]
    public abstract class DocumentGedBaseEtendu : DocumentGedBase
    {
        #region Attributs

        private String _pieceExterne;
        private String _pieceInterne;
        private Nullable<Decimal> _montantTtc;

        #endregion

        #region Propriétés

        /// <summary>
        /// Internal and external piece numbers and the amount including tax are shared by
        /// invoice-type documents and are cleared by ReinitialiserIndex.
        /// </summary>
        [IndexGed(IndexGedValeur.PieceInterne)]
        public String PieceInterne
        {
            get { return _pieceInterne; }
            set { _pieceInterne = value; }
        }

        [IndexGed(IndexGedValeur.PieceExterne)]
        public String PieceExterne
        {
            get { return _pieceExterne; }
            set { _pieceExterne = value; }
        }
        
        [IndexGed(IndexGedValeur.MontantTTC)]
        public Nullable<Decimal> MontantTtc
        {
            get { return _montantTtc; }
            set { _montantTtc = value; }
        }

        #endregion
        #region Constructeur
        public DocumentGedBaseEtendu()
        {
        }
        #endregion
    }
}
