/*
 * Tests whether a machine can be reached, in a modal dialog. On opening it starts a TCP connection
 * attempt to the machine's port on a BackgroundWorker. A double-click on the machine name starts a
 * series of eight asynchronous pings; if the last one succeeds, it chains into the same TCP
 * attempt. Every step appends to one shared StringBuilder, which is copied into the read-only rich
 * text box after each step. FinTestTcp closes a run by adding the end banner and stopping the
 * marquee, and the ping and worker-completion handlers are detached when the form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using static VALVIDEX.Framework.Win.Composants.ImagesActions;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Framework.Win.Composants;

namespace VALVIDEX.Framework.Win.Composants
{
    public class VALVIDEXTestConnexion : VALVIDEXForm
    {
        /// <summary>
        /// Supplies both the host name used by the ping and TCP tests and the initial port.
        /// </summary>
        InfoNomMachine _nomMachine;
        int _port;
        StringBuilder _info;
        Ping _ping;
        /// <summary>
        /// Counts replies in the current ping series; it goes back to 0 after the eighth reply.
        /// </summary>
        int _pingCompteur;
        /// <summary>
        /// True from SendAsync until its completion handler runs; together with the worker's IsBusy
        /// it blocks a second series from starting.
        /// </summary>
        bool _pingEnCours;
        /// <summary>
        /// Passed as the user state of every ping and signalled when a ping is cancelled or fails.
        /// </summary>
        AutoResetEvent _resetEvent;

        IContainer components;
        VALVIDEXLabel lblNom;
        VALVIDEXLabel lblPort;
        VALVIDEXTextBox tbxNomMachine;
        VALVIDEXTextBox tbxPortMachine;
        VALVIDEXButton btnTest;
        BackgroundWorker bckgTestConnexion;
        ProgressBar pBar;
        VALVIDEXButton btnFermer;
        RichTextBox tbxResultat;
        VALVIDEXTextBox tbxDomaine;
        VALVIDEXLabel lblDomaine;

        //#########################################################################

        public static void Afficher(InfoNomMachine pNomMachine)
        {
            try
            {
                // The using block disposes the form once ShowDialog returns.
                using (Composants.VALVIDEXTestConnexion formTest = new Composants.VALVIDEXTestConnexion(pNomMachine))
                {
                    formTest.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "VALVIDEXTestConnexion.Afficher()");
                AfficheException.Afficher(ex);
            }
        }

        /// <summary>
        /// Private, so the dialog can only be opened through Afficher.
        /// </summary>
        VALVIDEXTestConnexion(InfoNomMachine pNomMachine)
        {
            InitializeComponent();
            this._nomMachine = pNomMachine;
            // The TCP test reads this copy of the port, not the text box.
            this._port = _nomMachine.Port;
            this._ping = new Ping();
            _ping.PingCompleted += new PingCompletedEventHandler(_ping_PingCompleted);
            _pingCompteur = 0;
            _resetEvent = new AutoResetEvent(false);

            tbxNomMachine.Text = this._nomMachine.NomSelectionne;
            tbxPortMachine.Text = _port.ToString();
            // Shows the domain of the local computer, not of the target machine.
            tbxDomaine.Text  = IPGlobalProperties.GetIPGlobalProperties().DomainName;

            pBar.Style = ProgressBarStyle.Marquee;

            _info = new StringBuilder();
            _info.AppendLine();
            _info.AppendLine("....................................................................");
            // Opening the dialog runs the TCP test at once, without a ping; its completion handler
            // writes the end banner.
            bckgTestConnexion.RunWorkerAsync();

        }
        //#########################################################################
        void DebutPing()
        {
            if (_info == null)
            {
                _info = new StringBuilder();
            }

            pBar.Style = ProgressBarStyle.Marquee;

            _info.AppendLine();
            _info.AppendLine("....................................................................");
            this.tbxResultat.Text = _info.AppendLine("-Ping:").ToString();
            _info.AppendLine();
            this.EnvoyerPing();
        }

        void EnvoyerPing()
        {
            // The payload is 64 ASCII '.' bytes, sent with a TTL of 50 and the don't-fragment flag
            // set.
            var bufferInfo = Encoding.ASCII.GetBytes(new string('.', 64));
            var optionInfo = new PingOptions(50, true);
            // Timeout of 3000 ms. PingCompleted is raised through the captured UI synchronization
            // context, so the handler can update controls directly.
            _ping.SendAsync(_nomMachine.NomSelectionne,
                3000,
                bufferInfo,
                optionInfo,
                _resetEvent);
            _pingEnCours = true;
        }

        void _ping_PingCompleted(object sender, PingCompletedEventArgs e)
        {
            // Cleared before anything else, so a later double-click can start a new series even if
            // the handling below throws.
            _pingEnCours = false;
            try
            {
                var finTest = false;
                // A cancelled or failed ping ends the series at once through FinTestTcp, without
                // counting it or sending another ping.
                if (e.Cancelled)
                {
                    this._info.AppendLine("Ping a été intérompu...");
                    ((AutoResetEvent)e.UserState).Set();
                    finTest = true;
                }
                else if (e.Error != null)
                {
                    this._info.AppendLine(string.Format("Erreur :{0}", e.Error.InnerException.Message));
                    ((AutoResetEvent)e.UserState).Set();
                    finTest = true;
                }
                else
                {
                    PingReply reply = e.Reply;
                    this.ReponsePing(reply);
                }

                if (finTest)
                {
                    FinTestTcp();
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "VALVIDEXTestConnexion._ping_PingCompleted()");
                AfficheException.Afficher(ex);
            }
        }

        void ReponsePing(PingReply pingReponse)
        {
            var ttl = string.Empty;

            // A null reply returns before counting, so no further ping is sent and no end banner
            // is written.
            if (pingReponse == null)
            {
                this._info.AppendLine("le ping n'a pas de reponse.");
                return;
            }
            #region traitement de la réponse

            if (pingReponse.Status == IPStatus.Success)
            {
                ///Attend un peu avant la réponse.
                Thread.Sleep(100);

                // A reply that is not IPv4 prints the reply address next to the stored IPv4
                // address of the machine, with no TTL.
                if (pingReponse.Address.AddressFamily != AddressFamily.InterNetwork)
                {
                    ///Réponse venant d'un adresse ip v6 et non de l'ip v4 
                    this._info.AppendLine(string.Format(
                        "Réponse de :ipv6: {0}\n           :ipv4: {1}\n           :bytes={2} :temps={3} ",
                        pingReponse.Address.ToString(),
                        this._nomMachine.Ip,
                        pingReponse.Buffer.Length,
                        pingReponse.RoundtripTime));
                }
                else if (pingReponse.Options != null)
                {
                    ///Récupère la durée de vie du ping
                    ttl = pingReponse.Options.Ttl.ToString();
                    this._info.AppendLine(string.Format("Réponse de {0} :bytes={1} temps={2} TTL={3}",
                        pingReponse.Address.ToString(),
                        pingReponse.Buffer.Length,
                        pingReponse.RoundtripTime,
                        ttl));
                }
                else
                {
                    this._info.AppendLine(string.Format("Réponse de {0} :bytes={1} temps={2}",
                        pingReponse.Address.ToString(),
                        pingReponse.Buffer.Length,
                        pingReponse.RoundtripTime));
                }

            }
            else
            {
                this._info.AppendLine(string.Format("Echec du ping statut: {0}", pingReponse.Status));
            }

            #endregion

            #region fin du ping

            // Example: after replies 1 through 7 the counter is below 8 and the next ping is sent;
            // the eighth reply sets it to 8, ending the series after eight pings.
            _pingCompteur++;
            this.tbxResultat.Text = this._info.ToString();
            if (_pingCompteur < 8)
            {
                this.EnvoyerPing();
            }
            else
            {
                _pingCompteur = 0;
                // Only the status of the eighth reply decides whether the TCP test follows;
                // earlier failures do not matter.
                _info.AppendLine(string.Format("Statut du ping : {0}", pingReponse.Status));

                ///Si le ping est ok alors
                if (pingReponse.Status == IPStatus.Success)
                {
                    ///si la tâche TestTcp n'est pas déjà en exécution.
                    if (!bckgTestConnexion.IsBusy)
                    {
                        this._info.AppendLine();
                        this.tbxResultat.Text = tbxResultat.Text = _info.AppendLine("-Telnet:").ToString();
                        _info.AppendLine();
                        this.ScrollDerniereLigne();
                        // The worker's completion handler later writes the end banner via
                        // FinTestTcp. If the worker was already busy, this series ends with no
                        // banner.
                        this.bckgTestConnexion.RunWorkerAsync();
                    }
                }
                else
                {
                    this.FinTestTcp();
                }
            }
            #endregion
        }

        //#########################################################################
        void btnTest_Click(object sender, EventArgs e)
        {
            // A click while the worker runs is ignored; a ping series in progress is not checked
            // here.
            if (!bckgTestConnexion.IsBusy)
            {
                this.pBar.Style = ProgressBarStyle.Marquee;
                if (_info == null)
                {
                    _info = new StringBuilder();
                }
                _info.AppendLine();
                _info.AppendLine("....................................................................");
                this.bckgTestConnexion.RunWorkerAsync();
            }
        }

        void DebutTestTcp()
        {
            ///Exécution du test Connexion Tcp
            try
            {
                this._info.AppendLine(string.Format("Telnet {0} {1}", this._nomMachine.NomSelectionne, this._port));
                // The constructor connects synchronously and the using block closes the socket
                // straight away, so success only means the connection was accepted. This runs on
                // the worker thread and only writes to _info, never to controls.
                using (var tCp = new TcpClient(this._nomMachine.NomSelectionne, this._port))
                {
                }
                this._info.AppendLine();
                this._info.AppendLine(string.Format("La connexion au port {0} est réussie.", this._port));
            }
            catch (Exception ex)
            {
                // Any failure (unknown host, refused, timeout) is recorded as its message plus a
                // hint that the port may be closed.
                this._info.AppendLine(ex.Message);
                this._info.AppendLine();
                this._info.AppendLine(string.Format("Le port {0} n'est peut être pas ouvert\nsur la machine distante {1}.", this._port, this._nomMachine.NomSelectionne));
            }
        }

        void FinTestTcp()
        {
            // Replaces the whole box with the accumulated log, so the text of earlier runs stays
            // visible above.
            this.tbxResultat.Text = _info.AppendLine().AppendLine("Fin du test").AppendLine("....................................................................").ToString();
            ScrollDerniereLigne();
            // Blocks style stops the marquee animation started by each run.
            pBar.Style = ProgressBarStyle.Blocks;

        }
        void bckgTestConnexion_DoWork(object sender, DoWorkEventArgs e)
        {
            // Does not check CancellationPending, so a connection attempt runs to its end even
            // after CancelAsync.
            DebutTestTcp();
        }

        void bckgTestConnexion_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Raised on the UI thread, which allows FinTestTcp to update controls.
            FinTestTcp();
        }

        void btnFermer_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        void ScrollDerniereLigne()
        {
            if (this.tbxResultat != null)
            {
                // Moving the caret to the end and scrolling keeps the latest lines visible; Focus
                // moves input focus to the result box.
                this.tbxResultat.SelectionStart = this.tbxResultat.Text.Length;
                this.tbxResultat.ScrollToCaret();
                this.tbxResultat.Focus();
            }
        }

        void InformationTestConnexion_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Removing with a new delegate works because delegates compare equal by target and
            // method. This stops late ping or worker completions from writing into a closing form.
            this._ping.PingCompleted -= new PingCompletedEventHandler(_ping_PingCompleted);
            bckgTestConnexion.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(bckgTestConnexion_RunWorkerCompleted);
            if (bckgTestConnexion.IsBusy)
            {
                bckgTestConnexion.CancelAsync();
            }
        }
        void tbxNomMachine_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Requires both no TCP test running and no ping pending, so only one test sequence
            // feeds _info at a time.
            if (!bckgTestConnexion.IsBusy && !_pingEnCours)
            {
                DebutPing();
            }
        }

        //#########################################################################

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls and wires the double-click, Test, Fermer, worker and FormClosing
        /// handlers. WorkerSupportsCancellation is set so that CancelAsync is permitted.
        /// </summary>
        void InitializeComponent()
        {
            this.lblNom = new VALVIDEXLabel();
            this.lblPort = new VALVIDEXLabel();
            this.tbxNomMachine = new VALVIDEXTextBox();
            this.tbxPortMachine = new VALVIDEXTextBox();
            this.btnTest = new VALVIDEXButton();
            this.bckgTestConnexion = new BackgroundWorker();
            this.pBar = new ProgressBar();
            this.btnFermer = new VALVIDEXButton();
            this.tbxResultat = new RichTextBox();
            this.tbxDomaine = new VALVIDEXTextBox();
            this.lblDomaine = new VALVIDEXLabel();
            this.SuspendLayout();
            // 
            // lblNom
            // 
            this.lblNom.AutoSize = true;
            this.lblNom.Location = new Point(12, 38);
            this.lblNom.Name = "lblNom";
            this.lblNom.Size = new Size(48, 13);
            this.lblNom.TabIndex = 0;
            this.lblNom.Text = "Machine";
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new Point(34, 70);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new Size(26, 13);
            this.lblPort.TabIndex = 1;
            this.lblPort.Text = "Port";
            // 
            // tbxNomMachine
            // 
            this.tbxNomMachine.BackColor = SystemColors.ButtonFace;
            this.tbxNomMachine.ForeColor = SystemColors.WindowText;
            this.tbxNomMachine.Location = new Point(66, 35);
            this.tbxNomMachine.Name = "tbxNomMachine";
            this.tbxNomMachine.ReadOnly = true;
            this.tbxNomMachine.Size = new Size(338, 20);
            this.tbxNomMachine.TabIndex = 2;
            this.tbxNomMachine.TabStop = false;
            this.tbxNomMachine.MouseDoubleClick += new MouseEventHandler(this.tbxNomMachine_MouseDoubleClick);
            // 
            // tbxPortMachine
            // 
            this.tbxPortMachine.BackColor = SystemColors.ButtonFace;
            this.tbxPortMachine.ForeColor = SystemColors.WindowText;
            this.tbxPortMachine.Location = new Point(66, 67);
            this.tbxPortMachine.Name = "tbxPortMachine";
            this.tbxPortMachine.ReadOnly = true;
            this.tbxPortMachine.Size = new Size(338, 20);
            this.tbxPortMachine.TabIndex = 3;
            this.tbxPortMachine.TabStop = false;
            // 
            // btnTest
            // 
            this.btnTest.Action = TypeActionValeur.Abandonner;
            this.btnTest.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnTest.ImageIndex = 38;
            this.btnTest.Location = new Point(359, 348);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new Size(75, 23);
            this.btnTest.TabIndex = 5;
            this.btnTest.Text = "Test";
            this.btnTest.TextAlign = ContentAlignment.MiddleRight;
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new EventHandler(this.btnTest_Click);
            // 
            // bckgTestConnexion
            // 
            this.bckgTestConnexion.WorkerSupportsCancellation = true;
            this.bckgTestConnexion.DoWork += new DoWorkEventHandler(this.bckgTestConnexion_DoWork);
            this.bckgTestConnexion.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bckgTestConnexion_RunWorkerCompleted);
            // 
            // pBar
            // 
            this.pBar.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.pBar.Location = new Point(12, 350);
            this.pBar.MarqueeAnimationSpeed = 10;
            this.pBar.Name = "pBar";
            this.pBar.Size = new Size(341, 21);
            this.pBar.TabIndex = 6;
            // 
            // btnFermer
            // 
            this.btnFermer.Action = TypeActionValeur.Fermer;
            this.btnFermer.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnFermer.ImageIndex = 21;
            this.btnFermer.Location = new Point(440, 348);
            this.btnFermer.Name = "btnFermer";
            this.btnFermer.Size = new Size(75, 23);
            this.btnFermer.TabIndex = 7;
            this.btnFermer.Text = "&Fermer";
            this.btnFermer.TextAlign = ContentAlignment.MiddleRight;
            this.btnFermer.UseVisualStyleBackColor = true;
            this.btnFermer.Click += new EventHandler(this.btnFermer_Click);
            // 
            // tbxResultat
            // 
            this.tbxResultat.BackColor = SystemColors.MenuText;
            this.tbxResultat.Font = new Font("Lucida Console", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tbxResultat.ForeColor = SystemColors.Menu;
            this.tbxResultat.Location = new Point(12, 93);
            this.tbxResultat.Name = "tbxResultat";
            this.tbxResultat.ReadOnly = true;
            this.tbxResultat.Size = new Size(503, 249);
            this.tbxResultat.TabIndex = 8;
            this.tbxResultat.Text = "";
            // 
            // tbxDomaine
            // 
            this.tbxDomaine.BackColor = SystemColors.ButtonFace;
            this.tbxDomaine.ForeColor = SystemColors.WindowText;
            this.tbxDomaine.Location = new Point(66, 9);
            this.tbxDomaine.Name = "tbxDomaine";
            this.tbxDomaine.ReadOnly = true;
            this.tbxDomaine.Size = new Size(338, 20);
            this.tbxDomaine.TabIndex = 10;
            this.tbxDomaine.TabStop = false;
            // 
            // lblDomaine
            // 
            this.lblDomaine.AutoSize = true;
            this.lblDomaine.Location = new Point(12, 12);
            this.lblDomaine.Name = "lblDomaine";
            this.lblDomaine.Size = new Size(49, 13);
            this.lblDomaine.TabIndex = 9;
            this.lblDomaine.Text = "Domaine";
            // 
            // VALVIDEXTestConnexion
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(526, 381);
            this.Controls.Add(this.tbxDomaine);
            this.Controls.Add(this.lblDomaine);
            this.Controls.Add(this.tbxResultat);
            this.Controls.Add(this.btnFermer);
            this.Controls.Add(this.pBar);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.tbxPortMachine);
            this.Controls.Add(this.tbxNomMachine);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.lblNom);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(425, 300);
            this.Name = "VALVIDEXTestConnexion";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Test de connexion";
            this.FormClosing += new FormClosingEventHandler(this.InformationTestConnexion_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
