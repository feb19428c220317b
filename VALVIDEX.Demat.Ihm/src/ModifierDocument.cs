/*
 * Shows a modal dialog for editing the nature, period, reception date and annotation of one or
 * more documents, or only a message for the merge and detach screens. The static Afficher method
 * builds the form through the private constructor, shows it, and on OK in the modify screen copies
 * control values back into its ref parameters. It also reports the fields returned in a bit-flag
 * value. Three boolean fields record which fields hold differing values across the selection. The
 * two clear buttons change these fields, so Afficher reads them after the dialog closes rather
 * than the constructor arguments.
 */
using System;
using System.Windows.Forms;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.GestionLicences;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.GestionLicences;
using VALVIDEX.Framework.Commun;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Modeles;

namespace VALVIDEX.Demat.Ihm
{
    public partial class ModifierDocument : VALVIDEX.Framework.Win.Composants.VALVIDEXForm
    {
        #region Declarations

        /// <summary>
        /// Bit flags that are combined with OR. For example, returning Periode and Annotation gives
        /// 2 | 8 = 10, and Aucun (0) means nothing is returned.
        /// </summary>
        [Flags]
        public enum ChampsModifiesValeur
        {
            Aucun = 0,
            Nature = 1,
            Periode = 2,
            DateDeReception = 4,
            Annotation = 8
        }
        
        /// <summary>
        /// Chooses the constructor's layout: EcranModifier shows the edit panel, EcranFusionner and
        /// EcranDetacher hide it, and Erreur, Inconnu and any other value leave the layout as built
        /// by InitializeComponent.
        /// </summary>
        public enum EcranValeur
        {
            Erreur = -2,
            Inconnu = -1,
            EcranModifier = 0,
            EcranFusionner = 1,
            EcranDetacher = 2
        }

        private EcranValeur _ecran;
        private DateTime? _periode;
        private DateTime? _dateDeReception;
        private NatureDocumentGedValeur? _nature;

        /// <summary>
        /// True while the matching field has no single common value. The editor control stays
        /// hidden behind a disabled "multiple" box, and Afficher does not write that field back.
        /// </summary>
        private bool _estPeriodeMultiples;
        private bool _estDateDeReceptionMultiples;
        private bool _estAnnotationsMultiples;

        #endregion

