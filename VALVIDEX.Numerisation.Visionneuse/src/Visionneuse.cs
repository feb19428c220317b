using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using VALVIDEX.Framework.Images;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Global.CacheDocument;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Droits;
using VALVIDEX.Global.Metier.Contrats.Ged;
using VALVIDEX.Global.Metier.Contrats.GestionTiers;
using VALVIDEX.Global.Metier.Contrats.Workflow;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Workflow;
using VALVIDEX.Numerisation.Visionneuse.Properties;
using VALVIDEX.Framework.Supervision.Diagnostics;
using QAlbum;

namespace VALVIDEX.Numerisation.Visionneuse
{
    internal partial class Visionneuse : VALVIDEXForm
    {
        #region Attribut

        private string _nomFichierEnCours = null;
        private string _extensionFichierEnCours = null;

        private string _RepertoireImagette;

        private TypeCoinRedimension _typeRedimensionEnCours = Visionneuse.TypeCoinRedimension.Inconnu;

        private bool _enCoursDeSelection = false;
        private bool _redimensionAncreEnCours = false;
        private bool _redimensionDonneeEnCours = false;

        private Point _pointDeDepartZoneAncre = new Point();
        private Point _pointDArriverZoneAncre = new Point();
        private Point _pointDeDepartZoneDonnee = new Point();
        private Point _pointDArriverZoneDonnee = new Point();


        private int _pXDepZoneAncre;
        private int _pYDepZoneAncre;
        private int _pXFinZoneAncre;
        private int _pYFinZoneAncre;
        private int _pXDepZoneDonnee;
        private int _pYDepZoneDonnee;
        private int _pXFinZoneDonnee;
        private int _pYFinZoneDonnee;

        //zone de selection d'origine
        private Rectangle _zoneAncreOrigine = Rectangle.Empty;
        private Rectangle _zoneDonneeOrigine = Rectangle.Empty;
        private int _numeroPageZoneAncre;
        private int _numeroPageZoneDonnee;
        private bool _zoneSemantique;
        private bool _selectionConsultation;
        //Mode d'affichage des valeurs
        private TypeSelectionZoneValeur _modeAffichage;

        // Services
        private IMetierContratBase _serviceWorkflow;
        private IMetierContratBase _serviceDroits;
        private IMetierContratBase _serviceTiers;
        /// <summary>
        /// Dictionnaire des mots clef EMIS et RECU
        /// </summary>
        private Dictionary<EmisRecuValeur, string> _dictionnaireEmisRecu;
        /// <summary>
        /// Liste des index GED affichés
        /// </summary>
        private BindingList<AffichageIndexGed> _vueIndexGed;
        private bool _menuSimplifie;
        private CallbackRecupererValeurZone _recupererValeurZone;
        private bool _estChangementZoomAuto = false;
        private bool _visionneuseEnModeImpression;
        private bool _modificationEffectuee;
        private bool _inverserCouleurAncreDonnee;

        /// <summary>
        /// Liste des fichiers à ouvrir
        /// </summary>
        private List<string> _listeFichier;
        /// <summary>
        /// Page en cours d'affichage dans le cas des images multipages
        /// </summary>
        private int _pageEnCours;

        /// <summary>
        /// Objet d'impression d'un document
        /// </summary>
        private PrintDocument _printDoc;

        /// <summary>
        /// Boite de dialogue permettant d'initialiser l'impression
        /// </summary>
        private PrintDialog _impression;


        /// <summary>
        ///  la collection de rectangle des zones repérées en échelle du document d'origine
        /// </summary>
        private List<Rectangle> _listRectDonnee = null;
        /// <summary>
        ///  la collection de rectangle des zones repérées en échelle du document d'origine
        /// </summary>
        private List<Rectangle> _listRectAncre = null;
        /// <summary>
        /// Liste des rectangles de redimensionnement des ancres
        /// </summary>
        private List<Rectangle> _listRectRedimensionAncre;
        /// <summary>
        /// Liste des rectangles de redimensionnement des données
        /// </summary>
        private List<Rectangle> _listRectRedimensionDonnee;
        /// <summary>
        /// Liste des numéro de page où sont lees ancres
        /// </summary>
        private List<int> _listNumeroPageZone = null;

