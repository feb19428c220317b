/*
 * Shows a dialog for per-scanner acquisition settings and drives a TWAIN source to scan pages into
 * TIFF files. The settings are brightness, contrast, threshold, paper size, duplex, and the choice
 * between the scanner's own interface and custom values. Construction opens the source manager
 * with the form's window handle, loads the default source into _srcds, then loads saved settings
 * from ScannerSettings, matching the entry by the source's product name. An Acquisition call opens
 * and enables the source. WndProc then offers each window message to the source, and on
 * transfer-ready pulls each pending page as a DIB, converts it through GDI+, writes TIFF files and
 * raises OnImageDisponible. _appid, _srcds and _evtmsg are shared by all TWAIN calls, so a source
 * is opened only after InitScanner, and FermerSource closes it before Finish closes the manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Framework.Images;
using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Composants;

namespace VALVIDEX.Numerisation.ModuleDeScan
{
    /// <summary>
    /// The form is both the settings dialog and the window whose handle is given to the source
    /// manager, so its message loop must run for transfer events to be seen.
    /// </summary>
    public class ParametrerScanner : VALVIDEX.Framework.Win.Composants.VALVIDEXForm, IParamScan, IDisposable
    {
        #region Déclaration des variables

        #region Variables privées
        /// <summary>
        /// Holds settings for each scanner seen. _paramScannerActuel is one entry of this same list
        /// object, so edits to it are written out when btnFermer_Click saves the list.
        /// </summary>
        private List<ParamametrageScanner> _listParamScanner;
        private ParamametrageScanner _paramScannerActuel;
        private const short _paysFrance = 5;
        private const short _languageFrance = 5;

        private string _nomFichier;
        private string _repTravail;

        /// <summary>
        /// Window handle registered with the source manager. It is set only once a default source
        /// was found, and is used as the parent of the source's UI and when closing the manager.
        /// </summary>
        private IntPtr _hwnd;
        /// <summary>
        /// _appid identifies this application in every TWAIN call; the manager fills its Id on
        /// OpenDSM, and Finish zeroes it, which SelectionnerSource reads as "manager not open".
        /// </summary>
        private TwIdentity _appid;
        /// <summary>
        /// _srcds receives the source identity from DSMident; while its Id is zero, FermerSource,
        /// MessageScanner and TransfererImages do nothing.
        /// </summary>
        private TwIdentity _srcds;
        /// <summary>
        /// _evtmsg carries a pointer to an unmanaged copy of _winmsg for each DAT_EVENT call; the
        /// buffer is allocated once in InitTwain and freed in Dispose.
        /// </summary>
        private TwEvent _evtmsg;
        private WINMSG _winmsg;

        /// <summary>
        /// Maps each ISupportedSizes_Valeur numeric value to its name; once bound to cboFormat,
        /// SelectedValue is the int later sent as the paper-size capability.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, string> _listeParamPage;

        private System.ComponentModel.IContainer components;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXGroupBox grbParam;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel lblFormat;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXComboBox cboFormat;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXGroupBox grbContraste;
        private System.Windows.Forms.NumericUpDown nudContraste;
        private System.Windows.Forms.TrackBar tkbContraste;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXGroupBox grbLuminosite;
        private System.Windows.Forms.NumericUpDown nudLuminosite;
        private System.Windows.Forms.TrackBar tkbLuminosite;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbLogiciel;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbPerso;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnFermer;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnAnnuler;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox chkRectoVerso;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXGroupBox grbDemiTeinte;
        private System.Windows.Forms.NumericUpDown nudDemiTeinte;
        private System.Windows.Forms.TrackBar tkbDemiTeinte;

        /// <summary>
        /// Mirrors the Win32 DIB header found at the start of the memory a native transfer returns;
        /// GetPixelInfo reads it to locate the pixel bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 2)]
        private class BITMAPINFOHEADER
        {
            internal int biSize;
            internal int biWidth;
            internal int biHeight;
            internal short biPlanes;
            internal short biBitCount;
            internal int biCompression;
            internal int biSizeImage;
            internal int biXPelsPerMeter;
            internal int biYPelsPerMeter;
            internal int biClrUsed;
            internal int biClrImportant;
        }
        #endregion

        #region Variables privées
        // Variables-membres
        private List<string> _listeImage;
        /// <summary>
        /// When true, WndProc hands out each scanned page as its own TIFF file; when false it joins
        /// them all into NomFichier.
        /// </summary>
        private bool _aPlusieursDocsMonoPage = false;

        // Variable d'évènement
        public delegate void ImageDisponibleEventHandler(object sender, FichierScanEventArgs e);
        /// <summary>
        /// Raised from WndProc after a transfer, carrying the list of produced file paths.
        /// </summary>
        public event ImageDisponibleEventHandler OnImageDisponible;

        // Variable de résolution
        private int _XResolution;
        /// <summary>
        /// Set from the source's image info for each transferred page and stamped onto the saved
        /// bitmaps before they are written.
        /// </summary>
        private int _YResolution;
        #endregion

        #region Enumération
        /// <summary>
        /// Selects which capability RecupererValeurParDefaut queries; Inconnu makes it return false
        /// without calling the source.
        /// </summary>
        public enum TypeReglageValeur
        {
            Inconnu = -1,
            ReglageLuminosite = 0,
            ReglageContraste = 1,
            ReglageDemiTeinte = 2,
            ReglageRectoVerso = 3,
            ReglageModePage = 4
        }

        // Commande Twain
        private enum TwainCommandValeur
        {
            /// <summary>
            /// Not means the message is not a source event and normal window processing is all it
            /// needs; Null means the source took the message but gave no command to act on.
            /// </summary>
            Not = -1,
            Null = 0,
            TransferReady = 1,
            CloseRequest = 2,
            CloseOk = 3,
            DeviceEvent = 4
        }
        #endregion

        #endregion
     
        #region Déclaration des méthodes
        /// <summary>
        /// Each import below binds the source manager's entry to a different signature, so each
        /// DG/DAT/MSG triplet can marshal its own data argument type.
        /// </summary>
        [DllImport("twain_32.dll", EntryPoint = "#1")]
        private static extern TwRC DSMparent(
            [In, Out]
			TwIdentity origin, // original blocker
			IntPtr zeroptr, // DAT_NULL - not used

            TwDG dg, // DataGroup - DG_CONTROL
            TwDAT dat, // DataArgumentType - DAT_PARENT
            TwMSG msg, // Message - e.g. MSG_OPENDSM
            ref IntPtr refptr); // reference to the window handle;

        [DllImport("twain_32.dll", EntryPoint = "#1")]
        private static extern TwRC DSMident(
            [In, Out]
			TwIdentity origin,  // original blocker

 			IntPtr zeroptr, // DAT_NULL, not used

 			TwDG dg, // DataGroup - DG_CONTROL

 			TwDAT dat, // DataArgumentType - DAT_IDENTITY

 			TwMSG msg, // Message - MSG_OPENDS

			[In, Out]
			TwIdentity idds); //ptr to caller's memory containing

		// selected source identity
		[DllImport("twain_32.dll", EntryPoint = "#1")]
        private static extern TwRC DSMstatus(
			[In, Out]
			TwIdentity origin, // who wants to know about the error state

 			IntPtr zeroptr, // DAT_NULL, not used

 			TwDG dg, // Data Group - DG_CONTROL

 			TwDAT dat, // Data Arguement Type - DAT_STATUS

 			TwMSG msg, // Message, e.g. MSG_GET

			[In, Out]
			TwStatus dsmstat); // pointer to the status holder

        [DllImport("twain_32.dll", EntryPoint = "#1")]
        private static extern TwRC DSuserif(
			[In, Out]
			TwIdentity origin, // blocker

			[In, Out]
			TwIdentity dest, // datasource

 			TwDG dg, // DataGroup - DG_CONTROL

 			TwDAT dat, // DataArgumentType - DAT_USERINTERFACE

 			TwMSG msg, // Message - e.g. MSG_ENABLEDS

			TwUserInterface guif); // pointer to TwUserInterface

        [DllImport("twain_32.dll", EntryPoint = "#1")]
        private static extern TwRC DSevent(
			[In, Out]
			TwIdentity origin, // blocker

			[In, Out]
			TwIdentity dest, // datasource

 			TwDG dg, // DataGroup - DG_CONTROL

 			TwDAT dat, // DataArgumentType - DAT_EVENT

 			TwMSG msg, // Message - e.g. MSG_PROCESSEVENT

			ref TwEvent evt); // pointer to TwEvent struct

        [DllImport("twain_32.dll", EntryPoint = "#1")]
        private static extern TwRC DSstatus(
			[In, Out]
			TwIdentity origin, // who wants to know about the error state

			[In]
			TwIdentity dest, // datasource, if enabled, or zero

 			TwDG dg, // Data Group - DG_CONTROL

 			TwDAT dat, // Data Arguement Type - DAT_STATUS

 			TwMSG msg, // Message, e.g. MSG_GET

			[In, Out]
			TwStatus dsmstat); // pointer to the status holder

        [DllImport("twain_32.dll", EntryPoint = "DSM_Entry")]
        private static extern TwRC DScap(
			[In, Out]
			TwIdentity origin,

			[In]
			TwIdentity dest, // datasource

 			TwDG dg, // DataGroup - DG_CONTROL

 			TwDAT dat, // DataArgumentType - DAT_USERINTERFACE

 			TwMSG msg, // Message - e.g. MSG_SET

			[In, Out]
			TwCapability capa); // pointer to TwCapability

        [DllImport("twain_32.dll", EntryPoint = "#1")]
        private static extern TwRC DSiinf(
			[In, Out]
			TwIdentity origin, // who wants to know about the error state

			[In]
			TwIdentity dest, // datasource, if enabled, or zero

 			TwDG dg, // Data Group - DG_IMAGE

 			TwDAT dat, // Data Arguement Type - MSG_INFO

 			TwMSG msg, // Message, e.g. MSG_GET

			[In, Out]
			TwImageInfo imginf); // pointer to the saved image information

        /// <summary>
        /// On a native transfer the source writes a global memory handle holding a DIB into
        /// hbitmap; the application then owns that handle and must free it.
        /// </summary>
        [DllImport("twain_32.dll", EntryPoint = "#1")]
        private static extern TwRC DSixfer(
			[In, Out]
			TwIdentity origin, // blocker

			[In]
			TwIdentity dest, // datasource

 			TwDG dg, // DataGroup - DG_IMAGE

 			TwDAT dat, // DataArgumentType - DAT_IMAGEXFER

 			TwMSG msg, // Message - MSG_XFERREADY

			ref IntPtr hbitmap); // The handle of the bitmap

        /// <summary>
        /// After MSG_ENDXFER, pxfr.Count holds the number of images still waiting; TransfererImages
        /// keeps looping until it reaches zero.
        /// </summary>
        [DllImport("twain_32.dll", EntryPoint = "#1")]
        private static extern TwRC DSpxfer(
			[In, Out]
			TwIdentity origin, // blocker

			[In]
			TwIdentity dest, // datasource

 			TwDG dg, // DataGroup - DG_CONTROL

 			TwDAT dat, // DataArgumentType - DAT_PENDINGXFERS

 			TwMSG msg, // Message - MSG_ENDXFER

			[In, Out]
			TwPendingXfers pxfr); // Number of images left to transfer


        #region methodes

        /// <summary>
        /// API permettant de lire la position du curseur lors du dernier message lu
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true)] 
        private static extern int GetMessagePos();

        /// <summary>
        /// API permettant de lire l'heure du message courant
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true)] 
        private static extern int GetMessageTime();

        [DllImport("gdi32.dll", ExactSpelling = true)] 
        private static extern int GetDeviceCaps(IntPtr hDC, int nIndex);

        //the device driver name 
        //the printer name 
        //the port name 
        //(optional) initialization data for the printer 
        //return handle to device context 
        [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr CreateDC(string szdriver, string szdevice,string szoutput, IntPtr devmode );

        [DllImport("gdi32.dll", ExactSpelling = true)]
        private static extern bool DeleteDC(IntPtr hdc);

		#region Twain Alloc

		/// <summary>
		/// These functions lock, unlock and free the DIB handle that a native transfer returns.
		/// </summary>
		[DllImport("kernel32.dll", ExactSpelling=true)]
		internal static extern IntPtr GlobalAlloc(int flags, int size);

		[DllImport("kernel32.dll", ExactSpelling=true)]
		internal static extern IntPtr GlobalLock(IntPtr handle);

		[DllImport("kernel32.dll", ExactSpelling=true)]
		internal static extern bool GlobalUnlock(IntPtr handle);

		[DllImport("kernel32.dll", ExactSpelling=true)]
		internal static extern IntPtr GlobalFree(IntPtr handle);

		/// <summary>
		/// Builds a native GDI+ image from a DIB header pointer and a pixel pointer;
		/// TransfererImages then wraps the result as a Bitmap through reflection.
		/// </summary>
		[DllImport("gdiplus.dll", ExactSpelling=true)]
		internal static extern int GdipCreateBitmapFromGdiDib(IntPtr bminfo, IntPtr pixdat, ref IntPtr image);

		[DllImport("gdiplus.dll", ExactSpelling=true)]
		internal static extern int GdipDisposeImage(IntPtr image);
        #endregion
        #endregion
        #endregion

        #region Propriétés
        /// <summary>
        /// Result of InitScanner at construction; when false, no saved settings are loaded and the
        /// controls keep their designer defaults.
        /// </summary>
        public bool ScannerEstInitialiser { get; set; }
        /// <summary>
        /// Reads and writes the current scanner's duplex flag and keeps the check box in step; both
        /// directions need _paramScannerActuel, which exists only once settings were loaded.
        /// </summary>
        public bool EstRectoVerso
        {
            get
            {
                return _paramScannerActuel.RectoVerso;
            }

            set
            {
                _paramScannerActuel.RectoVerso = value;
                this.chkRectoVerso.Checked = _paramScannerActuel.RectoVerso;
            }
        }

        public bool PlusieurDocsMonoPage
        {
            get
            {
                return _aPlusieursDocsMonoPage;
            }
            set
            {
                _aPlusieursDocsMonoPage = value;
            }
        }

        public string NomFichier
        {
            get
            {
                return _nomFichier;
            }
            set
            {
                _nomFichier = value;
            }
        }


        /// <summary>
        /// Set by each InitScanner call that does not throw: true only when the manager opened and
        /// a default source was obtained; RecupererValeurParDefaut queries nothing while it is
        /// false.
        /// </summary>
        public bool IntialisationOK { get; set; }

        #endregion

        #region Constructeurs
        /// <summary>
        /// pRepTravail is the folder for temporary TIFF pages. Failures are logged and swallowed,
        /// so a caller still gets a form when TWAIN could not start and should check
        /// ScannerEstInitialiser.
        /// </summary>
        public ParametrerScanner(string pRepTravail)
        {
            try
            {
                InitTwain(pRepTravail);
                InitialiserParametrerScanner();
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ParametrerScanner(pRepTravail)", new object[] { pRepTravail });
            }
        }

        /// <summary>
        /// Uses the system temp folder as the working folder.
        /// </summary>
        public ParametrerScanner()
        {
            try
            {
                InitTwain();
                InitialiserParametrerScanner();
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ParametrerScanner.ParametrerScanner()");
            }

        }

        /// <summary>
        /// Order matters here. Reading this.Handle creates the window handle InitScanner registers.
        /// The source must be known before settings load, because entries are matched by its
        /// product name. InitializeComponent must also run first, since loading fills the controls.
        /// </summary>
        private void InitialiserParametrerScanner()
        {
            ScannerEstInitialiser = InitScanner(this.Handle);
            Loggers.Default.Info("ScannerEstInitialiser DEBUT: {0}", ScannerEstInitialiser);
            InitializeComponent();
            if (ScannerEstInitialiser)
            {
                RecupererParametrageScanner();
            }
            Loggers.Default.Info("ScannerEstInitialiser FIN: {0}", ScannerEstInitialiser);
        }

        /// <summary>
        /// Ajoute une instance de paramétrage du scanner avec les valeurs par défaut
        /// </summary>
        private void AjouterParamScannerActuel()
        {
            // Each default is asked from the source and kept only when it fits the matching track
            // bar's range; otherwise a fixed fallback is used. The contrast query opens the source
            // and the threshold query closes it. Example: a contrast default of 1200 lies outside
            // -1000..1000 and becomes 0.
            int lnuValeur = 0;
            _paramScannerActuel = new ParamametrageScanner();
            _paramScannerActuel.NomScanner = NomScanner();
            _paramScannerActuel.FormatPapier = 0;

            if (RecupererValeurParDefaut(TypeReglageValeur.ReglageContraste, true, false, out lnuValeur) && lnuValeur >= this.tkbContraste.Minimum && lnuValeur <= this.tkbContraste.Maximum)
            {
                _paramScannerActuel.Contraste = lnuValeur;
            }
            else
            {
                _paramScannerActuel.Contraste = 0;
            }
            if (RecupererValeurParDefaut(TypeReglageValeur.ReglageLuminosite, false, false, out lnuValeur) && lnuValeur >= this.tkbLuminosite.Minimum && lnuValeur <= this.tkbLuminosite.Maximum)
            {
                _paramScannerActuel.Luminosite = lnuValeur;
            }
            else
            {
                _paramScannerActuel.Luminosite = 0;
            }

            if (RecupererValeurParDefaut(TypeReglageValeur.ReglageDemiTeinte, false, true, out lnuValeur) && lnuValeur >= this.tkbDemiTeinte.Minimum && lnuValeur <= this.tkbDemiTeinte.Maximum)
            {
                _paramScannerActuel.DemiTeinte = lnuValeur;
            }
            else
            {
                _paramScannerActuel.DemiTeinte = 75;
            }
            // A paper-size default is kept only when it lies between 0 and 15; any other value
            // falls back to 0.
            if (RecupererValeurParDefaut(TypeReglageValeur.ReglageModePage, false, true, out lnuValeur) && lnuValeur >= 0 && lnuValeur <= 15)
            {
                _paramScannerActuel.FormatPapier = lnuValeur;
            }
            else
            {
                _paramScannerActuel.FormatPapier = 0;
            }
            // New entries start in custom mode with single-sided scanning. The entry is added to
            // the shared list so it is saved with the others on OK.
            _paramScannerActuel.InterfaceLogiciel = false;
            _paramScannerActuel.RectoVerso = false;
            _listParamScanner.Add(_paramScannerActuel);
        }

        #endregion

        #region Destructeur
        ~ParametrerScanner()
        {
        }
        #endregion

        #region Evènements
        /// <summary>
        /// Copies the controls into the current entry and saves the whole list; the button's
        /// DialogResult then closes the dialog. The int cast of SelectedValue relies on cboFormat
        /// having been bound in RecupererParametrageScanner.
        /// </summary>
        private void btnFermer_Click(object sender, EventArgs e)
        {
            _paramScannerActuel.Luminosite = this.tkbLuminosite.Value;
            _paramScannerActuel.Contraste = this.tkbContraste.Value;
            _paramScannerActuel.DemiTeinte = this.tkbDemiTeinte.Value;
            _paramScannerActuel.InterfaceLogiciel = this.rdbLogiciel.Checked;
            _paramScannerActuel.FormatPapier = (int)cboFormat.SelectedValue;

            _paramScannerActuel.RectoVerso = this.chkRectoVerso.Checked;
            ScannerSettings.Default.ListParametrageScanner = _listParamScanner;
            ScannerSettings.Default.Save();
        }

        /// <summary>
        /// Shared by all three track bars: whichever one moves, all three numeric boxes are
        /// refreshed. Setting a box raises nudLuminosite_ValueChanged, which writes the same values
        /// back. These controls raise no change event for an unchanged value, so the exchange stops
        /// there.
        /// </summary>
        private void tkbLuminosite_ValueChanged(object sender, EventArgs e)
        {
            this.nudLuminosite.Value = this.tkbLuminosite.Value;
            this.nudContraste.Value = this.tkbContraste.Value;
            this.nudDemiTeinte.Value = this.tkbDemiTeinte.Value;
        }

        /// <summary>
        /// Reverse direction of the same sync. Each box has the same range as its track bar, so the
        /// int casts always give an acceptable value.
        /// </summary>
        private void nudLuminosite_ValueChanged(object sender, EventArgs e)
        {
            this.tkbLuminosite.Value = (int)this.nudLuminosite.Value;
            this.tkbContraste.Value = (int)this.nudContraste.Value;
            this.tkbDemiTeinte.Value = (int)this.nudDemiTeinte.Value;
        }

        /// <summary>
        /// Handles both radio buttons: the custom settings group is editable only while custom mode
        /// is selected.
        /// </summary>
        private void rdbPerso_CheckedChanged(object sender, EventArgs e)
        {
            this.grbParam.Enabled = this.rdbPerso.Checked;
        }
        #endregion

        #region Méthodes
        void IDisposable.Dispose()
        {
            // This runs when the form is disposed through an IDisposable-typed reference. It goes
            // through the form's own dispose, which frees the event buffer allocated in InitTwain.
            this.Dispose();
        }

        /// <summary>
        /// Predicate for List.Find: an entry matches when its scanner name equals the current
        /// source's product name.
        /// </summary>
        private bool ChercherScanner(ParamametrageScanner pParamScan)
        {
            return pParamScan.NomScanner == NomScanner();
        }
        #region Méthodes privées
        /// <summary>
        /// Récupère le paramétrage du scanner. Initialise la liste des paramètres avec les valeurs par défaut s'il n'y a pas de valeurs enregistrées
        /// </summary>
        private void RecupererParametrageScanner()
        {

            try
            {
                // Loads the saved list; when nothing was saved, a new list gets one default entry
                // for the current source.
                _listParamScanner = ScannerSettings.Default.ListParametrageScanner;
                if (_listParamScanner == null)
                {
                    _listParamScanner = new List<ParamametrageScanner>();
                    AjouterParamScannerActuel();
                }
                // The combo is bound only once per form. Because the dictionary is keyed by enum
                // value, SelectedValue maps straight to the capability value.
                if (_listeParamPage == null)
                {
                    _listeParamPage = new Dictionary<int, string>();
                    foreach (ISupportedSizes_Valeur lEnum in Enum.GetValues(typeof(ISupportedSizes_Valeur)))
                    {
                        _listeParamPage.Add((int)lEnum, lEnum.ToString());
                    }
                    this.cboFormat.DisplayMember = "Value";
                    this.cboFormat.ValueMember = "Key";
                    cboFormat.DataSource = new BindingSource(_listeParamPage, null);
                }

                // Finds this source's entry, or builds defaults when the source is new to the
                // list. When the list was just created above, its single entry already matches, so
                // Find returns it instead of adding a second.
                _paramScannerActuel = _listParamScanner.Find(ChercherScanner);
                if (_paramScannerActuel == null)
                {
                    AjouterParamScannerActuel();
                }
                // Setting a track bar raises its ValueChanged, which also updates the numeric
                // boxes. A saved value outside a bar's range throws; the catch below logs it, and
                // the controls after it stay unset.
                this.tkbLuminosite.Value = _paramScannerActuel.Luminosite;
                this.tkbContraste.Value = _paramScannerActuel.Contraste;
                this.tkbDemiTeinte.Value = _paramScannerActuel.DemiTeinte;
                // The saved paper size is applied only when it is below the number of combo items;
                // otherwise the combo keeps its current selection.
                if (_paramScannerActuel.FormatPapier < this.cboFormat.Items.Count)
                {
                    this.cboFormat.SelectedValue = _paramScannerActuel.FormatPapier;
                }
                // Checking one radio button unchecks the other and raises rdbPerso_CheckedChanged,
                // which enables or disables the custom group.
                if (_paramScannerActuel.InterfaceLogiciel)
                {
                    this.rdbLogiciel.Checked = true;
                }
                else
                {
                    this.rdbPerso.Checked = true;
                }
                this.chkRectoVerso.Checked = _paramScannerActuel.RectoVerso;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error("ParametrerScanner.RecupererParametrageScanner()", ex);
            }
        } 
        #endregion
        
        /// <summary>
        /// On an explicit dispose, the designer components are disposed and Finish closes the
        /// source and the manager. The unmanaged event buffer is freed on both the explicit and
        /// finalizer paths, and then zeroed so a second call skips it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                Finish();
            }
            if (this._evtmsg.EventPtr != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(this._evtmsg.EventPtr);
                this._evtmsg.EventPtr = IntPtr.Zero;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The ranges set here (brightness and contrast -1000..1000, threshold
        /// 0..255) are the bounds AjouterParamScannerActuel checks the source defaults against.
        /// </summary>
        private void InitializeComponent()
        {
            this.grbParam = new VALVIDEX.Framework.Win.Composants.VALVIDEXGroupBox();
            this.grbDemiTeinte = new VALVIDEX.Framework.Win.Composants.VALVIDEXGroupBox();
            this.nudDemiTeinte = new System.Windows.Forms.NumericUpDown();
            this.tkbDemiTeinte = new System.Windows.Forms.TrackBar();
            this.chkRectoVerso = new VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox();
            this.lblFormat = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.cboFormat = new VALVIDEX.Framework.Win.Composants.VALVIDEXComboBox();
            this.grbContraste = new VALVIDEX.Framework.Win.Composants.VALVIDEXGroupBox();
            this.nudContraste = new System.Windows.Forms.NumericUpDown();
            this.tkbContraste = new System.Windows.Forms.TrackBar();
            this.grbLuminosite = new VALVIDEX.Framework.Win.Composants.VALVIDEXGroupBox();
            this.nudLuminosite = new System.Windows.Forms.NumericUpDown();
            this.tkbLuminosite = new System.Windows.Forms.TrackBar();
            this.rdbLogiciel = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.rdbPerso = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.btnFermer = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnAnnuler = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.grbParam.SuspendLayout();
            this.grbDemiTeinte.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDemiTeinte)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tkbDemiTeinte)).BeginInit();
            this.grbContraste.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudContraste)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tkbContraste)).BeginInit();
            this.grbLuminosite.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLuminosite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tkbLuminosite)).BeginInit();
            this.SuspendLayout();
            // 
            // grbParam
            // 
            this.grbParam.Controls.Add(this.grbDemiTeinte);
            this.grbParam.Controls.Add(this.chkRectoVerso);
            this.grbParam.Controls.Add(this.lblFormat);
            this.grbParam.Controls.Add(this.cboFormat);
            this.grbParam.Controls.Add(this.grbContraste);
            this.grbParam.Controls.Add(this.grbLuminosite);
            this.grbParam.Enabled = false;
            this.grbParam.Location = new System.Drawing.Point(48, 55);
            this.grbParam.Name = "grbParam";
            this.grbParam.Size = new System.Drawing.Size(266, 312);
            this.grbParam.TabIndex = 2;
            this.grbParam.TabStop = false;
            // 
            // grbDemiTeinte
            // 
            this.grbDemiTeinte.Controls.Add(this.nudDemiTeinte);
            this.grbDemiTeinte.Controls.Add(this.tkbDemiTeinte);
            this.grbDemiTeinte.Location = new System.Drawing.Point(27, 166);
            this.grbDemiTeinte.Name = "grbDemiTeinte";
            this.grbDemiTeinte.Size = new System.Drawing.Size(209, 67);
            this.grbDemiTeinte.TabIndex = 18;
            this.grbDemiTeinte.TabStop = false;
            this.grbDemiTeinte.Text = "Demi-teinte";
            // 
            // nudDemiTeinte
            // 
            this.nudDemiTeinte.Location = new System.Drawing.Point(151, 26);
            this.nudDemiTeinte.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudDemiTeinte.Name = "nudDemiTeinte";
            this.nudDemiTeinte.Size = new System.Drawing.Size(52, 20);
            this.nudDemiTeinte.TabIndex = 1;
            this.nudDemiTeinte.ValueChanged += new System.EventHandler(this.nudLuminosite_ValueChanged);
            // 
            // tkbDemiTeinte
            // 
            this.tkbDemiTeinte.Location = new System.Drawing.Point(18, 16);
            this.tkbDemiTeinte.Maximum = 255;
            this.tkbDemiTeinte.Name = "tkbDemiTeinte";
            this.tkbDemiTeinte.Size = new System.Drawing.Size(128, 45);
            this.tkbDemiTeinte.TabIndex = 0;
            this.tkbDemiTeinte.TickFrequency = 25;
            this.tkbDemiTeinte.ValueChanged += new System.EventHandler(this.tkbLuminosite_ValueChanged);
            // 
            // chkRectoVerso
            // 
            this.chkRectoVerso.AutoSize = true;
            this.chkRectoVerso.Location = new System.Drawing.Point(26, 243);
            this.chkRectoVerso.Name = "chkRectoVerso";
            this.chkRectoVerso.Size = new System.Drawing.Size(85, 17);
            this.chkRectoVerso.TabIndex = 17;
            this.chkRectoVerso.Text = "Recto-Verso";
            this.chkRectoVerso.UseVisualStyleBackColor = true;
            // 
            // lblFormat
            // 
            this.lblFormat.AutoSize = true;
            this.lblFormat.Location = new System.Drawing.Point(23, 281);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Size = new System.Drawing.Size(77, 13);
            this.lblFormat.TabIndex = 15;
            this.lblFormat.Text = "Format papier :";
            // 
            // cboFormat
            // 
            this.cboFormat.BackColor = System.Drawing.SystemColors.Window;
            this.cboFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFormat.FormattingEnabled = true;
            this.cboFormat.Location = new System.Drawing.Point(111, 278);
            this.cboFormat.Name = "cboFormat";
            this.cboFormat.Size = new System.Drawing.Size(121, 21);
            this.cboFormat.TabIndex = 2;
            // 
            // grbContraste
            // 
            this.grbContraste.Controls.Add(this.nudContraste);
            this.grbContraste.Controls.Add(this.tkbContraste);
            this.grbContraste.Location = new System.Drawing.Point(26, 91);
            this.grbContraste.Name = "grbContraste";
            this.grbContraste.Size = new System.Drawing.Size(209, 67);
            this.grbContraste.TabIndex = 1;
            this.grbContraste.TabStop = false;
            this.grbContraste.Text = "Contraste";
            // 
            // nudContraste
            // 
            this.nudContraste.Location = new System.Drawing.Point(151, 26);
            this.nudContraste.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudContraste.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.nudContraste.Name = "nudContraste";
            this.nudContraste.Size = new System.Drawing.Size(52, 20);
            this.nudContraste.TabIndex = 1;
            this.nudContraste.ValueChanged += new System.EventHandler(this.nudLuminosite_ValueChanged);
            // 
            // tkbContraste
            // 
            this.tkbContraste.Location = new System.Drawing.Point(18, 16);
            this.tkbContraste.Maximum = 1000;
            this.tkbContraste.Minimum = -1000;
            this.tkbContraste.Name = "tkbContraste";
            this.tkbContraste.Size = new System.Drawing.Size(128, 45);
            this.tkbContraste.TabIndex = 0;
            this.tkbContraste.TickFrequency = 200;
            this.tkbContraste.ValueChanged += new System.EventHandler(this.tkbLuminosite_ValueChanged);
            // 
            // grbLuminosite
            // 
            this.grbLuminosite.Controls.Add(this.nudLuminosite);
            this.grbLuminosite.Controls.Add(this.tkbLuminosite);
            this.grbLuminosite.Location = new System.Drawing.Point(26, 16);
            this.grbLuminosite.Name = "grbLuminosite";
            this.grbLuminosite.Size = new System.Drawing.Size(209, 67);
            this.grbLuminosite.TabIndex = 0;
            this.grbLuminosite.TabStop = false;
            this.grbLuminosite.Text = "Luminosité";
            // 
            // nudLuminosite
            // 
            this.nudLuminosite.Location = new System.Drawing.Point(151, 28);
            this.nudLuminosite.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudLuminosite.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.nudLuminosite.Name = "nudLuminosite";
            this.nudLuminosite.Size = new System.Drawing.Size(52, 20);
            this.nudLuminosite.TabIndex = 1;
            this.nudLuminosite.ValueChanged += new System.EventHandler(this.nudLuminosite_ValueChanged);
            // 
            // tkbLuminosite
            // 
            this.tkbLuminosite.LargeChange = 100;
            this.tkbLuminosite.Location = new System.Drawing.Point(18, 16);
            this.tkbLuminosite.Maximum = 1000;
            this.tkbLuminosite.Minimum = -1000;
            this.tkbLuminosite.Name = "tkbLuminosite";
            this.tkbLuminosite.Size = new System.Drawing.Size(128, 45);
            this.tkbLuminosite.TabIndex = 0;
            this.tkbLuminosite.TickFrequency = 200;
            this.tkbLuminosite.ValueChanged += new System.EventHandler(this.tkbLuminosite_ValueChanged);
            // 
            // rdbLogiciel
            // 
            this.rdbLogiciel.AutoSize = true;
            this.rdbLogiciel.Checked = true;
            this.rdbLogiciel.Location = new System.Drawing.Point(12, 9);
            this.rdbLogiciel.Name = "rdbLogiciel";
            this.rdbLogiciel.Size = new System.Drawing.Size(108, 17);
            this.rdbLogiciel.TabIndex = 0;
            this.rdbLogiciel.TabStop = true;
            this.rdbLogiciel.Text = "Interface scanner";
            this.rdbLogiciel.UseVisualStyleBackColor = true;
            this.rdbLogiciel.CheckedChanged += new System.EventHandler(this.rdbPerso_CheckedChanged);
            // 
            // rdbPerso
            // 
            this.rdbPerso.AutoSize = true;
            this.rdbPerso.Location = new System.Drawing.Point(13, 32);
            this.rdbPerso.Name = "rdbPerso";
            this.rdbPerso.Size = new System.Drawing.Size(147, 17);
            this.rdbPerso.TabIndex = 1;
            this.rdbPerso.Text = "Paramétrage personnalisé";
            this.rdbPerso.UseVisualStyleBackColor = true;
            this.rdbPerso.CheckedChanged += new System.EventHandler(this.rdbPerso_CheckedChanged);
            // 
            // btnFermer
            // 
            this.btnFermer.Action = ImagesActions.TypeActionValeur.OK;
            this.btnFermer.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnFermer.ImageIndex = 3;
            this.btnFermer.Location = new System.Drawing.Point(160, 379);
            this.btnFermer.Name = "btnFermer";
            this.btnFermer.Size = new System.Drawing.Size(75, 23);
            this.btnFermer.TabIndex = 3;
            this.btnFermer.Text = "Ok";
            this.btnFermer.UseVisualStyleBackColor = true;
            this.btnFermer.Click += new System.EventHandler(this.btnFermer_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.Action = ImagesActions.TypeActionValeur.Annuler;
            this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnnuler.ImageIndex = 1;
            this.btnAnnuler.Location = new System.Drawing.Point(241, 379);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.btnAnnuler.TabIndex = 4;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.UseVisualStyleBackColor = true;
            // 
            // ParametrerScanner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(328, 414);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.btnFermer);
            this.Controls.Add(this.rdbPerso);
            this.Controls.Add(this.rdbLogiciel);
            this.Controls.Add(this.grbParam);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParametrerScanner";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Paramétrage";
            this.grbParam.ResumeLayout(false);
            this.grbParam.PerformLayout();
            this.grbDemiTeinte.ResumeLayout(false);
            this.grbDemiTeinte.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDemiTeinte)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tkbDemiTeinte)).EndInit();
            this.grbContraste.ResumeLayout(false);
            this.grbContraste.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudContraste)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tkbContraste)).EndInit();
            this.grbLuminosite.ResumeLayout(false);
            this.grbLuminosite.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLuminosite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tkbLuminosite)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Méthodes
        /// <summary>
        /// Récupère le nom du scanner courant
        /// </summary>
        public string NomScanner()
        {
            // This product name is the key under which settings are stored; it is meaningful only
            // after DSMident filled _srcds.
            return _srcds.ProductName;
        }
        #region Méthodes privées - Init twain

        /// <summary>
        /// Fills the application identity sent with every TWAIN call and allocates the buffer
        /// MessageScanner copies window messages into. It runs before the window handle is used,
        /// and any error is only logged.
        /// </summary>
        private void InitTwain(string pRepTravail)
        {
            try
            {
                _appid = new TwIdentity();
                _appid.Id = IntPtr.Zero;
                _appid.Version.MajorNum = 1;
                _appid.Version.MinorNum = 1;
                _appid.Version.Language = _languageFrance;
                _appid.Version.Country = _paysFrance;
                _appid.Version.Info = "1.1";
                _appid.ProtocolMajor = 1;
                _appid.ProtocolMinor = 9;
                // Declares that this application handles the image and control data groups.
                _appid.SupportedGroups = (int)(TwDG.Image | TwDG.Control);
                _appid.Manufacturer = "VALVIDEX";
                _appid.ProductFamily = "VALVIDEX";
                _appid.ProductName = "ScanVALVIDEX";

                _srcds = new TwIdentity();
                // A zero Id marks that no source has been obtained yet.
                _srcds.Id = IntPtr.Zero;

                // The buffer is sized for exactly one WINMSG.
                _evtmsg.EventPtr = Marshal.AllocHGlobal(Marshal.SizeOf(_winmsg));

                _listeImage = new List<string>();
                _repTravail = pRepTravail;
                PlusieurDocsMonoPage = false;


            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "InitTwain({0})", new object[] { pRepTravail });
            }
        }

        private void InitTwain()
        {
            InitTwain(Path.GetTempPath());
        }

        /// <summary>
        /// Initialisation du scanner couramment utilisé
        /// </summary>
        private bool InitScanner(IntPtr pHwndp)
        {
            // Closes any earlier session, opens the manager with pHwndp as parent, then asks for
            // the default source. If no default source is found the manager is closed again, so a
            // false result leaves nothing open. A missing twain_32.dll is reported as no scanner
            // installed, and IntialisationOK then keeps its earlier value.
            try
            {
                //En cas d'une autre connection ouverte, on la ferme
                Finish();
                TwRC rc = DSMparent(_appid, IntPtr.Zero, TwDG.Control, TwDAT.Parent, TwMSG.OpenDSM, ref pHwndp);
                if (rc == TwRC.Success)
                {
                    // On appelle le scanner actif
                    rc = DSMident(_appid, IntPtr.Zero, TwDG.Control, TwDAT.Identity, TwMSG.GetDefault, _srcds);
                    if (rc == TwRC.Success)
                    {
                        _hwnd = pHwndp;
                    }
                    else
                    {
                        DSMparent(_appid, IntPtr.Zero, TwDG.Control, TwDAT.Parent, TwMSG.CloseDSM, ref pHwndp);
                    }
                }
                IntialisationOK = (rc == TwRC.Success);
            }
            catch (DllNotFoundException dllEx)
            {
                Loggers.Default.Error("InitScanner(pHwndp)", dllEx);
                MessageOutil.VALVIDEXAttention("Aucun scanner n'est installé.");
            }
            catch (Exception ex)
            {
                Loggers.Default.Error("InitScanner(pHwndp)", ex);
            }
            return IntialisationOK;
        }
        #endregion
        
        #region Méthodes pubics
        /// <summary>
        /// Lets the user choose a source in the manager's selection dialog, reopening the manager
        /// first when Finish left _appid.Id at zero; the choice is written into _srcds.
        /// </summary>
        public void SelectionnerSource()
        {
            FermerSource();

            if (_appid.Id == IntPtr.Zero)
            {
                InitScanner(this.Handle);
                if (_appid.Id == IntPtr.Zero)
                {
                    return;
                }
            }

            DSMident(_appid, IntPtr.Zero, TwDG.Control, TwDAT.Identity, TwMSG.UserSelect, _srcds);
            //note: the '0' you want is MSG_USERSELECT, not MSG_GET only
        }

        /// <summary>
        /// Dispatches on the saved mode: either the source's own dialog, or the custom values
        /// applied through capability negotiation.
        /// </summary>
        public bool AcquisitionSelonParametrage(string pNomFichier)
        {
            if (_paramScannerActuel.InterfaceLogiciel)
            {
                return Acquisition(pNomFichier);
            }

            return Acquisition(false, _paramScannerActuel.Luminosite, _paramScannerActuel.Contraste, _paramScannerActuel.DemiTeinte,
                        _paramScannerActuel.FormatPapier, _paramScannerActuel.RectoVerso, pNomFichier);
        }

        /// <summary>
        /// Lance l'acquisition avec l'interface standard du logiciel
        /// </summary>
        public bool Acquisition(string pNomFichier)
        {
            // Opens the source, asks for an unlimited transfer count (-1) and enables it with its
            // own modal UI. A true result only means scanning has started; the images arrive later
            // through WndProc. Each failure after opening closes the source again.
            try
            {
                // Stored for WndProc, which writes the joined TIFF to this path when the transfer
                // arrives.
                NomFichier = pNomFichier;
                InitScanner(this.Handle);

                FermerSource();
                if (DSMident(_appid, IntPtr.Zero, TwDG.Control, TwDAT.Identity, TwMSG.OpenDS, _srcds) != TwRC.Success)
                {
                    return false;
                }
                TwCapability lTwCapa = new TwCapability(TwCap.XferCount, -1, TwType.Int16);
                if (DScap(_appid, _srcds, TwDG.Control, TwDAT.Capability, TwMSG.Set, lTwCapa) != TwRC.Success)
                {
                    FermerSource();
                    return false;
                }

                TwUserInterface UI = new TwUserInterface();
                UI.ShowUI = (short)1;
                UI.ModalUI = (short)1;
                UI.ParentHand = _hwnd;
                if (DSuserif(_appid, _srcds, TwDG.Control, TwDAT.UserInterface, TwMSG.EnableDS, UI) != TwRC.Success)
                {
                    FermerSource();
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "GestionTwain.Acquisition({0})", new object[] { pNomFichier });
                VALVIDEX.Framework.Win.Outils.AfficheException.Afficher(ex);
                return false;
            }
        }

        /// <summary>
        /// Lance l'acquisition avec les paramètres spécifiés
        /// </summary>
        /// <param name="pUtilisationParametreParDefaut">Si vrai le scanner est utilisé avec ses paramètres de démarage</param>
        /// <param name="pLuminosite">Luminosité</param>
        /// <param name="pContraste">Contraste</param>
        /// <param name="pDemiTeinte">Demi-teinte</param>
        /// <param name="pFormatPapier">Format du papier</param>
        /// <param name="pRectoVerso">Recto Verso</param>
        /// <param name="pNomFichier">Nom du fichier en sortie</param>
        public bool Acquisition(bool pUtilisationParametreParDefaut, int pLuminosite, int pContraste, int pDemiTeinte, int pFormatPapier, bool pRectoVerso, string pNomFichier)
        {
            // Same flow as the UI variant, but with ShowUI 0 so the source scans with the
            // capabilities set here. When pUtilisationParametreParDefaut is true, only the
            // transfer count is set.
            try
            {
                NomFichier = pNomFichier;
                InitScanner(this.Handle);
                
                FermerSource();
                TwRC lRc = DSMident(_appid, IntPtr.Zero, TwDG.Control, TwDAT.Identity, TwMSG.OpenDS, _srcds);

                if (lRc != TwRC.Success)
                {
                    MessageOutil.VALVIDEXAttention("Problème à l'ouverture de la connexion avec le scanner. Veuillez vérifier qu'il n'est pas en cours d'utilisation.");
                    return false;
                }
                SetScannerValue(lRc, TwCap.XferCount, TwType.Int16, -1, true);
                if (!pUtilisationParametreParDefaut)
                {
                    // Pixel type and both resolutions are mandatory: SetScannerValue shows an
                    // error and closes the source when one is refused. Each call replaces lRc, so
                    // the check below sees the last result only.
                    lRc = SetScannerValue(lRc, TwCap.IPixelType, TwType.Int16, 0, true);
                    lRc = SetScannerValue(lRc, TwCap.IXResolution, TwType.Fix32, ScannerSettings.Default.ResolutionScanner, true);
                    lRc = SetScannerValue(lRc, TwCap.IYResolution, TwType.Fix32, ScannerSettings.Default.ResolutionScanner, true);
                    if (lRc != TwRC.Success && lRc != TwRC.CheckStatus)
                    {
                        return false;
                    }
                    // Refusals of these optional values are ignored, except duplex. If duplex was
                    // asked for and the last call was refused, the user is warned and scanning
                    // continues.
                    lRc = SetScannerValue(lRc, TwCap.ICAP_THRESHOLD, TwType.Fix32, pDemiTeinte, false);
                    lRc = SetScannerValue(lRc, TwCap.IBrightness, TwType.Fix32, pLuminosite, false);
                    lRc = SetScannerValue(lRc, TwCap.IContrast, TwType.Fix32, pContraste, false);
                    lRc = SetScannerValue(lRc, TwCap.ISupportedSizes, TwType.Int16, pFormatPapier, false);
                    lRc = SetScannerValue(lRc, TwCap.CAP_DUPLEXENABLED, TwType.Bool, pRectoVerso ? 1 : 0, false);
                    if (lRc != TwRC.Success && pRectoVerso)
                    {
                        MessageOutil.VALVIDEXAttention("Le recto-verso n'est pas géré par ce scanner. Ce paramètre ne sera pas pris en compte.");
                        lRc = TwRC.Success;
                    }

                }

                // ShowUI 0 asks the source to scan without showing its own dialog.
                TwUserInterface UI = new TwUserInterface();
                UI.ShowUI = (short)0;
                UI.ModalUI = (short)1;
                UI.ParentHand = _hwnd;
                lRc = DSuserif(_appid, _srcds, TwDG.Control, TwDAT.UserInterface, TwMSG.EnableDS, UI);
                if (lRc != TwRC.Success)
                {
                    FermerSource();
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "GestionTwain.Acquisition({0}, {1}, {2}, {3}, {4})", new object[] { pUtilisationParametreParDefaut, pLuminosite, pContraste, pFormatPapier, pNomFichier });
                VALVIDEX.Framework.Win.Outils.AfficheException.Afficher(ex);
                return false; 
            }
        }

        /// <summary>
        /// Sets one capability with MSG_SET and returns the source's answer; the incoming pRc is
        /// overwritten. A mandatory capability that comes back as neither Success nor CheckStatus
        /// shows an error and closes the source.
        /// </summary>
        private TwRC SetScannerValue(TwRC pRc, TwCap pTwCapType, TwType pType, int pValeur, bool pObligatoire)
        {
            TwCapability lTwCapa;
            lTwCapa = new TwCapability(pTwCapType, pValeur, pType);
            pRc = DScap(_appid, _srcds, TwDG.Control, TwDAT.Capability, TwMSG.Set, lTwCapa);
            if (pRc != TwRC.Success && pRc != TwRC.CheckStatus && pObligatoire)
            {
                MessageOutil.VALVIDEXErreur("erreur de paramétrage : " + pTwCapType.ToString());
                FermerSource();
            }
            return pRc;
        }
        
        /// <summary>
        /// Récupère les valeurs de paramétrage par défaut du scanner
        /// </summary>
        public bool RecupererValeurParDefaut(TypeReglageValeur pTypeReglage, bool pOuvrirConnectionScanner, bool pFermerConnectionScanner, out int pValeur)
        {
            // Returns the source's default for one capability, optionally opening the source first
            // and closing it afterwards. While IntialisationOK is false nothing is asked and the
            // result is false with pValeur 0. pValeur is read back whatever the return code, so
            // callers check the result before using it.
            pValeur = 0;
            TwCapability lTwCapa;
            TwRC lRc = TwRC.Failure;
            try
            {
                if(IntialisationOK)
                {
                TwCap typeCap;
                TwType typeVal;
                switch (pTypeReglage)
                {
                    case TypeReglageValeur.Inconnu:
                        return false;

                    case TypeReglageValeur.ReglageLuminosite:
                        typeCap = TwCap.IBrightness;
                        typeVal = TwType.Fix32;
                        break;

                    case TypeReglageValeur.ReglageContraste:
                        typeCap = TwCap.IContrast;
                        typeVal = TwType.Fix32;
                        break;

                    case TypeReglageValeur.ReglageDemiTeinte:
                        typeCap = TwCap.ICAP_THRESHOLD;
                        typeVal = TwType.Fix32;
                        break;

                    case TypeReglageValeur.ReglageRectoVerso:
                        typeCap = TwCap.CAP_DUPLEXENABLED;
                        typeVal = TwType.Bool;
                        break;

                    case TypeReglageValeur.ReglageModePage:
                        typeCap = TwCap.ISupportedSizes;
                        typeVal = TwType.Int16;
                        break;

                    default:
                        return false;
                }
                if (pOuvrirConnectionScanner)
                {
                    InitScanner(this.Handle);
                    FermerSource();

                    lRc = DSMident(_appid, IntPtr.Zero, TwDG.Control, TwDAT.Identity, TwMSG.OpenDS, _srcds);
                    if (lRc != TwRC.Success)
                    {
                        MessageOutil.VALVIDEXAttention("Problème à l'ouverture de la connexion avec le scanner. Veuillez vérifier qu'il n'est pas en cours d'utilisation.");
                        return false;
                    }
                }
                try
                {
                    lTwCapa = new TwCapability(typeCap, pValeur, typeVal);
                    lRc = DScap(_appid, _srcds, TwDG.Control,
                             TwDAT.Capability, TwMSG.GetDefault, lTwCapa);
                    pValeur = lTwCapa.Valeur;
                }
                catch (DllNotFoundException ex)
                {
                    // A missing DLL here is only logged; lRc keeps its earlier value, which
                    // decides the result.
                    Loggers.Default.Error(ex, "DScap");
                }
                if (pFermerConnectionScanner)
                {
                    FermerSource();
                }
            }

                return (lRc == TwRC.Success);
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "GestionTwain.RecupererValeurParDefaut({0})", new object[] { pTypeReglage });
                VALVIDEX.Framework.Win.Outils.AfficheException.Afficher(ex);
                return false;
            }
        }
        #endregion

        #region Méthodes privées
        /// <summary>
        /// Récupère les images en mémoire
        /// </summary>
        private List<Image> TransfererImages()
        {
            // Pulls every pending page through native transfers. For each page it reads the image
            // info for the resolution, takes the DIB handle, ends that transfer to learn the
            // remaining count, copies the DIB into a Bitmap, then frees the handle. A failing
            // TWAIN step closes the source and returns the pages gathered so far.
            try
            {
                List<Image> lImageList = new List<Image>();
                IntPtr lHbitmap = IntPtr.Zero;
                TwPendingXfers lTwPendingXfers = new TwPendingXfers();
                if (_srcds.Id == IntPtr.Zero)
                {
                    return lImageList;
                }
                do
                {
                    lTwPendingXfers.Count = 0;
                    lHbitmap = IntPtr.Zero;
                    TwImageInfo lInfo = new TwImageInfo();
                    if (DSiinf(_appid, _srcds, TwDG.Image, TwDAT.ImageInfo, TwMSG.Get, lInfo) != TwRC.Success)
                    {
                        FermerSource();
                        return lImageList;
                    }
                    _XResolution = (int)lInfo.XResolution;
                    _YResolution = (int)lInfo.XResolution;

                    if (DSixfer(_appid, _srcds, TwDG.Image, TwDAT.ImageNativeXfer, TwMSG.Get, ref lHbitmap) != TwRC.XferDone)
                    {
                        FermerSource();
                        return lImageList;
                    }

                    if (DSpxfer(_appid, _srcds, TwDG.Control, TwDAT.PendingXfers, TwMSG.EndXfer, lTwPendingXfers) != TwRC.Success)
                    {
                        FermerSource();
                        return lImageList;
                    }

                    // Bitmap.FromGDIplus is a non-public static method of System.Drawing that
                    // wraps a native GDI+ image pointer; when the runtime lacks it, the pages
                    // gathered so far are returned.
                    MethodInfo lMi = typeof(Bitmap).GetMethod("FromGDIplus", BindingFlags.Static | BindingFlags.NonPublic);
                    if (lMi == null)
                    {
                        return lImageList;
                    }
                    // Locking the transfer handle gives a pointer to the DIB header, which is
                    // followed by the palette and then the pixels.
                    IntPtr lBmpptr = GlobalLock(lHbitmap);
                    IntPtr lPixptr = GetPixelInfo(lBmpptr);

                    IntPtr lImg = IntPtr.Zero;
                    int errcheck = GdipCreateBitmapFromGdiDib(lBmpptr, lPixptr, ref lImg);
                    if (errcheck != 0 || lImg == IntPtr.Zero)
                    {
                        MessageOutil.VALVIDEXErreur("erreur durant la création de l'image " + errcheck.ToString());
                    }

                    using (Bitmap lBmpDib = (Bitmap)lMi.Invoke(null, new object[] { lImg }))
                    {
                        // The GDI+ bitmap reads its pixels from the DIB, so a copy is kept before the DIB is freed.
                        lImageList.Add(lBmpDib.Clone(new Rectangle(0, 0, lBmpDib.Width, lBmpDib.Height), lBmpDib.PixelFormat));
                    }
                    GlobalUnlock(lHbitmap);
                    GlobalFree(lHbitmap);
                } while (lTwPendingXfers.Count != 0);
                // MSG_RESET after the loop tells the source to drop any transfers it still holds.
                DSpxfer(_appid, _srcds, TwDG.Control, TwDAT.PendingXfers, TwMSG.Reset, lTwPendingXfers);
                return lImageList;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "GestionTwain.TransfererImages()");
                VALVIDEX.Framework.Win.Outils.AfficheException.Afficher(ex);
                throw ex;
            }
        }
        #endregion

        #region Méthodes heritées
        /// <summary>
        /// Normal processing runs first, then the message is offered to the source through
        /// MessageScanner. On transfer-ready, the pages are written as temporary TIFFs, placed
        /// after any pages already in NomFichier, and joined into NomFichier unless
        /// PlusieurDocsMonoPage is set. Subscribers then receive the file list. Close requests from
        /// the source close it.
        /// </summary>
        protected override void WndProc(ref Message pMessage)
        {
            string lstrExceptionInfos;
            FileStream lLecteurFichier = null;

            try
            {
                base.WndProc(ref pMessage);
                TwainCommandValeur lTCValeur = MessageScanner(ref pMessage);
                if (lTCValeur == TwainCommandValeur.Not)
                {
                    return;
                }

                switch (lTCValeur)
                {
                    case TwainCommandValeur.CloseRequest:
                    case TwainCommandValeur.CloseOk:
                        FermerSource();
                        break;
                    case TwainCommandValeur.TransferReady:
                        List<Image> lArrayList = TransfererImages();
                        // With no page received, no file is written and no event is raised.
                        if (lArrayList.Count == 0)
                        {
                            return;
                        }

                        FermerSource();

                        // Without a target name, a temporary TIFF in the working folder is used.
                        if (string.IsNullOrEmpty(NomFichier))
                        {
                            _nomFichier = FichiersOutils.GetTempFileName(_repTravail, "eictmp", "tif");
                        }
                        if (_listeImage.Count != 0)
                        {
                            _listeImage.Clear();
                        }
                        // Each page is stamped with the source resolution and saved as its own
                        // TIFF in the working folder.
                        for (int i = 0; i < lArrayList.Count; i++)
                        {
                            lstrExceptionInfos = FichiersOutils.GetTempFileName(_repTravail, "eictmp", "tif");
                            ((Bitmap)lArrayList[i]).SetResolution(_XResolution, _YResolution);
                            ((Bitmap)lArrayList[i]).Save(lstrExceptionInfos, ImageFormat.Tiff);
                            _listeImage.Add(lstrExceptionInfos);
                        }

                        // Pages of an existing non-empty NomFichier are split out and placed
                        // before the new ones, so a scan appends to that document; an empty file
                        // is deleted. Example: a 2-page file and 3 scanned pages give 5 paths,
                        // ordered old1, old2, new1, new2, new3.
                        if (File.Exists(NomFichier))
                        {
                            lLecteurFichier = File.OpenRead(NomFichier);
                            if (lLecteurFichier.Length != 0)
                            {
                                lLecteurFichier.Close();
                                using (TiffManager ltif = new TiffManager(NomFichier))
                                {
                                    List<string> llstrListeFichierTiff = ltif.SplitTiffImage(_repTravail, EncoderValue.CompressionLZW);
                                    _listeImage.InsertRange(0, llstrListeFichierTiff);
                                }
                            }
                            else
                            {
                                lLecteurFichier.Close();
                                File.Delete(NomFichier);
                            }
                        }
                        FichierScanEventArgs fse = new FichierScanEventArgs();

                        // In joined mode, all pages go into NomFichier and SupprimerFichierTemp
                        // empties the page list; the list then holds only NomFichier.
                        if (!PlusieurDocsMonoPage)
                        {
                            TiffManager ltifMan =  new TiffManager();
                            ltifMan.JoinTiffImages(_listeImage, NomFichier, EncoderValue.CompressionLZW);
                            SupprimerFichierTemp();
                            _listeImage.Add(NomFichier);
                            fse.FichierScanne = _listeImage;
                        }
                        else
                        {
                            fse.FichierScanne = _listeImage;
                        }
                        
                        if ((OnImageDisponible != null) && (fse != null))
                        {
                            OnImageDisponible(this, fse);
                        }

                        break;
                }
            }
            catch (FileNotFoundException)
            {
                MessageOutil.VALVIDEXErreur("Impossible de créer le fichier " + NomFichier);
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "GestionTwain.WndProc({0})", new object[] { pMessage });
                VALVIDEX.Framework.Win.Outils.AfficheException.Afficher(ex);
            }
        }
        #endregion

        #region Méthodes privées
        /// <summary>
        /// Copies the window message into the unmanaged WINMSG buffer and asks the source through
        /// DAT_EVENT whether the message is its own. Returns Not when no source is open or the
        /// message is not a source event; otherwise it maps the command the source wrote back into
        /// _evtmsg.Message.
        /// </summary>
        private TwainCommandValeur MessageScanner(ref Message pMessage)
        {
            if (_srcds.Id == IntPtr.Zero)
            {
                return TwainCommandValeur.Not;
            }

            // GetMessagePos packs x into the low 16 bits and y into the high 16 bits; for example,
            // 0x00C80064 gives x 100 and y 200.
            int pos = GetMessagePos();

            _winmsg.hwnd = pMessage.HWnd;
            _winmsg.message = pMessage.Msg;
            _winmsg.wParam = pMessage.WParam;
            _winmsg.lParam = pMessage.LParam;
            _winmsg.time = GetMessageTime();
            _winmsg.x = (short)pos;
            _winmsg.y = (short)(pos >> 16);

            Marshal.StructureToPtr(_winmsg, _evtmsg.EventPtr, false);
            // Cleared before the call so a command left from an earlier message is not read again.
            _evtmsg.Message = (int)TwMSG.Null;

            if (DSevent(_appid, _srcds, TwDG.Control, TwDAT.Event, TwMSG.ProcessEvent, ref _evtmsg) == TwRC.NotDSEvent)
                return TwainCommandValeur.Not;

            if (_evtmsg.Message == (int)TwMSG.XFerReady)
            {
                return TwainCommandValeur.TransferReady;
            }
            if (_evtmsg.Message == (int)TwMSG.CloseDSReq)
            {
                return TwainCommandValeur.CloseRequest;
            }

            if (_evtmsg.Message == (int)TwMSG.CloseDSOk)
            {
                return TwainCommandValeur.CloseOk;
            }
            if (_evtmsg.Message == (int)TwMSG.DeviceEvent)
            {
                return TwainCommandValeur.DeviceEvent;
            }
            return TwainCommandValeur.Null;
        }

        /// <summary>
        /// Ferme la connexion avec le scanner
        /// </summary>
        private void FermerSource()
        {
            // Disables the source, then closes it; does nothing when no source identity was ever
            // obtained.
            if (_srcds.Id != IntPtr.Zero)
            {
                TwUserInterface lTwUi = new TwUserInterface();
                DSuserif(_appid, _srcds, TwDG.Control, TwDAT.UserInterface, TwMSG.DisableDS, lTwUi);
                DSMident(_appid, IntPtr.Zero, TwDG.Control, TwDAT.Identity, TwMSG.CloseDS, _srcds);
            }
        }

        /// <summary>
        /// Closes the source, then the manager, and zeroes _appid.Id so SelectionnerSource knows to
        /// reopen it. It runs at the start of every InitScanner call and on dispose.
        /// </summary>
        private void Finish()
        {
            FermerSource();
            if (_appid.Id != IntPtr.Zero)
            {
                DSMparent(_appid, IntPtr.Zero, TwDG.Control, TwDAT.Parent, TwMSG.CloseDSM, ref _hwnd);
            }
            _appid.Id = IntPtr.Zero;
        }

        /// <summary>
        /// Deletes the listed page files only when no working folder is set; the list is emptied in
        /// every case.
        /// </summary>
        public void SupprimerFichierTemp()
        {
            if (string.IsNullOrEmpty(_repTravail))
            {
                foreach (string lstrFichierTemp in _listeImage.Where(lstrFichierTemp => File.Exists(lstrFichierTemp)))
                {
                    File.Delete(lstrFichierTemp);
                }
            }
            _listeImage.Clear();
        }

        /// <summary>
        /// Récupère les informations du pixel 
        /// </summary>
        private IntPtr GetPixelInfo(IntPtr pBmpptr)
        {
            // Finds where pixel data starts in a packed DIB: header size plus 4 bytes per palette
            // entry. The palette count is biClrUsed, or 2 to the power of the bit depth when that
            // is zero and the depth is 8 or less. Example: a 40-byte header at 8 bits with
            // biClrUsed 0 has 256 entries, so pixels start 40 + 1024 = 1064 bytes in.
            BITMAPINFOHEADER lBih = new BITMAPINFOHEADER();
            System.Runtime.InteropServices.Marshal.PtrToStructure(pBmpptr, lBih);

            if (lBih.biSizeImage == 0)
            {
                // Fills a missing image size with rows padded to a multiple of 4 bytes. Example:
                // width 100 at 1 bit is 100 bits, rounded up to 128 bits, which is 16 bytes per
                // row, times the height.
                lBih.biSizeImage = (((lBih.biWidth * lBih.biBitCount) + 31 & ~31) >> 3) * lBih.biHeight;
            }
            int lnuNombreCouleur = lBih.biClrUsed;
            if (lnuNombreCouleur == 0)
            {
                if (lBih.biBitCount <= 8)
                {
                    lnuNombreCouleur = 1 << lBih.biBitCount;
                }
            }
            lnuNombreCouleur = lnuNombreCouleur * 4 + lBih.biSize + (int) pBmpptr;
            return (IntPtr) lnuNombreCouleur;
        }
        #endregion
        #endregion

        #region Structures
        /// <summary>
        /// Native message layout copied into _evtmsg.EventPtr for each DAT_EVENT call;
        /// StructureToPtr depends on this field order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        internal struct WINMSG
        {
            public IntPtr hwnd;

            public Int32 message;

            public IntPtr wParam;

            public IntPtr lParam;

            public Int32 time;

            public Int32 x;

            public Int32 y;
        }
        #endregion
    }
}
