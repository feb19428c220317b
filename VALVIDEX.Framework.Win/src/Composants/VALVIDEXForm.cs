/*
 * Base form that saves its size, position and maximized state to a registry key and restores them
 * later. SauverProprietes and RestaurerProprietes use the same value names. KeyPreview lets
 * OnKeyDown see Enter first, so Enter moves focus to the next control, or inserts a newline in a
 * RichTextBoxExtended. At design time, setting NombreElements, or adding or removing a MenuStrip,
 * can resize the client area after asking the user. This happens only when a method named
 * set_PropertyValue is on the call stack.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using VALVIDEX.Framework.Commun;
using VALVIDEX.Framework.Win.Designer;
using VALVIDEX.Framework.Win.Outils;



namespace VALVIDEX.Framework.Win.Composants
{
	[DefaultProperty("Texte")]
	[Prefixe("frm")]
	public class VALVIDEXForm : Form,ISauverProprietesComposant
	{
		#region Declarations

			/// <summary>
			/// Number of items shown above the screen. Each one takes _hauteurElementAuDessusEcran
			/// (21) pixels off the design-time client height.
			/// </summary>
			int _nombreElements;
			public const int _hauteurElementAuDessusEcran = 21;
			string _cleProprietes;
		
			private const string _chaineWidth = "Width";
			private const string _chaineHeight = "Height";
			private const string _chaineTop = "Top";
			private const string _chaineLeft = "Left";
			private const string _chaineMaximized = "Maximized";

		#endregion

		#region Constructeurs

			public VALVIDEXForm()
			{
				// The form gets key events before the focused control, so OnKeyDown can take over
				// Enter.
				this.KeyPreview = true;
				// Both events share one handler, which acts only in design mode and only for a
				// MenuStrip.
				ControlRemoved += new ControlEventHandler(VALVIDEXForm_ControlAjouteOuEnleve);
				ControlAdded += new ControlEventHandler(VALVIDEXForm_ControlAjouteOuEnleve);
			}

		#endregion

		#region Proprietes
			[Browsable(true)]
			[Description("Sous clé de la base de registres pour l'enregistrement des propriétés.")]
			public string CleProprietes
			{
				get { return _cleProprietes; }
				set { _cleProprietes = value; }
			}
		#endregion

		/// <summary>
		/// A value missing from the key falls back to -9999 and leaves the current setting
		/// unchanged. The (int) casts expect the integer values that SauverProprietes writes.
		/// </summary>
		public void RestaurerProprietes(Microsoft.Win32.RegistryKey pCle)
		{
			//Vérification que l'affichage existe
			if (Screen.AllScreens == null)
			{
				return;
			}

			
			//Remettre a normal, sinon width, height, etc ne prenne pas en compte
			WindowState = FormWindowState.Normal;

			//Restaurer les propriétes
			int _restaurer = (int)pCle.GetValue(VALVIDEXForm._chaineWidth, -9999);
			// A stored -9999 is treated the same as a missing value.
			if (_restaurer != -9999) Width = _restaurer;

			_restaurer = (int)pCle.GetValue(VALVIDEXForm._chaineHeight, -9999);
			if (_restaurer != -9999) Height = _restaurer;

			_restaurer = (int)pCle.GetValue(VALVIDEXForm._chaineTop, -9999);
			if (_restaurer != -9999) Top = _restaurer;

			_restaurer = (int)pCle.GetValue(VALVIDEXForm._chaineLeft, -9999);
			if (_restaurer != -9999) Left = _restaurer;

			//prendre l'écran correspondant à la fenêtre
			Screen _ecran = Screen.FromControl(this);

			//Vérification que les dimensions vont bien dans l'écran
			if ( _ecran == null) return;
			// Only the far edges are checked, and negative positions are kept. Example: screen
			// width 1920, Width 800 and a saved Left of 2500 give Left = 1120, so the right edge
			// meets the screen edge.
			if (Left > _ecran.Bounds.Width) Left = _ecran.Bounds.Width - Width;
			if (Top > _ecran.Bounds.Height) Top = _ecran.Bounds.Height - Height;

			//Le mettre maximisé s'il le fallait
			if ((pCle.GetValue(VALVIDEXForm._chaineMaximized, "").ToString()) == true.ToString())
			{
				WindowState = FormWindowState.Maximized;
			}
		}

		public void SauverProprietes(Microsoft.Win32.RegistryKey pCle)
		{
			// Minimized writes nothing, so the last saved values stay. Maximized writes only the
			// flag, so a later restore gets the bounds saved while the window was normal.
			switch (WindowState)
			{
				case FormWindowState.Maximized:
					pCle.SetValue(VALVIDEXForm._chaineMaximized, true);
					break;
				case FormWindowState.Minimized:
					break;
				case FormWindowState.Normal:
				default:

					pCle.SetValue(VALVIDEXForm._chaineMaximized, false);

					//Memoriser les dimensions et position
					pCle.SetValue(VALVIDEXForm._chaineWidth, Width);
					pCle.SetValue(VALVIDEXForm._chaineHeight, Height);
					pCle.SetValue(VALVIDEXForm._chaineTop, Top);
					pCle.SetValue(VALVIDEXForm._chaineLeft, Left);
					break;
			}
		}


		[Browsable(true), Category("*VALVIDEX"), Description("Définit le nombre d'éléments pouvant être affichés au dessus de l'écran. Attention lorsque l'on touche à cette valeur, la fénêtre est retaillée.")]
		public int NombreElements
		{
			get { return _nombreElements; }
			set
			{
				_nombreElements = value;
				// The resize does nothing at run time, because RetailleLaFenetre returns outside
				// design mode.
				RetailleLaFenetre();
			}
		}

		void VALVIDEXForm_ControlAjouteOuEnleve(object sender, ControlEventArgs e)
		{
			if(DesignMode && e.Control is MenuStrip)
			{
				RetailleLaFenetre();
			}
		}

		#region Methodes privees
		/// <summary>
		/// Walks the call stack and, on the first frame named set_PropertyValue, asks the user once
		/// and then returns. Without such a frame it does nothing.
		/// </summary>
		private void RetailleLaFenetre()
		{
			if(this.DesignMode == false) return;

			foreach (StackFrame _stack in new StackTrace().GetFrames())
			{
				if(_stack.GetMethod().Name == "set_PropertyValue")
				{
					if(MessageOutil.VALVIDEXQuestion("Voulez vous adapter la taille de votre fenêtre (pour un écran de 1024*768) ?"))
					{
						// Width is fixed at 852. Height is 604 − 21 × items + menu height; for
						// example 2 items and a 24-pixel menu give 604 − 42 + 24 = 586.
						ClientSize = new Size(852, 604 - _hauteurElementAuDessusEcran * _nombreElements + ((this.MainMenuStrip == null) ? 0 : this.MainMenuStrip.Height));
					}
					return;
				}
			}
		}
		#endregion

		protected override void OnKeyDown(KeyEventArgs e)
		{
			Control _ctrl = this.ActiveControl;

			if (e.KeyCode == Keys.Return)
			{
				if (_ctrl is RichTextBoxExtended)
				{
					// Rebuilds the text as the part before the caret, a newline, then the part
					// after, and puts the caret after the newline. For example "abcd" with the
					// caret at 2 becomes "ab\ncd" with the caret at 3.
					RichTextBoxExtended _rtb = _ctrl as RichTextBoxExtended;
					string _txtOri = _rtb.RichTextBox.Text;
					int _pos = _rtb.RichTextBox.SelectionStart;
					_rtb.RichTextBox.Text = string.Empty;
					if(_pos > 0)
					{
						_rtb.RichTextBox.Text = _txtOri.Substring(0, _pos);
					}
					_rtb.RichTextBox.Text += "\n";
					if (_pos < _txtOri.Length)
					{
						_rtb.RichTextBox.Text += _txtOri.Substring(_pos,_txtOri.Length - _pos);
					}
					_rtb.RichTextBox.SelectionStart = ++_pos;
				}
				else if (_ctrl is TextBox)
				{
					// Both branches move forward among tab stops, into nested controls, wrapping
					// after the last one.
					SelectNextControl(ActiveControl, true, true, true, true);
				}
				else
				{
					SelectNextControl(ActiveControl, true, true, true, true);
				}
				
				// Enter is marked handled and not passed to the base; every other key reaches
				// base.OnKeyDown.
				e.Handled = true;
			}
			else
			{
				base.OnKeyDown(e);
			}
		}

		void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// VALVIDEXForm
			// 
			this.ClientSize = new System.Drawing.Size(284, 264);
			this.Name = "VALVIDEXForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);

		}
	}
}