        /// <summary>
        /// Liste de numéro de page où sont les données reconnues
        /// </summary>
        private List<int> _listNumeroPageZoneDonneeReconnu = null;
        /// <summary>
        /// Liste des rectangles des données reconnues
        /// </summary>
        private List<Rectangle> _listRectDonneeReconnu = null;
        /// <summary>
        /// Liste des numéros des page des données non reconnues
        /// </summary>
        private List<int> _listNumeroPageZoneDonneeNonReconnu = null;
        /// <summary>
        /// Liste des rectangles des données non reconnues
        /// </summary>
        private List<Rectangle> _listRectDonneeNonReconnu = null;
        /// <summary>
        /// Liste des borens semaniques ou non dans un index
        /// </summary>
        private List<Boolean> _listSemantique = null;

        private TypeFichierValeur _typeFichier;
        private IMetierContratBase _serviceGed;
        private DocumentGedBase _documentGed;
        /// <summary>
        /// Liste des éléments deindex à supprimer pour les ancres
        /// </summary>
        private List<bool> _ancreSupprimee = null;
        /// <summary>
        /// Liste des éléments deindex à supprimer pour les données
        /// </summary>
        private List<bool> _donneeSupprimee = null;
        private bool _affichageAutomatique;
        private Microsoft.VisualBasic.Devices.Keyboard _clavier;
        
        #region gestion affichage bulle d'aide
        /// <summary>
        /// délégué pour l'affichage de l'infobulle en thread separé
        /// </summary>
        private delegateAffichageInfoBulle _affichageInfoBulleAsynch;
        /// <summary>
        /// dictionnaire contenant les threads d'execution lancé pour l'affichage des annotations
        /// </summary>
        private Dictionary<int, object> _threadInfoBulleEnCoursExecution;

        #endregion gestion affichage bulle d'aide

        #region Gestion du double buffer
        //pour le double buffering
        private float _resolutionXMin;
        private float _resolutionYMin;
        private float _resolutionXMax;
        private float _resolutionYMax;
        private Image _imageEnCours;



        private bool _estChargementImageEnMemoire;

        private int _widthPicture;
        private int _heigthPicture;

        #endregion Gestion du double buffer
        #region gestion des couleurs de bases
        /// <summary>
        /// These brushes, pens and the font are static and shared by every viewer instance, so no
        /// single form may dispose of them. The first argument of FromArgb is the alpha, out of
        /// 255, so 100 and 80 give semi-transparent fills through which the image stays visible.
        /// </summary>
        private static readonly Brush _brosseBleue = new SolidBrush(Color.FromArgb(100, Color.Blue));
        private static readonly Brush _brosseRouge = new SolidBrush(Color.FromArgb(100, Color.Red));
        private static readonly Brush _brosseOrange = new SolidBrush(Color.FromArgb(80, Color.Orange));
        private static readonly Brush _brosseVertAlpha = new SolidBrush(Color.FromArgb(80, Color.Green));
        private static readonly Brush _brosseNoire = new SolidBrush(Color.Black);
        private static readonly Brush _brosseBlanche = new SolidBrush(Color.White);
        private static readonly Brush _brosseJaune = new SolidBrush(Color.FromArgb(220, Color.FromArgb(255, 255, 180)));
        private static readonly Brush _brosseVerte = new SolidBrush(Color.FromArgb(255, 0, 255, 0));
        private static readonly Brush _brosseSelection = new SolidBrush(SystemColors.Highlight);
        private static readonly Brush _brosseCellule = new SolidBrush(SystemColors.Window);

        private static readonly Pen _crayonBleu = new Pen(_brosseBleue, 2);
        private static readonly Pen _crayonRouge = new Pen(_brosseRouge, 2);
        private static readonly Pen _crayonVert = new Pen(_brosseVerte, 2);
        private static readonly Pen _crayonNoir = new Pen(_brosseNoire, 1);
        /// <summary>
        /// The grid pen and brush are per instance because they follow this form's grid colour.
        /// </summary>
        private Pen _crayonGrille;

        private Brush _brosseGrille;
        private static readonly SolidBrush _brushImagette = new SolidBrush(Color.FromArgb(50, SystemColors.Highlight));

        private static readonly Font _fonteTexte = new Font("Arial", 10, FontStyle.Bold);
        #endregion gestion des couleurs de bases
        private string _texteAncre;
        private string _texteDonnee;
        private string _texteAncreAffiche;
        private string _texteDonneeAffiche;
        /// <summary>
        /// Marges autour du texte d'info bulle
        /// </summary>
        private const int _margeInterieurBulle = 2;
        /// <summary>
        /// paux entre les différentes bulles affichées
        /// </summary>
        private const int _pasEntreBulles = 5;
        /// <summary>
        /// distance entre le bord de l'image et le premier emplacement pour une bulle
        /// </summary>
        private const int _premierPasBulle = 5;

