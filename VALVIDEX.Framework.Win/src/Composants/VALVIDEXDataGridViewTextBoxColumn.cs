using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace VALVIDEX.Framework.Win.Composants
{
    /// <summary>
    /// Text column that can be flagged as required. The check reads a single row chosen beforehand.
    /// </summary>
    [DefaultProperty("TexteEntete")]
    public class VALVIDEXDataGridViewTextBoxColumn : DataGridViewTextBoxColumn, IColonne, IObligatoire
    {

        #region Interface IObligatoire et IController
        private bool _estObligatoire = false;
        private int _indexLignePourTestObligatoire = -1;

        /// <summary>
        /// IndexLignePourTestObligatoire must be set before each call. The finally block resets it
        /// to -1 even when an exception is thrown, so every check consumes it. The result is true
        /// when the column is not required or the grid is not a VALVIDEXDataGridView.
        /// </summary>
        public bool GetEstCorrectementRempli()
        {
            try
            {
                if (EstObligatoire)
                {
                    var g = DataGridView as VALVIDEXDataGridView;
                    if (g != null)
                    {
                        if (_indexLignePourTestObligatoire == -1)
                        {
                            throw new ArgumentException("IndexLignePourTestObligatoire n'a pas été initialisé avant l'appel à EstCorrectementRempli");
                        }
                        // A null, database null or empty cell value counts as not filled.
                        return !String.IsNullOrEmpty(Convert.ToString(g.Rows[_indexLignePourTestObligatoire].Cells[Index].Value));
                    }
                }                
                return true;
            }
            finally
            {
                _indexLignePourTestObligatoire = -1;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int IndexLignePourTestObligatoire
        {
            set { _indexLignePourTestObligatoire = value; }
        }

        #endregion

        [Browsable(true)]
        [DefaultValue(false)]        
        [Category("*VALVIDEX")]
        [Description("Définit si le champ doit obligatoirement être saisi.")]
        public bool EstObligatoire
        {
            get { return _estObligatoire; }
            set { _estObligatoire = value; }
        }

        [Browsable(false)]
        public bool EstCorrectementRempli
        {
            get { return GetEstCorrectementRempli(); }
        }

        public override object Clone()
        {
            var clone = (VALVIDEXDataGridViewTextBoxColumn)base.Clone();
            // The base Clone knows nothing of the required flag, so it is copied here for columns
            // copied in the designer.
            clone.EstObligatoire = EstObligatoire;
            return clone;
        }
    }
}
