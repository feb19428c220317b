/*
 * Subclasses CheckBox and adds no behaviour: its constructor only calls the base constructor, and
 * the class carries just toolbox and Prefixe attributes.
 */
using System.Drawing;
using System.Windows.Forms;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Commun;

namespace VALVIDEX.Framework.Win.Composants
{
	/// <summary>
	/// Composant VALVIDEX CheckBox
	/// </summary>
	[
	ToolboxBitmap(@"n:\Commun\informatique\images\composants\VALVIDEXCheckBox.bmp"),
	Prefixe("chk")
	]
	public class VALVIDEXCheckBox : System.Windows.Forms.CheckBox
	{
	
		public VALVIDEXCheckBox() : base()
		{
		}
	}
}
