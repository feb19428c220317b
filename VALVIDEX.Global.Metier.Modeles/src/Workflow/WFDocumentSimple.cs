using System;
namespace VALVIDEX.Global.Metier.Modeles.Workflow
{
    /// <summary>
    /// Entitée document du Workflow
    /// </summary>
    [Serializable]
    public class WFDocumentSimple : IWFDocument
    {
        #region Enumérations
        /// <summary>
        /// Statuts possibles des documents : passage entre les différentes phases de leur cycle de vie
        /// Valeurs entières après compilation :
        /// Ids en base de données ; ordre de transmission entre les services
        /// </summary>
        public enum StatutSimplifieValeur 
        { 
            /// <summary>
            /// Erreur and Inconnu are negative so they sit outside the 0..5 range used as database
            /// ids and as the order in which services hand a document on.
            /// </summary>
            Erreur = -2,
            /// <summary>
            /// Inconnu is returned by TransformeWFdocumentStatut when the detailed status is
            /// Inconnu; TransformeIntEnTraitementOCR never produces it.
            /// </summary>
            Inconnu = -1,
            /// <summary>
            /// Le document est en attente d'un traitement OCR
            /// </summary>
            [VALVIDEX.Framework.Metier.ChaineEnumAttribute("En attente d'OCR")]
            EnAttenteOCR = 0,
            /// <summary>
            /// Le document est en attente d'une indexation interne
            /// </summary>
            [VALVIDEX.Framework.Metier.ChaineEnumAttribute("En attente d'indexation interne")]
            EnAttenteIndexationInterne = 1,
            /// <summary>
            /// Le document est en attente d'une indexation externe
            /// </summary>
            [VALVIDEX.Framework.Metier.ChaineEnumAttribute("En attente d'indexation externe")]
            EnAttenteIndexationExterne = 2,
            /// <summary>
            /// Le document est en attente d'une comptabilisation interne
            /// </summary>
            [VALVIDEX.Framework.Metier.ChaineEnumAttribute("En attente de comptabilisation interne")]
            EnAttenteComptabilisationInterne = 3,
            /// <summary>
            /// Le document est en attente d'une comptabilisation externe
            /// </summary>
            [VALVIDEX.Framework.Metier.ChaineEnumAttribute("En attente de comptabilisation externe")]
            EnAttenteComptabilisationExterne = 4,
            /// <summary>
            /// Le document est absent
            /// </summary>
            Absent = 5,
            /// <summary>
            /// Choix de modification : le document n'est pas encore envoyé à l'OCR
            /// </summary>
            [VALVIDEX.Framework.Metier.ChaineEnumAttribute("Pas encore envoyé à l'OCR")]
            PasEncoreEnvoye = 6,
            /// <summary>
            /// Choix de modification : le document est à relire
            /// </summary>
            [VALVIDEX.Framework.Metier.ChaineEnumAttribute("Relire")]
            Relire = 7,
            /// <summary>
            /// Choix de modification : le document est validé
            /// </summary>
            [VALVIDEX.Framework.Metier.ChaineEnumAttribute("Valide")]
            Valide = 8,
            /// <summary>
            /// Choix de modification : le document reste à relire
            /// </summary>
            [VALVIDEX.Framework.Metier.ChaineEnumAttribute("A relire")]
            ARelire = 9,
            /// <summary>
            /// Choix de modification : le statut n'est pas modifié
            /// </summary>
            [VALVIDEX.Framework.Metier.ChaineEnumAttribute("Pas modifié")]
            PasModifie = 10,
            /// <summary>
            /// Le document attend sa validation
            /// </summary>
            [VALVIDEX.Framework.Metier.ChaineEnumAttribute("En attente de validation")]
            DocumentEnAttenteValidation = 11,
            /// <summary>
            /// Le document est rejeté
            /// </summary>
            [VALVIDEX.Framework.Metier.ChaineEnumAttribute("Rejeté")]
            DocumentRejete = 12
        }
        #endregion

