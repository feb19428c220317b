using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;

namespace VALVIDEX.Framework.Win.Composants {
    /// <summary>
    /// Controle VALVIDEX pour l´affichage d´une image.
    /// </summary>
    [Prefixe("pic")]
    [ToolboxBitmap("n:\\Commun\\informatique\\images\\composants\\VALVIDEXPictureBox.bmp")]
	public class VALVIDEXPictureBox : PictureBox {
	}
}
