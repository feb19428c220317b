using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace QAlbum
{
    /// <summary>
    /// Comportement du zoom quand une nouvelle image est affichée
    /// </summary>
    public enum ModeAffichageValeur
    {
        /// <summary>
        /// La nouvelle image garde le zoom en cours
        /// </summary>
        Reel,
        /// <summary>
        /// La nouvelle image est ajustée à la hauteur de la zone d'affichage
        /// </summary>
        RedimensionnementHauteur
    }

    /// <summary>
    /// Zone d'affichage d'une image avec zoom et défilement, et fenêtre de navigation (aperçu de toute l'image)
    /// </summary>
    public class ScalablePictureBox : UserControl
    {
        public delegate void ChangementZoomEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Levé après chaque ChangerZoomImage
        /// </summary>
        public event ChangementZoomEventHandler ChangementZoomEvent;

        /// <summary>
        /// Valeurs de zoom proposées au-delà du zoom ajusté à la fenêtre
        /// </summary>
        private static readonly int[] _pasZoom = { 10, 25, 50, 75, 100, 125, 150, 200, 300, 400 };

        private readonly PictureBox _pictureBox;
        private Image _image;
        private double _zoom;
        private bool _zoomAjuste;
        private Form _fenetreZoom;
        private Point _positionFenetreZoom;

        public ScalablePictureBox()
        {
            AutoScroll = true;
            ZoomMin = 1;
            ZoomMax = 100;
            ModeAffichage = ModeAffichageValeur.Reel;
            _pictureBox = new PictureBoxSansTampon();
            _pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            Controls.Add(_pictureBox);
        }

        /// <summary>
        /// La PictureBox qui dessine l'image (coordonnées des événements souris et du dessin)
        /// </summary>
        [Browsable(false)]
        public PictureBox PictureBox
        {
            get { return _pictureBox; }
        }

        public ModeAffichageValeur ModeAffichage { get; set; }

        public int ZoomMin { get; set; }

        public int ZoomMax { get; set; }

        /// <summary>
        /// Image affichée
        /// </summary>
        public Image Picture
        {
            get { return _image; }
            set
            {
                _image = value;
                _pictureBox.Image = null;
                _pictureBox.Image = value;
                if (_image != null)
                {
                    if (ModeAffichage == ModeAffichageValeur.RedimensionnementHauteur)
                    {
                        _zoom = Math.Max(ZoomMin, Math.Floor(100.0 * Height / _image.Height));
                    }
                    else if (_zoom <= 0)
                    {
                        _zoom = 100;
                    }
                }
                if (_fenetreZoom != null)
                {
                    ((PictureBox)_fenetreZoom.Controls[0]).Image = value;
                }
                Redimensionner();
            }
        }

        /// <summary>
        /// Zoom en pourcentage de la taille réelle de l'image
        /// </summary>
        public double Zoom
        {
            get { return _zoom; }
            set
            {
                _zoom = value;
                Redimensionner();
            }
        }

        /// <summary>
        /// Zoom qui fait tenir toute l'image dans la zone d'affichage
        /// </summary>
        private double ZoomAjuste
        {
            get { return Math.Max(ZoomMin, Math.Floor(100.0 * Math.Min((double)Width / _image.Width, (double)Height / _image.Height))); }
        }

        /// <summary>
        /// Zooms proposés : d'abord le zoom ajusté à la fenêtre, puis les pas au-dessus de lui jusqu'à ZoomMax (null sans image)
        /// </summary>
        [Browsable(false)]
        public IEnumerable<int> ValeurZoom
        {
            get
            {
                if (_image == null)
                {
                    return null;
                }
                int zoomAjuste = (int)ZoomAjuste;
                List<int> valeurs = new List<int> { zoomAjuste };
                valeurs.AddRange(_pasZoom.Where(pas => pas > zoomAjuste && pas <= ZoomMax));
                return valeurs;
            }
        }

        /// <summary>
        /// Lecture : position de défilement en négatif ; écriture : en positif (comme AutoScrollPosition)
        /// </summary>
        public Point ScrollPosition
        {
            get { return AutoScrollPosition; }
            set { AutoScrollPosition = value; }
        }

        /// <summary>
        /// Partie visible de l'image, en coordonnées de la PictureBox
        /// </summary>
        [Browsable(false)]
        public Rectangle ZoneImageVisible
        {
            get
            {
                return Rectangle.Intersect(new Rectangle(Point.Empty, _pictureBox.Size),
                    new Rectangle(-_pictureBox.Left, -_pictureBox.Top, ClientSize.Width, ClientSize.Height));
            }
        }

        /// <summary>
        /// Position de la fenêtre de navigation
        /// </summary>
        public Point PositionFenetreZoom
        {
            get { return _fenetreZoom != null ? _fenetreZoom.Location : _positionFenetreZoom; }
            set
            {
                _positionFenetreZoom = value;
                if (_fenetreZoom != null)
                {
                    _fenetreZoom.Location = value;
                }
            }
        }

        /// <summary>
        /// Affiche ou cache la fenêtre de navigation : l'image entière, un clic y centre la vue sur le point cliqué
        /// </summary>
        public bool PictureTrackerVisible
        {
            get { return _fenetreZoom != null && _fenetreZoom.Visible; }
            set
            {
                if (value && !PictureTrackerVisible)
                {
                    if (_fenetreZoom == null)
                    {
                        CreerFenetreZoom();
                    }
                    _fenetreZoom.Show();
                }
                else if (!value && _fenetreZoom != null)
                {
                    _fenetreZoom.Hide();
                }
            }
        }

        /// <summary>
        /// Change le zoom et prévient les abonnés
        /// </summary>
        /// <param name="pZoom">Zoom en pourcentage, borné par ZoomMin et ZoomMax</param>
        /// <param name="pAjuster">Vrai : l'image entière tient dans la zone d'affichage (pZoom est ignoré)</param>
        public void ChangerZoomImage(int pZoom, bool pAjuster)
        {
            if (_image == null)
            {
                return;
            }
            Zoom = pAjuster ? ZoomAjuste : Math.Max(ZoomMin, Math.Min(ZoomMax, pZoom));
            _zoomAjuste = pAjuster;
            if (ChangementZoomEvent != null)
            {
                ChangementZoomEvent(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Fait défiler la vue pour centrer le point donné en coordonnées de l'image
        /// </summary>
        public void SePositionnerSurLaZone(Point pPoint)
        {
            AutoScrollPosition = new Point((int)(pPoint.X * _zoom / 100) - ClientSize.Width / 2, (int)(pPoint.Y * _zoom / 100) - ClientSize.Height / 2);
        }

        /// <summary>
        /// Un zoom ajusté à la fenêtre est recalculé pour la nouvelle taille
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (_zoomAjuste && _image != null)
            {
                ChangerZoomImage(0, true);
            }
            else
            {
                Redimensionner();
            }
        }

        /// <summary>
        /// La PictureBox prend la taille de l'image zoomée, centrée quand elle est plus petite que la zone d'affichage
        /// </summary>
        private void Redimensionner()
        {
            if (_image == null || _zoom <= 0)
            {
                AutoScrollMinSize = Size.Empty;
                _pictureBox.Bounds = new Rectangle(Point.Empty, ClientSize);
                return;
            }
            Size taille = new Size((int)(_image.Width * _zoom / 100), (int)(_image.Height * _zoom / 100));
            AutoScrollMinSize = taille;
            Point defilement = AutoScrollPosition;
            _pictureBox.Bounds = new Rectangle(
                taille.Width < ClientSize.Width ? (ClientSize.Width - taille.Width) / 2 : defilement.X,
                taille.Height < ClientSize.Height ? (ClientSize.Height - taille.Height) / 2 : defilement.Y,
                taille.Width, taille.Height);
            _pictureBox.Invalidate();
        }

        private void CreerFenetreZoom()
        {
            _fenetreZoom = new Form();
            _fenetreZoom.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            _fenetreZoom.ShowInTaskbar = false;
            _fenetreZoom.StartPosition = FormStartPosition.Manual;
            _fenetreZoom.Location = _positionFenetreZoom;
            _fenetreZoom.Size = new Size(200, 260);
            _fenetreZoom.Owner = FindForm();
            PictureBox apercu = new PictureBox();
            apercu.Dock = DockStyle.Fill;
            apercu.SizeMode = PictureBoxSizeMode.Zoom;
            apercu.Image = _image;
            apercu.MouseClick += (sender, e) =>
            {
                if (_image == null)
                {
                    return;
                }
                // Point cliqué ramené aux coordonnées de l'image affichée en mode Zoom
                double echelle = Math.Min((double)apercu.Width / _image.Width, (double)apercu.Height / _image.Height);
                int x = (int)((e.X - (apercu.Width - _image.Width * echelle) / 2) / echelle);
                int y = (int)((e.Y - (apercu.Height - _image.Height * echelle) / 2) / echelle);
                SePositionnerSurLaZone(new Point(x, y));
            };
            _fenetreZoom.Controls.Add(apercu);
            // La croix de fermeture cache la fenêtre pour pouvoir la rouvrir
            _fenetreZoom.FormClosing += (sender, e) =>
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    _fenetreZoom.Hide();
                }
            };
        }

        /// <summary>
        /// PictureBox sans double tampon : sous Mono, le tampon reste vide quand une image 24 bits y est dessinée à sa taille réelle (zoom 100 %)
        /// </summary>
        private class PictureBoxSansTampon : PictureBox
        {
            public PictureBoxSansTampon()
            {
                DoubleBuffered = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _fenetreZoom != null)
            {
                _fenetreZoom.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
