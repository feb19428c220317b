using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Supervision.Diagnostics;
using System;
using System.Windows.Forms;

namespace VALVIDEX.Framework.Win.Composants
{
    /// <summary>
    /// Fenêtre: Arbre des machines du reseaux
    /// </summary>
    public partial class VALVIDEXVoisinnageReseau : Form
    {
        /// <summary>
        /// Variable statique contenant les informations de la machine.
        /// </summary>
        private static InfoNomMachine _infoMachine;

        /// <summary>
        /// Constructeur.
        /// </summary>
        private VALVIDEXVoisinnageReseau(InfoNomMachine pNomMachine)
        {
            this.InitializeComponent();
            // Static, so it outlives the disposed form and is what Affiche returns; on cancel it
            // still holds the machine passed in.
            _infoMachine = pNomMachine;
            this.ctrlReseau.MachineSelectionnee = pNomMachine;
        }

        /// <summary>
        /// Méthode pour afficher le formulaire.
        /// </summary>
        /// <param name="pNomMachine">Informations de la machine initiale.</param>
        /// <returns>Informations de la machine sélectionnée.</returns>
        public static InfoNomMachine Affiche(InfoNomMachine pNomMachine)
        {
            try
            {
                using (VALVIDEXVoisinnageReseau frmVoisinage = new VALVIDEXVoisinnageReseau(pNomMachine))
                {
                    frmVoisinage.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown, not rethrown, so the caller then gets whatever
                // _infoMachine last held.
                Loggers.Default.Error(ex, "VALVIDEXVoisinnageReseau.Affiche({0})", pNomMachine);
                Outils.AfficheException.Afficher(ex);
            }
            return _infoMachine;
        }

        /// <summary>
        /// Evenement click du bouton annuler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void brnAnnuler_Click(object sender, EventArgs e)
        {
            // _infoMachine is not changed here, so Affiche returns the initial machine.
            this.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Close();
        }

        private void btnSelectNomMachine_Click(object sender, EventArgs e)
        {
            // Keeps the port of the initial machine, so pNomMachine must not be null. Setting
            // DialogResult closes the modal dialog.
            _infoMachine = new InfoNomMachine(ctrlReseau.NomMachine, _infoMachine.Port);
            _infoMachine.NomSelectionne = ctrlReseau.NomMachine;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnSelectIPMachine_Click(object sender, EventArgs e)
        {
            // IpMachine is empty when the selected node had no address.
            _infoMachine = new InfoNomMachine(ctrlReseau.IpMachine, _infoMachine.Port);
            _infoMachine.NomSelectionne = ctrlReseau.IpMachine;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }
}