        #region Attributs
        /// <summary>
        /// L'ID du document dans le workflow
        /// </summary>
        private String _idDocument;
        /// <summary>
        /// Fait le lien entre ce document et le document GED
        /// </summary>
        VALVIDEX.Global.Metier.Modeles.Reference.ReferenceTechnique _referenceTechnique;
        /// <summary>
        /// La période de ce document. Non renseignable
        /// </summary>
        private Nullable<DateTime> _periode;
        /// <summary>
        /// Indique si ce document doit être assaillit d'OCR ou non. Non renseignable
        /// </summary>
        private Nullable<Boolean> _estOcrRecquis;
        /// <summary>
        /// Est ce que le document a été assaillit d'OCR ?
        /// </summary>
        private Nullable<Boolean> _estOcrExecute;
        /// <summary>
        /// Le document est il traité par le système interne ou a été envoyé chez le prestataire informatique
        /// </summary>
        private Nullable<WFDocument.TraiteValeur> _traite;
        /// <summary>
        /// Le document est il en attente OCR, indexation interne, indexation externe, comptabilisation interne,
        /// comptabilisation externe
        /// </summary>
        private Nullable<WFDocument.StatutValeur> _statut;
        /// <summary>
        /// Le document est il traité chez le prestataire informatique ?
        /// </summary>
        private Nullable<Boolean> _aTraiterEnEntreprise;
        /// <summary>
        /// Le document est il interne ou externe
        /// </summary>
        private Nullable<VALVIDEX.Global.Metier.Modeles.Demat.InterneExterneValeur> _interneExterne;
        /// <summary>
        /// La date d'aquisition
        /// </summary>
        private DateTime _dateHeureAcquisition;
        /// <summary>
        /// Indique si ce document doit être ajouté à l'index ou non
        /// </summary>
        private bool _indexAjouter;
        /// <summary>
        /// La source d'origine du document
        /// </summary>
        private int _origine;
        /// <summary>
        /// Doit vérifier les doublons ?
        /// </summary>
        private bool _gererDoublon;
        /// <summary>
        /// Inclure l'indexation externe
        /// </summary>
        private WorkflowTypeTraitementValeurs _typeWorkflow;
        /// <summary>
        /// Version GED du document associe
        /// </summary>
        private int _versionGedDocument;
        /// <summary>
        /// Nature du document associe en GED
        /// </summary>
        private VALVIDEX.Global.Metier.Modeles.Ged.NatureDocumentGedValeur _natureDocument;
        #endregion

        #region Propriétés Supplémentaire Workflow 2.0
        /// <summary>
        /// Added for Workflow 2.0. Unlike the older date fields it is not nullable, so a document
        /// built without it keeps DateTime.MinValue.
        /// </summary>
        public DateTime DateHeureAcquisition 
        { 
            get 
            { 
                return _dateHeureAcquisition; 
            } 
            set 
            {
                _dateHeureAcquisition = value; 
            } 
        }
        /// <summary>
        /// The workflow type decides whether the external indexing step applies to this document.
        /// </summary>
        public WorkflowTypeTraitementValeurs TypeWorkflow { get { return _typeWorkflow; } set { _typeWorkflow = value; } }
        public int VersionGedDocument { get { return _versionGedDocument; } set { _versionGedDocument = value; } }
        public Ged.NatureDocumentGedValeur NatureDocument { get { return _natureDocument; } set { _natureDocument = value; } }
        #endregion

        #region Constructeurs
        /// <summary>
        /// <para>Constructeur standard</para>
        /// </summary>
        public WFDocumentSimple() 
        {
        }

