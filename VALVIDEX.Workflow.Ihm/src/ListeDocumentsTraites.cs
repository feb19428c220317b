using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using VALVIDEX.Framework.Metier;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win.Outils;

using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.GestionTiers;
using VALVIDEX.Global.Metier.Contrats.Ged;
using VALVIDEX.Global.Metier.Contrats.Workflow;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.GestionTiers;
using VALVIDEX.Global.Metier.Modeles.Workflow;
using VALVIDEX.Global.Ihm;


namespace VALVIDEX.Workflow.Ihm
{
    /// <summary>
    /// Classe représentant la fenêtre listant les documents traités dans un dossier,
    /// et permettant de corriger le statut de certains d'entre eux.
    /// </summary>
    public partial class ListeDocumentsTraites : VALVIDEXForm
    {
        /// <summary>
        /// Classe représentant l'objet enveloppe d'un document traité dans le dossier courant.
        /// </summary>
        private class DocumentTraite
        {
            /// <summary>
            /// Document dont cet objet constitue l'enveloppe.
            /// </summary>
            private DocumentGedBase _documentGed;

            /// <summary>
            /// Nom du tiers associé au document sous atelier (si aucun tiers n'est défini, vaut null).
            /// </summary>
            private string _nomTiers;

            /// <summary>
            /// Référence au service métier d'accès à la gestion des tiers.
            /// </summary>
            private IMetierContratBase _serviceGestionTiers;

            /// <summary>
            /// Dictionnaire des libellés des natures de document.
            /// </summary>
            private static Dictionary<NatureDocumentGedValeur, string> _dictionnaireNature;

            /// <summary>
            /// Dictionnaire des libellés facture ou avoir.
            /// </summary>
            private static Dictionary<FactureAvoirValeur, string> _dictionnaireFactureOuAvoir;



            /// <summary>
            /// Référence au service métier d'accès à la gestion des tiers.
            /// </summary>
            private IGestionTiersMetierContrat ServiceGestionTiers
            {
                get
                {
                    if (_serviceGestionTiers == null)
                    {
                        // Created on first use. The field belongs to each wrapper, so every
                        // document with a tiers creates its own contract.
                        _serviceGestionTiers = MetierFabrique.CreerContrat<IGestionTiersMetierContrat>();
                    }

                    return (IGestionTiersMetierContrat)_serviceGestionTiers;
                }
            }
 


            /// <summary>
            /// Renvoie le document dont cet objet constitue l'enveloppe.
            /// </summary>
            public DocumentGedBase DocumentGed
            {
                get { return _documentGed; }
            }
            
            /// <summary>
            /// Renvoie la date de dernière modification du document.
            /// </summary>
            public DateTime DateDerniereModification
            {
                get { return _documentGed.DateDerniereModification; }
            }

            /// <summary>
            /// Renvoie l'identifiant du document sous atelier.
            /// </summary>
            public String IdentifiantDocument
            {
                get { return _documentGed.IdDocument; }
            }

            /// <summary>
            /// Renvoie la nature du document sous atelier.
            /// </summary>
            public String Nature
            {
                get
                {
                    // The indexer throws KeyNotFoundException if the document's nature has no
                    // label in the dictionary.
                    return (_dictionnaireNature[_documentGed.Nature]);
                }
            }

            /// <summary>
            /// Renvoie le montant TTC du document sous atelier (si aucun montant n'est défini, vaut null).
            /// </summary>
            public Decimal? MontantTtc
            {
                get
                {
                    object montant = _documentGed[IndexGedValeur.MontantTTC];

                    // Unboxing needs the stored value to be exactly a decimal. Null shows as an
                    // empty cell through the column's null style. A value of 1234.5 shows with two
                    // decimals, for example 1,234.50 under an English culture.
                    return montant != null ? (Decimal)montant : (Decimal?)null;
                }
            }
 
            /// <summary>
            /// Renvoie le nom du tiers associé au document sous atelier (si aucun tiers n'est défini, vaut null).
            /// </summary>
            public string NomTiers
            {
                get { return _nomTiers; }
            }

