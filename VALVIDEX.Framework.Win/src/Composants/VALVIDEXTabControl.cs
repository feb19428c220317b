using System.Drawing;
using System.Windows.Forms;

namespace VALVIDEX.Framework.Win.Composants {
    /// <summary>
    /// Controle VALVIDEX pour l´affichage d´onglet.
    /// </summary>
    [Prefixe("tab")]
    [ToolboxBitmap("n:\\Commun\\informatique\\images\\composants\\VALVIDEXTabControl.bmp")]
    public class VALVIDEXTabControl : TabControl {
	}
}
