/*
 * Shows, as a modal dialog, how many documents of one folder wait at each workflow stage: OCR,
 * internal and external indexation, and internal and external accounting. The upper grid gives one
 * row per document nature and the lower grid one row per period for the selected nature, each with
 * a row of totals beneath. A background worker fetches the per-nature list into
 * _listeAvancementWF. It is started on load, by the refresh button, after a detail dialog returns
 * and by the timer whenever idle, and its completion rebuilds the upper grid through
 * IniEtatAvancementDossier. That method calls dgvDocuments_SelectionChanged, which loads the
 * per-period list synchronously. Clicking a non-zero count in the lower grid opens DetailLot with
 * that period and status, then refreshes and re-selects the same nature, period and cell.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Workflow;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Workflow;
using static VALVIDEX.Global.Metier.Modeles.Workflow.WFDocumentSimple;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Ihm;

namespace VALVIDEX.Workflow.Ihm
{
    public partial class EtatAvancementDossier : VALVIDEXForm
    {
        #region Champs privés
        /// <summary>
        /// Folder reference passed to every service call and to DetailLot.
        /// </summary>
        private ReferenceTechnique _referenceTechnique;
        /// <summary>
        /// Last label text built for the selected nature, compared with lblNature before assigning
        /// it.
        /// </summary>
        private string _natureDetail;
        /// <summary>
        /// Status and period of the last clicked lower cell; DetailLot can change both through ref,
        /// and ReSelectionCelluleDetail uses them to find the cell to select again.
        /// </summary>
        private StatutSimplifieValeur _statut;
        private DateTime? _periode;
        /// <summary>
        /// Scratch fields used as loop variables by dgvDetail_CellClick and
        /// ReSelectionCelluleDetail; each is overwritten before it is read.
        /// </summary>
        private AvancementWFDocuments _avancement;
        private AvancementWFDocumentNature _avancementNature;
        /// <summary>
        /// Created lazily by ServiceMetierWorkflow; the first access may happen on the background
        /// worker's thread.
        /// </summary>
        private IMetierContratBase _metierProviderWorkflow;
        /// <summary>
        /// Filled by DoWork on the worker's thread and read on the UI thread in
        /// IniEtatAvancementDossier, after RunWorkerCompleted.
        /// </summary>
        private List<AvancementWFDocuments> _listeAvancementWF;
        private VALVIDEXBindingList<AvancementWFDocuments> _vueAvancement;
        private VALVIDEXBindingList<AvancementWFDocumentNature> _vueAvancementNature;
        /// <summary>
        /// Nature of the selected upper row, Inconnue when none is selected; passed by ref to
        /// DetailLot, which may replace it.
        /// </summary>
        private NatureDocumentGedValeur _natureCourante;
        private Dictionary<NatureDocumentGedValeur, string> _dictionnaireNatureGed;
        /// <summary>
        /// First visible lower-grid row, kept across refreshes so that rebinding does not scroll
        /// the user back to the top.
        /// </summary>
        private int _indexScrollDetail;
        #endregion

        #region Constructeur
        /// <summary>
        /// Private, so the form is built only through Afficher; no data is loaded here, since the
        /// Load event starts the worker.
        /// </summary>
        private EtatAvancementDossier(ReferenceTechnique ReferenceTechnique)
        {
            InitializeComponent();
            _referenceTechnique = ReferenceTechnique;
            _dictionnaireNatureGed = GedOutil.DictionnaireNatureDocumentGed;
            _indexScrollDetail = 0;
        } 
        #endregion

        #region Accesseur privé

        private IWorkflowMetierContrat ServiceMetierWorkflow
        {
            get
            {
                // The factory is called once; later reads reuse the stored contract, cast back to
                // the workflow interface.
                if (_metierProviderWorkflow == null)
                {
                    _metierProviderWorkflow = MetierFabrique.CreerContrat<IWorkflowMetierContrat>();
                }
                return (IWorkflowMetierContrat)_metierProviderWorkflow;
            }
        }
        #endregion

        #region Méthodes privées
        /// <summary>
        /// Afficher l'état d'avancement des documents du dossier
        /// </summary>
        /// <param name="pReferenceTechnique"></param>
        /// <returns></returns>
        public static bool Afficher(ReferenceTechnique pReferenceTechnique)
        {
            // Returns true once the dialog has been shown and disposed; any exception is logged,
            // shown to the user and leaves the result false.
            bool _bResultat = false;
            try
            {
                using (EtatAvancementDossier _classe = new EtatAvancementDossier(pReferenceTechnique))
                {
                    _classe.ShowDialog();
                }
                _bResultat = true;
            }
            catch (Exception exc)
            {
                Loggers.Default.Error(exc, "EtatAvancementDossier.Afficher({0})", pReferenceTechnique);
                AfficheException.Afficher(exc);
            }
            return (_bResultat);
        }
        /// <summary>
        /// Initialisation 
        /// </summary>
        private void IniEtatAvancementDossier()
        {
            // Runs on the UI thread after each successful fetch. It saves the upper selection and
            // the lower scroll, then rebinds the upper grid to a new list over _listeAvancementWF.
            // It sums the five counts into the upper totals and reloads the lower grid, then
            // restores the selection and the scroll.
            int _iNbEnAttenteOcrTotal = 0;
            int _iNbEnAttenteIndexationInterneTotal = 0;
            int _iNbEnAttenteIndexationExterneTotal = 0;
            int _iNbEnAttenteComptabilisationInterneTotal = 0;
            int _iNbEnAttenteComptabilisationExterneTotal = 0;
            int _iIndexCelluleSelectionneeDocuments = 0;

            try
            {
                // Rebinding loses the selection and scroll, so both are read first; with no
                // selected row the saved row stays 0 and _indexScrollDetail keeps its previous
                // value.
                if (dgvDocuments.SelectedRows.Count > 0)
                {
                    _iIndexCelluleSelectionneeDocuments = dgvDocuments.SelectedRows[0].Index;

                    if (dgvDetail.FirstDisplayedScrollingRowIndex != _indexScrollDetail)
                    {
                        // FirstDisplayedScrollingRowIndex is -1 when the lower grid shows no rows,
                        // and that case is stored as 0.
                        _indexScrollDetail = dgvDetail.FirstDisplayedScrollingRowIndex > -1 ? dgvDetail.FirstDisplayedScrollingRowIndex : 0;
                    }
                }

                dgvDocuments.AutoGenerateColumns = false;
                _vueAvancement = new VALVIDEXBindingList<AvancementWFDocuments>(_listeAvancementWF);
                dgvDocuments.DataSource = _vueAvancement;

                // Two natures with 3 and 4 documents awaiting OCR give 7 in tbxTotalAttenteOCR;
                // the other four totals add up the same way.
                foreach (AvancementWFDocuments _avancement in _listeAvancementWF)
                {
                    _iNbEnAttenteOcrTotal += _avancement.NbDocsEnAttenteOcr;
                    _iNbEnAttenteIndexationInterneTotal += _avancement.NbDocsEnAttenteIndexationInterne;
                    _iNbEnAttenteIndexationExterneTotal += _avancement.NbDocsEnAttenteIndexationExterne;
                    _iNbEnAttenteComptabilisationInterneTotal += _avancement.NbDocsEnAttenteComptabilisationInterne;
                    _iNbEnAttenteComptabilisationExterneTotal += _avancement.NbDocsEnAttenteComptabilisationExterne;
                }

                tbxTotalAttenteOCR.Text = _iNbEnAttenteOcrTotal.ToString();
                tbxTotalIndexationInterne.Text = _iNbEnAttenteIndexationInterneTotal.ToString();
                tbxTotalIndexationExterne.Text = _iNbEnAttenteIndexationExterneTotal.ToString();
                tbxTotalComptabilisationInterne.Text = _iNbEnAttenteComptabilisationInterneTotal.ToString();
                tbxTotalComptabilisationExterne.Text = _iNbEnAttenteComptabilisationExterneTotal.ToString();

                // True places the totals even when the upper grid is empty.
                PlacerTotaux(true);

                // Called directly so that the lower grid and its totals are reloaded from the new
                // data, whether or not the rebind raised SelectionChanged.
                dgvDocuments_SelectionChanged(null, null);

                if (dgvDocuments.RowCount > 0)
                {
                    // Re-selects the upper row saved before the rebind, by position rather than by
                    // nature.
                    dgvDocuments.SelectRow(_iIndexCelluleSelectionneeDocuments);

                    if (dgvDetail.RowCount != 0)
                    {
                        dgvDetail.Focus();

                        // Clamped to the new row count: a saved scroll of 12 with only 8 lower
                        // rows becomes 0.
                        dgvDetail.FirstDisplayedScrollingRowIndex = (_indexScrollDetail < dgvDetail.RowCount) ? _indexScrollDetail : 0;
                        dgvDetail.Focus();
                    }
                }
            }
            catch (Exception exc)
            {
                AfficheException.Afficher(exc);
            }
        }

        /// <summary>
        /// Aligns both rows of total boxes under the count columns. Each upper column first takes
        /// the width of the lower column at the same index, which works because both grids have six
        /// columns in the same order. The first box starts after the row headers and the first
        /// column: with headers of 40, a divider of 0 and a first column of 180, it sits at 220 and
        /// the label at 180. Each later box starts at the previous box's right edge plus the
        /// divider, so boxes follow the columns only while they are as wide as the columns.
        /// </summary>
        private void PlacerTotaux(bool pPlacerSiGrilleVide)
        {
            try
            {
                // With false, as passed by dgvDocuments_SelectionChanged, nothing moves while the
                // upper grid has no rows.
                if (pPlacerSiGrilleVide || dgvDocuments.RowCount > 0)
                {
                    foreach (DataGridViewColumn _columnDocuments in dgvDocuments.Columns)
                    {
                        _columnDocuments.Width = dgvDetail.Columns[_columnDocuments.Index].Width;
                    }

                    tbxTotalAttenteOCR.Left = dgvDocuments.RowHeadersWidth + dgvDocuments.Columns[0].DividerWidth + dgvDocuments.Columns[0].Width;
                    lblTotal.Left = tbxTotalAttenteOCR.Left - 40;

                    tbxTotalIndexationInterne.Left = tbxTotalAttenteOCR.Left + tbxTotalAttenteOCR.Width + dgvDocuments.Columns[1].DividerWidth;
                    tbxTotalIndexationExterne.Left = tbxTotalIndexationInterne.Left + tbxTotalIndexationInterne.Width + dgvDocuments.Columns[2].DividerWidth;
                    tbxTotalComptabilisationInterne.Left = tbxTotalIndexationExterne.Left + tbxTotalIndexationExterne.Width + dgvDocuments.Columns[3].DividerWidth;
                    tbxTotalComptabilisationExterne.Left = tbxTotalComptabilisationInterne.Left + tbxTotalComptabilisationInterne.Width + dgvDocuments.Columns[4].DividerWidth;

                    tbxTotalAttenteOCRNature.Left = tbxTotalAttenteOCR.Left;
                    lblTotalNature.Left = lblTotal.Left;

                    tbxTotalIndexationInterneNature.Left = tbxTotalIndexationInterne.Left;
                    tbxTotalIndexationExterneNature.Left = tbxTotalIndexationExterne.Left;
                    tbxTotalComptabilisationInterneNature.Left = tbxTotalComptabilisationInterne.Left;
                    tbxTotalComptabilisationExterneNature.Left = tbxTotalComptabilisationExterne.Left;
                }
            }
            catch (Exception exc)
            {
                // Layout errors are only logged, with no popup, since this also runs on every
                // resize.
                Loggers.Default.Error(exc, "EtatAvancementDossier.PlacerTotaux({0})",pPlacerSiGrilleVide);
            }
        }
        
        /// <summary>
        /// Selects the lower cell for _periode and _statut. It picks the first row whose period
        /// equals _periode, where two null periods count as equal, and the column of that status,
        /// or the period column for any other status. Rows bound to another type are skipped.
        /// </summary>
        private void ReSelectionCelluleDetail()
        {
            try
            {
                foreach (DataGridViewRow _ligneEtat in dgvDetail.Rows)
                {
                    _avancementNature = _ligneEtat.DataBoundItem as AvancementWFDocumentNature;
                    if (_avancementNature != null)
                    {
                        if (_avancementNature.Periode == _periode)
                        {
                            switch (_statut)
                            {
                                // Must stay the mirror of the column-to-status switch in
                                // dgvDetail_CellClick. EnAttenteOCR goes back to the awaiting-OCR
                                // column.
                                case StatutSimplifieValeur.EnAttenteOCR:
                                    _ligneEtat.Cells[_COL_ATTENTE_OCR].Selected = true;
                                    break;
                                case StatutSimplifieValeur.EnAttenteIndexationInterne:
                                    _ligneEtat.Cells[_COL_ATTENTE_INDEXATION_INTERNE].Selected = true;
                                    break;
                                case StatutSimplifieValeur.EnAttenteIndexationExterne:
                                    _ligneEtat.Cells[_COL_ATTENTE_INDEXATION_EXTERNE].Selected = true;
                                    break;
                                case StatutSimplifieValeur.EnAttenteComptabilisationInterne:
                                    _ligneEtat.Cells[_COL_ATTENTE_COMPTABILISATION_INTERNE].Selected = true;
                                    break;
                                case StatutSimplifieValeur.EnAttenteComptabilisationExterne:
                                    _ligneEtat.Cells[_COL_ATTENTE_COMPTABILISATION_EXTERNE].Selected = true;
                                    break;
                                default:
                                    _ligneEtat.Cells[_COL_PERIODE].Selected = true;
                                    break;
                            }
                            // Stops at the first row with that period.
                            break;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Loggers.Default.Error(exc, "EtatAvancementDossier.ReSelectionCelluleDetail()");
                AfficheException.Afficher(exc);
            }
        }
        #endregion

        #region Evénements

        #region EtatAvancementDossier
        private void EtatAvancementDossier_Load(object sender, EventArgs e)
        {
            // RunWorkerAsync throws while the worker is still running, hence the IsBusy test,
            // repeated wherever a fetch is started.
            if (!bckwEtatAvancement.IsBusy)
            {
                bckwEtatAvancement.RunWorkerAsync();
            }
        }

        private void dgvDocuments_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dgvDocuments.Columns[e.ColumnIndex] == ColNature)
            {
                // Replaces the enum value with its label; a nature missing from the dictionary
                // makes the indexer throw.
                e.Value = _dictionnaireNatureGed[(NatureDocumentGedValeur)e.Value];
            }
        }

        private void dgvDetail_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dgvDetail.Columns[e.ColumnIndex] == periodeDataGridViewTextBoxColumn)
            {
                if (e.Value != null)
                {
                    DateTime? _periodeFormat = e.Value as DateTime?;

                    if (_periodeFormat.HasValue)
                    {
                        // Shows month and year only; the '/' in a custom format is replaced by the
                        // current culture's date separator.
                        e.Value = _periodeFormat.Value.ToString("MM/yyyy");
                    }
                }
            }
        }

        private void EtatAvancementDossier_Resize(object sender, EventArgs e)
        {
            // The total boxes are positioned by code, so they must be moved again on every resize.
            PlacerTotaux(true);
        }

        #region Condition colonnes des grids Documents et Detail
        /// <summary>
        /// Column indices shared by both grids, following the column order in InitializeComponent.
        /// Index 0 is the nature column above and the period column below, which is why two names
        /// share 0. Indices 1 to 5 are the five count columns, in the same order in both grids.
        /// </summary>
        private const int _COL_NATURE = 0;
        private const int _COL_PERIODE = 0;
        private const int _COL_ATTENTE_OCR = 1;
        private const int _COL_ATTENTE_INDEXATION_INTERNE = 2;
        private const int _COL_ATTENTE_INDEXATION_EXTERNE = 3;
        private const int _COL_ATTENTE_COMPTABILISATION_INTERNE = 4;
        private const int _COL_ATTENTE_COMPTABILISATION_EXTERNE = 5;
        #endregion


        private void dgvDetail_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Column 0, the period, is ignored: only count cells open a detail.
                if (e.ColumnIndex > 0 && dgvDetail.SelectedCells.Count > 0)
                {
                    _avancementNature = dgvDetail.Rows[e.RowIndex].DataBoundItem as AvancementWFDocumentNature;
                    if (_avancementNature != null)
                    {
                        int _NbDocuments = 0;
                        switch (e.ColumnIndex)
                        {
                            case _COL_ATTENTE_OCR: _NbDocuments = _avancementNature.NbDocsEnAttenteOcr;
                                break;
                            case _COL_ATTENTE_INDEXATION_INTERNE: _NbDocuments = _avancementNature.NbDocsEnAttenteIndexationInterne;
                                break;
                            case _COL_ATTENTE_INDEXATION_EXTERNE: _NbDocuments = _avancementNature.NbDocsEnAttenteIndexationExterne;
                                break;
                            case _COL_ATTENTE_COMPTABILISATION_INTERNE: _NbDocuments = _avancementNature.NbDocsEnAttenteComptabilisationInterne;
                                break;
                            case _COL_ATTENTE_COMPTABILISATION_EXTERNE: _NbDocuments = _avancementNature.NbDocsEnAttenteComptabilisationExterne;
                                break;
                        }

                        // A zero count opens nothing, so period and status keep their previous
                        // values.
                        if (_NbDocuments > 0)
                        {
                            _periode = _avancementNature.Periode;
                            switch (e.ColumnIndex)
                            {
                                case _COL_ATTENTE_OCR: _statut = StatutSimplifieValeur.EnAttenteOCR;
                                    break;
                                case _COL_ATTENTE_INDEXATION_INTERNE: _statut = StatutSimplifieValeur.EnAttenteIndexationInterne;
                                    break;
                                case _COL_ATTENTE_INDEXATION_EXTERNE: _statut = StatutSimplifieValeur.EnAttenteIndexationExterne;
                                    break;
                                case _COL_ATTENTE_COMPTABILISATION_INTERNE: _statut = StatutSimplifieValeur.EnAttenteComptabilisationInterne;
                                    break;
                                case _COL_ATTENTE_COMPTABILISATION_EXTERNE: _statut = StatutSimplifieValeur.EnAttenteComptabilisationExterne;
                                    break;
                                default: // Case:Action sur la colonne période
                                    return;
                            }

                            // DetailLot may change the nature, period and status through ref; true
                            // leads to a reload and a re-selection of the returned cell.
                            if (DetailLot.Afficher(Environnement.UtilisateurCourant, _referenceTechnique, ref _natureCourante, ref _periode, ref _statut))
                            {
                                // Kept in a local because selecting an upper row runs
                                // dgvDocuments_SelectionChanged, which rewrites _natureCourante.
                                NatureDocumentGedValeur _natureInitiale = _natureCourante;

                                if (!bckwEtatAvancement.IsBusy)
                                {
                                    // The fetch is asynchronous, so the selection below applies to
                                    // the grids as they are now; the fetch's completion rebinds
                                    // them later.
                                    bckwEtatAvancement.RunWorkerAsync();
                                }

                                foreach (DataGridViewRow _ligne in dgvDocuments.Rows)
                                {
                                    _avancement = _ligne.DataBoundItem as AvancementWFDocuments;
                                    if (_avancement != null && _avancement.Nature == _natureInitiale)
                                    {
                                        _ligne.Selected = true;
                                        break;
                                    }
                                }
                                // Moves the current cell to the first column of the selected row
                                // so that it agrees with the selection.
                                dgvDocuments.CurrentCell = dgvDocuments[0, dgvDocuments.SelectedRows[0].Index];
                                ReSelectionCelluleDetail();
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Loggers.Default.Error(exc, "EtatAvancementDossier.dgvDetail_CellClick()");
                AfficheException.Afficher(exc);
            }
        }

        private void dgvDocuments_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Reset first, so it stays Inconnue when no documents row is selected and the method
                // returns.
                _natureCourante = NatureDocumentGedValeur.Inconnue;
                int _iNbEnAttenteOcrTotal = 0;
                int _iNbEnAttenteIndexationInterneTotal = 0;
                int _iNbEnAttenteIndexationExterneTotal = 0;
                int _iNbEnAttenteComptabilisationInterneTotal = 0;
                int _iNbEnAttenteComptabilisationExterneTotal = 0;
                int _indexRowSelectionneeDetail = 0;
                int _indexColumnsSelectionneeDetail = 0;

                // The current lower cell is read before the new DataSource replaces the rows.
                if (dgvDetail.RowCount != 0)
                {
                    _indexRowSelectionneeDetail = dgvDetail.CurrentCell.RowIndex;
                    _indexColumnsSelectionneeDetail = dgvDetail.CurrentCell.ColumnIndex;
                }

                if (dgvDocuments.SelectedRows.Count > 0)
                {
                    _natureCourante = (dgvDocuments.SelectedRows[0].DataBoundItem as AvancementWFDocuments).Nature;

                    // For a nature whose label is L, the label reads "L : par période".
                    _natureDetail = string.Format("{0} : par période", GedOutil.DictionnaireNatureDocumentGed[_natureCourante]);
                    if (String.Compare(_natureDetail, lblNature.Text) != 0)
                    {
                        lblNature.Text = _natureDetail;
                    }
                }
                else
                {
                    // With no selected upper row, the lower grid and its totals keep their
                    // previous content.
                    return;
                }

                List<AvancementWFDocumentNature> _listeAvancementNature;
                ServiceMetierWorkflow.RecupererEtatAvancementDocumentsNature(Environnement.InfoCabinet, _referenceTechnique, _natureCourante, out _listeAvancementNature);
                dgvDetail.AutoGenerateColumns = false;
                _vueAvancementNature = new VALVIDEXBindingList<AvancementWFDocumentNature>(_listeAvancementNature);
                dgvDetail.DataSource = _vueAvancementNature;

                PlacerTotaux(false);

                foreach (AvancementWFDocumentNature _avancementNatureLigne in _listeAvancementNature)
                {
                    _iNbEnAttenteOcrTotal += _avancementNatureLigne.NbDocsEnAttenteOcr;
                    _iNbEnAttenteIndexationInterneTotal += _avancementNatureLigne.NbDocsEnAttenteIndexationInterne;
                    _iNbEnAttenteIndexationExterneTotal += _avancementNatureLigne.NbDocsEnAttenteIndexationExterne;
                    _iNbEnAttenteComptabilisationInterneTotal += _avancementNatureLigne.NbDocsEnAttenteComptabilisationInterne;
                    _iNbEnAttenteComptabilisationExterneTotal += _avancementNatureLigne.NbDocsEnAttenteComptabilisationExterne;
                }

                tbxTotalAttenteOCRNature.Text = _iNbEnAttenteOcrTotal.ToString();
                tbxTotalIndexationInterneNature.Text = _iNbEnAttenteIndexationInterneTotal.ToString();
                tbxTotalIndexationExterneNature.Text = _iNbEnAttenteIndexationExterneTotal.ToString();
                tbxTotalComptabilisationInterneNature.Text = _iNbEnAttenteComptabilisationInterneTotal.ToString();
                tbxTotalComptabilisationExterneNature.Text = _iNbEnAttenteComptabilisationExterneTotal.ToString();

                // The new period list may be shorter: a saved row 6 with only 4 periods selects
                // nothing.
                if (dgvDetail.RowCount > _indexRowSelectionneeDetail
                    && _indexRowSelectionneeDetail >= 0
                    && _indexColumnsSelectionneeDetail >= 0
                    && dgvDetail.Rows[_indexRowSelectionneeDetail].Cells.Count > _indexColumnsSelectionneeDetail)
                {
                    dgvDetail.Rows[_indexRowSelectionneeDetail].Cells[_indexColumnsSelectionneeDetail].Selected = true;
                }

            }
            catch (Exception exc)
            {
                Loggers.Default.Error(exc, "EtatAvancementDossier.dgvDocuments_SelectionChanged()");
                AfficheException.Afficher(exc);
            }
        }


        private void btnRafraîchirEtatAvancement_Click(object sender, EventArgs e)
        {
            try
            {
                // Does nothing until the upper list has rows; the re-selection runs at once on the
                // current rows, before the fetch completes.
                if (_vueAvancement.Count > 0)
                {
                    if (!bckwEtatAvancement.IsBusy)
                    {
                        bckwEtatAvancement.RunWorkerAsync();
                    }
                    ReSelectionCelluleDetail();
                }
            }
            catch (Exception exc)
            {
                Loggers.Default.Error(exc, "EtatAvancementDossier.ReSelectionCelluleDetail()");
                AfficheException.Afficher(exc);
            }
        }
        #endregion

        #region Timer

        private void timerAvancement_Tick(object sender, EventArgs e)
        {
            // Polls at the timer's Interval, 3000 ms in InitializeComponent; a tick during a
            // running fetch is skipped, not queued.
            if (!bckwEtatAvancement.IsBusy)
            {
                bckwEtatAvancement.RunWorkerAsync();
            }
        }

        #endregion

        #region BackgroundWorker

        private void bckwEtatAvancement_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread and only fills _listeAvancementWF; controls are touched
            // only in RunWorkerCompleted, on the UI thread.
            ServiceMetierWorkflow.RecupererEtatAvancementDocuments(Environnement.InfoCabinet, _referenceTechnique, out _listeAvancementWF);
        }

        private void bckwEtatAvancement_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On failure the grids keep their last data, because IniEtatAvancementDossier is not
            // run.
            if (e.Error != null)
            {
                // The timer is held while the error is shown, so failing refreshes do not stack popups.
                timerAvancement.Stop();
                AfficheException.Afficher(e.Error);
                timerAvancement.Start();
                return;
            }
            IniEtatAvancementDossier();
        }
        #endregion

        #endregion
    }
}
