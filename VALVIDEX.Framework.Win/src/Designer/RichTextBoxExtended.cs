/*
 * A user control pairing a fill-docked RichTextBox with a toolbar of three buttons that load an
 * RTF file into the box, save its content to an RTF file, and toggle strikeout on the selection.
 * The constructor wires each button to its handler. The Show properties hide or show one button
 * each, and Rtf and RichTextBox reach the inner box directly.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace VALVIDEX.Framework.Win.Designer
{
    /// <summary>
    /// RichTextBox avec une barre d'outils : ouvrir, enregistrer un fichier RTF et texte barré.
    /// </summary>
    public class RichTextBoxExtended : UserControl
    {
        #region Champs privés
        private RichTextBox _richTextBox;
        private ToolStrip _barreOutils;
        private ToolStripButton _btnOuvrir;
        private ToolStripButton _btnEnregistrer;
        private ToolStripButton _btnBarre;
        #endregion

        #region Constructeurs
        public RichTextBoxExtended()
        {
            _richTextBox = new RichTextBox();
            _richTextBox.Dock = DockStyle.Fill;
            _btnOuvrir = new ToolStripButton("Ouvrir", null, btnOuvrir_Click);
            _btnEnregistrer = new ToolStripButton("Enregistrer", null, btnEnregistrer_Click);
            _btnBarre = new ToolStripButton("Barré", null, btnBarre_Click);
            _barreOutils = new ToolStrip(new ToolStripItem[] { _btnOuvrir, _btnEnregistrer, _btnBarre });
            // The box is added before the toolbar because WinForms docks controls from the end of
            // the collection. The toolbar, top-docked by default, takes its strip first, and the
            // box fills what remains.
            Controls.Add(_richTextBox);
            Controls.Add(_barreOutils);
        }
        #endregion

        #region Propriétés
        /// <summary>
        /// La RichTextBox contenue.
        /// </summary>
        [Browsable(false)]
        public RichTextBox RichTextBox
        {
            get { return _richTextBox; }
        }

        /// <summary>
        /// Le texte au format RTF.
        /// </summary>
        public string Rtf
        {
            get { return _richTextBox.Rtf; }
            set { _richTextBox.Rtf = value; }
        }

        [DefaultValue(true)]
        public bool ShowOpen
        {
            // Available holds the button's own setting, so it reads back what was set even while
            // the control itself is hidden, which Visible would not.
            get { return _btnOuvrir.Available; }
            set { _btnOuvrir.Available = value; }
        }

        [DefaultValue(true)]
        public bool ShowSave
        {
            get { return _btnEnregistrer.Available; }
            set { _btnEnregistrer.Available = value; }
        }

        [DefaultValue(true)]
        public bool ShowStrikeout
        {
            get { return _btnBarre.Available; }
            set { _btnBarre.Available = value; }
        }
        #endregion

        #region gestionnaire d'évènements
        private void btnOuvrir_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialogue = new OpenFileDialog())
            {
                dialogue.Filter = "Fichiers RTF (*.rtf)|*.rtf";
                if (dialogue.ShowDialog() == DialogResult.OK)
                {
                    // LoadFile with only a path reads the file as RTF and replaces the whole
                    // content of the box.
                    _richTextBox.LoadFile(dialogue.FileName);
                }
            }
        }

        private void btnEnregistrer_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialogue = new SaveFileDialog())
            {
                dialogue.Filter = "Fichiers RTF (*.rtf)|*.rtf";
                if (dialogue.ShowDialog() == DialogResult.OK)
                {
                    _richTextBox.SaveFile(dialogue.FileName);
                }
            }
        }

        private void btnBarre_Click(object sender, EventArgs e)
        {
            // SelectionFont is null when the selection mixes fonts, and the control font is used
            // in that case. The XOR flips only the strikeout bit: Bold gives Bold|Strikeout, and
            // Bold|Strikeout gives Bold.
            Font police = _richTextBox.SelectionFont ?? _richTextBox.Font;
            _richTextBox.SelectionFont = new Font(police, police.Style ^ FontStyle.Strikeout);
        }
        #endregion
    }
}
