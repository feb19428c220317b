/*
 * Builds a date-entry control from three DateGeneriqueBox fields (day, month, year) separated by
 * two "/" labels; a subclass can hide the day field. Keystrokes, clicks and arrow moves on any
 * field are routed to shared handlers, which move focus between fields, select their contents and
 * keep exactly one field as the tab stop. The fields' own DateChange events are relayed as this
 * control's DateChange, except while Clear or the Date setter suspend it through
 * _onDateChangeActif. When focus leaves the control, the whole date is checked, a two-digit year
 * is expanded, and on error a message is shown and the faulty field gets focus again.
 */
using System;using System.Windows.Forms;using System.Drawing;using System.Drawing.Text;using System.ComponentModel;using System.Data;using System.IO;using System.Collections.Generic;using System.Reflection;using System.Reflection.Emit;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Framework.Win;
namespace VALVIDEX.Framework.Win.Composants {
    [ToolboxBitmap("n:\\Commun\\informatique\\images\\composants\\VALVIDEXDate.bmp")]
    [Prefixe("dtc")]
    public class VALVIDEXDate : UserControl {
        /// <summary>
        /// Each field is created once in the constructor and kept for the control's lifetime; the
        /// handlers below reach them directly rather than through the event sender.
        /// </summary>
        internal DateGeneriqueBox _dgbJour;
        internal DateGeneriqueBox _dgbMois;
        internal DateGeneriqueBox _dgbAnnee;
        
        /// <summary>
        /// Notification de changement de la date.
        /// </summary>
        [Browsable(true)]
        [Description(@"Notification de changement de la date.")]
        public event System.EventHandler DateChange;
        
        /// <summary>
        /// The two separator labels: one between day and month, one between month and year.
        /// </summary>
        private System.Windows.Forms.Label _lblSlash1;
        private System.Windows.Forms.Label _lblSlash2;
        
        // Si toutes les dates sont selectionne ou non
        private bool _selectionAll;
        
        /// <summary>
        /// When false, OnDateChange raises nothing. Clear and the Date setter turn it off while
        /// they write several fields, so subscribers get one notification at the end instead of one
        /// per field.
        /// </summary>
        private bool _onDateChangeActif;
        private bool _lectureSeule;
        
