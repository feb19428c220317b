using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Workflow;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Droits;
using VALVIDEX.Global.Metier.Contrats.Workflow;
using VALVIDEX.Global.Metier.Contrats.Alnorio;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Framework.Supervision.Diagnostics;

namespace VALVIDEX.Workflow.Ihm
{
    public partial class ListeAttenteOcr : VALVIDEXForm
    {
        #region Variables privées

        /// <summary>
        /// This flag controls whether the next error is shown to the user. It is cleared after the
        /// first popup and set again by the constructor and by the Refresh button.
        /// </summary>
        private bool _afficherException;
        private ReferenceTechnique _referenceTechnique;

        private IMetierContratBase _metierProviderWorkflow = null;
        private IMetierContratBase _metierProviderDroits = null;
        private IMetierContratBase _metierProviderAlnorio = null;
        private List<LotEnAttenteOcr> _liste;
        private LotEnAttenteOcr _lotAttenteOCR;
        private BindingList<LotEnAttenteOcr> _bindingListeLotEnAttenteOcr;
        private Dictionary<int, string> _utilisateurs;

        // Identification du dossier.
        private Dictionary<string, string> _dictionnaireIdDossier;
        /// <summary>
        /// This field receives the out result of each dossier lookup. Only its Denomination is
        /// kept.
        /// </summary>
        private Dossier _dossier;

        // Nature des documents GED.
        private Dictionary<NatureDocumentGedValeur, string> _dictionnaireNatureGed;

        // Index de ligne.
        private int _index;

        // Type de valeurs
        enum ColonneValeur
        {
            Nature,
            Origine,
            Dossier
        }

        #endregion

        #region Propriétés privée

        private IWorkflowMetierContrat ServiceMetierWorkflow
        {
            get
            {
                // The contract is created on first use and kept for the life of the form. It is
                // stored as the base type and cast back on every read.
                if (_metierProviderWorkflow == null)
                {
                    // Creation d'une instance Metier via le service de fabrication de metier
                    _metierProviderWorkflow = VALVIDEX.Global.Metier.Contrats.MetierFabrique.CreerContrat<IWorkflowMetierContrat>();
                }
                return _metierProviderWorkflow as IWorkflowMetierContrat;
            }
        }

        private IDroitsMetierContrat ServiceMetierDroits
        {
            get
            {
                if (_metierProviderDroits == null)
                {
                    // Creation d'une instance Metier via le service de fabrication de metier
                    _metierProviderDroits = VALVIDEX.Global.Metier.Contrats.MetierFabrique.CreerContrat<IDroitsMetierContrat>();
                }
                return _metierProviderDroits as IDroitsMetierContrat;
            }
        }

        private IAlnorioMetierContrat ServiceMetierAlnorio
        {
            get
            {
                if (_metierProviderAlnorio == null)
                {
                    // Creation d'une instance Metier via le service de fabrication de metier
                    _metierProviderAlnorio = VALVIDEX.Global.Metier.Contrats.MetierFabrique.CreerContrat<IAlnorioMetierContrat>();
                }
                return _metierProviderAlnorio as IAlnorioMetierContrat;
            }
        }

        #endregion

        #region Constructeur - Destructeur

        /// <summary>
        /// Construit une instance de la classe ListeAttenteOcr.
        /// </summary>
        private ListeAttenteOcr(ReferenceTechnique pReferenceTechnique)
        {
            InitializeComponent();

            // S'il y a un nom dans la référence technique, on cache la colonne dossier.
            colDossier.Visible = string.IsNullOrEmpty(pReferenceTechnique.Nom) == true;
            _referenceTechnique = pReferenceTechnique;

            _lotAttenteOCR = new LotEnAttenteOcr();

            // Only the designer columns are shown, each bound through its DataPropertyName.
            dgvListeAttenteOcr.AutoGenerateColumns = false;
            _utilisateurs = new Dictionary<int, string>();

            // Association des valeurs de colonnes.
            colNature.Tag = ColonneValeur.Nature;
            colOrigine.Tag = ColonneValeur.Origine;
            colDossier.Tag = ColonneValeur.Dossier;

            // Pour la colonne du dossier.
            _dictionnaireIdDossier = new Dictionary<string, string>();
            // Pour la colonne de la nature.
            _dictionnaireNatureGed = GedOutil.DictionnaireNatureDocumentGed;

            _afficherException = true;
        }

        #endregion

        #region Méthodes publiques statiques

        /// <summary>
        /// Affiche la liste d'attente OCR.
        /// </summary>
        public static void Afficher()
        {
            try
            {
                // The cast selects the string overload of the ReferenceTechnique constructor,
                // giving an empty name and an unfiltered list.
                using (ListeAttenteOcr fenetre = new ListeAttenteOcr(new ReferenceTechnique((string)null)))
                {
                    fenetre.ShowDialog();
                }
            }
            catch (Exception exception)
            {
                Loggers.Default.Error(exception, "ListeAttenteOcr.Afficher()");
                AfficheException.Afficher(exception);
            }
        }

