/*
 * Shows a modal settings window for the document viewer and writes the user's choices back when OK
 * is clicked. The static entry point builds the window and shows it. The constructor fills the
 * zoom list in steps of 5 up to the given maximum, then loads the current values: four from the
 * application settings and two from the shared document cache. The OK handler writes them back to
 * the same places in the same split. The cache object is fetched through a lazily filled property,
 * so both directions use one instance per window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.CacheDocument;
using VALVIDEX.Framework.Win.Composants;
namespace VALVIDEX.Numerisation.Visionneuse
{
    /// <summary>
    /// Classe de fenetre pour renseigner les paramétrages de la visionneuse
    /// </summary>
    public class ParametrerZoomVisionneuse : VALVIDEX.Framework.Win.Composants.VALVIDEXForm
    {
        /// <summary>
        /// Cache de documents
        /// </summary>
        private Cache _cacheDoc;
        /// <summary>
        /// Accesseur sur les cahe documents
        /// </summary>
        private Cache CacheDoc
        {
            get
            {
                if (_cacheDoc == null)
                {
                    // Fetched on first use, then reused for this window.
                    this._cacheDoc = Global.CacheDocument.Cache.InstanceCacheDocument;
                }
                return _cacheDoc;
            }
        }

        #region MEMBRES
        /// <summary>
        /// Designer container for non-control components; it is released in Dispose only when
        /// disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnOK;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXGroupBox grbZoom;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel1;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbDefaut;
        /// <summary>
        /// Its items are added in the constructor rather than in InitializeComponent, so the list
        /// stays empty until pValeurMax is known.
        /// </summary>
        private VALVIDEX.Framework.Win.Composants.VALVIDEXComboBox cbZoom;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton rdbPourcentage;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXGroupBox grbAnnotations;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox chkAnnotations;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXGroupBox grbMemoire;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox chkChargement;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXGroupBox grbCache;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox chkSuppressionCache;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel valvidexLabel2;
        /// <summary>
        /// Edits the cache's NombreDocuments value, not an application setting; its bounds come
        /// from InitializeComponent.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudNombreDoc;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox chkConcerverZoom;
        #endregion

        #region CONSTRUCTEURS
        /// <summary>
        /// The constructor is private, so outside code opens this window only through this method.
        /// pValeurMax is the largest zoom percentage offered in the list.
        /// </summary>
        public static void AfficherFenetreParametrerZoomVisionneuse(int pValeurMax)
        {
            try
            {
                using (ParametrerZoomVisionneuse fParam = new ParametrerZoomVisionneuse(pValeurMax))
                {
                    // Settings are written only in the OK click handler; closing the window any
                    // other way saves nothing.
                    fParam.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="pValeurMax"></param>
        private ParametrerZoomVisionneuse(int pValeurMax)
        {
            // Must run first: every control field is null until InitializeComponent creates it.
            this.InitializeComponent();

            //ajout à la comboBox des ratios de 5 en 5 jusqu'à la valeur max
            for (int i = 5; i <= pValeurMax; i += 5)
            {
                // For example, pValeurMax 400 gives 5, 10, … 400, which is 80 entries.
                this.cbZoom.Items.Add(i);
            }

            // Zero stands for full-screen display; any other value is a zoom percentage from the
            // list.
            int valeurZoomVisionneuse = Properties.Settings.Default.ZoomVisionneuse;
            //si le zoomVisionneuse est égal à zéro
            if (valeurZoomVisionneuse == 0)
            {
                // Needs at least one item, so pValeurMax must be 5 or more; with an empty list,
                // setting index 0 throws ArgumentOutOfRangeException.
                this.cbZoom.SelectedIndex = 0;
                // The combo box still shows its first item, so switching to percentage mode later
                // starts with a value instead of an empty box.
                this.rdbDefaut.Checked = true;
            }
            else
            {
                // A non-zero stored zoom means percentage mode.
                this.rdbPourcentage.Checked = true;
                // Items are boxed ints, so the int setting matches by value. A stored value that
                // isn't a listed multiple of 5 leaves nothing selected.
                this.cbZoom.SelectedItem = valeurZoomVisionneuse;
            }
            // Attached only after the stored zoom has been shown, so the selections made above
            // cannot check the percentage button themselves. From here on, picking a value by hand
            // switches the mode.
            this.cbZoom.SelectedIndexChanged += new System.EventHandler(this.cbZoom_SelectedIndexChanged);
            // These three booleans are the same settings that BtnOK_Click writes back, so
            // reopening the window shows the last saved state.
            this.chkChargement.Checked = Properties.Settings.Default.ChargementImageEnMemoire;
            this.chkAnnotations.Checked = Properties.Settings.Default.AffichageAutoAnnotation;
            this.chkConcerverZoom.Checked = Properties.Settings.Default.ConserverZoomPage;

            // NumericUpDown throws if the cache value lies outside its 2 to 1000 range.
            this.nudNombreDoc.Value = this.CacheDoc.NombreDocuments;
            // Both cache values are read from the cache instance returned by CacheDoc, not from
            // the application settings.
            this.chkSuppressionCache.Checked = this.CacheDoc.PurgeAutoCache;
        }
        #endregion

        #region DESTRUCTEUR
        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Form controls are released by the base class; this only adds the designer container
            // when disposing managed resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region EVENEMENT
        /// <summary>
        /// Evenement de clic sur le bouton OK
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            //si le bouton ZOOM par défaut est coché
            if (this.rdbDefaut.Checked == true)
            {
                // Zero is read back as full-screen display.
                Properties.Settings.Default.ZoomVisionneuse = 0;
            }
            else
            {
                // A zoom must be selected here: with nothing selected the DropDownList text is
                // empty and the conversion throws.
                Properties.Settings.Default.ZoomVisionneuse = Convert.ToInt32(this.cbZoom.Text);
            }
            
            // Each write mirrors a read in the constructor, so one setting changed in the window
            // round-trips without touching the others.
            Properties.Settings.Default.ChargementImageEnMemoire = this.chkChargement.Checked;
            Properties.Settings.Default.AffichageAutoAnnotation = this.chkAnnotations.Checked;
            Properties.Settings.Default.ConserverZoomPage = this.chkConcerverZoom.Checked;
            // Only the application settings are saved here; the two cache values below go to the
            // cache object instead.
            Properties.Settings.Default.Save();

            // The control holds whole values from 2 to 1000, so the int cast keeps the exact
            // value.
            this.CacheDoc.NombreDocuments = (int)this.nudNombreDoc.Value;
            // Written to the same cache instance that the constructor read. What the cache does
            // with a changed count or purge flag is handled by the cache, not by this window.
            this.CacheDoc.PurgeAutoCache = this.chkSuppressionCache.Checked;

        }

        /// <summary>
        /// Evénement de changement de valeur dans ll combobox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing a zoom value by hand selects percentage mode, so BtnOK_Click reads the
            // combo box text instead of storing zero.
            this.rdbPourcentage.Checked = true;
        }
        #endregion

        #region METHODE PRIVEE
        /// <summary>
        /// Méthode générée par le concepteur de composants pour initialiser les composants.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnOK = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.grbZoom = new VALVIDEX.Framework.Win.Composants.VALVIDEXGroupBox();
            this.chkConcerverZoom = new VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox();
            this.rdbDefaut = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.cbZoom = new VALVIDEX.Framework.Win.Composants.VALVIDEXComboBox();
            this.rdbPourcentage = new VALVIDEX.Framework.Win.Composants.VALVIDEXRadioButton();
            this.valvidexLabel1 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.grbAnnotations = new VALVIDEX.Framework.Win.Composants.VALVIDEXGroupBox();
            this.chkAnnotations = new VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox();
            this.grbMemoire = new VALVIDEX.Framework.Win.Composants.VALVIDEXGroupBox();
            this.chkChargement = new VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox();
            this.grbCache = new VALVIDEX.Framework.Win.Composants.VALVIDEXGroupBox();
            this.valvidexLabel2 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.nudNombreDoc = new System.Windows.Forms.NumericUpDown();
            this.chkSuppressionCache = new VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox();
            this.grbZoom.SuspendLayout();
            this.grbAnnotations.SuspendLayout();
            this.grbMemoire.SuspendLayout();
            this.grbCache.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNombreDoc)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Action = ImagesActions.TypeActionValeur.OK;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.ImageIndex = 3;
            this.btnOK.Location = new System.Drawing.Point(223, 324);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "&Ok";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // grbZoom
            // 
            this.grbZoom.Controls.Add(this.chkConcerverZoom);
            this.grbZoom.Controls.Add(this.rdbDefaut);
            this.grbZoom.Controls.Add(this.cbZoom);
            this.grbZoom.Controls.Add(this.rdbPourcentage);
            this.grbZoom.Controls.Add(this.valvidexLabel1);
            this.grbZoom.Location = new System.Drawing.Point(15, 12);
            this.grbZoom.Name = "grbZoom";
            this.grbZoom.Size = new System.Drawing.Size(283, 116);
            this.grbZoom.TabIndex = 6;
            this.grbZoom.TabStop = false;
            this.grbZoom.Text = "ZOOM";
            // 
            // chkConcerverZoom
            // 
            this.chkConcerverZoom.Location = new System.Drawing.Point(18, 81);
            this.chkConcerverZoom.Name = "chkConcerverZoom";
            this.chkConcerverZoom.Size = new System.Drawing.Size(257, 32);
            this.chkConcerverZoom.TabIndex = 8;
            this.chkConcerverZoom.Text = "Conserver le taux de zoom pour toutes les pages d\'un document";
            this.chkConcerverZoom.UseVisualStyleBackColor = true;
            // 
            // rdbDefaut
            // 
            this.rdbDefaut.AutoSize = true;
            this.rdbDefaut.Location = new System.Drawing.Point(34, 59);
            this.rdbDefaut.Name = "rdbDefaut";
            this.rdbDefaut.Size = new System.Drawing.Size(125, 17);
            this.rdbDefaut.TabIndex = 7;
            this.rdbDefaut.TabStop = true;
            this.rdbDefaut.Text = "Affichage plein écran";
            this.rdbDefaut.UseVisualStyleBackColor = true;
            // 
            // cbZoom
            // 
            this.cbZoom.BackColor = System.Drawing.SystemColors.Window;
            this.cbZoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbZoom.FormattingEnabled = true;
            this.cbZoom.Location = new System.Drawing.Point(55, 32);
            this.cbZoom.Name = "cbZoom";
            this.cbZoom.Size = new System.Drawing.Size(42, 21);
            this.cbZoom.TabIndex = 6;
            // 
            // rdbPourcentage
            // 
            this.rdbPourcentage.AutoSize = true;
            this.rdbPourcentage.Location = new System.Drawing.Point(34, 32);
            this.rdbPourcentage.Name = "rdbPourcentage";
            this.rdbPourcentage.Size = new System.Drawing.Size(84, 17);
            this.rdbPourcentage.TabIndex = 5;
            this.rdbPourcentage.TabStop = true;
            this.rdbPourcentage.Text = "                 %";
            this.rdbPourcentage.UseVisualStyleBackColor = true;
            // 
            // valvidexLabel1
            // 
            this.valvidexLabel1.AutoSize = true;
            this.valvidexLabel1.Location = new System.Drawing.Point(15, 16);
            this.valvidexLabel1.Name = "valvidexLabel1";
            this.valvidexLabel1.Size = new System.Drawing.Size(211, 13);
            this.valvidexLabel1.TabIndex = 2;
            this.valvidexLabel1.Text = "Pourcentage minimum du zoom par défaut :";
            // 
            // grbAnnotations
            // 
            this.grbAnnotations.Controls.Add(this.chkAnnotations);
            this.grbAnnotations.Location = new System.Drawing.Point(20, 134);
            this.grbAnnotations.Name = "grbAnnotations";
            this.grbAnnotations.Size = new System.Drawing.Size(283, 45);
            this.grbAnnotations.TabIndex = 7;
            this.grbAnnotations.TabStop = false;
            this.grbAnnotations.Text = "ANNOTATIONS";
            // 
            // chkAnnotations
            // 
            this.chkAnnotations.AutoSize = true;
            this.chkAnnotations.Location = new System.Drawing.Point(18, 19);
            this.chkAnnotations.Name = "chkAnnotations";
            this.chkAnnotations.Size = new System.Drawing.Size(212, 17);
            this.chkAnnotations.TabIndex = 0;
            this.chkAnnotations.Text = "Affichage automatique en pied de page";
            this.chkAnnotations.UseVisualStyleBackColor = true;
            // 
            // grbMemoire
            // 
            this.grbMemoire.Controls.Add(this.chkChargement);
            this.grbMemoire.Location = new System.Drawing.Point(15, 185);
            this.grbMemoire.Name = "grbMemoire";
            this.grbMemoire.Size = new System.Drawing.Size(283, 57);
            this.grbMemoire.TabIndex = 8;
            this.grbMemoire.TabStop = false;
            this.grbMemoire.Text = "GESTION MEMOIRE";
            // 
            // chkChargement
            // 
            this.chkChargement.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkChargement.Location = new System.Drawing.Point(18, 19);
            this.chkChargement.Name = "chkChargement";
            this.chkChargement.Size = new System.Drawing.Size(243, 34);
            this.chkChargement.TabIndex = 6;
            this.chkChargement.Text = "Multipages : chargement de toutes les pages en mémoire à l\'ouverture du document";
            this.chkChargement.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkChargement.UseVisualStyleBackColor = true;
            // 
            // grbCache
            // 
            this.grbCache.Controls.Add(this.valvidexLabel2);
            this.grbCache.Controls.Add(this.nudNombreDoc);
            this.grbCache.Controls.Add(this.chkSuppressionCache);
            this.grbCache.Location = new System.Drawing.Point(15, 248);
            this.grbCache.Name = "grbCache";
            this.grbCache.Size = new System.Drawing.Size(283, 70);
            this.grbCache.TabIndex = 9;
            this.grbCache.TabStop = false;
            this.grbCache.Text = "GESTION CACHE";
            // 
            // valvidexLabel2
            // 
            this.valvidexLabel2.AutoSize = true;
            this.valvidexLabel2.Location = new System.Drawing.Point(15, 42);
            this.valvidexLabel2.Name = "valvidexLabel2";
            this.valvidexLabel2.Size = new System.Drawing.Size(167, 13);
            this.valvidexLabel2.TabIndex = 11;
            this.valvidexLabel2.Text = "Nombre de documents tournants :";
            // 
            // nudNombreDoc
            // 
            this.nudNombreDoc.Location = new System.Drawing.Point(188, 40);
            this.nudNombreDoc.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudNombreDoc.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudNombreDoc.Name = "nudNombreDoc";
            this.nudNombreDoc.Size = new System.Drawing.Size(63, 20);
            this.nudNombreDoc.TabIndex = 10;
            this.nudNombreDoc.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // chkSuppressionCache
            // 
            this.chkSuppressionCache.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkSuppressionCache.Location = new System.Drawing.Point(18, 19);
            this.chkSuppressionCache.Name = "chkSuppressionCache";
            this.chkSuppressionCache.Size = new System.Drawing.Size(243, 20);
            this.chkSuppressionCache.TabIndex = 6;
            this.chkSuppressionCache.Text = "Suppression du cache à la sortie du logiciel";
            this.chkSuppressionCache.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkSuppressionCache.UseVisualStyleBackColor = true;
            // 
            // ParametrerZoomVisionneuse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(315, 357);
            this.Controls.Add(this.grbCache);
            this.Controls.Add(this.grbMemoire);
            this.Controls.Add(this.grbAnnotations);
            this.Controls.Add(this.grbZoom);
            this.Controls.Add(this.btnOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParametrerZoomVisionneuse";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Paramétrage";
            this.grbZoom.ResumeLayout(false);
            this.grbZoom.PerformLayout();
            this.grbAnnotations.ResumeLayout(false);
            this.grbAnnotations.PerformLayout();
            this.grbMemoire.ResumeLayout(false);
            this.grbCache.ResumeLayout(false);
            this.grbCache.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNombreDoc)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