        /// <summary>
        /// While this base constructor runs, the object already has its final runtime type, so
        /// GestionJour is correct even here in the subclass.
        /// </summary>
        public VALVIDEXDate() {
            // Au changement de date, notifier le changement
            _onDateChangeActif = true;
            
            // Création du 'cadre'
            this.BackColor = Color.White;
            // The maximum values passed here are 31 for the day, 12 for the month and 9999 for the
            // year.
            this.BorderStyle = BorderStyle.Fixed3D;
            _dgbAnnee = new DateGeneriqueBox(DateGeneriqueBox.TypeDateValeur.Annee, 9999);
            _dgbJour = new DateGeneriqueBox(DateGeneriqueBox.TypeDateValeur.Jour, 31);
            _dgbMois = new DateGeneriqueBox(DateGeneriqueBox.TypeDateValeur.Mois, 12);
            // Only the day field starts as a tab stop, mirroring the control's own TabStop. The
            // other handlers keep this rule: a single field carries the tab stop at any time.
            _dgbJour.Control.TabStop = TabStop;
            _dgbAnnee.Control.TabStop = false;
            _dgbMois.Control.TabStop = false;
            
            _dgbJour.Control.TabIndex = 1;
            _dgbAnnee.Control.TabIndex = 2;
            _dgbMois.Control.TabIndex = 3;
            
            _lblSlash1 = new System.Windows.Forms.Label();
            _lblSlash2 = new System.Windows.Forms.Label();

            // "/" de séparation du jour/mois et du mois/annee
            _lblSlash1.Text = "/";
            // Each label is sized to the measured width of "/" so the fields that follow can be
            // placed right after it.
            _lblSlash1.Size = TextRenderer.MeasureText("/", _lblSlash1.Font);
            _lblSlash1.Font = new Font("arial", 12);
            _lblSlash2.Text = "/";
            _lblSlash2.Size = TextRenderer.MeasureText("/", _lblSlash2.Font);
            _lblSlash2.Font = new Font("arial", 12);
            
            // Fields are laid out left to right at y=1, each starting at the right edge of the one
            // before: day at x=2, then slash, month, slash, year.
            _dgbJour.Location = new Point(2, 1);
            _lblSlash1.Location = new Point(_dgbJour.Width + 2, 1);
            _dgbMois.Location = new Point(_lblSlash1.Location.X + _lblSlash1.Width, 1);
            _lblSlash2.Location = new Point(_dgbMois.Location.X + _dgbMois.Width, 1);
            _dgbAnnee.Location = new Point(_lblSlash2.Location.X + _lblSlash2.Width, 1);
            // The height is fixed at 20. The width is the sum of the parts, and the day's width is
            // left out when there is no day field.
            Size = new System.Drawing.Size(_dgbAnnee.Width + (GestionJour ? _dgbJour.Width : 0) + _dgbMois.Width + _lblSlash1.Width + _lblSlash2.Width, 20);
            
            // Ajout des objets sur le control
            Controls.Add(_dgbAnnee.Control);
            Controls.Add(_lblSlash1);
            Controls.Add(_dgbMois.Control);
            Controls.Add(_lblSlash2);
            Controls.Add(_dgbJour.Control);
            
            // Affectation des handler au control
            SizeChanged += new EventHandler(VALVIDEXDateSizeChanged);
            // Leave triggers the full validation of the date (VALVIDEXDateLeave).
            Leave += new EventHandler(VALVIDEXDateLeave);
            
            // Affectation des handler aux DateGeneriqueBox
            _dgbJour.FinSaisie += new EventHandler(jourFinSaisie);
            // FinSaisie on day or month moves focus to the next field. DeplacementVersLaGauche and
            // DeplacementVersLaDroite are the left and right jumps between neighbours. The year
            // has no right neighbour and the day has no left neighbour, so those two are not
            // wired.
            _dgbMois.FinSaisie += new EventHandler(moisFinSaisie);
            _dgbMois.DeplacementVersLaGauche += new EventHandler(moisDeplacementVersLaGauche);
            _dgbAnnee.DeplacementVersLaGauche += new EventHandler(anneeDeplacementVersLaGauche);
            _dgbJour.DeplacementVersLaDroite += new EventHandler(jourDeplacementVersLaDroite);
            _dgbMois.DeplacementVersLaDroite += new EventHandler(moisDeplacementVersLaDroite);
            _dgbAnnee.Click += new MouseEventHandler(DateClick);
            _dgbJour.Click += new MouseEventHandler(DateClick);
            _dgbMois.Click += new MouseEventHandler(DateClick);
            _dgbAnnee.KeyDown += new KeyEventHandler(DateKeyDown);
            _dgbJour.KeyDown += new KeyEventHandler(DateKeyDown);
            _dgbMois.KeyDown += new KeyEventHandler(DateKeyDown);
            _dgbJour.DoubleClick += new EventHandler(DateDoubleClick);
            _dgbMois.DoubleClick += new EventHandler(DateDoubleClick);
            _dgbAnnee.DoubleClick += new EventHandler(DateDoubleClick);
            _dgbAnnee.DateNowClic += new EventHandler(DateNowClic);
            _dgbMois.DateNowClic += new EventHandler(DateNowClic);
            _dgbJour.DateNowClic += new EventHandler(DateNowClic);
            _dgbAnnee.KeyPress += new KeyPressEventHandler(DateKeyPress);
            _dgbMois.KeyPress += new KeyPressEventHandler(DateKeyPress);
            _dgbJour.KeyPress += new KeyPressEventHandler(DateKeyPress);
            _dgbAnnee.Control.Enter += new EventHandler(ControlEnter);
            _dgbMois.Control.Enter += new EventHandler(ControlEnter);
            _dgbJour.Control.Enter += new EventHandler(ControlEnter);
            _dgbAnnee.DateChange += new EventHandler(dgbDateChange);
            _dgbMois.DateChange += new EventHandler(dgbDateChange);
            _dgbJour.DateChange += new EventHandler(dgbDateChange);
            // Entering the whole control hands focus on to one of its fields (VALVIDEXDateEnter).
            Enter += new EventHandler(VALVIDEXDateEnter);
        }
        /// <summary>
        /// Any change in one field is reported as a change of the whole date, subject to the
        /// _onDateChangeActif switch.
        /// </summary>
        private void dgbDateChange(object sender, EventArgs e) {
            OnDateChange();
        }
        /// <summary>
        /// False only for the VALVIDEXDateSansJour subclass, which hides the day field. Every
        /// layout, selection and validation branch checks this.
        /// </summary>
        private Boolean GestionJour {
            get {
                return !(this is VALVIDEXDateSansJour);
            }
        }

