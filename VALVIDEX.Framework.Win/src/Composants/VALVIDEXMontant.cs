/*
 * Text box for numeric amounts that reads its Text back as a decimal through Valeur, MontantValeur
 * or ToMontant. Typing is filtered twice. OnKeyPress lets through only digits, control characters
 * and a few signs. The KeyDown handler builds the text that would result and suppresses the key if
 * that text has more than 15 integer digits or 2 decimals. On focus the text is shown left-aligned
 * with a dot; on focus loss it is clamped to Min/Max, rounded and right-aligned. Paste, copy and
 * cut buttons are put on the context menu at construction and added again whenever the menu is
 * replaced.
 */
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.ComponentModel;
using System.ComponentModel;

using VALVIDEX.Framework.Commun.Modeles;





namespace VALVIDEX.Framework.Win.Composants
{
	[Description("Fournit un contrôle qui permet à l'utilisateur d'entrer des montants ou plus globalement des valeurs numériques.")]
	[DefaultProperty("Montant")]
	[Prefixe("mnt")]
	public class VALVIDEXMontant : VALVIDEXTextBox
	{

		#region TypeMontantValeur enum
		/// <summary>
		/// On focus loss, AvecDecimal rounds to two decimals and SansDecimal rounds to a whole
		/// number.
		/// </summary>
		public enum TypeMontantValeur { AvecDecimal, SansDecimal };
		#endregion

		#region Declarations

		private TypeMontantValeur _type;
		/// <summary>
		/// Number of decimals kept by the Valeur setter; MsgToolTip also reports it. Focus-loss
		/// rounding ignores it.
		/// </summary>
		private int _precision = 6;
		/// <summary>
		/// A null bound means no limit. Bounds are applied only when focus is lost.
		/// </summary>
		private decimal? _min;
		private decimal? _max;

		/// <summary>
		/// Kept as fields so MontantControl_ContextMenuStripChanged can add the same buttons to a
		/// replacement menu.
		/// </summary>
		private ToolStripItem _coller;
		private ToolStripItem _copier;
		private ToolStripItem _couper;

		#endregion

		#region Constructeurs
		public VALVIDEXMontant()
		{
			_type = TypeMontantValeur.AvecDecimal;

			InitControl();
		}

		public VALVIDEXMontant(TypeMontantValeur pTypeMontant)
		{
			_type = pTypeMontant;
			 InitControl();
		}
		#endregion

		#region Proprietes
		[Category("*VALVIDEX"), Description("Définit le nombre de décimale du champ.")]
		public int Precision
		{
			get { return _precision; }
			set { _precision = value; }
		}

		[Category("*VALVIDEX"),Description("Définit le type de montant avec ou sans décimales.")]
		public TypeMontantValeur TypeMontant
		{
			get { return _type; }
			set { _type = value; }
		}
		 
		[Category("*VALVIDEX"), Description("Définit la valeur maximum du montant.")]
		public decimal? Max
		{
			get { return _max; }
			set { _max = value; }
		}

		[Category("*VALVIDEX"), Description("Définit la valeur minimum du montant.")]
		public decimal? Min
		{
			get { return _min; }
			set { _min = value; }
		}

		[Category("*VALVIDEX"),Description("Définit la valeur du composant.")]
		public decimal? Valeur
		{
			get
			{
				decimal _valeurDefinie;
				
				// A dot or a comma is turned into the culture's currency separator, so "12.5" and
				// "12,5" parse on either culture; text that cannot be parsed gives null.
				if (Decimal.TryParse(this.Text.Replace(',', '.').Replace('.',CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator[0]), out _valeurDefinie))
				{
					return _valeurDefinie;
				}
				return null;
			}
			set
			{
				if(value != null)
				{
					// With the default precision of 6, 1.23456789 becomes 1.234568. ToString then
					// writes it with the culture's separator.
					decimal _valeurDec = Decimal.Round((decimal)value, _precision);
					Text = _valeurDec.ToString();
				}
				else
				{
					Text = string.Empty;
				}
			}
		}

		/// <summary>
		/// The getter builds a new Montant from Valeur on each read. The setter discards the
		/// assigned value.
		/// </summary>
		[Browsable(false)]
		public Montant MontantValeur
		{
			get
			{
				Montant _unMontant = new Montant();
				if (this.Valeur != null)
				{
					_unMontant.Valeur = (decimal)Valeur;
					_unMontant.EstNul = false;
				}
				else
				{
					_unMontant.EstNul = true;
				}
				return _unMontant;
				
			}
			set { }
		}

		#endregion

