/*
 * Draws the OCR overlays on the page image, fetches zone text in the background, sets which viewer
 * controls are shown for each file type, and saves or prints the open document. The Paint handler
 * has two modes. When no recognized-data list is loaded, it draws the anchor and data selection
 * zones, the zones listed for the current page and yellow text labels placed by PlacerRectangle.
 * Otherwise it draws only full-width recognized and unrecognized bands.
 * AfficherValeurSelectionEnAsynchrone reads zone text on a worker thread, and its callback
 * repaints the picture box. SauvegarderDocument rewrites the local file, then updates the GED
 * document either synchronously or asynchronously.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Resources;
using System.Windows.Forms;

using VALVIDEX.Framework.Images;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Global.CacheDocument;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Modeles.Ged;


namespace VALVIDEX.Numerisation.Visionneuse
{
	/// <summary>
	/// Classe Visionneuse
	///</summary> 
	internal partial class Visionneuse : VALVIDEX.Framework.Win.Composants.VALVIDEXForm
    {
        #region Code Evènements Visionneuse
        /// <summary>
        /// Event lors d'un rafraichissement de l'image pour afficher les rectangles d'ancre et de donnée
        /// </summary>
        private void scalablePictureBox1_Paint(object sender, PaintEventArgs e)
        {
            // Any exception in the handler is logged rather than thrown out of Paint, so a bad
            // zone skips the rest of this paint and leaves the form usable.
            try
            {
                // The banner is drawn before the early return, so it appears even when no file is
                // open or the viewer is not in OCR mode.
                if (_documentEstSansRetourOCR)
                {
                    e.Graphics.FillRectangle(_brosseBleue, 5, 10, scalablePictureBox1.PictureBox.Width - 10, 60);
                    e.Graphics.DrawString("Ce document n'est pas passé à l'OCR. ", _fonteTexte, _brosseBlanche, new PointF(30, 30));
                }
                // With no current file, or outside OCR mode, only the banner above can be drawn.
                if (String.IsNullOrEmpty(_nomFichierEnCours) || !_visionneuseEnModeOCR)
                {
                    return;
                }
                // A null recognized-data list selects the interactive mode: anchor zone, data
                // zone, page zones and labels. A non-null list selects the recognized-band mode in
                // the else branch.
                if (_listNumeroPageZoneDonneeReconnu == null)
                {
                    int lLargeur;
                    int lLongueur;
                    bool lTexteAncreOk = false;
                    bool lTexteDonneeOk = false;
                    // The working coordinates are rebuilt from the stored points on every paint,
                    // so the drag points themselves are never reordered.
                    _pXDepZoneAncre = _pointDeDepartZoneAncre.X;
                    _pYDepZoneAncre = _pointDeDepartZoneAncre.Y;
                    _pXFinZoneAncre = _pointDArriverZoneAncre.X;
                    _pYFinZoneAncre = _pointDArriverZoneAncre.Y;
                    _pXDepZoneDonnee = _pointDeDepartZoneDonnee.X;
                    _pYDepZoneDonnee = _pointDeDepartZoneDonnee.Y;
                    _pXFinZoneDonnee = _pointDArriverZoneDonnee.X;
                    _pYFinZoneDonnee = _pointDArriverZoneDonnee.Y;

                    // Corrige le niveau d'inversion du point d'arrivée point de départ X
                    if (_pointDeDepartZoneAncre.X > _pointDArriverZoneAncre.X)
                    {
                        // Normalizes a drag made from right to left, so Dep is always the smaller
                        // X. For example, start X=200 and end X=50 give Dep=50, Fin=200 and a
                        // width of 150.
                        _pXDepZoneAncre = _pointDArriverZoneAncre.X;
                        _pXFinZoneAncre = _pointDeDepartZoneAncre.X;
                    }
                    // Corrige le niveau d'inversion du point d'arrivée point de départ Y
                    if (_pointDeDepartZoneAncre.Y > _pointDArriverZoneAncre.Y)
                    {
                        _pYDepZoneAncre = _pointDArriverZoneAncre.Y;
                        _pYFinZoneAncre = _pointDeDepartZoneAncre.Y;
                    }
                    SizeF lTailleTexteAncre;
                    Rectangle lRectangleAncre = Rectangle.Empty;
                    Rectangle lRectZoomTexteAncre;

                    // Dessinne le rectangle associé au texte afficher dans la zone semantique
                    if (_pXFinZoneAncre - _pXDepZoneAncre != 0 && _numeroPageZoneAncre - 1 == lbImage.SelectedIndex)
                    {
                        lLargeur = _pXFinZoneAncre - _pXDepZoneAncre;
                        lLongueur = _pYFinZoneAncre - _pYDepZoneAncre;
                        // A semantic zone is only outlined: green while _selectionConsultation is
                        // set, blue otherwise. A normal zone is filled and gets corner handles.
                        // _inverserCouleurAncreDonnee swaps its colour with the data zone's.
                        if (_zoneSemantique)
                        {
                            e.Graphics.DrawRectangle(_selectionConsultation ? _crayonVert : _crayonBleu, _pXDepZoneAncre, _pYDepZoneAncre, lLargeur, lLongueur);
                        }
                        else
                        {
                            e.Graphics.FillRectangle(_inverserCouleurAncreDonnee ? _brosseRouge : _brosseBleue, _pXDepZoneAncre, _pYDepZoneAncre, lLargeur, lLongueur);
                            DessinerRectangleSelection(e.Graphics, _pXDepZoneAncre, _pYDepZoneAncre, lLargeur, lLongueur, _listRectRedimensionAncre);
                        }

                        // ReSharper disable once UseObjectOrCollectionInitializer
                        lRectangleAncre = new Rectangle();

                        // The anchor rectangle is kept for label placement below. It stays
                        // Rectangle.Empty whenever the zone is not drawn on this page.
                        lRectangleAncre.X = _pXDepZoneAncre;
                        lRectangleAncre.Y = _pYDepZoneAncre;
                        lRectangleAncre.Width = lLargeur;
                        lRectangleAncre.Height = lLongueur;

                        if (!String.IsNullOrEmpty(_texteAncreAffiche))
                        {
                            lTexteAncreOk = true;
                            // The label box is the measured text plus 2 px of padding on each
                            // side, with fractions cut off. For example, text measuring 80.6 x
                            // 14.2 gives an 84 x 18 box. Its origin stays at 0,0 until
                            // PlacerRectangle positions it.
                            lTailleTexteAncre = e.Graphics.MeasureString(_texteAncreAffiche, _fonteTexte);
                            lRectZoomTexteAncre = new Rectangle(0, 0, (int)lTailleTexteAncre.Width + 2 + 2, (int)lTailleTexteAncre.Height + 2 + 2);
                        }
                        else
                        {
                            lRectZoomTexteAncre = Rectangle.Empty;
                        }
                    }
                    else
                    {
                        // An Empty label box here and above makes the anchor label stay undrawn,
                        // because lTexteAncreOk remains false.
                        lRectZoomTexteAncre = Rectangle.Empty;
                    }

                    #region Afficher la donnée sélectionnée.
                    // Corrige le niveau d'inversion du point d'arrivée point de départ X
                    if (_pointDeDepartZoneDonnee.X > _pointDArriverZoneDonnee.X)
                    {
                        _pXDepZoneDonnee = _pointDArriverZoneDonnee.X;
                        _pXFinZoneDonnee = _pointDeDepartZoneDonnee.X;
                    }
                    // Corrige le niveau d'inversion du point d'arrivée point de départ Y
                    if (_pointDeDepartZoneDonnee.Y > _pointDArriverZoneDonnee.Y)
                    {
                        _pYDepZoneDonnee = _pointDArriverZoneDonnee.Y;
                        _pYFinZoneDonnee = _pointDeDepartZoneDonnee.Y;
                    }
                    Rectangle lRectangleDonnee = Rectangle.Empty;
                    Rectangle lRectZoomTexteDonnee;

                    // Dessinne le rectangle associé au texte afficher dans la zone semantique
                    if (_pXFinZoneDonnee - _pXDepZoneDonnee != 0 && _numeroPageZoneDonnee - 1 == lbImage.SelectedIndex)
                    {
                        lLargeur = _pXFinZoneDonnee - _pXDepZoneDonnee;
                        lLongueur = _pYFinZoneDonnee - _pYDepZoneDonnee;
                        if (_zoneSemantique)
                        {
                            // The data outline uses red where the anchor uses blue; both turn
                            // green while _selectionConsultation is set.
                            e.Graphics.DrawRectangle(_selectionConsultation ? _crayonVert : _crayonRouge, _pXDepZoneDonnee, _pYDepZoneDonnee, lLargeur, lLongueur);
                        }
                        else
                        {
                            // Filled data zones are red by default and blue when inverted, which
                            // is always the opposite of the anchor fill. The two zones therefore
                            // never share a colour.
                            e.Graphics.FillRectangle(_inverserCouleurAncreDonnee ? _brosseBleue : _brosseRouge, _pXDepZoneDonnee, _pYDepZoneDonnee, lLargeur, lLongueur);
                            DessinerRectangleSelection(e.Graphics, _pXDepZoneDonnee, _pYDepZoneDonnee, lLargeur, lLongueur, _listRectRedimensionDonnee);
                        }

                        // ReSharper disable once UseObjectOrCollectionInitializer
                        lRectangleDonnee = new Rectangle();

                        // Kept so the data label can be placed next to it, and so the anchor label
                        // can avoid it.
                        lRectangleDonnee.X = _pXDepZoneDonnee;
                        lRectangleDonnee.Y = _pYDepZoneDonnee;
                        lRectangleDonnee.Width = lLargeur;
                        lRectangleDonnee.Height = lLongueur;


                        if (!String.IsNullOrEmpty(_texteDonneeAffiche))
                        {
                            lTexteDonneeOk = true;
                            // The data label box is sized like the anchor label: measured text
                            // plus 4 px in each dimension.
                            lTailleTexteAncre = e.Graphics.MeasureString(_texteDonneeAffiche, _fonteTexte);
                            lRectZoomTexteDonnee = new Rectangle(0, 0, (int)lTailleTexteAncre.Width + 2 + 2, (int)lTailleTexteAncre.Height + 2 + 2);

                        }
                        else
                        {
                            lRectZoomTexteDonnee = Rectangle.Empty;
                        }
                    }
                    else
                    {
                        lRectZoomTexteDonnee = Rectangle.Empty;
                    }
                    #endregion

                    // Affiche aussi les texte afficher sur la page
                    if (_listNumeroPageZone != null)
                    {
                        
                        // _listNumeroPageZone holds 1-based page numbers. Its index i is used to
                        // read _listRectDonnee, _listRectAncre, _listSemantique and the deletion
                        // flag lists for the same zone.
                        for (int i = 0; i < _listNumeroPageZone.Count; i++)
                        {
                            if (_listNumeroPageZone[i] == lbImage.SelectedIndex + 1)
                            {
                                switch (_modeAffichage)
                                {
                                    case TypeSelectionZoneValeur.BASIQUE:
                                    case TypeSelectionZoneValeur.MOTS_MULTI_TAUX:
                                        {
                                            // In BASIQUE and MOTS_MULTI_TAUX modes, only the data
                                            // rectangle is drawn. It is scaled by
                                            // RectangleALaBonneTaille, enlarged by
                                            // AgrandirRectangle with 6, filled with
                                            // _brosseVertAlpha and outlined in blue.
                                            Rectangle lRect = AgrandirRectangle(RectangleALaBonneTaille(_listRectDonnee[i]), 6);
                                            e.Graphics.FillRectangle(_brosseVertAlpha, lRect);
                                            e.Graphics.DrawRectangle(_crayonBleu, lRect);
                                        }
                                        break;
                                    case TypeSelectionZoneValeur.PROFILS:
                                        {
                                            // In PROFILS mode, data zones are drawn only when
                                            // DonneeSupprimee has exactly as many entries as the
                                            // page list. If the counts differ, no data zone is
                                            // drawn at all. Zones flagged as deleted are skipped.
                                            // Semantic zones are outlined in red, others filled
                                            // red.
                                            if (DonneeSupprimee.Count == _listNumeroPageZone.Count && !DonneeSupprimee[i])
                                            {
                                                Rectangle lRect = RectangleALaBonneTaille(_listRectDonnee[i]);
                                                if (_listSemantique[i])
                                                {
                                                    e.Graphics.DrawRectangle(_crayonRouge, lRect);
                                                }
                                                else
                                                {
                                                    e.Graphics.FillRectangle(_brosseRouge, lRect);
                                                }
                                                // The selected zone gets a green outline on top of
                                                // its red one, so the selection stays visible
                                                // whether or not the zone is filled.
                                                if (_indexSelectionne == i)
                                                {
                                                    e.Graphics.DrawRectangle(_crayonVert, lRect);
                                                }
                                            }
                                            // Anchor zones follow the same rules as data zones, in
                                            // blue, with the count check made against
                                            // AncreSupprimee.
                                            if (AncreSupprimee.Count == _listNumeroPageZone.Count && !AncreSupprimee[i])
                                            {
                                                Rectangle lRect = RectangleALaBonneTaille(_listRectAncre[i]);
                                                if (_listSemantique[i])
                                                {
                                                    e.Graphics.DrawRectangle(_crayonBleu, lRect);
                                                }
                                                else
                                                {
                                                    e.Graphics.FillRectangle(_brosseBleue, lRect);
                                                }
                                                if (_indexSelectionne == i)
                                                {
                                                    e.Graphics.DrawRectangle(_crayonVert, lRect);
                                                }
                                            }
                                        }
                                        break;
                                    default:
                                        // An unhandled mode throws here. The outer catch logs it,
                                        // and the labels below are then not drawn for this paint.
                                        throw new NotImplementedException("Ce mode d'affichage n'est pas implémenté.");
                                }
                            }
                        }
                    }
                    // Labels are drawn last so they sit above every zone. The anchor label is
                    // placed around the anchor rectangle and must avoid the data rectangle only.
                    if(lTexteAncreOk && !String.IsNullOrEmpty(_texteAncreAffiche))
                    {
                        PlacerRectangle(ref lRectZoomTexteAncre, lRectangleAncre, lRectangleDonnee, false, lRectZoomTexteAncre);
                        e.Graphics.FillRectangle(_brosseJaune, lRectZoomTexteAncre);
                        e.Graphics.DrawRectangle(_crayonBleu, lRectZoomTexteAncre);
                        // The text starts 2 px inside the box, matching the padding added when the
                        // box was sized.
                        e.Graphics.DrawString(_texteAncreAffiche, _fonteTexte, _brosseNoire, new PointF(lRectZoomTexteAncre.X + 2, lRectZoomTexteAncre.Y + 2));
                    }
                    if(lTexteDonneeOk && !String.IsNullOrEmpty(_texteDonneeAffiche))
                    {
                        // This placement must follow the anchor label's. lRectZoomTexteAncre now
                        // holds the anchor label's final position, and it is passed as a second
                        // obstacle only when that label was drawn.
                        PlacerRectangle(ref lRectZoomTexteDonnee, lRectangleDonnee, lRectangleAncre, lTexteAncreOk, lRectZoomTexteAncre);
                        e.Graphics.FillRectangle(_brosseJaune, lRectZoomTexteDonnee);
                        e.Graphics.DrawRectangle(_crayonRouge, lRectZoomTexteDonnee);
                        e.Graphics.DrawString(_texteDonneeAffiche, _fonteTexte, _brosseNoire, new PointF(lRectZoomTexteDonnee.X + 2, lRectZoomTexteDonnee.Y + 2));
                    }
                }
                else
                {
                    //No Page semantique text nocode donnee
                    for (int i = 0; i < _listNumeroPageZoneDonneeReconnu.Count; i++)
                    {
                        // In recognized mode, each zone on the current page is drawn as a
                        // full-width band. X is set to 0 and the width to _widthPicture before
                        // scaling, so only Y and the height of the stored rectangle matter.
                        // Recognized bands are red.
                        if (_listNumeroPageZoneDonneeReconnu[i] == lbImage.SelectedIndex + 1)
                        {
                            Rectangle lRectTmp = _listRectDonneeReconnu[i];
                            lRectTmp.Width = _widthPicture;
                            lRectTmp.X = 0;
                            lRectTmp = RectangleALaBonneTaille(lRectTmp);
                            e.Graphics.FillRectangle(_brosseRouge, lRectTmp);   
                        }
                    }
                    for (int i = 0; i < _listNumeroPageZoneDonneeNonReconnu.Count; i++)
                    {
                        // Unrecognized zones on the current page are drawn as blue full-width
                        // bands, after the red ones, so they cover red where the two overlap.
                        if (_listNumeroPageZoneDonneeNonReconnu[i] == lbImage.SelectedIndex + 1)
                        {
                            Rectangle lRectTmp = _listRectDonneeNonReconnu[i];
                            lRectTmp.Width = _widthPicture;
                            lRectTmp.X = 0;
                            lRectTmp = RectangleALaBonneTaille(lRectTmp);
                            e.Graphics.FillRectangle(_brosseBleue, lRectTmp);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The whole paint is wrapped, so an error in a zone list leaves this frame partly
                // drawn and is only logged.
                Loggers.Default.Error(ex, "Visionneuse.scalablePictureBox1_Paint");
            }
        }

        /// <summary>
        /// Draws the four 5 x 5 corner handles just outside a zone and stores them in the given
        /// list, which is the anchor list or the data list. For example, a zone at (100,50)
        /// measuring 40 x 20 gets handles at (95,45), (140,45), (95,70) and (140,70).
        /// </summary>
        private void DessinerRectangleSelection(Graphics pGraph, int pXdepZone, int pYDepZone, int pLargeur, int pHauteur, List<Rectangle> pListeRectangle)
        {
            try
            {
                // Permet d'empecher l'apparition des cadratins lors de l'emploi de CTRL sur la souris
                if (!_enCoursDeSelection)
                {
                    // While _enCoursDeSelection is true, nothing here runs, so the list keeps the
                    // handles from the last paint. Clearing first keeps exactly four entries, in
                    // the order top-left, top-right, bottom-left, bottom-right.
                    pListeRectangle.Clear();
                    pListeRectangle.Add(new Rectangle(pXdepZone - 5, pYDepZone - 5, 5, 5));
                    pListeRectangle.Add(new Rectangle(pXdepZone + pLargeur, pYDepZone - 5, 5, 5));
                    pListeRectangle.Add(new Rectangle(pXdepZone - 5, pYDepZone + pHauteur, 5, 5));
                    pListeRectangle.Add(new Rectangle(pXdepZone + pLargeur, pYDepZone + pHauteur, 5, 5));
                    pGraph.DrawRectangle(_crayonNoir, pListeRectangle[0]);
                    pGraph.DrawRectangle(_crayonNoir, pListeRectangle[1]);
                    pGraph.DrawRectangle(_crayonNoir, pListeRectangle[2]);
                    pGraph.DrawRectangle(_crayonNoir, pListeRectangle[3]);
                }

            }
            catch(Exception ex)
            {
                // A failure is logged and the handles are not drawn, leaving the Paint handler to
                // continue.
                Loggers.Default.Error(ex, "Visionneuse.DessinerRectangleSelection");
            }
        }

        #endregion
              

        /// <summary>
        /// Placement des rectangles d'affichage de donnée et d'ancre en tenant de compte des autres rectangles
        /// </summary>
        /// <param name="pRectangleAPlacer">Rectangle a placer correctement par rapport aux autres rectangles, Objet directement modifier par la fonction, aucune variable a recuperer</param>
        /// <param name="pRectangleMaitre">Rectangle maitre, ancre ou donnée suivant les modes d'affichages et la présence du text ancre et donné</param>
        /// <param name="pRectangleAutre">Rectangle autre,</param>
        /// <param name="pRectangleAutre2Ok">Indique si le second rectangle autre doit être pris en compte</param>
        /// <param name="pRrectangleAutre2">Second rectangle autre</param>
        private void PlacerRectangle(ref Rectangle pRectangleAPlacer, Rectangle pRectangleMaitre, Rectangle pRectangleAutre, bool pRectangleAutre2Ok, Rectangle pRrectangleAutre2)
        {
            // Ok si il n'y a pas d'intersection entre les rectangle autre et autre2 avec le rectangle pRectangleAPlacer
            bool lOk = false;
            // Counts failed laps around the master rectangle. Every failed lap widens the search
            // ring, and after 51 widenings the method gives up.
            int lIterationCount = 0;
            // The step spans cover the master plus the box plus a 5 px gap. A lap therefore moves
            // the box from the master's top-left corner right across the top, down the right side,
            // back along the bottom and up the left.
            int lZoomGauche  = pRectangleMaitre.Width + pRectangleAPlacer.Width + 5;
            int lZoomHaut = pRectangleMaitre.Height + pRectangleAPlacer.Height + 5;
            // The search starts with the box just above and to the left of the master, separated
            // by a 5 px gap on both axes.
            pRectangleAPlacer.X = pRectangleMaitre.X - pRectangleAPlacer.Width - 5;
            pRectangleAPlacer.Y = pRectangleMaitre.Y - pRectangleAPlacer.Height - 5;

            // This is the fallback position if no lap finds a spot. It is the top-left start, not
            // the position the caller passed in.
            var initialValue = pRectangleAPlacer;

            while (!lOk)
            {
                // Each loop runs floor(span/5)+1 steps of 5 px. For a master 100 wide and a box 84
                // wide, the span is 189, giving 38 steps and 190 px. The box moves from
                // master.X-89 to master.X+101, just past the right edge.
                for (int i = 0; i <= lZoomGauche; i = i + 5)
                {
                    pRectangleAPlacer.X = pRectangleAPlacer.X + 5;
                    // The first position that passes both checks ends the search, so the top edge
                    // is preferred, then the right side, the bottom, and the left.
                    if (RectangleEstDansLaZoneVisible(pRectangleAPlacer, pRectangleMaitre) && RectanglesOk(pRectangleAPlacer, pRectangleMaitre, pRectangleAutre, pRectangleAutre2Ok, pRrectangleAutre2))
                    {
                        lOk = true;
                        break;
                    }
                }
                if (!lOk)
                {
                    for (int i = 0; i <= lZoomHaut; i = i + 5)
                    {
                        pRectangleAPlacer.Y = pRectangleAPlacer.Y + 5;
                        if (RectangleEstDansLaZoneVisible(pRectangleAPlacer, pRectangleMaitre) && RectanglesOk(pRectangleAPlacer, pRectangleMaitre, pRectangleAutre, pRectangleAutre2Ok, pRrectangleAutre2))
                        {
                            lOk = true;
                            break;
                        }
                    }
                    if (!lOk)
                    {
                        // The step count matches the rightward pass, so after the upward pass
                        // below the box is back at the lap's starting point.
                        for (int i = 0; i <= lZoomGauche; i = i + 5)
                        {
                            pRectangleAPlacer.X = pRectangleAPlacer.X - 5;
                            if (RectangleEstDansLaZoneVisible(pRectangleAPlacer, pRectangleMaitre) && RectanglesOk(pRectangleAPlacer, pRectangleMaitre, pRectangleAutre, pRectangleAutre2Ok, pRrectangleAutre2))
                            {
                                lOk = true;
                                break;
                            }
                        }
                        if (!lOk)
                        {
                            for (int i = 0; i <= lZoomHaut; i = i + 5)
                            {
                                pRectangleAPlacer.Y = pRectangleAPlacer.Y - 5;
                                if (RectangleEstDansLaZoneVisible(pRectangleAPlacer, pRectangleMaitre) && RectanglesOk(pRectangleAPlacer, pRectangleMaitre, pRectangleAutre, pRectangleAutre2Ok, pRrectangleAutre2))
                                {
                                    lOk = true;
                                    break;
                                }
                            }
                            if (!lOk)
                            {
                                // The count is incremented after the test. Failures at counts 0
                                // through 50 widen the ring, so up to 52 laps run before the box
                                // is reset to initialValue.
                                if (lIterationCount++ > 50)
                                {
                                    pRectangleAPlacer = initialValue;
                                    return;
                                }
                                else
                                {
                                    // Widening both spans by 10 and moving the start 5 px up and
                                    // left makes the next lap run 5 px further out on every side.
                                    lZoomGauche += 10;
                                    lZoomHaut += 10;
                                    pRectangleAPlacer.X -= 5;
                                    pRectangleAPlacer.Y -= 5;
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Affiche la valeur de l'image dans l'infobulle
        /// </summary>
        /// <param name="pToutActualiser">Si true, l'ancre et la donnée sont réactualisées, sinon on teste sur les touches ctrl pour savoir ce que l'on veut actualiser</param>
        /// <param name="pValeurAncre">pour connaitre la zone que l'on veut actualiser</param>
        private void AfficherValeurSelectionEnAsynchrone(bool pToutActualiser, bool pValeurAncre)
        {
            // AfficherValeurSelection runs on a thread-pool thread through the delegate's
            // BeginInvoke. The callback needs the same delegate instance to call EndInvoke.
            AsyncCallback lCallBack = FinAfficherValeurSelection;
            _affichageInfoBulleAsynch = AfficherValeurSelection;
            lock (_threadInfoBulleEnCoursExecution)
            {
                // The table is keyed by the IAsyncResult's hash code, and the callback looks it up
                // by that same value. Registration happens under the lock, so a callback that
                // fires at once still finds its entry.
                IAsyncResult lResultat = _affichageInfoBulleAsynch.BeginInvoke(pToutActualiser, pValeurAncre, lCallBack, null);
                _threadInfoBulleEnCoursExecution.Add(lResultat.GetHashCode(), _affichageInfoBulleAsynch);
            }                
        }

        /// <summary>
        /// Runs on a worker thread and reads zone text through _recupererValeurZone. Nothing is
        /// read unless that delegate and _documentGed are both set, and a zone of zero width or
        /// height is never read.
        /// </summary>
        private void AfficherValeurSelection(bool pToutActualiser, bool pValeurAncre)
        {
            try
            {
                if (_recupererValeurZone != null && _documentGed != null)
                {
                    // The anchor is refreshed when everything is requested, when Ctrl is held, or
                    // when pValeurAncre is set. With Ctrl up and pValeurAncre false, only the data
                    // zone can be refreshed.
                    if ((pToutActualiser || _clavier.CtrlKeyDown || pValeurAncre) && _zoneAncreOrigine.Width != 0 && _zoneAncreOrigine.Height != 0)
                    {
                         TexteAncre = _recupererValeurZone(_documentGed.IdDocument, _documentGed.ReferenceTechnique, _numeroPageZoneAncre, _zoneAncreOrigine);                         
                    }
                    // The data is skipped while Ctrl is held, unless everything is requested. Both
                    // checks read the Ctrl state at the moment the worker runs, not when the
                    // request was made.
                    if (pToutActualiser || !_clavier.CtrlKeyDown)
                    {
                        if (_zoneDonneeOrigine.Width != 0 && _zoneDonneeOrigine.Height != 0)
                        {
                            TexteDonnee = _recupererValeurZone(_documentGed.IdDocument, _documentGed.ReferenceTechnique, _numeroPageZoneDonnee, _zoneDonneeOrigine);                             
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Errors are logged here, so they do not surface when the callback calls
                // EndInvoke.
                Loggers.Default.Error(exc, "Visionneuse.afficherValeurSelection");
            }
        }



        /// <summary>
        /// Completion callback of AfficherValeurSelectionEnAsynchrone. It runs on the worker
        /// thread, finishes the call, and then asks the UI thread to repaint so the new text is
        /// drawn.
        /// </summary>
        void FinAfficherValeurSelection(IAsyncResult pAr)
        {
            delegateAffichageInfoBulle lDelegateAffichage;
            int lIdIAsyncResult = pAr.GetHashCode();
            lock (_threadInfoBulleEnCoursExecution)
            {
                // The entry is removed under the same lock used when it was added, so the table
                // holds only requests still running.
                lDelegateAffichage = (delegateAffichageInfoBulle)_threadInfoBulleEnCoursExecution[lIdIAsyncResult];
                _threadInfoBulleEnCoursExecution.Remove(lIdIAsyncResult);
            }
            lDelegateAffichage.EndInvoke(pAr);
            // The callback runs off the UI thread, so the redraw is marshalled with Invoke. That
            // call waits until the UI thread has run it, and is skipped once the viewer is closed.
            if (!(this.Disposing || this.IsDisposed))
            {
                Invoke(new MethodInvoker(() => { scalablePictureBox1.Refresh(); }));
            }
        }






        /// <summary>
        /// Application de l'état du menu dans le cas où l'on souhaite afficher tous les menu ou seulement les boutons de commande "MenuSimplifie" pour les sas de dépot
        /// </summary>
        private void ActiverMenuImage()
        {
            // The simplified menu shows the image, zoom and legend panels and hides every editing
            // panel, whatever the file type.
            if (_menuSimplifie)
            {
                // laisser affichage du menu comme initialement designé
                panCommandeImage.Visible = true;
                scalablePictureBox1.Visible = true;
                pnlZoom.Visible = pnlLegende.Visible = true;
                pnlAjouterPage.Visible = pnlBouger.Visible = pnlBougerpage.Visible = pnlChangerPage.Visible = pnlImprimer.Visible = pnlRotation.Visible = pnlParam.Visible = false;
            }
            else
            {
                // Add is disabled first and enabled again only for TIFF and image files. The other
                // file types leave it disabled.
                btnAjouter.Enabled = false;
                switch (_typeFichier)
                {
                    case TypeFichierValeur.FichierTiff:
                    case TypeFichierValeur.FichierImage:
                        btnAjouter.Enabled = true;
                        // Moving files up or down is offered only when _listeFichier holds more
                        // than one file.
                        btnMonter.Enabled = _listeFichier.Count > 1;
                        btnDescendre.Enabled = btnMonter.Enabled;

                        panCommandeImage.Visible = true;
                        btnZoomMoins.Enabled = true;
                        btnZoomPlus.Enabled = true;
                        cbZoom.Enabled = true;
                        btnRotationG.Enabled = true;
                        btnRotationD.Enabled = true;
                        btnBouger.Enabled = true;
                        btnImprimer.Enabled = true;
                        scalablePictureBox1.Visible = true;
                        pnlAutreDocument.Visible = false;
                        btnEnregistrerSous.Enabled = true;
                        btnAjouter.Enabled = true;
                        btnSupprimer.Enabled = true;
                        pnlLegende.Visible = true;
                        pnlBougerpage.Visible = true;
                        pnlRotation.Visible = true;
                        pnlAjouterPage.Visible = true;
                        pnlEnregistrer.Visible = true;
                        pnlLegende.Visible = true;
                        pnlParam.Visible = true;
                        break;
                    // A PDF shown as images can be viewed, zoomed, printed and saved under another
                    // name. Page moving, adding, rotation and parameters are hidden.
                    case TypeFichierValeur.FichierPDFenImage:
                        btnEnregistrerSous.Enabled = true;
                        pnlBougerpage.Visible = false;
                        pnlAjouterPage.Visible = false;
                        pnlRotation.Visible = false;
                        pnlEnregistrer.Visible = true;

                        btnZoomMoins.Enabled = true;
                        btnZoomPlus.Enabled = true;
                        cbZoom.Enabled = true;
                        btnBouger.Enabled = true;
                        btnImprimer.Enabled = true;
                        scalablePictureBox1.Visible = true;
                        pnlAutreDocument.Visible = false;
                        btnEnregistrerSous.Enabled = true;
                        pnlLegende.Visible = true;
                        pnlParam.Visible = false;
                        panCommandeImage.Visible = true;
                        break;
                    // Word, Excel and unsupported PDF files hide both the image and the command
                    // panel, and collapse the split container.
                    case TypeFichierValeur.FichierPDFIncompatible:
                    case TypeFichierValeur.FichierWord:
                    case TypeFichierValeur.FichierExcel:
                        scalablePictureBox1.Visible = false;
                        panCommandeImage.Visible = false;
                        pnlAutreDocument.Visible = false;
                        splitButtonContainer1.IsCollapsed = true;
                        break;
                    // Unknown, deleted or unreachable files keep the picture box visible. The
                    // other-document panel appears only when _idDocumentOrigine is set, and it
                    // offers only the restore button.
                    case TypeFichierValeur.Inconnu:
                    case TypeFichierValeur.FichierSupprime:
                    case TypeFichierValeur.FichierInaccessible:
                        scalablePictureBox1.Visible = true;
                        panCommandeImage.Visible = false;
                        pnlAutreDocument.Visible = !String.IsNullOrEmpty(_idDocumentOrigine);
                        btnEnregistrerDoc.Visible = false;
                        btnOuvrirAutreDocument.Visible = false;
                        btnRestaurer.Visible = true;
                        splitButtonContainer1.IsCollapsed = true;
                        break;
                    // Application files show the other-document panel with its save and open
                    // buttons, and hide restore. File types without a case here leave the controls
                    // as they are.
                    case TypeFichierValeur.FichierApplication:
                        scalablePictureBox1.Visible = true;
                        panCommandeImage.Visible = false;
                        pnlAutreDocument.Visible = true;
                        btnRestaurer.Visible = false;
                        splitButtonContainer1.IsCollapsed = true;
                        btnEnregistrerDoc.Visible = true;
                        btnOuvrirAutreDocument.Visible = true;
                        break;
                }
            }
        }
        

        #region Private
        /// <summary>
        /// Sauvegarde le document en cours sur son nom d'origine
        /// </summary>
        /// <param name="pEnregistrerSous">Si true, lors de l'enregistrement du document GED, le document est considéré comme une création</param>
        /// <param name="pAsynchrone">Si true, les opérations de sauvegarde GED sont faite en asynchrone</param>
        /// <param name="pRenvoyerDocumentALOCr">Si true, le document est renvoyé à l'OCR lors de la sauvegarde asynchrone</param>
        /// <returns>False si la sauvegarde a échoué (erreur affichée)</returns>
        private bool SauvegarderDocument(bool pEnregistrerSous, bool pAsynchrone, bool pRenvoyerDocumentALOCr)
        {
            // Writes the pages back to the current path, then pushes the file to the GED service.
            // Errors are shown to the user and reported through the return value, never thrown.
            try
            {
                FileAttributes lFichierAttribut;
                List<string> lListeFichers = new List<string>();
                // The file's attributes are saved and reset to Normal so the file can be
                // rewritten. The saved attributes are put back after the GED update.
                lFichierAttribut = File.GetAttributes(_nomFichierEnCours);
                File.SetAttributes(_nomFichierEnCours, FileAttributes.Normal);
                switch (_typeFichier)
                {
                    case TypeFichierValeur.FichierTiff:
                        TiffManager lTiffGenerator = new TiffManager();
                        // The list order gives the page order of the TIFF. When images are loaded
                        // in memory, the source path is on the Tag of the Image stored in each
                        // item's Tag; otherwise it is on the item's own Tag.
                        foreach (Image img in lbImage.Items)
                        {
                            if(_estChargementImageEnMemoire)
                            {
                                lListeFichers.Add((String)((Image)img.Tag).Tag);
                            }
                            else
                            {
                                 lListeFichers.Add((String)img.Tag);
                            }
                        }
                        lTiffGenerator.JoinTiffImages(lListeFichers, _nomFichierEnCours, EncoderValue.CompressionLZW);
                        break;
                    case TypeFichierValeur.FichierImage:
                        // With more than one page, an image file becomes a TIFF for the rest of
                        // the session. It is joined as TIFF under the same path and extension.
                        if (lbImage.Items.Count > 1)
                        {
                            //on bascule en fichier tiff si l'on a plus de une image
                            _typeFichier = TypeFichierValeur.FichierTiff;
                            // On passe dans la sauvegarde tiff
                            goto case TypeFichierValeur.FichierTiff;
                        }
                        //sauvegarde nom d'origine
                        switch (_extensionFichierEnCours)
                        {
                            // The format is chosen by matching the extension exactly against these
                            // lowercase values. An extension not listed here leaves the file as it
                            // is.
                            case ".bmp":
                                scalablePictureBox1.Picture.Save(_nomFichierEnCours, ImageFormat.Bmp);
                                break;
                            case ".jpg":
                            case ".jpeg":
                                scalablePictureBox1.Picture.Save(_nomFichierEnCours, ImageFormat.Jpeg);
                                break;
                            case ".gif":
                                scalablePictureBox1.Picture.Save(_nomFichierEnCours, ImageFormat.Gif);
                                break;
                            case ".ico":
                                scalablePictureBox1.Picture.Save(_nomFichierEnCours, ImageFormat.Icon);
                                break;
                            case ".png":
                                scalablePictureBox1.Picture.Save(_nomFichierEnCours, ImageFormat.Png);
                                break;
                            case ".emf":
                                scalablePictureBox1.Picture.Save(_nomFichierEnCours, ImageFormat.Emf);
                                break;
                        }
                        break;
                }

                // si l'on a en charge un document a jour, on lance la mise a jour des infos du document
                if (_documentGed != null && !pEnregistrerSous)
                {
                    FileStream lStream = new FileStream(_nomFichierEnCours, FileMode.Open, FileAccess.Read);
                    // Trim removes dots from both ends, so ".tiff" is stored as "tiff".
                    _documentGed.TypeFlux = _extensionFichierEnCours.Trim(new char[] { '.' });
                    if (pAsynchrone)
                    {
                        // The asynchronous path sends a copy of the document, so later changes to
                        // _documentGed do not affect the request. The stream travels as AsyncState
                        // and is disposed in the callback after EndModifier.
                        DocumentGedBase lDocumentTmp = DocumentGedBase.Creer(_documentGed.Nature);
                        DocumentGedBase.Copier(_documentGed, lDocumentTmp);

                        AsyncCallback lCallback = delegate(IAsyncResult pResultat)
                        {
                            DocumentGedBase lDocumentGedRetour = DocumentGedBase.Creer(NatureDocumentGedValeur.AutreDocument);
                            ServiceGed.EndModifier(Environnement.InfoCabinet, ref lDocumentGedRetour, pResultat);
                            ((FileStream)pResultat.AsyncState).Dispose();
                        };
                        ServiceGed.BeginModifier(Environnement.InfoCabinet, Environnement.UtilisateurCourant, ref lDocumentTmp, lStream, pRenvoyerDocumentALOCr, true, lCallback, lStream);
                    }
                    else
                    {
                        // Only the synchronous path passes _documentGed by reference, and it
                        // always sends false for the OCR resend. The stream is closed once the
                        // call returns.
                        ServiceGed.Modifier(Environnement.InfoCabinet, Environnement.UtilisateurCourant, ref _documentGed, lStream, false, true);
                        lStream.Close();
                    }                                       
                }

                File.SetAttributes(_nomFichierEnCours, lFichierAttribut);
            }
            catch (Exception exc)
            {
                Loggers.Default.Error(exc, "Visionneuse.SauvegarderDocument()");
                MessageOutil.VALVIDEXErreur("Erreur à la sauvegarde du document : " + exc.Message);
                // False tells EnregistrerDocument to keep _modificationEffectuee set. The error
                // message has already been shown.
                return false;
            }
            return true;
        }
        #endregion
        #region Public
        /// <summary>
        /// Sauvegarder le document en cours
        /// </summary>
        public void EnregistrerDocument()
        {
            // SauvegarderDocument shows its own errors instead of throwing, so this flag is
            // cleared only when it reports success.
            if (SauvegarderDocument(false, false, false))
            {
                _modificationEffectuee = false;
            }
        }
        /// <summary>
        /// Sauvegarder l'image dans le répertoire sélectionné
        /// </summary>
        /// <param name="pRepertoire">répertoire de sauvegarde du fichier</param>
        /// <param name="pNomImage">nom du fichier</param>
        /// <returns>L'extension du fichier sauvegardé</returns>
        public string EnregistrerImage(string pRepertoire, string pNomImage)
        {
            // Saves the current document, then copies it into a folder under a new name. The
            // current extension is returned whether or not the copy happened.
            try
            {
                if (String.IsNullOrEmpty(_extensionFichierEnCours))
                {
                    // An empty extension is only logged. The copy still runs, and the target then
                    // has no extension.
                    Loggers.Default.Warning("Extension est null");
                }

                // Without a current file or a target folder, nothing is saved or copied.
                if (!(String.IsNullOrEmpty(_nomFichierEnCours) || String.IsNullOrEmpty(pRepertoire)))
                {
                    if (!Directory.Exists(pRepertoire))
                    {
                        Directory.CreateDirectory(pRepertoire);
                    }

                    // Saving first makes the copy include unsaved edits. Its result is ignored,
                    // but it reports its own errors.
                    SauvegarderDocument(false, false, false);

                    // For example, folder "out", name "page1" and extension ".tif" give
                    // "out\page1.tif".
                    string lFichierEnregistre = Path.Combine(pRepertoire, String.Format("{0}{1}", pNomImage, _extensionFichierEnCours));
                    if (File.Exists(lFichierEnregistre))
                    {
                        // An existing target has its attributes cleared so that the overwrite
                        // below succeeds even when it is read-only.
                        File.SetAttributes(lFichierEnregistre, FileAttributes.Normal);
                    }
                    File.Copy(_nomFichierEnCours, lFichierEnregistre, true);
                }
            }
            catch (Exception exc)
            {
                AfficheException.Afficher(exc);
                Loggers.Default.Error(exc, "Visionneuse.EnregistrerImage({0}, {1})", pRepertoire, pNomImage);
            }
            return _extensionFichierEnCours;
        }

        /// <summary>
        /// Imprimer une image
        /// </summary>
        public void ImprimerImage()
        {
            // Image, unknown and PDF-as-image files print through _printDoc after the print dialog
            // is confirmed. All other types, TIFF included, go to the Windows shell's "print" verb
            // for the file.
            if ((_typeFichier == TypeFichierValeur.FichierImage) ||
                 (_typeFichier == TypeFichierValeur.Inconnu) ||
                (_typeFichier == TypeFichierValeur.FichierPDFenImage))
            {
                // Resets the page counter _pageEnCours to zero before the dialog, so a second
                // print starts again from page zero.
                _pageEnCours = 0;
                if (_impression.ShowDialog() == DialogResult.OK)
                {
                    _printDoc.Print();
                }
            }
            else
            {
                new System.Diagnostics.Process();
                VALVIDEX.Framework.Commun.Outils.FonctionsNonManagees.ShellExecuteA(
                    Handle, "print", _nomFichierEnCours, null, null, VALVIDEX.Framework.Commun.Outils.FonctionsNonManagees.SWValeur.Afficher);
            }
        }



        /// <summary>
        /// Lecture/écriture de l'état d'affichage de la visionneuse
        /// </summary>
        public bool VisionneuseEnModeImpression
        {
            get
            {
                return _visionneuseEnModeImpression;
            }
            set
            {
                _visionneuseEnModeImpression = value;
            }
        }

        #endregion
    }
}