        /// <summary>
        /// The field that gets focus becomes the only tab stop. Pressing Tab from it then leaves
        /// the composite control instead of stepping to the next field.
        /// </summary>
        private void ControlEnter(object pSender, EventArgs pArg) {
            TextBox t = (TextBox)pSender;
            _dgbAnnee.Control.TabStop = false;
            _dgbMois.Control.TabStop = false;
            _dgbJour.Control.TabStop = false;
            t.TabStop = TabStop;
        }
        
        /// <summary>
        /// Déclanche l'évenement de changement de date.
        /// </summary>
        private void OnDateChange() {
            // Fires only when notification is not suspended and at least one handler is attached.
            if (_onDateChangeActif && DateChange != null) {
                DateChange(this, new System.EventArgs());
            }
        }
        
        /// <summary>
        /// Gestion des caractére diffentes des chiffres et du clavier numérique.
        /// </summary>
        protected void DateKeyPress(object pSender, KeyPressEventArgs pArg) {
            // In read-only mode every character is swallowed before it reaches a field.
            if (LectureSeule) {
                pArg.Handled = true;
                return;
            }
            DateGeneriqueBox d = (DateGeneriqueBox)pSender; // Pour amélioration future
            // Letters, punctuation and separators are always swallowed. Any other non-digit, such
            // as a control character, passes through to the TextBox.
            if (Char.IsLetter(pArg.KeyChar)) {
                // aucune montée de lettre(s)
                pArg.Handled = true;
            }
            // Digits are marked handled, so the TextBox never inserts them itself. AppendValeur
            // adds the digit to whichever field has focus, which is not always the field that
            // raised the event.
            if (Char.IsDigit(pArg.KeyChar)) {
                pArg.Handled = true;
                if (GetPremierFocused().Type != DateGeneriqueBox.TypeDateValeur.Annee) {
                    // Ajout du nombre
                    GetPremierFocused().AppendValeur(int.Parse(pArg.KeyChar.ToString()));
                } else {
                    // Ajout du nombre
                    if ((((TextBox)GetPremierFocused().Control).Text).Length < 4) {
                        // The year accepts at most four typed digits. Day and month length is left
                        // to DateGeneriqueBox and to the KeyDown handler, which moves on after two
                        // characters.
                        GetPremierFocused().AppendValeur(int.Parse(pArg.KeyChar.ToString()));
                    }
                }
            }
            if (Char.IsPunctuation(pArg.KeyChar)) {
                pArg.Handled = true;
            }
            if (Char.IsSeparator(pArg.KeyChar)) {
                pArg.Handled = true;
            }
        }
        
        /// <summary>
        /// Switch avec le champ sélectionné de la date.
        /// </summary>
        private void VALVIDEXDateEnter(object pSender, EventArgs pArg) {
            // si refus de la date
            if (_dgbJour.FondColor == _dgbJour.CouleurChangement)
                _dgbJour.FondColor = Color.White;
            // All three backgrounds are compared against the day field's change colour, and any
            // field showing it is reset to white.
            if (_dgbMois.FondColor == _dgbJour.CouleurChangement)
                _dgbMois.FondColor = Color.White;
            if (_dgbAnnee.FondColor == _dgbJour.CouleurChangement)
                _dgbAnnee.FondColor = Color.White;
            
            // Accés au champ
            if (!String.IsNullOrEmpty(_dgbJour.strValeurDate)) {
                // Focus goes to the day unless the month or the year already has a selection.
                // Otherwise it goes to the month unless the year is selected. If the day is empty,
                // focus is left where it is.
                if (GestionJour && !_dgbMois.Selectionner && !_dgbAnnee.Selectionner) {
                    _dgbJour.Control.Focus();
                    _dgbJour.Selectionne();
                    _dgbAnnee.Control.TabStop = false;
                    _dgbMois.Control.TabStop = false;
                    _dgbJour.Control.TabStop = TabStop;
                } else {
                    if (!_dgbAnnee.Selectionner) {
                        _dgbMois.Control.Focus();
                        _dgbMois.Selectionne();
                        _dgbAnnee.Control.TabStop = false;
                        _dgbMois.Control.TabStop = TabStop;
                    }
                }
            }
        }
        
        /// <summary>
        /// Deplacement vers la droite au changement d'element de la date.
        /// </summary>
        private void moisDeplacementVersLaDroite(object pSender, EventArgs pArg) {
            // Moves right from month to year. The year's content is selected only if it has some,
            // and the tab stop follows the new field.
            _dgbAnnee.Control.Focus();
            if (!String.IsNullOrEmpty(_dgbAnnee.strValeurDate)) {
                _dgbAnnee.Selectionne();
            }
            _dgbJour.Control.TabStop = false;
            _dgbAnnee.Control.TabStop = TabStop;
            _dgbMois.Control.TabStop = false;
        }
        
