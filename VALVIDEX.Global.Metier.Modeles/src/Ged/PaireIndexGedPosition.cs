using System;
namespace VALVIDEX.Global.Metier.Modeles.Ged
{
    /// <summary>
    /// Permet de définir une paire IndexGed valeur. Pour affecter les résultats de recherche sur un textbox
    /// </summary>
    [Serializable]
    public class PaireIndexGedPosition
    {
        /// <summary>
        /// Permet de définir une paire IndexGedPosition
        /// </summary>
        /// <param name="pIndexGed"></param>
        /// <param name="pPosition"></param>
        public PaireIndexGedPosition(IndexGedValeur pIndexGed, PositionIndex pPosition)
        {
            // The position object is kept by reference and not copied.
            IndexGed = pIndexGed;
            Position = pPosition;
        }

        /// <summary>
        /// Leaves Position null, so readers must check it before use.
        /// </summary>
        public PaireIndexGedPosition()
        {
        }

        #region Variables

        private IndexGedValeur _indexGed;
        private PositionIndex _position;

        #endregion

        #region Accesseurs

        /// <summary>
        /// Index GED
        /// </summary>
        public IndexGedValeur IndexGed
        {
            get { return _indexGed; }
            set { _indexGed = value; }
        }

        /// <summary>
        /// valeur
        /// </summary>
        public PositionIndex Position
        {
            get { return _position; }
            set { _position = value; }
        }

        #endregion
    }
}
