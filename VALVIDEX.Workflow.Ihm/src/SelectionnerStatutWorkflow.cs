/*
 * Shows a modal dialog that lets the user pick one of five simplified workflow entry statuses plus
 * an OCR-return option, then turns that pair into a full workflow status. Afficher is the only
 * entry point. It builds the form, whose constructor fills the label and binds the combo, then
 * shows the form. On OK it converts the selection with WorkflowOutils. Any exception is logged and
 * displayed, and the method returns false.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win.Outils;

using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Workflow;

namespace VALVIDEX.Workflow.Ihm
{
    /// <summary>
    /// Fenêtre permettant de choisir le statut workflow à donner aux documents traités sélectionnés.
    /// </summary>
    public class SelectionnerStatutWorkflow : VALVIDEXForm
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe SelectionnerStatutWorkflow.
        /// </summary>
        /// <param name="pDocuments">Documents dont on modifie le statut.</param>
        private SelectionnerStatutWorkflow(List<DocumentGedBase> pDocuments)
        {
            InitializeComponent();

            // The designer text holds a {0} placeholder, so this must run after
            // InitializeComponent; with 3 documents the label reads "Nouveau statut des 3
            // document(s) sélectionné(s) :".
            lblStatut.Text = String.Format(lblStatut.Text, pDocuments.Count);

            // Statuts simplifiés d'entrée dans le workflow, avec leur libellé.
            cbxStatut.DisplayMember = "Value";
            cbxStatut.ValueMember = "Key";
            // The Key of each entry becomes SelectedValue, which is the simplified status read
            // back in Afficher. The Value is the label shown in the list.
            cbxStatut.DataSource = new BindingSource(EnumOutil.DictionnaireChaines(
                WFDocumentSimple.StatutSimplifieValeur.EnAttenteOCR,
                WFDocumentSimple.StatutSimplifieValeur.EnAttenteIndexationInterne,
                WFDocumentSimple.StatutSimplifieValeur.EnAttenteIndexationExterne,
                WFDocumentSimple.StatutSimplifieValeur.EnAttenteComptabilisationInterne,
                WFDocumentSimple.StatutSimplifieValeur.EnAttenteComptabilisationExterne), null);
        }

        /// <summary>
        /// Affiche la fenêtre de choix du statut workflow.
        /// </summary>
        /// <param name="pDocuments">Documents dont on modifie le statut.</param>
        /// <param name="pNouveauStatut">Statut choisi.</param>
        /// <returns>Vrai si l'utilisateur a validé son choix.</returns>
        public static bool Afficher(List<DocumentGedBase> pDocuments, out WFDocument.StatutValeur pNouveauStatut)
        {
            bool resultat = false;
            // Set before the try so the out parameter is assigned even if building or showing the
            // form throws.
            pNouveauStatut = WFDocument.StatutValeur.Inconnu;

            try
            {
                using (SelectionnerStatutWorkflow fenetre = new SelectionnerStatutWorkflow(pDocuments))
                {
                    // Only btnValider carries DialogResult.OK, so cancelling or closing the window
                    // leaves false and Inconnu.
                    if (fenetre.ShowDialog() == DialogResult.OK)
                    {
                        // The checkbox state is passed alongside the simplified status, so the
                        // same combo choice can map to different full statuses.
                        pNouveauStatut = WorkflowOutils.TransformeStatuSimpleEnStatut((WFDocumentSimple.StatutSimplifieValeur)fenetre.cbxStatut.SelectedValue,
                                                                                      fenetre.chkRetourOcr.Checked);
                        resultat = true;
                    }
                }
            }
            catch (Exception exception)
            {
                Loggers.Default.Error(exception, "SelectionnerStatutWorkflow.Afficher()");
                AfficheException.Afficher(exception);
            }

            return resultat;
        }

        #region Code généré automatiquement

        private VALVIDEXLabel lblStatut;
        private VALVIDEXComboBox cbxStatut;
        private VALVIDEXCheckBox chkRetourOcr;
        private VALVIDEXButton btnValider;
        private VALVIDEXButton btnAnnuler;

        private void InitializeComponent()
        {
            this.lblStatut = new VALVIDEXLabel();
            this.cbxStatut = new VALVIDEXComboBox();
            this.chkRetourOcr = new VALVIDEXCheckBox();
            this.btnValider = new VALVIDEXButton();
            this.btnAnnuler = new VALVIDEXButton();
            this.SuspendLayout();
            // 
            // lblStatut
            // 
            this.lblStatut.AutoSize = true;
            this.lblStatut.Location = new System.Drawing.Point(12, 12);
            this.lblStatut.Name = "lblStatut";
            this.lblStatut.Text = "Nouveau statut des {0} document(s) sélectionné(s) :";
            // 
            // cbxStatut
            // 
            this.cbxStatut.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxStatut.Location = new System.Drawing.Point(12, 32);
            this.cbxStatut.Name = "cbxStatut";
            this.cbxStatut.Size = new System.Drawing.Size(313, 21);
            this.cbxStatut.TabIndex = 0;
            // 
            // chkRetourOcr
            // 
            this.chkRetourOcr.AutoSize = true;
            this.chkRetourOcr.Location = new System.Drawing.Point(12, 62);
            this.chkRetourOcr.Name = "chkRetourOcr";
            this.chkRetourOcr.TabIndex = 1;
            this.chkRetourOcr.Text = "Avec retour OCR";
            // 
            // btnValider
            // 
            this.btnValider.Action = ImagesActions.TypeActionValeur.OK;
            this.btnValider.DialogResult = DialogResult.OK;
            this.btnValider.Location = new System.Drawing.Point(169, 92);
            this.btnValider.Name = "btnValider";
            this.btnValider.Size = new System.Drawing.Size(75, 23);
            this.btnValider.TabIndex = 2;
            this.btnValider.Text = "&Valider";
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.Action = ImagesActions.TypeActionValeur.Annuler;
            this.btnAnnuler.DialogResult = DialogResult.Cancel;
            this.btnAnnuler.Location = new System.Drawing.Point(250, 92);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.btnAnnuler.TabIndex = 3;
            this.btnAnnuler.Text = "&Annuler";
            // 
            // SelectionnerStatutWorkflow
            // 
            this.AcceptButton = this.btnValider;
            this.CancelButton = this.btnAnnuler;
            this.ClientSize = new System.Drawing.Size(337, 127);
            this.Controls.Add(this.lblStatut);
            this.Controls.Add(this.cbxStatut);
            this.Controls.Add(this.chkRetourOcr);
            this.Controls.Add(this.btnValider);
            this.Controls.Add(this.btnAnnuler);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectionnerStatutWorkflow";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Modifier le statut des documents";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
