/*
 * Extends the standard split container with a button drawn in the middle of the splitter bar that
 * collapses or restores one chosen panel. Painting computes the button rectangle, and the mouse
 * handlers hit-test it to set the hot state and cursor and, on release, to flip the collapsed
 * flag. Every flip, like setting IsCollapsed or PanelToHide or resizing, ends in ToggleSplitter,
 * which moves SplitterDistance to a panel's minimum size or back to the distance kept in
 * _currentDistance. That kept distance is refreshed only while expanded, so collapsing never
 * overwrites it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;

namespace VALVIDEX.Framework.Win.Composants
{
	// Contrôle splitter avec bouton intégré permettant de replier l'un ou l'autre des
	// 2 panneaux
	// C'est l'utilisateur du contrôle qui écrira le code permettant de cacher effectivement
	// le panneau de façon souhaitée
	[ToolboxBitmap(@"n:\Commun\informatique\images\composants\VALVIDEXSplitButtonContainer.bmp"), Prefixe("spl")]
	public class VALVIDEXSplitButtonContainer : SplitContainer
	{
		public enum PanelToHideValeur
		{
			Panel1,
			Panel2,
			/// <summary>
			/// With this value ToggleSplitter still computes a collapsed distance, but its guard
			/// matches neither panel, so the splitter never moves.
			/// </summary>
			AucuneValeur
		}

		// Evènement lancé lors du changement de l'état du splitter
		public EventHandler<CollapseStateChangedEventArgs> CollapseStateChanged;

		// Valeurs internes
		private const int _splitterWidth = 6;
		private bool _isCollapsed;
		/// <summary>
		/// Splitter position to restore on expand; starts at the default SplitterDistance until the
		/// user drags the bar.
		/// </summary>
		private int _currentDistance;
		/// <summary>
		/// Set only in OnPaint, so hit-testing in MouseMove uses the rectangle from the last paint.
		/// </summary>
		private Rectangle _buttonRectangle;
		private bool _hot;
		private PanelToHideValeur _panelToHide = PanelToHideValeur.Panel2;
		private Color _hotColor = SystemColors.InactiveBorder;

		// Brushes et Pen utilisés pour le rendu
		private SolidBrush _backBrush;
		private SolidBrush _inactiveBorderBrush;
		private SolidBrush _brushControlDarkDark;
		private Pen _penControlDarkLarge;
		private Pen _penControlDarkDarkLarge;
		private Pen _penControlLight;
		private Pen _penControlLightLight;
		private Pen _penControlDarkDark;
		private Pen _penControlDark;


		/// <summary>
		/// The drawing objects are created once here and released in Dispose, so OnPaint allocates
		/// nothing per paint.
		/// </summary>
		public VALVIDEXSplitButtonContainer()
		{
			_currentDistance = this.SplitterDistance;
			this.BorderStyle = BorderStyle.Fixed3D;

			// Ajouter les évènements
			this.MouseMove += new MouseEventHandler(VALVIDEXSplitButtonContainer_MouseMove);
			this.MouseDown += new MouseEventHandler(VALVIDEXSplitButtonContainer_MouseDown);
			this.MouseUp += new MouseEventHandler(VALVIDEXSplitButtonContainer_MouseUp);
			this.SplitterMoved += new SplitterEventHandler(VALVIDEXSplitButtonContainer_SplitterMoved);

			// Créer les brushes et pens
			_backBrush = new SolidBrush(this.BackColor);
			_inactiveBorderBrush = new SolidBrush(SystemColors.InactiveBorder);
			_brushControlDarkDark = new SolidBrush(SystemColors.ControlDarkDark);
			_penControlDarkLarge = new Pen(SystemColors.ControlDark, 2);
			_penControlDarkDarkLarge = new Pen(SystemColors.ControlDarkDark, 2);
			_penControlLight = new Pen(SystemColors.ControlLight);
			_penControlLightLight = new Pen(SystemColors.ControlLightLight);
			_penControlDarkDark = new Pen(SystemColors.ControlDarkDark);
			_penControlDark = new Pen(SystemColors.ControlDark);
		}


		/// <summary>
		/// The flag is stored before ToggleSplitter because ToggleSplitter reads it; subscribers
		/// are notified after the splitter has already moved.
		/// </summary>
		protected void OnCollapseStateChanged(CollapseStateChangedEventArgs e)
		{
			_isCollapsed = e.IsCollapsed;
			this.ToggleSplitter();

			if (this.CollapseStateChanged != null)
				this.CollapseStateChanged(this, e);
		}


		[Browsable(true), Description("Indique si le panel à cacher l'est actuellement")]
		public bool IsCollapsed
		{
			get { return _isCollapsed; }
			set
			{
				// Setting the property follows the same path as a click, so it also moves the
				// splitter and notifies subscribers.
				this.OnCollapseStateChanged(new CollapseStateChangedEventArgs(value));
				Invalidate();
			}
		}


		[Browsable(true), Description("Obtient ou définit le panel à cacher lors du click sur le bouton")]
		public PanelToHideValeur PanelToHide
		{
			get { return _panelToHide; }
			set
			{
				_panelToHide = value;
				this.ToggleSplitter();
				Invalidate();
			}
		}


		[Browsable(true), Description("Obtient ou définit la couleur du bouton lorsqu'on passe la souris au dessus de celui-ci")]
		public Color HighlightedColor
		{
			get { return _hotColor; }
			set { _hotColor = value; }
		}


		[Browsable(false)]
		public int SplitterWidth
		{
			get { return _splitterWidth; }
			set
			{
				// Whatever value is given, the base receives the fixed 6 pixels that the button
				// drawing assumes.
				value = _splitterWidth;
				base.SplitterWidth = value;
			}
		}


		// Les 3 fonctions suivantes vérouillent la position du split bar pendant
		// la séquence MouseDown/MouseMove/MouseUp
		private void VALVIDEXSplitButtonContainer_SplitterMoved(object sender, SplitterEventArgs e)
		{
			// While collapsed the bar sits at a panel edge, so that position is not kept; the
			// distance from before collapsing stays available for restore.
			if (!_isCollapsed)
				_currentDistance = this.SplitterDistance;

			Invalidate(_buttonRectangle);
		}


		private void VALVIDEXSplitButtonContainer_MouseDown(object sender, MouseEventArgs e)
		{
			// Pressing on the button locks the bar so the click cannot start a drag; pressing
			// elsewhere unlocks it and normal dragging works.
			this.IsSplitterFixed = _hot;
		}


		/// <summary>
		/// A release over the hot button inverts the collapsed state, which moves the splitter
		/// through OnCollapseStateChanged.
		/// </summary>
		private void VALVIDEXSplitButtonContainer_MouseUp(object sender, MouseEventArgs e)
		{
			// Le contrôle a été cliqué
			if (_hot)
				this.OnCollapseStateChanged(new CollapseStateChangedEventArgs(!_isCollapsed));
		}


		// Montrer le bouton lorsque le pointeur est à l'interieur de sa zone
		private void VALVIDEXSplitButtonContainer_MouseMove(object sender, MouseEventArgs e)
		{
			if (_buttonRectangle.Contains(e.Location))
			{
				// The hand cursor and repaint happen only on entering the button, not on every
				// move inside it.
				if (!_hot)
				{
					_hot = true;
					this.Cursor = Cursors.Hand;
					Invalidate(_buttonRectangle);
				}
			}
			else
			{
				if (_hot)
				{
					_hot = false;
					Invalidate(_buttonRectangle);
				}

				// Outside the button the cursor is reset on every move to the split cursor
				// matching the orientation.
				if (this.Orientation == Orientation.Vertical)
					this.Cursor = Cursors.VSplit;
				else
					this.Cursor = Cursors.HSplit;
			}
		}


		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			_hot = false;
			this.Cursor = Cursors.Default;
			Invalidate();
		}


		/// <summary>
		/// Re-applying the state keeps a collapsed Panel2 against the far edge, because its
		/// distance is recomputed from the new Width or Height.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			// Toggle splitter in case new bounds prevent current collapsed state.
			this.ToggleSplitter();
		}


		// Dessin du bouton
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;

			// Fond du splitter et du formulaire
			g.FillRectangle(_backBrush, this.SplitterRectangle);

			if (this.Orientation == Orientation.Vertical)
			{
				// The button is 115 pixels long and centred on the bar: for a splitter rectangle
				// 315 high, it starts (315 - 115) / 2 = 100 pixels below the bar top.
				_buttonRectangle = new Rectangle(this.SplitterRectangle.X,
						this.SplitterRectangle.Y + ((this.SplitterRectangle.Height - 115) / 2), _splitterWidth, 115);

				// Fond du contrôle
				g.FillRectangle(_inactiveBorderBrush, new Rectangle(_buttonRectangle.X, _buttonRectangle.Y, 6, 115));

				// Traits haut et bas
				g.DrawLine(_penControlDarkLarge, _buttonRectangle.X, _buttonRectangle.Y,
						_buttonRectangle.X + _buttonRectangle.Width - 2, _buttonRectangle.Y);

				g.DrawLine(_penControlDarkLarge, _buttonRectangle.X, _buttonRectangle.Y + _buttonRectangle.Height,
						_buttonRectangle.X + _buttonRectangle.Width - 2, _buttonRectangle.Y + _buttonRectangle.Height);

				// Dessin des triangles
				if (this.Enabled)
				{
					// One triangle sits 3 pixels from the start and one 9 pixels from the end,
					// leaving room for the 6-pixel arrow before the edge.
					g.FillPolygon(_brushControlDarkDark, this.ArrowPointArray(_buttonRectangle.X, _buttonRectangle.Y + 3));
					g.FillPolygon(_brushControlDarkDark, this.ArrowPointArray(_buttonRectangle.X, _buttonRectangle.Y + _buttonRectangle.Height - 9));
				}

				// Dessin des points
				Int32 intX = _buttonRectangle.X + 1;
				Int32 intY = _buttonRectangle.Y + 14;
				Int32 intOffset;

				// Eighteen grip dots 5 pixels apart start 14 pixels in: the last one is at 14 + 17
				// * 5 = 99, ahead of the second triangle at 106.
				for (Int32 i = 0; i < 18; i++)
				{

					intOffset = intY + (i * 5);
					g.DrawRectangle(_penControlLight, intX, intOffset, 2, 2);
					g.DrawRectangle(_penControlLightLight, intX + 1, intOffset + 1, 1, 1);
					g.DrawRectangle(_penControlDarkDark, intX, intOffset, 1, 1);
					g.DrawLine(_penControlDark, intX, intOffset, intX, intOffset + 1);
					g.DrawLine(_penControlDark, intX, intOffset, intX + 1, intOffset);
				}
			}
			else	// Horizontal
			{
				_buttonRectangle = new Rectangle(this.SplitterRectangle.X +
										((this.SplitterRectangle.Width - 115) / 2), this.SplitterRectangle.Y, 115, _splitterWidth);

				// Fond du contrôle
				g.FillRectangle(_inactiveBorderBrush, new Rectangle(_buttonRectangle.X, _buttonRectangle.Y, 115, 6));

				// Dessin des triangles
				if (this.Enabled)
				{
					g.FillPolygon(_brushControlDarkDark, this.ArrowPointArray(_buttonRectangle.X + 3, _buttonRectangle.Y));
					g.FillPolygon(_brushControlDarkDark, this.ArrowPointArray(_buttonRectangle.X + _buttonRectangle.Width - 9, _buttonRectangle.Y));
				}

				// Dessin des points
				Int32 intX = _buttonRectangle.X + 14;
				Int32 intY = _buttonRectangle.Y + 1;
				Int32 intOffset;

				for (Int32 i = 0; i < 18; i++)
				{
					intOffset = intX + (i * 5);

					// Draw the dots
					g.DrawRectangle(_penControlLight, intOffset, intY, 2, 2);
					g.DrawRectangle(_penControlLightLight, intOffset + 1, intY + 1, 1, 1);
					g.DrawRectangle(_penControlDarkDark, intOffset, intY, 1, 1);
					g.DrawLine(_penControlDark, intOffset, intY, intOffset + 1, intY);
					g.DrawLine(_penControlDark, intOffset, intY, intOffset, intY + 1);
				}
			}
		}


		protected override void Dispose(bool disposing)
		{
			// New delegates built from the same handler methods compare equal, so these lines
			// remove the handlers added in the constructor.
			this.MouseMove -= new MouseEventHandler(VALVIDEXSplitButtonContainer_MouseMove);
			this.MouseDown -= new MouseEventHandler(VALVIDEXSplitButtonContainer_MouseDown);
			this.MouseUp -= new MouseEventHandler(VALVIDEXSplitButtonContainer_MouseUp);
			this.SplitterMoved -= new SplitterEventHandler(VALVIDEXSplitButtonContainer_SplitterMoved);

			_backBrush.Dispose();
			_inactiveBorderBrush.Dispose();
			_brushControlDarkDark.Dispose();
			_penControlDarkLarge.Dispose();
			_penControlDarkDarkLarge.Dispose();
			_penControlLight.Dispose();
			_penControlLightLight.Dispose();
			_penControlDarkDark.Dispose();
			_penControlDark.Dispose();

			base.Dispose(disposing);
		}


		// Replier ou déplier le panel
		private void ToggleSplitter()
		{
			// The bar is locked while the distance is set by code and released again at the end.
			this.IsSplitterFixed = true;
			// Expanded uses the kept distance; collapsing Panel1 uses Panel1MinSize; collapsing
			// Panel2 uses the far side minus Panel2MinSize, e.g. Width 400 with Panel2MinSize 25
			// gives 375.
			Int32 intDistance = 0;

			// Déterminer la nouvelle distance
			if (!_isCollapsed)
				intDistance = _currentDistance;
			else if (_panelToHide == PanelToHideValeur.Panel1)
				intDistance = this.Panel1MinSize;
			else if (this.Orientation == Orientation.Vertical)
				intDistance = (this.Width - this.Panel2MinSize);
			else
				intDistance = (this.Height - this.Panel2MinSize);


			// Mettre à jour la position du splitter
			try
			{
				// The new distance is applied only when it leaves the hidden panel's partner room,
				// and is raised to at least 1; any exception from SplitterDistance is ignored, so
				// the bar just stays put.
				if ((_panelToHide == PanelToHideValeur.Panel1 && intDistance < (this.Width - Panel2MinSize)) ||
				(_panelToHide == PanelToHideValeur.Panel2 && intDistance > this.Panel1MinSize))
					this.SplitterDistance = Math.Max(intDistance, 1);
			}
			catch (Exception)
			{
				// Rien
			}

			this.IsSplitterFixed = false;
		}


		/// <summary>
		/// Builds the 3-point triangle drawn at (pX, pY), pointing the way the bar will move on the
		/// next click: 3 by 6 pixels on a vertical bar, 6 by 3 on a horizontal one.
		/// </summary>
		private Point[] ArrowPointArray(Int32 pX, Int32 pY)
		{
			Point[] points = new Point[3];

			if (this.Orientation == Orientation.Vertical)
			{
				if (_panelToHide == PanelToHideValeur.Panel1)
				{
					// Collapsed Panel1 gives an arrow pointing right, since restoring pushes the
					// bar away from Panel1; expanded gives one pointing left, toward the panel to
					// hide.
					if (_isCollapsed)
					{
						points[0] = new Point(pX, pY);
						points[1] = new Point(pX + 3, pY + 3);
						points[2] = new Point(pX, pY + 6);
					}
					else
					{
						points[0] = new Point(pX + 3, pY);
						points[1] = new Point(pX, pY + 3);
						points[2] = new Point(pX + 3, pY + 6);
					}
				}
				else
				{
					if (_isCollapsed)
					{
						points[0] = new Point(pX + 3, pY);
						points[1] = new Point(pX, pY + 3);
						points[2] = new Point(pX + 3, pY + 6);
					}
					else
					{
						points[0] = new Point(pX, pY);
						points[1] = new Point(pX + 3, pY + 3);
						points[2] = new Point(pX, pY + 6);
					}
				}
			}
			else
			{
				if (_panelToHide == PanelToHideValeur.Panel1)
				{
					// On a horizontal bar the same rule turns into down for restoring Panel1 and
					// up for hiding it; the Panel2 branch mirrors this.
					if (_isCollapsed)
					{
						points[0] = new Point(pX, pY);
						points[1] = new Point(pX + 6, pY);
						points[2] = new Point(pX + 3, pY + 3);
					}
					else
					{
						points[0] = new Point(pX + 3, pY);
						points[1] = new Point(pX + 6, pY + 6);
						points[2] = new Point(pX, pY + 6);
					}
				}
				else
				{
					if (_isCollapsed)
					{
						points[0] = new Point(pX + 3, pY);
						points[1] = new Point(pX + 6, pY + 6);
						points[2] = new Point(pX, pY + 6);
					}
					else
					{
						points[0] = new Point(pX, pY);
						points[1] = new Point(pX + 6, pY);
						points[2] = new Point(pX + 3, pY + 3);
					}
				}
			}

			return points;
		}
	}
}