        private const int _tailleCarreRedimension = 5;
        /// <summary>
        /// Liste des noms des colonnes d'index affichées
        /// </summary>
        private List<string> _listNomIndex;
        private int _indexSelectionne;
        private bool _visionneuseEnModeOCR;
        /// <summary>
        /// Permet de savoir si la visionneuse est en mode selection des zones à faire reconnaître
        /// </summary>
        private bool _visionneuseEnModeSelection;
        private Point _dernierPointSelection;
        private bool _enregistrerFermeturePanelIndex;
        private bool _afficherInformationDocument;
        private Process _processusOuvertureFichier = null;
        private string _ancienFichierASupprimer;
        private bool _RedimensionnementPanel;
        private int _tailleBarreMenu;
        private bool _isCollapsed;
        private bool _enAttente;
        private string _texteAnnotation;
        private bool _documentEnCoursDeChargement;
        private string _idDocument;
        private string _idDocumentOrigine;
        private ReferenceTechnique _referenceTechnique;
        private bool _documentEstSansRetourOCR;
        /// <summary>
        /// Dictionnaire qui contient les processus lancés pour chaque document
        /// </summary>
        private Dictionary<string, Thread> _listDocumentsEnCoursDOuverture;
        private FormWindowState _oldState;

        private IntPtr _handleFenetreAssociee = IntPtr.Zero;
        private IntPtr _handleFenetreAReactiver = IntPtr.Zero;
        private object _syncRoot = new object();

        #endregion Attribut

        #region Composants

        private IContainer components;
        private VALVIDEXSplitButtonContainer sbcPrincipal;
        private VALVIDEXSplitButtonContainer splitButtonContainer1;
        private VALVIDEXButton btnBouger;
        private VALVIDEXButton btnRotationD;
        private VALVIDEXButton btnRotationG;
        private ScalablePictureBox scalablePictureBox1;
        private VALVIDEXButton btnMonter;
        private VALVIDEXButton btnDescendre;
        private VALVIDEXListBox lbImage;
        private StatusStrip stpBarreStatut;
        private ToolStripProgressBar toolStripProgressBarOuverture;
        private DataGridView dgvIndexGed;
        private BindingSource affichageIndexGedBindingSource;
        private VALVIDEXPanel pnlAutreDocument;
        private VALVIDEXButton btnOuvrirAutreDocument;
        private ToolTip toolTip1;
        private VALVIDEXPanel pnlBouger;
        private VALVIDEXPanel pnlBougerpage;
        private FlowLayoutPanel panCommandeImage;
        private VALVIDEXPanel pnlRotation;
        private VALVIDEXPanel pnlZoom;
        private VALVIDEXButton btnZoomMoins;
        private VALVIDEXComboBox cbZoom;
        private VALVIDEXButton btnZoomPlus;
        private VALVIDEXPanel pnlImprimer;
        private VALVIDEXButton btnImprimer;
        private VALVIDEXPanel pnlAjouterPage;
        private VALVIDEXButton btnSupprimer;
        private VALVIDEXButton btnAjouter;
        private VALVIDEXPanel pnlEnregistrer;
        private VALVIDEXButton btnEnregistrerSous;
        private VALVIDEXPanel pnlChangerPage;
        private VALVIDEXLabel valvidexLabel1;
        private VALVIDEXTextBox tbxPageSur;
        private VALVIDEXTextBox tbxPageNumero;
        private VALVIDEXButton btnSuivant;
        private VALVIDEXButton btnPrecedent;
        private SaveFileDialog sfdEnregistrerSous;
        private VALVIDEXPanel pnlParam;
        private VALVIDEXButton btnParametrageZoom;
        private VALVIDEXPanel pnlLegende;
        private VALVIDEXButton btnLegende;
        private DataGridViewTextBoxColumn ColonneIndex;
        private DataGridViewTextBoxColumn ColonneValeur;
        private DataGridViewCheckBoxColumn ColonneSupprimerAncre;
        private DataGridViewTextBoxColumn ColonneValeurDonnee;
        private DataGridViewCheckBoxColumn ColonneSupprimerDonnee;
        private VALVIDEXButton btnEnregistrerDoc;
        private ToolStripStatusLabel tslMessageBarreEtat;
        private VALVIDEXPanel pnlAnnotation;
        private VALVIDEXLabel lblAnnotation;
        private VALVIDEXLabel tbxAnnotation;
        private VALVIDEXButton btnRestaurer;

