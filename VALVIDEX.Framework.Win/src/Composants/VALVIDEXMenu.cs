/*
 * Menu strip whose only addition is ConteneurAssocie, a designer-visible Panel reference that it
 * stores and returns without checks.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace VALVIDEX.Framework.Win.Composants
{
    [ToolboxBitmap("n:\\Commun\\informatique\\images\\composants\\VALVIDEXMenuStrip.bmp"), Prefixe("mnu")]
    public class VALVIDEXMenu : MenuStrip, IConteneurAssocie
    {
        /// <summary>
        /// Null until set; only the property getter reads it here.
        /// </summary>
        private Panel _conteneurAssocie = null;

        public VALVIDEXMenu()
            : base()
        {
        }

        [Browsable(true)]
        [DefaultValue(null)]        
        [Category("*VALVIDEX")]
        [Description("Définit le conteneur (Panel) dans lequel doit s'ouvrir la fenêtre associée")]
        public Panel ConteneurAssocie
        {
            get { return _conteneurAssocie; }
            set { _conteneurAssocie = value; }
        }

    }
}
