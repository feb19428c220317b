/*
 * Wraps one borderless TextBox that holds a single part of a date (day, month or year). It filters
 * keys, accepts digits through AppendValeur only while the value stays within a maximum, and
 * re-raises the box's events with this wrapper as sender. It also adds a "today" item to the box's
 * context menu. A parent drives navigation and highlighting through the Invoke*, Selectionne and
 * DeSelectionne methods. The highlight colours are static, so they are shared by every instance.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace VALVIDEX.Framework.Win.Composants
{
    internal class DateGeneriqueBox
    {
        /// <summary>
        /// Inside this class only Annee is tested. It raises MaxLength to 4, widens the box and
        /// stops FinSaisie from being raised.
        /// </summary>
        public enum TypeDateValeur
        {
            Erreur = -2,
            Inconnu = -1,
            Jour = 1,
            Mois = 2,
            Annee = 3
        }

        /// <summary>
        /// Static like _couleurSelection, so setting CouleurChangement on one box changes it for
        /// all boxes. A box whose background has this colour is not recoloured by Selectionne or
        /// DeSelectionne.
        /// </summary>
        private static Color _couleurChangement = Color.Orange;
        private static Color _couleurSelection = SystemColors.Highlight;
        /// <summary>
        /// Context-menu item that raises DateNowClic. It is re-added whenever the box's menu is
        /// replaced.
        /// </summary>
        private ToolStripButton _tlbsDNow;
        protected TextBox _tbxBox;
        private TypeDateValeur _type;
        /// <summary>
        /// Set only by Selectionne and DeSelectionne, and only when the background is not
        /// CouleurChangement.
        /// </summary>
        private bool _selectionner;
        private bool _bloqueSaisie;

        #region Evennements associés

        /// <summary>
        /// Raised from boxTextChanged once a day or month box holds two characters.
        /// </summary>
        public event EventHandler FinSaisie;
        /// <summary>
        /// This event and DeplacementVersLaGauche are raised only through the public Invoke
        /// methods; this class's own key handling never raises them.
        /// </summary>
        public event EventHandler DeplacementVersLaDroite;
        public event EventHandler DeplacementVersLaGauche;
        public event MouseEventHandler Click;
        public event EventHandler DoubleClick;
        public event KeyPressEventHandler KeyPress;
        public event KeyEventHandler KeyDown;
        public event EventHandler DateNowClic;
        /// <summary>
        /// Raised on every text change, whether typed, appended or set through ValeurDate or
        /// strValeurDate.
        /// </summary>
        internal event EventHandler DateChange;
        #endregion

        /// <summary>
        /// Upper bound checked by AppendValeur, and its digit count sets how far a partial entry is
        /// padded. The constructor always overwrites it.
        /// </summary>
        private int _max = 9999;

        public DateGeneriqueBox(TypeDateValeur pDate, int pMax)
        {
            // instancie les controles
            _tbxBox = new TextBox();
            _type = pDate;
            _max = pMax;

            // definie les caracteristiques de chaque controle
            _tbxBox.BorderStyle = BorderStyle.None;
            _tbxBox.BackColor = Color.White;
            // Day and month boxes take two characters.
            _tbxBox.MaxLength = 2;
            
            // Day and month boxes are as wide as a single "9"; a year box is as wide as four
            // underscores. The height is fixed at 20 in every case.
            Size _size = TextRenderer.MeasureText("9", _tbxBox.Font);
            if (_type == TypeDateValeur.Annee)
            {
                _tbxBox.MaxLength = 4;
                _size = TextRenderer.MeasureText("____",_tbxBox.Font);
            }

            _tbxBox.Size = new Size(_size.Width,20);
        
            // When no menu is set, a translucent menu without an image margin is created to hold
            // the "today" item.
            if (_tbxBox.ContextMenuStrip == null)
            {
                _tbxBox.ContextMenuStrip = new ContextMenuStrip();
                _tbxBox.ContextMenuStrip.Opacity = 0.6;
                _tbxBox.ContextMenuStrip.ShowImageMargin = false;
                _tbxBox.ContextMenuStrip.ShowItemToolTips = true;
            }
            _tlbsDNow = new ToolStripButton("Date d'aujourd'hui");
            _tlbsDNow.Size = TextRenderer.MeasureText("Date d'aujourd'hui",_tbxBox.Font);
            _tlbsDNow.ToolTipText = "Affiche la date d'aujourd'hui(Ctrl+D)";
            _tbxBox.ContextMenuStrip.Items.Add(_tlbsDNow);
            // Caps the menu at the item's text width and 26 pixels high.
            _tbxBox.ContextMenuStrip.MaximumSize = new Size(_tlbsDNow.Size.Width,26);
            _tlbsDNow.Click += new EventHandler(tlbsDNowClick);
            
            // defini les delegues d'evenement de chaque controle
            _tbxBox.ContextMenuStripChanged += new EventHandler(boxContextMenuStripChanged);
            _tbxBox.TextChanged += new EventHandler(boxTextChanged);
            _tbxBox.KeyDown += new KeyEventHandler(boxKeyDown);
            _tbxBox.MouseClick += new MouseEventHandler(boxMouseClick);
            _tbxBox.DoubleClick += new EventHandler(boxDoubleClick);
            _tbxBox.Leave += new EventHandler(boxLeave);
            _tbxBox.KeyPress += new KeyPressEventHandler(boxKeyPress);
            // Subscribed after boxTextChanged, so on the same change FinSaisie is raised before
            // DateChange.
            _tbxBox.TextChanged += new EventHandler(_tbxBox_TextChanged);
         }

        void _tbxBox_TextChanged(object sender, EventArgs e)
        {
            OnDateChange();
        }

		/// <summary>
		/// Replace le curseur au debut du contrôle si on sort avec un seul caractère.
		/// </summary>
		/// <param name="pSender"></param>
		/// <param name="pArg"></param>
        private void boxLeave(object pSender, EventArgs pArg)
        {
            // Calling Focus from Leave keeps focus in the box while it holds exactly one
            // character. An empty box, or one with two or more characters, lets focus move on.
            if (_tbxBox.Text.Length == 1)
            {
                _tbxBox.Focus();
            }
        }

        private void OnDateChange()
        {
            if (DateChange != null)
            {
                DateChange(this, new EventArgs());
            }
        }

        private void tlbsDNowClick(object pSender, EventArgs pArg)
        {
            // Raised with null event arguments.
            if (DateNowClic != null) DateNowClic(this, null);
        }

        private void boxContextMenuStripChanged(object pSender, EventArgs pArg)
        {
            _tbxBox.ContextMenuStrip.Items.Add(_tlbsDNow);
            _tbxBox.ContextMenuStrip.MaximumSize = new Size(_tlbsDNow.Size.Width, 26);
        }


        private void boxDoubleClick(object sender, EventArgs e)
        {
            if (DoubleClick != null) DoubleClick(this, e);
        }

        private void boxMouseClick(object sender, MouseEventArgs e)
        {
            if (Click != null) Click(this, e);
        }

        private void boxKeyPress(object sender, KeyPressEventArgs e)
        {
            // A blocked box marks every character as handled, so nothing is inserted.
            if (Bloque)
            {
                e.Handled = true;
            }
            else
            {
                if ((KeyPress != null) && (_bloqueSaisie == false))
                    KeyPress(this, e);
            }
        }

        private void boxKeyDown(object sender, KeyEventArgs e)
        {
            if (Bloque)
            {
                // SuppressKeyPress also stops the matching KeyPress, so a blocked box accepts no
                // typing.
                e.SuppressKeyPress = true;
            }
            else
            {
                bool invoke = true;
                // Only editing and navigation keys, the letter D, top-row and numpad digits, F4
                // and Alt pass through. Any other key is suppressed and is not forwarded to
                // KeyDown.
                switch (e.KeyCode)
                {
                    case Keys.Back:
                    case Keys.Left:
                    case Keys.Right:
                    case Keys.Delete:
                    case Keys.Home:
                    case Keys.End:
                    case Keys.D:
                    case Keys.D0:
                    case Keys.D1:
                    case Keys.D2:
                    case Keys.D3:
                    case Keys.D4:
                    case Keys.D5:
                    case Keys.D6:
                    case Keys.D7:
                    case Keys.D8:
                    case Keys.D9:
                    case Keys.NumPad0:
                    case Keys.NumPad1:
                    case Keys.NumPad2:
                    case Keys.NumPad3:
                    case Keys.NumPad4:
                    case Keys.NumPad5:
                    case Keys.NumPad6:
                    case Keys.NumPad7:
                    case Keys.NumPad8:
                    case Keys.NumPad9:
                    case Keys.F4:
                    case Keys.Alt: break;
                    default: e.SuppressKeyPress = true; invoke = false; break;
                }
                if ((KeyDown != null) && (invoke == true) && (Bloque == false))
                    KeyDown(this, e);
            }
        }

        private void boxTextChanged(object sender, EventArgs e)
        {
            // For example, typing "0" then "5" in a day box gives "05" and raises FinSaisie.
            // Setting ValeurDate to 12 raises it too.
            if ((_tbxBox.Text.Length >= 2) && (_type != TypeDateValeur.Annee) && (_bloqueSaisie == false))
            {
                if (FinSaisie != null) FinSaisie(this, null);
            }
        }

        public Color FondColor
        {
            get { return _tbxBox.BackColor; }
            set { _tbxBox.BackColor = value; }
        }

        public Control Control
        {
            get { return _tbxBox; }
        }

        public int ValeurDate
        {
            get
            {
                // An empty box reads as 0.
                if (string.IsNullOrEmpty(_tbxBox.Text))
                {
                    return 0;
                }
                else
                {
                    return Int32.Parse(_tbxBox.Text);
                }
            }
            // The number is written without padding, so 5 becomes "5". The TextChanged handlers
            // then run.
            set { _tbxBox.Text = value.ToString(); }
        }

        public string strValeurDate
        {
            get { return _tbxBox.Text; }
            set { _tbxBox.Text = value; }
        }

        public Point Location
        {
            get { return _tbxBox.Location; }
            set { _tbxBox.Location = value; }
        }

        public int Width
        {
            get { return _tbxBox.Size.Width; }
            set { _tbxBox.Width = value; }
        }

        public int Height
        {
            get { return _tbxBox.Size.Height; }
        }

        public bool Visible
        {
            get { return _tbxBox.Visible; }
            set { _tbxBox.Visible = value; }
        }

        /// <summary>
        /// Boolen précisant si le contrôle dispose du focus
        /// </summary>
        public bool Selectionner
        {
            get { return _selectionner; }
        }

        /// <summary>
        /// Type de contrôle (jour, mois ou année)
        /// </summary>
        public TypeDateValeur Type
        {
            get { return _type; }
        }

        /// <summary>
        /// Contrôle verrouillé ou non
        /// </summary>
        public bool Bloque
        {
            get { return _bloqueSaisie; }
            set { _bloqueSaisie = value; }
        }

        public Color CouleurSelection
        {
            get { return _couleurSelection; }
            set { _couleurSelection = value; }
        }

        public Color CouleurChangement
        {
            get { return _couleurChangement; }
            set { _couleurChangement = value; }
        }

        public bool TabStop
        {
            get { return _tbxBox.TabStop; }
            set { _tbxBox.TabStop = value; }
        }

        public void Selectionne()
        {
            // A box that shows the change colour keeps it; it is neither highlighted nor marked as
            // selected.
            if (FondColor != CouleurChangement)
            {
                FondColor = CouleurSelection;
                _tbxBox.ForeColor = Color.White;
                _selectionner = true;
            }
        }

        public void DeSelectionne()
        {
            // The caret position is read before recolouring and written back afterwards, but only
            // when the box is actually recoloured.
            int iSelectionStart = _tbxBox.SelectionStart;
            if (FondColor != CouleurChangement)
            {
                FondColor = Color.White;
                _tbxBox.ForeColor = Color.Black;
                _tbxBox.SelectionStart = iSelectionStart;
                _selectionner = false;
            }
        }

        /// <summary>
        /// Lets the parent raise the navigation event from outside, with null event arguments.
        /// </summary>
        public void InvokeDeplacementVersLaGauche()
        {
            if (DeplacementVersLaGauche != null)
            {
                DeplacementVersLaGauche(this, null);
            }
        }

        public void InvokeDeplacementVersLaDroite()
        {
            if (DeplacementVersLaDroite != null)
            {
                DeplacementVersLaDroite(this, null);
            }
        }

        public void AppendValeur(int pValeur)
        {
            
            // Pads the candidate with zeros to the digit count of _max. With _max 31 and empty
            // text, the padding is 1: typing 4 tests 40 and is refused, typing 3 tests 30 and is
            // kept. Then "3" followed by 2 tests 32 and is refused. On a full field the padding is
            // negative and the digit is refused.
            int _complement = _max.ToString().Length - (1 + _tbxBox.Text.Length);
            // The candidate is the current text with the new digit appended, before any padding.
            int nouvelleValeur = Int32.Parse(_tbxBox.Text + pValeur);
            
            if (_complement > 0)
            {
                nouvelleValeur *= (int)Math.Pow(10, _complement);
            }

            // A negative padding means the field is already as long as _max has digits.
            if (_complement >= 0 && _max >= nouvelleValeur)
            {
                _tbxBox.Text = _tbxBox.Text + pValeur;
                // Moves the caret to the end so the next digit is appended after this one.
                _tbxBox.SelectionStart = _tbxBox.Text.Length;
            }
        }
    
    }
}
