using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Numerisation.Visionneuse;
using VALVIDEX.Framework.Supervision.Diagnostics;

namespace VALVIDEX.Demat.Ihm
{
    /// <summary>
    /// Fenêtre demandant la page à partir de laquelle détacher un document.
    /// </summary>
    public partial class QuestionAPartirDeLaPage : VALVIDEXForm
    {
        // Variables.
        private int _nombreDePageMax;

        private QuestionAPartirDeLaPage(int pNombreDePageMax)
        {
            InitializeComponent();

            _nombreDePageMax = pNombreDePageMax;
            lblNbPage.Text = "= " + _nombreDePageMax + " documents";
        }

        /// <summary>
        /// Affiche la fenêtre et retourne la page saisie, -1 pour toutes les pages, 0 en cas d'annulation.
        /// </summary>
        public static int AfficherFenetreQuestionAPartirDeLaPage(int pNombreDePageMax)
        {
            // Stays 0 when the dialog is cancelled. The caller gets 0 for cancel, -1 for all
            // pages, or the page number typed.
            int page = 0;
            try
            {
                using (QuestionAPartirDeLaPage question = new QuestionAPartirDeLaPage(pNombreDePageMax))
                {
                    if (question.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        if (question.rdbApartirDeLaPage.Checked)
                        {
                            // OK is enabled only for a value from 2 to the page count, so the
                            // parse normally succeeds. If it failed, page would be 0, the same as
                            // cancel.
                            int.TryParse(question.tbxPage.Text, out page);
                        }
                        else
                        {
                            // -1 means all pages. It is kept apart from 0, which means cancel.
                            page = -1;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return page;
        }

        private void tbxPage_TextChanged(object sender, System.EventArgs e)
        {
            int valeur;
            // Typing a number selects the "from page" option. This fires its CheckedChanged, which
            // runs this check once more. Valid range with 5 pages: 2 to 5 enable OK, while 1 or 6
            // disable it.
            if (int.TryParse(tbxPage.Text, out valeur))
            {
                rdbApartirDeLaPage.Checked = true;
                if (valeur > _nombreDePageMax)
                {
                    // Impossible pour détacher à partir du doc x quand celui-ci n'existe pas
                    btnOK.Enabled = false;
                }
                else if(valeur <= 1)
                {
                    // Impossible de détacher a partir du doc 1 car le doc complet a deja ete traité.
                    btnOK.Enabled = false;
                }
                else
                {
                    btnOK.Enabled = true;
                }
            }
            else
            {
                // Pas de OK si la saisie n'est pas numérique.
                btnOK.Enabled = false;
            }
        }

        private void rdbApartirDeLaPage_CheckedChanged(object sender, System.EventArgs e)
        {
            // Runs on both check and uncheck. "All pages" needs no input, so OK is always allowed
            // then.
            if (rdbToutesLesPages.Checked)
            {
                btnOK.Enabled = true;
            }
            else
            {
                // On réévalue la saisie de la page.
                tbxPage_TextChanged(null, null);
            }
        }
    }
}
