/*
 * Workflow wrapper around one GED document: it holds the document, a workflow status and stats,
 * and exposes most document fields by delegating to the wrapped DocumentGedBase. The main logic is
 * in the constructor that takes a WFDocumentSimple, which turns its OCR flags, Traite value and
 * internal/external flag into one detailed StatutValeur. TransformeIntEnTraiteValeur converts
 * stored integers into TraiteValeur, and ModifierNature swaps the wrapped document for one of
 * another nature. Identity is the text IdDocument/ReferenceTechnique, compared without regard to
 * case.
 */
using System;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Reference;
using System.Xml.Serialization;


namespace VALVIDEX.Global.Metier.Modeles.Workflow
{
    [Serializable]
    public class WFDocument : IWFDocument, IEquatable<WFDocument>
    {
        /// <summary>
        /// Erreur and Inconnu are -2 and -1. EnAttenteOCR is 0 and each later member takes the next
        /// number, so inserting or reordering members changes the number of every member after it.
        /// </summary>
        public enum StatutValeur
        {
            Erreur = -2,
            Inconnu = -1,
            EnAttenteOCR,
            EnCoursOCR,
            /// <summary>
            /// Indexing and accounting each have four variants: internal or external, crossed with
            /// whether OCR was required. The WFDocumentSimple constructor picks among them.
            /// </summary>
            EnAttenteIndexationInterneAvecRetourOCR,
            EnAttenteIndexationExterneAvecRetourOCR,
            EnAttenteComptabilisationInterneAvecRetourOCR,
            EnAttenteComptabilisationExterneAvecRetourOCR,
            EnAttenteIndexationInterneSansRetourOCR,
            EnAttenteIndexationExterneSansRetourOCR,
            EnAttenteComptabilisationInterneSansRetourOCR,
            EnAttenteComptabilisationExterneSansRetourOCR,
            Absent,
            // Statuts du traitement OCR (reconnaissance, classement, intégration).
            AReconnaitre,
            AReconnaitreModifier,
            AClasserMensuel,
            AClasserMensuelModifier,
            AClasserAnnuel,
            AClasserAnnuelModifier,
            AIntegrer,
            AIntegrerModifier,
            PourVerifierGed,
            PourVerifierOCR,
            Numerisation,
            Transfert,
            Index,
            NonRelu,
            Identification,
            SaisieManuelle,
            Cumul,
            EnAttenteValidation,
            Fondre,
            MauvaiseQualite,
            Valide,
            Corbeille,
            TraiteModifieDArretOCR,
            // Issue des documents attachés.
            ATraiter,
            AvecFichierAcheve,
            // Statuts initiaux rendus par le paramétrage Demat d'un dossier.
            eWfsComptaAlimenter,
            eWfsIntegrer,
            eWfsIntegrerAlimenter,
            eWfsControler,
            eWfsControlerOK,
            eWfsAnnule,
            eWfsClasse,
        }

        /// <summary>
        /// EnAttenteIndexation is 0 and the members after it are 1 to 5, in this order.
        /// TransformeIntEnTraiteValeur recognises only -2 to 3.
        /// </summary>
        public enum TraiteValeur
        {
            /// <summary>
            /// Une erreur est survenue pendant le traitement (voir dans [WorkflowLOG].
            /// </summary>
            Erreur = -2,
            /// <summary>
            /// Statut indetermine.
            /// </summary>
            Inconnu = -1,
            /// <summary>
            /// En validite technique, ou en attente de mission complete
            /// </summary>
            EnAttenteIndexation = 0,
            /// <summary>
            /// Pret a etre comptabilise, ou en attente de mission complete
            /// </summary>
            EnAttenteComptabilisation,
            /// <summary>
            /// Traitement complet
            /// </summary>
            Traite,
            /// <summary>
            /// Document en cours d'ocr
            /// </summary>
            EnCoursOCR,
            /// <summary>
            /// Document numérisé
            /// </summary>
            Numerise,
            /// <summary>
            /// Document renumérisé pour l'OCR
            /// </summary>
            RenumerisationOCR,
        }

        #region Champs

        /// <summary>
        /// The document-backed properties (reference, identifier, nature, period, tiers,
        /// acquisition date, origin, image identifier) throw NullReferenceException while this is
        /// null. The typed views just return null.
        /// </summary>
        private DocumentGedBase _documentBase;
        private StatutValeur _statut;

        private WFDocumentStats _stats;

        /// <summary>
        /// Index a ajouter lors de la comptabilisation
        /// </summary>
        private bool _indexAjouter;
        #endregion

        #region Propriétés

        public DocumentGedBase DocumentBase
        {
            get { return _documentBase; }
            // Replacement is allowed only while no document is set or the current one still has Id
            // 0; once it has a non-zero Id, this throws ApplicationException. ModifierNature
            // writes the field directly and is not subject to this check.
            set
            {
                if (_documentBase != null
                    && _documentBase.Id != 0)
                {
                    throw new ApplicationException("Impossible d'affecter la propriété DocumentBase une fois que le document est correctement initialisé");
                }

                _documentBase = value;
            }
        }

