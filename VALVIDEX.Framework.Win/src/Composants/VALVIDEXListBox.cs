/*
 * ListBox subclass with no members of its own, set apart only by its toolbox bitmap and Prefixe
 * attribute.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.ComponentModel;
using System.Windows.Forms.Design;

namespace VALVIDEX.Framework.Win.Composants
{
	[ToolboxBitmap(@"n:\Commun\informatique\images\composants\VALVIDEXListBox.bmp")]
	[Prefixe("lst")]
	public class VALVIDEXListBox : ListBox
	{
	}
}
