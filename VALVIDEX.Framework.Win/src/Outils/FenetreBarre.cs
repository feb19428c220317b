/*
 * Runs a list of functions one after another on a BackgroundWorker in a fixed dialog, with an icon
 * and font style for each showing which one is running and which are done. The constructor builds
 * one label and one picture box per function. Load starts the worker. For each function, its
 * DoWork sets the state, redraws the list on the UI thread through Invoke, then calls the
 * function. ActualiserPosition and ActualiserMax feed ReportProgress, which drives the progress
 * bar. RunWorkerCompleted is the only place that allows the form to close, and it turns any
 * failure or cancellation into an exception.
 */
namespace VALVIDEX.Framework.Win.Outils {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using VALVIDEX.Framework.Supervision.Diagnostics;

    public class FenetreBarre : Form {
        private Barre _barre;
        private BackgroundWorker _backgroungWorker;
        private List<Label> _listeLabel;
        private List<PictureBox> _listePictureBox;
        /// <summary>
        /// Stays false until RunWorkerCompleted, so FormClosing refuses every earlier close
        /// request.
        /// </summary>
        private bool _onPeutFermer = false;
        /// <summary>
        /// Set by DoWork when a function throws; because DoWork swallows the exception, the
        /// worker's own Error stays null.
        /// </summary>
        private Exception _exceptionDoWork;

        public FenetreBarre(Barre pBarre, ProgressBarStyle pStyle) {
            int posY = 0;
            _listeLabel = new List<Label>();
            _listePictureBox = new List<PictureBox>();
            _barre = pBarre;
			InitializeComponent();
            progressBar1.Style = pStyle;
            Text = pBarre.Titre;

            Label lbl;
            PictureBox pb;
            foreach (Barre.ObjetBarre fonction in pBarre.ListeFonctions) {
                pb = new PictureBox();
                pb.Height = pb.Width = 16;
                pb.Left = 10;
                lbl = new Label();
                lbl.AutoSize = true;
                lbl.Text = fonction.Texte;
                lbl.Left = 30;
                posY += lbl.Height;
                Controls.Add(lbl);
                _listeLabel.Add(lbl);
                Controls.Add(pb);
                _listePictureBox.Add(pb);
            }

            // Resizes the window so its client area is posY + 90 pixels tall; with three 13-pixel
            // labels, posY is 39 and the client height becomes 129.
            Height += posY + 90 - ClientSize.Height;
            progressBar1.Top = ClientSize.Height - 30;
        }

        /// <summary>
        /// Uses integer division, so position 25 of 200 reports 12, and a zero or negative maximum
        /// reports nothing. It needs the worker that Load creates, and a result of 0 makes the bar
        /// visible again.
        /// </summary>
        public void ActualiserPosition(int pPosition, int pMax) {
            if (pMax > 0) _backgroungWorker.ReportProgress(pPosition * 100 / pMax);
        }
        /// <summary>
        /// A positive maximum reports -1, which hides the bar; zero or less reports 0, which shows
        /// the bar and resets it.
        /// </summary>
        public void ActualiserMax(int pMax) {
            _backgroungWorker.ReportProgress(pMax > 0 ? -1 : 0);
        }

        #region EvenementsForm
        private void FenetreBarre_Shown(object sender, EventArgs e) {}

        private void InitialiserBackworker() {
            _backgroungWorker = new BackgroundWorker();
            _backgroungWorker.DoWork += new DoWorkEventHandler(DoWork);
            _backgroungWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RunWorkerCompleted);
            _backgroungWorker.ProgressChanged += new ProgressChangedEventHandler(ProgressChanged);
            _backgroungWorker.WorkerReportsProgress = true;
            _backgroungWorker.WorkerSupportsCancellation = true;
            _backgroungWorker.RunWorkerAsync(_barre);
        }

        #endregion

