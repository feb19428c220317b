/*
 * Edits a server name or IP address and a TCP port in a WinForms control, holding both in the one
 * InfoNomMachine in _serveur. AffecterServeur, the browse dialog and text box edits each put a new
 * instance in _serveur; the port field and the IP checkbox change the current instance in place.
 * GererNonServeur then copies the model back into the text box, port field and checkbox. Text and
 * port edits raise ServeurChangedEvent with the current model. InitializeComponent must run first,
 * because it creates every child control the other members use and wires their handlers.
 */
using System;
using System.Drawing;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Supervision.Diagnostics;
using static VALVIDEX.Framework.Supervision.Diagnostics.Loggers;

namespace VALVIDEX.Framework.Win.Composants
{
    /// <summary>
    /// Edits a server name or IP and a TCP port, kept in one InfoNomMachine that is passed to
    /// ServeurChangedEvent listeners.
    /// </summary>
    public class VALVIDEXControlServeur : UserControl
    {
        #region "CONSTANTES"
        /// <summary>
        /// The {0} placeholder receives the model's IP when GererNonServeur refreshes a local
        /// server.
        /// </summary>
        const string                                    _formatTexteChekBox = "Utiliser l'IP {0} pour cette machine.";
        const string                                    _hoteIconnu = "#hôte inconnu#";
        /// <summary>
        /// Shown as the checkbox text from construction until the first GererNonServeur call
        /// replaces it.
        /// </summary>
        const string                                    _recherche = "Recherche en cours ...";

        #endregion
        #region Champs
        /// <summary>
        /// The single model this control edits; every handler reads it, and it is null only before
        /// the constructor assigns it.
        /// </summary>
        InfoNomMachine      _serveur;
        /// <summary>
        /// Read by GererNonServeur to choose between the local path, with name and IP switching,
        /// and the remote path, which shows the selected name as it is.
        /// </summary>
        bool                _estServeurDistant;
        #endregion

        #region "Propriétés"
        #region "Propriétés publiques"
        [System.ComponentModel.Category("Information serveur.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Obtient une instance de type InfoNomMachine contenant les informations concernant le nom du serveur.")]
        public InfoNomMachine       Serveur     { get => _serveur; private set => _serveur = value; }

        [System.ComponentModel.Category("Information serveur.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Obtient et définit le texte dans le GroupBox du VALVIDEXControlServeur.")]
        public string               LibelleServeur     { get => grbNomServeur.Text;            set => grbNomServeur.Text = value; }

        /// <summary>
        /// The setter also disables the browse button, so a read-only name cannot be changed
        /// through the dialog either.
        /// </summary>
        [System.ComponentModel.Category("Information serveur.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Obtient et définit si le champ serveur est en lecture seule.")]
        public bool                 NomServeurReadOnly     { get => tbxServeur.ReadOnly;           set { tbxServeur.ReadOnly = value; btnNomServeurDOC.Enabled = !value; } }

        [System.ComponentModel.Category("Information serveur.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Obtient et définit si le champ port est en lecture seule.")]
        public bool                 PortReadOnly         { get => mntPort.ReadOnly;            set => mntPort.ReadOnly = value; }

        /// <summary>
        /// The getter is true only when both fields are mandatory; the setter gives both fields the
        /// same value.
        /// </summary>
        [System.ComponentModel.Category("Information serveur.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Obtient et définit si le champ est obligatoire ou non.")]
        public bool                 ServeurEstObligatoire     { get => (tbxServeur.EstObligatoire && mntPort.EstObligatoire);            set => tbxServeur.EstObligatoire = mntPort.EstObligatoire = value; }

        [System.ComponentModel.Category("Information serveur.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Obtient et définit si le serveur est distant.")]
        public bool                 EstServeurDistant     { get => _estServeurDistant;            set 
            { 
                _estServeurDistant = value;
                // Only the true case changes the layout. The text box takes the width of the
                // hidden browse button plus a 5 px gap.
                if (_estServeurDistant)
                {
                    chkIpServeur.Visible = false;
                    btnNomServeurDOC.Visible = false;
                    tbxServeur.Width += btnNomServeurDOC.Width + 5;

                }
            } }
        /// <summary>
        /// Null when there is no model, and also when the model itself has no IP.
        /// </summary>
        [System.ComponentModel.Category("Information serveur.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Obtient l'ip de la machine.")]
        public IPAddress            IpServeur           { get { return (_serveur == null) ? null : _serveur.Ip; } }