        /// <summary>
        /// Deplacement vers la droite au changement d'element de la date.
        /// </summary>
        private void jourDeplacementVersLaDroite(object pSender, EventArgs pArg) {
            // Moves right from day to month, with the same select-if-filled and tab-stop steps as
            // the other moves.
            _dgbMois.Control.Focus();
            if (!String.IsNullOrEmpty(_dgbMois.strValeurDate)) {
                _dgbMois.Selectionne();
            }
            _dgbJour.Control.TabStop = false;
            _dgbAnnee.Control.TabStop = false;
            _dgbMois.Control.TabStop = TabStop;
        }
        
        /// <summary>
        /// Affecte la date du jour et sélectionne toute la date.
        /// </summary>
        private void DateNowClic(object pSender, EventArgs pArg) {
            // Each part is formatted from its own DateTime.Now call.
            _dgbJour.strValeurDate = DateTime.Now.ToString("dd");
            _dgbMois.strValeurDate = DateTime.Now.ToString("MM");
            _dgbAnnee.strValeurDate = DateTime.Now.ToString("yyyy");
            
            // Leaves the whole date selected, so the next key press replaces it entirely (see the
            // default branch of DateKeyDown).
            SelectAll();
        }
        
        /// <summary>
        /// Au double clic, sélection du seul champ cliqué.
        /// </summary>
        private void DateDoubleClick(object pSender, EventArgs pArg) {
            DateGeneriqueBox p = (DateGeneriqueBox)pSender; // Pour amélioration future
            // Clears any whole-date selection first, then selects the clicked field alone if it
            // has a value.
            DeselectAll();
            if (!String.IsNullOrEmpty(p.strValeurDate)) {
                p.Selectionne();
            }
        }
        /// <summary>
        /// Gestion des touches d'effacement et de déplacement dans la date.
        /// </summary>
        protected void DateKeyDown(object pSender, KeyEventArgs pArg) {
            // SuppressKeyPress also stops the following KeyPress, so no editing key gets through
            // in read-only mode.
            if (LectureSeule) {
                pArg.SuppressKeyPress = true;
                return;
            }
            // The sender is the field that received the key. All branches act on it or on its
            // neighbours.
            DateGeneriqueBox d = (DateGeneriqueBox)pSender; // Pour amélioration future
            switch (pArg.KeyCode) {
                // Backspace in an empty field, with no whole-date selection, jumps left to the
                // previous field.
                case Keys.Back:
                    if (String.IsNullOrEmpty(d.strValeurDate) && !_selectionAll)
                        d.InvokeDeplacementVersLaGauche();
                    
                    // When the whole date is selected, Backspace clears every field and puts focus
                    // and the tab stop back on the first field (day, or month without a day).
                    if (_selectionAll) {
                        if (GestionJour) {
                            _dgbJour.Control.TabStop = TabStop;
                            _dgbMois.Control.TabStop = false;
                        }else {
                            _dgbMois.TabStop = TabStop;
                        }
                        _dgbAnnee.Control.TabStop = false;

                        DeselectAll();
                        Clear();
                        if (GestionJour) {
                            _dgbJour.Control.Focus();
                        }else {
                            _dgbMois.Control.Focus();
                        }
                    }
                    // A selection limited to this field empties only this field.
                    if (d.Selectionner) { // Backspace(ou si caractére selectionner)
                        d.strValeurDate = String.Empty;
                        DeselectAll();
                        break;
                    }
                    break;
                // Delete mirrors Backspace, except that it never jumps left. Its key press is
                // always suppressed.
                case Keys.Delete:
                    if (_selectionAll) {
                        if (GestionJour) {
                            _dgbJour.Control.TabStop = TabStop;
                            _dgbMois.Control.TabStop = false;
                        }else {
                            _dgbMois.Control.TabStop = TabStop;
                        }
                        _dgbAnnee.Control.TabStop = false;
                        
                        DeselectAll();
                        Clear();
                        if (GestionJour) {
                            _dgbJour.Control.Focus();
                        }else {
                            _dgbMois.Control.Focus();
                        }
                    }
                    if (d.Selectionner) { // Delete(ou si caractére selectionner)
                        d.strValeurDate = String.Empty;
                        DeselectAll();
                    }
                    pArg.SuppressKeyPress = true;
                    break;
                // The key is always suppressed, so the caret never moves inside a field. The jump
                // left happens only outside the day field and when the field does not hold exactly
                // one character.
                case Keys.Left:
                    if (d.Type == DateGeneriqueBox.TypeDateValeur.Jour ||d.strValeurDate.Length == 1) {
                        pArg.SuppressKeyPress = true;
                    } else {
                        pArg.SuppressKeyPress = true;
                        DeselectAll();
                        d.InvokeDeplacementVersLaGauche();
                    }
                    break;
                case Keys.Right:
                    // Mirror of Left: no jump from the year field or from a field holding one
                    // character.
                    if (d.Type == DateGeneriqueBox.TypeDateValeur.Annee || d.strValeurDate.Length == 1) {
                        pArg.SuppressKeyPress = true;
                    } else {
                        pArg.SuppressKeyPress = true;
                        DeselectAll();
                        d.InvokeDeplacementVersLaDroite();
                    }
                    break;
                case Keys.D:
                    // Only Ctrl+D is a shortcut (today's date). A plain D falls through to nothing
                    // here and is then swallowed as a letter in DateKeyPress.
                    if(!pArg.Control) break;
                    DateNowClic(this, null);
                    break;
                case Keys.Home:
                    // Home jumps to the first field (day, or month without a day) and selects it,
                    // under the same conditions as Left.
                    if (d.Type == DateGeneriqueBox.TypeDateValeur.Jour ||d.strValeurDate.Length == 1) {
                        pArg.SuppressKeyPress = true;
                    } else {
                        pArg.SuppressKeyPress = true;
                        DeselectAll();
                        if (GestionJour) {
                            _dgbJour.Control.Focus();
                            _dgbJour.Selectionne();
                        }else {
                            _dgbMois.Control.Focus();
                            _dgbMois.Selectionne();
                        }
                    }
                    break;
                case Keys.End:
                    // End jumps to the year and selects it, under the same conditions as Right.
                    if (d.Type == DateGeneriqueBox.TypeDateValeur.Annee || d.strValeurDate.Length == 1) {
                        pArg.SuppressKeyPress = true;
                    } else {
                        pArg.SuppressKeyPress = true;
                        DeselectAll();
                        _dgbAnnee.Control.Focus();
                        _dgbAnnee.Selectionne();
                    }
                    break;
                // F4 is listed so that it skips the default branch and leaves the fields
                // untouched.
                case Keys.F4:
                    break;
                // Any other key is treated as the start of new input. It wipes a whole-date
                // selection, or empties a field whose content is selected.
                default:
                    if (_selectionAll) {
                        DeselectAll();
                        Clear();
                        
                        if (GestionJour) {
                            _dgbJour.Control.Focus();
                        }else {
                            _dgbMois.Control.Focus();
                        }
                    }
                    if (d.Selectionner) {
                        d.DeSelectionne();
                        d.strValeurDate = String.Empty;
                    }
                    // A field that already holds two or more characters moves focus right first.
                    // For example, with the month at "12", a digit key sends focus to the year,
                    // and the KeyPress that follows appends to the year through GetPremierFocused.
                    if (d.strValeurDate.Length >= 2) {
                        d.InvokeDeplacementVersLaDroite();
                    }
                    break;
            }
        }
        
