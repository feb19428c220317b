using System;
using System.Windows.Forms;

namespace VALVIDEX.Framework.Win.Composants {
    /// <summary>
    /// DateTimePicker avec date à None.
    /// </summary>
	public class VALVIDEXDateTimePicker : DateTimePicker {

		// Privé
		private string _oldCustomFormat = null;
		
		// Ancienne valeur du format d´affichage
		private DateTimePickerFormat _oldFormat = DateTimePickerFormat.Long;
		
		// Définit si la date est à None
		private bool _bIsNull = false;

		// Constructeur
		public VALVIDEXDateTimePicker() : base() {
        }

		// Surcharge de la propriete Value pour tenir compte de la valeur Null
		public new DateTime Value {
			get {
				if ( _bIsNull ) {
					return DateTime.MinValue;
				}
				return base.Value;
			}
			set {
				// DateTime.MinValue stands for no date: the previous format is saved once, then a
				// single-space custom format shows a blank field.
				if ( value == DateTime.MinValue ) {
					if ( !_bIsNull ) {
						_oldFormat = Format;
						_oldCustomFormat = CustomFormat;
						_bIsNull = true;
					}
					Format = DateTimePickerFormat.Custom;
					CustomFormat = " ";
				} else {
					// Leaving the null state restores the saved format before setting the real
					// value, so the date becomes visible again.
					if ( _bIsNull ) {
						Format = _oldFormat;
						CustomFormat = _oldCustomFormat;
						_bIsNull = false;
					}
					base.Value = value;
				}
			}
		}

		// Surcharge de la méthode OnCloseUp, si la date est à null,
		// Remet les valeurs par défaut pour l´affichage
		protected override void OnCloseUp(EventArgs eventargs) {
			// Picking a date from the dropdown with the keyboard or after releasing the mouse
			// leaves the null state and restores the display format.
			if ( MouseButtons == MouseButtons.None && _bIsNull ) {
				Format = _oldFormat;
				CustomFormat = _oldCustomFormat;
				_bIsNull = false;
			}
			base.OnCloseUp(eventargs);
		}


		// Surcharge de la méthode OnKeyDown, change le format si la date est à null
        protected override void OnKeyDown(KeyEventArgs e) {
			// Typing a keypad digit on an empty picker brings back the normal format so the digit
			// is visible.
			if ( Value == DateTime.MinValue && (int)e.KeyCode >= (int)Keys.NumPad0 && (int)e.KeyCode <= (int)Keys.NumPad9 )  {
				Format = _oldFormat;
				CustomFormat = _oldCustomFormat;
				_bIsNull = false;
			}
			base.OnKeyDown(e);
			// Delete empties the picker; it runs after the base handling so that handling cannot
			// overwrite the empty state.
			if ( e.KeyCode == Keys.Delete ) {
				Value = DateTime.MinValue;
			}
		}
	}
}
