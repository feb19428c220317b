using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace VALVIDEX.Framework.Win.Composants
{
	[ToolboxBitmap(@"n:\Commun\informatique\images\composants\VALVIDEXTextBox.bmp"), Prefixe("tbx"),
	 DefaultProperty("Texte")]
	public class VALVIDEXTextBox : TextBox, IObligatoire
	{
		/// <summary>
		/// Message Windows à écouter pour détecter l'action "coller" sur l'objet
		/// </summary>
		private const int _winMsgColler = 0x0302;

		private Boolean _estObligatoire;
		private Boolean _tabStop = true;
		/// <summary>
		/// Variable interne par lequel on gère proprement tabStop
		/// </summary>
		private Boolean _tabStopEnCoursDeChangement;
		private ToolTip _toolTip;
		private String _messageInfoBulle;

		private Boolean GetEstCorrectementRempli()
		{
			// A field that is not required always counts as filled. A required one needs at least
			// one character; spaces count.
			return (!this.EstObligatoire || !String.IsNullOrEmpty(this.Text));
		}

		private void AffecterFond()
		{
			// The colour order matters: disabled or read-only wins over the red used for a missing
			// required value.
			if (!this.Enabled || this.ReadOnly)
				this.BackColor = SystemColors.ButtonFace;
			else if (this.EstCorrectementRempli)
				this.BackColor = SystemColors.Window;
			else
				this.BackColor = Color.FromArgb(255, 150, 150);

			if(this.ReadOnly || this.Enabled)
				this.ForeColor = SystemColors.WindowText;
			else
				this.ForeColor = SystemColors.InactiveCaptionText;
		}


		[Browsable(true), DefaultValue(false),
		 Category("*VALVIDEX"), Description("Définit si le champ doit obligatoirement être saisi.")]
		public Boolean EstObligatoire
		{
			get { return _estObligatoire; }
			set
			{
				_estObligatoire = value;
				AffecterFond();
			}
		}


		[Browsable(false)]
		public Boolean EstCorrectementRempli
		{
			get { return this.GetEstCorrectementRempli(); }
		}


		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			AffecterFond();
		}

		protected override void OnReadOnlyChanged(EventArgs e)
		{
			base.OnReadOnlyChanged(e);
			AffecterFond();
			GererTabStop();
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			AffecterFond();
			GererTabStop();
		}

		private void GererTabStop()
		{
			// Gérer TabStop comme .TabStop sur ce type de contrôle perd _tabStop dans
			// le cas où le contrôle devient .Enabled = .ReadOnly = true

			Boolean visible = (!this.ReadOnly && this.Enabled && _tabStop);
			if (this.TabStop != visible)
			{
				// The flag stops OnTabStopChanged from taking this forced value as the user's
				// choice. That way, the wanted TabStop comes back once the field is editable
				// again.
				_tabStopEnCoursDeChangement = true;
				this.TabStop = visible;
				_tabStopEnCoursDeChangement = false;
			}
		}

		protected override void OnTabStopChanged(EventArgs e)
		{
			base.OnTabStopChanged(e);

			if (!_tabStopEnCoursDeChangement)
				_tabStop = this.TabStop;
		}


		// Contrôler la longueur du texte collé
		protected override void WndProc(ref Message m)
		{
			if (m.Msg == _winMsgColler)
			{
				// On colle un texte
				String clip = Clipboard.GetText();
				// The text after pasting is the clipboard text plus the current text minus the
				// selection it replaces. For example, MaxLength 10, Text of 8 with 3 selected and
				// a clip of 6 gives 6 + 5 = 11, so a warning is shown.
				if (!String.IsNullOrEmpty(clip) &&
					clip.Length + (this.Text.Length - this.SelectedText.Length) > this.MaxLength)
				{
					// La longueur max du texte dans le textbox a été dépassée, indiquer avec une info-bulle que le
					// texte a été tronqué
					_toolTip = new ToolTip();
					_toolTip.UseAnimation = true;
					_toolTip.UseFading = true;
					_toolTip.IsBalloon = true;

					Control parent = this.Parent;
					String text = "Le texte collé dépassait la longueur maximale. Il a donc été tronqué.";

					if (parent != null)
						_toolTip.Show(text, parent, this.Location + new Size(this.MaxLength * 5, 0), 5000);
					else
						_toolTip.Show(text, this, 5000);
				}
			}
			// The message is always passed on, so the paste still happens; the text box itself
			// cuts it to MaxLength.
			base.WndProc(ref m);
		}


		[Browsable(true), DefaultValue(null), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		 Category("*VALVIDEX"), Description("obtient ou définit le message de l'info-bulle associée au contrôle.")]
		public String MessageInfoBulle
		{
			get { return this._messageInfoBulle; }
			set
			{
				// An empty or null message drops the tooltip reference.
				if (this._toolTip != null)
				{
					this._toolTip.RemoveAll();
					this._toolTip.Dispose();
				}
				if (!String.IsNullOrEmpty(value))
				{
					// On a donné un texte
					this._toolTip = new ToolTip();
					this._toolTip.UseAnimation = true;
					this._toolTip.UseFading = true;
					this._toolTip.IsBalloon = true;
					this._toolTip.ShowAlways = true;
					this._toolTip.SetToolTip(this, value);
				}
				else
					this._toolTip = null;

				this._messageInfoBulle = value;
			}
		}
	}
}
