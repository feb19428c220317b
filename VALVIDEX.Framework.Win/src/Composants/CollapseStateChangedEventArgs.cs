/*
 * Event data holding one collapsed flag. The flag is set by the constructor and is exposed
 * read-only through IsCollapsed.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.ComponentModel;
using System.Windows.Forms.Design;
using VALVIDEX.Framework.Commun;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Win.Designer;
using VALVIDEX.Framework.Win.Outils;

namespace VALVIDEX.Framework.Win.Composants
{
    public class CollapseStateChangedEventArgs : System.EventArgs
    {
        public CollapseStateChangedEventArgs(bool isCollapsed)
        {
            _isCollapsed = isCollapsed;
        }

        public bool IsCollapsed
        {
            get { return _isCollapsed; }
        }
        /// <summary>
        /// Only the constructor assigns this field.
        /// </summary>
        private bool _isCollapsed;
    }
}
