/*
 * Adds a grid check box column that implements IColonne but keeps no required-field state, so it
 * has no completeness check.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace VALVIDEX.Framework.Win.Composants {
    /// <summary>
    /// Colonne checkbox
    /// </summary>
    [DefaultProperty("TexteEntete")]
	public class VALVIDEXDataGridViewCheckBoxColumn : DataGridViewCheckBoxColumn, IColonne {

        /// <summary>
        /// Clone d'une colonne.
        /// </summary>
		public override object Clone() {
			// The cast relies on base.Clone returning an instance of this class; no extra fields
			// need copying.
			VALVIDEXDataGridViewCheckBoxColumn _pColonne = ( VALVIDEXDataGridViewCheckBoxColumn ) base.Clone();
            return _pColonne;
		}

		[Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int IndexLignePourTestObligatoire {
            // The assigned row index is discarded.
            set {}
		}

	}
}