        #endregion Composants

        internal IntPtr HandleFenetreAssociee
        {
            get { return _handleFenetreAssociee; }
            // Setting the associated window also records it as the window to reactivate, so both
            // handles always start out equal.
            set
            {
                _handleFenetreAssociee = value;
                _handleFenetreAReactiver = value;
            }
        }

        internal bool AffichageAutomatique
        {
            get { return _affichageAutomatique; }
            set { _affichageAutomatique = value; }
        }

        internal bool EnAttente
        {
            get { return _enAttente; }
            private set { _enAttente = value; }
        }

        #region Propriétés

        public bool ModificationEffectuee
        {
            get { return _modificationEffectuee; }
        }

        public string NomFichierEnCours
        {
            get { return _nomFichierEnCours; }
        }

        public List<bool> AncreSupprimee
        {
            get { return _ancreSupprimee; }
        }

        public List<bool> DonneeSupprimee
        {
            get { return _donneeSupprimee; }
        }

        /// <summary>
        /// The contract is created on first access and then reused for the life of the form. The
        /// field is typed as the base contract, so the cast fails with InvalidCastException if the
        /// factory returns another type.
        /// </summary>
        private IGedMetierContrat ServiceGed
        {
            get
            {
                if (_serviceGed == null)
                {
                    _serviceGed = MetierFabrique.CreerContrat<VALVIDEX.Global.Metier.Contrats.Ged.IGedMetierContrat>();
                }

                return (IGedMetierContrat)this._serviceGed;
            }
        }

        /// <summary>
        /// Created once on first access, like ServiceGed, and cast from the base contract type.
        /// </summary>
        private IDroitsMetierContrat ServiceDroits
        {
            get
            {
                if (_serviceDroits == null)
                {
                    _serviceDroits = MetierFabrique.CreerContrat<VALVIDEX.Global.Metier.Contrats.Droits.IDroitsMetierContrat>();
                }

                return (IDroitsMetierContrat)this._serviceDroits;
            }
        }

        /// <summary>
        /// Created once on first access, like ServiceGed, and cast from the base contract type.
        /// </summary>
        private IGestionTiersMetierContrat ServiceGestionTiers
        {
            get
            {
                if (_serviceTiers == null)
                {
                    _serviceTiers = MetierFabrique.CreerContrat<VALVIDEX.Global.Metier.Contrats.GestionTiers.IGestionTiersMetierContrat>();
                }

                return (IGestionTiersMetierContrat)this._serviceTiers;
            }
        }

        /// <summary>
        /// Created once on first access, like ServiceGed, and cast from the base contract type.
        /// </summary>
        private IWorkflowMetierContrat ServiceWorkflow
        {
            get
            {
                if (_serviceWorkflow == null)
                {
                    _serviceWorkflow = MetierFabrique.CreerContrat<VALVIDEX.Global.Metier.Contrats.Workflow.IWorkflowMetierContrat>();
                }

                return (IWorkflowMetierContrat)this._serviceWorkflow;
            }
        }

        /// <summary>
        /// The shared document cache instance is fetched on first access and kept in _cacheDoc.
        /// </summary>
        private Cache CacheDoc
        {
            get
            {
                if (_cacheDoc == null)
                {
                    _cacheDoc = Cache.InstanceCacheDocument;
                }
                return _cacheDoc;
            }
        }

        public FormWindowState OldState
        {
            get { return _oldState; }
        }

        #endregion Propriétés

        #region Evenements

        public event ChangementTypeImageEventHandler ChangementTypeImageEvent;
        private Cache _cacheDoc;
        #endregion

        #region Constructeur
        public Visionneuse()
        {
            Initialisation();
        }
        /// <summary>
        /// Constructeur qui charge le formulaire hors de l'écran
        /// </summary>
        /// <param name="pChargerHorsEcran">permet d'enregistrer la position du formulaire en dehors de l'écran
        /// pour permettre un chargement rapide.</param>
        public Visionneuse(bool pChargerHorsEcran)
        {
            Initialisation();
            // Manual placement is needed so that the Top set next is kept when the form is shown
            // rather than replaced by the default position.
            StartPosition = FormStartPosition.Manual;
            // Height is already set by InitializeComponent inside Initialisation, which is why
            // that call comes first. With a height of 600, Top becomes -1200, so the whole window
            // sits above the top edge of the screen.
            Top = -Height * 2;
            DetruireZoneReconnuEtNonReconnu();
        }