		/// <summary>
		/// Unlike MontantValeur, EstNul is set only in the null case; otherwise it keeps Montant's
		/// default.
		/// </summary>
		public Montant ToMontant()
		{
			Montant _resultat = new Montant();
			if (Valeur != null)
			{
				_resultat.Valeur = (decimal)Valeur;
			}
			else
			{
				_resultat.EstNul = true;
			}
			return _resultat;
		}



		#region Methodes Privees
		/// <summary>
		/// Both constructors call this. It reuses a menu that already exists, or creates one.
		/// </summary>
		private void InitControl()
		{
			_coller = new ToolStripButton("Coller");
			_copier = new ToolStripButton("Copier");
			_couper = new ToolStripButton("Couper");

			if (this.ContextMenuStrip == null) this.ContextMenuStrip = new ContextMenuStrip();

			this.ContextMenuStrip.ShowImageMargin = false;
			this.ContextMenuStrip.Items.Add(_coller);
			this.ContextMenuStrip.Items.Add(_copier);
			this.ContextMenuStrip.Items.Add(_couper);

			//Gestion de l'event
			this.KeyDown += new KeyEventHandler(MontantControl_KeyDown);
			this.LostFocus += new EventHandler(MontantControlLostFocus);
			this.GotFocus += new EventHandler(MontantControlGetFocus);
			_coller.Click += new EventHandler(collerClick);
			_copier.Click += new EventHandler(copierClick);
			_couper.Click += new EventHandler(couperClick);
			// Subscribed last, so the menu assigned above does not trigger the re-add handler.
			this.ContextMenuStripChanged += new EventHandler(MontantControl_ContextMenuStripChanged); 
		}

		private void couperClick(object sender, EventArgs e)
		{
			// Empty text is skipped because Clipboard.SetText rejects an empty string. With no
			// selection, the whole text is cut.
			if (this.Text != string.Empty)
			{
				if (this.SelectedText == string.Empty)
				{
					Clipboard.SetText(this.Text);
					this.Clear();
				}
				else
				{
					Clipboard.SetText(this.SelectedText);
					// Only the selected characters are removed from the text.
					Text = Text.Remove(SelectionStart, SelectionLength);
				}
			}
		}

		private void copierClick(object sender, EventArgs e)
		{
			if (Text != "")
			{
				if (SelectedText == "") Clipboard.SetText(Text);
				else Clipboard.SetText(SelectedText);
			}
		}

		private void collerClick(object sender, EventArgs e)
		{
			// Text is cleared first, so SelectionStart is 0 and the clipboard text replaces the
			// whole content. For example "1 234.5" becomes "1234,5", which is kept only if
			// decimal.TryParse accepts it under the current culture.
			Text = null;
			string _pasteText = Clipboard.GetText();
			_pasteText = _pasteText.Replace('.', ',').Replace(" ", string.Empty);
			_pasteText = Text.Insert(SelectionStart, _pasteText).Replace('.', ',');

			decimal _resultat;
			if (decimal.TryParse(_pasteText, out _resultat))
			{
				Text = _pasteText;
			}
			else
			{
				Text = Text.Replace(',','.');
			}
			Text = Text.Replace('.', ',');
		}

		private void MontantControlGetFocus(object sender, EventArgs e)
		{
			decimal _resultat;
			// Unparseable text is left as it is. For example "12,50" on a comma culture is shown
			// as "12.50" for editing.
			if (decimal.TryParse(this.Text, out _resultat))
			{
				Clear();
				SelectAll();
				TextAlign = HorizontalAlignment.Left;
				Text = _resultat.ToString().Replace(',', '.');
			}
		}

		private void MontantControlLostFocus(object sender, EventArgs e)
		{
			decimal _resultat;
			// The dot or comma is swapped to the culture's decimal separator before parsing, the reverse of the focus step.
			if (decimal.TryParse(Text.Replace(',', '.').Replace('.', CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0]), out _resultat))
			{
				Clear();
				TextAlign = HorizontalAlignment.Right;

				// A Max of 150 turns an entry of 200 into 150. The bound itself is rounded to 2
				// decimals before use.
				if (_max != null && _resultat > _max) _resultat = Math.Round((decimal)_max, 2);
				if (_min != null && _resultat < _min) _resultat = Math.Round((decimal)_min, 2);

				if (_type == TypeMontantValeur.SansDecimal)
				{
					StringBuilder _str = new StringBuilder();
					_str.Append("0");
					// The "0" format drops decimals by rounding; a value of 0 shows as "0".
					this.Text = _resultat.ToString(_str.ToString());
				}
				else
				{
					// Math.Round rounds midpoints to even, so 2.345 becomes 2.34. Precision plays
					// no part here.
					_resultat = Math.Round(_resultat, 2);
					this.Text = _resultat.ToString();
				}
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Every key is blocked unless let through below. 'v' passes here, but the KeyDown
			// handler suppresses V pressed without Ctrl.
			e.Handled = true;

			if (char.IsNumber(e.KeyChar) || char.IsControl(e.KeyChar))
			{
				e.Handled = false;
				return;
			}

			switch (e.KeyChar)
			{
				case '+':
				case ',':
				case '-':
				case '.':
				case 'v':
					e.Handled = false;
					break;
			}
		}

