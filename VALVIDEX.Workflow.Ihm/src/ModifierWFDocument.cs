/*
 * Dialog for editing one or several workflow documents: their nature, period, reception date,
 * simplified status and annotation, plus reduced screens for merging and detaching. Static entry
 * points build a private instance. Its constructor runs Initialiser on the first document, then
 * loads the full list, then adapts the layout to the document count. Checking a nature radio
 * stores the nature in _natureDoc and rebuilds the status combo through GestionListeStatut.
 * btnValider_Click applies the per-screen rules (GestionValidationOCR, GestionStatut) to the
 * in-memory documents, then saves the GED bases and then the workflow documents. The first
 * document's initial values are the shared reference for every comparison.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Framework.Supervision.Exceptions;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win.Outils;

using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Demat;
using VALVIDEX.Global.Metier.Contrats.Ged;
using VALVIDEX.Global.Metier.Contrats.GestionLicences;
using VALVIDEX.Global.Metier.Contrats.OCR;
using VALVIDEX.Global.Metier.Contrats.Workflow;
using VALVIDEX.Global.Metier.Modeles.Demat;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.GestionLicences;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Workflow;
using StatutSimplifieValeur = VALVIDEX.Global.Metier.Modeles.Workflow.WFDocumentSimple.StatutSimplifieValeur;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Framework.Supervision.Diagnostics;

#endregion

namespace VALVIDEX.Workflow.Ihm
{
    /// <summary>
    /// Callers never construct the form themselves: each public entry point is static, builds a
    /// private instance and disposes it through a using block.
    /// </summary>
    public class ModifierWFDocument : VALVIDEXForm
    {
        #region Attributs

        /// <summary>
        /// Screen requested by the caller. Initialiser, GestionListeStatut and btnValider_Click all
        /// branch on it. A value outside the four screens gets no screen-specific layout, and
        /// btnValider_Click throws NotImplementedException for it, which its own catch turns into
        /// DialogResult.No.
        /// </summary>
        private EcranValeur _ecran;

        /// <summary>
        /// First document of the list, loaded on its own by Initialiser before _listeDoc is filled.
        /// Its nature, status, dates and annotation drive the layout and serve as the reference for
        /// every document.
        /// </summary>
        private WFDocument _doc;
        /// <summary>
        /// All the documents, loaded by the constructor after Initialiser returns. Every save loop
        /// walks this list, and its first entry supplies the values handed back by the second
        /// Afficher.
        /// </summary>
        private List<WFDocument> _listeDoc;

        /// <summary>
        /// Contract instances created lazily by the properties below and kept for the life of the
        /// form. They are stored as IMetierContratBase and cast back on each read.
        /// </summary>
        IMetierContratBase _instanceServiceDemat;
        IMetierContratBase _instanceServiceGed;
        IMetierContratBase _instanceServiceGestionLicence;
        IMetierContratBase _instanceServiceWorkflow;
        IB2BMetierContrat _instanceB2B;

        /// <summary>
        /// Nature currently chosen with the radio buttons, set only by
        /// rdbFactFournisseurs_CheckedChanged. It keeps its previous value when no radio is
        /// checked, and on save it is applied to every document.
        /// </summary>
        NatureDocumentGedValeur _natureDoc;
        /// <summary>
        /// Filled after a save that reaches the final write block, from the first document; the
        /// second Afficher returns them.
        /// </summary>
        DateTime? _periodeModifiee;
        StatutSimplifieValeur _statutModifiee;

        /// <summary>
        /// Data source of the status combo, rebuilt by GestionListeStatut. StatutSelectionne treats
        /// an empty list as an unbound combo.
        /// </summary>
        List<BindingStatut> _ListeDesStatuts;
        /// <summary>
        /// Result of the DematOcr licence check made in InitialiseLicence.
        /// </summary>
        bool _avecOCR;
        /// <summary>
        /// Parameter set read for the first document's reference and nature. Its Ocr flag decides
        /// whether the OCR screen is shown, and which statuses are offered when only the status
        /// changes.
        /// </summary>
        ParametrageDocument _paramDoc;

        /// <summary>
        /// Status-to-label pairs for the combo, reset to null and recomputed on every nature
        /// change.
        /// </summary>
        Dictionary<StatutSimplifieValeur, string> _dicoStatutSimple;

        // Variable pour sauvegarder l'état des documents dans le documentation initial,
        // cela évite d'exécuter plusieurs fois la même requête.
        NatureDocumentGedValeur _natureInitiale;
        /// <summary>
        /// Read from the first document only. With several documents, every "left unchanged" or
        /// "date changed" test is made against these values for all of them.
        /// </summary>
        StatutSimplifieValeur _statutInitiale;
        DateTime? _periodeInitiale;
        DateTime? _dateReceptionInitiale;

        /// <summary>
        /// Permet de savoir si l'utilisateur à simplement abandonné l'action en cours ou a choisi de valider avec ou sans renvoi à l'OCR. 
        /// </summary>
        ChoixModificationValeur _choixValidation;

        /// <summary>
        /// Permet de savoir si l'on valide les modifications sur les documents ou si l'on ne fait que que récupérer la décision de l'utilisateur quant au renvoi à l'OCR ou non.
        /// </summary>
        bool _validerModification;

        /// <summary>
        /// Controls created by InitializeComponent. The two validate buttons share one click
        /// handler, which tells them apart by reference.
        /// </summary>
        private IContainer components;
        private VALVIDEXPanel _pnlAvertissement;
        private VALVIDEXPanel _pnlBoutons;
        private VALVIDEXButton _btnAbandonner;
        private VALVIDEXButton _btnValider;
        private VALVIDEXLabel _lblAttention;
        private VALVIDEXLabel _lblMessage;
        private VALVIDEXButton _btnValiderOCR;
        private VALVIDEXPanel _pnlModif;
        private VALVIDEXRadioButton _rdbAutresDoc;
        private VALVIDEXRadioButton _rdbReleves;
        private VALVIDEXRadioButton _rdbFactClients;
        private VALVIDEXRadioButton _rdbFactFournisseurs;
        private VALVIDEXLabel _lblNature;
        private VALVIDEXDate _dtcDateReception;
        private VALVIDEXLabel _lblDateDeReception;
        private VALVIDEXLabel _lblPeriode;
        private VALVIDEXDateSansJour _dtPeriode;
        private VALVIDEXComboBox _cbxStatut;
        private Label _lblStatut;
        private VALVIDEXLabel _lblAnnotation;
        private VALVIDEXTextBox _tbxAnnotation;

        #endregion Attributs

        #region ContratBase

        /// <summary>
        /// Each service property creates its contract through MetierFabrique on the first read and
        /// returns the cached instance afterwards, so a form creates at most one contract per
        /// service.
        /// </summary>
        private IDematMetierContrat ServiceMetierDemat
        {
            get
            {
                if (_instanceServiceDemat == null)
                {
                    _instanceServiceDemat = MetierFabrique.CreerContrat<IDematMetierContrat>();
                }
                return (IDematMetierContrat)_instanceServiceDemat;
            }
        }

        private IGedMetierContrat ServiceGed
        {
            get
            {
                if (_instanceServiceGed == null)
                {
                    _instanceServiceGed = MetierFabrique.CreerContrat<IGedMetierContrat>();
                }
                return (IGedMetierContrat)_instanceServiceGed;
            }
        }

        private IGestionLicencesMetierContrat ServiceGestionLicence
        {
            get
            {
                if (_instanceServiceGestionLicence == null)
                {
                    _instanceServiceGestionLicence = MetierFabrique.CreerContrat<IGestionLicencesMetierContrat>();
                }
                return (IGestionLicencesMetierContrat)_instanceServiceGestionLicence;
            }
        }

        private IWorkflowMetierContrat ServiceMetierWorkflow
        {
            get
            {
                if (_instanceServiceWorkflow == null)
                {
                    _instanceServiceWorkflow = MetierFabrique.CreerContrat<IWorkflowMetierContrat>();
                }
                return (IWorkflowMetierContrat)_instanceServiceWorkflow;
            }
        }

        /// <summary>
        /// The B2B field is already typed as IB2BMetierContrat, so this getter returns it without a
        /// cast.
        /// </summary>
        private IB2BMetierContrat ServiceB2B
        {
            get
            {
                if (_instanceB2B == null)
                {
                    _instanceB2B = MetierFabrique.CreerContrat<IB2BMetierContrat>();
                }
                return _instanceB2B;
            }
        }
        #endregion

        #region Initialisation

        /// <summary>
        /// Affiche la fenêtre de modification des documents depuis l'écran de scanning.
        /// </summary>
        /// <param name="pReferenceTechnique">Référence du cabinet et du dossier</param>
        /// <param name="pListeIdDocument">Liste des documents à modifier</param>
        /// <param name="pEcran">Indique l'écran à charger</param>
        /// <param name="pNatureModifiee">Nature du document si l'utilisateur a joué une modification.</param>
        /// <returns></returns>
        public static bool Afficher(ReferenceTechnique pReferenceTechnique, List<string> pListeIdDocument, EcranValeur pEcran, out NatureDocumentGedValeur pNatureModifiee)
        {
            bool _res = false;
            pNatureModifiee = NatureDocumentGedValeur.Inconnue;

            try
            {
                using (ModifierWFDocument _registre = new ModifierWFDocument(pReferenceTechnique, pListeIdDocument, pEcran, true))
                {
                    // This runs after the constructor, so the combo has already been bound and
                    // selected during Initialiser; the line only blocks user changes.
                    _registre._cbxStatut.Enabled = false;
                    // Abandonner carries DialogResult.Abort and the window's close box gives
                    // Cancel, so both give false.
                    _res = (_registre.ShowDialog() == DialogResult.OK);
                    pNatureModifiee = _registre._natureDoc;
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ModifierWFDocument.Afficher({0}, List<string>, {1}, out NatureDocumentGedValeur)", pReferenceTechnique, pEcran);
                AfficheException.Afficher(ex);
            }

            return _res;
        }

        /// <summary>
        /// Affiche la fenêtre de modification des documents depuis l'OCR.
        /// </summary>
        /// <param name="pReferenceTechnique">Référence du cabinet et du dossier</param>
        /// <param name="pListeIdDocument">Liste des documents à modifier</param>
        /// <param name="pEcran">Indique l'écran à charger</param>
        /// <param name="pNatureModifiee">Nature du document si l'utilisateur a joué une modification.</param>
        /// /// <param name="pPeriodeModifiee">Période du document si l'utilisateur a joué une modification.</param>
        /// /// <param name="pStatutModifiee">Statut du document si l'utilisateur a joué une modification.</param>
        /// <returns></returns>
        public static bool Afficher(ReferenceTechnique pReferenceTechnique, List<string> pListeIdDocument, EcranValeur pEcran, out NatureDocumentGedValeur pNatureModifiee, out DateTime? pPeriodeModifiee, out StatutSimplifieValeur pStatutModifiee)
        {
            bool _res = false;
            pNatureModifiee = NatureDocumentGedValeur.Inconnue;
            pPeriodeModifiee = null;
            pStatutModifiee = StatutSimplifieValeur.Inconnu;

            try
            {
                using (ModifierWFDocument _registre = new ModifierWFDocument(pReferenceTechnique, pListeIdDocument, pEcran, true))
                {
                    _res = (_registre.ShowDialog() == DialogResult.OK);
                    pNatureModifiee = _registre._natureDoc;
                    pPeriodeModifiee = _registre._periodeModifiee;
                    pStatutModifiee = _registre._statutModifiee;
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ModifierWFDocument.Afficher({0}, List<string>, {1}, out NatureDocumentGedValeur, out DateTime?, out WFDocumentSimple.StatutSimplifieValeur)", pReferenceTechnique, pEcran);
                AfficheException.Afficher(ex);
            }

            return _res;
        }

        /// <summary>
        /// Affiche la fenêtre de modification des documents depusi OCR et > Index > Cumul Documents.
        /// Retourne le bouton appuyé par l'utilisateur.
        /// </summary>
        /// <param name="pReferenceTechnique">Référence de document UI</param>
        /// <param name="pListeIdDocument">Liste des références document (service flux)</param>
        /// <param name="pEcran">Indique l'écran à charger</param>
        /// <returns></returns>
        public static ChoixModificationValeur Afficher(ReferenceTechnique pReferenceTechnique, List<string> pListeIdDocument, EcranValeur pEcran)
        {
            ChoixModificationValeur _res = ChoixModificationValeur.Erreur;

            try
            {
                using (ModifierWFDocument _registre = new ModifierWFDocument(pReferenceTechnique, pListeIdDocument, pEcran, false))
                {
                    // The dialog result is ignored here; the answer is read from _choixValidation.
                    _registre.ShowDialog();
                    _res = _registre._choixValidation;
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ModifierWFDocument.Afficher({0}, List<string>, {1}, out NatureDocumentGedValeur)", pReferenceTechnique, pEcran);
                AfficheException.Afficher(ex);
            }

            return _res;
        }

        /// <summary>
        /// Appelle le contrôleur pour valider la modification du document depuis OCR et > Index > Cumul Documents.
        /// </summary>
        /// <param name="pReferenceTechnique">Référence de document UI</param>
        /// <param name="pListeIdDocument">Liste des références document (service flux)</param>
        /// <param name="pEcran">Indique l'écran à charger</param>
        /// <param name="pValiderRenvoiOCR">Le bouton appuyé par l'utilisateur</param>
        /// <returns></returns>
        public static bool TraiterDocument(ReferenceTechnique pReferenceTechnique, List<string> pListeIdDocument, EcranValeur pEcran, ChoixModificationValeur pValiderRenvoiOCR)
        {
            try
            {
                using (ModifierWFDocument _registre = new ModifierWFDocument(pReferenceTechnique, pListeIdDocument, pEcran, true))
                {
                    switch (pValiderRenvoiOCR)
                    {
                        case ChoixModificationValeur.ValiderAvecOCR:
                            _registre.btnValider_Click(_registre._btnValiderOCR, new EventArgs());
                            break;
                        case ChoixModificationValeur.ValiderSansOCR:
                            _registre.btnValider_Click(_registre._btnValider, new EventArgs());
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ModifierWFDocument.TraiterDocument({0}, List<string>, {1}, out NatureDocumentGedValeur)", pReferenceTechnique, pEcran);
                AfficheException.Afficher(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Génère le constructeur de la fenêtre de modification des documents.
        /// </summary>
        /// <param name="pReferenceTechnique">Référence du cabinet et du dossier</param>
        /// <param name="pListeIdDocument">Liste des documents à modifier</param>
        /// <param name="pEcran">Indique l'écran à charger</param>
        /// /// <param name="pValiderModification">Défini si l'on vient de l'OCR ou non.</param>
        private ModifierWFDocument(ReferenceTechnique pReferenceTechnique, List<string> pListeIdDocument, EcranValeur pEcran, bool pValiderModification)
        {
            try
            {
                // The count is checked first because the first id is read just below.
                if (pListeIdDocument.Count == 0) { throw new VALVIDEXIhmException("Liste de documents vide"); }
                _validerModification = pValiderModification;
                Initialiser(pReferenceTechnique, pListeIdDocument[0], pEcran, pListeIdDocument.Count);
                _listeDoc = new List<WFDocument>();
                // The out parameter replaces the list created on the previous line.
                ServiceMetierWorkflow.RecupererDocuments(Environnement.InfoCabinet, pReferenceTechnique, pListeIdDocument, out _listeDoc);
                GestionNombreDocument();
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ModifierWFDocument.ModifierWFDocument({0}, List<string>, {1})", pReferenceTechnique, pEcran);
                AfficheException.Afficher(ex);
            }
        }

        /// <summary>
        /// Initialise les composants de la fenêtre de modification des documents.
        /// </summary>
        /// <param name="pReferenceTechnique">Référence du cabinet et du dossier</param>
        /// <param name="pIdDocument">Identifiant du premier document à modifier</param>
        /// <param name="pEcran">Indique l'écran à charger</param>
        /// <param name="pNbDocuments">Nombre de document à modifier</param>
        private void Initialiser(ReferenceTechnique pReferenceTechnique, string pIdDocument, EcranValeur pEcran, int pNbDocuments)
        {
            try
            {
                InitializeComponent();
                // The singular or plural text depends on pNbDocuments, because _listeDoc is still
                // empty at this point.
                _lblMessage.Text = pNbDocuments > 1 ? "Vous souhaitez modifier des documents qui sont déjà passés à l'OCR. Si vous modifiez la nature de ces documents, l'ensemble des informations initialement reconnues par l'OCR vont être supprimées." : "Vous souhaitez modifier un document qui est déjà passé à l'OCR. Si vous modifiez la nature de ce document, l'ensemble des informations initialement reconnues par l'OCR vont être supprimées.";
                _ecran = pEcran;
                _listeDoc = new List<WFDocument>();

                if (ServiceMetierWorkflow.RecupererDocument(Environnement.InfoCabinet, pReferenceTechnique, pIdDocument, out _doc))
                {
                    // These values must be set before InitialiseLicence and CocherNatureDocument
                    // run. Checking a radio calls GestionListeStatut, which compares _natureDoc
                    // with _natureInitiale and selects _statutInitiale.
                    _natureInitiale = _doc.NatureDocument;
                    _statutInitiale = WorkflowOutils.TransformeWFdocumentStatut(_doc);
                    _periodeInitiale = _doc.Periode;
                    _dateReceptionInitiale = _doc.DocumentBase.DateReception;

                    // Default answer for decision-only mode, kept when the user closes without
                    // validating.
                    _choixValidation = ChoixModificationValeur.Abandonner;

                    InitialiseLicence(_doc.NatureDocument);

                    // Gestion de l'écran en fonction du statut du document passé en argument.
                    // S'il passe à l'OCR.
                    switch (_doc.Statut)
                    {
                        // A document at Index cannot be switched to another document nature from
                        // here; InitialiseLicence may have enabled this radio, and this line
                        // disables it again.
                        case WFDocument.StatutValeur.Index:
                            _rdbAutresDoc.Enabled = false;
                            break;
                        case WFDocument.StatutValeur.Identification: //Après identification.
                        case WFDocument.StatutValeur.SaisieManuelle: //Après saisie manuelle.
                        case WFDocument.StatutValeur.Cumul: // Dans la ventilation.
                        case WFDocument.StatutValeur.EnAttenteValidation: // En cours de validation.
                            // For these in-pipeline statuses the OCR screen is shown only when the
                            // parameter set allows OCR. Statuses not listed in this switch keep
                            // the layout that InitialiseLicence chose.
                            if (_paramDoc.Ocr)
                                PasserEnEcranOcr();
                            break;
                        case WFDocument.StatutValeur.Fondre:
                        case WFDocument.StatutValeur.MauvaiseQualite:
                        case WFDocument.StatutValeur.Valide:
                        case WFDocument.StatutValeur.Corbeille:
                            // On cache la notification de renvoi à l'OCR
                            _pnlAvertissement.Visible = false;
                            // The warning panel is docked at the top, so the form's height drops
                            // by its height (85 pixels in the designer) to keep the other panels
                            // the same size.
                            this.Height -= _pnlAvertissement.Height;
                            // On affiche le bouton valider en lieu et place de "Valider sans renvoi à l'OCR"
                            _btnValider.Text = "Valider";
                            _btnValider.Width = 75;
                            // Places Valider 5 pixels left of Abandonner. With the designer's Left
                            // of 369 and a width of 75, Left becomes 369 - 80 = 289.
                            _btnValider.Left = _btnAbandonner.Left - (_btnValider.Width + 5);
                            // On cache le bouton de validation avec renvoi à l'OCR.
                            _btnValiderOCR.Visible = false;
                            break;
                    }

                    switch (_ecran)
                    {
                        #region EcranModifier

                        case EcranValeur.EcranModifier:
                            // Checking a radio button fires rdbFactFournisseurs_CheckedChanged,
                            // which sets _natureDoc and binds the status combo through
                            // GestionListeStatut. The SelectedValue assignment below selects the
                            // document's status, or nothing when that status is not offered. A nature
                            // outside the four radio buttons checks nothing and leaves the combo unbound.
                            CocherNatureDocument(_doc);
                            _dtcDateReception.Date = _doc.DocumentBase.DateReception;
                            _dtPeriode.Date = _doc.Periode;
                            _cbxStatut.SelectedValue = WorkflowOutils.TransformeWFdocumentStatut(_doc);
                            GestionAnnotation();
                            // This runs after CocherNatureDocument, so it overrides what the radio
                            // handler decided for the OCR button.
                            if (_statutInitiale == StatutSimplifieValeur.PasEncoreEnvoye) _btnValiderOCR.Enabled = true;
                            break;

                        #endregion EcranModifier
                        #region EcranFusionner

                        // The edit panel is hidden, so nature, dates and status cannot change
                        // here. Saving then only passes each document through GestionValidationOCR
                        // and B2B validation. For bank statements only the OCR path stays enabled.
                        case EcranValeur.EcranFusionner:
                            _lblMessage.Text = "Vous souhaitez fusionner des documents. La validation de cette fusion entraîne la suppression de l'ensemble des informations initialement reconnues lors de l'OCR.";
                            PasserEnEcranOcr();
                            this.Height -= _pnlModif.Height;
                            _pnlModif.Visible = false;
                            if (_doc.NatureDocument == NatureDocumentGedValeur.ReleveBancaire)
                                _btnValider.Enabled = false;
                            break;

                        #endregion EcranFusionner
                        #region EcranDetacher

                        case EcranValeur.EcranDetacher:
                            // The title is set here because GestionNombreDocument renames the
                            // window for this screen only when several documents are selected.
                            this.Text = "Détachement de documents acquis";
                            _lblMessage.Text = "Vous souhaitez détacher des documents. La validation de ce détachement entraîne la suppression de l'ensemble des informations initialement reconnues lors de l'OCR.";
                            PasserEnEcranOcr();
                            this.Height -= _pnlModif.Height;
                            _pnlModif.Visible = false;
                            PasserEnEcranOcr();
                            if (_doc.NatureDocument == NatureDocumentGedValeur.ReleveBancaire)
                                _btnValider.Enabled = false;
                            break;

                        #endregion EcranDetacher
                        #region EcranModifierStatut

                        // Only a single Valider button is shown. The period, nature and status are
                        // loaded, but the reception date control is left as the designer created
                        // it.
                        case EcranValeur.EcranModifierStatut:
                            //Gestion de l'affichage des boutons.
                            _btnValider.Text = "Valider";
                            _btnValider.Width = 75;
                            _btnValider.Left = _btnAbandonner.Left - (_btnValider.Width + 5);
                            // _listeDoc is filled only after Initialiser returns. With several
                            // documents, GestionNombreDocument disables the reception date control
                            // afterwards.
                            if (_listeDoc.Count > 1)
                            {
                                _lblDateDeReception.Enabled = false;
                                _dtcDateReception.Enabled = false;
                            }
                            GestionAnnotation();
                            _btnValiderOCR.Visible = false;
                            _dtPeriode.Date = _doc.Periode;
                            // Checking the radio binds the combo through the handler, and the next
                            // line then selects the first document's status in it.
                            CocherNatureDocument(_doc);
                            _cbxStatut.SelectedValue = WorkflowOutils.TransformeWFdocumentStatut(_doc);
                            break;

                        #endregion Ecran_ModifierStatut
                    }
                }
                else
                {
                    MessageOutil.VALVIDEXErreur("Impossible de modifier le document");
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ModifierWFDocument.Initialiser({0}, {1}, {2})", pReferenceTechnique, pIdDocument, pEcran);
                AfficheException.Afficher(ex);
            }
        }

        /// <summary>
        /// Effectue les actions pour passer à l'écran OCR.
        /// </summary>
        private void PasserEnEcranOcr()
        {
            _pnlAvertissement.Visible = true;
            _btnValiderOCR.Visible = true;
            _btnValiderOCR.Enabled = true;

            _btnValider.Left = _btnValiderOCR.Left + _btnValiderOCR.Width + 12;
            _btnValider.Width = _btnValiderOCR.Width;
            // Gestion de l'affichage des boutons.
            _btnValider.Text = "Valider sans renvoi à l'OCR";
        }

        /// <summary>
        /// Méthode qui à pour objectif de gérer les options de modification des documents.
        /// </summary>
        /// <param name="pNature">Nature du document.</param>
        private void InitialiseLicence(NatureDocumentGedValeur pNature)
        {
            _ListeDesStatuts = new List<BindingStatut>();
            _avecOCR = ServiceGestionLicence.EstInstalle(Environnement.InfoCabinet, ProduitValeur.DematOcr);

            bool _avecReleves = ServiceGestionLicence.EstInstalle(Environnement.InfoCabinet, ProduitValeur.DematBanque);
            bool _avecComptables = ServiceGestionLicence.EstInstalle(Environnement.InfoCabinet, ProduitValeur.COMPTABILITE);
            _paramDoc = ServiceMetierDemat.RecupererParametrage(Environnement.InfoCabinet, _doc.ReferenceTechnique, _doc.NatureDocument);

            if (!(_avecOCR && _avecComptables && _avecReleves))
            {
                _rdbFactFournisseurs.Enabled = false;
                _rdbFactClients.Enabled = false;
                _rdbReleves.Enabled = false;
                _rdbAutresDoc.Enabled = false;

                if (_avecReleves && _avecOCR)
                {
                    _rdbReleves.Enabled = true;
                    _rdbAutresDoc.Enabled = true;
                }

                // Si l'on a pas la licence innovation, il nous faut pouvoir modifier un document passée à l'OCR (grâce au
                // paramétrage des documents on saura si l'on peut choisir tel ou tel nature)
                if (_avecComptables || (_avecComptables && _avecOCR))
                {
                    _rdbFactFournisseurs.Enabled = true;
                    _rdbFactClients.Enabled = true;
                    _rdbAutresDoc.Enabled = true;
                }
            }

            // The OCR screen appears if either the licence or the document's parameter set allows
            // OCR. Otherwise the warning panel is hidden and its height removed from the form.
            if (_avecOCR || _paramDoc.Ocr)
                PasserEnEcranOcr();
            else
            {
                this.Height -= _pnlAvertissement.Height;
                _pnlAvertissement.Visible = false;
            }
        }

        /// <summary>
        /// Permet de gérer les statuts disponibles dans La combo box Statuts.
        /// </summary>
        private void GestionListeStatut()
        {
            _dicoStatutSimple = null;
            _ListeDesStatuts = new List<BindingStatut>();

            List<StatutSimplifieValeur> _list;

            // On regarde si l'on a double modifié la nature de notre document, c'est à dire modifier la nature et un statut
            if (_natureDoc != _natureInitiale || _ecran == EcranValeur.EcranModifierStatut || _statutInitiale == StatutSimplifieValeur.PasEncoreEnvoye)
            {
                if (_avecOCR) // Si l'on a la licence OCR.
                {
                    switch (_natureDoc)
                    {
                        case NatureDocumentGedValeur.FactureAvoirFournisseur:
                        case NatureDocumentGedValeur.FactureAvoirClient:
                            _dicoStatutSimple = EnumOutil.DictionnaireChaines(StatutSimplifieValeur.PasEncoreEnvoye, StatutSimplifieValeur.Relire, StatutSimplifieValeur.Valide);
                            break;

                        case NatureDocumentGedValeur.AutreDocument:
                            _dicoStatutSimple = EnumOutil.DictionnaireChaines(StatutSimplifieValeur.Relire, StatutSimplifieValeur.Valide);
                            break;

                        // For bank statements the offer also depends on the workflow status.
                        // Before or outside OCR processing, five entries are offered. After
                        // identification, manual entry, merge or bad quality, a changed nature
                        // allows only PasEncoreEnvoye, which sends the document back to OCR.
                        case NatureDocumentGedValeur.ReleveBancaire:
                            switch (_doc.Statut)
                            {
                                case WFDocument.StatutValeur.Numerisation:
                                case WFDocument.StatutValeur.Transfert:
                                case WFDocument.StatutValeur.Index:
                                case WFDocument.StatutValeur.NonRelu:
                                case WFDocument.StatutValeur.Cumul:
                                case WFDocument.StatutValeur.EnAttenteValidation:
                                case WFDocument.StatutValeur.Valide:
                                case WFDocument.StatutValeur.Corbeille:
                                    _dicoStatutSimple = EnumOutil.DictionnaireChaines(StatutSimplifieValeur.PasEncoreEnvoye, StatutSimplifieValeur.Relire, StatutSimplifieValeur.Valide, StatutSimplifieValeur.ARelire, StatutSimplifieValeur.PasModifie);
                                    break;
                                case WFDocument.StatutValeur.Identification:
                                case WFDocument.StatutValeur.SaisieManuelle:
                                case WFDocument.StatutValeur.Fondre:
                                case WFDocument.StatutValeur.MauvaiseQualite:
                                    if (_natureDoc != _natureInitiale)
                                        _dicoStatutSimple = EnumOutil.DictionnaireChaines(StatutSimplifieValeur.PasEncoreEnvoye);
                                    else
                                        _dicoStatutSimple = EnumOutil.DictionnaireChaines(StatutSimplifieValeur.PasEncoreEnvoye, StatutSimplifieValeur.Relire, StatutSimplifieValeur.Valide);
                                    break;
                                default:
                                    break;
                            }
                            break;
                    }
                }
                else
                {
                    // Without the OCR licence, only Relire and Valide are offered, whatever the
                    // nature.
                    _dicoStatutSimple = EnumOutil.DictionnaireChaines(StatutSimplifieValeur.Relire, StatutSimplifieValeur.Valide);
                }
            }
            else // Seul le statut à changé
            {
                // Here both the licence and the parameter set's Ocr flag are required; otherwise
                // the final else offers Relire and Valide.
                if (_avecOCR && _paramDoc.Ocr) // Si l'on a la licence OCR et que ce document en a la possibilité.
                {
                    switch (_natureDoc)
                    {
                        case NatureDocumentGedValeur.FactureAvoirFournisseur:
                        case NatureDocumentGedValeur.FactureAvoirClient:
                            _dicoStatutSimple = EnumOutil.DictionnaireChaines(StatutSimplifieValeur.Relire, StatutSimplifieValeur.Valide);
                            break;

                        case NatureDocumentGedValeur.AutreDocument:
                            //J'enleve la possiblité de ne pas envoyer à l'OCR un document nature autres et en status entrées en mouvement
                            _dicoStatutSimple = EnumOutil.DictionnaireChaines(StatutSimplifieValeur.Relire, StatutSimplifieValeur.Valide);
                            break;

                        case NatureDocumentGedValeur.ReleveBancaire:
                            switch (_doc.Statut)
                            {
                                case WFDocument.StatutValeur.Numerisation:
                                case WFDocument.StatutValeur.Transfert:
                                case WFDocument.StatutValeur.Index:
                                case WFDocument.StatutValeur.NonRelu:
                                case WFDocument.StatutValeur.Cumul:
                                case WFDocument.StatutValeur.EnAttenteValidation:
                                case WFDocument.StatutValeur.Valide:
                                case WFDocument.StatutValeur.Corbeille:
                                    _dicoStatutSimple = EnumOutil.DictionnaireChaines(StatutSimplifieValeur.Relire, StatutSimplifieValeur.Valide, StatutSimplifieValeur.ARelire, StatutSimplifieValeur.PasModifie);
                                    break;

                                case WFDocument.StatutValeur.Identification:
                                case WFDocument.StatutValeur.SaisieManuelle:
                                case WFDocument.StatutValeur.Fondre:
                                case WFDocument.StatutValeur.MauvaiseQualite:
                                    _dicoStatutSimple = EnumOutil.DictionnaireChaines(StatutSimplifieValeur.Relire, StatutSimplifieValeur.Valide);
                                    break;
                                default:
                                    break;
                            }
                            break;

                        default:
                            break;
                    }
                }
                else
                {
                    _dicoStatutSimple = EnumOutil.DictionnaireChaines(StatutSimplifieValeur.Relire, StatutSimplifieValeur.Valide);
                }
            }

            _list = new List<StatutSimplifieValeur>();

            foreach (var kvp in _dicoStatutSimple)
            {
                _ListeDesStatuts.Add(new BindingStatut(kvp.Key, kvp.Value));
                _list.Add(kvp.Key);
            }
            // ValueMember and DisplayMember name BindingStatut properties and are set before
            // DataSource. Assigning DataSource can raise SelectedIndexChanged, which reaches
            // cbxStatut_SelectedIndexChanged.
            _cbxStatut.ValueMember = "Statut";
            _cbxStatut.DisplayMember = "Texte";
            _cbxStatut.DataSource = _ListeDesStatuts;

            // Example: when only PasEncoreEnvoye is offered and the initial status is something
            // else, the test fails and index 0 selects PasEncoreEnvoye.
            if (_list.Contains(_statutInitiale))
                _cbxStatut.SelectedValue = _statutInitiale;
            else
                _cbxStatut.SelectedIndex = 0;
        }

        /// <summary>
        /// Permet de gérer le statut du document à mettre à jour
        /// </summary>
        /// <param name="pWFdocument">Document à mettre à visualiser.</param>
        /// <param name="pListeValidation">Liste des documents à valider...</param>
        private void GestionStatut(WFDocument pWFdocument, ref List<KeyValuePair<ReferenceTechnique, string>> pListeValidation)
        {
            // valideOCR is true for statuses inside the OCR pipeline (the workflow's waiting for
            // OCR and "avec retour OCR" ones) and false for their finished counterparts (the "sans
            // retour OCR" ones). Any other status, for instance Numerisation or NonRelu, throws
            // ArgumentException. That aborts the whole save in btnValider_Click before anything is
            // persisted.
            bool valideOCR;
            switch (pWFdocument.Statut)
            {
                case WFDocument.StatutValeur.Index:
                case WFDocument.StatutValeur.EnAttenteOCR:
                case WFDocument.StatutValeur.EnAttenteIndexationInterneAvecRetourOCR:
                case WFDocument.StatutValeur.EnAttenteIndexationExterneAvecRetourOCR:
                case WFDocument.StatutValeur.EnAttenteComptabilisationInterneAvecRetourOCR:
                case WFDocument.StatutValeur.EnAttenteComptabilisationExterneAvecRetourOCR:
                case WFDocument.StatutValeur.Identification:
                case WFDocument.StatutValeur.SaisieManuelle:
                case WFDocument.StatutValeur.Cumul:
                case WFDocument.StatutValeur.EnAttenteValidation:
                    valideOCR = true;
                    break;
                case WFDocument.StatutValeur.EnAttenteIndexationInterneSansRetourOCR:
                case WFDocument.StatutValeur.EnAttenteIndexationExterneSansRetourOCR:
                case WFDocument.StatutValeur.EnAttenteComptabilisationInterneSansRetourOCR:
                case WFDocument.StatutValeur.EnAttenteComptabilisationExterneSansRetourOCR:
                case WFDocument.StatutValeur.Fondre:
                case WFDocument.StatutValeur.MauvaiseQualite:
                case WFDocument.StatutValeur.Valide:
                case WFDocument.StatutValeur.Corbeille:
                    valideOCR = false;
                    break;
                default:
                    throw new ArgumentException();
            }

            // Each chosen status sets the new workflow status, then jumps to the shared ARelire
            // block; ARelire and PasModifie keep the current status. Relire maps to Identification
            // and Valide to SaisieManuelle only when the document was in the pipeline and the
            // nature is unchanged. Otherwise they map to Fondre and MauvaiseQualite.
            // A status left as it was, or not offered (nothing selected), is not modified.
            StatutSimplifieValeur _statut = StatutSelectionne();
            // The comparison uses the first document's initial status. A selection equal to it
            // leaves every document's own status untouched, even when another document's status
            // differs.
            switch (_statut == _statutInitiale ? StatutSimplifieValeur.PasModifie : _statut)
            {
                case StatutSimplifieValeur.PasEncoreEnvoye:
                    pWFdocument.Statut = WFDocument.StatutValeur.Index;
                    goto case StatutSimplifieValeur.ARelire;

                case StatutSimplifieValeur.Relire:
                    pWFdocument.Statut = (valideOCR && _natureInitiale == _natureDoc) ? WFDocument.StatutValeur.Identification : WFDocument.StatutValeur.Fondre;
                    goto case StatutSimplifieValeur.ARelire;

                // Valide
                case StatutSimplifieValeur.Valide:
                    pWFdocument.Statut = (valideOCR && _natureInitiale == _natureDoc) ? WFDocument.StatutValeur.SaisieManuelle : WFDocument.StatutValeur.MauvaiseQualite;
                    goto case StatutSimplifieValeur.ARelire;

                case StatutSimplifieValeur.ARelire:
                case StatutSimplifieValeur.PasModifie:
                    // valideOCR was computed from the status before this switch changed it, so
                    // membership depends on where the document came from. A document outside the
                    // pipeline is never added. Example: a Valide document moved to Relire becomes
                    // Fondre and is not added.
                    if (valideOCR)
                    {
                        if (_natureInitiale != _natureDoc || pWFdocument.Statut == WFDocument.StatutValeur.Index)
                            pListeValidation.Add(new KeyValuePair<ReferenceTechnique, string>(pWFdocument.ReferenceTechnique, pWFdocument.IdDocument));
                    }
                    return;
            }
            // Reached only for a simplified status other than the five handled above.
            throw new global::System.ArgumentException();
        }

        /// <summary>
        /// Permet d'appliquer la gestion de l'affichage de l'écran suivant le nombre de document sélectionné initialement.
        /// </summary>
        private void GestionNombreDocument()
        {
            if (_listeDoc.Count > 1)
            {
                switch (_ecran)
                {
                    case EcranValeur.EcranModifier:
                        this.Text = "Modification des documents acquis";
                        break;
                    case EcranValeur.EcranFusionner:
                        this.Text = "Fusion de documents acquis";
                        break;
                    case EcranValeur.EcranDetacher:
                        this.Text = "Détachement de documents acquis";
                        break;
                    case EcranValeur.EcranModifierStatut:
                        break;
                    default:
                        break;
                }
                _lblNature.Text = "Nature des documents";
                _dtcDateReception.Enabled = false;
                // Initialiser's call saw an empty list and copied the first annotation. This call
                // compares all the documents and may disable and clear the box.
                GestionAnnotation();
            }
            else
            {
                switch (_ecran)
                {
                    case EcranValeur.EcranModifier:
                        this.Text = "Modification d'un document acquis";
                        break;
                    case EcranValeur.EcranModifierStatut:
                        break;
                    default:
                        break;
                }
                _lblNature.Text = "Nature du document";
            }
        }


        /// <summary>
        /// Méthode permettant de gérer le chargement du document en fonction de sa nature.
        /// </summary>
        /// <param name="pWf">Document.</param>
        private void CocherNatureDocument(WFDocument pWf)
        {
            switch (pWf.NatureDocument)
            {
                default: break;
                case NatureDocumentGedValeur.AutreDocument: _rdbAutresDoc.Checked = true; break;
                case NatureDocumentGedValeur.FactureAvoirClient: _rdbFactClients.Checked = true; break;
                case NatureDocumentGedValeur.FactureAvoirFournisseur: _rdbFactFournisseurs.Checked = true; break;
                case NatureDocumentGedValeur.ReleveBancaire: _rdbReleves.Checked = true; break;
            }
        }
        #endregion Initialisation

        #region Événements...

        /// <summary>
        /// Méthode permettant de gérer les boutons radios de nature de document.
        /// </summary>
        /// /// <param name="sender">Objet.</param>
        /// /// <param name="e">Evénement.</param>
        private void rdbFactFournisseurs_CheckedChanged(object sender, EventArgs e)
        {
            bool _activeBtn = true;

            if (_rdbFactFournisseurs.Checked)
                _natureDoc = NatureDocumentGedValeur.FactureAvoirFournisseur;
            else if (_rdbFactClients.Checked)
                _natureDoc = NatureDocumentGedValeur.FactureAvoirClient;
            else if (_rdbReleves.Checked)
                _natureDoc = NatureDocumentGedValeur.ReleveBancaire;
            else if (_rdbAutresDoc.Checked)
                _natureDoc = NatureDocumentGedValeur.AutreDocument;

            _btnValider.Enabled = true;

            GestionListeStatut();

            // For bank statements on the modify screen, Valider (without OCR) is enabled only when
            // PasEncoreEnvoye is selected. On other screens, for a document at SaisieManuelle or
            // Identification, both buttons are disabled when PasModifie or ARelire is selected.
            if (_natureDoc == NatureDocumentGedValeur.ReleveBancaire)
            {
                if (_ecran == EcranValeur.EcranModifier)
                {
                    _btnValider.Enabled = ((StatutSimplifieValeur)_cbxStatut.SelectedValue) == StatutSimplifieValeur.PasEncoreEnvoye;
                }
                else
                {
                    if (_doc.Statut == WFDocument.StatutValeur.SaisieManuelle || _doc.Statut == WFDocument.StatutValeur.Identification)
                    {
                        _activeBtn = (!(((StatutSimplifieValeur)_cbxStatut.SelectedValue) == StatutSimplifieValeur.PasModifie) && !(((StatutSimplifieValeur)_cbxStatut.SelectedValue) == StatutSimplifieValeur.ARelire));
                        _btnValider.Enabled = _activeBtn;
                    }
                }
            }

            // _activeBtn stays true except in the bank statement case above. The OCR button is
            // disabled whenever Autres is checked.
            _btnValiderOCR.Enabled = _activeBtn && !_rdbAutresDoc.Checked;
        }

        /// <summary>
        /// Méthode permettant de gérer la combo Statut.
        /// </summary>
        /// /// <param name="sender">Objet.</param>
        /// /// <param name="e">Evénement.</param>
        private void cbxStatut_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (StatutSelectionne() != _statutInitiale)
                _cbxStatut.SelectedValue = StatutSelectionne();
        }

        /// <summary>
        /// Permet de récupérer le statut simplifié depuis la combo box ou depuis le statut du document.
        /// </summary>
        /// <returns>Retourne le statut simplifié actuel</returns>
        private StatutSimplifieValeur StatutSelectionne()
        {
            // Before the combo is bound the list is empty, and when the document's status is not
            // offered nothing is selected: the document's own status then stands in for the selection.
            return (_ListeDesStatuts.Count != 0 && _cbxStatut.SelectedValue != null) ? (StatutSimplifieValeur)_cbxStatut.SelectedValue
                                                       : WorkflowOutils.TransformeWFdocumentStatut(_doc);
        }

        /// <summary>
        /// Gérer les statuts suivant le bouton "Valider sans renvoi à l'OCR ou Valider".
        /// </summary>
        /// <param name="sender">Source de l'événement.</param>
        /// <param name="pStatut">Le statut.</param>
        /// <returns></returns>
        private WFDocument.StatutValeur GestionValidationOCR(object sender, WFDocument.StatutValeur pStatut)
        {
            if (sender == _btnValiderOCR)
                pStatut = WFDocument.StatutValeur.Index;
            else
            {
                switch (pStatut)
                {
                    case WFDocument.StatutValeur.Index:
                        break;

                    case WFDocument.StatutValeur.NonRelu:
                        break;

                    case WFDocument.StatutValeur.Fondre:
                        break;

                    case WFDocument.StatutValeur.MauvaiseQualite:
                        break;

                    case WFDocument.StatutValeur.Valide:
                        break;

                    case WFDocument.StatutValeur.Corbeille:
                    // The workflow's own statuses, outside the OCR processing, stay as they are too.
                    case WFDocument.StatutValeur.EnAttenteOCR:
                    case WFDocument.StatutValeur.EnCoursOCR:
                    case WFDocument.StatutValeur.EnAttenteIndexationInterneAvecRetourOCR:
                    case WFDocument.StatutValeur.EnAttenteIndexationInterneSansRetourOCR:
                    case WFDocument.StatutValeur.EnAttenteIndexationExterneAvecRetourOCR:
                    case WFDocument.StatutValeur.EnAttenteIndexationExterneSansRetourOCR:
                    case WFDocument.StatutValeur.EnAttenteComptabilisationInterneAvecRetourOCR:
                    case WFDocument.StatutValeur.EnAttenteComptabilisationInterneSansRetourOCR:
                    case WFDocument.StatutValeur.EnAttenteComptabilisationExterneAvecRetourOCR:
                    case WFDocument.StatutValeur.EnAttenteComptabilisationExterneSansRetourOCR:
                        break;

                    case WFDocument.StatutValeur.Identification:
                        // The on-screen dates are compared with the first document's initial dates
                        // for every document. On the fusion and detach screens the date controls
                        // are never filled and keep the null set by InitializeComponent, so they
                        // count as changed whenever the first document has a date.
                        pStatut = (_dtcDateReception.Date != _dateReceptionInitiale || _dtPeriode.Date != _periodeInitiale) ? WFDocument.StatutValeur.Identification : WFDocument.StatutValeur.Fondre;
                        break;

                    case WFDocument.StatutValeur.SaisieManuelle:
                        pStatut = (_dtcDateReception.Date != _dateReceptionInitiale || _dtPeriode.Date != _periodeInitiale) ? WFDocument.StatutValeur.SaisieManuelle : WFDocument.StatutValeur.MauvaiseQualite;
                        break;

                    case WFDocument.StatutValeur.Cumul:
                        // Example: a Cumul document with both dates untouched becomes Valide; the
                        // same document with its period changed stays at Cumul.
                        pStatut = (_dtcDateReception.Date != _dateReceptionInitiale || _dtPeriode.Date != _periodeInitiale) ? WFDocument.StatutValeur.Cumul : WFDocument.StatutValeur.Valide;
                        break;

                    case WFDocument.StatutValeur.EnAttenteValidation:
                        pStatut = (_dtcDateReception.Date != _dateReceptionInitiale || _dtPeriode.Date != _periodeInitiale) ? WFDocument.StatutValeur.EnAttenteValidation : WFDocument.StatutValeur.Corbeille;
                        break;

                    default:
                        throw new ArgumentException();
                }
            }
            return pStatut;
        }

        /// <summary>
        /// Méthode permettant d'éxécuter la validation suivant l'écran sur lequel nous arrivons.
        /// </summary>
        /// <param name="sender">Source de l'événement.</param>
        /// <param name="e">Événement.</param>
        private void btnValider_Click(object sender, EventArgs e)
        {
            try
            {
                // Cas pour ne pas soumettre à l'OCR un document Autres dont le statut entre en mouvement à été coché.
                if (_rdbAutresDoc.Checked && StatutSelectionne() == StatutSimplifieValeur.PasEncoreEnvoye)
                {
                    MessageOutil.VALVIDEXInformation("On ne peut pas soumettre ce document à l'OCR.");
                    return;
                }

                // Si l'on est pas dans la validation du document et que l'on souhaite récupérer la décision de l'utilisateur.
                // Cela est utlisé par "Cumul document", lorsque l'on mosifie/détache un document celui-ci repasse par l'OCR.
                if (!_validerModification)
                {
                    // No document is touched in this mode; TraiterDocument later replays the
                    // choice on a saving instance.
                    _choixValidation = (sender == _btnValiderOCR) ? ChoixModificationValeur.ValiderAvecOCR : ChoixModificationValeur.ValiderSansOCR;
                    this.DialogResult = DialogResult.OK;
                    return;
                }

                DateTime _now;
                switch (_ecran)
                {
                    #region EcranModifier

                    case EcranValeur.EcranModifier:
                        foreach (var document in _listeDoc)
                        {
                            // A status left as it was stays each document's own, then goes through
                            // the validation with or without OCR.
                            StatutSimplifieValeur _statut = StatutSelectionne();
                            document.Statut = GestionValidationOCR(sender, _statut == _statutInitiale ? document.Statut : WorkflowOutils.TransformeStatuSimpleEnStatut(_statut, true));
                            // The reception date and period shown on screen are written to each
                            // document. With several documents these are the first document's
                            // values loaded by Initialiser.
                            document.DocumentBase.DateReception = _dtcDateReception.Date;
                            document.DocumentBase.Periode = _dtPeriode.Date;

                            // The annotation is written only while the box is enabled.
                            // GestionAnnotation disables the box when the documents' annotations
                            // differ, so differing annotations are kept.
                            if (_tbxAnnotation.Enabled)
                                document.DocumentBase.Annotation = _tbxAnnotation.Text;

                            document.ModifierNature(_natureDoc);
                        }
                        break;

                    #endregion EcranModifier
                    #region EcranModifierStatut

                    case EcranValeur.EcranModifierStatut:
                        // Collects only the documents that GestionStatut selects. The list is sent
                        // in one call after the loop, even when it is empty.
                        List<KeyValuePair<ReferenceTechnique, string>> _listeValidation = new List<KeyValuePair<ReferenceTechnique, string>>();
                        foreach (var document in _listeDoc)
                        {
                            // This screen writes document.Periode rather than
                            // DocumentBase.Periode, and never writes the reception date.
                            document.Periode = _dtPeriode.Date;

                            if (_tbxAnnotation.Enabled)
                                document.DocumentBase.Annotation = _tbxAnnotation.Text;

                            document.ModifierNature(_natureDoc);

                            //Gestion de la modification du status sur le wf document suivant les règles d'avant.
                            GestionStatut(document, ref _listeValidation);
                        }
                        ServiceB2B.ValiderDocuments(Environnement.InfoCabinet, _listeValidation);
                        break;

                    #endregion EcranModifierStatut
                    #region EcranFusionner, EcranDetacher

                    case EcranValeur.EcranFusionner:
                    case EcranValeur.EcranDetacher:
                        // Each document is passed to the B2B service inside the loop, before the
                        // GED and workflow saves below.
                        foreach (var document in _listeDoc)
                        {
                            document.Statut = GestionValidationOCR(sender, document.Statut);
                            ServiceB2B.ValiderDocument(Environnement.InfoCabinet, document.ReferenceTechnique, document.IdDocument);
                        }
                        break;

                    #endregion EcranFusionner, EcranDetacher

                    default:
                        // Reached for Erreur, Inconnu or any other unlisted screen; the catch
                        // below turns it into DialogResult.No.
                        throw new NotImplementedException();
                }

                // One timestamp is shared by every document saved in this call.
                _now = DateTime.Now;

                if (_listeDoc.Count > 0)
                {
                    List<DocumentGedBase> _listeDocumentGedBase = new List<DocumentGedBase>();
                    foreach (var _wf in _listeDoc)
                    {
                        _listeDocumentGedBase.Add(_wf.DocumentBase);
                        // Only documents now at Index, that is sent back to OCR, get their OCR
                        // entry and acquisition times set.
                        if (_wf.Statut == WFDocument.StatutValeur.Index)
                        {
                            _wf.Stats.DateEntreeOCR = _now;
                            _wf.DateHeureAcquisition = _now;
                        }
                    }
                    // The GED bases are saved before the workflow documents. Both calls take the
                    // list by ref, and the first entry is read only after the workflow save.
                    ServiceGed.ModifierGedDocuments(Environnement.InfoCabinet, ref _listeDocumentGedBase);

                    ServiceMetierWorkflow.ModifierDocuments(Environnement.InfoCabinet, ref _listeDoc);
                    _periodeModifiee = _listeDoc[0].Periode;
                    _statutModifiee = WorkflowOutils.TransformeWFdocumentStatut(_listeDoc[0]);
                }
                // In TraiterDocument the form is never shown, so this only sets the property.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageOutil.VALVIDEXErreur(ex.Message);
                Loggers.Default.Error("ModifierWFDocuments.btnValider_Click(object sender, EventArgs e)", ex);
                // DialogResult.No also closes a shown dialog, and the Afficher overloads count it
                // as a failure.
                this.DialogResult = DialogResult.No;
            }
        }

        /// <summary>
        /// Méthode permettant de gérer l'état (activé ou non) d'un bouton en fonction d'une date initiale et d'un VALVIDEXDate.
        /// </summary>
        /// <param name="pPeriodeInitiale">Date de départ.</param>
        /// <param name="pComposantDate">Composant date.</param>
        /// <param name="pButton">Boutton à activé ou non.</param>
        private void EtatBouton(DateTime? pPeriodeInitiale, VALVIDEXDate pComposantDate, VALVIDEXButton pButton)
        {
            if (pPeriodeInitiale != pComposantDate.Date)
                pButton.Enabled = true;
            else
                pButton.Enabled = false;
        }

        /// <summary>
        /// Méthode permettant d'afficher ou non l'annotation si celle-ci est différente ou non entre les documents.
        /// </summary>
        private void GestionAnnotation()
        {
            bool _identique = true;
            for (int i = 0; i < _listeDoc.Count; i++)
            {
                if (_listeDoc[i].DocumentBase.Annotation != _doc.DocumentBase.Annotation)
                {
                    _identique = false;
                    break;
                }
            }
            if (_identique)
            {
                _tbxAnnotation.Text = _doc.DocumentBase.Annotation;
            }
            else
            {
                _tbxAnnotation.Enabled = false;
                _tbxAnnotation.Clear();
            }
        }

        #endregion Événement

        #region Code généré automatiquement

        /// <summary>
        /// The using blocks in the static entry points trigger this. It disposes the designer's
        /// components container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Panels are docked Top (warning, 85 high, hidden at first), Bottom
        /// (buttons, 36) and Fill (edit fields, 271); 85 + 271 + 36 = 392, the client height.
        /// Controls added later dock first, so the Fill panel, added first, takes the space left
        /// over. Abandonner has DialogResult.Abort and is the CancelButton, so Escape closes with
        /// Abort. The OCR button starts hidden and disabled, and the annotation is limited to 100
        /// characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this._pnlAvertissement = new VALVIDEXPanel();
            this._lblMessage = new VALVIDEXLabel();
            this._lblAttention = new VALVIDEXLabel();
            this._pnlBoutons = new VALVIDEXPanel();
            this._btnValiderOCR = new VALVIDEXButton();
            this._btnValider = new VALVIDEXButton();
            this._btnAbandonner = new VALVIDEXButton();
            this._pnlModif = new VALVIDEXPanel();
            this._lblAnnotation = new VALVIDEXLabel();
            this._tbxAnnotation = new VALVIDEXTextBox();
            this._lblStatut = new Label();
            this._cbxStatut = new VALVIDEXComboBox();
            this._dtPeriode = new VALVIDEXDateSansJour(this.components);
            this._rdbAutresDoc = new VALVIDEXRadioButton();
            this._rdbReleves = new VALVIDEXRadioButton();
            this._rdbFactClients = new VALVIDEXRadioButton();
            this._rdbFactFournisseurs = new VALVIDEXRadioButton();
            this._lblNature = new VALVIDEXLabel();
            this._dtcDateReception = new VALVIDEXDate();
            this._lblDateDeReception = new VALVIDEXLabel();
            this._lblPeriode = new VALVIDEXLabel();
            this._pnlAvertissement.SuspendLayout();
            this._pnlBoutons.SuspendLayout();
            this._pnlModif.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlAvertissement
            // 
            this._pnlAvertissement.Controls.Add(this._lblMessage);
            this._pnlAvertissement.Controls.Add(this._lblAttention);
            this._pnlAvertissement.Dock = DockStyle.Top;
            this._pnlAvertissement.Location = new Point(0, 0);
            this._pnlAvertissement.Name = "pnlAvertissement";
            this._pnlAvertissement.Size = new Size(475, 85);
            this._pnlAvertissement.TabIndex = 0;
            this._pnlAvertissement.Visible = false;
            // 
            // _lblMessage
            // 
            this._lblMessage.Location = new Point(9, 32);
            this._lblMessage.Name = "lblMessage";
            this._lblMessage.Size = new Size(454, 48);
            this._lblMessage.TabIndex = 1;
            this._lblMessage.Text = ".";
            // 
            // _lblAttention
            // 
            this._lblAttention.AutoSize = true;
            this._lblAttention.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            this._lblAttention.Location = new Point(12, 4);
            this._lblAttention.Name = "lblAttention";
            this._lblAttention.Size = new Size(72, 13);
            this._lblAttention.TabIndex = 0;
            this._lblAttention.Text = "ATTENTION:";
            // 
            // _pnlBoutons
            // 
            this._pnlBoutons.Controls.Add(this._btnValiderOCR);
            this._pnlBoutons.Controls.Add(this._btnValider);
            this._pnlBoutons.Controls.Add(this._btnAbandonner);
            this._pnlBoutons.Dock = DockStyle.Bottom;
            this._pnlBoutons.Location = new Point(0, 356);
            this._pnlBoutons.Name = "pnlBoutons";
            this._pnlBoutons.Size = new Size(475, 36);
            this._pnlBoutons.TabIndex = 0;
            // 
            // _btnValiderOCR
            // 
            this._btnValiderOCR.Action = ImagesActions.TypeActionValeur.OK;
            this._btnValiderOCR.Enabled = false;
            this._btnValiderOCR.ImageIndex = 3;
            this._btnValiderOCR.Location = new Point(5, 6);
            this._btnValiderOCR.Name = "btnValiderOCR";
            this._btnValiderOCR.Size = new Size(170, 23);
            this._btnValiderOCR.TabIndex = 0;
            this._btnValiderOCR.Text = "Valider avec renvoi à l'OCR";
            this._btnValiderOCR.UseVisualStyleBackColor = true;
            this._btnValiderOCR.Visible = false;
            this._btnValiderOCR.Click += new EventHandler(this.btnValider_Click);
            // 
            // _btnValider
            // 
            this._btnValider.Action = ImagesActions.TypeActionValeur.OK;
            this._btnValider.ImageIndex = 3;
            this._btnValider.Location = new Point(288, 6);
            this._btnValider.Name = "btnValider";
            this._btnValider.Size = new Size(75, 23);
            this._btnValider.TabIndex = 1;
            this._btnValider.Text = "&Valider";
            this._btnValider.UseVisualStyleBackColor = true;
            this._btnValider.Click += new EventHandler(this.btnValider_Click);
            // 
            // _btnAbandonner
            // 
            this._btnAbandonner.Action = ImagesActions.TypeActionValeur.Abandonner;
            this._btnAbandonner.DialogResult = DialogResult.Abort;
            this._btnAbandonner.ImageIndex = 0;
            this._btnAbandonner.Location = new Point(369, 6);
            this._btnAbandonner.Name = "btnAbandonner";
            this._btnAbandonner.Size = new Size(94, 23);
            this._btnAbandonner.TabIndex = 2;
            this._btnAbandonner.Text = "&Abandonner";
            this._btnAbandonner.UseVisualStyleBackColor = true;
            // 
            // _pnlModif
            // 
            this._pnlModif.Controls.Add(this._lblAnnotation);
            this._pnlModif.Controls.Add(this._tbxAnnotation);
            this._pnlModif.Controls.Add(this._lblStatut);
            this._pnlModif.Controls.Add(this._cbxStatut);
            this._pnlModif.Controls.Add(this._dtPeriode);
            this._pnlModif.Controls.Add(this._rdbAutresDoc);
            this._pnlModif.Controls.Add(this._rdbReleves);
            this._pnlModif.Controls.Add(this._rdbFactClients);
            this._pnlModif.Controls.Add(this._rdbFactFournisseurs);
            this._pnlModif.Controls.Add(this._lblNature);
            this._pnlModif.Controls.Add(this._dtcDateReception);
            this._pnlModif.Controls.Add(this._lblDateDeReception);
            this._pnlModif.Controls.Add(this._lblPeriode);
            this._pnlModif.Dock = DockStyle.Fill;
            this._pnlModif.Location = new Point(0, 85);
            this._pnlModif.Name = "pnlModif";
            this._pnlModif.Size = new Size(475, 271);
            this._pnlModif.TabIndex = 1;
            // 
            // _lblAnnotation
            // 
            this._lblAnnotation.AutoSize = true;
            this._lblAnnotation.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            this._lblAnnotation.Location = new Point(4, 206);
            this._lblAnnotation.Name = "lblAnnotation";
            this._lblAnnotation.Size = new Size(58, 13);
            this._lblAnnotation.TabIndex = 11;
            this._lblAnnotation.Text = "Annotation";
            // 
            // _tbxAnnotation
            // 
            this._tbxAnnotation.AcceptsReturn = true;
            this._tbxAnnotation.BackColor = SystemColors.Window;
            this._tbxAnnotation.ForeColor = SystemColors.WindowText;
            this._tbxAnnotation.Location = new Point(15, 222);
            this._tbxAnnotation.MaxLength = 100;
            this._tbxAnnotation.Multiline = true;
            this._tbxAnnotation.Name = "tbxAnnotation";
            this._tbxAnnotation.Size = new Size(402, 37);
            this._tbxAnnotation.TabIndex = 12;
            // 
            // _lblStatut
            // 
            this._lblStatut.AutoSize = true;
            this._lblStatut.Location = new Point(64, 182);
            this._lblStatut.Name = "label1";
            this._lblStatut.Size = new Size(41, 13);
            this._lblStatut.TabIndex = 9;
            this._lblStatut.Text = "Statut :";
            // 
            // _cbxStatut
            // 
            this._cbxStatut.BackColor = SystemColors.Window;
            this._cbxStatut.DropDownStyle = ComboBoxStyle.DropDownList;
            this._cbxStatut.FormattingEnabled = true;
            this._cbxStatut.Location = new Point(111, 179);
            this._cbxStatut.Name = "cbxStatut";
            this._cbxStatut.Size = new Size(215, 21);
            this._cbxStatut.TabIndex = 10;
            this._cbxStatut.SelectedIndexChanged += new EventHandler(this.cbxStatut_SelectedIndexChanged);
            // 
            // _dtPeriode
            // 
            this._dtPeriode.BackColor = Color.White;
            this._dtPeriode.BorderStyle = BorderStyle.Fixed3D;
            this._dtPeriode.Date = null;
            this._dtPeriode.LectureSeule = false;
            this._dtPeriode.Location = new Point(111, 127);
            this._dtPeriode.Name = "dtPeriode";
            this._dtPeriode.Size = new Size(68, 20);
            this._dtPeriode.TabIndex = 6;
            // 
            // _rdbAutresDoc
            // 
            this._rdbAutresDoc.AutoSize = true;
            this._rdbAutresDoc.Location = new Point(17, 95);
            this._rdbAutresDoc.Name = "rdbAutresDoc";
            this._rdbAutresDoc.Size = new Size(110, 17);
            this._rdbAutresDoc.TabIndex = 4;
            this._rdbAutresDoc.TabStop = true;
            this._rdbAutresDoc.Text = "Autres documents";
            this._rdbAutresDoc.UseVisualStyleBackColor = true;
            this._rdbAutresDoc.CheckedChanged += new EventHandler(this.rdbFactFournisseurs_CheckedChanged);
            // 
            // _rdbReleves
            // 
            this._rdbReleves.AutoSize = true;
            this._rdbReleves.Location = new Point(17, 72);
            this._rdbReleves.Name = "rdbReleves";
            this._rdbReleves.Size = new Size(113, 17);
            this._rdbReleves.TabIndex = 3;
            this._rdbReleves.TabStop = true;
            this._rdbReleves.Text = "Relevés bancaires";
            this._rdbReleves.UseVisualStyleBackColor = true;
            this._rdbReleves.CheckedChanged += new EventHandler(this.rdbFactFournisseurs_CheckedChanged);
            // 
            // _rdbFactClients
            // 
            this._rdbFactClients.AutoSize = true;
            this._rdbFactClients.Location = new Point(17, 49);
            this._rdbFactClients.Name = "rdbFactClients";
            this._rdbFactClients.Size = new Size(132, 17);
            this._rdbFactClients.TabIndex = 2;
            this._rdbFactClients.TabStop = true;
            this._rdbFactClients.Text = "Factures/avoirs clients";
            this._rdbFactClients.UseVisualStyleBackColor = true;
            this._rdbFactClients.CheckedChanged += new EventHandler(this.rdbFactFournisseurs_CheckedChanged);
            // 
            // _rdbFactFournisseurs
            // 
            this._rdbFactFournisseurs.AutoSize = true;
            this._rdbFactFournisseurs.Location = new Point(17, 26);
            this._rdbFactFournisseurs.Name = "rdbFactFournisseurs";
            this._rdbFactFournisseurs.Size = new Size(158, 17);
            this._rdbFactFournisseurs.TabIndex = 1;
            this._rdbFactFournisseurs.TabStop = true;
            this._rdbFactFournisseurs.Text = "Factures/avoirs fournisseurs";
            this._rdbFactFournisseurs.UseVisualStyleBackColor = true;
            this._rdbFactFournisseurs.CheckedChanged += new EventHandler(this.rdbFactFournisseurs_CheckedChanged);
            // 
            // _lblNature
            // 
            this._lblNature.AutoSize = true;
            this._lblNature.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            this._lblNature.Location = new Point(4, 10);
            this._lblNature.Name = "lblNature";
            this._lblNature.Size = new Size(107, 13);
            this._lblNature.TabIndex = 0;
            this._lblNature.Text = "Nature du document ";
            // 
            // _dtcDateReception
            // 
            this._dtcDateReception.BackColor = Color.White;
            this._dtcDateReception.BorderStyle = BorderStyle.Fixed3D;
            this._dtcDateReception.Date = null;
            this._dtcDateReception.LectureSeule = false;
            this._dtcDateReception.Location = new Point(111, 153);
            this._dtcDateReception.Name = "dtcDateReception";
            this._dtcDateReception.Size = new Size(81, 20);
            this._dtcDateReception.TabIndex = 8;
            // 
            // _lblDateDeReception
            // 
            this._lblDateDeReception.AutoSize = true;
            this._lblDateDeReception.Location = new Point(8, 157);
            this._lblDateDeReception.Name = "lblDateDeReception";
            this._lblDateDeReception.Size = new Size(98, 13);
            this._lblDateDeReception.TabIndex = 7;
            this._lblDateDeReception.Text = "Date de réception :";
            // 
            // _lblPeriode
            // 
            this._lblPeriode.AutoSize = true;
            this._lblPeriode.Location = new Point(56, 131);
            this._lblPeriode.Name = "valvidexLabel2";
            this._lblPeriode.Size = new Size(52, 13);
            this._lblPeriode.TabIndex = 5;
            this._lblPeriode.Text = "Période : ";
            // 
            // ModifierWFDocument
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this._btnAbandonner;
            this.ClientSize = new Size(475, 392);
            this.Controls.Add(this._pnlModif);
            this.Controls.Add(this._pnlBoutons);
            this.Controls.Add(this._pnlAvertissement);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModifierWFDocument";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Modification d'un document acquis";
            this._pnlAvertissement.ResumeLayout(false);
            this._pnlAvertissement.PerformLayout();
            this._pnlBoutons.ResumeLayout(false);
            this._pnlModif.ResumeLayout(false);
            this._pnlModif.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Row of the status combo: GestionListeStatut binds ValueMember to Statut and
        /// DisplayMember to Texte.
        /// </summary>
        private class BindingStatut
        {
            public BindingStatut(StatutSimplifieValeur pStatut, string pTexte)
            {
                Statut = pStatut;
                Texte = pTexte;
            }

            /// <summary>
            /// This constructor fills StatutValeur and leaves Statut at its default, while the
            /// combo reads only Statut.
            /// </summary>
            public BindingStatut(WFDocument.StatutValeur pStatutValeur, string pTexte)
            {
                StatutValeur = pStatutValeur;
                Texte = pTexte;
            }

            public BindingStatut() { }


            public StatutSimplifieValeur Statut { get; set; }
            public WFDocument.StatutValeur StatutValeur { get; set; }
            public string Texte { get; set; }
        }


        /// <summary>
        /// Permet de connaître le bouton appuyé par l'utilisateur.
        /// </summary>
        public enum ChoixModificationValeur
        {
            /// <summary>
            /// Returned by the third Afficher only when an exception reaches its catch.
            /// </summary>
            Erreur = -2,
            Inconnu = -1,
            /// <summary>
            /// Abandonner is 0, the default value of the field, so a form that never set
            /// _choixValidation still reports Abandonner.
            /// </summary>
            Abandonner = 0,
            ValiderAvecOCR = 1,
            ValiderSansOCR = 2,
            /// <summary>
            /// Noms lus par les appelants de WorkflowInterop (fusion, détachement) : ils désignent les mêmes choix.
            /// </summary>
            Annuler = Abandonner,
            /// <summary>
            /// The aliases share their target's value, so comparisons treat them as the same
            /// choice. A switch cannot list both names as cases, and ToString may give either name.
            /// </summary>
            Quitter = Abandonner,
            DefautSansIndex = ValiderAvecOCR,
            DefautSansOCR = ValiderSansOCR,
            /// <summary>
            /// Prise en charge manuelle de l'OCR : jamais rendue par cette fenêtre.
            /// </summary>
            GererManuellementOCR = 3,
        }

        /// <summary>
        /// On indique l'écran à charger grâce à cette énumération.
        /// </summary>
        public enum EcranValeur
        {
            /// <summary>
            /// Erreur and Inconnu match no case in Initialiser's screen switch, and
            /// btnValider_Click throws NotImplementedException for them.
            /// </summary>
            Erreur = -2,
            Inconnu = -1,
            EcranModifier = 0,
            EcranFusionner = 1,
            EcranDetacher = 2,
            EcranModifierStatut = 3,
            /// <summary>
            /// Noms lus par les appelants (WorkflowInterop, DetailLot) : ils désignent les mêmes écrans.
            /// Aucun est l'écran de modification simple, hors mode statut.
            /// </summary>
            Modifier = EcranModifier,
            Fusionner = EcranFusionner,
            Detacher = EcranDetacher,
            Statut = EcranModifierStatut,
            /// <summary>
            /// Aucun equals EcranModifier, so it gets the modify screen's layout and save path
            /// everywhere.
            /// </summary>
            Aucun = EcranModifier
        }

        #endregion
    }
}
