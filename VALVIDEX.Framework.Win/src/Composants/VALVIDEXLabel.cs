/*
 * Label subclass with no members of its own; it adds only a toolbox bitmap and Prefixe attribute.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.ComponentModel;
using System.Windows.Forms.Design;

namespace VALVIDEX.Framework.Win.Composants
{
	[ToolboxBitmap(@"n:\Commun\informatique\images\composants\VALVIDEXLabel.bmp")]
	[Prefixe("lbl")]
	public class VALVIDEXLabel : Label
	{
	}
}