        /// <summary>
        /// <para>Constructeur exhaustif</para>
        /// </summary>
        /// <param name="pReferenceTechnique">La reference technique : sert de clé primaire</param>
        /// <param name="pIdDocument">L'ID du document dans le Workflow</param>
        /// <param name="pPeriode">La période (date)</param>
        /// <param name="pDateHeureAcquisition">la DateHeureAcquisition</param>
        /// <param name="pOcrRequis">Indique si un OCR est requis</param>
        /// <param name="pOcrExecute">Indique si un OCR est executé</param>
        /// <param name="pTraite">Le document est interne ou externe</param>
        /// <param name="pATraiterEnEntreprise">Le document doit il être traité chez le prestataire informatique ?</param>
        /// <param name="pIndexAAjouter">Le document doit il être ajouté a l'index ? (comptable)</param>
        /// <param name="pGererDoublon">Doit vérifier les doublons ?</param>
        /// <param name="pTypeWorkflow">type du workflow du document</param>
        /// <param name="pVersionGedDocument">version GED du document associe</param>
        /// <param name="pNatureDocument">Type de document en GED</param>
        public WFDocumentSimple(VALVIDEX.Global.Metier.Modeles.Reference.ReferenceTechnique pReferenceTechnique,
                               String pIdDocument,
                               Nullable<DateTime> pPeriode,
                               DateTime pDateHeureAcquisition,
                               Nullable<Boolean> pOcrRequis,
                               Nullable<Boolean> pOcrExecute,
                               Nullable<WFDocument.TraiteValeur> pTraite,
                               Nullable<Boolean> pATraiterEnEntreprise,
                               Boolean pIndexAAjouter,
                               Boolean pGererDoublon,
                               WorkflowTypeTraitementValeurs pTypeWorkflow,
                               int pVersionGedDocument,
                               Ged.NatureDocumentGedValeur pNatureDocument
                               )
        {
            // This overload keeps the nullable values as given, so a null OCR or handling flag
            // stays null and later makes Statut come out as Inconnu or Absent.
            _referenceTechnique = pReferenceTechnique;
            _idDocument = pIdDocument;
            _periode = pPeriode;
            _dateHeureAcquisition = pDateHeureAcquisition;
            _estOcrRecquis = pOcrRequis;
            _estOcrExecute = pOcrExecute;
            _traite = pTraite;
            _aTraiterEnEntreprise = pATraiterEnEntreprise;
            _indexAjouter = pIndexAAjouter;
            _gererDoublon = pGererDoublon;
            this._typeWorkflow = pTypeWorkflow;
            // Only this constructor sets the GED version; all the others leave it at 0.
            this._versionGedDocument = pVersionGedDocument;
            this._natureDocument = pNatureDocument;
        }

        /// <summary>
        /// <para>Constructeur exhaustif</para>
        /// </summary>
        /// <param name="pReferenceTechnique">La reference technique : sert de clé primaire</param>
        /// <param name="pIdDocument">L'ID du document dans le Workflow</param>
        /// <param name="pPeriode">La période (date)</param>
        /// <param name="pDateHeureAcquisition">la DateHeureAcquisition</param>
        /// <param name="pOcrRequis">Indique si un OCR est requis</param>
        /// <param name="pOcrExecute">Indique si un OCR est executé</param>
        /// <param name="pTraite">Le document est interne ou externe</param>
        /// <param name="pATraiterEnEntreprise">Le document doit il être traité chez le prestataire informatique ?</param>
        /// <param name="pIndexAAjouter">Le document doit il être ajouté a l'index ? (comptable)</param>
        /// <param name="pGererDoublon">Doit vérifier les doublons ?</param>
        /// <param name="pTypeWorkflow">Est ce que le workflow prend en compte l'indexation Externe ? (client redevance)</param>
        /// <param name="pNatureDocument">Nature du document associe en GED</param>
        public WFDocumentSimple(VALVIDEX.Global.Metier.Modeles.Reference.ReferenceTechnique pReferenceTechnique,
                               String pIdDocument,
                               Nullable<DateTime> pPeriode,
                               DateTime pDateHeureAcquisition,
                               Boolean pOcrRequis,
                               Boolean pOcrExecute,
                               WFDocument.TraiteValeur pTraite,
                               Boolean pATraiterEnEntreprise,
                               Boolean pIndexAAjouter,
                               Boolean pGererDoublon,
                               WorkflowTypeTraitementValeurs pTypeWorkflow,
                               Ged.NatureDocumentGedValeur pNatureDocument
                               )
        {
            _referenceTechnique = pReferenceTechnique;
            _idDocument = pIdDocument;
            _periode = pPeriode;
            _dateHeureAcquisition = pDateHeureAcquisition;
            // The boolean arguments are wrapped in nullables, so documents built here always have
            // OCR, handling and company flags set.
            _estOcrRecquis = new Nullable<Boolean>(pOcrRequis);
            _estOcrExecute = new Nullable<Boolean>(pOcrExecute);
            _traite =  new Nullable<WFDocument.TraiteValeur>(pTraite);
            _aTraiterEnEntreprise = new Nullable<Boolean>(pATraiterEnEntreprise);
            _indexAjouter = pIndexAAjouter;
            // This overload sets no GED version, so VersionGedDocument stays 0.
            this._gererDoublon = pGererDoublon;
            this._typeWorkflow = pTypeWorkflow;
            this._natureDocument = pNatureDocument;
        }