        /// <summary>
        /// Affiche la liste d'attente OCR selon la référence technique.
        /// </summary>
        /// <param name="pReferenceTechnique">Référence technique.</param>
        public static void Afficher(ReferenceTechnique pReferenceTechnique)
        {
            try
            {
                using (ListeAttenteOcr fenetre = new ListeAttenteOcr(pReferenceTechnique))
                {
                    fenetre.ShowDialog();
                }
            }
            catch (Exception exception)
            {
                Loggers.Default.Error(exception, "ListeAttenteOcr.Afficher({0})", pReferenceTechnique);
                AfficheException.Afficher(exception);
            }
        }

        #endregion

        #region Evenements

        private void ListeAttenteOcr_Load(object sender, EventArgs e)
        {
            InitialiseListeAttenteOCR();
        }

        /// <summary>
        /// Evenement appelé quand on clique sur le bouton détail.
        /// </summary>
        /// <param name="sender">Objet qui a déclenché l'évènement.</param>
        /// <param name="e">Evénement de clique.</param>
        private void btnDetailListeDocDemat_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection listeLignesSelectionees = dgvListeAttenteOcr.SelectedRows;

            // MultiSelect is off, so the count is 0 or 1. With nothing selected, nothing opens.
            if (listeLignesSelectionees.Count != 1)
            {
                return;
            }

            LotEnAttenteOcr lot = listeLignesSelectionees[0].DataBoundItem as LotEnAttenteOcr;

            // Row 0, drawn grey, is the head of the queue. Its detail opens with modification
            // turned off, and every other row opens with it turned on.
            bool modif = (dgvListeAttenteOcr.Rows[0].Selected != true);

            if (DetailLot.Afficher(lot, Environnement.UtilisateurCourant.ToString(), modif))
            {
                // The list is reloaded only when DetailLot.Afficher returns true.
                InitialiseListeAttenteOCR();
            }
        }

        /// <summary>
        /// Donner l'utilisateur.
        /// </summary>
        /// <param name="pOrigine">Origine (Id).</param>
        /// <returns>Le nom de l'utilisateur.</returns>
        private string DonnerUtilisateur(int pOrigine)
        {
            if (_utilisateurs.TryGetValue(pOrigine, out string nomOrigine))
            {
                return nomOrigine;
            }

            // This shown text is used for any id with no cached name.
            return "< Utilisateur inconnu >";
        }

        private void dgvListeAttenteOcr_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Informations sur la cellule.
            object valeurCelluleType = dgvListeAttenteOcr.Columns[e.ColumnIndex].Tag;

