/*
 * Wraps a Visionneuse form behind IVisionneuse and runs it in one of two modes: standalone on the
 * caller's thread, or on its own STA thread placed beside a host window known only by its handle.
 * In the associated mode, OuvrirVisionneuse pushes a ProprietesFenetreAssociee on a stack and
 * moves the host with PlacementDesFenetres. It then starts a thread that subclasses the host's
 * window procedure, runs the viewer, and afterwards moves the host and any shifted owner windows
 * back. Whether _monThread is null decides, in almost every public method, between a direct call
 * and Invoke/BeginInvoke onto the viewer thread. The top of _fenetresAssociees is always the
 * current host: ReAssocierVisionneuse pushes, SupprimerDerniereAssociation and FermerVisionneuse
 * pop. _dernierDocumentOuvert lets a repeated request for the same document return early, and is
 * cleared whenever the viewer or its document closes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using VALVIDEX.Framework.Commun;
using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Supervision;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Numerisation.Visionneuse
{
    public class VisionneuseVALVIDEX : IVisionneuse
    {
        /// <summary>
        /// Current viewer form, or null when none exists; FermetureVisionneuse sets it back to null
        /// on FormClosed, so the next FenetreVisionneuse access builds a fresh form.
        /// </summary>
        private Visionneuse _visionneuse;
        /// <summary>
        /// Non-null from OuvrirVisionneuse until the end of FermerVisionneuse; while set, the form
        /// lives on that thread and calls must be marshalled to it with Invoke or BeginInvoke.
        /// </summary>
        private Thread _monThread;
        /// <summary>
        /// When true, OuvrirDocument skips Activate, and ReplaceVisionneuseNonAssociee hooks the
        /// Shown handler; the value is also copied onto the form.
        /// </summary>
        private bool _affichageAutomatique;
        /// <summary>
        /// Fixed by the constructor and handed to the Visionneuse constructor each time
        /// FenetreVisionneuse creates a form.
        /// </summary>
        private bool _chargerHorsEcran;

        /// <summary>
        /// Hosts the viewer has been associated with, newest on top; every Peek in this class
        /// assumes at least one entry, as Stack.Peek throws InvalidOperationException when empty.
        /// </summary>
        private Stack<ProprietesFenetreAssociee> _fenetresAssociees;
        /// <summary>
        /// Window procedure that SetWindowLong returned when the host was subclassed;
        /// CallWindowProc forwards every message to it, and IntPtr.Zero means no subclassing is in
        /// place.
        /// </summary>
        private IntPtr _ancienneWndProcFenetreAssociee;
        /// <summary>
        /// Built once from _delegateFenetreAssociee and reused for every host; MettreEnAvant
        /// compares the host's current procedure against it.
        /// </summary>
        private IntPtr _pointeurFonctionFenetreAssociee;
        /// <summary>
        /// Kept in a field so the delegate stays reachable for the garbage collector while
        /// unmanaged code holds the function pointer made from it.
        /// </summary>
        private FonctionsNonManagees.WndProcDelegate _delegateFenetreAssociee;

        /// <summary>
        /// Key of the last opened document: the file name, the ReferenceTechnique concatenated with
        /// the id, or IdDocument, depending on the OuvrirDocument overload used.
        /// </summary>
        private String _dernierDocumentOuvert;

        /// <summary>
        /// Set by Initialisation from the first two entries of Screen.AllScreens; _ecranSecondaire
        /// stays null with a single screen, so users check the monitor count first.
        /// </summary>
        private Screen _ecranPrincipal;
        private Screen _ecranSecondaire;

        /// <summary>
        /// Single auto-reset event that FermerVisionneuse hands to the form's FermerVisionneuse and
        /// DisposerVisionneuse waits on.
        /// </summary>
        private EventWaitHandle[] _events;
        /// <summary>
        /// Form captured for DisposerVisionneuse before _visionneuse can be reset to null by
        /// FermetureVisionneuse.
        /// </summary>
        private Visionneuse _visionneuseADisposer;

        /// <summary>
        /// Raised through ChangementTypeImage whenever the form reports an image name change.
        /// </summary>
        public event VisionneuseVALVIDEX.ChangementTypeImageEventHandler ChangementTypeImageEvent;

        public bool AffichageAutomatique
        {
            set { _affichageAutomatique = value; }
        }

        /// <summary>
        /// Key used to save and restore the standalone window geometry; it contains the monitor
        /// count and the working area of the screen in use, so each screen layout keeps its own
        /// saved position. With two monitors it is "Visionneuse2" followed by the secondary working
        /// area's text.
        /// </summary>
        private string CleSauvegarde
        {
            get
            {
                if (SystemInformation.MonitorCount > 1 && Screen.AllScreens.Length > 1)
                {
                    return "Visionneuse" + SystemInformation.MonitorCount + _ecranSecondaire.WorkingArea;
                }
                return "Visionneuse" + SystemInformation.MonitorCount + _ecranPrincipal.WorkingArea;
            }
        }

        /// <summary>
        /// Lazy accessor: any read when no form exists creates one, subscribing FormClosed and
        /// ChangementTypeImageEvent, so even property getters here can create a form on the calling
        /// thread.
        /// </summary>
        private Visionneuse FenetreVisionneuse
        {
            get
            {
                if (_visionneuse == null)
                {
                    _visionneuse = new Visionneuse(_chargerHorsEcran);
                    _visionneuse.FormClosed += FermetureVisionneuse;
                    _visionneuse.ChangementTypeImageEvent += ChangementTypeImage;
                }
                return _visionneuse;
            }
        }

        /// <summary>
        /// Chooses the primary and secondary screens: if the first screen is the primary, the
        /// second one (if any) is secondary; otherwise the second screen is treated as primary and
        /// the first as secondary. Later screens are ignored.
        /// </summary>
        private void Initialisation()
        {
            if (Screen.AllScreens[0] == Screen.PrimaryScreen)
            {
                _ecranPrincipal = Screen.AllScreens[0];
                if (Screen.AllScreens.Length > 1)
                {
                    _ecranSecondaire = Screen.AllScreens[1];
                }
            }
            else if (Screen.AllScreens.Length > 1)
            {
                _ecranPrincipal = Screen.AllScreens[1];
                _ecranSecondaire = Screen.AllScreens[0];
            }
            // The stack is created here because both constructors go through this method.
            _fenetresAssociees = new Stack<ProprietesFenetreAssociee>();
        }

        /// <summary>
        /// Spins one millisecond at a time, up to 10000 tries, until the viewer thread has created
        /// the form and shown it; callers then Invoke on it, which needs the form's handle to
        /// exist. On timeout it only logs and the caller continues.
        /// </summary>
        private void AttendreCreationVisionneuse()
        {
            // On attend que la visionneuse soit visible
            int i = 0;
            while ((_visionneuse == null || !_visionneuse.Visible) && i < 10000)
            {
                Thread.Sleep(1);
                i++;
            }
            // The counter reaches this value only if the loop ran out without seeing a visible
            // form.
            if (i == 10000)
            {
                Loggers.Default.Error("VisionneuseVALVIDEX.AttendreCreationVisionneuse() - Attente supérieure à 10s");
            }
        }

        /// <summary>
        /// Only runs in standalone mode and only when no form exists yet, so an already open window
        /// keeps its position. Bounds are set as defaults first and
        /// SauverProprietesComposant.Restaurer is called last, so what it applies takes precedence.
        /// </summary>
        private void ReplaceVisionneuseNonAssociee()
        {
            if (_monThread == null && _visionneuse == null)
            {
                FenetreVisionneuse.StartPosition = FormStartPosition.Manual;
                FenetreVisionneuse.CleProprietes = CleSauvegarde;
                if (_affichageAutomatique)
                {
                    FenetreVisionneuse.Shown += FenetreVisionneuse_Shown;
                }
                FenetreVisionneuse.AffichageAutomatique = _affichageAutomatique;

                if (SystemInformation.MonitorCount > 1 && Screen.AllScreens.Length > 1)
                {
                    FenetreVisionneuse.Bounds = _ecranSecondaire.Bounds;
                }
                else
                {
                    // With one screen the default is the left half of the maximized size, for
                    // example 960 by the maximized height on a 1920-wide screen.
                    FenetreVisionneuse.Bounds = new Rectangle(0, 0, SystemInformation.PrimaryMonitorMaximizedWindowSize.Width/2,
                        SystemInformation.PrimaryMonitorMaximizedWindowSize.Height);
                }
                SauverProprietesComposant.Restaurer(FenetreVisionneuse);
            }
        }

        /// <summary>
        /// Replaces the window procedure of the host at the top of the stack with
        /// NouvelleWndProcFenetreAssociee and keeps the previous one. ReAssocierVisionneuse and
        /// SupprimerDerniereAssociation undo the current subclassing before changing the top, so
        /// the stored procedure matches the host being hooked.
        /// </summary>
        private void SousClasserFenetreAssociee()
        {
            if (_pointeurFonctionFenetreAssociee == IntPtr.Zero)
            {
                _delegateFenetreAssociee = NouvelleWndProcFenetreAssociee;
                _pointeurFonctionFenetreAssociee = Marshal.GetFunctionPointerForDelegate(_delegateFenetreAssociee);
            }
            _ancienneWndProcFenetreAssociee =
                (IntPtr)
                    FonctionsNonManagees.SetWindowLong(_fenetresAssociees.Peek().HandleFenetreAssociee, FonctionsNonManagees.GWLValeur.GWL_WNDPROC,
                        (IntPtr)_pointeurFonctionFenetreAssociee.ToInt32());
        }

        /// <summary>
        /// Puts back the saved window procedure on the host at the top of the stack, so it must run
        /// before that host is popped; resetting to IntPtr.Zero makes a second call do nothing.
        /// </summary>
        private void DeSousClasserFenetreAssociee()
        {
            if (_ancienneWndProcFenetreAssociee != IntPtr.Zero)
            {
                FonctionsNonManagees.SetWindowLong(_fenetresAssociees.Peek().HandleFenetreAssociee, FonctionsNonManagees.GWLValeur.GWL_WNDPROC,
                    _ancienneWndProcFenetreAssociee);
                _ancienneWndProcFenetreAssociee = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Subclasses the current host and records whether owner windows must follow it: only when
        /// a minimum width was given, -1 being the scanner mode of PlacementDesFenetres. The Shown
        /// handler runs at once if the form is already visible, otherwise on its first Shown.
        /// </summary>
        private void InitialiserFenetreAssociee()
        {
            ProprietesFenetreAssociee proprietesFenetreAssociee = _fenetresAssociees.Peek();
            SousClasserFenetreAssociee();
            proprietesFenetreAssociee._parentADeplacer = (proprietesFenetreAssociee.LargeurMiniFenetreAssociee != -1);

            if (FenetreVisionneuse.Visible)
            {
                FenetreVisionneuse_Shown(FenetreVisionneuse, new EventArgs());
            }
            else
            {
                FenetreVisionneuse.Shown += FenetreVisionneuse_Shown;
            }


        }

        /// <summary>
        /// Runs on the viewer thread once the viewer's OuvrirVisionneuse returns: removes the
        /// subclass, then, outside scanner mode, puts the host and every recorded owner window back
        /// where they were.
        /// </summary>
        private void FinaliserFenetreAssociee()
        {
            Loggers.Default.Debug("FinaliserFenetreAssociee");
            ProprietesFenetreAssociee proprietesFenetreAssociee = _fenetresAssociees.Peek();
            DeSousClasserFenetreAssociee();
            if (proprietesFenetreAssociee.LargeurMiniFenetreAssociee != -1)
            {
                // On replace la fenêtre
                if (proprietesFenetreAssociee.RectangleFenetreAssociee.Width != -1)
                {
                    FonctionsNonManagees.SetWindowPos(proprietesFenetreAssociee.HandleFenetreAssociee, IntPtr.Zero,
                        proprietesFenetreAssociee.RectangleFenetreAssociee.X, proprietesFenetreAssociee.RectangleFenetreAssociee.Y,
                        proprietesFenetreAssociee.RectangleFenetreAssociee.Width, proprietesFenetreAssociee.RectangleFenetreAssociee.Height,
                        FonctionsNonManagees.SWPValeur.SWP_NOZORDER | FonctionsNonManagees.SWPValeur.SWP_NOACTIVATE);
                }
                // On replace les parents
                foreach (KeyValuePair<IntPtr, Point> paireParentDeplace in proprietesFenetreAssociee.ListeParentAReplacer)
                {
                    FonctionsNonManagees.SetWindowPos(paireParentDeplace.Key, IntPtr.Zero, paireParentDeplace.Value.X, paireParentDeplace.Value.Y, 0,
                        0, FonctionsNonManagees.SWPValeur.SWP_NOSIZE|FonctionsNonManagees.SWPValeur.SWP_NOZORDER|FonctionsNonManagees.SWPValeur.SWP_NOACTIVATE);
                }
                // Cleared under the lock because FermerVisionneuse snapshots this list from the
                // calling thread; an empty list also ends its message-pumping loop early.
                lock (proprietesFenetreAssociee.ListeParentAReplacer) { proprietesFenetreAssociee.ListeParentAReplacer.Clear(); }
            }
        }

        /// <summary>
        /// Body of the viewer thread. Thread.Start is called without argument, so pParametre is
        /// null. Errors are logged and displayed from this thread.
        /// </summary>
        private void OuvrirVisionneuseThread(Object pParametre)
        {
            try
            {
                ProprietesFenetreAssociee proprietesFenetreAssociee = _fenetresAssociees.Peek();
                InitialiserFenetreAssociee();
                Loggers.Default.Debug("OuvrirVisionneuse, fenêtre associée largeur mini: {0}", proprietesFenetreAssociee.LargeurMiniFenetreAssociee);
                // This call is treated as the whole viewer session: FinaliserFenetreAssociee runs
                // only after it returns.
                FenetreVisionneuse.OuvrirVisionneuse(proprietesFenetreAssociee.HandleFenetreAssociee, proprietesFenetreAssociee.RectangleVisionneuse);
                Loggers.Default.Debug("fermeture de OuvrirVisionneuse");
                FinaliserFenetreAssociee();
            }
            catch (Exception exception)
            {
                Loggers.Default.Error(exception, "VisionneuseVALVIDEX.OuvrirVisionneuseThread({0})", pParametre);
                AfficheException.Afficher(exception);
            }
        }

        /// <summary>
        /// Moves the host window into the area reserved for it and returns the rectangle stored as
        /// RectangleVisionneuse for the viewer. Despite the names, placementVisionneuse is what
        /// gets applied to the host and placementFenetreSecondaire is what is returned. On any
        /// error it returns Rectangle.Empty.
        /// </summary>
        private Rectangle PlacementDesFenetres(IntPtr pHandleFenetreAssociee, int pLargeurMiniFenetreAssociee)
        {
            Rectangle placementFenetreSecondaire = Rectangle.Empty;
            try
            {
                Rectangle placementFenetreAssociee;
                Rectangle placementVisionneuse;
                int largeurEcranPrincipal =_ecranPrincipal.Bounds.Width;

                placementVisionneuse = Rectangle.Empty;
                if (SystemInformation.MonitorCount > 1 && Screen.AllScreens.Length > 1)
                {
                    // With several monitors the host fills the primary screen's width and working
                    // height at the origin, and the viewer gets the whole secondary screen.
                    placementVisionneuse.X = 0;
                    placementVisionneuse.Y = 0;
                    placementVisionneuse.Width = largeurEcranPrincipal;
                    placementVisionneuse.Height = SystemInformation.WorkingArea.Height;
                    placementFenetreSecondaire = _ecranSecondaire.Bounds;
                }
                else
                {
                    placementFenetreSecondaire = Rectangle.Empty;
                    // With one screen the host takes at least half the width, right-aligned, and
                    // the viewer takes what is left on the left. For 1920 pixels and a minimum of
                    // 1200: host width 1200 at X 720, viewer 720 wide at X 0.
                    placementVisionneuse.Width = Math.Max(largeurEcranPrincipal/2, pLargeurMiniFenetreAssociee);
                    placementVisionneuse.X = largeurEcranPrincipal - placementVisionneuse.Width;
                    placementVisionneuse.Y = 0;
                    placementVisionneuse.Height = SystemInformation.WorkingArea.Height;
                    placementFenetreSecondaire.X = 0;
                    placementFenetreSecondaire.Y = 0;
                    placementFenetreSecondaire.Width = placementVisionneuse.Left;
                    placementFenetreSecondaire.Height = SystemInformation.WorkingArea.Height;
                }
                // Scanner mode keeps the host at its own size and centres it in the computed area
                // instead of resizing it.
                if (pLargeurMiniFenetreAssociee == -1)
                {
                    // mode scanner
                    placementFenetreAssociee = FonctionsNonManagees.GetWindowRect(pHandleFenetreAssociee);
                    // If the host is wider than the free space left of its area, it is
                    // right-aligned instead. Example on 1920 pixels with one screen (area X 960):
                    // an 800-wide host gets X 960 + 80 = 1040, a 1000-wide host gets X 920.
                    if (placementVisionneuse.X < placementFenetreAssociee.Width)
                    {
                        placementVisionneuse.X = largeurEcranPrincipal - placementFenetreAssociee.Width;
                    }
                    else
                    {
                        placementVisionneuse.X += (placementVisionneuse.Width - placementFenetreAssociee.Width)/2;
                    }
                    // Vertical centring within the working height, by half the leftover height.
                    placementVisionneuse.Y += (placementVisionneuse.Height - placementFenetreAssociee.Height)/2;
                    placementVisionneuse.Width = placementFenetreAssociee.Width;
                    placementVisionneuse.Height = placementFenetreAssociee.Height;
                    // The viewer never extends past the host's left edge: for the 1000-wide host
                    // above, its width drops from 960 to 920.
                    placementFenetreSecondaire.Width = Math.Min(placementVisionneuse.Left, placementFenetreSecondaire.Width);
                }

                // Control.FromHandle only finds forms of this process; such a host is moved
                // through Bounds and gets KeyPreview plus a KeyDown hook so its keystrokes also
                // reach the viewer.
                Form form = Control.FromHandle(pHandleFenetreAssociee) as Form;
                if (form != null)
                {
                    form.StartPosition = FormStartPosition.Manual;
                    form.Bounds = placementVisionneuse;
                    form.KeyPreview = true;
                    form.KeyDown += fenetreAssociee_KeyDown;
                }
                else
                {
                    // A host without owner has its current rectangle saved so
                    // FinaliserFenetreAssociee can put it back; an owned host gets width -1
                    // instead, and its owner is moved later by the Shown handler.
                    if (FonctionsNonManagees.GetWindowLong(pHandleFenetreAssociee, FonctionsNonManagees.GWLValeur.GWL_HWNDPARENT) == IntPtr.Zero)
                    {
                        _fenetresAssociees.Peek().RectangleFenetreAssociee = FonctionsNonManagees.GetWindowRect(pHandleFenetreAssociee);
                    }
                    else
                    {
                        _fenetresAssociees.Peek().RectangleFenetreAssociee.Width = -1;
                    }
                    FonctionsNonManagees.SetWindowPos(pHandleFenetreAssociee, IntPtr.Zero, placementVisionneuse.Left, placementVisionneuse.Top,
                        placementVisionneuse.Width, placementVisionneuse.Height,
                        FonctionsNonManagees.SWPValeur.SWP_NOZORDER | FonctionsNonManagees.SWPValeur.SWP_NOACTIVATE |
                        FonctionsNonManagees.SWPValeur.SWP_NOCOPYBITS | FonctionsNonManagees.SWPValeur.SWP_NOOWNERZORDER |
                        FonctionsNonManagees.SWPValeur.SWP_NOSENDCHANGING);
                }
            }
            catch (Exception exception)
            {
                Loggers.Default.Error(exception, "VisionneuseVALVIDEX.PlacementDesFenetres({0}, {1}, {2})",pHandleFenetreAssociee.ToString(),
                        pLargeurMiniFenetreAssociee.ToString());
                AfficheException.Afficher(exception);
                // On failure the viewer gets an empty rectangle rather than a partial one.
                placementFenetreSecondaire = Rectangle.Empty;
            }
            return placementFenetreSecondaire;
        }

        /// <summary>
        /// Fires on the host form's thread; when the viewer has its own thread the key is passed
        /// with Invoke, which waits until the viewer has handled it.
        /// </summary>
        private void fenetreAssociee_KeyDown(object sender, KeyEventArgs e)
        {
            if (_visionneuse != null)
            {
                if (_monThread == null)
                {
                    FenetreVisionneuse.GererToucheEnfoncee(e.KeyValue, e.Control);
                }
                else
                {
                    FenetreVisionneuse.Invoke(new DelegueUnIntUnBool(FenetreVisionneuse.GererToucheEnfoncee), e.KeyValue, e.Control);
                }
            }
        }

        /// <summary>
        /// Public counterpart of the KeyDown relay for callers that capture keys themselves;
        /// nothing happens if no form exists.
        /// </summary>
        public void GererToucheEnfoncee(int pCodeTouche, bool pCTRL)
        {
            if (_visionneuse != null)
            {
                if (_monThread == null)
                {
                    FenetreVisionneuse.GererToucheEnfoncee(pCodeTouche, pCTRL);
                }
                else
                {
                    FenetreVisionneuse.Invoke(new DelegueUnIntUnBool(FenetreVisionneuse.GererToucheEnfoncee), pCodeTouche, pCTRL);
                }
            }
        }

        /// <summary>
        /// Runs when the viewer is first shown, or at once from InitialiserFenetreAssociee if it is
        /// already visible. With a host, it can move the host's owner, and one visible window above
        /// it, onto the host's top-left corner, recording their former positions for
        /// FinaliserFenetreAssociee. Any error is only logged.
        /// </summary>
        void FenetreVisionneuse_Shown(object sender, EventArgs e)
        {
            try
            {
                // On replace les parents
                if (FenetreVisionneuse.HandleFenetreAssociee != IntPtr.Zero)
                {
                    // Set only outside scanner mode, see InitialiserFenetreAssociee.
                    if (_fenetresAssociees.Peek()._parentADeplacer)
                    {
                        Rectangle placementFenetreAssociee = FonctionsNonManagees.GetWindowRect(FenetreVisionneuse.HandleFenetreAssociee);
                        Rectangle placementParent;
                        // GWL_HWNDPARENT yields the owner window; zero means the host has none and
                        // nothing else moves.
                        IntPtr handleParent = FonctionsNonManagees.GetWindowLong(FenetreVisionneuse.HandleFenetreAssociee,
                            FonctionsNonManagees.GWLValeur.GWL_HWNDPARENT);
                        if (handleParent != IntPtr.Zero)
                        {
                            placementParent = FonctionsNonManagees.GetWindowRect(handleParent);
                            // The original top-left is recorded before the move so it can be
                            // restored; the list is later read across threads under a lock.
                            _fenetresAssociees.Peek().ListeParentAReplacer.Add(new KeyValuePair<IntPtr, Point>(handleParent,
                                new Point(placementParent.Left, placementParent.Top)));
                            FonctionsNonManagees.SetWindowPos(handleParent, IntPtr.Zero, placementFenetreAssociee.X, placementFenetreAssociee.Y, 0, 0,
                                FonctionsNonManagees.SWPValeur.SWP_NOSIZE | FonctionsNonManagees.SWPValeur.SWP_NOZORDER |
                                FonctionsNonManagees.SWPValeur.SWP_NOACTIVATE | FonctionsNonManagees.SWPValeur.SWP_NOSENDCHANGING);
                            // on cherche une fenêtre visible qui la précède
                            handleParent = FonctionsNonManagees.GetWindow(handleParent, FonctionsNonManagees.GetWindow_Cmd.GW_HWNDPREV);
                            // Walks up the z-order from the owner until a visible window or the
                            // end of the list is reached.
                            while (!FonctionsNonManagees.IsWindowVisible(handleParent) && handleParent != IntPtr.Zero)
                            {
                                handleParent = FonctionsNonManagees.GetWindow(handleParent, FonctionsNonManagees.GetWindow_Cmd.GW_HWNDPREV);
                            }
                            // s'il y en a une on la déplace aussi (cas des visionneuses automatiques de Notx 2012)
                            if (handleParent != IntPtr.Zero && handleParent != FenetreVisionneuse.HandleFenetreAssociee
                                && handleParent != FenetreVisionneuse.Handle)
                            {
                                // Only moved when it is neither the host nor the viewer itself, so
                                // neither window is shifted by this step.
                                placementParent = FonctionsNonManagees.GetWindowRect(handleParent);
                                _fenetresAssociees.Peek().ListeParentAReplacer.Add(new KeyValuePair<IntPtr, Point>(handleParent,
                                    new Point(
                                        placementParent.Left,
                                        placementParent.Top
                                        )));
                                FonctionsNonManagees.SetWindowPos(handleParent, IntPtr.Zero, placementFenetreAssociee.X, placementFenetreAssociee.Y, 0, 0,
                                    FonctionsNonManagees.SWPValeur.SWP_NOSIZE | FonctionsNonManagees.SWPValeur.SWP_NOZORDER |
                                    FonctionsNonManagees.SWPValeur.SWP_NOACTIVATE | FonctionsNonManagees.SWPValeur.SWP_NOSENDCHANGING);
                            }
                        }
                    }
                    // Move, size and z-order are all suppressed, so this call leaves the host's
                    // position and size as they are.
                    FonctionsNonManagees.SetWindowPos(FenetreVisionneuse.HandleFenetreAssociee, IntPtr.Zero, 0, 0, 0, 0,
                        FonctionsNonManagees.SWPValeur.SWP_NOZORDER | FonctionsNonManagees.SWPValeur.SWP_NOMOVE |
                        FonctionsNonManagees.SWPValeur.SWP_NOSIZE);
                }
                else
                {
                    // Without a host, the first visible window below the viewer in z-order gets
                    // the same no-change SetWindowPos, but only when it belongs to the same
                    // process as the viewer.
                    uint idProcVisionneuse;
                    // Pour fonctionner avec le nouveau scanner
                    IntPtr fenetrePrincipale = FonctionsNonManagees.GetWindow(FenetreVisionneuse.Handle, FonctionsNonManagees.GetWindow_Cmd.GW_HWNDNEXT);
                    while (fenetrePrincipale != IntPtr.Zero && !FonctionsNonManagees.IsWindowVisible(fenetrePrincipale))
                    {
                        fenetrePrincipale = FonctionsNonManagees.GetWindow(fenetrePrincipale, FonctionsNonManagees.GetWindow_Cmd.GW_HWNDNEXT);
                    }
                    uint idProcPrincipale = FonctionsNonManagees.GetWindowThreadProcessId(fenetrePrincipale).Membre1;
                    idProcVisionneuse = FonctionsNonManagees.GetWindowThreadProcessId(FenetreVisionneuse.Handle).Membre1;
                    // Compares the Membre1 values returned for both windows, which decide whether
                    // that window is treated as part of the viewer's process.
                    if (idProcPrincipale == idProcVisionneuse)
                    {
                        FonctionsNonManagees.SetWindowPos(fenetrePrincipale, IntPtr.Zero, 0, 0, 0, 0,
                            FonctionsNonManagees.SWPValeur.SWP_NOZORDER | FonctionsNonManagees.SWPValeur.SWP_NOMOVE |
                            FonctionsNonManagees.SWPValeur.SWP_NOSIZE);
                    }
                }
            }
            catch(Exception ex)
            {
                Loggers.Default.Error("FenetreVisionneuse_Shown", ex);
            }
        }

        /// <summary>
        /// Replacement window procedure of the host, called on the host's thread for every message
        /// it receives. It forwards each message to the saved procedure and, around that, keeps the
        /// viewer in step with the host. Exceptions are logged and IntPtr.Zero is returned instead
        /// of letting them reach unmanaged code.
        /// </summary>
        private IntPtr NouvelleWndProcFenetreAssociee(IntPtr pHWnd, uint pMsg, IntPtr pWParam, IntPtr pLParam)
        {
            try
            {
                // Nothing is relayed while the form reports EnAttente.
                if (_visionneuse != null && !_visionneuse.EnAttente)
                {
                    // ce bloc if sert à restaurer la visionneuse une fois la fenêtre associée restaurée
                    if (pMsg == (uint)FonctionsNonManagees.WMessages.WM_SYSCOMMAND && (uint)pWParam == (uint)FonctionsNonManagees.SysCommands.SC_RESTORE 
                        && _visionneuse != null && _visionneuse.WindowState == FormWindowState.Minimized)
                    {
                        // When the host is restored from the system menu and the viewer is
                        // minimized, the viewer returns to its state from before the minimize.
                        _visionneuse.WindowState = _visionneuse.OldState;
                    }
                }

                // The host's own processing always happens, whatever the viewer's state.
                IntPtr retour = FonctionsNonManagees.CallWindowProc(_ancienneWndProcFenetreAssociee, pHWnd, pMsg, pWParam, pLParam);

                if (_visionneuse != null && !_visionneuse.EnAttente)
                {
                    // Activation, position and size-move messages bring the viewer forward again;
                    // WM_ENABLE copies the host's enabled state onto the viewer, a non-zero wParam
                    // meaning enabled.
                    switch (pMsg)
                    {
                        case (uint)FonctionsNonManagees.WMessages.WM_ACTIVATE:
                        case (uint)FonctionsNonManagees.WMessages.WM_ACTIVATEAPP:
                        case (uint)FonctionsNonManagees.WMessages.WM_WINDOWPOSCHANGED:
                        case (uint)FonctionsNonManagees.WMessages.WM_NCACTIVATE:
                        case (uint)FonctionsNonManagees.WMessages.WM_SYSCOMMAND:
                        case (uint)FonctionsNonManagees.WMessages.WM_EXITSIZEMOVE:
                            MettreEnAvant();
                            break;
                        case (uint)FonctionsNonManagees.WMessages.WM_ENABLE:
                            SetActif(pWParam != IntPtr.Zero);
                            break;
                    }
                }
                else
                {
                    // While the viewer is missing or waiting, WM_ENABLE is posted back to the host
                    // so it passes through here again later, when the enabled state can be
                    // applied.
                    if (pMsg == (uint) FonctionsNonManagees.WMessages.WM_ENABLE)
                    {
                        FonctionsNonManagees.PostMessage(pHWnd, pMsg, pWParam, pLParam);
                    }
                }
                return retour;
            }
            catch (Exception exception)
            {
                Loggers.Default.Error("VisionneuseVALVIDEX.NouvelleWndProcFenetreAssociee", exception);
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Saves the geometry only for a standalone viewer, then clears the form and the
        /// last-document key so the same document can be opened again.
        /// </summary>
        void FermetureVisionneuse(object sender, FormClosedEventArgs e)
        {
            if (_visionneuse != null && _visionneuse.HandleFenetreAssociee == IntPtr.Zero)
            {
                SauverProprietesComposant.Sauver(_visionneuse);
            }
            _visionneuse = null;
            _dernierDocumentOuvert = null;
        }

        /// <summary>
        /// Relays the form's image-name change to subscribers of this wrapper, only while a form
        /// exists.
        /// </summary>
        private void ChangementTypeImage(String pAncienNomImage, String pNouveauNomImage)
        {
            if (_visionneuse != null && ChangementTypeImageEvent != null)
            {
                ChangementTypeImageEvent(pAncienNomImage, pNouveauNomImage);
            }
        }

        /// <summary>
        /// Default constructor: the form will not be loaded off screen.
        /// </summary>
        public VisionneuseVALVIDEX()
        {
            _chargerHorsEcran = false;
            Initialisation();
        }

        /// <summary>
        /// Lets the caller choose the off-screen loading flag passed to every form this instance
        /// creates.
        /// </summary>
        public VisionneuseVALVIDEX(bool pChargerHorsEcran)
        {
            _chargerHorsEcran = pChargerHorsEcran;
            Initialisation();
        }

        #region IVisionneuse Membres

        /// <summary>
        /// Opens a file in the viewer, creating and placing a standalone window on first use.
        /// Activation comes before the duplicate check, so asking again for the open file still
        /// brings the window forward. In threaded mode it waits for the form to be shown and blocks
        /// until the form has opened the file.
        /// </summary>
        public void OuvrirDocument(String pNomFichier, bool pModeOCR)
        {
            try
            {
                if (_monThread == null && !_affichageAutomatique && _visionneuse != null)
                {
                    FenetreVisionneuse.Activate();
                }
                // The same file name as last time ends here without reloading.
                if ((pNomFichier == _dernierDocumentOuvert)) return;
                if (_monThread == null)
                {
                    ReplaceVisionneuseNonAssociee();
                    FenetreVisionneuse.OuvrirDocument(pNomFichier, pModeOCR);
                }
                else
                {
                    AttendreCreationVisionneuse();
                    _visionneuse.Invoke(new DelegueUneStringUnBool(_visionneuse.OuvrirDocument), pNomFichier, pModeOCR);
                }
                // Recorded only after the open succeeded; after an exception the key is unchanged,
                // so a retry calls the form again.
                _dernierDocumentOuvert = pNomFichier;
            }
            catch (Exception exception)
            {
                Loggers.Default.Error(exception, "VisionneuseVALVIDEX.OuvrirDocument({0}, {1})", pNomFichier, pModeOCR.ToString());
                AfficheException.Afficher(exception);
            }
        }

        /// <summary>
        /// Same flow as the file overload, keyed on the ReferenceTechnique text concatenated with
        /// the id; in threaded mode the viewer is also brought forward once the document is open.
        /// </summary>
        public void OuvrirDocument(ReferenceTechnique pReferenceTechnique, String pIdDocument, bool pModeOCR, bool pLectureSeule = false)
        {
            try
            {
                if (_monThread == null && !_affichageAutomatique && _visionneuse != null)
                {
                    FenetreVisionneuse.Activate();
                }
                if (_dernierDocumentOuvert == pReferenceTechnique+pIdDocument) return;
                if (_monThread == null)
                {
                    ReplaceVisionneuseNonAssociee();
                    FenetreVisionneuse.OuvrirDocument(pReferenceTechnique, pIdDocument, pModeOCR, pLectureSeule);
                }
                else
                {
                    AttendreCreationVisionneuse();
                    _visionneuse.Invoke(new DelegueDeuxStringDeuxBool(FenetreVisionneuse.OuvrirDocument), pReferenceTechnique, pIdDocument, pModeOCR, pLectureSeule);
                    MettreEnAvant();
                }
                _dernierDocumentOuvert = pReferenceTechnique+pIdDocument;
            }
            catch (Exception exception)
            {
                Loggers.Default.Error(exception, "VisionneuseVALVIDEX.OuvrirDocument({0}, {1}, {2})", pReferenceTechnique, pIdDocument,
                    pModeOCR.ToString());
                AfficheException.Afficher(exception);
            }
        }

        /// <summary>
        /// Same flow keyed on IdDocument alone, so the same document with other OCR flags does not
        /// reopen.
        /// </summary>
        public void OuvrirDocument(DocumentGedBase pDocumentGed, bool pAvecRetourOCR, bool pModeOCR)
        {
            try
            {
                if (_monThread == null && !_affichageAutomatique && _visionneuse != null)
                {
                    FenetreVisionneuse.Activate();
                }
                if ((pDocumentGed.IdDocument == _dernierDocumentOuvert)) return;
                if (_monThread == null)
                {
                    ReplaceVisionneuseNonAssociee();
                    FenetreVisionneuse.OuvrirDocument(pDocumentGed, pAvecRetourOCR, pModeOCR);
                }
                else
                {
                    AttendreCreationVisionneuse();
                    _visionneuse.Invoke(new DelegueDocumentGed(FenetreVisionneuse.OuvrirDocument), pDocumentGed, pAvecRetourOCR, pModeOCR);
                }
                _dernierDocumentOuvert = pDocumentGed.IdDocument;
            }
            catch (Exception exception)
            {
                Loggers.Default.Error(exception, "VisionneuseVALVIDEX.OuvrirDocument({0}, {1})", pDocumentGed.IdDocument, pModeOCR.ToString());
                AfficheException.Afficher(exception);
            }
        }

        /// <summary>
        /// Closes the current document if a form exists; the key is cleared in every case so the
        /// next OuvrirDocument loads again.
        /// </summary>
        public void FermerDocument(Boolean pRenvoyerDocumentALOcr)
        {
            try
            {
                if (_visionneuse != null)
                {
                    if (_monThread == null)
                    {
                        FenetreVisionneuse.FermerDocument(pRenvoyerDocumentALOcr);
                    }
                    else
                    {
                        AttendreCreationVisionneuse();
                        _visionneuse.Invoke(new DelegueUnBool(FenetreVisionneuse.FermerDocument), pRenvoyerDocumentALOcr);
                    }
                }
                _dernierDocumentOuvert = null;
            }
            catch (Exception exception)
            {
                Loggers.Default.Error(exception, "VisionneuseVALVIDEX.FermerDocument({0})", pRenvoyerDocumentALOcr.ToString());
                AfficheException.Afficher(exception);
            }
        }

        /// <summary>
        /// Highlights zones only when a form exists. In threaded mode BeginInvoke returns at once,
        /// and the viewer thread later reads the same list objects the caller passed.
        /// </summary>
        public void SelectionnerZone(List<Rectangle> pTabRectangleAncre, List<Rectangle> pTabRectangleDonnee, List<int> pListNumeroPage, TypeSelectionZoneValeur pModeAffichage)
        {
            try
            {
                if (_visionneuse != null)
                {
                    if (_monThread == null)
                    {
                        FenetreVisionneuse.SelectionnerZone(pTabRectangleAncre, pTabRectangleDonnee, pListNumeroPage, pModeAffichage);
                    }
                    else
                    {
                        _visionneuse.BeginInvoke(new DelegueDeuxListRectangles(FenetreVisionneuse.SelectionnerZone),
                            new Object[]
                            {pTabRectangleAncre, pTabRectangleDonnee, pListNumeroPage, pModeAffichage});
                    }
                }
            }
            catch (Exception exception)
            {
                Loggers.Default.Error(exception, "VisionneuseVALVIDEX.SelectionnerZone({0}, {1}, {2}, {3})", pTabRectangleAncre.ToString(),
                    pTabRectangleDonnee.ToString(), pListNumeroPage.ToString(), pModeAffichage);
                AfficheException.Afficher(exception);
            }
        }
        
        /// <summary>
        /// Single-zone variant: a direct call in standalone mode, an asynchronous BeginInvoke in
        /// threaded mode, nothing when no form exists.
        /// </summary>
        public void SelectionnerZone(Rectangle pRectangleAncre, Rectangle pRectangleDonnee, Int32 pNumPage, bool pSemantique, bool pSelectionConsultation, bool pAfficherValeurSelection, bool pInverserCouleurAncreDonnee)
        {
            try
            {
                if (_visionneuse != null)
                {
                    if (_monThread == null)
                    {
                        FenetreVisionneuse.SelectionnerZone(pRectangleAncre, pRectangleDonnee, pNumPage, pSemantique, pSelectionConsultation,
                            pAfficherValeurSelection, pInverserCouleurAncreDonnee);
                    }
                    else
                    {
                        _visionneuse.BeginInvoke(new DelegueDeuxRectanglesUnIntQuatreBool(FenetreVisionneuse.SelectionnerZone),
                            new Object[]
                            {
                                pRectangleAncre, pRectangleDonnee, pNumPage, pSemantique, pSelectionConsultation, pAfficherValeurSelection,
                                pInverserCouleurAncreDonnee
                            });
                    }
                }
            }
            catch (Exception exception)
            {
                Loggers.Default.Error(exception, "VisionneuseVALVIDEX.SelectionnerZone({0},{1},{2},{3},{4},{5})", pRectangleAncre.ToString(), pRectangleDonnee.ToString(),
                    pNumPage.ToString(),pSemantique.ToString(),
                    pSelectionConsultation.ToString(), pAfficherValeurSelection.ToString());
                AfficheException.Afficher(exception);
            }
        }

        /// <summary>
        /// Same pattern for the recognised and unrecognised zones, which are sent as four lists.
        /// </summary>
        public void SelectionnerZoneReconnuNonReconnu(List<int> pListNumeroPageDonneeReconnu, List<int> pListNumeroPageDonneeNonReconnu, List<Rectangle> pTabRectangleDonneeReconnu, List<Rectangle> pTabRectangleDonneeNonReconnu)
        {
            try
            {
                if (_visionneuse != null)
                {
                    if (_monThread == null)
                    {
                        FenetreVisionneuse.SelectionnerZoneReconnuNonReconnu(pListNumeroPageDonneeReconnu, pListNumeroPageDonneeNonReconnu, pTabRectangleDonneeReconnu, pTabRectangleDonneeNonReconnu);
                    }
                    else
                    {
                        _visionneuse.BeginInvoke(new DelegueDeuxListIntDeuxListRectangles(FenetreVisionneuse.SelectionnerZoneReconnuNonReconnu),
                            new Object[]
                            {pListNumeroPageDonneeReconnu, pListNumeroPageDonneeNonReconnu, pTabRectangleDonneeReconnu, pTabRectangleDonneeNonReconnu});
                    }
                }
            }
            catch (Exception exception)
            {
                Loggers.Default.Error(exception, "VisionneuseVALVIDEX.SelectionnerZoneReconnuNonReconnu({0},{1},{2},{3})", pListNumeroPageDonneeReconnu.ToString(), pListNumeroPageDonneeNonReconnu.ToString(),
                    pTabRectangleDonneeReconnu.ToString(), pTabRectangleDonneeNonReconnu.ToString());
                AfficheException.Afficher(exception);
            }
        }

        public void OuvrirVisionneuse(IntPtr pHandleFenetreAssociee, int pLargeurMiniFenetreAssociee)
        {
            // Hors Windows, les appels Win32 qui associent la visionneuse à la fenêtre hôte n'existent pas :
            // la visionneuse s'ouvre alors dans sa propre fenêtre au premier document.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return;
            }
            try
            {
                // An earlier viewer is closed first; that joins its thread and pops its host
                // before the new one is pushed.
                if (_visionneuse != null)
                {
                    FermerVisionneuse();
                }
                ProprietesFenetreAssociee proprietesFenetreAssociee = new ProprietesFenetreAssociee(pHandleFenetreAssociee, pLargeurMiniFenetreAssociee);
                _fenetresAssociees.Push(proprietesFenetreAssociee);
                // Placement runs on the caller's thread, moving the host now, and stores the
                // viewer rectangle before the thread starts reading the top of the stack.
                proprietesFenetreAssociee.RectangleVisionneuse = PlacementDesFenetres(pHandleFenetreAssociee, pLargeurMiniFenetreAssociee);

                // The form is created on this thread by the first FenetreVisionneuse access in
                // InitialiserFenetreAssociee, so its window belongs to this thread and later
                // Invoke calls run here.
                _monThread = new Thread(OuvrirVisionneuseThread);
                _monThread.Name = "VisionneuseVALVIDEX";
                // Windows Forms UI needs a single-threaded apartment, which must be set before
                // Start.
                _monThread.SetApartmentState(ApartmentState.STA);
                _monThread.Start();
            }
            catch (Exception exception)
            {
                Loggers.Default.Error(exception, "VisionneuseVALVIDEX.OuvrirVisionneuse({0},{1})", pHandleFenetreAssociee.ToString(),
                    pLargeurMiniFenetreAssociee.ToString());
                AfficheException.Afficher(exception);
            }
        }

        /// <summary>
        /// Moves an open threaded viewer to another host while keeping the previous one on the
        /// stack for SupprimerDerniereAssociation. It does nothing in standalone mode and throws
        /// when no host was ever associated.
        /// </summary>
        public void ReAssocierVisionneuse(IntPtr pHandleFenetreAssociee, int pLargeurMiniFenetreAssociee)
        {
            if (_monThread == null)
            {
                return;
            }
            if (_fenetresAssociees.Count == 0)
            {
                throw new InvalidOperationException("Aucune fenêtre n'est associée à la visionneuse.");
            }
            try
            {
                // Unhooks the current host before the push, while it is still at the top of the
                // stack.
                DeSousClasserFenetreAssociee();

                ProprietesFenetreAssociee proprietesFenetreAssociee = new ProprietesFenetreAssociee(pHandleFenetreAssociee, pLargeurMiniFenetreAssociee);
                _fenetresAssociees.Push(proprietesFenetreAssociee);
                proprietesFenetreAssociee.RectangleVisionneuse =
                    PlacementDesFenetres(pHandleFenetreAssociee, pLargeurMiniFenetreAssociee);

                // Re-enables the viewer, which a WM_ENABLE received from the previous host may
                // have disabled.
                SetActif(true);

                // Hooks the new host from the caller's thread; the form already exists, so no new
                // form is created here.
                InitialiserFenetreAssociee();
                // Synchronous call on the viewer thread that attaches the form to the new host and
                // rectangle.
                _visionneuse.Invoke(new DelegueIntPtrRectangle(_visionneuse.OuvrirVisionneuse), proprietesFenetreAssociee.HandleFenetreAssociee,
                    proprietesFenetreAssociee.RectangleVisionneuse);
            }
            catch (Exception exception)
            {
                Loggers.Default.Error(exception, "VisionneuseVALVIDEX.ReAssocieVisionneuse()");
                AfficheException.Afficher(exception);
            }
        }

        /// <summary>
        /// Returns the viewer to the previous host. At least two entries are required so a host
        /// always remains; in standalone mode it does nothing.
        /// </summary>
        public void SupprimerDerniereAssociation()
        {
            if (_monThread == null)
            {
                return;
            }
            if (_fenetresAssociees.Count < 2)
            {
                throw new InvalidOperationException("Impossible de supprimer la dernière association");
            }
            try
            {
                // Unhook, pop and re-hook in this order so each step works on the host that is at
                // the top at that moment.
                DeSousClasserFenetreAssociee();
                _fenetresAssociees.Pop();
                ProprietesFenetreAssociee proprietesFenetreAssociee = _fenetresAssociees.Peek();
                SousClasserFenetreAssociee();
                // Reuses the rectangle computed when that host was first associated, without
                // placing the host again.
                _visionneuse.Invoke(new DelegueIntPtrRectangle(_visionneuse.OuvrirVisionneuse), proprietesFenetreAssociee.HandleFenetreAssociee,
                    proprietesFenetreAssociee.RectangleVisionneuse);
            }
            catch (Exception exception)
            {
                Loggers.Default.Error(exception, "VisionneuseVALVIDEX.SupprimerDerniereAssociation()");
                AfficheException.Afficher(exception);
            }
        }

        /// <summary>
        /// Closes the viewer in either mode and resets the wrapper so a later open starts from
        /// scratch.
        /// </summary>
        public void FermerVisionneuse()
        {
            try
            {
                if (_visionneuse != null)
                {
                    if (_monThread == null)
                    {
                        // In standalone mode close, save and dispose all happen on the caller's
                        // thread; geometry is saved only when no host is attached.
                        _visionneuse.FermerVisionneuse();
                        if (_visionneuse.HandleFenetreAssociee == IntPtr.Zero)
                        {
                            SauverProprietesComposant.Sauver(_visionneuse);
                        }
                        _visionneuse.Dispose();
                    }
                    else
                    {
                        // Auto-reset event that the form's FermerVisionneuse receives and that
                        // DisposerVisionneuse waits on before disposing.
                        _events = new EventWaitHandle[1];
                        _events[0] = new EventWaitHandle(false, EventResetMode.AutoReset);
                        // The host handle and the form are captured before the Invoke, because
                        // closing the form runs FermetureVisionneuse, which sets _visionneuse to
                        // null.
                        IntPtr pointeurVisionneuse = _visionneuse.HandleFenetreAssociee;
                        _visionneuseADisposer = _visionneuse;
                        _visionneuse.Invoke(new DelegueUnEvent(_visionneuse.FermerVisionneuse), _events[0]);
                        // Disposal is left to a helper thread so this thread can keep pumping
                        // messages while it waits.
                        Thread monthread3 = new Thread(DisposerVisionneuse);
                        monthread3.Start();

                        // Loops until the viewer thread ends, which happens after
                        // FinaliserFenetreAssociee has moved the host and the recorded windows
                        // back.
                        while (_monThread.IsAlive)
                        {
                            // Traitement des messages pour que la fermeture de la visionneuse ne bloque pas le thread appelant :
                            // le thread appelant traite les messages au lieu d'attendre sèchement la fermeture de la visionneuse,
                            // - d'abord chez la fenêtre associée
                            // - puis dans toutes les fenêtres (parents ou fratries) éventuellement déplacées lors du pilotage de l'affichage
                            Nullable<FonctionsNonManagees.Message> msg;
                            // Empties the queued messages of the host window, handing each one to
                            // SendMessage.
                            while (true)
                            {
                                msg = FonctionsNonManagees.PeekMessage
                                    (pointeurVisionneuse, 0, 0xffff, FonctionsNonManagees.PeekMessageValeur.PM_REMOVE);
                                if (!msg.HasValue)
                                    break;
                                FonctionsNonManagees.SendMessage(msg.Value.HWnd, msg.Value.Msg, msg.Value.WParam, msg.Value.LParam);
                            }
                            KeyValuePair<IntPtr, Point>[] parentsDeplaces;
                            // A copy is taken under the lock because the viewer thread clears this
                            // list while this loop runs.
                            lock (_fenetresAssociees.Peek().ListeParentAReplacer)
                            {
                                parentsDeplaces = _fenetresAssociees.Peek().ListeParentAReplacer.ToArray();
                            }
                            foreach (KeyValuePair<IntPtr, Point> d in parentsDeplaces)
                            {
                                do
                                {
                                    msg = FonctionsNonManagees.PeekMessage
                                        (d.Key, 0, 0xffff, FonctionsNonManagees.PeekMessageValeur.PM_REMOVE);
                                    if (!msg.HasValue)
                                        break;
                                    FonctionsNonManagees.SendMessage(msg.Value.HWnd, msg.Value.Msg, msg.Value.WParam, msg.Value.LParam);
                                } while (true);
                                // Once the viewer thread has cleared the list, the remaining
                                // windows are skipped for this round.
                                if (_fenetresAssociees.Peek().ListeParentAReplacer.Count == 0) break;
                            }
                        }
                        // Only after the thread has ended are the host removed and threaded mode
                        // left.
                        _fenetresAssociees.Pop();
                        _monThread = null;
                    }
                    _visionneuse = null;
                }
                _dernierDocumentOuvert = null;
            }
            catch (Exception exception)
            {
                Loggers.Default.Error(exception, "VisionneuseVALVIDEX.FermerVisionneuse()");
                AfficheException.Afficher(exception);
            }
        }

        /// <summary>
        /// Helper thread body: waits without time limit for the event passed to the form's
        /// FermerVisionneuse, then runs Dispose through Invoke on the thread that owns the form.
        /// Errors, such as an Invoke on a form whose handle no longer exists, are only logged.
        /// </summary>
        private void DisposerVisionneuse()
        {
            Visionneuse visionneuse = _visionneuseADisposer;
            try
            {
                WaitHandle.WaitAll(_events);
                if (visionneuse != null)
                {
                    visionneuse.Invoke(new DelegueSansParametres(visionneuse.Dispose));
                }
            }
            catch (Exception exception)
            {
                Loggers.Default.Error(exception, "VisionneuseVALVIDEX.DisposerVisionneuse()");
            }
        }

        /// <summary>
        /// Enables or disables the viewer: directly in standalone mode, asynchronously through the
        /// form's SetActif in threaded mode, so the call returns before the state changes. Errors
        /// are logged, not displayed.
        /// </summary>
        public void SetActif(bool pActif)
        {
            try
            {
                if (_visionneuse != null)
                {
                    if (_monThread == null)
                    {
                        _visionneuse.Enabled = pActif;
                    }
                    else
                    {
                        _visionneuse.BeginInvoke(new DelegueUnBool(FenetreVisionneuse.SetActif), pActif);
                    }
                }
            }
            catch (Exception exception)
            {
                Loggers.Default.Error(exception, "VisionneuseVALVIDEX.SetActif({0})", pActif.ToString());
            }
        }

        /// <summary>
        /// Brings the viewer forward, but only while it is attached to the host at the top of the
        /// stack. Errors are logged only, since it is also called from the host's window procedure.
        /// </summary>
        public void MettreEnAvant()
        {
            try
            {
                if (_visionneuse != null && _visionneuse.HandleFenetreAssociee != IntPtr.Zero && _visionneuse.HandleFenetreAssociee == _fenetresAssociees.Peek().HandleFenetreAssociee)
                {
                    // On re-sous classe la fenêtre associée si nécessaire
                    if (FonctionsNonManagees.GetWindowLong(FenetreVisionneuse.HandleFenetreAssociee, FonctionsNonManagees.GWLValeur.GWL_WNDPROC) !=
                        _pointeurFonctionFenetreAssociee)
                    {
                        // Puts this class's window procedure back on the host when the host's
                        // current one differs, so host messages keep reaching
                        // NouvelleWndProcFenetreAssociee.
                        FonctionsNonManagees.SetWindowLong(FenetreVisionneuse.HandleFenetreAssociee, FonctionsNonManagees.GWLValeur.GWL_WNDPROC,
                            (IntPtr) _pointeurFonctionFenetreAssociee.ToInt32());
                    }

                    if (_monThread != null && _visionneuse != null)
                    {
                        // Asynchronous in threaded mode, so the host thread does not wait on the
                        // viewer thread.
                        FenetreVisionneuse.BeginInvoke(new DelegueSansParametres(FenetreVisionneuse.MettreEnAvant));
                    }
                    else
                    {
                        _visionneuse.MettreEnAvant();
                    }
                }
            }
            catch (Exception exception)
            {
                Loggers.Default.Error(exception, "VisionneuseVALVIDEX.MettreEnAvant()");
            }
        }

        /// <summary>
        /// There is no existence check: in standalone mode a form is created if none exists, and in
        /// threaded mode BeginInvoke is sent without waiting for the form to be shown.
        /// </summary>
        public void RafraichirIndexDocument()
        {
            if (_monThread == null)
            {
                FenetreVisionneuse.RafraichirIndexDocument();
            }
            else
            {
                FenetreVisionneuse.BeginInvoke(new DelegueSansParametres(FenetreVisionneuse.RafraichirIndexDocument));
            }
        }

        /// <summary>
        /// Acts only in standalone mode; with a viewer thread the call does nothing.
        /// </summary>
        public void RemplirIndexDocument(bool pVisible, String pEnTeteAncre, String pEnTeteDonnee, List<String> pNomIndex,
            List<String> pValeurAncre, List<String> pValeurDonnee, List<Boolean> pSemantique)
        {
            if (_monThread == null)
            {
                FenetreVisionneuse.RemplirIndexDocument(pVisible, pEnTeteAncre, pEnTeteDonnee, pNomIndex, pValeurAncre, pValeurDonnee, pSemantique);
            }
        }

        /// <summary>
        /// Prints through a separate temporary form in print mode, independent of any displayed
        /// viewer; using disposes it after the document is closed.
        /// </summary>
        public void ImprimerImage(String pNomFichier)
        {
            using (Visionneuse visionneuse = new Visionneuse())
            {
                visionneuse.VisionneuseEnModeImpression = true;
                visionneuse.OuvrirDocument(pNomFichier, false);
                visionneuse.ImprimerImage();
                visionneuse.FermerDocument(false);
            }
        }
        /// <summary>
        /// Same temporary-form printing for a referenced document, whose loading can still be in
        /// progress after OuvrirDocument returns.
        /// </summary>
        public void ImprimerImage(ReferenceTechnique pReferenceTechnique, string pIdDocument)
        {
            using (Visionneuse visionneuse = new Visionneuse())
            {
                visionneuse.VisionneuseEnModeImpression = true;
                visionneuse.OuvrirDocument(pReferenceTechnique, pIdDocument, false, false);
				// 100 checks spaced 100 ms apart; if the document is still loading after the last
				// check, the method returns without printing and the form is disposed.
				for (Int32 i = 0; i < 100;i++) // On tente pendant 10 secondes de voir si le chargement du document est fini
                {
                    if (visionneuse.DocumentEnCoursDeChargement) // On attend jusqu'à ce que le chargement soit terminé
                    {
                        // Lets the calling thread's message queue run between checks.
                        Application.DoEvents();
                        Thread.Sleep(100);
                    }
                    else // Quand il est terminé, on lance l'impression, on appelle la fonction de fermeture du document, puis on quitte la boucle.
                    {
                        visionneuse.ImprimerImage();
                        visionneuse.FermerDocument(false);
                        return;
                    }
                }
			}
        }
        #endregion

        #region Form Membres

        /// <summary>
        /// This property and the three that follow pass straight through to the form when it exists
        /// and return a neutral value (null, None or empty) otherwise. They are not marshalled, so
        /// they run on the caller's thread.
        /// </summary>
        public Form MdiParent
        {
            get
            {
                return _visionneuse != null ? _visionneuse.MdiParent : null;
            }
            set
            {
                if (_visionneuse != null)
                {
                    _visionneuse.MdiParent = value;
                }
            }
        }

        public DockStyle Dock
        {
            get
            {
                return _visionneuse != null ? _visionneuse.Dock : DockStyle.None;
            }
            set
            {
                if (_visionneuse != null)
                {
                    _visionneuse.Dock = value;
                }
            }
        }

        public Size Size
        {
            get { return _visionneuse != null ? _visionneuse.Size : Size.Empty; }
            set
            {
                if (_visionneuse != null)
                {
                    _visionneuse.Size = value;
                }
            }
        }

        public Point Location
        {
            get { return _visionneuse != null ? _visionneuse.Location : Point.Empty; }
            set
            {
                if (_visionneuse != null)
                {
                    _visionneuse.Location = value;
                }
            }
        }

        /// <summary>
        /// In threaded mode this waits for the form to be shown, so BeginInvoke has a window handle
        /// to post to, then returns without waiting for the change.
        /// </summary>
        public void AfficherVisionneuseSimplifiee()
        {
            if (_monThread == null)
            {
                FenetreVisionneuse.AfficherVisionneuseSimplifiee();
            }
            else
            {
                AttendreCreationVisionneuse();
                FenetreVisionneuse.BeginInvoke(new DelegueSansParametres(FenetreVisionneuse.AfficherVisionneuseSimplifiee));
            }
        }

        /// <summary>
        /// Same pattern as AfficherVisionneuseSimplifiee, for the title-less display.
        /// </summary>
        public void AfficherVisionneuseSansTitre()
        {
            if (_monThread == null)
            {
                FenetreVisionneuse.AfficherVisionneuseSansTitre();
            }
            else
            {
                AttendreCreationVisionneuse();
                FenetreVisionneuse.BeginInvoke(new DelegueSansParametres(FenetreVisionneuse.AfficherVisionneuseSansTitre));
            }
        }

        /// <summary>
        /// Empty string when no form exists; otherwise read from the form on the caller's thread.
        /// </summary>
        public String NomFichierEnCours
        {
            get { return _visionneuse != null ? FenetreVisionneuse.NomFichierEnCours : String.Empty; }
        }

        /// <summary>
        /// False when no form exists.
        /// </summary>
        public bool ModificationEffectuee
        {
            get { return _visionneuse != null && FenetreVisionneuse.ModificationEffectuee; }
        }

        /// <summary>
        /// Null rather than an empty list when no form exists, as for DonneeSupprimee.
        /// </summary>
        public List<bool> AncreSupprimee
        {
            get { return _visionneuse != null ? FenetreVisionneuse.AncreSupprimee : null; }
        }

        public List<bool> DonneeSupprimee
        {
            get { return _visionneuse != null ? FenetreVisionneuse.DonneeSupprimee : null; }
        }

        /// <summary>
        /// Write-only: the callback is handed to the form's RecupererValeurZone, directly or
        /// asynchronously once the form is shown.
        /// </summary>
        public CallbackRecupererValeurZone RecupererValeurZone
        {
            set
            {
                if (_monThread == null)
                {
                    FenetreVisionneuse.RecupererValeurZone(value);
                }
                else
                {
                    AttendreCreationVisionneuse();
                    FenetreVisionneuse.BeginInvoke(new DelegueCallback(FenetreVisionneuse.RecupererValeurZone), value);
                }
            }
        }

        /// <summary>
        /// In threaded mode the save is only queued, so the method returns before the document is
        /// saved.
        /// </summary>
        public void EnregistrerDocument()
        {
            if (_monThread == null)
            {
                FenetreVisionneuse.EnregistrerDocument();
            }
            else
            {
                FenetreVisionneuse.BeginInvoke(new DelegueSansParametres(FenetreVisionneuse.EnregistrerDocument));
            }
        }

        /// <summary>
        /// Always called directly on the caller's thread, creating a form if none exists, and
        /// returns the form's result unchanged.
        /// </summary>
        public string EnregistrerImage(string pRepertoire, string pNomImage)
        {
            return FenetreVisionneuse.EnregistrerImage(pRepertoire, pNomImage);
        }

        /// <summary>
        /// True from form creation until FermetureVisionneuse or FermerVisionneuse clears the
        /// field.
        /// </summary>
        public bool VisionneuseOuverte()
        {
            return (_visionneuse != null);
        }

        /// <summary>
        /// Same direct or queued pattern as the other display calls, waiting for a shown form in
        /// threaded mode.
        /// </summary>
        public void AfficherMessageVisionneuse(TypeMessageValeur pMessage)
        {
            if (_monThread == null)
            {
                FenetreVisionneuse.AfficherMessageVisionneuse(pMessage);
            }
            else
            {
                AttendreCreationVisionneuse();
                FenetreVisionneuse.BeginInvoke(new DelegueUnTypeMessage(FenetreVisionneuse.AfficherMessageVisionneuse), pMessage);
            }
        }

        /// <summary>
        /// Status-bar message, using the same pattern as AfficherMessageVisionneuse.
        /// </summary>
        public void AfficherMessageBarreEtatVisionneuse(string pMessage)
        {
            if (_monThread == null)
            {
                FenetreVisionneuse.AfficherMessageBarreEtatVisionneuse(pMessage);
            }
            else
            {
                AttendreCreationVisionneuse();
                FenetreVisionneuse.BeginInvoke(new DelegueUneString(FenetreVisionneuse.AfficherMessageBarreEtatVisionneuse), pMessage);
            }
        }
        #endregion

        #region Classe internes

        /// <summary>
        /// Typed delegates matching the Visionneuse methods reached through Invoke and BeginInvoke,
        /// which take a Delegate instance plus its arguments.
        /// </summary>
        private delegate void DelegueUnIntUnBool(int i, bool b);
        private delegate void DelegueUneStringUnBool(String s, bool b);
        private delegate void DelegueUnBool(bool b);
        private delegate void DelegueDeuxListRectangles(List<Rectangle> r1, List<Rectangle> r2, List<Int32> i1,
            TypeSelectionZoneValeur pModeAffichage);

        private delegate void DelegueDeuxListIntDeuxListRectangles(List<Int32> i1, List<Int32> i2, List<Rectangle> r1, List<Rectangle> r2);
        private delegate void DelegueDeuxRectanglesUnIntQuatreBool(Rectangle r1, Rectangle r2, Int32 i, Boolean b1, Boolean b2, Boolean b3, Boolean b4);
        private delegate void DelegueIntPtrRectangle(IntPtr pI, Rectangle pRect);
        private delegate void DelegueUnEvent(EventWaitHandle e);
        private delegate void DelegueSansParametres();
        private delegate void DelegueDocumentGed(DocumentGedBase d, bool b1, bool b2);
        private delegate void DelegueDeuxStringDeuxBool(ReferenceTechnique s1, string s2, bool b1, bool b2);
        private delegate void DelegueUnTypeMessage(TypeMessageValeur pMessage);
        private delegate void DelegueCallback(CallbackRecupererValeurZone c);
        private delegate void DelegueUneString(string pMessage);

        /// <summary>
        /// Per-host state stored on the stack: the handle, the minimum width (-1 for scanner-mode
        /// placement), the viewer rectangle from PlacementDesFenetres, the saved host rectangle
        /// (width -1 meaning none was saved) and the owner windows moved by the Shown handler.
        /// </summary>
        internal class ProprietesFenetreAssociee
        {
            private IntPtr _handleFenetreAssociee;
            private int _largeurMiniFenetreAssociee;
            public Rectangle RectangleVisionneuse;
            public List<KeyValuePair<IntPtr, Point>> ListeParentAReplacer;
            public Rectangle RectangleFenetreAssociee;
            public bool _parentADeplacer;

            public IntPtr HandleFenetreAssociee
            {
                get { return _handleFenetreAssociee; }
            }

            public int LargeurMiniFenetreAssociee
            {
                get { return _largeurMiniFenetreAssociee; }
            }

            public ProprietesFenetreAssociee(IntPtr pHandleFenetreAssociee, int pLargeurMiniFenetreAssociee)
            {
                // Created here so the list is never null; it is also the object locked when it is
                // cleared or copied across threads.
                ListeParentAReplacer = new List<KeyValuePair<IntPtr, Point>>();
                _handleFenetreAssociee = pHandleFenetreAssociee;
                _largeurMiniFenetreAssociee = pLargeurMiniFenetreAssociee;
            }
        }

        /// <summary>
        /// Signature of ChangementTypeImageEvent, with the old and new image names.
        /// </summary>
        public delegate void ChangementTypeImageEventHandler(String pAncienNomImage, String pNouveauNomImage);
        #endregion
    }
}
