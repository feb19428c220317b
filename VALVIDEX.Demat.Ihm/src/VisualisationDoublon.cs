/*
 * Opens a maximized modal window that shows one document, identified by a technical reference and
 * a document id, in an embedded viewer. Afficher builds the form and blocks in ShowDialog. The
 * viewer is only created once the form has been shown. It is then attached as an MDI child of this
 * form, which is an MDI container, and filled to the client area. A size handler, added at that
 * same moment, resizes the viewer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Numerisation.Visionneuse;


namespace VALVIDEX.Demat.Ihm
{
    /// <summary>
    /// Classe de Visualisation d'un doublon.
    /// </summary>
    public partial class VisualisationDoublon : VALVIDEXForm
    {
        // Objet visualiseur contenu dans le conteneur
        private VisionneuseVALVIDEX _visionneuseDoublon;
        private ReferenceTechnique _reference;
        private string _id;


        /// <summary>
        /// Only stores the arguments; nothing is loaded until the Shown event fires.
        /// </summary>
        private VisualisationDoublon(ReferenceTechnique pRefDossier, string pIdDocument)
        {
            _id = pIdDocument;
            _reference = pRefDossier;
            InitializeComponent();
        }

        /// <summary>
        /// Méthode d'affichage de la fenêtre de visualisation du doublon.
        /// </summary>
        public static bool Afficher(ReferenceTechnique refTechnique, string pIdDocument)
        {
            // Stays true however the window is closed; it becomes false only when an exception
            // escapes construction or display.
            bool EstAfficher = true;
            try
            {
                using (VisualisationDoublon visualisation = new VisualisationDoublon(refTechnique, pIdDocument))
                {
                    visualisation.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "VisualisationDoublon.Afficher({0}, {1})", refTechnique, pIdDocument);
                EstAfficher = false;
                AfficheException.Afficher(ex);
            }

            return EstAfficher;
        }


        #region Event Handler
        /// <summary>
        /// Permet de construire le Visualiseur une fois le controle charge.
        /// </summary>
        private void VisualisationDoublon_Shown(object sender, EventArgs e)
        {
            // The handler is added here rather than in the designer, so resizes before the first
            // display are ignored.
            SizeChanged += new EventHandler(VisualisationDoublon_SizeChanged);
            _visionneuseDoublon = new VisionneuseVALVIDEX(true);
            _visionneuseDoublon.AfficherVisionneuseSansTitre();
            _visionneuseDoublon.OuvrirDocument(string.Empty, false);
            // An MDI parent must be set before the viewer can fill this form's client area.
            _visionneuseDoublon.MdiParent = this;
            _visionneuseDoublon.Dock = DockStyle.Fill;
            this.Text = "Document ayant permis la détection - " + _id;
            // The window title is set first, so it shows the id even while the document is still
            // loading.
            _visionneuseDoublon.OuvrirDocument(_reference, _id, false, false);

        }

        private void VisualisationDoublon_SizeChanged(object sender, EventArgs e)
        {
            Size sizeDoublon;
            sizeDoublon = new Size();

            try
            {
                // Only the width is set; for example, a form 958 wide gives (958 - 20) / 2 = 469,
                // and the height stays 0.
                sizeDoublon.Width = (Size.Width - 20) / 2;

                // Guards against a resize before the viewer exists.
                if (_visionneuseDoublon != null)
                {
                    _visionneuseDoublon.Size = sizeDoublon;
                }
            }
            catch (Exception ex)
            {
                // Errors here are only logged, not shown to the user.
                Loggers.Default.Error(ex, "EnregistrementProfil_SizeChanged({0}, {1})", sender, e);
            }
        }
        #endregion
    }
}
