/*
 * Shows a modal dialog listing the GED documents that were attached to a deleted entry, where the
 * user gives each one an outcome: send back to data entry, keep without an entry, or delete.
 * Outcomes are set per row in the grid or for all rows at once through three checkboxes, and
 * `_checkedChangeEnCours` stops those two paths from re-triggering each other. Closing the form,
 * by Ok or otherwise, runs `ValiderIssue`, which refuses while any document is still `Inconnu`,
 * asks for confirmation if any is marked for deletion, then applies each outcome through the GED
 * or workflow service. Selecting a row shows that document in a viewer that stays open until
 * closing succeeds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Ged;
using VALVIDEX.Global.Metier.Contrats.Workflow;
using VALVIDEX.Global.Metier.Modeles.Demat;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Workflow;
using VALVIDEX.Numerisation.Visionneuse;

namespace VALVIDEX.Demat.Ihm
{
    public partial class IssueDocumentsAttaches : VALVIDEXForm
    {
        private ReferenceTechnique _referenceTechnique;
        /// <summary>
        /// Built from `_listeDocs` on Load, so validation over this list and the bulk update over
        /// `_listeDocs` act on the same `DocumentAttache` objects.
        /// </summary>
        private VALVIDEXBindingList<DocumentAttache> _blDocument;
        private List<DocumentAttache> _listeDocs;
        private WFDocument.StatutValeur _statut;
        private IMetierContratBase _serviceGed;
        private VisionneuseVALVIDEX _visionneuse;
        /// <summary>
        /// True while code is itself changing the checkboxes, so `cbToutEnSaisie_CheckedChanged`
        /// returns early instead of rewriting every document.
        /// </summary>
        private bool _checkedChangeEnCours;
        /// <summary>
        /// Documents whose outcome has already been applied; a later closing attempt skips them so
        /// no service call is repeated.
        /// </summary>
        private List<DocumentAttache> _docsTraites = new List<DocumentAttache>();
        
        /// <summary>
        /// Created on first use and kept in a field typed as `IMetierContratBase`, hence the cast
        /// back on each read.
        /// </summary>
        private IGedMetierContrat ServiceGed {
            get {
                if (_serviceGed == null) {
                    _serviceGed = MetierFabrique.CreerContrat<IGedMetierContrat>();
                }
                return (IGedMetierContrat) _serviceGed;
            }
        }
        
        /// <summary>
        /// Builds the dialog, shows it modally and disposes it; any exception is logged and
        /// displayed here rather than thrown to the caller.
        /// </summary>
        public static void Afficher(ReferenceTechnique pReferenceTechnique, List<DocumentGedBase> pListeDocuments, WFDocument.StatutValeur pStatut) {
            try
            {
                using (IssueDocumentsAttaches issueDocumentsAttaches = new IssueDocumentsAttaches(pReferenceTechnique, pListeDocuments, pStatut)) {
                    issueDocumentsAttaches.ShowDialog();
                }
            } catch (Exception ex) {
                Loggers.Default.Error(ex, "IssueDocumentsAttaches.Afficher({0}, List<DocumentGedBase>, {1})", pReferenceTechnique, pListeDocuments);
                AfficheException.Afficher(ex);
            }
        }
        
        /// <summary>
        /// Every document starts as Inconnu, so the user has to choose an outcome for each one
        /// before the dialog can close.
        /// </summary>
        private IssueDocumentsAttaches(ReferenceTechnique pReferenceTechnique, List<DocumentGedBase> pListeDocuments, WFDocument.StatutValeur pStatut) {
            InitializeComponent();
            _referenceTechnique = pReferenceTechnique;
            _listeDocs = new List<DocumentAttache>();
            _statut = pStatut;
            _visionneuse = new VisionneuseVALVIDEX();
            // The viewer is tied to this form's window handle before any row can be selected,
            // because `dgvDocs_SelectionChanged` opens documents in it.
            _visionneuse.OuvrirVisionneuse(this.Handle, -1);
            _checkedChangeEnCours = false;
            foreach (DocumentGedBase documentGed in pListeDocuments) {
                _listeDocs.Add(new DocumentAttache(documentGed, IssueDocumentAttacheValeur.Inconnu));
            }
        }
        
        private void IssueDocumentsAttaches_Load(object sender, EventArgs e)
        {
            _blDocument = new VALVIDEXBindingList<DocumentAttache>(_listeDocs);
            // Replaces the designer's `BindingSource` with the list of documents wrapped at load
            // time.
            this.dgvDocs.DataSource = _blDocument;
        }
        
        private void bntOk_Click(object sender, EventArgs e)
        {
            // Only requests closing; `IssueDocumentsAttaches_FormClosing` decides whether the form
            // actually closes.
            this.Close();
        }
        
        private void dgvDocs_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // With `MultiSelect` off and full-row selection, at most one row is selected; none
                // is possible while the grid is being rebound.
                if (this.dgvDocs.SelectedRows.Count > 0)
                {
                    string identifiant = (this.dgvDocs.SelectedRows[0].DataBoundItem as DocumentAttache).Identifiant;
                    _visionneuse.OuvrirDocument(_referenceTechnique, identifiant, false, false);
                }
            }
            catch (Exception ex)
            {
                AfficheException.Afficher(ex);
            }
        }
        
        private void IssueDocumentsAttaches_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Applies to every way of closing, so the dialog cannot be dismissed until all
            // outcomes are valid and applied; the viewer is closed only then.
            if (this.ValiderIssue()) {
                _visionneuse.FermerVisionneuse();
            } else {
                e.Cancel = true;
            }
        }
        
        private void dgvDocs_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (this.dgvDocs.IsCurrentCellDirty)
            {
                // A checkbox cell keeps its value in edit mode until the cell is left; committing
                // now runs the `DocumentAttache` setter at once, so the other two flags of the row
                // update immediately.
                this.dgvDocs.CommitEdit(DataGridViewDataErrorContexts.Commit);
                _checkedChangeEnCours = true;
                // Indices follow the designer column order (0 is Identifiant); moving a column in
                // the designer means updating these cases.
                switch (this.dgvDocs.CurrentCell.ColumnIndex)
                {
                    case 1: //A renvoyer en saisie
                        // Unticking a cell means not all rows share that outcome, so its bulk box
                        // is cleared; ticking it clears the two other bulk boxes, whose outcomes
                        // that row no longer has.
                        if (!System.Convert.ToBoolean(this.dgvDocs.CurrentCell.Value))
                        {
                            this.cbToutEnSaisie.Checked = false;
                        }
                        else
                        {
                            this.cbToutSupprimer.Checked = false;
                            this.cbToutGarder.Checked = false;
                        }
                        break;
                    case 2: //A conserver sans écriture
                        if (!System.Convert.ToBoolean(this.dgvDocs.CurrentCell.Value))
                        {
                            this.cbToutGarder.Checked = false;
                        }
                        else
                        {
                            this.cbToutEnSaisie.Checked = false;
                            this.cbToutSupprimer.Checked = false;
                        }
                        break;
                    case 3: //A supprimer
                        if (!System.Convert.ToBoolean(this.dgvDocs.CurrentCell.Value))
                        {
                            this.cbToutSupprimer.Checked = false;
                        }
                        else
                        {
                            this.cbToutEnSaisie.Checked = false;
                            this.cbToutGarder.Checked = false;
                        }
                        break;
                    default:
                        break;
                }
                _checkedChangeEnCours = false;
            }
        }
        
        /// <summary>
        /// Works in two passes: the first changes nothing and fails on any `Inconnu` document; the
        /// second applies the outcomes. Returns false on a missing outcome, a declined confirmation
        /// or an exception, which cancels closing.
        /// </summary>
        private bool ValiderIssue() {
            bool toutvalide = false;
            bool afficherMessageConfirmationSuppression = false;
            try
            {
                DocumentGedBase documentGed;
                IWorkflowMetierContrat servWorkflow = MetierFabrique.CreerContrat<IWorkflowMetierContrat>();
                foreach (DocumentAttache doc in _blDocument)
                {
                    if(doc.ASupprimer)
                    {
                        afficherMessageConfirmationSuppression = true;
                    }
                    if(!doc.AConserverSansEcriture && !doc.ARenvoyerEnSaisie && !doc.ASupprimer)
                    {
                        MessageOutil.VALVIDEXInformation("Veuillez renseigner l'issue de tous les documents");
                        return false;
                    }
                }
                // The question appears only when at least one document is marked for deletion;
                // answering no leaves every document untouched so the user can change their
                // choices.
                if(!afficherMessageConfirmationSuppression || MessageOutil.VALVIDEXQuestion(
                    "Attention:\n"
                    + "Cette suppression est irréversible.\n"
                    + "Suite à cette opération, le document deviendra définitivement indisponible "
                    + "pour les éventuelles écritures auxquelles il est rattaché.\n\n"
                    + "Confirmez-vous cette suppression ?", "Suppression de documents acquis")) {
                    foreach (DocumentAttache doc in _blDocument)
                    {
                        if (_docsTraites.Contains(doc))
                        {
                            continue;
                        }
                        documentGed = doc.DocumentGed;
                        // The three flags are mutually exclusive, so a document kept here never
                        // reaches the delete or workflow branches below.
                        if(doc.AConserverSansEcriture)
                        {
                            // Indexes are reset on the local copy, which `Modifier2` receives by
                            // reference.
                            DocumentGedBase.ReinitialiserIndex(ref documentGed);
                            this.ServiceGed.Modifier2(Environnement.InfoCabinet, Environnement.UtilisateurCourant, ref documentGed);
                        }
                        if(doc.ASupprimer)
                        {
                            this.ServiceGed.Supprimer(Environnement.InfoCabinet, Environnement.UtilisateurCourant, documentGed);
                        }
                        else if (doc.ARenvoyerEnSaisie)
                        {
                            // The document goes back into the workflow with the status passed to
                            // `Afficher`.
                            servWorkflow.AjouterDocument(Environnement.InfoCabinet, Environnement.UtilisateurCourant, documentGed, _statut, true) ;
                        }
                        // Recorded only after its service call returns; if a call throws, the
                        // error is shown, closing is cancelled, and the next attempt resumes from
                        // this document.
                        _docsTraites.Add(doc);
                    }
                    toutvalide = true;
                }
            }
            catch (Exception ex)
            {
                AfficheException.Afficher(ex);
            }
            return toutvalide;
        }

        /// <summary>
        /// Shared by the three bulk checkboxes; each box's `Tag` ("0", "1", "2") selects its
        /// outcome. For example, ticking `cbToutGarder` ("1") unticks the other two boxes (their
        /// handlers return early because the flag is set), then marks every document
        /// `AConserverSansEcriture`.
        /// </summary>
        private void cbToutEnSaisie_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if(_checkedChangeEnCours)
                {
                    return;
                }
                _checkedChangeEnCours = true;
                VALVIDEXCheckBox cb = sender as VALVIDEXCheckBox;
                bool cbchecked = cb.Checked;
                IssueDocumentAttacheValeur issue = IssueDocumentAttacheValeur.Inconnu;
                string cbTag = (string)cb.Tag;
                
                switch (cbTag) {
                    case "0":
                        issue = IssueDocumentAttacheValeur.ARenvoyerEnSaisie;
                        this.cbToutGarder.Checked = false;
                        this.cbToutSupprimer.Checked = false;
                        break;
                    case "1":
                        issue = IssueDocumentAttacheValeur.AConserverSansEcriture;
                        this.cbToutEnSaisie.Checked = false;
                        this.cbToutSupprimer.Checked = false;
                        break;
                    case "2":
                        issue = IssueDocumentAttacheValeur.ASupprimer;
                        this.cbToutEnSaisie.Checked = false;
                        this.cbToutGarder.Checked = false;
                        break;
                }
                // If the box is checked, every document gets that outcome. If it is unchecked, all
                // three flags go false and every document ends as Inconnu.
                foreach(DocumentAttache doc in _listeDocs)
                {
                    doc.AConserverSansEcriture = (issue == IssueDocumentAttacheValeur.AConserverSansEcriture && cbchecked);
                    doc.ARenvoyerEnSaisie = (issue == IssueDocumentAttacheValeur.ARenvoyerEnSaisie && cbchecked);
                    doc.ASupprimer = (issue == IssueDocumentAttacheValeur.ASupprimer && cbchecked);
                }
                // Needed because the setters raise `PropertyChanged` only when a flag becomes
                // true; a document falling back to `Inconnu` notifies nothing.
                this.dgvDocs.Refresh();
                _checkedChangeEnCours = false;
            }
            catch (Exception ex)
            {
                AfficheException.Afficher(ex);
            }
        }
    }
}
