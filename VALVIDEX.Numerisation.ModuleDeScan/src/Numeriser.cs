/*
 * Shows a modal dialog that scans into a file path, using either a ParametrerScanner or a
 * GestionWIA helper depending on a registry value read in the constructor. Afficher builds the
 * form, shows it and returns whether a transfer finished. In TWAIN mode, completion arrives
 * through the OnImageDisponible event wired in Scan, which sets the flag and closes the form. In
 * WIA mode the flag is set right after ScannerUnFichier returns. Both helpers are created lazily,
 * and the TWAIN one is dropped after source selection or configuration so the next access rebuilds
 * it.
 */
using System;
using System.Windows.Forms;
using System.IO;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Framework.Commun.Outils;


namespace VALVIDEX.Numerisation.ModuleDeScan
{
    public partial class Numeriser : Framework.Win.Composants.VALVIDEXForm
    {

        private string _fichier;
        private string Fichier
        {
            get { return _fichier; }
            set { _fichier = value; }
        }

        private ParametrerScanner _scan;
        /// <summary>
        /// Each new instance subscribes OnTransfertOk, so after _scan is reset to null the next
        /// access returns a fresh helper with the handler already attached.
        /// </summary>
        private ParametrerScanner Scan
        {
            get
            {
                if (_scan == null)
                {
                    _scan = new ParametrerScanner();
                    _scan.OnImageDisponible += new ParametrerScanner.ImageDisponibleEventHandler(OnTransfertOk);
                }
                return _scan;
            }
        }

        private bool _estTransfertOk;
        private bool TransfertOk
        {
            get { return _estTransfertOk; }
        }

        /// <summary>
        /// True when the registry value WIA is 0 or missing (default 0). Every handler branches on
        /// it.
        /// </summary>
        bool ModeTwain;

        private GestionWIA _scanWIA;
        private GestionWIA ScanWIA
        {
            get
            {
                if (_scanWIA == null)
                {
                    _scanWIA = new GestionWIA();
                }
                return _scanWIA;
            }
        }

        public static bool Afficher(string pnomFichier)
        {
            bool bRetour = false;
            try
            {
                if (Global.Services.ServiceGlobal.EstVersionDemonstration)
                {
                    MessageOutil.VALVIDEXInformation("Cette fonctionnalité est disponible dans la version définitive.");
                    // In demonstration mode the method returns false without opening the form.
                    return bRetour;
                }

                using (Numeriser frm = new Numeriser(pnomFichier))
                {
                    frm.ShowDialog();
                    // Read before the using block disposes the form; it stays false if the dialog
                    // closed without a completed transfer.
                    bRetour = frm._estTransfertOk;
                }
            }
            catch (Exception exp)
            {
                AfficheException.Afficher(exp);
            }
            return bRetour;
        }

        private Numeriser(string pNomFichier)
        {
            InitializeComponent();
            this.ModeTwain = (RegistreOutil.GetInt(@"HKEY_CURRENT_USER\SOFTWARE\VALVIDEX\SCANNER", "WIA", 0) == 0);
            this._estTransfertOk = false;
            this.Fichier = pNomFichier;
            if (string.IsNullOrEmpty(this.Fichier))
            {
                // With no target name given, a temporary .tif path is built in the system temp
                // directory.
                this.Fichier = FichiersOutils.GetTempFileName(System.IO.Path.GetTempPath(), "eictmp", "tif");
            }

            if (this.ModeTwain)
            {
                this.lblNomScanner.Text = Scan.NomScanner();
                this.chkRectoVerso.Checked = Scan.EstRectoVerso;
                this.pnlWIA.Visible = false;
                this.ActiverBouton();
            }
            else
            {
                this.lblNomScanner.Text = this.ScanWIA.RecupererScannerDefaut(); 
                this.chkRectoVerso.Visible = false;
                this.pnlWIA.Visible = true;
                // WIA mode hides the configuration button and moves the selection button into its
                // place.
                this.btnSelectionScanner.Left = this.btnConfigurer.Left;              
                this.btnConfigurer.Visible = false;
            }
        }
       
        private void btnSelectionScanner_Click(object sender, EventArgs e)
        {
            if (this.ModeTwain)
            {
                Scan.SelectionnerSource();
                this.lblNomScanner.Text = Scan.NomScanner();
                this.chkRectoVerso.Checked = Scan.EstRectoVerso;
                // Disposes and drops the helper so the next Scan access builds a new one for the
                // newly chosen source.
                Scan.Dispose();
                _scan = null;
                ActiverBouton();
            }
            else
            {
                this.lblNomScanner.Text = this.ScanWIA.SelectionnerSource(); 
            }
        }

        private void btnNumeriser_Click(object sender, EventArgs e)
        {
            if (this.ModeTwain)
            {                
                Scan.EstRectoVerso = this.chkRectoVerso.Checked;
                Scan.AcquisitionSelonParametrage(this.Fichier);
            }
            else
            {
                this.ScanWIA.ScannerUnFichier(Fichier,this.rdbMultiPage.Checked );
                // Marked successful as soon as ScannerUnFichier returns without throwing.
                _estTransfertOk = true;
                this.Close();
            }
        }

        private void btnFermer_Click(object sender, EventArgs e)
        {
            if (this.ModeTwain)
                Scan.EstRectoVerso = this.chkRectoVerso.Checked;
            this.Close();
        }
               
        private void btnConfigurer_Click(object sender, EventArgs e)
        {
            // Only reachable in TWAIN mode, since the button is hidden in WIA mode.
            Scan.EstRectoVerso = this.chkRectoVerso.Checked;
            Scan.ShowDialog();
            this.chkRectoVerso.Checked = Scan.EstRectoVerso;
            // The next Scan access creates a new instance.
            _scan = null;
        }

        void OnTransfertOk(object sender, FichierScanEventArgs e)
        {  
            this._estTransfertOk = true;
            this.Close();            
        }

        private void ActiverBouton()
        {
            // Scanning and configuration are enabled only while a scanner name is shown.
            this.btnConfigurer.Enabled = !string.IsNullOrEmpty(this.lblNomScanner.Text);
            this.btnNumeriser.Enabled = this.btnConfigurer.Enabled;
        }

        private void rdbTypeScannerPlat_CheckedChanged(object sender, EventArgs e)
        {
            // Both type radios share this handler. Page-mode options are usable only with the
            // feeder, and going back to flatbed forces mono-page.
            this.rdbMonoPage.Enabled = this.rdbMultiPage.Enabled = this.rdbTypeScannerChargeur.Checked ;
            if (!this.rdbMonoPage.Enabled)
            {
                this.rdbMonoPage.Checked = true;
            }
        } 
    }
}
