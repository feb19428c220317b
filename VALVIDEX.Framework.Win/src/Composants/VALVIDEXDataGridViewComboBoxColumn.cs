using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace VALVIDEX.Framework.Win.Composants {
    /// <summary>
    /// Colonne combo de grille.
    /// </summary>
    [DefaultProperty("TexteEntete")]
	public class VALVIDEXDataGridViewComboBoxColumn : DataGridViewComboBoxColumn, IColonne, IObligatoire {
		
        private bool _estObligatoire;
		
		/// <summary>
		/// -1 means no row has been chosen; the row index must be set before each check and is
		/// consumed by it.
		/// </summary>
		private int _indexLignePourTestObligatoire = -1;

		// Methodes
		public bool GetEstCorrectementRempli() {
			try {
                if (EstObligatoire) {
                    VALVIDEXDataGridView _dgv = DataGridView as VALVIDEXDataGridView;
                    if (_dgv != null) {
                        // Calling the check without a row index is a usage error when the column
                        // is required and sits in a VALVIDEXDataGridView.
                        if (_indexLignePourTestObligatoire == -1) {
                            throw new ArgumentException("IndexLignePourTestObligatoire n'a pas été initialisé avant l'appel à EstCorrectementRempli");
                        }
                        // The cell value is converted to string; null, database null or
                        // empty counts as not filled.
                        return !string.IsNullOrEmpty(Convert.ToString(_dgv.Rows[_indexLignePourTestObligatoire].Cells[Index].Value));
                    }
                }
            }
            finally {
				// The row index is reset even when the check throws, so each check needs a fresh
				// IndexLignePourTestObligatoire.
				_indexLignePourTestObligatoire = -1;
			}
			// A column that is not required, or not hosted in a VALVIDEXDataGridView, is always
			// reported as correctly filled.
			return true;
        }

        /// <summary>
        /// Clone d'une colonne
        /// </summary>
        /// <returns>Renvoi la colonne clonée.</returns>
        public override object Clone() {
			VALVIDEXDataGridViewComboBoxColumn _pColonne = ( VALVIDEXDataGridViewComboBoxColumn ) base.Clone();
            // base.Clone does not know this property, so it is copied explicitly; the designer
            // relies on Clone when copying columns.
            _pColonne.EstObligatoire = EstObligatoire;
            return _pColonne;
		}

        /// <summary>
        /// Obtient ou définit si le champ doit obligatoirement être saisi
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("*VALVIDEX")]
        [Description("Définit si le champ doit obligatoirement être saisi.")]
		public bool EstObligatoire {
			get{
				return _estObligatoire;
			}
			set{
				_estObligatoire = value;
			}
		}

        /// <summary>
        /// Obtient si le champ est correctement rempli.
        /// </summary>
        [Browsable(false)]
        public bool EstCorrectementRempli {
            get {
                return GetEstCorrectementRempli();
            }
        }

		[Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int IndexLignePourTestObligatoire {
			set {
                _indexLignePourTestObligatoire = value;
			}
		}

	}
}
