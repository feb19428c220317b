/*
 * Asks for the page after which a new page goes, and lets the user supply that page by browsing
 * for a file or by scanning one. The static entry point shows the form modally. The text box
 * handler enables both action buttons only for a page number from 0 to the maximum. Each button
 * handler stores the chosen file path in FichierAjoute and closes the form. The entry point then
 * reads back the number and the path.
 */
using System;
using System.IO;
using System.Windows.Forms;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Numerisation.ModuleDeScan;
using VALVIDEX.Framework.Commun.Outils;

namespace VALVIDEX.Numerisation.Visionneuse
{
    public partial class AjouterPageDocument : VALVIDEXForm
    {
        private VisionneuseVALVIDEX _visionneuse = null;

        private VisionneuseVALVIDEX Visionneuse
        {
            get
            {
                if(_visionneuse == null)
                {
                    _visionneuse = new VisionneuseVALVIDEX();
                }
                return _visionneuse;
            }
        }
        private string _fichierAjoute;

        private string FichierAjoute
        {
            get { return _fichierAjoute; }
            set { _fichierAjoute = value; }
        }
        
        private int _numeroDePageMax;

        private AjouterPageDocument(int pNumeroDePageMax)
        {
           _numeroDePageMax = pNumeroDePageMax;
            InitializeComponent();
        }

        public static int AfficherFenetreAjouterPageDocument(int pNumeroDePageMax, out string pFichierAAjouter)
        {
            // Stays -1 when the dialog is cancelled, so the caller can tell a cancel from page 0.
            int result = -1;
            pFichierAAjouter = null;

            try
            {
                using (AjouterPageDocument fenetre = new AjouterPageDocument(pNumeroDePageMax))
                {
                    // Both action buttons carry DialogResult.OK, so this branch runs after either
                    // one, even when no file was obtained.
                    if (fenetre.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        int.TryParse(fenetre.tbxNumPage.Text, out result); // exemple : on vient d'ajouter après la 3ème page, donc result vaut 3
                        pFichierAAjouter = fenetre.FichierAjoute;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return result;
        }

        private void tbxNumPage_TextChanged(object sender, EventArgs e)
        {
            int num;
            bool enable;

            if (int.TryParse(tbxNumPage.Text, out num))
            {
                // Accepted range is 0 to _numeroDePageMax inclusive. With a maximum of 5, "6" and
                // "-1" disable the buttons, while "0" and "5" enable them.
                if(num > _numeroDePageMax)
                {
                    enable = false;
                }
                else if(num < 0)
                {
                    enable = false;
                }
                else
                {
                    enable = true;
                }
            }
            else
            {
                enable = false;
            }
            
            btnNumeriser.Enabled = enable;
            btnParcourir.Enabled = enable;
        }

        private void btnParcourir_Click(object sender, EventArgs e)
        {
            short taillemax;
            FichierAjoute = Parcourir.Afficher(null, false, Path.GetTempPath(), false, out taillemax);
            // When the browse returns nothing, FichierAjoute keeps that empty or null value and
            // the caller receives it as is.
            if(!string.IsNullOrEmpty(FichierAjoute))
            {
                FichierAjoute = Path.Combine(Path.GetTempPath(), FichierAjoute);
            }
            this.Close();
        }

        private void btnNumeriser_Click(object sender, EventArgs e)
        {
            string fichierTemp = FichiersOutils.GetTempFileName(Path.GetTempPath(), "eictmp", "tif");

            // The temporary TIFF is kept only on a successful scan. Otherwise it is deleted so
            // that no empty file is left in the temp folder.
            if(Numeriser.Afficher(fichierTemp))
            {
                FichierAjoute = fichierTemp; //on attache le fichier
            }
            else
            {
                File.Delete(fichierTemp);
            }

            this.Close();
        }
    }
}
