/*
 * Shows a modal dialog for the current folder's document settings. For each document nature, it
 * sets who processes the document and whether it goes to OCR, plus three folder-level options. The
 * private constructor reads one ParametrageDocument per nature and the folder's
 * ParametrageReference through the demat service, then binds them to the grid and checkboxes. It
 * shows or hides panels according to the external-user and full-window flags. btnValider_Click
 * writes back only the parts those same flags made visible, then closes the dialog with OK, which
 * makes Afficher return true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Demat;
using VALVIDEX.Global.Metier.Modeles.Demat;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Demat.Ihm
{
    /// <summary>
    /// Paramétrage des documents du dossier courant : pour chaque nature, qui traite le document et s'il passe à
    /// l'OCR (ParametrageDocument), puis les options du dossier (ParametrageReference).
    /// </summary>
    public partial class ParametrerDocuments : VALVIDEXForm
    {
        private ReferenceTechnique _referenceTechnique;
        private List<ParametrageDocument> _listeParametrages;
        private ParametrageReference _parametrageReference;
        private bool _estUtilisateurExterne;
        private bool _estFenetreComplete;
        private Dictionary<NatureDocumentGedValeur, string> _dictionnaireNatures;
        /// <summary>
        /// Created lazily by ServiceDemat and kept as the base contract type, so every access casts
        /// it back to IDematMetierContrat.
        /// </summary>
        private IMetierContratBase _serviceDemat;

        private IDematMetierContrat ServiceDemat
        {
            get
            {
                // The first call in the constructor's nature loop creates the contract, and later
                // reads and saves reuse that same instance.
                if (_serviceDemat == null)
                {
                    _serviceDemat = MetierFabrique.CreerContrat<IDematMetierContrat>();
                }
                return (IDematMetierContrat)_serviceDemat;
            }
        }

        /// <summary>
        /// Affiche le paramétrage des documents du dossier courant ; vrai quand il a été enregistré.
        /// </summary>
        /// <param name="pLicenceOCR">Sans la licence OCR, la colonne OCR n'est pas modifiable.</param>
        /// <param name="pFenetreComplete">Montre aussi les options du dossier sous les natures.</param>
        /// <param name="pUtilisateurExterne">Paramétrage de l'utilisateur externe : seules les options du dossier sont montrées.</param>
        /// <param name="pEstVersionCabinet">« Traité par » ne se choisit qu'en version cabinet.</param>
        public static bool Afficher(bool pLicenceOCR, bool pFenetreComplete, bool pUtilisateurExterne, bool pEstVersionCabinet)
        {
            bool resultat = false;
            // Any exception is logged and shown, and Afficher returns false. This covers the
            // service reads done in the constructor and anything raised while the dialog is open.
            try
            {
                using (ParametrerDocuments parametrerDocuments = new ParametrerDocuments(pLicenceOCR, pFenetreComplete, pUtilisateurExterne, pEstVersionCabinet))
                {
                    resultat = parametrerDocuments.ShowDialog() == DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ParametrerDocuments.Afficher({0}, {1}, {2}, {3})", pLicenceOCR, pFenetreComplete, pUtilisateurExterne, pEstVersionCabinet);
                AfficheException.Afficher(ex);
            }
            return resultat;
        }

        /// <summary>
        /// Lit le paramétrage de chaque nature et celui du dossier courant.
        /// </summary>
        private ParametrerDocuments(bool pLicenceOCR, bool pFenetreComplete, bool pUtilisateurExterne, bool pEstVersionCabinet)
        {
            InitializeComponent();
            _estUtilisateurExterne = pUtilisateurExterne;
            _estFenetreComplete = pFenetreComplete;
            _referenceTechnique = Environnement.DossierCourant.ReferenceTechnique;
            _dictionnaireNatures = GedOutil.DictionnaireNatureDocumentGed;

            _listeParametrages = new List<ParametrageDocument>();
            // One service read per nature, in the order of ListeNatureDocumentGed, so the grid
            // rows follow that order.
            foreach (KeyValuePair<NatureDocumentGedValeur, string> nature in GedOutil.ListeNatureDocumentGed)
            {
                _listeParametrages.Add(ServiceDemat.RecupererParametrage(Environnement.InfoCabinet, _referenceTechnique, nature.Key));
            }
            _parametrageReference = ServiceDemat.RecupererParametrageReference(Environnement.InfoCabinet, _referenceTechnique);

            // The combo cell stores the pair's Key and displays its Value.
            colTraitePar.DataSource = InterneExterneOutil.ListeInterneExterne;
            colTraitePar.ValueMember = "Key";
            colTraitePar.DisplayMember = "Value";
            colTraitePar.ReadOnly = !pEstVersionCabinet;
            colOcr.ReadOnly = !pLicenceOCR;
            // With AutoGenerateColumns off, only the columns declared in the designer appear.
            // btnValider saves the entries of _listeParametrages, the same list given to the
            // binding wrapper here.
            dgvParametrages.AutoGenerateColumns = false;
            dgvParametrages.DataSource = new VALVIDEXBindingList<ParametrageDocument>(_listeParametrages);

            chkVisa.Checked = _parametrageReference.Visa;
            chkExportEcritures.Checked = _parametrageReference.ExportEcritures;
            chkInvisibleSurComExpert.Checked = _parametrageReference.InvisibleSurComExpert;

            // The external user sees only the folder panel. Otherwise the natures are always
            // shown, and the folder panel only when pFenetreComplete is set; for example, internal
            // and not complete shows the natures alone.
            pnlNatures.Visible = !pUtilisateurExterne;
            pnlDossier.Visible = pUtilisateurExterne || pFenetreComplete;
            if (pUtilisateurExterne)
            {
                // La fenêtre perd la hauteur des natures cachées.
                Height -= pnlNatures.Height;
                Text = "Paramétrage de l'utilisateur externe";
            }
        }

        private void dgvParametrages_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Nature cells hold the enum value, which is replaced by its label for display only. A
            // value missing from _dictionnaireNatures makes the indexer throw
            // KeyNotFoundException.
            if (dgvParametrages.Columns[e.ColumnIndex] == colNature && e.Value is NatureDocumentGedValeur)
            {
                e.Value = _dictionnaireNatures[(NatureDocumentGedValeur)e.Value];
            }
        }

        /// <summary>
        /// Enregistre le paramétrage montré : celui des natures, puis les options du dossier.
        /// </summary>
        private void btnValider_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits the cell still being edited, so its value reaches the bound object
                // before the loop saves it.
                dgvParametrages.EndEdit();
                // These two conditions repeat the visibility rules of the constructor, so a hidden
                // part is never written.
                if (!_estUtilisateurExterne)
                {
                    // Each nature is saved by its own call. If one call fails, the natures before
                    // it stay saved and the folder options are not written.
                    foreach (ParametrageDocument parametrage in _listeParametrages)
                    {
                        ServiceDemat.InsererModifierParametrage(Environnement.InfoCabinet, _referenceTechnique, parametrage);
                    }
                }
                if (_estUtilisateurExterne || _estFenetreComplete)
                {
                    // The folder reference is set on the object before saving, whatever value the
                    // read returned.
                    _parametrageReference.ReferenceTechnique = _referenceTechnique;
                    _parametrageReference.Visa = chkVisa.Checked;
                    _parametrageReference.ExportEcritures = chkExportEcritures.Checked;
                    _parametrageReference.InvisibleSurComExpert = chkInvisibleSurComExpert.Checked;
                    ServiceDemat.InsererModifierParametrageReference(Environnement.InfoCabinet, _parametrageReference);
                }
                // Setting DialogResult closes the modal form with OK. If an exception occurred,
                // this line is skipped and the dialog stays open for another attempt.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ParametrerDocuments.btnValider_Click(...)");
                AfficheException.Afficher(ex);
            }
        }
    }
}