        /// <summary>
        /// Clic, selection de toute la date.
        /// </summary>
        private void DateClick(object pSender, MouseEventArgs pArg) {
            DateGeneriqueBox d = (DateGeneriqueBox)pSender; // Pour amélioration future
            // A single click selects the whole date, but only if at least one field has text. The
            // clicked field becomes the only tab stop.
            if (_dgbAnnee.Control.Text.Length != 0 || _dgbMois.Control.Text.Length != 0 || _dgbJour.Control.Text.Length != 0) {
                _selectionAll = true;
                SelectAll();
                _dgbJour.Control.TabStop = false;
                _dgbAnnee.Control.TabStop = false;
                _dgbMois.Control.TabStop = false;
                d.Control.TabStop = TabStop;
            }
        }
        

        /// <summary>
        /// Gestion du bouton back pour l'annee
        /// </summary>
        private void anneeDeplacementVersLaGauche(object pSender, EventArgs pArg) {
            // Moving left from the year focuses the month, with the caret at position 2, the end
            // of a two-digit value.
            _dgbMois.Control.Focus();
            ((TextBox)_dgbMois.Control).SelectionStart = 2;
            if (!String.IsNullOrEmpty(_dgbMois.strValeurDate)) {
                _dgbMois.Selectionne();
            }
            _dgbJour.Control.TabStop = false;
            _dgbAnnee.Control.TabStop = TabStop;
            _dgbMois.Control.TabStop = false;
        }
        