        /// <summary>
        /// <para>Constructeur sans RT</para>
        /// </summary>
        /// <param name="pIdDocument">L'identifiant en Workflow du document</param>
        /// <param name="pPeriode">La période (date) du document</param>
        /// <param name="pDateHeureAcquisition">la DateHeureAcquisition</param>
        /// <param name="pOcrRequis">Est ce que ce document requiert de l'OCR ? Non renseignable</param>
        /// <param name="pOcrExecute">Est ce que l'ocr a été exécuté sur ce document ? Non renseignable</param>
        /// <param name="pTraite">Le document est interne ou externe</param>
        /// <param name="pATraiterEnEntreprise">Le document doit il être traité chez le prestataire informatique ?</param>
        /// <param name="pNatureDocument">Nature du document associe en GED</param>
        public WFDocumentSimple(String pIdDocument, 
                               Nullable<DateTime> pPeriode,
                               DateTime pDateHeureAcquisition,
                               Boolean pOcrRequis,
                               Boolean pOcrExecute,
                               WFDocument.TraiteValeur pTraite,
                               Boolean pATraiterEnEntreprise,
                               Ged.NatureDocumentGedValeur pNatureDocument
                               )
        {
            // No technical reference is given here, so ReferenceTechnique keeps the default of its
            // type until it is set.
            _idDocument = pIdDocument;
            _periode = pPeriode;
            _dateHeureAcquisition = pDateHeureAcquisition;
            _estOcrRecquis = new Nullable<Boolean>(pOcrRequis);
            _estOcrExecute = new Nullable<Boolean>(pOcrExecute);
            _traite = new Nullable<WFDocument.TraiteValeur>(pTraite);
            _aTraiterEnEntreprise = new Nullable<Boolean>(pATraiterEnEntreprise);
            this._natureDocument = pNatureDocument;
        }
        
        /// <summary>
        /// <para>Constructeur sans RT</para> 
        /// </summary>
        /// <param name="pIdDocument"></param>
        /// <param name="pPeriode">La période (date) du document</param>
        /// <param name="pOcrRequis">Est ce que ce document requiert de l'OCR ? Non renseignable</param>
        /// <param name="pOcrExecute">Est ce que l'ocr a été exécuté sur ce document ? Non renseignable</param>
        /// <param name="pTraite">Le document est interne ou externe</param>
        /// <param name="pATraiterEnEntreprise">Le document doit il être traité chez le prestataire informatique ?</param>
        /// <param name="pOrigine">L'origine du document</param>
        /// <param name="pNatureDocument">Nature du document associe en GED</param>
        public WFDocumentSimple(String pIdDocument,
                               Nullable<DateTime> pPeriode,
                               Boolean pOcrRequis,
                               Boolean pOcrExecute,
                               WFDocument.TraiteValeur pTraite,
                               Boolean pATraiterEnEntreprise,
                               int pOrigine,
                               Ged.NatureDocumentGedValeur pNatureDocument
                               )
        {
            // This is the only constructor that sets Origine; it leaves the acquisition date at
            // DateTime.MinValue.
            _idDocument = pIdDocument;
            _periode = pPeriode;
            _estOcrRecquis = new Nullable<Boolean>(pOcrRequis);
            _estOcrExecute = new Nullable<Boolean>(pOcrExecute);
            _traite = new Nullable<WFDocument.TraiteValeur>(pTraite);
            _aTraiterEnEntreprise = new Nullable<Boolean>(pATraiterEnEntreprise);
            _origine = pOrigine;
            this._natureDocument = pNatureDocument;
        }

