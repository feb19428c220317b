/*
 * Shows a modal help window with the viewer's keyboard shortcuts and, if asked, the colour legend.
 * Callers must use the static method because the constructor is private. Any error is logged and
 * then shown to the user.
 */
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Outils;
using System;
using System.Windows.Forms;
namespace VALVIDEX.Numerisation.Visionneuse
{
    public partial class LegendeVisionneuse : VALVIDEX.Framework.Win.Composants.VALVIDEXForm
    {
        #region Méthodes statiques

        public static void AfficherFenetreLegendeVisionneuse(Boolean pLegende)
        {
            try
            {
                using (LegendeVisionneuse oLegende = new LegendeVisionneuse())
                {
                    if (pLegende == false)
                    {
                        oLegende.grbLegende.Visible = false;
                        // Hiding the legend group leaves its space empty, so the form shrinks by
                        // that group's height, which is 388 pixels in the designer.
                        oLegende.Height = oLegende.Height - oLegende.grbLegende.Height;
                    }
                    // The using block disposes the form once the modal dialog closes.
                    oLegende.ShowDialog();
                }
            }
            catch (System.Exception ex)
            {
                Loggers.Default.Error(ex, "LegendeVisionneuse.AfficherFenetreLegendeVisionneuse({0})", pLegende);
                AfficheException.Afficher(ex);
            }
        }

        #endregion

        #region Constructeurs

        private LegendeVisionneuse()
        {
            InitializeComponent();

        }

        #endregion
    }
}