        /// <summary>
        /// The typed views use 'as', so each returns null unless the wrapped document is of that
        /// type or derives from it.
        /// </summary>
        public DocumentGedAutre DocumentAutre { get { return (_documentBase as DocumentGedAutre); } }

        public DocumentGedFactureAvoirClient DocumentFactureAvoirClient { get { return (_documentBase as DocumentGedFactureAvoirClient); } }

        public DocumentGedFactureAvoirFournisseur DocumentFactureAvoirFournisseur { get { return (_documentBase as DocumentGedFactureAvoirFournisseur); } }

        public DocumentGedReleveBancaire DocumentReleveBancaire { get { return (_documentBase as DocumentGedReleveBancaire); } }

        public ReferenceTechnique ReferenceTechnique 
        {
            get { return _documentBase.ReferenceTechnique; }
            set { _documentBase.ReferenceTechnique = value; }
        }

        public string IdDocument
        {
            get { return _documentBase.IdDocument; }
        }

        public NatureDocumentGedValeur NatureDocument { get { return _documentBase.Nature; } }

        public DateTime? Periode
        {
            get { return _documentBase.Periode; }
            set { _documentBase.Periode = value; }
        }

        public int? IdTiers
        {
            get { return _documentBase.IdTiers; }
            set { _documentBase.IdTiers = value; }
        }

        public StatutValeur Statut
        {
            get { return _statut; }
            set { _statut = value; }
        }

        public DateTime DateHeureAcquisition
        {
            get { return _documentBase.DateArrivee; }
            set { _documentBase.DateArrivee = value; }
        }
        
        public bool IndexAjouter 
        { 
            get { return _indexAjouter; }
            set { _indexAjouter = value; }
        }

        /// <summary>
        /// Joins IdDocument and ReferenceTechnique with '/': identifier 42 and a reference whose
        /// text is R give '42/R'. ToString and equality both use it.
        /// </summary>
        public string IdentifiantImage
        {
            get
            {
                return String.Format("{0}/{1}", IdDocument, ReferenceTechnique);
            }
        }

        /// <summary>
        /// Maps onto the wrapped document's creating-user id rather than a separate field.
        /// </summary>
        public int Origine
        {
            get { return _documentBase.IdUtilisateurCreation; }
            set { _documentBase.IdUtilisateurCreation = value; }
        }

        /// <summary>
        /// Created on first read and kept, so it is never null and all callers share one instance
        /// per document.
        /// </summary>
        public WFDocumentStats Stats 
        { 
            get 
            {
                if (_stats == null)
                {
                    _stats = new WFDocumentStats();
                }

                return _stats;
            } 
        }

        public WorkflowTypeTraitementValeurs TypeWorkflow { get; set; }

        public long? LongueurFlux { get; set; }
        public object Tag { get; set; }

        public bool FichierEstCorrompu { get; set; }

        public TypeSourceValeur TypeTraitement { get; set; }

        public bool? TraiteParEntreprise { get; set; }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Creates a fresh document of the given nature through DocumentGedBase.Creer; the status
        /// starts at Inconnu.
        /// </summary>
        public WFDocument(NatureDocumentGedValeur pNature)
        {
            _statut = StatutValeur.Inconnu;
            _documentBase = DocumentGedBase.Creer(pNature);
        }

        public WFDocument(DocumentGedBase pDocument)
        {
            _statut = StatutValeur.Inconnu;
            _documentBase = pDocument;
        }

        /// <summary>
        /// Alimentation uniquement du statut
        /// </summary>
        /// <param name="pDocument"></param>
        /// <param name="pWFDocument"></param>
        public WFDocument(DocumentGedBase pDocument, WFDocument pWFDocument)
        {
            // Only the status comes from pWFDocument; stats, flags and workflow type keep their
            // defaults. A null pWFDocument throws.
            _documentBase = pDocument;
            Statut = pWFDocument.Statut;
        }
        
