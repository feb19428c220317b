/*
 * Shows a modal dialog for entering a new profile name and returns the typed text, or an empty
 * string if the user cancels or an exception occurs. The OK button stays disabled while the box is
 * empty. Clicking it is refused while the name matches one of the values in the given dictionary.
 */
using System.Collections.Generic;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Outils;
namespace VALVIDEX.Demat.Ihm
{
    /// <summary>
    /// Fenêtre de saisie du nom d'un profil.
    /// </summary>
    public partial class SaisieNomProfil : VALVIDEXForm
    {
        /// <summary>
        /// Only the values are used, to detect duplicate names; the integer keys are never read.
        /// </summary>
        private Dictionary<int, string> _listProfil;

        private SaisieNomProfil(Dictionary<int, string> pListProfil)
        {
            _listProfil = pListProfil;
            InitializeComponent();
        }

        /// <summary>
        /// Affiche la fenêtre et retourne le nom saisi, ou une chaîne vide en cas d'annulation.
        /// </summary>
        public static string Afficher(Dictionary<int, string> pListProfil)
        {
            try
            {
                using (SaisieNomProfil visualisation = new SaisieNomProfil(pListProfil))
                {
                    if (visualisation.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        return visualisation.tbxProfil.Text;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Loggers.Default.Error(ex, "SaisieNomProfil.Afficher()");
                AfficheException.Afficher(ex);
            }
            return string.Empty;
        }



        private void btnValider_Click(object sender, System.EventArgs e)
        {
            // The match is exact and case-sensitive, so a name differing only in case is accepted.
            if (_listProfil.ContainsValue(tbxProfil.Text))
            {
                MessageOutil.VALVIDEXAttention("Ce nom de modèle existe déjà. Veuillez rectifier votre saisie.");
                // Resetting DialogResult to None stops the button's OK result from closing the
                // dialog, so the user can correct the name.
                this.DialogResult = System.Windows.Forms.DialogResult.None;
            }
            else
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            
        }

        private void tbxProfil_TextChanged(object sender, System.EventArgs e)
        {
            // A name made only of spaces still enables the button.
            btnValider.Enabled = ! string.IsNullOrEmpty(tbxProfil.Text);
        }
    }
}