        #region EvenementsBackgroungWorker
        /// <summary>
        /// The DoWork failure is checked before e.Error because DoWork catches its own exceptions.
        /// The finally block closes the form before any of these exceptions leaves the handler.
        /// </summary>
        private void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            try {
                if (_exceptionDoWork != null) {
                    throw new ApplicationException("Erreur durant la progression.", _exceptionDoWork);
                }
                else if (e.Error != null) {
                    throw new ApplicationException("Erreur durant la progression.", e.Error);
                } else if (e.Cancelled) {
                    throw new VALVIDEX.Framework.Supervision.Exceptions.VALVIDEXAnnulerException();
                }
            } finally {
                // Must come before Close, or FormClosing would cancel it.
                _onPeutFermer = true;
                Close(); 
            }
        }

        private void ProgressChanged(object sender, ProgressChangedEventArgs e) {
            switch (e.ProgressPercentage) {
                case -1: progressBar1.Visible = false; return;
                case 0: progressBar1.Visible = true; break;
            }
            progressBar1.Value = e.ProgressPercentage;
        }

        private delegate void AfficherLabelsDelegate(Barre pBarre);

        /// <summary>
        /// Runs on the worker thread, so label updates go through Invoke, which waits for the UI
        /// thread to redraw the list before the function starts.
        /// </summary>
        private void DoWork(object sender, DoWorkEventArgs e) {
            try {
                _exceptionDoWork = null;
                _backgroungWorker.ReportProgress(0);
                Barre barre = (Barre)e.Argument;
                foreach (Barre.ObjetBarre fonction in barre.ListeFonctions) {
                    fonction.Etat = Barre.ObjetBarre.EtatValeur.EnCoursExecution;
                    //MAJ fenetre
                    Invoke(new AfficherLabelsDelegate(AfficherLabels), new object[] { barre });
                    barre.Max = 0;
                    // An exception here ends the loop. Later functions are not run, and the
                    // failing one stays marked as running.
                    fonction.Fonction.Invoke(barre, fonction.Objet);
                    fonction.Etat = Barre.ObjetBarre.EtatValeur.Termine;
                }
                Invoke(new AfficherLabelsDelegate(AfficherLabels), new object[] { barre });
            }
            catch (Exception ex) {
                _exceptionDoWork = ex;
            }
        }
        #endregion

        /// <summary>
        /// Affiche les labels avec la couleur suivant leur etat dans l'execution.
        /// </summary>
        private void AfficherLabels(Barre pBarre) {
            // Pairs each function with the label and box at the same index, starting at y = 10. A
            // running label gets 3 pixels above and below, so with 13-pixel labels a running first
            // label sits at 13 and the next at 29.
            int posY = 10;
            int idx = 0;

            SuspendLayout();
            Label lbl;
            PictureBox pb;
            foreach (Barre.ObjetBarre fonction in pBarre.ListeFonctions) {
                lbl = _listeLabel[idx];
                pb = _listePictureBox[idx++];
                FontStyle style;
                bool changementPolicei;
                switch (fonction.Etat) {
                    case Barre.ObjetBarre.EtatValeur.EnCoursExecution:
                        style = FontStyle.Bold;
                        changementPolicei = true;
                        pb.Image = imageList1.Images[(int)ImageValeur.EnCours];
                        break;
                    case Barre.ObjetBarre.EtatValeur.Termine:
                        style = FontStyle.Italic;
                        changementPolicei = false;
                        // The Tag marks a box whose Ok image is already set, so later redraws skip
                        // it.
                        if (pb.Tag == null) {
                            pb.Tag = lbl;
                            pb.Image = imageList1.Images[(int)ImageValeur.Ok];
                        }
                        break;
                    case Barre.ObjetBarre.EtatValeur.NonExecute:
                    default:
                        style = FontStyle.Regular;
                        changementPolicei = false;
                        break;
                }
                if (changementPolicei) posY += 3;
                lbl.Font = new Font("Microsoft Sans Serif", 8.25f, style, GraphicsUnit.Point, ((Byte)(0)));
                pb.Top = lbl.Top = posY;
                posY += lbl.Height;
                if (changementPolicei) posY += 3;
            }
            ResumeLayout();
        }

        /// <summary>
        /// Values are indexes into imageList1, in the order its key names are set in
        /// InitializeComponent.
        /// </summary>
        private enum ImageValeur {
            Ok = 0,
            EnCours = 1
        }

        private void FenetreBarre_FormClosing(object sender, FormClosingEventArgs e) {
            e.Cancel = !_onPeutFermer;
            if (e.Cancel) return;
            // Handlers are detached once closing is allowed. The worker is null only if the form
            // closes before Load ran, and that case is just logged.
            Load -= FenetreBarre_Load;
            if (_backgroungWorker == null) {
                Loggers.Default.Warning("Le backgroungWorker de la barre est null");
            } else {
                _backgroungWorker.DoWork -= DoWork;
                _backgroungWorker.RunWorkerCompleted -= RunWorkerCompleted;
                _backgroungWorker.ProgressChanged -= ProgressChanged;
            } 
        }

        private void FenetreBarre_Load(object sender, EventArgs e) {
            InitialiserBackworker();
        }

        #region Code généré par le Concepteur
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.ImageList imageList1;
        
    	/// <summary>
		/// Libération des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing ){
	  		// The designer container owns imageList1, so disposing it releases the images.
	  		if(disposing && (components != null)){
				components.Dispose();
	  		}
	  		base.Dispose(disposing);
		}
		
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent(){
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FenetreBarre));
      this.progressBar1 = new System.Windows.Forms.ProgressBar();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.SuspendLayout();
      // 
      // progressBar1
      // 
      this.progressBar1.Location = new System.Drawing.Point(12, 231);
      this.progressBar1.Name = "progressBar1";
      this.progressBar1.Size = new System.Drawing.Size(413, 23);
      this.progressBar1.TabIndex = 0;
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "ok.gif");
      this.imageList1.Images.SetKeyName(1, "suivant.gif");
      // 
      // FenetreBarre
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Control;
      this.ClientSize = new System.Drawing.Size(437, 266);
      this.ControlBox = false;
      this.Controls.Add(this.progressBar1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FenetreBarre";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Progression";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FenetreBarre_FormClosing);
      this.Load += new System.EventHandler(this.FenetreBarre_Load);
      this.Shown += new System.EventHandler(this.FenetreBarre_Shown);
      this.ResumeLayout(false);
    }
		#endregion
	}
}