        /// <summary>
        /// Alimentation à partir d'un document simple du workflow
        /// </summary>
        /// <param name="pDocument"></param>
        /// <param name="pDocumentSimple"></param>
        public WFDocument(DocumentGedBase pDocument, WFDocumentSimple pDocumentSimple)
        {
            // Unlike the other constructors, this one does not preset _statut to Inconnu, but
            // every path below assigns Statut.
            _documentBase = pDocument;

            //Peut servir pour la détermination de la prochaine mission résultante des missions déjà effectués
            DateHeureAcquisition = pDocumentSimple.DateHeureAcquisition;


            IndexAjouter = pDocumentSimple.IndexAjouter;

            TypeWorkflow = pDocumentSimple.TypeWorkflow;

            // Pending OCR takes priority. When OCR is required and not yet executed, the status is
            // EnCoursOCR if Traite says so and EnAttenteOCR otherwise, whatever the indexing or
            // accounting state. For example, OcrRequis true, OcrExecute false and Traite
            // EnAttenteComptabilisation give EnAttenteOCR.
            if (pDocumentSimple.OcrExecute != true
                && pDocumentSimple.OcrRequis == true)
            {
                if (pDocumentSimple.Traite == WFDocument.TraiteValeur.EnCoursOCR)
                {
                    Statut = StatutValeur.EnCoursOCR;
                }
                else
                {
                    Statut = StatutValeur.EnAttenteOCR;
                }
               
                return;
            }

            // Past the early return, OCR is either done or not required, so this flag chooses
            // between the AvecRetourOCR and SansRetourOCR variants.
            bool avecRetourOcr = (pDocumentSimple.OcrRequis == true);

            switch (pDocumentSimple.Traite)
            {
                case TraiteValeur.EnCoursOCR:
                    Statut = StatutValeur.EnCoursOCR;
                    break;
                case TraiteValeur.Inconnu:
                    Statut = StatutValeur.Inconnu;
                    break;
                case TraiteValeur.EnAttenteIndexation:
                    {
                        // A null ATraiteEnEntreprise counts as false and gives the internal
                        // variant.
                        if (pDocumentSimple.ATraiteEnEntreprise == null
                            || pDocumentSimple.ATraiteEnEntreprise == false)
                        {
                            Statut = avecRetourOcr
                                ? StatutValeur.EnAttenteIndexationInterneAvecRetourOCR
                                : StatutValeur.EnAttenteIndexationInterneSansRetourOCR;
                        }
                        else
                        {
                            Statut = avecRetourOcr
                                ? StatutValeur.EnAttenteIndexationExterneAvecRetourOCR
                                : StatutValeur.EnAttenteIndexationExterneSansRetourOCR;
                        }
                    }
                    break;

                // For example, OcrRequis true, OcrExecute true, ATraiteEnEntreprise true and this
                // case give EnAttenteComptabilisationExterneAvecRetourOCR.
                case TraiteValeur.EnAttenteComptabilisation:
                    {
                        if (pDocumentSimple.ATraiteEnEntreprise == null
                            || pDocumentSimple.ATraiteEnEntreprise == false)
                        {
                            Statut = avecRetourOcr
                                ? StatutValeur.EnAttenteComptabilisationInterneAvecRetourOCR
                                : StatutValeur.EnAttenteComptabilisationInterneSansRetourOCR;
                        }
                        else
                        {
                            Statut = avecRetourOcr
                                ? StatutValeur.EnAttenteComptabilisationExterneAvecRetourOCR
                                : StatutValeur.EnAttenteComptabilisationExterneSansRetourOCR;
                        }
                    }

                    break;

                // Traite, Erreur, Numerise, RenumerisationOCR and any undefined value all end here
                // as Erreur.
                default:
                    Statut = StatutValeur.Erreur;
                    break;
            }
        }

        #endregion

        #region Méthodes

        public override string ToString()
        {
            return IdentifiantImage;
        }

        

        /// <summary>
        /// Maps stored integers to TraiteValeur. Values outside -2..3 return Erreur.
        /// </summary>
        public static WFDocument.TraiteValeur TransformeIntEnTraiteValeur(int pValeur)
        {
            // Numerise and RenumerisationOCR (4 and 5) are never produced here: 3 gives
            // EnCoursOCR, while 4 gives Erreur.
            switch (pValeur)
            {
                case -2:
                    return WFDocument.TraiteValeur.Erreur;

                case -1:
                    return WFDocument.TraiteValeur.Inconnu;

                case 0:
                    return WFDocument.TraiteValeur.EnAttenteIndexation;

                case 1:
                    return WFDocument.TraiteValeur.EnAttenteComptabilisation;

                case 2:
                    return WFDocument.TraiteValeur.Traite;

                case 3:
                    return WFDocument.TraiteValeur.EnCoursOCR;

                default:
                    return WFDocument.TraiteValeur.Erreur;
            }
           
        }

        /// <summary>
        /// Builds a new document of the target nature, passes the current and new documents to
        /// DocumentGedBase.Copier, then swaps the new one in. It writes the field directly, so it
        /// works even after the document has a non-zero Id, and it leaves the status unchanged.
        /// </summary>
        public void ModifierNature(NatureDocumentGedValeur pNature)
        {
            DocumentGedBase nouveauDocument = DocumentGedBase.Creer(pNature);
            DocumentGedBase.Copier(_documentBase, nouveauDocument);
            _documentBase = nouveauDocument;
        }

        /// <summary>
        /// Explicit implementation, so it is reached through IEquatable&lt;WFDocument&gt;, for
        /// example by EqualityComparer&lt;WFDocument&gt;.Default, and not by a plain Equals(object)
        /// call. It matches on IdentifiantImage ignoring case, so '42/R' equals '42/r'.
        /// </summary>
        bool IEquatable<WFDocument>.Equals(WFDocument other)
        {
            if (other == null)
            {
                return false;
            }

            return (string.Compare(this.IdentifiantImage, other.IdentifiantImage, true) == 0);
        }
        #endregion
    }
}
