/*
 * Panel subclass with no members of its own, marked only by its toolbox bitmap and Prefixe
 * attribute.
 */
using System.Windows.Forms;
using System.Windows.Forms.ComponentModel;
using System.Drawing;

namespace VALVIDEX.Framework.Win.Composants
{
	[ToolboxBitmap(@"n:\Commun\informatique\images\composants\VALVIDEXPanel.bmp")]
	[Prefixe("pnl")]
	public class VALVIDEXPanel : Panel
	{
	}
}
