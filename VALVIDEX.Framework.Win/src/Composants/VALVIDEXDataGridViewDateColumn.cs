using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace VALVIDEX.Framework.Win.Composants {
    /// <summary>
    /// Colonne pour les dates.
    /// </summary>
    [DefaultProperty("TexteEntete")]
	public class VALVIDEXDataGridViewDateColumn : DataGridViewTextBoxColumn, IColonne, IObligatoire {
		
        private bool _estObligatoire;
		
		private int _indexLignePourTestObligatoire = -1;

		// Constructeur
		public VALVIDEXDataGridViewDateColumn() {
			// Every cell of the column uses the date cell, so editing goes through the date
			// editing control.
			this.CellTemplate = new DataGridViewCellDate();
		}

		// Methodes
		public bool GetEstCorrectementRempli() {
			try {
                // Same rule as the combo column: only a required column inside a
                // VALVIDEXDataGridView is actually checked.
                if (EstObligatoire ) {
                    VALVIDEXDataGridView _dgv = DataGridView as VALVIDEXDataGridView;
					if ( _dgv != null ) {
						// -1 means the row index was not set before this call; it is only valid
						// for a single check.
						if ( _indexLignePourTestObligatoire == -1 ) {
							throw new ArgumentException("IndexLignePourTestObligatoire n'a pas été initialisé avant l'appel à EstCorrectementRempli");
						}
						// The value is converted to string; an empty, null or database null cell fails the
						// requirement.
						return  !string.IsNullOrEmpty(Convert.ToString(_dgv.Rows[_indexLignePourTestObligatoire].Cells[Index].Value)) ;
					}
                }
            }
            finally {
				// Reset in finally so a stale row index is never used by the next check, even
				// after an exception.
				_indexLignePourTestObligatoire = -1;
			}
			return true;
        }

		// Methodes
		public override object Clone() {
			VALVIDEXDataGridViewDateColumn _pColonne = ( VALVIDEXDataGridViewDateColumn ) base.Clone();
            // Copied by hand because base.Clone only copies the standard column properties.
            _pColonne.EstObligatoire = EstObligatoire;
            return _pColonne;
		}

        /// <summary>
        /// Obtient ou définit le nom utilisé dans le code pour identifier l'objet.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("*VALVIDEX")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Description("Indique le nom utilisé dans le code pour identifier l'objet.")]
        public string Nom{
            get { return Name;  }
            set { Name = value; }
        }

        /// <summary>
        /// Obtient ou définit si le champ doit obligatoirement être saisi.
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