        [System.ComponentModel.Category("Information serveur.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Obtient le nom du serveur.")]
        public string               NomServeur          { get { return (_serveur == null) ? null : _serveur.NomMachine; } }

        /// <summary>
        /// Unlike IpServeur and NomServeur, these read _serveur without a null check.
        /// </summary>
        public string               NomServeurSelectionne { get => _serveur.NomSelectionne;     set => _serveur.NomSelectionne = value; }
        /// <summary>
        /// The field is set as well as the model so the display matches the value.
        /// </summary>
        public int                  Port            { get => _serveur.Port;  set { mntPort.Valeur = value;  _serveur.Port = value; } }
        #endregion

        #endregion
        public VALVIDEXControlServeur()
        {
            InitializeComponent();

            // An empty-name model lets Port and NomServeurSelectionne be read before any
            // AffecterServeur call. GererNonServeur is not called here, so the text box starts
            // empty.
            _serveur = new InfoNomMachine(string.Empty);

            chkIpServeur.Text = _recherche;
            // _estServeurDistant is still false here, so the checkbox starts visible and browsing
            // enabled.
            chkIpServeur.Visible = btnNomServeurDOC.Enabled = !_estServeurDistant;
        }

        /// <summary>
        /// The returned instance is the one the control keeps, so port edits show in it until a
        /// name edit or the dialog replaces _serveur.
        /// </summary>
        public InfoNomMachine           AffecterServeur(string pNomMachine)
        {
            _serveur = new InfoNomMachine(pNomMachine);
            GererNonServeur();

            return _serveur;
        }

        public InfoNomMachine           AffecterServeur(InfoNomMachine pServeur)
        {
            // The control keeps and returns its own instance, not pServeur.
            _serveur = new InfoNomMachine(pServeur);
            GererNonServeur();

            return _serveur;
        }

        private void                    GererNonServeur()
        {
            // Default text, kept when the selected name is not an IP and NomMachine is null.
            string nouvelleNomMachine = _serveur.NomSelectionne;
            mntPort.Valeur = _serveur.Port;

            // Reassigned on each refresh, so the button follows EstServeurDistant even if it
            // changed after construction.
            btnNomServeurDOC.Visible = !EstServeurDistant;

            try
            {
                if (! EstServeurDistant)
                {
                    // Enabled only when both forms are known, so unchecking always has a name and
                    // checking always has an IP to switch to.
                    chkIpServeur.Enabled = (_serveur.Ip != null && _serveur.NomMachine != null);
                    // Assigning Checked raises CheckedChanged only when the value changes, and
                    // that handler re-enters this method.
                    chkIpServeur.Checked = _serveur.NomSelectionneEstUneIp;

                    if (_serveur.NomSelectionneEstUneIp)
                        nouvelleNomMachine = _serveur.Ip.ToString();
                    else if (_serveur.NomMachine != null)
                        nouvelleNomMachine = _serveur.NomMachine.ToString();

                    // Writes model and display together. The assignment to tbxServeur.Text can
                    // raise tbxServeur_TextChanged, which replaces _serveur.
                    _serveur.NomSelectionne = tbxServeur.Text = nouvelleNomMachine;

                    if (_serveur.Ip != null)
                        chkIpServeur.Text = string.Format(_formatTexteChekBox, _serveur.Ip);
                    else
                        chkIpServeur.Text = "Ip introuvable";

                    if (tbxServeur.ReadOnly && string.IsNullOrEmpty(tbxServeur.Text))
                        tbxServeur.Text = Environment.MachineName;
                }
                // For a remote server, the name is shown as selected, with no switching between
                // name and IP.
                tbxServeur.Text = _serveur.NomSelectionne;
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so the fields can be left partly updated.
                ValvidexConfig.Error("VALVIDEXControlServeur.GererNonServeur()", ex);
            }
            finally
            {
                // Runs on every call, including after a logged error.
                ValvidexConfig.Debug("#TbxServeur {0} {1}", this.Name, tbxServeur.Text);
                ValvidexConfig.Debug(String.Empty);
            }
        }