            /// <summary>
            /// Renvoie le libellé ayant valeurs facture ou avoir si le document est nature facture d'origine (si c'est pas une facture, vaut null).
            /// </summary>
            public string FactureOuAvoir
            {
                get
                {
                    if (_documentGed is DocumentGedFacture && ((DocumentGedFacture)_documentGed).FactureAvoir != null) {                        
    						// Null is returned for non-invoice documents and for invoices whose
    						// FactureAvoir has no value.
    						return _dictionnaireFactureOuAvoir[((DocumentGedFacture)_documentGed).FactureAvoir.Value];                          
                    }
                        return null;
                }
            }
            /// <summary>
            /// Initialise une nouvelle instance de la classe DocumentTraite.
            /// </summary>
            /// <param name="pDocument">Document encapsulé.</param>
            public DocumentTraite(DocumentGedBase pDocument)
            {
                _documentGed = pDocument;

                if (pDocument.IdTiers != null)
                {
                    try
                    {
                        // The tiers name is looked up once, when the wrapper is built. That is one
                        // service call per document with a tiers. Only ApplicationException falls
                        // back to the unknown-tiers name. Other exceptions reach Afficher, which
                        // aborts the dialog.
                        _nomTiers = ServiceGestionTiers.Recuperer(null, Environnement.DossierCourant.ReferenceTechnique, pDocument.IdTiers.Value).Nom;
                    }
                    catch (System.ApplicationException)
                    {
                        _nomTiers = Tiers.TiersInconnu.Nom;
                    }
                }
				
				/* Pour alléger le code des propriétés : dico prescrit dans la classe GED outil.
				 */
					if (_dictionnaireNature == null) {
                    // These dictionaries are static, filled by the first wrapper and shared by all
                    // the others.
                    _dictionnaireNature = GedOutil.DictionnaireNatureDocumentGed;
                }
                
                if (_dictionnaireFactureOuAvoir == null) {
                    _dictionnaireFactureOuAvoir = FactureAvoirOutil.DictionnaireFactureAvoirAvecValeurInconnue;
                }
            }
        }



        /// <summary>
        /// Référence au service métier d'accès au workflow.
        /// </summary>
        private IMetierContratBase _serviceWorkflow;

        /// <summary>
        /// Liste des documents traités dans le dossier.
        /// </summary>
        private VALVIDEXBindingList<DocumentTraite> _vueDocumentsTraites;



