/*
 * Collapsible panel control: a title bar (a label plus a picture used as a button) docked above a
 * content panel. Clicking the label or the button, or pressing Return or Space while the title bar
 * has focus, flips IsCollapsed. OnCollapsed then swaps the button image, hides or shows the
 * content, and sets the control height to either the title alone or the title plus the remembered
 * content height, before raising Collapsed. _IsCollapsed and _IsMouseOver are shared between the
 * mouse handlers and OnCollapsed, so the image reflects both the state and the hover. Focus is
 * steered onto the title panel, whose paint handler draws a dotted focus border, and Tab moves
 * between the title panel and the content's controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Drawing.Design;

namespace VALVIDEX.Framework.Win.Composants
{
    [Designer(typeof(ExpandablePanelDesigner))]
    public class ExpandablePanel : UserControl
    {
        /// <summary>
        /// When false, IsCollapsed ignores every assignment and the button is hidden, so the panel
        /// stays in whatever state it was in.
        /// </summary>
        private bool _AllowCollapse = true;
        private bool _IsCollapsed;
        /// <summary>
        /// True while the pointer is over the collapse button, so OnCollapsed can pick the hot
        /// image after a click toggles the state under the pointer.
        /// </summary>
        private bool _IsMouseOver;
        /// <summary>
        /// Content height to restore on expand. It is refreshed on every resize, so it follows the
        /// size given by layout or the designer.
        /// </summary>
        private int _ExpandedHeight;
        private string _Title;

        /// <summary>
        /// Invoked with the new state after each collapse or expand, even when the value set equals
        /// the current one; it is null when no handler is attached.
        /// </summary>
        public EventHandler<CollapseStateChangedEventArgs> Collapsed;

        #region "Constructeur"
        public ExpandablePanel()
        {
            InitializeComponent();
            // Painting goes through an off-screen buffer, which avoids flicker while the height
            // changes and the borders are redrawn.
            DoubleBuffered = true;

            // Read after InitializeComponent, so it holds the designer content height: 295 with
            // the default 555x313 size and an 18-pixel title.
            _ExpandedHeight = pnlContent.Height;

            pnlTitle.Paint += new PaintEventHandler(pnlTitle_Paint);
            pnlTitle.LostFocus += new EventHandler(pnlTitle_LostFocus);

            pnlContent.Paint += new PaintEventHandler(pnlContent_Paint);
            pnlContent.ControlAdded += new ControlEventHandler(pnlContent_ControlAdded);

            // The label and the button share TitleBar_MouseClick, so a click on either one toggles
            // the state.
            lblTitle.MouseClick += new MouseEventHandler(TitleBar_MouseClick);
            lblTitle.MouseDown += new MouseEventHandler(lblTitle_MouseDown);

            picCollapseButton.MouseLeave += new EventHandler(picCollapseButton_MouseLeave);
            picCollapseButton.MouseDown += new MouseEventHandler(picCollapseButton_MouseDown);
            picCollapseButton.MouseClick += new MouseEventHandler(TitleBar_MouseClick);
            picCollapseButton.MouseEnter += new EventHandler(picCollapseButton_MouseEnter);
            picCollapseButton.EnabledChanged += new EventHandler(picCollapseButton_EnabledChanged); // Correction bug affichage image
        }
        #endregion ""

        #region "Méthodes"
        /// <summary>
        /// Collapsing hides the content and shrinks the control to the title bar, e.g. 18 pixels;
        /// expanding shows the content and sets the height to title plus _ExpandedHeight, e.g. 18 +
        /// 295 = 313. The hot image variant is chosen while the pointer is still over the button,
        /// which is the case right after a click on it.
        /// </summary>
        private void OnCollapsed(bool value)
        {
            if (value)
            {
                picCollapseButton.Image = (_IsMouseOver ? Properties.Resources.ExpandHot : Properties.Resources.Expand);
                pnlContent.Hide();
                Height = pnlTitle.Height;
            }
            else
            {
                picCollapseButton.Image = (_IsMouseOver ? Properties.Resources.CollapseHot : Properties.Resources.Collapse);
                pnlContent.Show();
                Height = pnlTitle.Height + _ExpandedHeight;
            }

            if (Collapsed != null)
                Collapsed(this, new CollapseStateChangedEventArgs(value));
        }
        #endregion "Méthodes"

        #region "Getter/Setter"
        /// <summary>
        /// Définit si le panel et réduit ou élargit.
        /// </summary>
        [Browsable(true)]
        [Description("Indique si le panel est réduit")]
        public bool IsCollapsed
        {
            get { return _IsCollapsed; }
            set
            {
                // Assignments are dropped, not queued, while collapsing is disallowed. OnCollapsed
                // runs even for an unchanged value, which reapplies the height and raises
                // Collapsed again.
                if (_AllowCollapse)
                {
                    _IsCollapsed = value;
                    OnCollapsed(value);
                }
            }
        }

        /// <summary>
        /// Définit si le panel peut être réduit.
        /// </summary>		
        [Browsable(true)]
        [Description("Indique si le panel peut être réduit")]
        [DefaultValue(true)]
        public bool AllowCollapse
        {
            get { return _AllowCollapse; }
            // Hiding the button leaves the title label as the only click target; its clicks still
            // go through IsCollapsed and are ignored.
            set { _AllowCollapse = value; picCollapseButton.Visible = _AllowCollapse; }
        }


        /// <summary>
        /// Définit le panel
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Panel Panel
        {
            // Exposes the content panel itself so child controls can be added to it; the
            // serialization attribute makes the designer write out its contents.
            get { return pnlContent; }
        }

        /// <summary>
        /// Définit le titre du panel
        /// </summary>
        [Browsable(true)]
        [Description("Titre du panneau")]
        public string Title
        {
            get { return _Title; }
            set { _Title = value; lblTitle.Text = _Title; }
        }


        /// <summary>
        /// Définit la police du titre
        /// </summary>
        [Browsable(true)]
        [Description("Police du titre")]
        public Font TitleFont
        {
            get { return lblTitle.Font; }
            set { lblTitle.Font = value; }
        }

        /// <summary>
        /// Définit la couleur de fond du titre
        /// </summary>
        [Browsable(true)]
        [Description("Couleur de fond du titre")]
        public Color TitleBackColor
        {
            get { return pnlTitle.BackColor; }
            set { pnlTitle.BackColor = value; }
        }

        /// <summary>
        /// Définit la couleur de texte du titre
        /// </summary>
        [Browsable(true)]
        [Description("Couleur du titre")]
        public Color TitleForeColor
        {
            get { return lblTitle.ForeColor; }
            set { lblTitle.ForeColor = value; }
        }
        #endregion "Getter/Setter"

        #region "Evénements"
        private void pnlTitle_Paint(object sender, PaintEventArgs e)
        {
            if (pnlTitle.Focused)
            {
                // Draws only while the title panel holds focus. The rectangle is inset one pixel,
                // e.g. (1, 1, 553, 16) for a 555x18 bar, so the dotted line sits inside the edges.
                ControlPaint.DrawBorder(e.Graphics, new Rectangle(pnlTitle.ClientRectangle.Location.X + 1, pnlTitle.ClientRectangle.Location.Y + 1, pnlTitle.ClientRectangle.Width - 2, pnlTitle.ClientRectangle.Height - 2), TitleForeColor, ButtonBorderStyle.Dotted);
            }
        }

        private void pnlContent_Paint(object sender, PaintEventArgs e)
        {
            // Outlines the left, bottom and right sides in the title back colour and leaves the
            // top open where the content meets the title bar. With 555x295 the points run (0,0),
            // (0,294), (554,294), (554,0); the minus one keeps each line on the last visible
            // pixel.
            Point[] linePoints = new Point[4];
            linePoints[0] = Point.Empty;
            linePoints[1] = new Point(0, pnlContent.Height - 1);
            linePoints[2] = new Point(pnlContent.Width - 1, pnlContent.Height - 1);
            linePoints[3] = new Point(pnlContent.Width - 1, 0);
            e.Graphics.DrawLines(new Pen(pnlTitle.BackColor), linePoints);
        }

        private void picCollapseButton_MouseEnter(object sender, EventArgs e)
        {
            // Shows the hot variant of the image that matches the current state.
            picCollapseButton.Image = (_IsCollapsed ? Properties.Resources.ExpandHot : Properties.Resources.CollapseHot);
            _IsMouseOver = true;
        }

        private void picCollapseButton_MouseLeave(object sender, EventArgs e)
        {
            picCollapseButton.Image = (_IsCollapsed ? Properties.Resources.Expand : Properties.Resources.Collapse);
            _IsMouseOver = false;
        }

        private void picCollapseButton_MouseDown(object sender, MouseEventArgs e)
        {
            // Routes through lblTitle_MouseDown so that pressing the button also moves focus to
            // the title bar, then shows the pressed image.
            lblTitle_MouseDown(sender, e);
            picCollapseButton.Image = (_IsCollapsed ? Properties.Resources.ExpandHotDown : Properties.Resources.CollapseHotDown);
        }

        private void picCollapseButton_EnabledChanged(object sender, EventArgs e)
        {
            // Undoes any disabling of the button by setting Enabled back to true. The handler is
            // detached first so that this assignment does not re-enter it.
            picCollapseButton.EnabledChanged -= picCollapseButton_EnabledChanged;
            picCollapseButton.Enabled = true;
            picCollapseButton.EnabledChanged += new EventHandler(picCollapseButton_EnabledChanged);
        }

        private void lblTitle_MouseDown(object sender, MouseEventArgs e)
        {
            // Calling OnGotFocus directly runs the override below, which focuses and repaints the
            // title panel.
            OnGotFocus(EventArgs.Empty);
        }

        private void TitleBar_MouseClick(object sender, MouseEventArgs e)
        {
            // Focus moves to the title bar before the toggle, so a later Return or Space keeps
            // toggling.
            OnGotFocus(EventArgs.Empty);
            IsCollapsed = !IsCollapsed; // Inverse l'état.
        }

        private void pnlTitle_LostFocus(object sender, EventArgs e)
        {
            // Repaints so that the dotted border drawn in pnlTitle_Paint is erased.
            pnlTitle.Invalidate();
        }

        private void pnlContent_ControlAdded(object sender, ControlEventArgs e)
        {
            // Nested Panels get this same handler, so controls added inside them at any depth are
            // also wired; every other control gets Control_MouseDown.
            if (e.Control is Panel)
            {
                e.Control.ControlAdded += new ControlEventHandler(pnlContent_ControlAdded);
            }
            else
            {
                e.Control.MouseDown += new MouseEventHandler(Control_MouseDown);
            }
        }

        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            Control ctrlMouseDown = sender as Control;
            if (ctrlMouseDown != null)
            {
                // Focusing the clicked child takes focus off the title bar, whose LostFocus
                // handler then clears its border.
                ctrlMouseDown.Focus();
            }
        }
        #endregion "Evénements"
        #region "Overrides"
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Keeps the expand height in step with the content panel, which fills the space below
            // the title; setting Height in OnCollapsed also comes through here.
            _ExpandedHeight = pnlContent.Height;
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Entering the control from elsewhere lands on the title bar, which makes it the first
            // stop in the tab order.
            pnlTitle.Focus();
            pnlTitle.Invalidate();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            pnlTitle.Focus();
            pnlTitle.Invalidate();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            // Repaints so the focus border is updated once focus leaves the whole control.
            pnlTitle.Invalidate();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only an exact match toggles, so modified keys such as Shift+Space do not. The key is
            // still passed to the base afterwards.
            if (keyData == Keys.Return || keyData == Keys.Space)
            {
                if (pnlTitle.Focused) IsCollapsed = !IsCollapsed; // Inverse l'état.
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override bool ProcessTabKey(bool forward)
        {
            if (pnlTitle.Focused)
            {
                if (forward)
                {
                    if (pnlContent.Controls.Count > 0)
                    {
                        // From the title bar, a forward Tab goes to the content's first child in
                        // tab order. The key is consumed even when that child cannot take focus.
                        Control nextControl = pnlContent.GetNextControl(pnlContent, true);
                        if (nextControl.CanFocus) nextControl.Focus();
                        return true;
                    }
                }
            }
            else
            {
                // Shift+Tab from the content control with TabIndex 0 returns to the title bar
                // instead of leaving the panel.
                if (!forward && ActiveControl.TabIndex == 0)
                {
                    OnGotFocus(EventArgs.Empty);
                    return true;
                }
            }

            return base.ProcessTabKey(forward);
        }

        protected override void Select(bool directed, bool forward)
        {
            // Always passes directed as false, so the base does not pick a child in tab order
            // itself; OnEnter then focuses the title bar.
            base.Select(false, forward);
        }
        #endregion "Overrides"

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Removing with new delegate instances works because delegates compare equal by target
            // and method.
            pnlTitle.Paint -= new PaintEventHandler(pnlTitle_Paint);
            pnlTitle.LostFocus -= new EventHandler(pnlTitle_LostFocus);

            pnlContent.Paint -= new PaintEventHandler(pnlContent_Paint);
            pnlContent.ControlAdded -= new ControlEventHandler(pnlContent_ControlAdded);

            lblTitle.MouseClick -= new MouseEventHandler(TitleBar_MouseClick);
            lblTitle.MouseDown -= new MouseEventHandler(lblTitle_MouseDown);

            picCollapseButton.MouseLeave -= new EventHandler(picCollapseButton_MouseLeave);
            picCollapseButton.MouseDown -= new MouseEventHandler(picCollapseButton_MouseDown);
            picCollapseButton.MouseClick -= new MouseEventHandler(TitleBar_MouseClick);
            picCollapseButton.MouseEnter -= new EventHandler(picCollapseButton_MouseEnter);
            picCollapseButton.EnabledChanged -= new EventHandler(picCollapseButton_EnabledChanged); // Correction bug affichage image

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.picCollapseButton = new System.Windows.Forms.PictureBox();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCollapseButton)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.SystemColors.Highlight;
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Controls.Add(this.picCollapseButton);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(555, 18);
            this.pnlTitle.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblTitle.Size = new System.Drawing.Size(537, 18);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "Title";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picCollapseButton
            // 
            this.picCollapseButton.BackColor = System.Drawing.Color.Transparent;
            this.picCollapseButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picCollapseButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.picCollapseButton.Image = global::VALVIDEX.Framework.Win.Properties.Resources.Collapse;
            this.picCollapseButton.Location = new System.Drawing.Point(537, 0);
            this.picCollapseButton.Name = "picCollapseButton";
            this.picCollapseButton.Padding = new System.Windows.Forms.Padding(2);
            this.picCollapseButton.Size = new System.Drawing.Size(18, 18);
            this.picCollapseButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picCollapseButton.TabIndex = 0;
            this.picCollapseButton.TabStop = false;
            // 
            // pnlContent
            // 
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 18);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(555, 295);
            this.pnlContent.TabIndex = 0;
            // 
            // CRExpandablePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pnlTitle);
            this.Name = "CRExpandablePanel";
            this.Size = new System.Drawing.Size(555, 313);
            this.pnlTitle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCollapseButton)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region "composants"
        /// <summary>
        /// Never assigned in InitializeComponent, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.PictureBox picCollapseButton;
        private System.Windows.Forms.Label lblTitle;
        #endregion "composants"
    }
}