        #region "Evènements"
        [System.ComponentModel.Category("Serveur")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Evènement associé aux changements des données du serveur.")]
        public event ServeurEventHandler            ServeurChangedEvent;
        /// <summary>
        /// Listeners receive the model itself as the first argument, not the control.
        /// </summary>
        public delegate void ServeurEventHandler(InfoNomMachine serveurSender, EventArgs e); 

        /// <summary>
        /// The current _serveur instance itself is passed to listeners.
        /// </summary>
        protected virtual void                      OnServeurChanged(InfoNomMachine serveurSender, EventArgs e)
        {
            // With no subscribers, nothing happens.
            if (ServeurChangedEvent != null)
                ServeurChangedEvent.Invoke(serveurSender, e);
        } 
        #endregion

        #region ChangedEvent
        /// <summary>
        /// Checked selects the model's IP text and unchecked selects the machine name; the refresh
        /// then shows the new selection. The checkbox is enabled only when both values exist, so
        /// user clicks always have a target.
        /// </summary>
        private void chkIpServeur_CheckedChanged(object sender, EventArgs e)
        {
            if (chkIpServeur.Checked)
                _serveur.NomSelectionne = _serveur.Ip.ToString();
            else
                _serveur.NomSelectionne = _serveur.NomMachine;

            GererNonServeur();
        }


        #endregion

        #region EventHandler

        private void btnNomServeurDOC_Click(object sender, EventArgs e)
        {
            // Whatever model the dialog returns becomes the control's model, so the dialog can
            // replace the instance listeners were given.
            _serveur = VALVIDEXVoisinnageReseau.Affiche(_serveur);
            // The checkbox is synced to the choice made in the dialog before the display is
            // refreshed.
            chkIpServeur.Checked = _serveur.NomSelectionneEstUneIp;
            GererNonServeur();
        }

        private void    btnTestTcp_Click(object sender, EventArgs e)
        {
            // Gives the current model to the connection test; nothing in this control changes.
            VALVIDEXTestConnexion.Afficher(_serveur);
        }

        #endregion

        /// <summary>
        /// Each text change builds a new instance, so a listener that kept an earlier instance does
        /// not see later name edits.
        /// </summary>
        private void tbxServeur_TextChanged(object sender, EventArgs e)
        {
            // The typed text becomes a new InfoNomMachine that keeps the current port. The refresh
            // runs before the event so listeners see the final state.
            _serveur = new InfoNomMachine(tbxServeur.Text, _serveur.Port);
            GererNonServeur();
            OnServeurChanged(_serveur, e);
        }

        /// <summary>
        /// Runs on every change to the port field's text. Unlike name edits, it changes the current
        /// model in place.
        /// </summary>
        private void mntPort_TextChanged(object sender, EventArgs e)
        {

            try
            {
                // InitializeComponent runs before the constructor assigns _serveur and sets
                // mntPort.Valeur to null, so this handler may run while _serveur is still null.
                if (_serveur != null)
                {
                    // An empty port field keeps the previous port, but listeners are still
                    // notified.
                    if (! mntPort.MontantValeur.EstNul)
                    {
                        // Port edits change the instance already passed to listeners, while name
                        // edits replace it with a new one.
                        _serveur.Port = (int)mntPort.Valeur.Value;
                    }
                }

                // Listeners are notified even when the port was left unchanged.
                OnServeurChanged(_serveur, e); 
            }
            catch (Exception ex)
            {
                Default.Error(ex, "VALVIDEXControlServeur.mntPort_TextChanged(object, EventArgs)");
            }
        }

        /// <summary>
        /// Runs after the port field passes validation and copies the final value into the model a
        /// second time.
        /// </summary>
        private void mntPort_Validated(object sender, EventArgs e)
        {
            try
            {
                // With an empty field, Valeur.Value throws. The catch logs it and the port stays
                // unchanged.
                if (_serveur != null)
                    _serveur.Port = (int)mntPort.Valeur.Value;
            }
            catch (Exception ex)
            {
                Default.Error(ex, "VALVIDEXControlServeur.mntPort_TextChanged(object, EventArgs)");
            }
        }

        #region "Code généré par le Concepteur"
        private System.ComponentModel.IContainer components = null;
        private VALVIDEXGroupBox grbNomServeur;
        private VALVIDEXButton btnTestTcp;
        private VALVIDEXCheckBox chkIpServeur;
        private VALVIDEXMontant mntPort;
        private VALVIDEXButton btnNomServeurDOC;
        private VALVIDEXLabel lbladresse;
        private VALVIDEXLabel lblPortServeur;
        private VALVIDEXTextBox tbxServeur;
        private VALVIDEXLabel lblNomServeur;

        /// <summary>
        /// Disposes the designer container when disposing; the base call handles the control
        /// itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the child controls and wires their handlers. The port field is limited
        /// to 0 to 65535 with no decimals, which matches the TCP port range.
        /// </summary>
        private void InitializeComponent()
        {
            this.grbNomServeur = new VALVIDEXGroupBox();
            this.btnTestTcp = new VALVIDEXButton();
            this.chkIpServeur = new VALVIDEXCheckBox();
            this.mntPort = new VALVIDEXMontant();
            this.btnNomServeurDOC = new VALVIDEXButton();
            this.lbladresse = new VALVIDEXLabel();
            this.lblPortServeur = new VALVIDEXLabel();
            this.tbxServeur = new VALVIDEXTextBox();
            this.lblNomServeur = new VALVIDEXLabel();
            this.grbNomServeur.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbNomServeur
            // 
            this.grbNomServeur.Controls.Add(this.btnTestTcp);
            this.grbNomServeur.Controls.Add(this.chkIpServeur);
            this.grbNomServeur.Controls.Add(this.mntPort);
            this.grbNomServeur.Controls.Add(this.btnNomServeurDOC);
            this.grbNomServeur.Controls.Add(this.lbladresse);
            this.grbNomServeur.Controls.Add(this.lblPortServeur);
            this.grbNomServeur.Controls.Add(this.tbxServeur);
            this.grbNomServeur.Controls.Add(this.lblNomServeur);
            this.grbNomServeur.Dock = DockStyle.Fill;
            this.grbNomServeur.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.grbNomServeur.Location = new Point(0, 0);
            this.grbNomServeur.MinimumSize = new Size(335, 78);
            this.grbNomServeur.Name = "grbNomServeur";
            this.grbNomServeur.Size = new Size(545, 85);
            this.grbNomServeur.TabIndex = 0;
            this.grbNomServeur.TabStop = false;
            // 
            // btnTestTcp
            // 
            this.btnTestTcp.Action = ImagesActions.TypeActionValeur.Reessayer;
            this.btnTestTcp.Anchor = AnchorStyles.Right;
            this.btnTestTcp.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnTestTcp.ImageIndex = 38;
            this.btnTestTcp.Location = new Point(459, 49);
            this.btnTestTcp.Name = "btnTestTcp";
            this.btnTestTcp.Size = new Size(80, 25);
            this.btnTestTcp.TabIndex = 5;
            this.btnTestTcp.Text = "Test";
            this.btnTestTcp.TextAlign = ContentAlignment.MiddleRight;
            this.btnTestTcp.UseVisualStyleBackColor = true;
            this.btnTestTcp.Click += new EventHandler(this.btnTestTcp_Click);
            // 
            // chkIpServeur
            // 
            this.chkIpServeur.AutoSize = true;
            this.chkIpServeur.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.chkIpServeur.Location = new Point(100, 49);
            this.chkIpServeur.Name = "chkIpServeur";
            this.chkIpServeur.Size = new Size(15, 14);
            this.chkIpServeur.TabIndex = 4;
            this.chkIpServeur.UseVisualStyleBackColor = true;
            this.chkIpServeur.CheckedChanged += new EventHandler(this.chkIpServeur_CheckedChanged);
            // 
            // mntPort
            // 
            this.mntPort.Anchor = AnchorStyles.Right;
            this.mntPort.BackColor = SystemColors.Window;
            this.mntPort.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mntPort.ForeColor = SystemColors.WindowText;
            this.mntPort.Location = new Point(501, 25);
            this.mntPort.Max = new decimal(new int[] { 65535, 0, 0, 0 });
            this.mntPort.Min = new decimal(new int[] { 0, 0, 0, 0 });
            this.mntPort.Name = "mntPort";
            this.mntPort.Precision = 0;
            this.mntPort.Size = new Size(38, 20);
            this.mntPort.TabIndex = 3;
            this.mntPort.TypeMontant = VALVIDEXMontant.TypeMontantValeur.AvecDecimal;
            this.mntPort.Valeur = null;
            this.mntPort.TextChanged += new EventHandler(this.mntPort_TextChanged);
            this.mntPort.Validated += new EventHandler(this.mntPort_Validated);
            // 
            // btnNomServeurDOC
            // 
            this.btnNomServeurDOC.Action = ImagesActions.TypeActionValeur.TroisPoints;
            this.btnNomServeurDOC.Anchor = AnchorStyles.Right;
            this.btnNomServeurDOC.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnNomServeurDOC.ImageIndex = 49;
            this.btnNomServeurDOC.Location = new Point(426, 25);
            this.btnNomServeurDOC.Name = "btnNomServeurDOC";
            this.btnNomServeurDOC.Size = new Size(37, 20);
            this.btnNomServeurDOC.TabIndex = 2;
            this.btnNomServeurDOC.UseVisualStyleBackColor = true;
            this.btnNomServeurDOC.Click += new EventHandler(this.btnNomServeurDOC_Click);
            // 
            // lbladresse
            // 
            this.lbladresse.AutoSize = true;
            this.lbladresse.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbladresse.Location = new Point(6, 29);
            this.lbladresse.Name = "lbladresse";
            this.lbladresse.Size = new Size(78, 13);
            this.lbladresse.TabIndex = 0;
            this.lbladresse.Text = "(ou adresse IP)";
            // 
            // lblPortServeur
            // 
            this.lblPortServeur.Anchor = AnchorStyles.Right;
            this.lblPortServeur.AutoSize = true;
            this.lblPortServeur.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblPortServeur.Location = new Point(469, 29);
            this.lblPortServeur.Name = "lblPortServeur";
            this.lblPortServeur.Size = new Size(26, 13);
            this.lblPortServeur.TabIndex = 0;
            this.lblPortServeur.Text = "Port";
            // 
            // tbxServeur
            // 
            this.tbxServeur.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tbxServeur.BackColor = SystemColors.Window;
            this.tbxServeur.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tbxServeur.ForeColor = SystemColors.WindowText;
            this.tbxServeur.Location = new Point(100, 22);
            this.tbxServeur.MinimumSize = new Size(150, 20);
            this.tbxServeur.Name = "tbxServeur";
            this.tbxServeur.Size = new Size(310, 20);
            this.tbxServeur.TabIndex = 1;
            this.tbxServeur.TextChanged += new EventHandler(this.tbxServeur_TextChanged);
            // 
            // lblNomServeur
            // 
            this.lblNomServeur.AutoSize = true;
            this.lblNomServeur.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblNomServeur.Location = new Point(6, 16);
            this.lblNomServeur.Name = "lblNomServeur";
            this.lblNomServeur.Size = new Size(82, 13);
            this.lblNomServeur.TabIndex = 0;
            this.lblNomServeur.Text = "Nom du serveur";
            // 
            // VALVIDEXControlServeur
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grbNomServeur);
            this.MaximumSize = new Size(700, 85);
            this.MinimumSize = new Size(545, 85);
            this.Name = "VALVIDEXControlServeur";
            this.Size = new Size(545, 85);
            this.grbNomServeur.ResumeLayout(false);
            this.grbNomServeur.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

    }
}
