/*
 * Shows a modal dialog that lists the OCR anchors stored for one document index, lets the user
 * add, delete and edit them in a grid, and saves the list only if it changed. Afficher builds the
 * form. Its constructor loads the anchors through a service created on first use and keeps three
 * lists: a working list bound to the grid, a snapshot of the loaded anchor objects and a snapshot
 * of their texts. The add and delete buttons change the working list and rebind the grid to it.
 * Valider compares the working list with both snapshots before asking whether to save.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.OCR;
using VALVIDEX.Global.Metier.Modeles.OCR;

namespace VALVIDEX.Demat.Ihm
{
    public partial class DetailAncres : Form
    {
        #region Variable Global
        
        private OcrIndexDocumentValeur _indexCourant;
        private IB2BMetierContrat _serviceOCR = null;
        /// <summary>
        /// Filled by the service call; it only seeds the other three lists.
        /// </summary>
        private List<OcrIExpression_Ancre> _listeAncre;
        private List<OcrIExpression_Ancre> _listeDesAncres; //liste des ancre affiché dans le dataGird;
        /// <summary>
        /// Holds the same anchor objects as the working list, so a text edited in the grid shows up
        /// here too; it detects removals and additions, not edits.
        /// </summary>
        private List<OcrIExpression_Ancre> _listDesAncreInitiale;//liste des ancre de l'initialisation
        /// <summary>
        /// Aligned by position with _listDesAncreInitiale, since both are built from _listeAncre in
        /// the same order; this is what lets Valider detect edited texts.
        /// </summary>
        private List<string> _listDesTextesAncreInitiale;//texte de chaque ancre à l'initialisation
        
        #endregion

        #region private Constructeur

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pIndex"></param>
        private DetailAncres(OcrIndexDocumentValeur pIndex)
        {
            InitializeComponent();
            
            InitialiseDetailAncres(pIndex);
        }

        #endregion

        #region private Proprietes

        /// <summary>
        /// Created on first read and reused for both the load and the save.
        /// </summary>
        private IB2BMetierContrat ServiceOCR
        {
            get
            {
                if (_serviceOCR == null)
                {
                    _serviceOCR = MetierFabrique.CreerContrat<IB2BMetierContrat>();
                }

                return _serviceOCR;
            }
        }
        #endregion
        
        #region Methodes

        /// <param name="pIndex"></param>
        public static void Afficher(OcrIndexDocumentValeur pIndex)
        {
            try
            {
                // The using block disposes the form once the modal dialog returns; errors raised
                // while loading in the constructor are also caught below.
                using (DetailAncres detailAncres = new DetailAncres(pIndex))
                {
                    detailAncres.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "DetailAncres.Afficher({0})", pIndex);
                VALVIDEX.Framework.Win.Outils.AfficheException.Afficher(ex);
            }
        }

        /// <param name="pIndex"></param>
        private void InitialiseDetailAncres(OcrIndexDocumentValeur pIndex)
        {
            this.dgvAncreDocument.AutoGenerateColumns = false;

            #region index
            _indexCourant = pIndex;
            tbxIndex.Text = EnumOutil.Chaine(pIndex);
            #endregion

            #region ancre

            ServiceOCR.RecupererDictionnaire(Environnement.InfoCabinet, _indexCourant, out _listeAncre);
            // Copying the list copies only references, so each list can gain or lose items on its
            // own while sharing the anchor objects.
            _listDesAncreInitiale = new List<OcrIExpression_Ancre>(_listeAncre);
            _listDesTextesAncreInitiale = _listeAncre.ConvertAll(a => a.Ancre);
            _listeDesAncres = new List<OcrIExpression_Ancre>(_listeAncre);

            VALVIDEXBindingList<OcrIExpression_Ancre> ancre = new VALVIDEXBindingList<OcrIExpression_Ancre>(_listeDesAncres);
            dgvAncreDocument.DataSource = ancre;

            // The grid is sorted only if it has a column.
            if (dgvAncreDocument.ColumnCount > 0)
            {
                dgvAncreDocument.Sort(dgvAncreDocument.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
            }
            #endregion
        }
        #endregion

        #region private Methode Evenement

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSupprimerAncre_Click(object sender, EventArgs e)
        {
            if (dgvAncreDocument.RowCount != 0)
            {

                // Assumes the grid has one row per item of the working list, so Count - 1 is the
                // last row.
                if (dgvAncreDocument.Rows[_listeDesAncres.Count - 1].Selected)
                {
                    dgvAncreDocument.Rows[_listeDesAncres.Count - 1].Selected = false;
                    dgvAncreDocument.Rows[_listeDesAncres.Count - 1].Selected = true;
                }

                foreach (DataGridViewRow object_select in dgvAncreDocument.SelectedRows)
                {
                    OcrIExpression_Ancre supprimee = object_select.DataBoundItem as OcrIExpression_Ancre;

                    if (_listeDesAncres.Contains(supprimee))

                        _listeDesAncres.Remove(supprimee);
                }
                // The grid is rebound to the plain list, because a List does not notify the grid
                // of removals; clearing DataSource first makes it rebuild its rows.
                dgvAncreDocument.DataSource = null;
                dgvAncreDocument.DataSource = _listeDesAncres;
            }


        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAjouterAncre_Click(object sender, EventArgs e)
        {
            int indiceRow = 0;

            if (dgvAncreDocument.RowCount != 0)
            {
                indiceRow = dgvAncreDocument.SelectedRows[0].Index;
            }

            // New anchors start with empty text, and Valider ignores empty anchors, so an added
            // row left blank never triggers a save.
            _listeDesAncres.Add(new OcrIExpression_Ancre(string.Empty, false));
            dgvAncreDocument.DataSource = null;
            dgvAncreDocument.DataSource = _listeDesAncres;

            // After rebinding, rows follow the list's order, so the new anchor is on the last row.
            dgvAncreDocument.SelectRow(_listeDesAncres.Count - 1);

           // Puts the new row's cell into edit mode so the user can type the anchor text at once.
           dgvAncreDocument.BeginEdit(false);
          
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnValider_Click(object sender, EventArgs e)
        {
            bool sauvegarde = false;

            // A change counts only if a non-empty initial anchor is gone from the grid list, or
            // the second loop finds a non-empty anchor not in the snapshot, or the text of a kept
            // initial anchor differs from its text at load. New empty anchors never trigger a save.
            foreach (OcrIExpression_Ancre ocrIExpression_Ancre in _listDesAncreInitiale)
            {
                if (!_listeDesAncres.Contains(ocrIExpression_Ancre)&&!string.IsNullOrEmpty(ocrIExpression_Ancre.Ancre))
                {
                    sauvegarde = true;
                    break;
                }
            }
            if (!sauvegarde)
            {
                foreach (OcrIExpression_Ancre ocrIExpression_Ancre in _listeDesAncres)
                {
                    if (!string.IsNullOrEmpty(ocrIExpression_Ancre.Ancre) && !_listDesAncreInitiale.Contains(ocrIExpression_Ancre))
                    {
                        sauvegarde = true;
                        break;
                    }
                }
            }
            if (!sauvegarde)
            {
                for (int i = 0; i < _listDesAncreInitiale.Count; i++)
                {
                    // Example: a loaded anchor "total" edited in the grid to "montant" now reads
                    // "montant" here, because the object is shared, while the stored text is
                    // "total", so the save is offered. Null and empty text count as equal.
                    if (_listeDesAncres.Contains(_listDesAncreInitiale[i]) && (_listDesAncreInitiale[i].Ancre ?? string.Empty) != (_listDesTextesAncreInitiale[i] ?? string.Empty))
                    {
                        sauvegarde = true;
                        break;
                    }
                }
            }
            if (sauvegarde)
            {
                if (MessageOutil.VALVIDEXQuestion("Des modifications ont été apportées à la liste des ancres, voulez-vous les sauvegarder ?", "Validation de la liste des ancres"))
                    ServiceOCR.ApprendreDictionnaire(Environnement.InfoCabinet, _indexCourant, _listeDesAncres);
            }
            // The window closes whether or not the user agrees to save.
            Close();
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            // Closes without calling ApprendreDictionnaire; texts edited in the grid stay only on
            // the in-memory objects.
            Close();
        }

        /// <param name="pChaineAncre"></param>
        /// <returns></returns>
        private string FormatChaineAncre(string pChaineAncre)
        {
            string chaine = pChaineAncre;
            // The caller's text is kept in chaine so the message can show it next to its
            // normalized form.
            pChaineAncre = pChaineAncre.SupprimePonctuationFinMot().ToLower().SupprimerAccents();
            foreach (OcrIExpression_Ancre ocrIExpression_Ancre in _listDesAncreInitiale)
            {
                // Only the loaded anchors are checked, and a message appears for each match; the
                // normalized string is returned whether or not a match is found.
                if (ocrIExpression_Ancre.Ancre == pChaineAncre)
                {
                    MessageOutil.VALVIDEXInformation("'{0}' ne sera pas enregistré\ncar il existe déja le mot : '{1}' ",
                       "Cette ancre existe dejà ",
                       chaine, pChaineAncre);
                }
            }

            return pChaineAncre;
        }
        #endregion
    }
}
