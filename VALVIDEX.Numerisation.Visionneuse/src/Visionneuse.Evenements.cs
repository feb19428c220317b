/*
 * Handles the viewer form's events: the index grid, the strip of page thumbnails, the zoom
 * controls, adding, turning and reordering pages, and the mouse work that draws, resizes or drags
 * anchor and data zones on the page. The grid and the page share parallel lists (_listNomIndex,
 * _listNumeroPageZone, _listRectAncre, _listRectDonnee), read at the position _indexSelectionne.
 * Each thumbnail in lbImage carries a Tag that is either its page file path or, when
 * _estChargementImageEnMemoire is set, the full page Image. Zone corners are kept as screen points
 * while a zone is being drawn. On mouse up they are turned into image-coordinate rectangles
 * (_zoneAncreOrigine, _zoneDonneeOrigine), which the zoom handler scales back to screen points. A
 * drag is therefore mouse down to start it, mouse move to extend it, then mouse up to fix it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;


using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Images;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Global.CacheDocument;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Modeles;


namespace VALVIDEX.Numerisation.Visionneuse
{
    internal partial class Visionneuse : VALVIDEXForm
    {
        #region Méthodes / Evénements

        #region Dédiés à la grille

        /// <summary>
        /// Evénement généré lors de la sélection d'une ancre.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvIndexGed_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Both deletion flags are stored at _indexSelectionne, the position set by
            // dgvIndexGed_SelectionChanged, so the edited row is expected to be the selected one.
            if (dgvIndexGed.Columns[e.ColumnIndex].Name == "ColonneSupprimerAncre")
            {
                DataGridViewCheckBoxCell dgvCheckBoxCell = (DataGridViewCheckBoxCell)dgvIndexGed.Rows[e.RowIndex].Cells["ColonneSupprimerAncre"];

                // The checkbox value is unboxed straight to bool and copied into the anchor
                // deletion flag.
                AncreSupprimee[_indexSelectionne] = (bool)dgvCheckBoxCell.Value;

                DataGridViewCheckBoxCell dgvCheckBoxCell2 = (DataGridViewCheckBoxCell)dgvIndexGed.Rows[e.RowIndex].Cells["ColonneSupprimerDonnee"];

                // Unchecking the anchor also unchecks the data cell. Setting that cell's Value
                // raises this handler again for ColonneSupprimerDonnee, which then clears
                // DonneeSupprimee.
                if (!AncreSupprimee[_indexSelectionne])
                {
                    dgvCheckBoxCell2.Value = false;
                }
                ((AffichageIndexGed)dgvIndexGed.Rows[e.RowIndex].DataBoundItem).SupprimerDonneActif = AncreSupprimee[_indexSelectionne];
                // The grid is invalidated so CellPainting runs again for the data cell, and the
                // page is refreshed so it is redrawn with the new flags.
                dgvIndexGed.Invalidate();
                scalablePictureBox1.Refresh();
            }
            if (dgvIndexGed.Columns[e.ColumnIndex].Name == "ColonneSupprimerDonnee")
            {
                DataGridViewCheckBoxCell dgvCheckBoxCell2 = (DataGridViewCheckBoxCell)dgvIndexGed.Rows[e.RowIndex].Cells["ColonneSupprimerDonnee"];

                DonneeSupprimee[_indexSelectionne] = (bool)dgvCheckBoxCell2.Value;
                dgvIndexGed.Invalidate();
                scalablePictureBox1.Refresh();
            }
        }

        /// <summary>
        /// Evénement de clic sur le bouton de paramétrage du zoom
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnParametrageZoom_Click(object sender, EventArgs e)
        {
            // The dialog gets the picture box's current maximum zoom, then the zoom saved in
            // settings is applied. A saved value of 0 passes true as the second argument, the same
            // rule used when a page is selected.
            ParametrerZoomVisionneuse.AfficherFenetreParametrerZoomVisionneuse(scalablePictureBox1.ZoomMax);
            scalablePictureBox1.ChangerZoomImage(VALVIDEX.Numerisation.Visionneuse.Properties.Settings.Default.ZoomVisionneuse, VALVIDEX.Numerisation.Visionneuse.Properties.Settings.Default.ZoomVisionneuse == 0);
            GererAffichagePanelAnnotation();
        }

        /// <summary>
        /// Evénement généré lors de la sélection d'une ligne
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvIndexGed_SelectionChanged(object sender, EventArgs e)
        {
            // Nothing happens without a selected row or without index names. The row's
            // ColonneIndex text is searched in _listNomIndex: with names ["A","B"] and a row
            // showing "B", _indexSelectionne becomes 1 and page _listNumeroPageZone[1] with its
            // two rectangles is selected. An unknown name leaves _indexSelectionne at -1 and
            // selects no zone.
            if ((dgvIndexGed.SelectedRows.Count >= 1) && (_listNomIndex != null) && (_listNomIndex.Count > 0))
            {
                _indexSelectionne = _listNomIndex.IndexOf(dgvIndexGed.SelectedRows[0].Cells["ColonneIndex"].Value.ToString());

                if (_indexSelectionne != -1)
                {
                    SelectionnerLaZone(_listNumeroPageZone[_indexSelectionne], _listRectDonnee[_indexSelectionne], _listRectAncre[_indexSelectionne]);
                    scalablePictureBox1.Refresh();
                }
            }
        }

        /// <summary>
        /// Draws a deletion checkbox cell as a plain empty cell when its action is not allowed.
        /// _supprimer starts true, so cells of other columns and the header row (RowIndex -1) keep
        /// default painting.
        /// </summary>
        private void dgvIndexGed_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            bool _supprimer = true;

            if (dgvIndexGed.Columns["ColonneSupprimerAncre"].Index == e.ColumnIndex && e.RowIndex >= 0)
            {
                _supprimer = ((AffichageIndexGed)dgvIndexGed.Rows[e.RowIndex].DataBoundItem).SupprimerAncreActif;
            }
            else if (dgvIndexGed.Columns["ColonneSupprimerDonnee"].Index == e.ColumnIndex && e.RowIndex >= 0)
            {
                _supprimer = ((AffichageIndexGed)dgvIndexGed.Rows[e.RowIndex].DataBoundItem).SupprimerDonneActif;
                if (_supprimer)
                {
                    // A data cell whose flag is true is made editable again, undoing the read-only
                    // set below when it was last painted blank.
                    dgvIndexGed[e.ColumnIndex, e.RowIndex].ReadOnly = false;
                }
            }
            if (!_supprimer)
            {
                // Picks the selection brush when the cell's state includes Selected, so a blanked
                // cell still matches its row's highlight.
                e.Graphics.FillRectangle(((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected) ? _brosseSelection : _brosseCellule, e.CellBounds);
                // Because e.Handled skips all default painting, the bottom and right grid lines
                // are drawn by hand, one pixel inside the cell bounds.
                e.Graphics.DrawLine(_crayonGrille, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
                e.Graphics.DrawLine(_crayonGrille, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom);

                // The blank cell is made read-only so it cannot be ticked while hidden, and
                // Handled stops the checkbox from being drawn over it.
                dgvIndexGed[e.ColumnIndex, e.RowIndex].ReadOnly = true;
                e.Handled = true;
            }
        }
        #endregion

        #region Liés au coté de l'image
        /// <summary>
        ///  Evénement clic sur le bouton Legende
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLegende_Click(object sender, EventArgs e)
        {
            try
            {
                // If CommunAlnorio is empty, the file name stays relative and is looked up from
                // the current directory. Process.Start opens it with the associated viewer.
                string _aideLegendes = Path.Combine(string.IsNullOrEmpty(Environnement.CommunAlnorio) ? string.Empty : Path.Combine(Environnement.CommunAlnorio, "Manuels"), "FDEMAT10.pdf");
                // If the guide file is missing nothing happens and no message is shown. Errors
                // from Process.Start are logged and displayed.
                if (File.Exists(_aideLegendes))
                {
                    Process.Start(_aideLegendes);
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "Visionneuse.btnLegende_Click");
                AfficheException.Afficher(ex);
            }
        }       
        #endregion

        #region Gestion de la visionneuse
        /// <summary>
        /// Evénement d'appuis sur une touche au niveau du formulaire.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Visionneuse_KeyDown(object sender, KeyEventArgs e)
        {
            // Passes the raw key value and the Ctrl state to GererToucheEnfoncee.
            GererToucheEnfoncee(e.KeyValue, e.Control);
        }

        /// <summary>
        /// Evénement de modification de la zone de texte contenant le numéro de page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbxPageNumero_TextChanged(object sender, EventArgs e)
        {
            int _indexImage = 0;
            // The text box shows a 1-based page number. With 5 pages, "3" selects thumbnail index
            // 2, while "0", "6" or non-numeric text is wiped.
            if (int.TryParse(tbxPageNumero.Text, out _indexImage) && _indexImage > 0 && _indexImage <= lbImage.Items.Count)
            {
                // The selection is set only when it differs, so typing the current page does not
                // raise SelectedIndexChanged and reload the page.
                if (lbImage.SelectedIndex != _indexImage - 1)
                {
                    lbImage.SelectedIndex = _indexImage - 1;
                }
            }
            else
            {
                tbxPageNumero.Text = string.Empty;
            }
        }
        #endregion

        #region Evénement du bouton d'ajout de page
        /// <summary>
        /// Evénement de clic sur le bouton "btnAjouter".
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAjouter_Click(object sender, EventArgs e)
        {
            // Nothing is added unless AutoriserModificationDocument allows changes. The dialog
            // returns the insertion index and the chosen file, and -1 or an empty name means
            // nothing was chosen.
            if (AutoriserModificationDocument())
            {
                string _nomFichier;
                int _indexImage;
                List<string> _listeFichierAjouter = new List<string>();

                _indexImage = AjouterPageDocument.AfficherFenetreAjouterPageDocument(lbImage.Items.Count, out _nomFichier);

                if (_indexImage != -1 && !string.IsNullOrEmpty(_nomFichier))
                {
                    // Enlever l'attribut ReadOnly
                    File.SetAttributes(_nomFichier, System.IO.FileAttributes.Normal);

                    // The extension is compared in lower case, so ".PDF" and ".pdf" take the same
                    // path.
                    switch (Path.GetExtension(_nomFichier).ToLower())
                    {
                        case ".pdf":
                        case ".tif":
                        case ".tiff":
                            // A PDF is first converted to a black-and-white TIFF in
                            // _RepertoireImagette, and _nomFichier then points to that TIFF. Every
                            // TIFF is then split into one LZW-compressed file per page, and those
                            // files are the pages added.
                            if (Path.GetExtension(_nomFichier).ToLower() == ".pdf")
                            {
                                ImageOutil.ConvertirPdfEnTiffNoirEtBlanc(_nomFichier, _RepertoireImagette, out _nomFichier);
                            }
                            using (TiffManager tiffManager = new TiffManager(_nomFichier))
                            {
                                _listeFichierAjouter = tiffManager.SplitTiffImage(_RepertoireImagette, EncoderValue.CompressionLZW, true, null, null);
                            }
                            break;
                        case ".bmp":
                        case ".jpg":
                        case ".jpeg":
                        case ".gif":
                        case ".ico":
                        case ".png":
                        case ".emf":
                            // A single image is added as its own file. If the open document is not
                            // a TIFF, the current picture is first saved as TIFF under the same
                            // name with a .tif extension, for example "scan.jpg" becomes
                            // "scan.tif", and the old name is kept for ChangementTypeImageEvent
                            // below.
                            if (_typeFichier != TypeFichierValeur.FichierTiff)
                            {
                                _ancienFichierASupprimer = _nomFichierEnCours;
                                _nomFichierEnCours = Path.ChangeExtension(_nomFichierEnCours, ".tif");
                                scalablePictureBox1.Picture.Save(_nomFichierEnCours, ImageFormat.Tiff);
                            }
                            _listeFichierAjouter.Add(_nomFichier);
                            break;
                        default:
                            // Any other extension shows a warning and leaves the page list
                            // unchanged.
                            MessageOutil.VALVIDEXAttention("Seule une image peut être ajoutée.");
                            return;
                    }

                    // Pages are inserted at consecutive positions so a multi-page file keeps its
                    // order. For example, index 2 with three pages fills 2, 3 and 4. lbImage and
                    // _listeFichier are changed together so the same index refers to the same page
                    // in both.
                    foreach (string nomFichierAjouter in _listeFichierAjouter)
                    {
                        lbImage.Items.Insert(_indexImage, RecupererMiniature(nomFichierAjouter));
                        _listeFichier.Insert(_indexImage, nomFichierAjouter);
                        _indexImage++;
                    }

                    // The split container collapses when the document has only one page.
                    splitButtonContainer1.IsCollapsed = (lbImage.Items.Count == 1);
                    GererActivationBoutonImage();

                    _modificationEffectuee = true;

                    // For a document that was not a TIFF, the type-change event is raised after
                    // the pages are in place, with the old file name and the new .tif name.
                    if (_typeFichier != TypeFichierValeur.FichierTiff)
                    {
                        ChangementTypeImageEvent(_ancienFichierASupprimer, _nomFichierEnCours);
                    }
                }
            }
        }
        #endregion

        #region Evénements associé à la fenêtre

        /// <summary>
        /// On activation, keeps an associated window stacked just behind this form, or clears a
        /// stale disabled state. EnAttente is true for the whole handler and is reset in finally
        /// even when an error occurs.
        /// </summary>
        private void Visionneuse_Activated(object sender, EventArgs e)
        {
            // 0x08000000 is the Win32 WS_DISABLED window style bit.
            const int styleFenetreDesactivee = 0x08000000;

            try
            {
                EnAttente = true;
                if (_handleFenetreAssociee != IntPtr.Zero)
                {
                    // Passing this.Handle as the insert-after window puts the associated window
                    // directly below this form in z-order. The flags keep its position and size,
                    // do not activate it, and skip the changing notification. A failed call is
                    // turned into a Win32Exception from the last error, which is only logged.
                    if (!FonctionsNonManagees.SetWindowPos(_handleFenetreAssociee, this.Handle, 0, 0, 0, 0, FonctionsNonManagees.SWPValeur.SWP_NOSENDCHANGING | FonctionsNonManagees.SWPValeur.SWP_NOACTIVATE | FonctionsNonManagees.SWPValeur.SWP_NOOWNERZORDER | FonctionsNonManagees.SWPValeur.SWP_NOSIZE | FonctionsNonManagees.SWPValeur.SWP_NOMOVE))
                    {
                        throw new Win32Exception(Marshal.GetLastWin32Error());
                    }
                }
                else if ((FonctionsNonManagees.GetWindowLong(this.Handle, FonctionsNonManagees.GWLValeur.GWL_STYLE).ToInt32() & styleFenetreDesactivee) == styleFenetreDesactivee)
                {
                    // When the native style still says disabled, the form is disabled and enabled
                    // again, which rewrites the style from the managed Enabled state.
                    this.Enabled = false;
                    this.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "Visionneuse_Activated");
            }
            finally
            {
                EnAttente = false;
            }
        }

        /// <summary>
        /// The list of available zoom values is rebuilt on every resize.
        /// </summary>
        private void Visionneuse_Resize(object sender, EventArgs e)
        {
            AjouterValeurZoomPossible();
        }

        private void fmImage_FormClosed(object sender, FormClosedEventArgs e)
        {
            // FermerVisionneuse is skipped when the form is already disposing or disposed, so
            // closing during disposal does not run it again.
            if (!(this.Disposing || this.IsDisposed))
            {
                FermerVisionneuse();
            }
        }
        #endregion

        #region Evénement associé au zoom
        /// <summary>
        /// Updates the zoom combo and rescales the drawn zones after the picture box changes zoom.
        /// The combo handler is detached first so setting SelectedItem does not call
        /// ChangerZoomImage again, and it is attached again at the end.
        /// </summary>
        private void scalablePictureBox1_ChangementZoomEvent(object sender, EventArgs e)
        {
            cbZoom.SelectedValueChanged -= new EventHandler(cbZoom_TextChanged);

            cbZoom.SelectedItem = Convert.ToInt32(scalablePictureBox1.Zoom);

            // The origin rectangles are in image coordinates. RectangleALaBonneTaille gives their
            // size at the current zoom, and their corners are copied into the screen points the
            // zones are drawn from.
            Rectangle _rectangle = RectangleALaBonneTaille(_zoneAncreOrigine);

            _pointDeDepartZoneAncre.X = _rectangle.Left;
            _pointDeDepartZoneAncre.Y = _rectangle.Top;
            _pointDArriverZoneAncre.X = _rectangle.Right;
            _pointDArriverZoneAncre.Y = _rectangle.Bottom;

            _rectangle = RectangleALaBonneTaille(_zoneDonneeOrigine);

            _pointDeDepartZoneDonnee.X = _rectangle.Left;
            _pointDeDepartZoneDonnee.Y = _rectangle.Top;
            _pointDArriverZoneDonnee.X = _rectangle.Right;
            _pointDArriverZoneDonnee.Y = _rectangle.Bottom;
            scalablePictureBox1.Invalidate();

            cbZoom.SelectedValueChanged += new EventHandler(cbZoom_TextChanged);
        }

        private void cbZoom_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // _estChangementZoomAuto skips a single change and is always reset after it. Empty
                // text or a value under ZoomMin is ignored, and non-numeric text throws
                // FormatException, which is swallowed. The first combo entry passes true as the
                // second argument, the same as a saved zoom of 0.
                if (!_estChangementZoomAuto)
                {
                    if (cbZoom.Text != string.Empty && int.Parse(cbZoom.Text) >= scalablePictureBox1.ZoomMin)
                    {
                        scalablePictureBox1.ChangerZoomImage(int.Parse(cbZoom.Text), cbZoom.SelectedIndex == 0 ? true : false);
                    }
                }
                _estChangementZoomAuto = false;
            }
            catch (FormatException)
            {
                //Pour l'instant on ne fait rien
            }
        }
        #endregion

        #region Evénements associés à la listebox
        private void lbImage_SizeChanged(object sender, EventArgs e)
        {
            // Thumbnails are redrawn only once a document is loaded.
            if (_nomFichierEnCours != null)
            {
                lbImage.Refresh();
            }
        }

        /// <summary>
        /// Evénement de clic sur le bouton Imprimer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnImprimer_Click(object sender, EventArgs e)
        {
            ImprimerImage();
        }
        /// <summary>
        /// Evénenement de clic sur le bouton "Enregistrer sous"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEnregistrerSous_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog's default extension is taken from the current file's extension.
                sfdEnregistrerSous.DefaultExt = Path.GetExtension(_nomFichierEnCours);

                if (sfdEnregistrerSous.ShowDialog() == DialogResult.OK)
                {
                    // The document is saved before copying, so the copy made by File.Copy includes
                    // pending changes. Copy overwrites an existing target, and FileName is cleared
                    // so the next dialog opens without the last name.
                    SauvegarderDocument(true, true, false);

                    File.Copy(_nomFichierEnCours, sfdEnregistrerSous.FileName, true);
                    sfdEnregistrerSous.FileName = null;
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "Visionneuse.btnEnregistrerSous_Click()");
                MessageOutil.VALVIDEXErreur(string.Format("Erreur à la sauvegarde du document : {0}", ex.Message));
            }
        }

        /// <summary>
        /// Evenement de la sélection de l'image
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scalablePictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            // DetruireZoneReconnuEtNonReconnu runs on every button release, before the button and
            // document checks.
            DetruireZoneReconnuEtNonReconnu();

            if (e.Button == MouseButtons.Left && !string.IsNullOrEmpty(_nomFichierEnCours))
            {
                if (_visionneuseEnModeOCR)
                {
                    // The end-of-drag corners are copied from the _pX/_pY fields into the zone
                    // points, and the selection and resize states end.
                    _pointDeDepartZoneAncre.X = _pXDepZoneAncre;
                    _pointDeDepartZoneAncre.Y = _pYDepZoneAncre;
                    _pointDArriverZoneAncre.X = _pXFinZoneAncre;
                    _pointDArriverZoneAncre.Y = _pYFinZoneAncre;

                    _pointDeDepartZoneDonnee.X = _pXDepZoneDonnee;
                    _pointDeDepartZoneDonnee.Y = _pYDepZoneDonnee;
                    _pointDArriverZoneDonnee.X = _pXFinZoneDonnee;
                    _pointDArriverZoneDonnee.Y = _pYFinZoneDonnee;

                    _enCoursDeSelection = false;
                    _redimensionAncreEnCours = false;
                    _redimensionDonneeEnCours = false;

                    // The zones are stored in image coordinates as the origin rectangles, so the
                    // zoom handler can later scale them back to screen points.
                    _zoneAncreOrigine = TailleReelleZoneAncre();
                    _zoneDonneeOrigine = TailleReelleZoneDonnee();

                    Cursor = Cursors.Default;

                    // The second argument is true only when an anchor zone exists.
                    AfficherValeurSelectionEnAsynchrone(false, !_zoneAncreOrigine.IsEmpty);
                }
            }
        }
        #endregion

        #region Evénements sur les boutons de zoom

        private void btnZoomPlus_Click(object sender, EventArgs e)
        {
            // Moves one step up the zoom list, stopping at the last entry. The combo's selection
            // change applies the zoom, and the auto flag is cleared so that change is not skipped.
            if (cbZoom.SelectedIndex < cbZoom.Items.Count - 1)
            {
                cbZoom.SelectedIndex++;
            }
            _estChangementZoomAuto = false;
        }

        private void btnZoomMoins_Click(object sender, EventArgs e)
        {
            // Steps down only while the first, smallest entry is below the current zoom, and never
            // below index 0. Items are read as boxed ints.
            if ((int)cbZoom.Items[0] < Convert.ToInt32(scalablePictureBox1.Zoom))
            {
                if (cbZoom.SelectedIndex > 0)
                {
                    cbZoom.SelectedIndex--;
                }
                _estChangementZoomAuto = false;
            }
        }

        private void btnBouger_Click(object sender, EventArgs e)
        {
            // Shows the picture tracker of the picture box.
            scalablePictureBox1.PictureTrackerVisible = true;
        }

        private void btnRotationG_Click(object sender, EventArgs e)
        {
            try
            {
                if (AutoriserModificationDocument())
                {
                    // A quarter turn swaps width and height, so the stored size is swapped to
                    // match.
                    int _temp = _widthPicture;
                    _widthPicture = _heigthPicture;
                    _heigthPicture = _temp;

                    // Both rotate buttons share this handler, and the sender picks the direction.
                    // Rotate270 clockwise is a quarter turn to the left. The thumbnail is turned
                    // too so it matches the page. Both are turned copies: libgdiplus (Mono) crashes
                    // turning in place an image it has already drawn.
                    if (sender == btnRotationG)
                    {
                        scalablePictureBox1.Picture = CopieTournee(scalablePictureBox1.Picture, RotateFlipType.Rotate270FlipNone);
                        lbImage.Items[lbImage.SelectedIndex] = CopieTournee((Image)lbImage.Items[lbImage.SelectedIndex], RotateFlipType.Rotate270FlipNone);
                    }
                    else
                    {
                        scalablePictureBox1.Picture = CopieTournee(scalablePictureBox1.Picture, RotateFlipType.Rotate90FlipNone);
                        lbImage.Items[lbImage.SelectedIndex] = CopieTournee((Image)lbImage.Items[lbImage.SelectedIndex], RotateFlipType.Rotate90FlipNone);
                    }
                    // The turned copy is now the page shown; kept in memory, it is also the thumbnail's page.
                    if (_estChargementImageEnMemoire)
                        ((Image)lbImage.Items[lbImage.SelectedIndex]).Tag = scalablePictureBox1.Picture;
                    else
                        _imageEnCours.Dispose();
                    _imageEnCours = scalablePictureBox1.Picture;
                    // For a TIFF document the rotated page is written back to its page file. In
                    // memory mode the page Image's Tag gives the path, because CopieTournee
                    // carries Tag over.
                    if (_typeFichier == TypeFichierValeur.FichierTiff)
                    {
                        if (_estChargementImageEnMemoire)
                        {
                            Image _imageTemp = (Image)((Image)lbImage.Items[lbImage.SelectedIndex]).Tag;
                            scalablePictureBox1.Picture.Save((string)_imageTemp.Tag, ImageFormat.Tiff);
                        }
                        else
                        {
                            // The thumbnail's Tag is the page path. The image is encoded to memory
                            // while it is still live, then disposed, then the bytes overwrite the
                            // file. The page is reloaded from that file and shown.
                            string _cheminPage = (string)((Image)lbImage.Items[lbImage.SelectedIndex]).Tag;
                            using (MemoryStream _flux = new MemoryStream())
                            {
                                scalablePictureBox1.Picture.Save(_flux, ImageFormat.Tiff);
                                _imageEnCours.Dispose();
                                File.WriteAllBytes(_cheminPage, _flux.ToArray());
                            }
                            _imageEnCours = Image.FromFile(_cheminPage);
                            scalablePictureBox1.Picture = _imageEnCours;
                        }
                    }
                    scalablePictureBox1.Picture = scalablePictureBox1.Picture;

                    lbImage.Refresh();

                    _modificationEffectuee = true;
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "Visionneuse.btnRotationG_Click()");
                AfficheException.Afficher(ex);
            }
        }

        /// <summary>
        /// Copie tournée d'une image, avec son Tag (le chemin ou l'image de la page).
        /// </summary>
        private static Image CopieTournee(Image pImage, RotateFlipType pRotation)
        {
            // The clone is turned, not the original, and Tag is copied over so the copy keeps its
            // link to the page path or page image.
            Image copie = (Image)pImage.Clone();
            copie.RotateFlip(pRotation);
            copie.Tag = pImage.Tag;
            return copie;
        }

        private void btnMonter_Click(object sender, EventArgs e)
        {
            int _indexImage = 0;

            if (AutoriserModificationDocument())
            {
                // The first page cannot move up. The index is saved before RemoveAt because
                // removing the selected item clears the selection. Index 3 is removed and
                // reinserted at 2, and selecting 2 reloads that page through SelectedIndexChanged.
                if (lbImage.SelectedIndex > 0)
                {
                    // The moved item keeps its Tag, so its page goes with it.
                    object _objetMettreEnHaut = lbImage.Items[lbImage.SelectedIndex];
                    _indexImage = lbImage.SelectedIndex;

                    lbImage.Items.RemoveAt(lbImage.SelectedIndex);
                    lbImage.Items.Insert(_indexImage - 1, _objetMettreEnHaut);

                    lbImage.SelectedIndex = _indexImage - 1;
                    _modificationEffectuee = true;
                }
            }
        }

        private void btnDescendre_Click(object sender, EventArgs e)
        {
            int _indexImage = 0;

            if (AutoriserModificationDocument())
            {
                // The last page cannot move down. Index 3 is removed and reinserted at 4, and the
                // selection follows it.
                if (lbImage.SelectedIndex < lbImage.Items.Count - 1)
                {
                    object _objetMetreEnBas = lbImage.Items[lbImage.SelectedIndex];
                    _indexImage = lbImage.SelectedIndex;

                    lbImage.Items.RemoveAt(lbImage.SelectedIndex);
                    lbImage.Items.Insert(_indexImage + 1, _objetMetreEnBas);

                    lbImage.SelectedIndex = _indexImage + 1;
                    _modificationEffectuee = true;
                }
            }
        }
        #endregion

        #region Evénements généré par la liste

        private void lbImage_DrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                // Thumbnails are owner-drawn, centred in their item bounds, with the selection
                // brush laid over the selected one. Drawing errors are logged and never shown to
                // the user.
                int _x = 0;
                int _y = 0;

                Image _image = null;
                e.DrawBackground();

                // Pour supprimer l'effet yoyoing du refresh
                if (e.Index == -1 || lbImage.Items[e.Index] == null)
                    return;

                _image = (Image)lbImage.Items[e.Index];
                // Centring example: bounds at X 0 and 120 wide with a 100-pixel image gives x = 0
                // + (120 - 100) / 2 = 10.
                _x = e.Bounds.X + (e.Bounds.Width - _image.Width) / 2;
                _y = e.Bounds.Y + (e.Bounds.Height - _image.Height) / 2;

                // High-quality bicubic interpolation is set only when drawing index 1.
                if (e.Index == 1)
                {
                    e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                }

                e.Graphics.DrawImage(_image, _x, _y, _image.Width, _image.Height);

                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    e.Graphics.FillRectangle(_brushImagette, _x, _y, _image.Width, _image.Height);
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "Visionneuse.lbImage_DrawItem");
            }
        }

        /// <summary>
        /// With no selection, only the button states are updated.
        /// </summary>
        private void lbImage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lbImage.SelectedIndex != -1)
            {
                // In memory mode the Tag is the page Image itself. Otherwise the previous image is
                // disposed and the page is loaded from the Tag path.
                if (_estChargementImageEnMemoire)
                {
                    _imageEnCours = (Image)((Image)lbImage.Items[lbImage.SelectedIndex]).Tag;
                }
                else
                {
                    if (_imageEnCours != null)
                    {
                        _imageEnCours.Dispose();
                    }
                    _imageEnCours = Image.FromFile((string)((Image)lbImage.Items[lbImage.SelectedIndex]).Tag);
                }
                // The page size is kept for the width and height swap done by rotation.
                _widthPicture = _imageEnCours.Width;
                _heigthPicture = _imageEnCours.Height;

                scalablePictureBox1.Picture = _imageEnCours;
                // Unless ConserverZoomPage is set, each page opens at the saved zoom, with 0
                // passing true as the second argument.
                if (!VALVIDEX.Numerisation.Visionneuse.Properties.Settings.Default.ConserverZoomPage)
                {
                    scalablePictureBox1.ChangerZoomImage(VALVIDEX.Numerisation.Visionneuse.Properties.Settings.Default.ZoomVisionneuse, VALVIDEX.Numerisation.Visionneuse.Properties.Settings.Default.ZoomVisionneuse == 0 ? true : false);
                }
            }
            GererActivationBoutonImage();
        }

        private void lbImage_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            Image _imageMesure = (Image)lbImage.Items[e.Index];

            // The larger side sets the height so a thumbnail turned a quarter still fits, plus 8
            // pixels. An 80x110 thumbnail gives 118.
            e.ItemHeight = Math.Max(_imageMesure.Height, _imageMesure.Width) + 8;
        }
        #endregion
        #endregion

        private void scalablePictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            // Does nothing outside OCR mode or without a document. Without selection mode a click
            // picks the grid row of the zone under it. In selection mode it drags an existing
            // zone, grabs a corner handle, or starts drawing a new zone.
            _inverserCouleurAncreDonnee = false;
            if (!string.IsNullOrEmpty(_nomFichierEnCours) && _visionneuseEnModeOCR)
            {
                if (!_visionneuseEnModeSelection)
                {
                    // The click is turned into image coordinates to test it against stored zones,
                    // whose page numbers are 1-based, hence SelectedIndex + 1. Rectangle edges
                    // count as inside, and the first matching zone wins.
                    Point point = PointALaTailleReel(e.X, e.Y);
                    for (int i = 0; i < _listNumeroPageZone.Count; i++)
                    {
                        if (_listNumeroPageZone[i] == lbImage.SelectedIndex + 1
                            && ((point.X >= _listRectAncre[i].X && point.X <= _listRectAncre[i].X + _listRectAncre[i].Width
                                && point.Y >= _listRectAncre[i].Y && point.Y <= _listRectAncre[i].Y + _listRectAncre[i].Height)
                                || (point.X >= _listRectDonnee[i].X) && point.X <= _listRectDonnee[i].X + _listRectDonnee[i].Width
                                && point.Y >= _listRectDonnee[i].Y && point.Y <= _listRectDonnee[i].Y + _listRectDonnee[i].Height))
                        {
                            for (int index = 0; index < dgvIndexGed.Rows.Count; index++)
                            {
                                // Selecting the grid row whose ColonneIndex equals the zone's name
                                // raises SelectionChanged, which outlines that zone. The scroll
                                // brings the row into view.
                                if (dgvIndexGed.Rows[index].Cells["ColonneIndex"].Value.ToString() == _listNomIndex[i])
                                {
                                    dgvIndexGed.FirstDisplayedScrollingRowIndex = index;
                                    dgvIndexGed.Rows[index].Selected = true;
                                    return;
                                }
                            }
                        }
                    }
                    return;
                }
                // Screen-point test with strict bounds: a click inside the current anchor or data
                // zone starts a drag of both zones instead of a new selection.
                if ((e.X > _pXDepZoneAncre && e.X < _pXFinZoneAncre && e.Y > _pYDepZoneAncre && e.Y < _pYFinZoneAncre)
                    || (e.X > _pXDepZoneDonnee && e.X < _pXFinZoneDonnee && e.Y > _pYDepZoneDonnee && e.Y < _pYFinZoneDonnee))
                {
                    Rectangle _rectTailleReelleAncre = TailleReelleZoneAncre();
                    Rectangle _rectTailleReelleDonnee = TailleReelleZoneDonnee();

                    // The drag text is "##," followed by the 1-based page, then the left, top,
                    // right and bottom of the anchor, then those of the data zone, all in image
                    // coordinates. Page 2, anchor (10,20)-(110,60) and data (120,20)-(300,60) give
                    // "##,2,10,20,110,60,120,20,300,60".
                    string str = string.Format("##,{0},{1},{2},{3},{4},{5},{6},{7},{8}",
                        new object[9]
                            {lbImage.SelectedIndex + 1, _rectTailleReelleAncre.Left, _rectTailleReelleAncre.Top,
                                _rectTailleReelleAncre.Right, _rectTailleReelleAncre.Bottom, _rectTailleReelleDonnee.Left,
                                _rectTailleReelleDonnee.Top, _rectTailleReelleDonnee.Right, _rectTailleReelleDonnee.Bottom});
                    
                    DoDragDrop(str, DragDropEffects.All);

                    _dernierPointSelection = e.Location;
                    // Redessiner pour supprimer la selection faite par le clic
                    scalablePictureBox1.Refresh();

                    return;
                }
                // Data handles are tested before anchor handles, so the data zone wins where they
                // overlap. The handle's list position is cast to TypeCoinRedimension, so list
                // order must follow the enum order.
                for (int index = 0; index < _listRectRedimensionDonnee.Count; index++)
                {
                    if (_listRectRedimensionDonnee[index].Contains(e.Location))
                    {
                        // Top-left and bottom-right corners get the NW-SE cursor, and the other
                        // two get NE-SW.
                        _typeRedimensionEnCours = (TypeCoinRedimension)index;

                        _redimensionDonneeEnCours = true;
                        switch (_typeRedimensionEnCours)
                        {
                            case TypeCoinRedimension.CoinHautGauche:
                            case TypeCoinRedimension.CoinBasDroit:
                                Cursor = Cursors.SizeNWSE;
                                break;
                            case TypeCoinRedimension.CoinHautDroit:
                            case TypeCoinRedimension.CoinBasGauche:
                                Cursor = Cursors.SizeNESW;
                                break;
                        }
                        // Redessiner pour supprimer la selection faite par le clic
                        scalablePictureBox1.Refresh();
                        return;
                    }
                }
                for (int index = 0; index < _listRectRedimensionAncre.Count; index++)
                {
                    if (_listRectRedimensionAncre[index].Contains(e.Location))
                    {
                        _typeRedimensionEnCours = (TypeCoinRedimension)index;

                        _redimensionAncreEnCours = true;
                        switch (_typeRedimensionEnCours)
                        {
                            case TypeCoinRedimension.CoinHautGauche:
                            case TypeCoinRedimension.CoinBasDroit:
                                Cursor = Cursors.SizeNWSE;
                                break;
                            case TypeCoinRedimension.CoinHautDroit:
                            case TypeCoinRedimension.CoinBasGauche:
                                Cursor = Cursors.SizeNESW;
                                break;
                        }
                        // Redessiner pour supprimer la selection faite par le clic
                        scalablePictureBox1.Refresh();
                        return;
                    }
                }

                // A left click anywhere else starts a new zone: an anchor with Ctrl held, a data
                // zone otherwise. Start and end points both sit on the click, so the zone starts
                // empty, and its text is cleared and its 1-based page recorded.
                if (e.Button == MouseButtons.Left)
                {
                    _dernierPointSelection = e.Location;
                    // Redessiner pour supprimer la selection faite par le clic
                    if (_clavier.CtrlKeyDown)
                    {
                        TexteAncre = string.Empty;
                        _zoneSemantique = false;
                        _numeroPageZoneAncre = lbImage.SelectedIndex + 1;
                        _enCoursDeSelection = true;
                        _pointDeDepartZoneAncre.X = e.X;
                        _pointDeDepartZoneAncre.Y = e.Y;
                        _pointDArriverZoneAncre = _pointDeDepartZoneAncre;
                        scalablePictureBox1.Refresh();
                    }
                    else
                    {
                        TexteDonnee = string.Empty;
                        _zoneSemantique = false;
                        _numeroPageZoneDonnee = lbImage.SelectedIndex + 1;
                        _enCoursDeSelection = true;
                        _pointDeDepartZoneDonnee.X = e.X;
                        _pointDeDepartZoneDonnee.Y = e.Y;
                        _pointDArriverZoneDonnee = _pointDeDepartZoneDonnee;
                        scalablePictureBox1.Refresh();
                    }
                }
            }
        }

        private void scalablePictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            // While drawing, if the pointer leaves the visible image area, the view scrolls on
            // each axis that left. The current scroll position is negated and the pointer's move
            // since _dernierPointSelection is added.
            if (_enCoursDeSelection)
            {
                //contraindre la selection des ancres\donnees au sein de l'image seulement
                if (!scalablePictureBox1.ZoneImageVisible.Contains(e.Location))
                {
                    if (!scalablePictureBox1.ZoneImageVisible.Contains(e.X, scalablePictureBox1.ZoneImageVisible.Y))
                    {
                        scalablePictureBox1.ScrollPosition = new Point(-scalablePictureBox1.ScrollPosition.X + (e.Location.X - _dernierPointSelection.X), -scalablePictureBox1.ScrollPosition.Y);
                    }
                    if (!scalablePictureBox1.ZoneImageVisible.Contains(scalablePictureBox1.ZoneImageVisible.X, e.Y))
                    {
                        scalablePictureBox1.ScrollPosition = new Point(-scalablePictureBox1.ScrollPosition.X, -scalablePictureBox1.ScrollPosition.Y + (e.Location.Y - _dernierPointSelection.Y));
                    }
                }

                // Ctrl is read again on every move, so the moving corner belongs to the anchor
                // while it is held and to the data zone otherwise.
                if (_clavier.CtrlKeyDown)
                {
                    _pointDArriverZoneAncre.X = e.X;
                    _pointDArriverZoneAncre.Y = e.Y;
                    scalablePictureBox1.Refresh();
                }
                else
                {
                    _pointDArriverZoneDonnee.X = e.X;
                    _pointDArriverZoneDonnee.Y = e.Y;
                    scalablePictureBox1.Refresh();
                }
                // The last point is updated after each move so the next scroll step uses only the
                // new movement.
                _dernierPointSelection = e.Location;
            }
            // During a resize, both corner points are passed by reference so
            // RedimensionerRectangle changes them in place to follow the pointer.
            if (_redimensionAncreEnCours)
            {
                RedimensionerRectangle(ref _pointDeDepartZoneAncre, ref _pointDArriverZoneAncre, e.Location);
            }
            if (_redimensionDonneeEnCours)
            {
                RedimensionerRectangle(ref _pointDeDepartZoneDonnee, ref _pointDArriverZoneDonnee, e.Location);
            }
        }
    }
}
