/*
 * Shows a modal, read-only summary of a folder: its name, business reference, document counts and
 * total volume. Afficher builds the form, whose constructor fills every value at once from the
 * workflow contract, then shows it as a dialog and disposes it. The detail button reuses the
 * stored folder to open its progress view.
 */
using System;
using System.Windows.Forms;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Workflow;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Workflow.Ihm;
namespace VALVIDEX.Demat.Ihm
{
    public partial class EtatDossier : VALVIDEX.Framework.Win.Composants.VALVIDEXForm
    {
        /// <summary>
        /// Kept so btnDetail_Click can reach the technical reference after construction.
        /// </summary>
        private readonly Dossier _dossierCourant;

		#region constructeur

		private EtatDossier(Dossier pDossierCourant)
        {
            InitializeComponent();

            _dossierCourant = pDossierCourant;

            IWorkflowMetierContrat contrat = MetierFabrique.CreerContrat<IWorkflowMetierContrat>();

            txbNomDossier.Text = pDossierCourant.Denomination;
            txbReference.Text = pDossierCourant.ReferenceMetier.Nom;

            contrat.RecupererNombreEtVolumeDeDocuments(Global.Ihm.Environnement.InfoCabinet, pDossierCourant.ReferenceTechnique, 
				out int nombreTotal, out int nombreDematAtraiter, out long volumeTotal);

            mntDontATraiter.Valeur = nombreDematAtraiter;
            mntNombreTotal.Valeur = nombreTotal;

            if (volumeTotal != 0)
            {
                double tailleKo = 1024;
                // Divides the volume by 1024 twice to get the Mo figure; for example, 3,670,016
                // gives 3.5, displayed as "3.50".
                double tailleMo = volumeTotal / tailleKo / tailleKo;
                txbVolumeTotal.Text = tailleMo.ToString("0.00");
            }
            else
            {
                // A zero volume is shown as "0" rather than "0.00".
                txbVolumeTotal.Text = "0";
            }
        }
		#endregion

		#region Ouverture et fermeture de fenêtre

		public static void Afficher(Dossier pDossierCourant)
        {
	        // Failures in the constructor, including the contract call, are caught here and shown
	        // to the user instead of reaching the caller.
	        try
	        {
				using(EtatDossier frmEtatDossier = new EtatDossier(pDossierCourant))
					frmEtatDossier.ShowDialog();
			}
	        catch (Exception lException)
	        {
		        AfficheException.Afficher(lException);
	        }
		}

		#endregion

		#region Evénements déclenchés par les composants graphiques

		private void btnDetail_Click(object sender, EventArgs e)
        {
            EtatAvancementDossier.Afficher(_dossierCourant.ReferenceTechnique);
        }
		#endregion
	}
}
