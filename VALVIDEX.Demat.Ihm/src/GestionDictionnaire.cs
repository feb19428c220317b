/*
 * A modal dialog lists OCR document index types in a grid, lets the user open the anchor details
 * of the selected one, and moves anchor lists between the OCR service and an XML file. Affiche
 * builds the form, and the constructor fills the grid from the enum's display strings, leaving out
 * four values and sorting by text. The selection handler keeps _indexCourant up to date for the
 * detail button and double-click. Export reads each listed index from the lazily created service
 * and writes one file, while import reads a file and sends each entry back. Every entry point
 * catches, logs and displays its own errors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Outils;

using VALVIDEX.Global.Metier.Modeles.OCR;
using VALVIDEX.Global.Metier.Contrats.OCR;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Ihm;

namespace VALVIDEX.Demat.Ihm
{
    /// <summary>
    /// Lists the handled OCR document index types and saves or loads the whole anchor dictionary as
    /// XML through the OCR business service.
    /// </summary>
    public class GestionDictionnaire : Form
    {
        #region Regionns

        #region Constructeurs

        /// <summary>
        /// Opens the dialog modally. Errors from construction or from the dialog are logged and
        /// shown, never rethrown.
        /// </summary>
        public static void Affiche()
        {
            try
            {
                // ShowDialog does not dispose the form on close, so the using block releases it.
                using (GestionDictionnaire vGestionDictionnaire = new GestionDictionnaire())
                    vGestionDictionnaire.ShowDialog();
            }
            catch (Exception e)
            {
                Loggers.Default.Error(e, "GestionDictionnaire.Afficher()");
                AfficheException.Afficher(e);
            }
        }
        /// <summary>
        /// Private, so instances come only from Affiche, which always shows them modally and
        /// disposes them.
        /// </summary>
        private GestionDictionnaire()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it fills dgvIndexDocument.
            InitialisationDictionnaire();
        }
        #endregion

        #region Proprietes

        /// <summary>
        /// Created on first use only, so the service is not contacted until an export or import.
        /// </summary>
        private IB2BMetierContrat ServiceOCR
        {
            get
            {
                if (_serviceOCR == null)
                {
                    // The instance is kept in _serviceOCR and reused by every later export and
                    // import done through this form.
                    _serviceOCR = MetierFabrique.CreerContrat<IB2BMetierContrat>();
                }
                return _serviceOCR;
            }
        }

        #endregion

        #region Evenements


        private void btnDetail_Click(object sender, EventArgs e)
        {
            // Passes the value last recorded by dgvIndexDocument_SelectionChanged; the grid itself
            // is not read here.
            DetailAncres.Afficher(_indexCourant);
        }

        private void btnFermer_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnGestionProfils_Click(object sender, EventArgs e)
        {
            // The designer sets this button's Visible to false, so the handler runs only once the
            // button is shown.
            GestionProfils.Afficher();
        }

        #endregion

        #endregion

        #region Champs

        private IB2BMetierContrat _serviceOCR;
        /// <summary>
        /// Filtered and sorted rows behind the grid; the export walks this same list, so its order
        /// and filtering decide what can be exported.
        /// </summary>
        private List<BindingIndexOcr> _listDesIndex;
        /// <summary>
        /// Written by the selection handler and read by the detail button and double-click.
        /// </summary>
        private OcrIndexDocumentValeur _indexCourant;
        /// <summary>
        /// Enum value to display string, as built by EnumOutil; only read while the grid is being
        /// filled.
        /// </summary>
        private Dictionary<OcrIndexDocumentValeur, string> _dicoIndex;

        #endregion

        #region Methodes

        ///<summary>
        /// Permet d'initialiser le dictionnaire des types d'index OCR à partir d'un enum
        ///</summary>
        private void InitialisationDictionnaire()
        {
            try
            {
                // Must be set before DataSource is assigned, or the grid would add a column per
                // public property next to the designer column bound to Texte.
                this.dgvIndexDocument.AutoGenerateColumns = false;
                // Each entry's string becomes a row's Texte, which the grid column shows and the
                // sort compares.
                _dicoIndex = EnumOutil.DictionnaireChaines<OcrIndexDocumentValeur>();

                _listDesIndex = new List<BindingIndexOcr>();

                foreach (KeyValuePair<OcrIndexDocumentValeur, string> pIndex in _dicoIndex)
                {
                    switch(pIndex.Key)
                    {
                    // Valeurs non gérées
                    case OcrIndexDocumentValeur.AdresseEmployeur :
                    case OcrIndexDocumentValeur.Tva :
                    case OcrIndexDocumentValeur.EmailDest :
                    case OcrIndexDocumentValeur.SiretEmployeur :
                        // These four are left out of the grid, and so also out of every export.
                        continue;
                    }

                    // The row keeps the enum value beside its text, so the selection handler and
                    // export can recover the value from a bound row.
                    _listDesIndex.Add(new BindingIndexOcr(pIndex.Key, pIndex.Value));
                }

                // Sorted by display text rather than enum order, after the filtering above.
                _listDesIndex.Sort(BindingIndexOcr.TriChaine);
                // The grid binds to this wrapper built over the sorted list, not to the list
                // itself.
                VALVIDEXBindingList<BindingIndexOcr> vListBinding = new VALVIDEXBindingList<BindingIndexOcr>(_listDesIndex);
                // Binding the data source selects the first row, which raises SelectionChanged and
                // sets _indexCourant.
                this.dgvIndexDocument.DataSource = vListBinding;

            }
            catch (Exception e)
            {
                // A failure here is not rethrown, so the form still opens; if it happens before
                // the DataSource assignment the grid stays empty.
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.Default.Error(e, "GestionDictionnaire.InitialisationDictionnaire()");
                VALVIDEX.Framework.Win.Outils.AfficheException.Afficher(e);
            }
        }

        #region Classe BindingIndexOcr

        /// <summary>
        /// Classe permettant de binder la liste avec la grille
        /// </summary>
        class BindingIndexOcr
        {
            private OcrIndexDocumentValeur _indexOcr;
            private string _texte;

            public BindingIndexOcr(OcrIndexDocumentValeur pIndexOcr, string pTexte)
            {
                _indexOcr = pIndexOcr;
                _texte = pTexte;
            }
            /// <summary>
            /// Read back from the bound row when the selection changes and for each row during
            /// export.
            /// </summary>
            public OcrIndexDocumentValeur IndexOcr
            {
                get { return _indexOcr; }
                set { _indexOcr = value; }
            }

            /// <summary>
            /// Bound by name: Col_index_document's DataPropertyName is "Texte", so renaming this
            /// property empties the column.
            /// </summary>
            public string Texte
            {
                get { return _texte; }
                set { _texte = value; }
            }

            /// <summary>
            /// Null entries sort before non-null ones. Texts are compared with the current
            /// culture's rules.
            /// </summary>
            public static int TriChaine(BindingIndexOcr pChaine1, BindingIndexOcr pChaine2)
            {
                // Example: rows with texts "B" and "A" give a positive CompareTo, so the "A" row
                // is placed first; a null row is placed before either.
                if (pChaine1 == null)
                {
                    if (pChaine2 == null) return 0;
                    else return -1;
                }
                else if (pChaine2 == null) return 1;
                else return pChaine1.Texte.CompareTo(pChaine2.Texte);
            }
        }

        #endregion

        #region Classe DataDictionnaireXML

        class DataDictionnaireXML
        {
            private int _indexXML;
            private string _ancreXML;
            public DataDictionnaireXML(int pIndexXML,string pAncre)
            {
                _indexXML = pIndexXML;
                _ancreXML = pAncre;
            }
            public int IndexXML
            {
                get { return _indexXML; }
                set { _indexXML = value; }
            }
            public string AncreXML
            {
                get { return _ancreXML; }
                set { _ancreXML = value; }
            }
        }

        #endregion
        
        #region Evenement control

        private void dgvIndexDocument_SelectionChanged(object sender, EventArgs e)
        {
            // Reset to the enum's zero value first, so that with no selected row the detail button
            // gets 0 instead of the previous selection's index.
            _indexCourant = 0;
            try
            {
                if (dgvIndexDocument.SelectedRows.Count > 0)
                {
                    // MultiSelect is false, so at most one row is selected and index 0 is it; the
                    // cast holds because the data source contains only BindingIndexOcr items.
                    _indexCourant = ((BindingIndexOcr)dgvIndexDocument.SelectedRows[0].DataBoundItem).IndexOcr;
                }
            }
            catch (Exception ex)
            {
                // The exception is displayed but not logged, and _indexCourant stays at the zero
                // value set above.
                AfficheException.Afficher(ex);
            }
        }
     
        private void dgvIndexDocument_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
                // Opens details for the current selection rather than the clicked cell. A
                // double-click on the column header also lands here.
                btnDetail_Click(sender, e); 
        }

        #endregion

        #endregion

        #region Dispose

        /// <summary>
        /// Child controls are disposed by base.Dispose through the form's Controls collection; only
        /// the components container is released here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components;

        private VALVIDEX.Framework.Win.Composants.VALVIDEXDataGridView dgvIndexDocument;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXPanel pnlButton;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnDetail;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnFermer;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnGestionProfils;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXPanel pnlGrille;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnImportXML;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnExportXML;
        /// <summary>
        /// One dialog object is kept for the life of the form, so a second export offers the
        /// previously chosen file name again.
        /// </summary>
        private SaveFileDialog sfdExportXml;
        private OpenFileDialog opfImportXML;
        private DataGridViewTextBoxColumn Col_index_document;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlButton = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
            this.btnImportXML = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnGestionProfils = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnExportXML = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnFermer = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnDetail = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.pnlGrille = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
            this.dgvIndexDocument = new VALVIDEX.Framework.Win.Composants.VALVIDEXDataGridView();
            this.Col_index_document = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sfdExportXml = new System.Windows.Forms.SaveFileDialog();
            this.opfImportXML = new System.Windows.Forms.OpenFileDialog();
            this.pnlButton.SuspendLayout();
            this.pnlGrille.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIndexDocument)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.btnImportXML);
            this.pnlButton.Controls.Add(this.btnGestionProfils);
            this.pnlButton.Controls.Add(this.btnExportXML);
            this.pnlButton.Controls.Add(this.btnFermer);
            this.pnlButton.Controls.Add(this.btnDetail);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButton.Location = new System.Drawing.Point(0, 432);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(434, 55);
            this.pnlButton.TabIndex = 7;
            // 
            // btnImportXML
            // 
            this.btnImportXML.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Import;
            this.btnImportXML.ImageIndex = 24;
            this.btnImportXML.Location = new System.Drawing.Point(113, 7);
            this.btnImportXML.Name = "btnImportXML";
            this.btnImportXML.Size = new System.Drawing.Size(95, 23);
            this.btnImportXML.TabIndex = 10;
            this.btnImportXML.Text = "Importation";
            this.btnImportXML.UseVisualStyleBackColor = true;
            this.btnImportXML.Click += new System.EventHandler(this.btnImportXML_Click);
            // 
            // btnGestionProfils
            //
            this.btnGestionProfils.Location = new System.Drawing.Point(221, 7);
            this.btnGestionProfils.Name = "btnGestionProfils";
            this.btnGestionProfils.Size = new System.Drawing.Size(102, 48);
            this.btnGestionProfils.TabIndex = 8;
            this.btnGestionProfils.Text = "Gestion DEBUG des profils";
            this.btnGestionProfils.UseVisualStyleBackColor = true;
            this.btnGestionProfils.Visible = false;
            this.btnGestionProfils.Click += new System.EventHandler(this.btnGestionProfils_Click);
            // 
            // btnExportXML
            // 
            this.btnExportXML.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Export;
            this.btnExportXML.ImageIndex = 20;
            this.btnExportXML.Location = new System.Drawing.Point(12, 7);
            this.btnExportXML.Name = "btnExportXML";
            this.btnExportXML.Size = new System.Drawing.Size(95, 23);
            this.btnExportXML.TabIndex = 9;
            this.btnExportXML.Text = "Exportation";
            this.btnExportXML.UseVisualStyleBackColor = true;
            this.btnExportXML.Click += new System.EventHandler(this.btnExportXML_Click);
            // 
            // btnFermer
            // 
            this.btnFermer.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Fermer;
            this.btnFermer.ImageIndex = 21;
            this.btnFermer.Location = new System.Drawing.Point(349, 32);
            this.btnFermer.Name = "btnFermer";
            this.btnFermer.Size = new System.Drawing.Size(82, 23);
            this.btnFermer.TabIndex = 7;
            this.btnFermer.Text = "&Fermer";
            this.btnFermer.UseVisualStyleBackColor = true;
            this.btnFermer.Click += new System.EventHandler(this.btnFermer_Click);
            // 
            // btnDetail
            // 
            this.btnDetail.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Detail;
            this.btnDetail.ImageIndex = 14;
            this.btnDetail.Location = new System.Drawing.Point(12, 32);
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.Size = new System.Drawing.Size(95, 23);
            this.btnDetail.TabIndex = 6;
            this.btnDetail.Text = "&Détail";
            this.btnDetail.UseVisualStyleBackColor = true;
            this.btnDetail.Click += new System.EventHandler(this.btnDetail_Click);
            // 
            // pnlGrille
            // 
            this.pnlGrille.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlGrille.Controls.Add(this.dgvIndexDocument);
            this.pnlGrille.Location = new System.Drawing.Point(0, 0);
            this.pnlGrille.Name = "pnlGrille";
            this.pnlGrille.Size = new System.Drawing.Size(434, 426);
            this.pnlGrille.TabIndex = 8;
            // 
            // dgvIndexDocument
            // 
            this.dgvIndexDocument.AllowUserToResizeRows = false;
            this.dgvIndexDocument.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvIndexDocument.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvIndexDocument.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvIndexDocument.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvIndexDocument.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_index_document});
            this.dgvIndexDocument.GridColor = System.Drawing.SystemColors.Control;
            this.dgvIndexDocument.Location = new System.Drawing.Point(3, 3);
            this.dgvIndexDocument.MultiSelect = false;
            this.dgvIndexDocument.Name = "dgvIndexDocument";
            this.dgvIndexDocument.RowHeadersVisible = false;
            this.dgvIndexDocument.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvIndexDocument.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvIndexDocument.Size = new System.Drawing.Size(428, 420);
            this.dgvIndexDocument.TabIndex = 0;
            this.dgvIndexDocument.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvIndexDocument_CellDoubleClick);
            this.dgvIndexDocument.SelectionChanged += new System.EventHandler(this.dgvIndexDocument_SelectionChanged);
            // 
            // Col_index_document
            // 
            this.Col_index_document.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Col_index_document.DataPropertyName = "Texte";
            this.Col_index_document.HeaderText = "Index des documents";
            this.Col_index_document.Name = "Col_index_document";
            this.Col_index_document.ReadOnly = true;
            // 
            // GestionDictionnaire
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 487);
            this.Controls.Add(this.pnlButton);
            this.Controls.Add(this.pnlGrille);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(450, 600);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(450, 520);
            this.Name = "GestionDictionnaire";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Gestion du dictionnaire";
            this.pnlButton.ResumeLayout(false);
            this.pnlGrille.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvIndexDocument)).EndInit();
            this.ResumeLayout(false);

        }

        private void ExportationXML(string pChemin)
        {
             List<OcrIExpression_Ancre> vBindListAncre =null;
             VALVIDEXSerializableDictionary<OcrIndexDocumentValeur, List<OcrIExpression_Ancre>> vDicoDictionnaire = null;
            try
            {
                // Each enum value appears at most once in _listDesIndex, since it comes from the
                // keys of _dicoIndex, so every key is added once.
                vDicoDictionnaire = new VALVIDEXSerializableDictionary<OcrIndexDocumentValeur, List<OcrIExpression_Ancre>>();

                // Walks the filtered grid list, not the full enum dictionary.
                foreach (BindingIndexOcr vBindingIndex in _listDesIndex)
                {
                     vBindListAncre = null;
                     // Only indexes for which the service returns true are written, so the file
                     // may hold fewer entries than the grid shows.
                     if (ServiceOCR.RecupererDictionnaire(Environnement.InfoCabinet, vBindingIndex.IndexOcr, out vBindListAncre))
                     {
                         vDicoDictionnaire.Add(vBindingIndex.IndexOcr, vBindListAncre);
                     }
                }
                // The file is written once, after every index has been fetched. A service error on
                // any index aborts the export before anything is written.
                XmlOutil.Serializer<VALVIDEXSerializableDictionary<OcrIndexDocumentValeur, List<OcrIExpression_Ancre>>>(vDicoDictionnaire, pChemin);
            }
            catch(Exception e)
            {
                // The chosen path is included in the log entry so a failing file can be
                // identified.
                Loggers.Default.Error(e, "GestionDictionnaire.ExportationXML({0})", pChemin);
                AfficheException.Afficher(e);
            }
        }

        private void ImportationXML(string pChemin)
        {
            // Declared outside the try only for scope; it is not read after the catch.
            VALVIDEXSerializableDictionary<OcrIndexDocumentValeur, List<OcrIExpression_Ancre>> vDicoDictionnaire = null;
            try
            {
                 // If the file cannot be read, nothing is sent to the service.
                 vDicoDictionnaire = XmlOutil.DeSerializer<VALVIDEXSerializableDictionary<OcrIndexDocumentValeur, List<OcrIExpression_Ancre>>>(pChemin);
                 foreach(KeyValuePair<OcrIndexDocumentValeur, List<OcrIExpression_Ancre>> pAncre in vDicoDictionnaire)
                 {
                     // Every key in the file is sent, including the four skipped in the grid. If
                     // one call fails, the keys already sent stay learned and the rest are not
                     // sent.
                     ServiceOCR.ApprendreDictionnaire(Environnement.InfoCabinet, pAncre.Key, pAncre.Value);
                 }
            }
            catch(Exception e)
            {
                Loggers.Default.Error(e, "GestionDictionnaire.ImportationXML({0})", pChemin);
                AfficheException.Afficher(e);
            }
        }


        private void btnExportXML_Click(object sender, EventArgs e)
        {
            try
            {
                // Filter and Title are set again on every click; only .xml files are offered in
                // the dialog.
                sfdExportXml.Filter = "Fichier XML|*.xml";
                sfdExportXml.Title = "Sauvegarde du dictionnaire";
                // Cancelling the dialog leaves everything unchanged.
                if (sfdExportXml.ShowDialog() == DialogResult.OK)
                {
                    // ExportationXML catches and reports its own errors, so the catch below only
                    // sees failures of the dialog itself.
                    ExportationXML(sfdExportXml.FileName);
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "GestionDictionnaire.btnExportXML_Click({0}, {1})", sender, e);
                AfficheException.Afficher(ex);
            }
        }
        private void btnImportXML_Click(object sender, EventArgs e)
        {
            try
            {
                // Same filter as the export, so files written by ExportationXML can be picked
                // directly.
                opfImportXML.Filter = "Fichier XML|*.xml";
                opfImportXML.Title = "Ouverture d'un dictionnaire";
                if (opfImportXML.ShowDialog() == DialogResult.OK)
                {
                    // ImportationXML catches its own errors; the grid is not refilled after an
                    // import, since it lists enum values and not anchors.
                    ImportationXML(opfImportXML.FileName);
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "GestionDictionnaire.btnImportXML_Click({0}, {1})", sender, e);
                AfficheException.Afficher(ex);
            }
        }

        #endregion
    }
}
