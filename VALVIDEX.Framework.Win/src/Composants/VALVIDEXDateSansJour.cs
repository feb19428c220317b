/*
 * Date entry control derived from VALVIDEXDate that hides the day box and shifts the month and
 * year boxes left; both constructors run the designer setup before hiding the day.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace VALVIDEX.Framework.Win.Composants
{
	[ToolboxBitmap(@"n:\Commun\informatique\images\composants\VALVIDEXDateSansJour.bmp")]
	[Prefixe("dtj")]
	public class VALVIDEXDateSansJour
		: VALVIDEXDate
	{
		private IContainer components;

		public VALVIDEXDateSansJour()
		{
			InitializeComponent();
			CacherLeJour();
		}

		public VALVIDEXDateSansJour(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
			CacherLeJour();
		}

		private void CacherLeJour()
		{
			_dgbJour.Visible = false;
			_dgbJour.ValeurDate = 1;
			this.Width -= _dgbJour.Width;
			// Year must take the month's old position before the month moves, otherwise both would
			// end on the day's spot.
			_dgbAnnee.Location = _dgbMois.Location;
			_dgbMois.Location = _dgbJour.Location;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// VALVIDEXDateSansJour
			// 
			this.Name = "VALVIDEXDateSansJour";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