        /// <summary>
        /// Gestion du back pour le mois
        /// </summary>
        private void moisDeplacementVersLaGauche(object pSender, EventArgs pArg) {
            
            // Without a day field the month is the leftmost field, so there is nowhere to go.
            if (!GestionJour)
                return;
            
            _dgbJour.Control.Focus();
            ((TextBox)_dgbJour.Control).SelectionStart = 2;
            if (!String.IsNullOrEmpty(_dgbJour.strValeurDate)) {
                _dgbJour.Selectionne();
            }
            _dgbJour.Control.TabStop = TabStop;
            _dgbAnnee.Control.TabStop = false;
            _dgbMois.Control.TabStop = false;
        }
        
        /// <summary>
        /// Gestion pour la fin de selection d'un mois
        /// </summary>
        private void moisFinSaisie(object pSender, EventArgs pArg) {
            // passage à l'annee
            _dgbAnnee.Control.Focus();
            // Once the month is complete, focus passes to the year. An existing year is selected
            // so that typing replaces it.
            if (!String.IsNullOrEmpty(_dgbAnnee.strValeurDate)) {
                _dgbAnnee.Selectionne();
            }
            _dgbJour.Control.TabStop = false;
            _dgbAnnee.Control.TabStop = TabStop;
            _dgbMois.Control.TabStop = false;
        }
        
        /// <summary>
        /// Gestion pour la fin de selection d'un jour
        /// </summary>
        private void jourFinSaisie(object pSender, EventArgs pArg) {
            // passage au mois
            _dgbMois.Control.Focus();
            // Once the day is complete, focus passes to the month. An existing month is selected
            // so that typing replaces it.
            if (!String.IsNullOrEmpty(_dgbMois.strValeurDate)) {
                _dgbMois.Selectionne();
            }
            _dgbJour.Control.TabStop = false;
            _dgbAnnee.Control.TabStop = false;
            _dgbMois.Control.TabStop = TabStop;
        }
        
        /// <summary>
        /// Changement de la taille du control, change avec la taille du text
        /// </summary>
        private void VALVIDEXDateSizeChanged(object pSender, EventArgs pArg) {
            // Any resize is overridden by the computed size, so the control's width always follows
            // its parts. The 1×1 fallback covers a call made while any part is still null.
            if (_dgbAnnee != null && _dgbJour != null && _dgbMois != null && _lblSlash1 != null && _lblSlash2 != null) {
                Size = new System.Drawing.Size(_dgbAnnee.Width + (GestionJour ? _dgbJour.Width : 0) + _dgbMois.Width + _lblSlash1.Width + _lblSlash2.Width, 20);    
            }else {
                Size = new Size(1, 1);
            }
        }
        
