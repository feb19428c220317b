/*
 * Provides the members of a document viewer form that show a scanned page in a zoomable picture
 * box and the document's index in a grid beside it. The caller loads anchor and data zone
 * rectangles, with their page numbers, into fields. The form converts them to display points and
 * refreshes the picture box after changing them. Corner dragging edits those points by reference.
 * Other members fill the index grid, scroll or zoom from keys, show status images, restore a
 * deleted document and place the form in the z-order next to an associated window.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles;
using VALVIDEX.Framework.Commun;
namespace VALVIDEX.Numerisation.Visionneuse
{
    internal partial class Visionneuse : VALVIDEXForm
    {
        #region Membre(s)


        #endregion Membre(s)

        /// <summary>
        /// Moves only the corner being dragged, chosen by _typeRedimensionEnCours; the points are
        /// passed by ref, so the caller's fields change directly. Example: start (10,10), end
        /// (100,80), cursor (120,90) with CoinHautDroit gives start (10,90) and end (120,80).
        /// Nothing reorders the points, so start can end up right of or below end. Inconnu changes
        /// nothing but still refreshes.
        /// </summary>
        private void RedimensionerRectangle(ref Point pPointDeDepart, ref Point pPointDArriver, Point pCurseur)
        {
            try
            {
                switch (_typeRedimensionEnCours)
                {
                    case TypeCoinRedimension.CoinHautGauche:
                        pPointDeDepart.X = pCurseur.X;
                        pPointDeDepart.Y = pCurseur.Y;
                        break;
                    case TypeCoinRedimension.CoinHautDroit:
                        pPointDeDepart.Y = pCurseur.Y;
                        pPointDArriver.X = pCurseur.X;
                        break;
                    case TypeCoinRedimension.CoinBasGauche:
                        pPointDeDepart.X = pCurseur.X;
                        pPointDArriver.Y = pCurseur.Y;
                        break;
                    case TypeCoinRedimension.CoinBasDroit:
                        pPointDArriver.X = pCurseur.X;
                        pPointDArriver.Y = pCurseur.Y;
                        break;
                    case TypeCoinRedimension.Inconnu:
                        break;
                }
                // Repaints after every call, including the Inconnu case.
                scalablePictureBox1.Refresh();
            }
            catch (System.Exception lEx)
            {
                // Errors are logged and swallowed, so a failed resize leaves the points partly
                // updated without notifying the caller.
                Loggers.Default.Error(lEx, "Visionneuse.RedimensionerRectangle");
            }
        }

        /// <summary>
        /// Read-only view of the loading flag; this file never sets it.
        /// </summary>
        public bool DocumentEnCoursDeChargement
        {
            get { return _documentEnCoursDeChargement; }
        }

        /// <summary>
        /// Does nothing when no document is loaded.
        /// </summary>
        public void RafraichirIndexDocument()
        {
            if (_documentGed != null)
            {
                // Reloads the document from the service with its current reference and id,
                // replacing the cached instance before the view is rebuilt from it.
                _documentGed = ServiceGed.RecupererDocument(Environnement.InfoCabinet, _documentGed.ReferenceTechnique, _documentGed.IdDocument);
                _vueIndexGed.Clear();
                AfficherInformationsDocument();
                AfficherInformationsImage();
            }
        }

        /// <summary>
        /// The five lists are parallel: pValeurAncre, pValeurDonnee and pSemantique must each hold
        /// at least pNomIndex.Count items, or the loop throws an index exception.
        /// </summary>
        public void RemplirIndexDocument(bool pVisible, string pEnTeteAncre, string pEnTeteDonnee, List<string> pNomIndex, List<string> pValeurAncre, List<string> pValeurDonnee, List<bool> pSemantique)
        {
            _ancreSupprimee.Clear();
            _donneeSupprimee.Clear();
            _listSemantique.Clear();
            _vueIndexGed.Clear();
            // Forces the index panel open whenever the grid is filled.
            sbcPrincipal.Panel2Collapsed = false;
            sbcPrincipal.IsCollapsed = false;
            _enregistrerFermeturePanelIndex = false;
            _afficherInformationDocument = false;
            // When pVisible is false the whole grid is read-only and the delete and data columns
            // are hidden; the value and index columns stay read-only in either case.
            dgvIndexGed.ReadOnly = !pVisible;
            dgvIndexGed.Columns["ColonneValeur"].ReadOnly = true;
            dgvIndexGed.Columns["ColonneIndex"].ReadOnly = true;
            dgvIndexGed.Columns["ColonneSupprimerAncre"].Visible = pVisible;
            dgvIndexGed.Columns["ColonneSupprimerDonnee"].Visible = pVisible;
            dgvIndexGed.Columns["ColonneValeurDonnee"].Visible = pVisible;
            dgvIndexGed.Columns["ColonneValeur"].HeaderText = pEnTeteAncre;
            dgvIndexGed.Columns["ColonneValeurDonnee"].HeaderText = pEnTeteDonnee;
            dgvIndexGed.AutoGenerateColumns = false;
            dgvIndexGed.RowHeadersWidth = 10;

            // Keeps references to the caller's lists rather than copies, so later changes by the
            // caller are seen here.
            _listNomIndex = pNomIndex;
            _listSemantique = pSemantique;
            for (int i = 0; i < pNomIndex.Count; i++)
            {
                // Each row starts with neither its anchor nor its data marked as deleted; these
                // flag lists stay index-aligned with the rows.
                _ancreSupprimee.Add(false);
                _donneeSupprimee.Add(false);
                // The last argument is the negation of the semantic flag.
                _vueIndexGed.Add(new AffichageIndexGed(_listNomIndex[i], pValeurAncre[i], pValeurDonnee[i], !_listSemantique[i]));
            }
            PositionPanel(10, dgvIndexGed.Rows.Count);
        }

        /// <summary>
        /// Acts only while Ctrl is held; any other key, or any key without Ctrl, is ignored.
        /// </summary>
        public void GererToucheEnfoncee(int pCodeTouche, bool pCTRL)
        {
            if (pCTRL)
            {
                switch ((Keys)pCodeTouche)
                {
                    case Keys.Down:
                        // The position is read negated and written positive. Example: with
                        // ScrollPosition at (-20,-30), Down writes (20,35), moving 5 pixels down.
                        scalablePictureBox1.ScrollPosition = new Point(-scalablePictureBox1.ScrollPosition.X, -scalablePictureBox1.ScrollPosition.Y + 5);
                        break;
                    case Keys.Left:
                        scalablePictureBox1.ScrollPosition = new Point(-scalablePictureBox1.ScrollPosition.X - 5, -scalablePictureBox1.ScrollPosition.Y);
                        break;
                    case Keys.Right:
                        scalablePictureBox1.ScrollPosition = new Point(-scalablePictureBox1.ScrollPosition.X + 5, -scalablePictureBox1.ScrollPosition.Y);
                        break;
                    case Keys.Up:
                        scalablePictureBox1.ScrollPosition = new Point(-scalablePictureBox1.ScrollPosition.X, -scalablePictureBox1.ScrollPosition.Y - 5);
                        break;
                    case Keys.Subtract:
                        // Reuses the zoom button handlers with null sender and arguments.
                        btnZoomMoins_Click(null, null);
                        break;
                    case Keys.Add:
                        btnZoomPlus_Click(null, null);
                        break;
                }
            }
        }

        /// <summary>
        /// Borderless and without the command panel; also turns off selection mode.
        /// </summary>
        public void AfficherVisionneuseSimplifiee()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            panCommandeImage.Visible = false;
            _menuSimplifie = true;
            _visionneuseEnModeSelection = false;
        }

        public void AfficherVisionneuseSansTitre()
        {
            this.FormBorderStyle = FormBorderStyle.None;
        }

        /// <summary>
        /// Stores the callback, replacing any earlier one.
        /// </summary>
        public void RecupererValeurZone(CallbackRecupererValeurZone pFonction)
        {
            _recupererValeurZone = pFonction;
        }

        public string TexteAncre
        {
            get { return _texteAncre; }
            // Also builds the displayed label: "ABC" gives "Ancre lue :\nABC", while null or empty
            // clears the label.
            set
            {
                _texteAncre = value;
                if (String.IsNullOrEmpty(value))
                {
                    _texteAncreAffiche = null;
                }
                else
                {
                    _texteAncreAffiche = String.Format("Ancre lue :\n{0}", _texteAncre);
                }
            }
        }

        public string TexteDonnee
        {
            get { return _texteDonnee; }
            // Same rule as TexteAncre, with the data prefix.
            set
            {
                _texteDonnee = value;
                if (String.IsNullOrEmpty(value))
                {
                    _texteDonneeAffiche = null;
                }
                else
                {
                    _texteDonneeAffiche = String.Format("Donnée lue :\n{0}", _texteDonnee);
                }
            }
        }

        public void SetActif(bool pActif)
        {
            try
            {
                // Any failure is logged with the requested value and not rethrown.
                Enabled = pActif;
            }
            catch (System.Exception lEx)
            {
                Loggers.Default.Error(lEx, "Visionneuse.SetActif({0}", lEx, pActif.ToString());
            }
        }

        public void MettreEnAvant()
        {
            // Without an associated window handle the call does nothing.
            if (_handleFenetreAssociee != IntPtr.Zero)
            {
                try
                {
                    // EnAttente stays true for the whole call and is reset in finally, even on
                    // failure.
                    EnAttente = true;

                    FonctionsNonManagees.GetWindowText(_handleFenetreAssociee);

                    // Passing the associated handle as the insert-after window places this form
                    // directly after it in the Win32 z-order. The flags keep size and position,
                    // avoid activation, leave owned windows' order alone and skip the changing
                    // notification.
                    if (!FonctionsNonManagees.SetWindowPos(this.Handle, _handleFenetreAssociee, 0, 0,
                        0, 0, FonctionsNonManagees.SWPValeur.SWP_NOSIZE | FonctionsNonManagees.SWPValeur.SWP_NOMOVE | FonctionsNonManagees.SWPValeur.SWP_NOACTIVATE | FonctionsNonManagees.SWPValeur.SWP_NOOWNERZORDER | FonctionsNonManagees.SWPValeur.SWP_NOSENDCHANGING))
                    {
                        // SetWindowPos reports failure through its return value, so the last Win32
                        // error is wrapped in an exception and goes to the catch below to be
                        // logged.
                        throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
                    }
                }
                catch (System.Exception lEx)
                {
                    Loggers.Default.Error(lEx, "Visionneuse.MettreEnAvant()", lEx);
                }
                finally
                {
                    EnAttente = false;
                }
            }
        }

        /// <summary>
        /// Only stores the four references; nothing is redrawn here.
        /// </summary>
        public void SelectionnerZone(System.Collections.Generic.List<System.Drawing.Rectangle> pTabRectangleAncre, System.Collections.Generic.List<System.Drawing.Rectangle> pTabRectangleDonnee,
          System.Collections.Generic.List<int> pListNumeroPage, TypeSelectionZoneValeur pModeAffichage)
        {
            _listRectAncre = pTabRectangleAncre;
            _listRectDonnee = pTabRectangleDonnee;
            _listNumeroPageZone = pListNumeroPage;
            _modeAffichage = pModeAffichage;
        }

        /// <summary>
        /// Resets both zones first, so a call with page 0, or while the form is hidden, clears any
        /// previous selection.
        /// </summary>
        public void SelectionnerZone(Rectangle pRectangleAncre, Rectangle pRectangleDonnee, int pNumPage, bool pSemantique, bool pSelectionConsultation, bool pAfficherValeurSelection, bool pInverserCouleurAncreDonnee)
        {
            _pointDeDepartZoneAncre = Point.Empty;
            _pointDArriverZoneAncre = _pointDeDepartZoneAncre;
            _pointDeDepartZoneDonnee = _pointDeDepartZoneAncre;
            _pointDArriverZoneDonnee = _pointDeDepartZoneAncre;
            _numeroPageZoneAncre = _numeroPageZoneDonnee = 0;
            _zoneAncreOrigine = Rectangle.Empty;
            _zoneDonneeOrigine = _zoneAncreOrigine;
            _inverserCouleurAncreDonnee = pInverserCouleurAncreDonnee;

            // _zoneSemantique and _selectionConsultation are set only here, so on a cleared call
            // they keep their earlier values.
            if (Visible && pNumPage != 0)
            {
                // Anchor and data always share the same page in this overload.
                _numeroPageZoneAncre = _numeroPageZoneDonnee = pNumPage;
                _zoneAncreOrigine = pRectangleAncre;
                _zoneDonneeOrigine = pRectangleDonnee;
                _zoneSemantique = pSemantique;
                _selectionConsultation = pSelectionConsultation;
                // The rectangle is converted to display coordinates before its edges become the
                // start and end points.
                Rectangle lRectangleAffichage = RectangleALaBonneTaille(pRectangleAncre);
                _pointDeDepartZoneAncre.X = lRectangleAffichage.Left; // X0 fonction du facteur de conversion de l'image
                _pointDeDepartZoneAncre.Y = lRectangleAffichage.Top; // idem pour Y1
                _pointDArriverZoneAncre.X = lRectangleAffichage.Right; // X fonction du facteur de conversion de l'image
                _pointDArriverZoneAncre.Y = lRectangleAffichage.Bottom; // idem pour Y2

                lRectangleAffichage = RectangleALaBonneTaille(pRectangleDonnee);
                _pointDeDepartZoneDonnee.X = lRectangleAffichage.Left; // X0 fonction du facteur de conversion de l'image
                _pointDeDepartZoneDonnee.Y = lRectangleAffichage.Top; // idem pour Y1

                _pointDArriverZoneDonnee.X = lRectangleAffichage.Right; // X fonction du facteur de conversion de l'image
                _pointDArriverZoneDonnee.Y = lRectangleAffichage.Bottom; // idem pour Y2

                // Receives the original, unconverted rectangles, data first and then anchor.
                SelectionnerLaZone(pNumPage, pRectangleDonnee, pRectangleAncre);
            }
            if (pAfficherValeurSelection)
            {
                // The second argument tells the asynchronous read whether an anchor zone exists.
                AfficherValeurSelectionEnAsynchrone(true, !pRectangleAncre.IsEmpty);
            }
            else
            {
                // Without reading values, the captions are cleared through the properties, which
                // also empties the displayed labels.
                this.TexteAncre = String.Empty;
                this.TexteDonnee = String.Empty;
                scalablePictureBox1.Refresh();
            }
        }

        private void sbcPrincipal_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // A move that follows a mouse press is a user drag: it only consumes the flag and
            // skips repositioning. Other moves reposition the panel unless it is collapsed.
            if (_RedimensionnementPanel)
                _RedimensionnementPanel = false;
            else if (!sbcPrincipal.IsCollapsed)
            {
                PositionPanel(10, dgvIndexGed.Rows.Count);
            }
        }

        private void sbcPrincipal_MouseDown(object sender, MouseEventArgs e)
        {
            // Remembers the collapsed state so MouseUp can detect a toggle made by this click.
            _RedimensionnementPanel = true;
            _isCollapsed = sbcPrincipal.IsCollapsed;
        }

        private void sbcPrincipal_MouseUp(object sender, MouseEventArgs e)
        {
            // Repositions only when this click expanded a collapsed panel.
            if (_isCollapsed != sbcPrincipal.IsCollapsed && !sbcPrincipal.IsCollapsed)
            {
                PositionPanel(10, dgvIndexGed.Rows.Count);
            }
        }

        public void AfficherMessageVisionneuse(TypeMessageValeur pMessage)
        {
            // Closes the current document before a status image replaces it; a value with no case
            // leaves the picture as closing left it.
            FermerDocumentInterne(true, false);
            switch ((TypeMessageValeur)pMessage)
            {
                case TypeMessageValeur.Document_Inaccessible_Aucune_Reference:
                    scalablePictureBox1.Picture = Properties.Resources.Document_Inaccessible_Aucune_Reverence;
                    break;
                case TypeMessageValeur.Document_Inaccessible_Mot_De_Passe:
                    scalablePictureBox1.Picture = Properties.Resources.Document_Inaccessible_Mot_De_Passe;
                    break;
                case TypeMessageValeur.Document_Inaccessible_Mot_De_Passe_Entreprise:
                    scalablePictureBox1.Picture = Properties.Resources.Document_Inaccessible_Mot_De_Passe_Entreprise;
                    break;
                case TypeMessageValeur.Document_Inaccessible_Serveur_Inaccessible:
                    scalablePictureBox1.Picture = Properties.Resources.Document_Inaccessible_Serveur_Inacessible;
                    break;
                case TypeMessageValeur.Document_Supprime:
                    scalablePictureBox1.Picture = Properties.Resources.Document_supprime;
                    break;
                case TypeMessageValeur.Format_Inconnu:
                    scalablePictureBox1.Picture = Properties.Resources.Format_inconnu;
                    break;
                case TypeMessageValeur.Profil_Non_Affichable_Cours:
                    scalablePictureBox1.Picture = Properties.Resources.profil_non_affichable_cours;
                    break;
                case TypeMessageValeur.Profil_Non_Affichable_Long:
                    scalablePictureBox1.Picture = Properties.Resources.profil_non_affichable_long;
                    break;
                case TypeMessageValeur.Visionneuse_Acrobat:
                    scalablePictureBox1.Picture = Properties.Resources.Visionneuse_acrobat;
                    break;
                case TypeMessageValeur.Visionneuse_Excel:
                    scalablePictureBox1.Picture = Properties.Resources.Visionneuse_excel;
                    break;
                case TypeMessageValeur.Visionneuse_Excel_Non_Installable:
                    scalablePictureBox1.Picture = Properties.Resources.visionneuse_excel_non_installable;
                    break;
                case TypeMessageValeur.Visionneuse_Word:
                    scalablePictureBox1.Picture = Properties.Resources.Visionneuse_word;
                    break;
                case TypeMessageValeur.Visionneuse_Word_Non_Installable:
                    scalablePictureBox1.Picture = Properties.Resources.visionneuse_word_non_installable;
                    break;
            }
        }

        public void AfficherMessageBarreEtatVisionneuse(string pMessage)
        {
            // Overwrites the status bar text; null or empty simply blanks it.
            tslMessageBarreEtat.Text = pMessage;
        }

        private void dgvIndexGed_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only the value column of the annotation row gets a tooltip, and RowIndex >= 0
            // excludes the header row. The tooltip repeats the cell value, which can be longer
            // than the column shows.
            if (e.ColumnIndex == ColonneValeur.Index && e.RowIndex >= 0 && dgvIndexGed[ColonneIndex.Index, e.RowIndex].Value.ToString() == _texteAnnotation)
            {
                dgvIndexGed[e.ColumnIndex, e.RowIndex].ToolTipText = dgvIndexGed[e.ColumnIndex, e.RowIndex].Value.ToString();
            }
        }

        /// <summary>
        /// Gère l'affichage du panel d'annotation
        /// </summary>
        private void GererAffichagePanelAnnotation()
        {
            // Shown only when the auto-display setting is on and a document is loaded.
            bool lVisible = Properties.Settings.Default.AffichageAutoAnnotation && _documentGed != null;
            pnlAnnotation.Visible = lVisible;
        }

        private void DetruireZoneReconnuEtNonReconnu()
        {
            // Dropping all four references clears the recognised and unrecognised data zones
            // together.
            _listNumeroPageZoneDonneeReconnu = null;
            _listNumeroPageZoneDonneeNonReconnu = null;
            _listRectDonneeReconnu = null;
            _listRectDonneeNonReconnu = null;
        }

        public void SelectionnerZoneReconnuNonReconnu(List<int> pListNumeroPageDonneeReconnu, List<int> pListNumeroPageDonneeNonReconnu, 
                                                      List<Rectangle> pTabRectangleDonneeReconnu, List<Rectangle> pTabRectangleDonneeNonReconnu)
        {
            // Lists are kept by reference; the refresh below redraws with them at once.
            _listNumeroPageZoneDonneeReconnu = pListNumeroPageDonneeReconnu;
            _listNumeroPageZoneDonneeNonReconnu = pListNumeroPageDonneeNonReconnu;
            _listRectDonneeReconnu = pTabRectangleDonneeReconnu;
            _listRectDonneeNonReconnu = pTabRectangleDonneeNonReconnu;
            scalablePictureBox1.Refresh();
        }

        protected override void WndProc(ref Message m)
        {
            // For message 0x18 with LParam 1, the form records its current state and minimises
            // itself. It then returns without calling the base handler, so the default processing
            // of that message is skipped.
            if (m.Msg == 0x18 && ((int)m.LParam == 1))
            {
                m.Result = IntPtr.Zero;
                _oldState = WindowState;
                WindowState = FormWindowState.Minimized;
                return;
            }
            base.WndProc(ref m);
        }

        private void btnRestaurer_Click(object sender, EventArgs e)
        {
            // Nothing happens unless the user confirms.
            if (MessageOutil.VALVIDEXQuestion("La restauration du document ne permet de récupérer que le document, pas la reconnaissance ou liens qui ont pu être supprimés. Souhaitez-vous continuer ?"))
            {
                // Restores the document on the server, then reopens it by the same reference and
                // original id so the viewer shows the restored version.
                ServiceGed.Restaurer(Environnement.InfoCabinet, Environnement.UtilisateurCourant, _referenceTechnique, _idDocumentOrigine);
                OuvrirDocument(_referenceTechnique, _idDocumentOrigine, false, false);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components only on an explicit dispose, not from a finaliser.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