        #endregion Constructeur

        #region Traitements

        /// <summary>
        /// Initialisation du formulaire
        /// </summary>
        private void Initialisation()
        {
            try
            {
                // This must run before the rest of the method, since the following lines use
                // designer controls such as scalablePictureBox1, splitButtonContainer1 and
                // dgvIndexGed. Without it they are null and the catch below reports the error.
                InitializeComponent();
                // Le cache de documents rappelle la fenêtre par Invoke avant son premier affichage : son handle doit exister
                CreateHandle();

                //Initialisation de la zone d'impression
                //Génération du document d'impression
                _printDoc = new PrintDocument();

                //Association de la génération de l'impression
                _printDoc.PrintPage += new PrintPageEventHandler(printpage);

                //Contenu de la boite de dialogue d'impression
                _impression = new PrintDialog();
                // Lets the user pick a page range in the dialog instead of printing the whole
                // document.
                _impression.AllowSomePages = true;
                _impression.Document = _printDoc;

                //Paramétrage de qualité d'image pour la picturebox
                scalablePictureBox1.ZoomMax = 200;

                _enCoursDeSelection = false;
                _estChangementZoomAuto = false;
                _menuSimplifie = false;

                //Fermeture du panel Index
                splitButtonContainer1.IsCollapsed = true;

                _typeFichier = TypeFichierValeur.Inconnu;

                _listeFichier = new List<string>();

                //On initialise le dictionnaire des mots clef EMIS et RECU
                _dictionnaireEmisRecu = EmisRecuOutil.DictionnaireEmisRecu;

                if (_vueIndexGed == null)
                {
                    _vueIndexGed = new BindingList<AffichageIndexGed>();
                }

                // Clearing also covers a list created earlier, so the grid always starts empty.
                _vueIndexGed.Clear();


                // The grid is bound through this list, so items added to or removed from
                // _vueIndexGed show without rebinding. The list is cleared rather than replaced so
                // the binding keeps the same instance.
                affichageIndexGedBindingSource.DataSource = _vueIndexGed;
                VisionneuseEnModeImpression = false;



                _listRectDonnee = null;
                _listRectAncre = null;
                _listNumeroPageZone = null;
                // The viewer opens in the mode where zones to recognise can be selected.
                _visionneuseEnModeSelection = true;

                //on initialise les rectangle d'origine
                _zoneAncreOrigine = Rectangle.Empty;
                _zoneDonneeOrigine = Rectangle.Empty;

                //on utilise le clavier pour detecter l'état ctrl ou non du clavier car il n'est pas possible de le savoir
                //dans un evenement "click"
                _clavier = new Microsoft.VisualBasic.Devices.Keyboard();

                //Initialisation des valeurs échelle des ancres à supprimer
                _ancreSupprimee = new List<bool>();

                //Initialisation des valeurs échelle des données à supprimer
                _donneeSupprimee = new List<bool>();

                //Zone semantique ou non
                _listSemantique = new List<bool>();

                _listRectRedimensionAncre = new List<Rectangle>();


                _listRectRedimensionDonnee = new List<Rectangle>();

                // Both the anchor zone and the data zone start on the same page number, zero.
                _numeroPageZoneAncre = _numeroPageZoneDonnee = 0;


                _recupererValeurZone = null;

                // -1 lies outside every valid list position, so no index row counts as selected at
                // start.
                _indexSelectionne = -1;
                _zoneSemantique = false;
                _selectionConsultation = false;
                // These are instance fields, not static ones, because they take the current
                // GridColor of this form's grid, which exists only after InitializeComponent.
                _brosseGrille = new SolidBrush(dgvIndexGed.GridColor);
                _crayonGrille = new Pen(_brosseGrille, 1);

                _visionneuseEnModeOCR = false;

                ((SplitContainer)sbcPrincipal).Panel2Collapsed = false;
                // The settings are read once, at construction; a later change to them does not
                // affect an open viewer.
                sbcPrincipal.IsCollapsed = Properties.Settings.Default.FermeturePanelIndex;

                _threadInfoBulleEnCoursExecution = new Dictionary<int, object>();

                _enregistrerFermeturePanelIndex = true;
                _afficherInformationDocument = true;
                _ancienFichierASupprimer = string.Empty;
                _RedimensionnementPanel = false;
                // Keyed by document identifier, so each document has at most one opening thread
                // recorded.
                _listDocumentsEnCoursDOuverture = new Dictionary<string, Thread>();
                GererAffichagePanelAnnotation();

                _documentEnCoursDeChargement = false;

                _RepertoireImagette = string.Empty;
                _inverserCouleurAncreDonnee = false;

                _typeRedimensionEnCours = TypeCoinRedimension.Inconnu;

                scalablePictureBox1.ModeAffichage = ModeAffichageValeur.Reel;

                // Read from the settings only here, so the loading mode is fixed for the life of
                // this form.
                _estChargementImageEnMemoire = Properties.Settings.Default.ChargementImageEnMemoire;

                //association des callbacks de dessins sur la picturebox contenu dans le scalablepicturebox
                scalablePictureBox1.PictureBox.MouseDown += new MouseEventHandler(scalablePictureBox1_MouseDown);
                scalablePictureBox1.PictureBox.MouseMove += new MouseEventHandler(scalablePictureBox1_MouseMove);
                scalablePictureBox1.PictureBox.Paint += new PaintEventHandler(scalablePictureBox1_Paint);
                scalablePictureBox1.PictureBox.MouseUp += new MouseEventHandler(scalablePictureBox1_MouseUp);

                ActiverMenuImage();
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "Visionneuse.Initialisation()", new object[0]);
                AfficheException.Afficher(ex);
            }
        }