        /// <summary>
        /// Verification de la date au changement de control
        /// </summary>
        private void VALVIDEXDateLeave(object pSender, EventArgs pArg) {
            // m records which field to refocus if a check throws. It is updated before each check,
            // so the catch block knows the culprit.
            DateGeneriqueBox.TypeDateValeur m = DateGeneriqueBox.TypeDateValeur.Jour;
            // The current read-only state is saved before the try, so both the normal path and the
            // catch restore the caller's value.
            bool lectureSeule = LectureSeule;
            try {
                m = DateGeneriqueBox.TypeDateValeur.Jour;
                // A date that is entirely empty is accepted: no message, only the selection is
                // cleared. The same holds without a day field when month and year are empty.
                if (!GestionJour 
                    || (GestionJour && String.IsNullOrEmpty(_dgbJour.strValeurDate))) {
                    if (String.IsNullOrEmpty(_dgbMois.strValeurDate)
                        && String.IsNullOrEmpty(_dgbAnnee.strValeurDate)) {
                        DeselectAll();
                        return;
                    }
                }

                // A partly filled date is rejected. m is set to the first empty field, checked in
                // the order day, month, year.
                if (String.IsNullOrEmpty(_dgbJour.strValeurDate) ||
                   String.IsNullOrEmpty(_dgbMois.strValeurDate) ||
                   String.IsNullOrEmpty(_dgbAnnee.strValeurDate)) {
                    if (String.IsNullOrEmpty(_dgbJour.strValeurDate)) {
                        m = DateGeneriqueBox.TypeDateValeur.Jour;
                    }else if(String.IsNullOrEmpty(_dgbMois.strValeurDate)) {
                        m = DateGeneriqueBox.TypeDateValeur.Mois;
                    }else if(String.IsNullOrEmpty(_dgbAnnee.strValeurDate)) {
                        m = DateGeneriqueBox.TypeDateValeur.Annee;
                    }
                    throw new Exception("Un champ est vide");
                }
                // The control is locked during the checks, so that typing cannot change the fields
                // while the message is shown. Both exit paths restore its former state.
                LectureSeule = true;

                // Month "00" and day "00" are rejected, and focus goes to the offending field.
                if (_dgbMois.strValeurDate == "00") {
                    m = DateGeneriqueBox.TypeDateValeur.Mois;
                    throw new Exception("Date invalide");
                }
                if (_dgbJour.strValeurDate == "00") {
                    m = DateGeneriqueBox.TypeDateValeur.Jour;
                    throw new Exception("Date invalide");
                }
                // An unset year (value 0) is checked as 2000, a leap year, so 29 February passes.
                // For example, day 31 with month 04 gives 30 days and is rejected, with focus back
                // on the day because m is still Jour.
                Int32 nbJoursDansLeMois = DateTime.DaysInMonth(_dgbAnnee.ValeurDate == 0 ? 2000 : _dgbAnnee.ValeurDate, _dgbMois.ValeurDate);
                
                if (_dgbJour.ValeurDate > nbJoursDansLeMois || _dgbJour.ValeurDate > nbJoursDansLeMois) {
                    throw new Exception("Date invalide");
                }
                
                // From here on, any failure is blamed on the year.
                m = DateGeneriqueBox.TypeDateValeur.Annee;
                if (_dgbAnnee.strValeurDate.Length < 4) {
                    // A two-digit year below 30 becomes 20xx, otherwise 19xx. For example, "25"
                    // becomes "2025" and "45" becomes "1945".
                    if (_dgbAnnee.strValeurDate.Length == 2) {
                        String tmp = _dgbAnnee.strValeurDate;
                        if (_dgbAnnee.ValeurDate < 30) {
                            _dgbAnnee.strValeurDate = "20" + tmp;
                        }else {
                            _dgbAnnee.strValeurDate = "19" + tmp;
                        }
                    }
                    // One or three digits are rejected. A shorter year that was expanded is
                    // checked by building a DateTime, whose exception lands in the catch. A
                    // four-digit year skips that construction.
                    if (_dgbAnnee.strValeurDate.Length == 1  || _dgbAnnee.strValeurDate.Length == 3) {
                        throw new Exception("Taille de la date incorrecte");
                    }else {
                        DateTime dt = new DateTime(_dgbAnnee.ValeurDate, _dgbMois.ValeurDate, _dgbJour.ValeurDate);
                    }
                }
                
                DeselectAll();
                LectureSeule = lectureSeule;
            }catch (Exception e) {
                // The exception message is shown as a warning. Then only the field named by m is
                // focused and selected.
                MessageOutil.VALVIDEXAttention(e.Message);
                DeselectAll();
                switch (m) {
                    case DateGeneriqueBox.TypeDateValeur.Jour:
                        _dgbJour.Control.Focus();
                        _dgbJour.Selectionne();
                        break;
                    case DateGeneriqueBox.TypeDateValeur.Mois:
                        _dgbMois.Control.Focus();
                        _dgbMois.Selectionne();
                        break;
                    case DateGeneriqueBox.TypeDateValeur.Annee:
                        _dgbAnnee.Control.Focus();
                        _dgbAnnee.Selectionne();
                        break;
                }
                LectureSeule = lectureSeule;
            }
        }
        
        /// <summary>
        /// Returns the field that holds keyboard focus, or the day field when none does. For this
        /// reason, typed digits go to the day by default.
        /// </summary>
        private DateGeneriqueBox GetPremierFocused() {
            if (_dgbJour.Control.Focused)
                return _dgbJour;
            if (_dgbMois.Control.Focused)
                return _dgbMois;
            if (_dgbAnnee.Control.Focused)
                return _dgbAnnee;
            return _dgbJour;
        }
        
        /// <summary>
        /// Selection de toutes les date
        /// </summary>
        public void SelectAll() {
            // Sets the flag the keyboard handlers read to treat the next key as replacing the
            // whole date.
            _selectionAll = true;
            _dgbAnnee.Selectionne();
            if (GestionJour) {
                _dgbJour.Selectionne();
            }
            _dgbMois.Selectionne();
        }
        
        /// <summary>
        /// Deselectionne toutes les date
        /// </summary>
        public void DeselectAll() {
            // Clears the whole-date flag as well as each field's selection.
            _selectionAll = false;
            _dgbAnnee.DeSelectionne();
            if (GestionJour) {
                _dgbJour.DeSelectionne();
            }
            _dgbMois.DeSelectionne();
        }
        