        #region Constructeur
        /// <summary>
        /// Sets up controls according to pEcran. Any exception is shown through AfficheException
        /// and not rethrown, so the form can still be shown in a partially set-up state.
        /// </summary>
        private ModifierDocument(int pNbDocuments, bool pPeriodesMultiples, bool pDateDeReceptionMultiples, bool pAnnotationsMultiples, NatureDocumentGedValeur? pNature, DateTime? pPeriode, DateTime? pDateDeReception, string pAnnotation, EcranValeur pEcran)
        {
            try
            {
                InitializeComponent();

                // Picks the singular or plural warning text from the document count. Any count up
                // to 1, including 0, gets the singular text.
                lblMessage.Text = pNbDocuments > 1 ? string.Concat("Vous souhaitez modifier des documents qui sont déjà passés à l'OCR. Si vous modifiez la nature de ces documents, l'ensemble des informations initialement reconnues par l'OCR vont être supprimées.") 
                                                   : string.Concat("Vous souhaitez modifier un document qui est déjà passé à l'OCR. Si vous modifiez la nature de ce document, l'ensemble des informations initialement reconnues par l'OCR vont être supprimées.");

                _ecran = pEcran;
                _periode = pPeriode;
                _dateDeReception = pDateDeReception;
                _nature = pNature;
                
                switch (_ecran)
                {
                    case EcranValeur.EcranModifier:

                        // The product checks below enable the nature choices. pNumeriser needs
                        // both COMPTABILITE and SOCIAL installed, and pCompta needs FISCAL.
                        Boolean pCompta;
                        Boolean pNumeriser;
                        try
                        {
                            var moduleLicences = MetierFabrique.CreerContrat<IGestionLicencesMetierContrat>();
                            pNumeriser = moduleLicences.EstInstalle(Environnement.InfoCabinet, ProduitValeur.COMPTABILITE) && moduleLicences.EstInstalle(Environnement.InfoCabinet, ProduitValeur.SOCIAL);
                            pCompta = moduleLicences.EstInstalle(Environnement.InfoCabinet, ProduitValeur.FISCAL);
                        }
                        catch
                        {
                            // If the licence lookup throws for any reason, every nature option
                            // stays enabled instead of blocking the dialog.
                            pCompta = true;
                            pNumeriser = true;
                        }
                        rdbFactFournisseurs.Enabled = pCompta;
                        rdbFactClients.Enabled = pCompta;
                        rdbReleves.Enabled = pNumeriser;
                        // Places the disabled "multiple" box exactly over the period control, so
                        // swapping their visibility shows one or the other in the same spot.
                        txbPeriodeMultiple.Bounds = dtPeriode.Bounds;
                        
                        _estPeriodeMultiples = pPeriodesMultiples;
                        txbPeriodeMultiple.Visible = pPeriodesMultiples;
                        btnEffacerPeriode.Visible = pPeriodesMultiples;
                        dtPeriode.Visible = !pPeriodesMultiples;
                        // The date is assigned even when the control is hidden. If the user clicks
                        // the clear button, the revealed control already shows this value.
                        dtPeriode.Date = pPeriode;

                        txbDateDeReceptionMultiple.Bounds = dtcDateReception.Bounds;
                        
                        _estDateDeReceptionMultiples = pDateDeReceptionMultiples;
                        txbDateDeReceptionMultiple.Visible = pDateDeReceptionMultiples;
                        btnEffacerDateDeReception.Visible = pDateDeReceptionMultiples;
                        dtcDateReception.Visible = !pDateDeReceptionMultiples;
                        dtcDateReception.Date = pDateDeReception;

                        tbxAnnotationsMultiples.Bounds = tbxAnnotation.Bounds;

                        _estAnnotationsMultiples = pAnnotationsMultiples;
                        tbxAnnotationsMultiples.Visible = pAnnotationsMultiples;
                        tbxAnnotation.Visible = !pAnnotationsMultiples;
                        tbxAnnotation.Text = pAnnotation;

                        #region Chargement nature
                        // At most one radio button is checked because all four share pnlModif.
                        // With no nature, none is checked, and focus moves forward from the active
                        // control, wrapping if needed.
                        if (pNature.HasValue)
                        {
                            switch (pNature.Value)
                            {
                                case NatureDocumentGedValeur.AutreDocument:
                                    rdbAutresDoc.Checked = true;
                                    break;
                                case NatureDocumentGedValeur.FactureAvoirClient:
                                    rdbFactClients.Checked = true;
                                    break;
                                case NatureDocumentGedValeur.FactureAvoirFournisseur:
                                    rdbFactFournisseurs.Checked = true;
                                    break;
                                case NatureDocumentGedValeur.ReleveBancaire:
                                    rdbReleves.Checked = true;
                                    break;
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            SelectNextControl(ActiveControl, true, true, true, true);
                        }
                        #endregion

                        if (pNbDocuments > 1)
                        {
                            this.Text = string.Concat("Modification des documents");
                            lblNature.Text = string.Concat("Nature des documents");
                        }

                        // The warning panel is already hidden by the designer. Subtracting its
                        // height, 85 pixels, removes the empty space it would leave at the top.
                        pnlAvertissement.Visible = false;
                        Height -= pnlAvertissement.Height;
                        break;
                    // Hides the edit panel and shrinks the form by its height, 242 pixels, so only
                    // the buttons and message area size the dialog.
                    case EcranValeur.EcranFusionner:
                        this.Text = string.Concat("Fusion de documents acquis");
                        lblMessage.Text = string.Concat("Vous souhaitez fusionner des documents depuis un document qui est déjà passé à l'OCR. La validation de ce détachement entraîne la suppression de l'ensemble des informations initialement reconnues lors de l'OCR.");
                        pnlModif.Visible = false;
                        Height -= pnlModif.Height;
                        break;
                    case EcranValeur.EcranDetacher:
                        this.Text = string.Concat("Détachement de documents acquis");
                        lblMessage.Text = string.Concat("Vous souhaitez détacher des documents depuis un document qui est déjà passé à l'OCR. La validation de ce détachement entraîne la suppression de l'ensemble des informations initialement reconnues lors de l'OCR.");
                        pnlModif.Visible = false;
                        Height -= pnlModif.Height;
                        break;
                    case EcranValeur.Erreur:
                        break;
                    case EcranValeur.Inconnu:
                        break;
                    default:
                        break;
                }

            }
            catch (Exception exc)
            {
                AfficheException.Afficher(exc);
            }
        }
        #endregion

        #region Methodes
        /// <summary>
        /// Returns true only when the dialog closes with OK, which btnValider sets. Abandonner,
        /// bound as CancelButton, gives Abort, and closing the window gives Cancel. In those cases,
        /// or for any screen other than EcranModifier, the ref parameters are left as passed and
        /// pChampsModifies is Aucun.
        /// </summary>
        public static bool Afficher(int pNbDocuments, EcranValeur pEcran, bool pPeriodesMultiples, bool pDateDeReceptionMultiples, bool pAnnotationsMultiples, ref NatureDocumentGedValeur? pNature, ref DateTime? pPeriode, ref DateTime? pDateDeReception, ref String pAnnotation, out ChampsModifiesValeur pChampsModifies)
        {
            Boolean lRetour;
            try
            {
                using (var frm = new ModifierDocument(pNbDocuments, pPeriodesMultiples, pDateDeReceptionMultiples, pAnnotationsMultiples, pNature, pPeriode, pDateDeReception, pAnnotation, pEcran))
                {
                    lRetour = (frm.ShowDialog() == DialogResult.OK);

                    // Assigned before any check so the out parameter is always set once the dialog
                    // has closed.
                    pChampsModifies = ChampsModifiesValeur.Aucun;
                    if (lRetour && pEcran == EcranValeur.EcranModifier)
                    {
                        #region Nature
                        // Nature is flagged whenever a radio button is checked, even if it matches
                        // the incoming pNature. The if/else order only matters if more than one
                        // were checked.
                        if (frm.rdbFactFournisseurs.Checked)
                        {
                            pNature = NatureDocumentGedValeur.FactureAvoirFournisseur;
                            pChampsModifies |= ChampsModifiesValeur.Nature;
                        }
                        else if (frm.rdbFactClients.Checked)
                        {
                            pNature = NatureDocumentGedValeur.FactureAvoirClient;
                            pChampsModifies |= ChampsModifiesValeur.Nature;
                        }
                        else if (frm.rdbReleves.Checked)
                        {
                            pNature = NatureDocumentGedValeur.ReleveBancaire;
                            pChampsModifies |= ChampsModifiesValeur.Nature;
                        }
                        else if (frm.rdbAutresDoc.Checked)
                        {
                            pNature = NatureDocumentGedValeur.AutreDocument;
                            pChampsModifies |= ChampsModifiesValeur.Nature;
                        }
                        #endregion

                        // Reads the instance field, not pPeriodesMultiples, because
                        // btnEffacerPeriode may have flipped it. A single-valued field is always
                        // flagged and copied, including a null date, whether or not the user
                        // changed it.
                        if (!frm._estPeriodeMultiples)
                        {
                            pPeriode = frm.dtPeriode.Date;
                            pChampsModifies |= ChampsModifiesValeur.Periode;
                        }
                        if (!frm._estDateDeReceptionMultiples)
                        {
                            pDateDeReception = frm.dtcDateReception.Date;
                            pChampsModifies |= ChampsModifiesValeur.DateDeReception;
                        }
                        if (!frm._estAnnotationsMultiples)
                        {
                            pAnnotation = frm.tbxAnnotation.Text;
                            pChampsModifies |= ChampsModifiesValeur.Annotation;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            
            return lRetour;
        }
        /// <summary>
        /// Swaps the period control and its "multiple" placeholder, then flips the flag so Afficher
        /// will return the edited period for all documents. The button is then disabled, so the
        /// swap happens at most once per dialog.
        /// </summary>
        private void btnEffacerPeriode_Click(object sender, EventArgs e)
        {
            dtPeriode.Visible = !dtPeriode.Visible;
            txbPeriodeMultiple.Visible = !txbPeriodeMultiple.Visible;
            _estPeriodeMultiples = !_estPeriodeMultiples;
            btnEffacerPeriode.Enabled = false;
        }

        /// <summary>
        /// Same swap for the reception date. Once clicked, Afficher returns dtcDateReception.Date,
        /// possibly null, and sets DateDeReception in the flags.
        /// </summary>
        private void btnEffacerDateDeReception_Click(object sender, EventArgs e)
        {
            dtcDateReception.Visible = !dtcDateReception.Visible;
            txbDateDeReceptionMultiple.Visible = !txbDateDeReceptionMultiple.Visible;
            _estDateDeReceptionMultiples = !_estDateDeReceptionMultiples;
            btnEffacerDateDeReception.Enabled = false;
        }

        #endregion

    }

}
