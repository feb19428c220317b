using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Global.Metier.Modeles.Demat;
using VALVIDEX.Global.Metier.Modeles.Ged;

namespace VALVIDEX.Demat.Ihm
{
    public partial class IssueDocumentsAttaches
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        ///  Nettoyage des ressources utilisées.
        /// </summary> 
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Code généré par le Concepteur Windows Form
        /// <summary>
        ///  Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        ///  le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlBouton = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
            this.bntOk = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.pnlTexte = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
            this.lblIssue = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.lblTexte = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.pnlGrille = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
            this.dgvDocs = new VALVIDEX.Framework.Win.Composants.VALVIDEXDataGridView();
            this.identifiantDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aRenvoyerEnSaisieDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.aConserverSansEcritureDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.aSupprimerDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.documentAttacheBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.lblTitre = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.valvidexPanel1 = new VALVIDEX.Framework.Win.Composants.VALVIDEXPanel();
            this.cbToutEnSaisie = new VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox();
            this.cbToutGarder = new VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox();
            this.lblTout = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.cbToutSupprimer = new VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox();
            this.pnlBouton.SuspendLayout();
            this.pnlTexte.SuspendLayout();
            this.pnlGrille.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentAttacheBindingSource)).BeginInit();
            this.valvidexPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBouton
            // 
            this.pnlBouton.Controls.Add(this.bntOk);
            this.pnlBouton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBouton.Location = new System.Drawing.Point(0, 248);
            this.pnlBouton.Name = "pnlBouton";
            this.pnlBouton.Size = new System.Drawing.Size(596, 37);
            this.pnlBouton.TabIndex = 2;
            // 
            // bntOk
            // 
            this.bntOk.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.OK;
            this.bntOk.ImageIndex = 3;
            this.bntOk.Location = new System.Drawing.Point(510, 8);
            this.bntOk.Name = "bntOk";
            this.bntOk.Size = new System.Drawing.Size(75, 23);
            this.bntOk.TabIndex = 0;
            this.bntOk.Text = "&Ok";
            this.bntOk.UseVisualStyleBackColor = true;
            this.bntOk.Click += new System.EventHandler(this.bntOk_Click);
            // 
            // pnlTexte
            // 
            this.pnlTexte.Controls.Add(this.lblIssue);
            this.pnlTexte.Controls.Add(this.lblTexte);
            this.pnlTexte.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTexte.Location = new System.Drawing.Point(0, 0);
            this.pnlTexte.Name = "pnlTexte";
            this.pnlTexte.Size = new System.Drawing.Size(596, 51);
            this.pnlTexte.TabIndex = 3;
            // 
            // lblIssue
            // 
            this.lblIssue.AutoSize = true;
            this.lblIssue.Location = new System.Drawing.Point(12, 22);
            this.lblIssue.Name = "lblIssue";
            this.lblIssue.Size = new System.Drawing.Size(203, 13);
            this.lblIssue.TabIndex = 3;
            this.lblIssue.Text = "Quelle issue souhaitez-vous leur donner ?";
            // 
            // lblTexte
            // 
            this.lblTexte.AutoSize = true;
            this.lblTexte.Location = new System.Drawing.Point(12, 9);
            this.lblTexte.Name = "lblTexte";
            this.lblTexte.Size = new System.Drawing.Size(305, 13);
            this.lblTexte.TabIndex = 2;
            this.lblTexte.Text = "Les documents suivants étaient attachés à l\'écriture supprimée.";
            // 
            // pnlGrille
            // 
            this.pnlGrille.Controls.Add(this.dgvDocs);
            this.pnlGrille.Controls.Add(this.lblTitre);
            this.pnlGrille.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrille.Location = new System.Drawing.Point(0, 51);
            this.pnlGrille.Name = "pnlGrille";
            this.pnlGrille.Size = new System.Drawing.Size(596, 197);
            this.pnlGrille.TabIndex = 4;
            // 
            // dgvDocs
            // 
            this.dgvDocs.AllowUserToAddRows = false;
            this.dgvDocs.AllowUserToDeleteRows = false;
            this.dgvDocs.AllowUserToResizeRows = false;
            this.dgvDocs.AutoGenerateColumns = false;
            dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDocs.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
            this.dgvDocs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDocs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.identifiantDataGridViewTextBoxColumn,
            this.aRenvoyerEnSaisieDataGridViewCheckBoxColumn,
            this.aConserverSansEcritureDataGridViewCheckBoxColumn,
            this.aSupprimerDataGridViewCheckBoxColumn});
            this.dgvDocs.DataSource = this.documentAttacheBindingSource;
            this.dgvDocs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDocs.Location = new System.Drawing.Point(0, 13);
            this.dgvDocs.MultiSelect = false;
            this.dgvDocs.Name = "dgvDocs";
            this.dgvDocs.RowHeadersVisible = false;
            this.dgvDocs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDocs.Size = new System.Drawing.Size(596, 184);
            this.dgvDocs.TabIndex = 1;
            this.dgvDocs.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvDocs_CurrentCellDirtyStateChanged);
            this.dgvDocs.SelectionChanged += new System.EventHandler(this.dgvDocs_SelectionChanged);
            // 
            // identifiantDataGridViewTextBoxColumn
            // 
            this.identifiantDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.identifiantDataGridViewTextBoxColumn.DataPropertyName = "Identifiant";
            this.identifiantDataGridViewTextBoxColumn.HeaderText = "Identifiant";
            this.identifiantDataGridViewTextBoxColumn.Name = "identifiantDataGridViewTextBoxColumn";
            this.identifiantDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // aRenvoyerEnSaisieDataGridViewCheckBoxColumn
            // 
            this.aRenvoyerEnSaisieDataGridViewCheckBoxColumn.DataPropertyName = "ARenvoyerEnSaisie";
            this.aRenvoyerEnSaisieDataGridViewCheckBoxColumn.HeaderText = "A renvoyer en saisie";
            this.aRenvoyerEnSaisieDataGridViewCheckBoxColumn.Name = "aRenvoyerEnSaisieDataGridViewCheckBoxColumn";
            // 
            // aConserverSansEcritureDataGridViewCheckBoxColumn
            // 
            this.aConserverSansEcritureDataGridViewCheckBoxColumn.DataPropertyName = "AConserverSansEcriture";
            this.aConserverSansEcritureDataGridViewCheckBoxColumn.HeaderText = "A conserver sans écriture";
            this.aConserverSansEcritureDataGridViewCheckBoxColumn.Name = "aConserverSansEcritureDataGridViewCheckBoxColumn";
            // 
            // aSupprimerDataGridViewCheckBoxColumn
            // 
            this.aSupprimerDataGridViewCheckBoxColumn.DataPropertyName = "ASupprimer";
            this.aSupprimerDataGridViewCheckBoxColumn.HeaderText = "A supprimer";
            this.aSupprimerDataGridViewCheckBoxColumn.Name = "aSupprimerDataGridViewCheckBoxColumn";
            // 
            // documentAttacheBindingSource
            // 
            this.documentAttacheBindingSource.DataSource = typeof(VALVIDEX.Demat.Ihm.IssueDocumentsAttaches.DocumentAttache);
            // 
            // lblTitre
            // 
            this.lblTitre.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitre.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitre.Location = new System.Drawing.Point(0, 0);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(596, 13);
            this.lblTitre.TabIndex = 0;
            this.lblTitre.Text = "Liste des documents";
            this.lblTitre.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // valvidexPanel1
            // 
            this.valvidexPanel1.Controls.Add(this.cbToutSupprimer);
            this.valvidexPanel1.Controls.Add(this.lblTout);
            this.valvidexPanel1.Controls.Add(this.cbToutGarder);
            this.valvidexPanel1.Controls.Add(this.cbToutEnSaisie);
            this.valvidexPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.valvidexPanel1.Location = new System.Drawing.Point(0, 222);
            this.valvidexPanel1.Name = "valvidexPanel1";
            this.valvidexPanel1.Size = new System.Drawing.Size(596, 26);
            this.valvidexPanel1.TabIndex = 5;
            // 
            // cbToutEnSaisie
            // 
            this.cbToutEnSaisie.AutoSize = true;
            this.cbToutEnSaisie.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbToutEnSaisie.Location = new System.Drawing.Point(341, 6);
            this.cbToutEnSaisie.Name = "cbToutEnSaisie";
            this.cbToutEnSaisie.Size = new System.Drawing.Size(15, 14);
            this.cbToutEnSaisie.TabIndex = 0;
            this.cbToutEnSaisie.Tag = "0";
            this.cbToutEnSaisie.UseVisualStyleBackColor = true;
            this.cbToutEnSaisie.CheckedChanged += new System.EventHandler(this.cbToutEnSaisie_CheckedChanged);
            // 
            // cbToutGarder
            // 
            this.cbToutGarder.AutoSize = true;
            this.cbToutGarder.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbToutGarder.Location = new System.Drawing.Point(440, 6);
            this.cbToutGarder.Name = "cbToutGarder";
            this.cbToutGarder.Size = new System.Drawing.Size(15, 14);
            this.cbToutGarder.TabIndex = 1;
            this.cbToutGarder.Tag = "1";
            this.cbToutGarder.UseVisualStyleBackColor = true;
            this.cbToutGarder.CheckedChanged += new System.EventHandler(this.cbToutEnSaisie_CheckedChanged);
            // 
            // lblTout
            // 
            this.lblTout.AutoSize = true;
            this.lblTout.Location = new System.Drawing.Point(183, 7);
            this.lblTout.Name = "lblTout";
            this.lblTout.Size = new System.Drawing.Size(89, 13);
            this.lblTout.TabIndex = 2;
            this.lblTout.Text = "Tout sélectionner";
            // 
            // cbToutSupprimer
            // 
            this.cbToutSupprimer.AutoSize = true;
            this.cbToutSupprimer.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbToutSupprimer.Location = new System.Drawing.Point(535, 7);
            this.cbToutSupprimer.Name = "cbToutSupprimer";
            this.cbToutSupprimer.Size = new System.Drawing.Size(15, 14);
            this.cbToutSupprimer.TabIndex = 3;
            this.cbToutSupprimer.Tag = "2";
            this.cbToutSupprimer.UseVisualStyleBackColor = true;
            this.cbToutSupprimer.CheckedChanged += new System.EventHandler(this.cbToutEnSaisie_CheckedChanged);
            // 
            // IssueDocumentsAttaches
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(596, 285);
            this.Controls.Add(this.valvidexPanel1);
            this.Controls.Add(this.pnlGrille);
            this.Controls.Add(this.pnlTexte);
            this.Controls.Add(this.pnlBouton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimumSize = new System.Drawing.Size(600, 300);
            this.Name = "IssueDocumentsAttaches";
            this.Text = "Issue des documents attachés aux écritures supprimées";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IssueDocumentsAttaches_FormClosing);
            this.Load += new System.EventHandler(this.IssueDocumentsAttaches_Load);
            this.pnlBouton.ResumeLayout(false);
            this.pnlTexte.ResumeLayout(false);
            this.pnlTexte.PerformLayout();
            this.pnlGrille.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentAttacheBindingSource)).EndInit();
            this.valvidexPanel1.ResumeLayout(false);
            this.valvidexPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
        
        private VALVIDEX.Framework.Win.Composants.VALVIDEXPanel pnlBouton;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXPanel pnlTexte;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel lblIssue;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel lblTexte;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXPanel pnlGrille;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel lblTitre;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXDataGridView dgvDocs;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton bntOk;
        private System.Windows.Forms.BindingSource documentAttacheBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn identifiantDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn aRenvoyerEnSaisieDataGridViewCheckBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn aConserverSansEcritureDataGridViewCheckBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn aSupprimerDataGridViewCheckBoxColumn;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXPanel valvidexPanel1;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox cbToutEnSaisie;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox cbToutGarder;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel lblTout;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXCheckBox cbToutSupprimer;
        
        private class DocumentAttache : ModeleBase {
            private DocumentGedBase _documentGed;
            private IssueDocumentAttacheValeur _issue = IssueDocumentAttacheValeur.Inconnu;
            
            public string Identifiant {
                get {
                    return _documentGed.IdDocument;
                }
            }
            public bool ARenvoyerEnSaisie {
                get {
                    return _issue == IssueDocumentAttacheValeur.ARenvoyerEnSaisie;
                }
                set {
                    if(value) {
                        _issue = IssueDocumentAttacheValeur.ARenvoyerEnSaisie;
                        OnPropertyChanged("ARenvoyerEnSaisie");
                        OnPropertyChanged("AConserverSansEcriture");
                        OnPropertyChanged("ASupprimer");
                    } else if (!AConserverSansEcriture && !ASupprimer) {
                        _issue = IssueDocumentAttacheValeur.Inconnu;
                    }
                }
            }
            public bool AConserverSansEcriture {
                get {
                    return _issue == IssueDocumentAttacheValeur.AConserverSansEcriture;
                }
                set {
                    if(value) {
                        _issue = IssueDocumentAttacheValeur.AConserverSansEcriture;
                        OnPropertyChanged("ARenvoyerEnSaisie");
                        OnPropertyChanged("AConserverSansEcriture");
                        OnPropertyChanged("ASupprimer");
                    } else if (!ARenvoyerEnSaisie && !ASupprimer) {
                        _issue = IssueDocumentAttacheValeur.Inconnu;
                    }
                }
            }
            public bool ASupprimer {
                get {
                    return _issue == IssueDocumentAttacheValeur.ASupprimer;
                }
                set {
                    if(value) {
                        _issue = IssueDocumentAttacheValeur.ASupprimer;
                        OnPropertyChanged("ARenvoyerEnSaisie");
                        OnPropertyChanged("AConserverSansEcriture");
                        OnPropertyChanged("ASupprimer");
                    } else if (!ARenvoyerEnSaisie && !AConserverSansEcriture) {
                        _issue = IssueDocumentAttacheValeur.Inconnu;
                    }
                }
            }
            public DocumentGedBase DocumentGed {
                get {
                    return _documentGed;
                }
            }
            
            public DocumentAttache(DocumentGedBase pDocumentGed, IssueDocumentAttacheValeur pIssue) {
                _documentGed = pDocumentGed;
                switch (pIssue) {
                    case IssueDocumentAttacheValeur.Inconnu:
                        // L'issue n'a pas encore été définie.
                        AConserverSansEcriture = false;
                        ARenvoyerEnSaisie = false;
                        ASupprimer = false;
                        break;
                    case IssueDocumentAttacheValeur.ARenvoyerEnSaisie:
                        // Le document est réouvert et rattaché à l'opération résultante correspondante
                        // au statut associé au cabinet. Il pourra servir à une nouvelle saisie.
                        ARenvoyerEnSaisie = true;
                        break;
                    case IssueDocumentAttacheValeur.AConserverSansEcriture:
                        // Les attributs sont nettoyés et le document est rangé dans sa bonne famille.
                        AConserverSansEcriture = true;
                        break;
                    case IssueDocumentAttacheValeur.ASupprimer:
                        ASupprimer = true;
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
