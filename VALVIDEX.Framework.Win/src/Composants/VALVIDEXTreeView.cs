/*
 * Tree view control that implements IConteneurAssocie by holding a Panel chosen in the designer,
 * exposed through the ConteneurAssocie property under the *VALVIDEX category, with its own
 * designer class attached.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VALVIDEX.Framework.Commun;
using VALVIDEX.Framework.Win.Designer;

namespace VALVIDEX.Framework.Win.Composants
{
	[Designer(typeof(VALVIDEXTreeViewDesigner))]
	[ToolboxBitmap(@"n:\Commun\informatique\images\composants\VALVIDEXTreeView.bmp")]
	[DefaultProperty("Noeuds")]
	[Prefixe("trw")]
	public class VALVIDEXTreeView
		: TreeView,
		 IConteneurAssocie
	{
		private Panel _conteneurAssocie;

		public VALVIDEXTreeView()
		{
		}
		
		private void InitializeComponent() {
			// 
			// VALVIDEXTreeView
			// 
			this.SuspendLayout();
			this.ResumeLayout(false);

		}
	
		#region Propriétes Browsable
		/// <summary>
		/// Plain get and set with no check; null is the default and leaves no panel set.
		/// </summary>
		[Browsable(true),
        DefaultValue((string)null),
        Category("*VALVIDEX"),
        Description("Définit le conteneur (Panel) dans lequel doit s'ouvrir la fenêtre associée")]
        public Panel ConteneurAssocie
        {
            get { return _conteneurAssocie; }

            set { _conteneurAssocie = value; }
        }
		#endregion
	}
}