            if (valeurCelluleType != null)
            {
                switch ((ColonneValeur)valeurCelluleType)
                {
                    case ColonneValeur.Nature:

                        // Affecter la nature GED en tant que valeur.
                        e.Value = _dictionnaireNatureGed[(NatureDocumentGedValeur)e.Value];
                        break;
                    case ColonneValeur.Origine:

                        // Affecter le nom de l'utilisateur dans la cellule.
                        e.Value = this.DonnerUtilisateur((int)e.Value);
                        break;
                    case ColonneValeur.Dossier:

                        if (e.Value != null)
                        {
                            // The key is the cell value's ToString(). It must match the
                            // ReferenceMetier.Nom used as the key when the cache was filled, or
                            // the indexer throws.
                            e.Value = _dictionnaireIdDossier[e.Value.ToString()];
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Affiche une liste de documents DemAté en attente de contrôle OCR.
        /// </summary>
        private void InitialiseListeAttenteOCR()
        {
            try
            {
                // On recherche la liste des documents DemAté en attente de contrôle OCR.
                if (ServiceMetierWorkflow.RechercherLotsEnAttenteOcr(Environnement.InfoCabinet, out _liste, _referenceTechnique) && _liste != null)
                {
                    int nombreDocument = 0;

                    Utilisateur utilisateur;
                    // User names are cleared and fetched again on every load, so renames show up.
                    // A user whose lookup fails is not stored, is retried on the next load, and
                    // shows as unknown meanwhile.
                    _utilisateurs.Clear();

                    // On remplit le dictionnaire afin de récupérer les dernières modifications des utilisateurs. (Chercher nom utilisateur)
                    foreach (var item in _liste)
                    {
                        //On regarde si on a pas déjà chercher l'utilisateur, afin de ne pas recharger inutilement.
                        if (!_utilisateurs.ContainsKey(item.Origine)
                            && ServiceMetierDroits.Recuperer(Environnement.InfoCabinet, item.Origine, out utilisateur)
                            && utilisateur != null)
                        {
                            _utilisateurs.Add(item.Origine, utilisateur.NomComplet);
                        }

                        // The total is the sum of NombreDocuments over all batches. For example,
                        // batches of 2, 5 and 1 documents give 8.
                        nombreDocument += item.NombreDocuments;
                    }

                    tbxTotalBox.Text = nombreDocument.ToString();

                    // Remplir le dictionnaire dossier afin d'éviter des requêtes abusives.
                    foreach (var lot in _liste)
                    {
                        // This cache is never cleared, so each dossier name is looked up at most
                        // once for the life of the window. A failed lookup is stored as "* Inconnu
                        // *" and is not retried.
                        if (!_dictionnaireIdDossier.ContainsKey(lot.ReferenceMetier.Nom))
                        {
                            if (ServiceMetierAlnorio.RecupererAvecRefTechnique(Environnement.InfoCabinet, lot.ReferenceTechnique, out _dossier))
                            {
                                _dictionnaireIdDossier.Add(lot.ReferenceMetier.Nom, _dossier.Denomination);
                            }
                            else
                            {
                                _dictionnaireIdDossier.Add(lot.ReferenceMetier.Nom, "* Inconnu *");
                            }
                        }
                    }

                    // Remplit la liste de documents non validés.
                    _bindingListeLotEnAttenteOcr = new BindingList<LotEnAttenteOcr>(_liste);
                    dgvListeAttenteOcr.DataSource = _bindingListeLotEnAttenteOcr;

                    if (dgvListeAttenteOcr.RowCount != 0)
                    {
                        // The grey background marks the head of the queue, which the priority
                        // buttons and the detail view treat as fixed.
                        dgvListeAttenteOcr.Rows[0].DefaultCellStyle.BackColor = Color.LightGray;

                        // Polling runs only while rows exist. The tick stops it when the queue
                        // empties or the query fails.
                        if (timRefresh.Enabled != true)
                        {
                            timRefresh.Start();
                        }
                    }
                }
                else
                {
                    // A failed query or a null list is raised so that it follows the same logging
                    // and single-popup path as any other error.
                    throw new Exception("Impossible d'accéder au fournisseur de données du workflow.");
                }
            }
            catch (Exception exception)
            {
                Loggers.Default.Error(exception, "ListeAttenteOcr.InitialiseListeAttenteOCR()");

                // Only the first error is shown, so a failing refresh does not open a popup every
                // 3 seconds. It is still logged each time. The Refresh button re-arms the popup.
                if (_afficherException == true)
                {
                    _afficherException = false;
                    AfficheException.Afficher(exception);
                }
            }
        }

        /// <summary>
        /// Evenement appelé quand on clique sur le bouton rafraîchir.
        /// </summary>
        /// <param name="sender">Objet qui a déclenché l'évènement.</param>
        /// <param name="e">Evénement de clique.</param>
        private void btnRafraîchirListeAttOCR_Click(object sender, EventArgs e)
        {
            // The button re-arms the error popup and then runs exactly the timer's path.
            _afficherException = true;
            timRefresh_Tick(sender, e);
        }

        /// <summary>
        /// Evenement appelé quand on clique sur le bouton fermer.
        /// </summary>
        /// <param name="sender">Objet qui a déclenché l'évènement.</param>
        /// <param name="e">Evénement de clique.</param>
        private void btnFermerListeAttOCR_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Evenement appelé quand on clique sur le bouton pour aller en haut.
        /// </summary>
        /// <param name="sender">Objet qui a déclenché l'évènement.</param>
        /// <param name="e">Evénement de clique.</param>
        private void btnVersLeHaut_Click(object sender, EventArgs e)
        {
            // The head row is pinned. Moving up is refused when row 1 is selected, so nothing can
            // take row 0's place. RowCount is checked first, so _liste is only read once rows are
            // bound.
            if (dgvListeAttenteOcr.RowCount > 1 && _liste.Count != 0 && dgvListeAttenteOcr.Rows[1].Selected != true)
            {
                ChangerPriorite(true);
            }
        }

        /// <summary>
        /// Evenement appelé quand on clique sur le bouton pour aller en bas.
        /// </summary>
        /// <param name="sender">Objet qui a déclenché l'évènement.</param>
        /// <param name="e">Evénement de clique.</param>
        private void btnVersLeBas_Click(object sender, EventArgs e)
        {
            // This mirrors moving up. The head row itself can never be moved down.
            if (dgvListeAttenteOcr.RowCount > 1 && _liste.Count != 0 && dgvListeAttenteOcr.Rows[0].Selected != true)
            {
                ChangerPriorite(false);
            }
        }

        /// <summary>
        /// Changer la priorité des documents.
        /// </summary>
        /// <param name="pDeplacer">
        /// <para>True  => Déplacer le document vers le haut.</para>
        /// <para>False => Déplacer le document vers le bas.</para>
        /// </param>
        private void ChangerPriorite(bool pDeplacer)
        {
            // On regarde si on a sélectionné un document.
            if (dgvListeAttenteOcr.SelectedRows.Count != 0)
            {
                // On récupère l'index de la ligne sélectionné.
                int index = dgvListeAttenteOcr.SelectedRows[0].Index;

                if (pDeplacer)
                {
                    // Si on est en haut on bloque la fonction.
                    if (index == 0)
                    {
                        return;
                    }

                    index--;
                }
                else
                {
                    // Si on est en bas on bloque la fonction.
                    if (index == dgvListeAttenteOcr.RowCount - 1)
                    {
                        return;
                    }

                    index++;
                }

                // On récupère les deux lots à modifier.
                LotEnAttenteOcr lotSource = dgvListeAttenteOcr.SelectedRows[0].DataBoundItem as LotEnAttenteOcr;
                LotEnAttenteOcr lotDestination = dgvListeAttenteOcr.Rows[index].DataBoundItem as LotEnAttenteOcr;

                // Priority is changed on the server by exchanging the two batches' positions. The
                // grid reflects it only after the reload.
                if (ServiceMetierWorkflow.ModifierPrioriteLotAttenteOCR(Environnement.InfoCabinet, lotSource.Identifiant, lotDestination.Identifiant))
                {
                    InitialiseListeAttenteOCR();
                }

                // On resélectionne la bonne ligne.
                dgvListeAttenteOcr.SelectRow(index);
            }
        }

        private void dgvListeAttenteOcr_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click follows the same path as the Détail button.
            btnDetailListeDocDemat_Click(sender, e);
        }

        private void timRefresh_Tick(object sender, EventArgs e)
        {
            int firstVisibleRow = 0;

            try
            {
                if (_liste == null)
                {
                    return;
                }

                // The count is taken before the reload so that a change in the number of batches
                // can be detected below.
                int total = _liste.Count;

                if (_liste.Count != 0)
                {
                    // Cherche le numéro de ligne non visible pour ne pas refaire scroll le dgv.
                    if (dgvListeAttenteOcr.SelectedRows.Count != 0)
                    {
                        // Selection and scroll position are captured before the reload, because
                        // rebinding DataSource rebuilds the rows.
                        _index = dgvListeAttenteOcr.SelectedRows[0].Index;
                        firstVisibleRow = dgvListeAttenteOcr.FirstDisplayedScrollingRowIndex;
                    }

                    List<LotEnAttenteOcr> refreshListeLot = null;

                    // This query only decides between reloading and clearing. A non-empty result
                    // reloads through InitialiseListeAttenteOCR, which queries again.
                    if (ServiceMetierWorkflow.RechercherLotsEnAttenteOcr(Environnement.InfoCabinet, out refreshListeLot, _referenceTechnique))
                    {
                        if (refreshListeLot.Count != 0)
                        {
                            InitialiseListeAttenteOCR();
                        }
                        else
                        {
                            // The queue is empty, so the grid is cleared, the total shows 0 and
                            // polling stops. Only InitialiseListeAttenteOCR restarts the timer,
                            // once rows exist.
                            dgvListeAttenteOcr.DataSource = null;
                            this.Refresh();

                            tbxTotalBox.Text = refreshListeLot.Count.ToString();
                            timRefresh.Stop();
                        }
                    }
                    else
                    {
                        timRefresh.Stop();
                    }

                    if (_liste.Count != 0)
                    {
                        // Si le nombre de lot a changé et que l'on est pas positionner sur le premier document, on revient d'une ligne en arrière.
                        if (total != _liste.Count && _index != 0)
                        {
                            _index--;
                        }

                        // Le nombre de ligne à changé, on se repositionne comme avant.
                        if (dgvListeAttenteOcr.RowCount != 0 && _index < dgvListeAttenteOcr.RowCount)
                        {
                            dgvListeAttenteOcr.SelectRow(_index);
                            dgvListeAttenteOcr.FirstDisplayedScrollingRowIndex = firstVisibleRow;
                        }
                    }
                }
                else
                {
                    timRefresh.Stop();
                    InitialiseListeAttenteOCR();
                }
            }
            catch (Exception exception)
            {
                Loggers.Default.Error(exception, "ListeAttenteOcr.TimeRefresh_Tick()");

                if (_afficherException == true)
                {
                    _afficherException = false;
                    AfficheException.Afficher(exception);
                }
            }
        }

        #endregion
    }
}
