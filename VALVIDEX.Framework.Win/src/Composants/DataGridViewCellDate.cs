using System;
using System.Windows.Forms;
using VALVIDEX.Framework.Win.Outils;

namespace VALVIDEX.Framework.Win.Composants {

    /// <summary>
    /// Cellule pour la date.
    /// </summary>
	public class DataGridViewCellDate : DataGridViewTextBoxCell {
        
        /// <summary>
        /// Cells display their DateTime in the short date pattern of the current culture, matching
        /// what the editing control writes back.
        /// </summary>
        public DataGridViewCellDate() {
            Style.Format = "d";
        }

        /// <summary>
        /// Controle d'edition.
        /// </summary>
		private class DataGridViewCellEditingDate  : VALVIDEXDate, IDataGridViewEditingControl {

			DataGridView _dataGridView;
			bool          _valueChanged;

			int             _rowIndex;

			// Implements the IDataGridViewEditingControl interface.
			public DataGridViewCellEditingDate() {
                // Every change of the date is pushed to the grid at once, so the cell is marked
                // dirty and its value follows the control while editing.
                DateChange += OnDateChange;
			}

            public object EditingControlFormattedValue {
				get {
                    if (!Date.HasValue) {
                        return string.Empty;
                    }
                    return Date.Value.ToShortDateString();
				}
				set {
                    // Only a non-empty string is parsed; null, an empty string or any non-string
                    // value clears the date. DateTime.Parse throws on text that is not a date in
                    // the current culture.
                    if (value is string && !string.IsNullOrEmpty((string)value)) {
                        Date = DateTime.Parse(( string )value);
                    } else {
                        Date = null;
                    }
				}
			}

			public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) {
				return EditingControlFormattedValue;
			}

			public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle) {
				Font = dataGridViewCellStyle.Font;
                ForeColor = dataGridViewCellStyle.ForeColor;
                BackColor = dataGridViewCellStyle.BackColor;
			}

			public int EditingControlRowIndex {
				get {
					return _rowIndex;
				}
				set {
					_rowIndex = value;
				}
			}

			public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey) {
				// Let the editing control handle the keys listed.
				switch (key & Keys.KeyCode) {
					case Keys.Left:
					case Keys.Up:
					case Keys.Down:
					case Keys.Right:
					case Keys.Home:
					case Keys.End:
					case Keys.PageDown:
					case Keys.PageUp:
						return true;
					default:
						return false;
				}
			}

			public void PrepareEditingControlForEdit(bool selectAll) {
                
            }

			public bool RepositionEditingControlOnValueChange {
				get {
					return false;
				}
			}

			public DataGridView EditingControlDataGridView {
				get {
					return _dataGridView;
				}
				set {
					// The handler is detached from the previous grid before being attached to the new
					// one, so a control reused by the grid keeps a single subscription.
					if (_dataGridView != null) {
						_dataGridView.CellValidating -= new DataGridViewCellValidatingEventHandler(dataGridView_CellValidating);
					}
					_dataGridView = value;
					if (_dataGridView != null) {
						_dataGridView.CellValidating += new DataGridViewCellValidatingEventHandler(dataGridView_CellValidating);
					}
				}
			}
            
			public bool EditingControlValueChanged {
				get {
					return _valueChanged;
				}
				set {
					_valueChanged = value;
				}
			}

			public Cursor EditingPanelCursor {
				get {
					return Cursor;
				}
			}

            // Event handler for the DateChange event of the editing control.
            protected void OnDateChange(object pObjet, EventArgs pEventargs) {
                _valueChanged = true;
                // The grid must be told the cell is dirty before the value is written, otherwise
                // the change is not committed when leaving the cell.
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
                EditingControlDataGridView.CurrentCell.Value = EditingControlFormattedValue;
            }

			// Event handler for the CellValidating event of the contained DataGridView control.
			private void dataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
				// The grid raises CellValidating for every cell, so the check runs only while an
				// editor of this exact type is active.
				if (_dataGridView.EditingControl != null && _dataGridView.EditingControl.GetType() == GetType()) {
                    // If something was entered but does not form a valid date,
					// display an error message and cancel the edit operation.
                    if ((!string.IsNullOrEmpty(_dgbJour.strValeurDate)) || (!string.IsNullOrEmpty(_dgbMois.strValeurDate) ) || (!string.IsNullOrEmpty(_dgbAnnee.strValeurDate))) {
                        if (!Date.HasValue) {
                            MessageOutil.VALVIDEXErreur("Erreur");
                            e.Cancel = true;
                        }
                    }
				}
			}

            protected override void OnKeyDown(KeyEventArgs e) {
                // Keystrokes are routed to the day part first, so typing always starts there
                // whichever part had focus.
                _dgbJour.Control.Focus();
                base.OnKeyDown(e);
                // Only keypad digits are forwarded to the date entry; other keys go through the
                // base handling alone.
                if ((int)e.KeyCode >= (int)Keys.NumPad0 && (int)e.KeyCode <= (int)Keys.NumPad9) {
                    DateKeyDown(_dgbJour, e);
                }
            }

            protected override void OnKeyPress(KeyPressEventArgs e) {
                base.OnKeyPress(e);
                DateKeyPress(_dgbJour, e);
            }
			
		}

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle) {
			base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // The editing control is reused by the grid, so its date must be reset from the cell's
            // formatted value on every edit.
            DataGridViewCellEditingDate _pagetemp = DataGridView.EditingControl as DataGridViewCellEditingDate;
            _pagetemp.EditingControlFormattedValue = initialFormattedValue;
		}

		// Implements the DataGridViewCell.EditType property.
		public override Type EditType {
			get {
                return typeof(DataGridViewCellEditingDate);
			}
		}

		// Implements the DataGridViewCell.ValueType property.
		public override Type ValueType {
			get {
				// Return the type of the value that DataGridViewCellDate contains.
				return typeof(DateTime);
			}
		}

		public override object DefaultNewRowValue {
            get {
                // New rows start with no date rather than a default DateTime.
                return null;
            }
		}

	}
}