        /// <summary>
        /// <para>Constructeur sans période</para>
        /// </summary>
        /// <param name="pIdDocument"></param>
        /// <param name="pReferenceTechnique">La reference technique. Sert de clé primaire</param>
        /// <param name="pDateHeureAcquisition">la DateHeureAcquisition</param>
        /// <param name="pOcrRequis">Est ce que ce document requiert de l'OCR ? Non renseignable</param>
        /// <param name="pOcrExecute">Est ce que l'ocr a été exécuté sur ce document ? Non renseignable</param>
        /// <param name="pTraite">Le document est interne ou externe</param>
        /// <param name="pATraiterEnEntreprise">Le document doit il être traité chez le prestataire informatique ?</param>
        /// <param name="pIndexAAjouter">Le document sert il à l'indexation Comptable ?</param>
        /// <param name="pTypeWorkflow">Est ce que le workflow prend en compte l'indexation Externe ? (client redevance)</param>
        /// <param name="pNatureDocument">Nature du document associe en GED</param>
        public WFDocumentSimple(String pIdDocument,
                               VALVIDEX.Global.Metier.Modeles.Reference.ReferenceTechnique pReferenceTechnique,
                               DateTime pDateHeureAcquisition,
                               Boolean pOcrRequis,
                               Boolean pOcrExecute,
                               WFDocument.TraiteValeur pTraite,
                               Boolean pATraiterEnEntreprise,
                               Boolean pIndexAAjouter,
                               WorkflowTypeTraitementValeurs pTypeWorkflow,
                               Ged.NatureDocumentGedValeur pNatureDocument
                               )
        {
            // The period is not set here and stays null, and duplicate checking stays false.
            _idDocument = pIdDocument;
            _referenceTechnique = pReferenceTechnique;
            _dateHeureAcquisition = pDateHeureAcquisition;
            _estOcrRecquis = new Nullable<Boolean>(pOcrRequis);
            _estOcrExecute = new Nullable<Boolean>(pOcrExecute);
            _traite = new Nullable<WFDocument.TraiteValeur>(pTraite);
            _aTraiterEnEntreprise = new Nullable<Boolean>(pATraiterEnEntreprise);
            this._indexAjouter = pIndexAAjouter;
            this._typeWorkflow = pTypeWorkflow;
            this._natureDocument = pNatureDocument;
        }

        /// <summary>
        /// <para>Constructeur sans ID</para>
        /// </summary>
        /// <param name="pOcrRequis">Est ce que ce document requiert de l'OCR ? Non renseignable</param>
        /// <param name="pOcrExecute">Est ce que l'ocr a été exécuté sur ce document ? Non renseignable</param>
        /// <param name="pTraite">Le document est interne ou externe</param>
        /// <param name="pATraiterEnEntreprise">Le document doit il être traité chez le prestataire informatique ?</param>
        /// <param name="pNatureDocument">Nature du document associe en GED</param>
        public WFDocumentSimple(Boolean pOcrRequis,
                               Boolean pOcrExecute,
                               WFDocument.TraiteValeur pTraite,
                               Boolean pATraiterEnEntreprise,
                               Ged.NatureDocumentGedValeur pNatureDocument
                               )
        {
            // Only the flags are set here; the id, reference, period and acquisition date must be
            // assigned through the properties afterwards.
            _estOcrRecquis = new Nullable<Boolean>(pOcrRequis);
            _estOcrExecute = new Nullable<Boolean>(pOcrExecute);
            _traite = new Nullable<WFDocument.TraiteValeur>(pTraite);
            _aTraiterEnEntreprise = new Nullable<Boolean>(pATraiterEnEntreprise);
            this._natureDocument = pNatureDocument;
        }
        #endregion

        #region Accesseurs
        /// <summary>
        /// L'ID du document dans le workflow
        /// </summary>
        public String IdDocument
        {
            get
            {
                return _idDocument;
            }
            set
            {
                _idDocument = value;                
            }
        }

        /// <summary>
        /// Le reftech qui sert de clé primaire
        /// </summary>
        public VALVIDEX.Global.Metier.Modeles.Reference.ReferenceTechnique ReferenceTechnique
        {
            get
            {
                return _referenceTechnique;
            }
            set
            {
                _referenceTechnique = value;
            }           
        }

        /// <summary>
        /// La période de ce document. Non renseignable.
        /// </summary>
        public Nullable<DateTime> Periode
        {
            get
            {
                return _periode;
            }
            set
            {
                _periode = value;
            }           
        }

        /// <summary>
        /// Le document est il OCR-isable ou non
        /// </summary>
        public Nullable<Boolean> OcrRequis
        {
            get
            {
                return _estOcrRecquis;
            }
            set
            {
                _estOcrRecquis = value;
            }           
        }

        /// <summary>
        /// Le document a t il été OCR-isé ?
        /// </summary>
        public Nullable<Boolean> OcrExecute
        {
            get
            {
                return _estOcrExecute;
            }
            set
            {
                _estOcrExecute = value;
            }           
        }

