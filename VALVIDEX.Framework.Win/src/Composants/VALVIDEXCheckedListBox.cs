/*
 * Subclasses CheckedListBox without changing it: the constructor only calls the base constructor,
 * and only the toolbox and Prefixe attributes are added to the class.
 */
using System.Drawing;
using System.Windows.Forms;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Commun;

namespace VALVIDEX.Framework.Win.Composants
{
	/// <summary>
	/// Composant VALVIDEX CheckedListBox
	/// </summary>
	[
	ToolboxBitmap(@"n:\Commun\informatique\images\composants\VALVIDEXCheckedListBox.bmp"),
	Prefixe("clb")
	]
	public class VALVIDEXCheckedListBox : System.Windows.Forms.CheckedListBox
	{
	
		public VALVIDEXCheckedListBox() : base()
		{
		}
	}
}
