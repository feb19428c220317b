/*
 * Currency picker built on VALVIDEXComboBox that shows the selected currency's ISO code and
 * replaces the native drop-down with a three-column ListView (country, ISO code, currency name).
 * The combo items and the list rows are filled in the same order from Devise.ListeDevises, after
 * one empty entry in each, so a row index is also a combo index. Opening the drop-down places the
 * list in the parent under the combo and disables the combo. Clicking the list or leaving it
 * copies the chosen row into SelectedIndex, removes the list and re-enables the combo. Selection
 * can also be read or set by Devise object or ISO text.
 */
using System;using System.Windows.Forms;using System.Drawing;using System.Drawing.Text;using System.ComponentModel;using System.Data;using System.IO;using System.Collections.Generic;using System.Reflection;using System.Reflection.Emit;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Framework.Win;
namespace VALVIDEX.Framework.Win.Composants {
    [Prefixe("dvs")]
    public class VALVIDEXDevise : VALVIDEXComboBox {
        /// <summary>
        /// Pour ne pas utiliser panel
        /// </summary>
        private ListView _lbDevise;
        private const Int32 _TaillePays = 320;
        private const Int32 _TailleIso = 40;
        private const Int32 _TailleNomDevise = 200;

        #region VALVIDEXDevise
        public VALVIDEXDevise() {
            // With owner drawing, OnDrawItem decides what appears. DropDownList prevents free
            // typing, and a height of 1 keeps the native drop-down practically invisible behind
            // the ListView.
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
            DropDownHeight = 1;

            // The list is created once. It is added to the parent only while open, and is 600 wide
            // and _TailleNomDevise (200) high by default.
            _lbDevise = new ListView();
            _lbDevise.Width = 600;
            _lbDevise.Height = _TailleNomDevise;
            _lbDevise.Visible = false;
            _lbDevise.Columns.Add("Pays");
            _lbDevise.Columns.Add("Code ISO");
            _lbDevise.Columns.Add("Nom devise");
            _lbDevise.MultiSelect = false;
            _lbDevise.FullRowSelect = true;
            _lbDevise.ShowItemToolTips = true;
            _lbDevise.View = View.Details;
            _lbDevise.LostFocus += new EventHandler(_lbDevise_LostFocus);
            _lbDevise.Click += new EventHandler(_lbDevise_Click);
            // Both lists start with an empty entry at index 0, which stands for "no currency" and
            // keeps row indexes aligned with combo indexes.
            _lbDevise.Items.Add(String.Empty);
            Items.Add(String.Empty);
            foreach (Devise d in VALVIDEX.Framework.Commun.Modeles.Devise.ListeDevises) {
                ListViewItem i = _lbDevise.Items.Add(d.Pays);
                i.SubItems.Add(d.Iso);
                i.SubItems.Add(d.NomDevise);
                Items.Add(d);
            }
        }
        #endregion

        #region _lbDevise_Click
        /// <summary>
        /// A click is handled exactly like losing focus: the choice is applied and the list closes.
        /// </summary>
        private void _lbDevise_Click(object sender, EventArgs e) {
            _lbDevise_LostFocus(sender, e);
        }
        #endregion

        #region _lbDevise_LostFocus
        private void _lbDevise_LostFocus(object sender, EventArgs e) {
            // With nothing selected in the list, the combo keeps its current selection.
            if (_lbDevise.SelectedItems.Count > 0) {
                SelectedIndex = _lbDevise.SelectedItems[0].Index;
            }
            _lbDevise.Visible = false;
            // The list is removed from the parent after each use. OnDropDown adds it back on the
            // next opening.
            Parent.Controls.Remove(_lbDevise);
            // Undoes the Enabled = false set in OnDropDown.
            Enabled = true;
            Refresh();
        }
        #endregion

        #region OnDrawItem
        protected override void OnDrawItem(DrawItemEventArgs e) {
            // Only Devise items are drawn, as their ISO code. The empty first entry draws nothing.
            if (e.Index != -1 && Items[e.Index] is Devise) {
                if (e.Bounds.Width <= Width) {
                    Devise d = (Devise)Items[e.Index];
                    Rectangle r = e.Bounds;
                    r.Size = new Size(0, 0);
                    r.Offset(0, 0);
                    e.Graphics.DrawString(d.Iso, e.Font, new SolidBrush(SystemColors.WindowText), r);
                }
            }
        }
        #endregion      
        
