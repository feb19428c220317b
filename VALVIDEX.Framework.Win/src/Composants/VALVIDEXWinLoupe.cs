/*
 * Shows a small group box with two radio buttons and a button that starts an external file
 * comparison tool on two document paths. ReferenceGauche and ReferenceDroite must hold the paths
 * before the click, which hands them to VisualiserDifferences. The checked radio button picks the
 * executable, and a failure to start it is reported by a message rather than an exception.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using VALVIDEX.Framework.Win.Outils;

namespace VALVIDEX.Framework.Win.Composants {
    /// <summary>
    /// Controle VALVIDEX pour l´affichage (Visualisation des différences).
    /// </summary>
    public class VALVIDEXWinLoupe : VALVIDEXGroupBox {
        VALVIDEXRadioButton _rdbDiff;
        VALVIDEXRadioButton _rdbMerge;
        VALVIDEXButton _btnVisualiser;

        private string _refGauche;
        private string _refDroite;

        /// <summary>
        /// Obtient ou définit la reference du document a gauche.
        /// </summary>
        public string ReferenceGauche {
            get {
                return _refGauche;
            }
            set {
                _refGauche = value;
            }
        }

        /// <summary>
        /// Obtient ou définit la reference du document a droite.
        /// </summary>
        public string ReferenceDroite {
            get {
                return _refDroite;
            }
            set {
                _refDroite = value;
            }
        }

        /// <summary>
        /// Constructeur.
        /// </summary>
        public VALVIDEXWinLoupe() {
            Height = 40;
            Width = 300;


            // Depends on the Height set just above: 40 / 4 + 2 = 12, so every child sits 12 pixels
            // from the top.
            int _y = (Height / 4) + 2;

            _rdbDiff = new VALVIDEXRadioButton();
            _rdbDiff.Location = new Point(10, _y);
            _rdbDiff.Text = "Windiff";

            _rdbMerge = new VALVIDEXRadioButton();
            // Each control is placed right after the previous one using that control's default
            // Width.
            _rdbMerge.Location = new Point(_rdbDiff.Location.X + _rdbDiff.Width, _y);
            _rdbMerge.Text = "WinMerge";
            // Checked initially, so the merge tool runs unless the user switches.
            _rdbMerge.Checked = true;

            _btnVisualiser = new VALVIDEXButton();
            _btnVisualiser.Action = ImagesActions.TypeActionValeur.Previsualiser;
            _btnVisualiser.Text = "&Visualiser";
            _btnVisualiser.TextAlign = ContentAlignment.MiddleRight;
            _btnVisualiser.Size = new Size(75, 25);
            _btnVisualiser.Location = new Point(_rdbMerge.Location.X + _rdbMerge.Width, _y);
            _btnVisualiser.Click += new EventHandler(_btnVisualiser_Click);


            Controls.Add(_btnVisualiser);
            Controls.Add(_rdbDiff);
            Controls.Add(_rdbMerge);
        }

        private void _btnVisualiser_Click(object sender, EventArgs e) {
            VisualiserDifferences(_refGauche, _refDroite);

        }

        /// <summary>
        /// Execute la visualisation des différences entre les 2 fichiers.
        /// </summary>
        /// <param name="pDocGauche">Chemin relatif de la gauche.</param>
        /// <param name="pDocDroite">Chemin relatif de la droite.</param>
        private void VisualiserDifferences(string pDocGauche, string pDocDroite) {
            // Declared outside the try so the catch can name the executable that failed.
            string commande = null;
            try {
                if (_rdbMerge.Checked) {
                    commande = "winmerge.exe";
                } else {
                    commande = "WinDiff.exe";
                }
                // Quotes are removed from each path before it is wrapped in quotes, so a path
                // cannot end its argument early; a null reference becomes an empty quoted
                // argument.
                Process.Start(commande, string.Format(" \"{0}\" \"{1}\"", (pDocGauche ?? string.Empty).Replace("\"", string.Empty), (pDocDroite ?? string.Empty).Replace("\"", string.Empty)));
            } catch {
                // Any exception from Process.Start ends here, and the message receives the command
                // name.
                MessageOutil.VALVIDEXInformation("le processus {0} n'a pas été trouvé", commande);
            }

        }
    }
}