        private void SetTitre(string pTitre)
        {
            // A null or empty title falls back to "Visionneuse", so the window never shows a blank
            // caption.
            if (string.IsNullOrEmpty(pTitre))
            {
                this.Text = "Visionneuse";
            }
            else
            {
                this.Text = pTitre;
            }
        }

        /// <summary>
        /// permet de vérifer qu'un rectangle est bien visible dans la sélection d'un autre
        /// </summary>
        /// <param name="pRectangleAVerifier"></param>
        /// <returns></returns>
        private bool RectangleEstDansLaZoneVisible(Rectangle pRectangleAVerifier, Rectangle pRectangleSelection)
        {
            // When the visible part of the image does not touch the selection, no visibility check
            // applies and the result is always true.
            if (!scalablePictureBox1.ZoneImageVisible.IntersectsWith(pRectangleSelection))
            {
                return true;
            }
            // Otherwise the rectangle must lie wholly inside the visible part. A partial overlap
            // returns false.
            return scalablePictureBox1.ZoneImageVisible.Contains(pRectangleAVerifier);
        }

        /// <summary>
        /// retourne vrai si le rectangle passé en paramètre ne recoupe aucun autre
        /// </summary>
        /// <param name="pRectangleAVerifier">Rectangle à vérifier</param>
        /// <param name="pRectangle1">Rectangle1 à comparer à Rectangle</param>
        /// <param name="pRectangle2">Rectangle2 à comparer à Rectangle</param>
        /// <param name="pRectangle3Ok">Si vrai on calcule l'inclusion du RectangleAVerifier dans Rectangle3</param>
        /// <param name="pRectangle3">Rectangle3 à comparer à Rectangle</param>
        /// <returns></returns>
        private bool RectanglesOk(Rectangle pRectangleAVerifier, Rectangle pRectangle1, Rectangle pRectangle2, bool pRectangle3Ok, Rectangle pRectangle3)
        {
            // The rectangle must start at zero or more and end within the larger of the index
            // panel's area and the image scaled by the zoom. Zoom is a percentage, hence the
            // division by 100: an image 1000 px wide at zoom 150 gives 1500, so with a panel 800
            // px wide the right edge may reach 1500.
            bool estOk = pRectangleAVerifier.X >= 0 && pRectangleAVerifier.X + pRectangleAVerifier.Width <= Math.Max(((SplitContainer)splitButtonContainer1).Panel2.Width, (int)(_widthPicture * scalablePictureBox1.Zoom / 100d)) && pRectangleAVerifier.Y >= 0 && pRectangleAVerifier.Y + pRectangleAVerifier.Height <= Math.Max(((SplitContainer)splitButtonContainer1).Panel2.Height, (int)(_heigthPicture * scalablePictureBox1.Zoom / 100d));
            // Within those bounds, the rectangle must also not intersect the first two rectangles.
            // The third rectangle is tested only when pRectangle3Ok is true, so a caller can pass
            // any value for it when there are only two to avoid.
            return estOk && !pRectangleAVerifier.IntersectsWith(pRectangle1) && !pRectangleAVerifier.IntersectsWith(pRectangle2) && (!pRectangle3Ok || !pRectangleAVerifier.IntersectsWith(pRectangle3));
        }

        #endregion Traitements
    }
}