        /// <summary>
        /// Le document est il traité par le système interne ou a été envoyé chez le prestataire informatique
        /// </summary>
        public Nullable<WFDocument.TraiteValeur> Traite
        {
            get
            {
                return _traite;
            }
            set
            {
                _traite = value;
            }           
        }

        /// <summary>
        /// Le document est il en attente OCR, indexation interne, indexation externe, comptabilisation interne,
        /// comptabilisation externe
        /// </summary>
        public Nullable<WFDocument.StatutValeur> Statut
        {
            get
            {
                // The status is rebuilt from OcrExecute, Traite and InterneExterne on every read,
                // so the backing field only caches the last result and the private setter has no
                // effect on what is read back.
                _statut = new Nullable<WFDocument.StatutValeur>(
                    WorkflowOutils.TransformeDonneesStatut(this.OcrExecute, this.Traite, this.InterneExterne));
                return _statut;
            }
            // The setter is private because the status always derives from the other fields.
            private set
            {
                _statut = value;                
            }           
        }

        /// <summary>
        /// Le document doit il être traité chez le prestataire informatique ?
        /// </summary>
        public Nullable<Boolean> ATraiteEnEntreprise
        {
            get
            {
                return _aTraiterEnEntreprise;
            }
            set
            {
                _aTraiterEnEntreprise = value;
            }           
        }

        /// <summary>
        /// Le document est il interne ou externe a l'entreprise
        /// </summary>
        public Nullable<Demat.InterneExterneValeur> InterneExterne
        {
            get
            {
                _interneExterne = null;
                // When the company flag is null, InterneExterne is null too, and
                // TransformeDonneesStatut then returns Absent.
                if (ATraiteEnEntreprise.HasValue) 
                { 
                    // True means external and false means internal. For example,
                    // ATraiteEnEntreprise = true gives Externe.
                    _interneExterne = new Nullable<Demat.InterneExterneValeur>(ATraiteEnEntreprise.Value ? Demat.InterneExterneValeur.Externe : Demat.InterneExterneValeur.Interne);
                }
                return _interneExterne;
            }
            // This setter has no lasting effect, because the getter recomputes the value from
            // ATraiteEnEntreprise on every read.
            private set
            {
                _interneExterne = value;
            }            
        }

        /// <summary>
        /// Le document doit il être ajouté a l'index ? (comptable)
        /// </summary>
        public bool IndexAjouter
        {
            get
            {
                return _indexAjouter;
            }
            set
            {
                _indexAjouter = value;
            }           
        }

        /// <summary>
        /// La source d'origine du document
        /// </summary>
        public int Origine
        {
            get
            {
                return _origine;
            }
            set
            {
                _origine = value;
            }           
        }

        /// <summary>
        /// Doit vérifier les doublons ?
        /// </summary>
        public bool GererDoublon
        {
            get 
            { 
                return _gererDoublon; 
            } 
            set 
            { 
                _gererDoublon = value; 
            }
        }
        #endregion

        /// <summary>
        /// Converti une valeur entière en un type de traitement
        /// </summary>
        /// <param name="pValeur">La valeur a convertir</param>
        /// <returns>Le type de traitement correspondant a la valeur</returns>
        public static WFDocumentSimple.StatutSimplifieValeur TransformeIntEnTraitementOCR(int pValeur)
        {
            // The integer follows the order of StatutSimplifieValeur from 0 to 4.
            switch (pValeur)
            {
                case 0:
                    return (WFDocumentSimple.StatutSimplifieValeur.EnAttenteOCR);
                case 1:
                    return (WFDocumentSimple.StatutSimplifieValeur.EnAttenteIndexationInterne);
                case 2:
                    return (WFDocumentSimple.StatutSimplifieValeur.EnAttenteIndexationExterne);
                case 3:
                    return (WFDocumentSimple.StatutSimplifieValeur.EnAttenteComptabilisationInterne);
                case 4:
                    return (WFDocumentSimple.StatutSimplifieValeur.EnAttenteComptabilisationExterne);
                // Any other value, including negatives and 5 (Absent), falls back to EnAttenteOCR
                // instead of raising an error.
                default:
                    return (WFDocumentSimple.StatutSimplifieValeur.EnAttenteOCR);
            }
        }
        

    }
}