        #region DeviseSelectionnee
        public Devise DeviseSelectionnee {
            get {
                // Returns null for no selection or for the empty entry. Otherwise it returns a new
                // Devise built from the stored one.
                if (SelectedIndex == -1) {
                    return null;
                }

                Devise d = Items[SelectedIndex] as Devise;
                if (d == null) {
                    return null;
                }
                return new Devise(d);
            }
            set {
                // Null clears the selection. A currency is matched by ISO code only, and an
                // unknown code leaves the selection unchanged.
                if (value == null) {
                    SelectedIndex = -1;
                    return;
                }
                for (Int32 i = 0; i < Items.Count; i++) {
                    if (Items[i] is Devise && value.Iso == ((Devise)Items[i]).Iso) {
                        SelectedIndex = i;
                        return;
                    }
                }
            }
        }
        #endregion

        #region Texte
        /// <summary>
        /// Text is the ISO code of the selected currency, or null when there is none. Setting it
        /// follows the same rules as DeviseSelectionnee: null clears the selection, and an
        /// unmatched code changes nothing.
        /// </summary>
        public override String Text {
            get {
                if (SelectedIndex == -1) {
                    return null;
                }

                Devise d = Items[SelectedIndex] as Devise;
                if (d == null) {
                    return null;
                }
                return d.Iso;
            }
            set {
                if (value == null) {
                    SelectedIndex = -1;
                    return;
                }
                for (Int32 i = 0; i < Items.Count; i++) {
                    if (Items[i] is Devise && value == ((Devise)Items[i]).Iso) {
                        SelectedIndex = i;
                        return;
                    }
                }
            }
        }
        #endregion

        #region ToString
        public override String ToString() {
            return Text;
        }
        #endregion
        
        /// <summary>
        /// control de positionnement en X
        /// </summary>
        protected override void OnDropDown(EventArgs e) {
            // The list is added to the parent rather than to the combo, so it can extend below the
            // combo's own bounds.
            Parent.Controls.Add(_lbDevise);
            _lbDevise.Parent = Parent;
            // calcul de la position de la liste
            Point p = PointToScreen(Location);
            // dx is how far a 600-wide list would overflow the parent's right edge. For example,
            // with the parent 500 wide and the combo at X=100, dx=200. Since 100-200 < 0, the list
            // goes to X=0 with width min(600, 500) = 500.
            Int32 dx =  Location.X + 600 - Parent.Width;
            if (dx > 0) {
                if (Location.X - dx < 0) {
                    _lbDevise.Location = new Point(0, Location.Y + Height);
                } else {
                    _lbDevise.Location = new Point(Location.X - dx, Location.Y + Height);
                }
                _lbDevise.Width = Math.Min(600, Parent.Width);
                // When it overflows, the height is also capped so the list ends 4 pixels above the
                // parent's bottom edge.
                _lbDevise.Height = Math.Min(_TailleNomDevise, Parent.Height - _lbDevise.Location.Y - 4);
            } else {
                _lbDevise.Location = new Point(Location.X, Location.Y + Height);
            }
            // Columns take 40%, 20% and 32% of the list width. At 600 wide that is 240, 120 and
            // 192.
            _lbDevise.Columns[0].Width = _lbDevise.Width * 40 / 100;
            _lbDevise.Columns[1].Width = _lbDevise.Width * 20 / 100;
            _lbDevise.Columns[2].Width = _lbDevise.Width * 32 / 100;
            _lbDevise.Visible = true;
            _lbDevise.BringToFront();
            // gestion de la selection dans la liste
            ListViewItem li;
            // The current row is found by its index, which matches SelectedIndex.
            if (SelectedIndex != -1 && SelectedItem is Devise) {
                li = _lbDevise.Items[SelectedIndex];
            } else {
                li = _lbDevise.Items[0];
            }
            // The current row is selected, focused and scrolled into view. Focus then moves to the
            // list so that its LostFocus can close it later.
            li.Selected = true;
            li.Focused = true;
            li.EnsureVisible();
            _lbDevise.Focus();
            // The combo stays disabled while the list is open and is re-enabled in
            // _lbDevise_LostFocus.
            Enabled = false;
        }
    }
}