		void MontantControl_KeyDown(object sender, KeyEventArgs e)
		{
			// Accepts an optional sign, up to 15 digits, and a dot or comma followed by at most 2
			// digits. "-12,34" matches; "1.234" does not.
			Regex regexFormatDecimal = new Regex(@"^([-+])?(\d{1,15})?([.,]\d{0,2})?$");
			string argNewText = this.Text;
			string argKey = string.Empty;

			// Keys not mapped here, such as Back, Delete or arrows, leave argKey empty and skip
			// the check. Decimal and Oemcomma both insert ".", which the pattern accepts like ",".
			switch (e.KeyCode)
			{
				case Keys.NumPad1:
				case Keys.D1:
					argKey = "1";
					break;
				case Keys.NumPad2:
				case Keys.D2:
					argKey = "2";
					break;
				case Keys.NumPad3:
				case Keys.D3:
					argKey = "3";
					break;
				case Keys.NumPad4:
				case Keys.D4:
					argKey = "4";
					break;
				case Keys.NumPad5:
				case Keys.D5:
					argKey = "5";
					break;
				case Keys.NumPad6:
				case Keys.D6:
					argKey = "6";
					break;
				case Keys.NumPad7:
				case Keys.D7:
					argKey = "7";
					break;
				case Keys.NumPad8:
				case Keys.D8:
					argKey = "8";
					break;
				case Keys.NumPad9:
				case Keys.D9:
					argKey = "9";
					break;
				case Keys.NumPad0:
				case Keys.D0:
					argKey = "0";
					break;
				case Keys.Subtract:
					argKey = "-";
					break;
				case Keys.Add:
					argKey = "+";
					break;
				case Keys.Decimal:
				case Keys.Oemcomma:
					argKey = ".";
					break;
				case Keys.V:
					if (e.Control)
					{
						// Ctrl+V checks the trimmed clipboard text as if it were typed at the
						// caret.
						argKey = Clipboard.GetText().Trim();
					}
					else
					{
						e.SuppressKeyPress = true;
					}
					break;
				// These keys are treated the same as unmapped keys.
				case Keys.Sleep:
				case Keys.LWin:
				case Keys.RWin:
				case Keys.Apps:
				case Keys.Multiply:
				case Keys.Separator:
				case Keys.W:
				case Keys.X:
				case Keys.Y:
				case Keys.Z:
					break;
			}

			if (argKey != string.Empty)
			{
				if (this.SelectionLength != 0)
				{
					// The selection is removed before the insert, as typing over a selection
					// would.
					argNewText = argNewText.Remove(this.SelectionStart, this.SelectionLength);
				}

				argNewText = argNewText.Insert(this.SelectionStart, argKey);

				if (!regexFormatDecimal.IsMatch(argNewText))
				{
					e.SuppressKeyPress = true;
				}

			}
		}

		private string MsgToolTip()
		{
			// With AvecDecimal and Max 100 this gives "Mode = Avec Decimal\n Max = 100\n Precision
			// decimal=6".
			StringBuilder _str = new StringBuilder("Mode = ");

			if (_type == TypeMontantValeur.AvecDecimal) _str.Append("Avec Decimal"); else _str.Append("Sans Decimal");
			if (_max != null) { _str.Append("\n Max = "); _str.Append(_max); }
			if (_min != null) { _str.Append("\n Min = "); _str.Append(_min); }
			if (_type == TypeMontantValeur.AvecDecimal) { _str.Append("\n Precision decimal="); _str.Append(_precision); }

			return _str.ToString();
		}

		
		private void MontantControl_ContextMenuStripChanged(object sender, EventArgs e)
		{
			//On re-ajoute les éléments car s'il est null ils sont jetés à la poubelle 
			try
			{
				// When ContextMenuStrip is set to null, these Add calls throw and the empty catch
				// swallows the exception.
				this.ContextMenuStrip.Items.Add(_coller);
				this.ContextMenuStrip.Items.Add(_copier);
				this.ContextMenuStrip.Items.Add(_couper);
			}
			//On Attrape une erreur s'ils ne sont pas null
			catch { }
		}


		#endregion
	}
}