        /// <summary>
        /// Référence au service métier d'accès au workflow.
        /// </summary>
        private IWorkflowMetierContrat ServiceMetierWorkflow
        {
            get
            {
                if (_serviceWorkflow == null)
                {
                    // Created on first use and kept for the lifetime of the form.
                    _serviceWorkflow = MetierFabrique.CreerContrat<IWorkflowMetierContrat>();
                }

                return (IWorkflowMetierContrat)_serviceWorkflow;
            }
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe ListeDocumentsTraites.
        /// </summary>
        private ListeDocumentsTraites()
        {
            InitializeComponent();

            IGedMetierContrat serviceGestionDocuments = MetierFabrique.CreerContrat<IGedMetierContrat>();

            // Environnement.DossierCourant must be set before the dialog is opened.
            lblDossier.Text = Environnement.DossierCourant.Denomination;
            lblReference.Text = Environnement.DossierCourant.ReferenceMetier.Nom;

            List<DocumentGedBase> documentsTraites;
            // On recherche tous les documents du dossier traité
            List<PaireIndexGedValeur> criteres = new List<PaireIndexGedValeur>();
            // Critère : numéro de dossier
            criteres.Add(new PaireIndexGedValeur(IndexGedValeur.ReferenceTechnique, Environnement.DossierCourant.ReferenceTechnique));
            // Critère : document inactif
            criteres.Add(new PaireIndexGedValeur(IndexGedValeur.RecordActif, false));
            // Documents of the current file whose active flag is false are treated as processed.
            serviceGestionDocuments.Rechercher(Environnement.InfoCabinet, criteres, out documentsTraites);

            List<DocumentTraite> documents = new List<DocumentTraite>();
            // An empty result gives an empty grid with the modify button still disabled.
            foreach (DocumentGedBase document in documentsTraites)
            {
                documents.Add(new DocumentTraite(document));
            }
            // This runtime list replaces the designer's BindingSource. The designer's source only
            // gives the column types at design time.
            dgvDocumentsTraites.DataSource = _vueDocumentsTraites = new VALVIDEXBindingList<DocumentTraite>(documents);

            // On ordonne les documents traités par ordre chronologique décroissant
            if (dgvDocumentsTraites.ColumnCount > 0)
            {
                // Column 0 is the last-modified date column because of the column order set in the
                // designer. Moving another column first would change the initial sort. The count
                // check avoids indexing an empty column collection.
                dgvDocumentsTraites.Sort(dgvDocumentsTraites.Columns[0], ListSortDirection.Descending);
            }
        }



        public static void Afficher()
        {
            try
            {
                // ShowDialog does not dispose the form when it closes. The using block releases
                // it.
                using (ListeDocumentsTraites listeDocumentsTraites = new ListeDocumentsTraites())
                {
                    listeDocumentsTraites.ShowDialog();
                }
            }
            catch (Exception exception)
            {
                // Any failure while building or showing the dialog is logged and displayed, not
                // rethrown to the caller.
                Loggers.Default.Error(exception, "ListeDocumentsTraites.Afficher()");
                AfficheException.Afficher(exception);
            }
        }



        #region Gestionnaires d'evenements

        /// <summary>
        /// Gestionnaire d'événement appelé en cas de click sur le bouton de désélection.
        /// </summary>
        /// <param name="sender">Objet envoyant l'événement.</param>
        /// <param name="e">Argument fourni par l'événement.</param>
        private void btnToutDesel_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvDocumentsTraites.SelectedRows)
            {
                // The current row stays selected and every other selected row is cleared. A row is
                // therefore always left selected while a current row exists.
                row.Selected = dgvDocumentsTraites.CurrentRow == row;
            }
        }

        /// <summary>
        /// Gestionnaire d'événement appelé en cas de click sur le bouton de modification du statut d'un document.
        /// </summary>
        /// <param name="sender">Objet envoyant l'événement.</param>
        /// <param name="e">Argument fourni par l'événement.</param>
        private void btnModifierStatut_Click(object sender, EventArgs e)
        {
            List<DocumentGedBase> documents = new List<DocumentGedBase>();
            foreach (DataGridViewRow row in dgvDocumentsTraites.SelectedRows)
            {
                documents.Add(((DocumentTraite)row.DataBoundItem).DocumentGed);
            }

            WFDocument.StatutValeur nouveauStatut;
            // Nothing changes when the status dialog returns false. The same selection is read
            // again afterwards to apply the status.
            if (SelectionnerStatutWorkflow.Afficher(documents, out nouveauStatut))
            {
                foreach (DataGridViewRow row in dgvDocumentsTraites.SelectedRows)
                {
                    DocumentTraite item = (DocumentTraite)row.DataBoundItem;

                    // Each selected document is re-added to the workflow with the chosen status.
                    // It is then taken out of the view, so it no longer appears among the
                    // processed documents.
                    ServiceMetierWorkflow.AjouterDocument(Environnement.InfoCabinet, Environnement.UtilisateurCourant, item.DocumentGed, nouveauStatut, true);

                    _vueDocumentsTraites.Remove(item);
                }
            }
        }
 
        /// <summary>
        /// Gestionnaire d'événement appelé en cas de changement de sélection de lignes.
        /// </summary>
        /// <param name="sender">Objet envoyant l'événement.</param>
        /// <param name="e">Argument fourni par l'événement.</param>
        private void dgvDocumentsTraites_SelectionChanged(object sender, EventArgs e)
        {
            // The designer starts this button disabled. It becomes enabled only while at least one
            // row is selected.
            btnModifierStatut.Enabled = dgvDocumentsTraites.SelectedRows.Count > 0;
        }

        #endregion
    }
}