        /// <summary>
        /// Efface les donnée des date
        /// </summary>
        public void Clear() {
            // Notifications are suspended while the fields are emptied, then exactly one
            // DateChange is raised at the end.
            _onDateChangeActif = false;

            // The tab stop returns to the first field (day, or month without a day), and the
            // others lose it.
            _dgbAnnee.strValeurDate = null;
            _dgbAnnee.Control.TabStop = false;
            _dgbMois.strValeurDate = null;
            if (GestionJour) {
                _dgbJour.strValeurDate = null;
                _dgbMois.Control.TabStop = false;
                _dgbJour.Control.TabStop = TabStop;
            } else {
                _dgbMois.Control.TabStop = TabStop;
            }

            _onDateChangeActif = true;
            OnDateChange();
        }

        /// <summary>
        /// Obtient ou affecte la date.
        /// </summary>
        public System.Nullable<DateTime> Date {
            get {
                // Returns null if any field is empty.
                if (String.IsNullOrEmpty(_dgbMois.strValeurDate)
                    || String.IsNullOrEmpty(_dgbAnnee.strValeurDate)
                    || String.IsNullOrEmpty(_dgbJour.strValeurDate))
                    return null;
                
                // Fields that do not form a real date, such as 30/02, make the constructor throw,
                // and the getter returns null instead.
                try {
                    return new DateTime(_dgbAnnee.ValeurDate, _dgbMois.ValeurDate, _dgbJour.ValeurDate);
                } catch (Exception) {
                    return null;
                }
            }
            set {
                // Writes the date as "dd", "MM" and "yyyy" with notifications suspended, then
                // raises a single DateChange.
                if (value != null) {
                    _onDateChangeActif = false;
                    _dgbJour.strValeurDate = value.Value.ToString("dd");
                    _dgbMois.strValeurDate = value.Value.ToString("MM");
                    _dgbAnnee.strValeurDate = value.Value.ToString("yyyy");
                    _onDateChangeActif = true;
                    OnDateChange();
                } else {
                    // Assigning null empties the control through Clear, which also raises
                    // DateChange.
                    Clear();
                }
            }
        }

        /// <summary>
        /// Permet d'empêcher la saisie dans le controle.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("*VALVIDEX")]
        [DefaultValue(false)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description(@"Permet d'empêcher la saisie dans le controle.")]
        public Boolean LectureSeule {
            get {
                return _lectureSeule;
            }
            set {
                // Read-only mode is forwarded to each field's Bloque. The key handlers also test
                // it directly.
                _lectureSeule = value;
                _dgbJour.Bloque = _lectureSeule;
                _dgbMois.Bloque = _lectureSeule;
                _dgbAnnee.Bloque = _lectureSeule;
            }
        }
        protected override void OnTabStopChanged(EventArgs e) {
            // At most one of these flags ends up true, so at most one field receives the tab stop.
            Boolean tsJour = false, tsMois = false, tsAnnee2 = false;
            
            if(TabStop) {
                // With TabStop on, the tab stop goes to the year if the year is filled, else to
                // the month if the month is filled, else to the first field (day, or month without
                // a day).
                if(String.IsNullOrEmpty(_dgbAnnee.strValeurDate)) { // Si temps pas remplie
                    if(String.IsNullOrEmpty(_dgbMois.strValeurDate)) {
                        if (GestionJour){
                            tsJour = true;
                        }else {
                            tsMois = true;
                        }
                    }else {
                        tsMois = true;
                    }
                }else {
                    tsAnnee2 = true;
                }
            }
            
            // The day is changed only when the control has a day field. The null checks guard a
            // call made before the fields exist.
            if (_dgbJour != null && GestionJour)
                _dgbJour.TabStop = tsJour;
            if (_dgbMois != null)
                _dgbMois.TabStop = tsMois;
            if (_dgbAnnee != null)
                _dgbAnnee.TabStop = tsAnnee2;
            
            base.OnTabStopChanged(e);
        }

        protected override void OnEnabledChanged(EventArgs e) {
            // Enabled uses the window colour and disabled uses the button-face colour. The same
            // colour is copied to each field so the control looks like one box.
            BackColor = Enabled ? SystemColors.Window : SystemColors.ButtonFace;
            _dgbAnnee.Control.BackColor = BackColor;
            _dgbMois.Control.BackColor = BackColor;
            _dgbJour.Control.BackColor = BackColor;
            
            base.OnEnabledChanged(e);
        }
    }
}
