/*
 * Exposes the workflow, GED and Alnorio services to a COM client as flat calls. Each public method
 * maps a business reference to its technical one, calls a service, writes results to out
 * parameters, and on failure logs the error, often shows it, and returns false. State persists
 * between calls: a search list read one document per call, an edit dictionary that
 * RecupererDocument fills, the setters change and ValiderMiseAJourDesIndex sends back, queues
 * emptied by the Depiler methods, and VAT lines loaded then read one by one. A search also starts
 * a thread that prefetches document streams into the shared cache.
 */
using System;
using System.Collections.Generic;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.OCR;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Workflow;
using VALVIDEX.Global.Metier.Modeles.Demat;
using VALVIDEX.Global.Metier.Modeles.Demat.MultiTaux;
using VALVIDEX.Workflow.Ihm;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Global.CacheDocument;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using VALVIDEX.Framework.Images;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Demat.Ihm;

namespace VALVIDEX.Global.Interop.Workflow
{
    /// <summary>
    /// Classe permettant de gérer les interactions entre le fichier .trol et le module workflow.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class WorkflowInterop
    {
        /// <summary>
        /// Liste des documents recherchés
        /// </summary>
        private static List<WFDocument> _listeWFDocuments = null;

        /// <summary>
        /// Dictionnaire des documents recherchés, avec l'identifiant du document en clef
        /// </summary>
        private Dictionary<int, WFDocument> _dicoWFDocuments = null;

        /// <summary>
        /// Position du prochain document à renvoyer
        /// </summary>
        private int _position = 0;

        /// <summary>
        /// Thread de chargement des flux
        /// </summary>
        private Thread _chargementFlux = null;

        /// <summary>
        /// Évènement permettant de stopper le chargement des flux
        /// </summary>
        private ManualResetEvent _stopChargementFlux;

        /// <summary>
        /// Pairs of business reference name and count of documents awaiting work.
        /// InitEtatAvancementDocumentsAll fills it and DepilerDocumentEnAttenteDeTraitement drains
        /// one pair per call. It is null until the first fill, which the drain treats as empty.
        /// </summary>
        private Queue<KeyValuePair<string, int>> queueDocumentsEnAttente;

        /// <summary>
        /// VAT detail lines of the document loaded by DebutRecupererTauxTVADuDocument, read in
        /// order by RecupererUnTauxDeTVA; null means no document is loaded. Being static, it is
        /// shared by every instance of the class, unlike the read position below.
        /// </summary>
        private static List<LigneFacture_Detail> _listTauxTVADuDocument;
        /// <summary>
        /// Total line (HT, TVA and TTC words) of the same invoice, returned when
        /// RecupererUnTauxDeTVA is asked for the total. It is static like the detail list and
        /// cleared together with it.
        /// </summary>
        private static LigneFacture_Total _ligneFactureTotal;
        /// <summary>
        /// Index of the next detail line RecupererUnTauxDeTVA returns;
        /// FinRecupererTauxTVADuDocument resets it to 0 so each newly loaded document is read from
        /// its first line.
        /// </summary>
        private int _positionDansListeTVA = 0;
        /// <summary>
        /// Service de gestion des services serveurs ged
        /// </summary>
        private VALVIDEX.Framework.Metier.IMetierContratBase _serviceGed;
        /// <summary>
        /// Alnorio contract, created on first use by the ServiceAlnorio property and then kept for
        /// the life of the instance.
        /// </summary>
        private VALVIDEX.Global.Metier.Contrats.Alnorio.IAlnorioMetierContrat _serviceAlnorio;

        /// <summary>
        /// Service de gestion des services serveurs workflow
        /// permet d'appeler les services WorkflowBase
        /// </summary>
        private VALVIDEX.Framework.Metier.IMetierContratBase _serviceWorkflow;

        /// <summary>
        /// Creates the workflow contract on first access through MetierFabrique and caches it. The
        /// field is typed as the base contract, so each access casts it back, which relies on the
        /// factory returning an object implementing IWorkflowMetierContrat.
        /// </summary>
        private VALVIDEX.Global.Metier.Contrats.Workflow.IWorkflowMetierContrat ServiceWorkflow
        {
            get
            {
                if (_serviceWorkflow == null)
                {
                    _serviceWorkflow = VALVIDEX.Global.Metier.Contrats.MetierFabrique.CreerContrat<VALVIDEX.Global.Metier.Contrats.Workflow.IWorkflowMetierContrat>();
                }
                return (VALVIDEX.Global.Metier.Contrats.Workflow.IWorkflowMetierContrat)_serviceWorkflow;
            }
        }

        /// <summary>
        /// Same lazy pattern for the GED contract; the background download uses it to fetch
        /// document streams.
        /// </summary>
        private VALVIDEX.Global.Metier.Contrats.Ged.IGedMetierContrat ServiceGed
        {
            get
            {
                if (_serviceGed == null)
                {
                    _serviceGed = VALVIDEX.Global.Metier.Contrats.MetierFabrique.CreerContrat<VALVIDEX.Global.Metier.Contrats.Ged.IGedMetierContrat>();
                }
                return (VALVIDEX.Global.Metier.Contrats.Ged.IGedMetierContrat)_serviceGed;
            }
        }

        /// <summary>
        /// Lazy Alnorio contract; its field already has the specific type, so no cast is needed on
        /// return.
        /// </summary>
        private VALVIDEX.Global.Metier.Contrats.Alnorio.IAlnorioMetierContrat ServiceAlnorio
        {
            get
            {
                if (_serviceAlnorio == null)
                {
                    _serviceAlnorio = VALVIDEX.Global.Metier.Contrats.MetierFabrique.CreerContrat<VALVIDEX.Global.Metier.Contrats.Alnorio.IAlnorioMetierContrat>();
                }
                return _serviceAlnorio;
            }
        }

        /// <summary>
        /// Documents awaiting indexing, each paired with its OCR indexes keyed by index kind.
        /// InitialiserListeDocumentEnAttenteDIndexationAvecIndex builds it and
        /// DepilerTransfertEcritures consumes one entry per call. Being static, one queue is shared
        /// by every instance and each new initialisation replaces it.
        /// </summary>
        private static Queue<KeyValuePair<WFDocument, Dictionary<OcrIndexDocumentValeur, OcrIndex>>> ListDocumentsWFAvecLeursIndexs { get; set; }

        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public WorkflowInterop()
        {
            // Lets the handler drop a document from the current search list when the GED manager
            // reports a change. The event is reached through the type name, so the subscription is
            // held by a static event and keeps this instance referenced.
            DocumentGedManager.DocumentManagerEvent += new DocumentGedManager.DocumentManagerEventHandler(DocumentGedManager_DocumentManagerEvent);
            // No download thread exists yet; StopperTelechargementDocument tests for null before
            // signalling.
            _chargementFlux = null;
        }

        #region 1) méthodes de gestion du workflow

        /// <summary>
        /// Recherche de documents du WorkFlow
        /// </summary>
        /// <param name="pReferenceMetier">Référence métier du cabinet</param>
        /// <param name="pNature">Nature du document</param>
        /// <param name="pTraitement">Type de document : numérisé (entreprise) ou re-numérisé</param>
        public bool RechercherDocuments(string pReferenceMetier, int pNature, int pTraitement)
        {
            // True once Lancer returns without an exception reaching this method. The found
            // documents reach the caller through later LireListeRecherche calls, not through this
            // value.
            bool result = false;
            try
            {
                Barre laBarre = new Barre("Recherche des documents");

                // Resets the shared list and cursor before searching, so a failed search leaves
                // LireListeRecherche returning false instead of reading the previous results.
                FermerListeRecherche();
                // The search runs as the progress bar's task, displayed with the indeterminate
                // marquee style when Lancer runs it.
                laBarre.Ajouter("Recherche des documents", delegate(Barre pBarre, object pObjet)
                {
                    // Empties the workflow service's OCR information cache before searching; the
                    // tiers variant of this search does not do so.
                    ServiceWorkflow.ViderCacheInfosOcr();
                    // Searches by cabinet, technical reference, nature, processing type and the
                    // current user's internal or external side, with an empty tiers filter. A
                    // false return is turned into an exception.
                    if (ServiceWorkflow.RechercherDocuments(
                                    Environnement.InfoCabinet,
                                    Environnement.GetReferenceTechnique(pReferenceMetier),
                                    (NatureDocumentGedValeur)pNature,
                                    (WFDocument.TraiteValeur)pTraitement,
                                    Environnement.UtilisateurCourant.Externe ? InterneExterneValeur.Externe : InterneExterneValeur.Interne
                                    , String.Empty
                                         , out _listeWFDocuments) == false)
                    {
                        throw (new Exception("Document non trouvé"));
                    }
                    //Lancement du thread de chargement des flux
                    _stopChargementFlux = new ManualResetEvent(false);
                    // The thread receives the list and the stop event as one parameter object, so
                    // it keeps its own reference to this list object even after a later search
                    // replaces the static field. The event is created first so
                    // StopperTelechargementDocument can signal it.
                    _chargementFlux = new Thread(TelechargerListeDocuments);
                    _chargementFlux.Name = "Thread WorkflowInterop.RechercherDocuments";
                    _chargementFlux.Start(new ParametreThreadChargementFlux(_listeWFDocuments, _stopChargementFlux));
                });
                laBarre.Lancer(ProgressBarStyle.Marquee);
                result = true;
            }
            catch (Exception ex)
            {
                // Logs the three inputs with the exception, then shows the error to the user.
                Loggers.Default.Error(ex, "WorkflowInterop.RechercherDocuments({0}, {1}, {2})", pReferenceMetier, pNature, pTraitement);
                AfficheException.Afficher(ex);
            }
            return result;
        }

        /// <summary>
        /// Recherche des documents en attente selon un tiers
        /// </summary>
        /// <param name="pReferenceMetier"></param>
        /// <param name="pNature"></param>
        /// <param name="pTraitement"></param>
        /// <param name="pTiers"></param>
        public bool RechercherDocumentsAvecTiers(string pReferenceMetier, int pNature, int pTraitement, string pTiers)
        {
            bool result = false;
            try
            {
                Barre laBarre = new Barre("Recherche des documents");

                // Same flow as RechercherDocuments, with pTiers passed as the filter and no
                // clearing of the OCR information cache.
                FermerListeRecherche();
                laBarre.Ajouter("Recherche des documents", delegate(Barre pBarre, object pObjet)
                {
                    if (ServiceWorkflow.RechercherDocuments(
                    Environnement.InfoCabinet,
                    Environnement.GetReferenceTechnique(pReferenceMetier),
                    (NatureDocumentGedValeur)pNature,
                    (WFDocument.TraiteValeur)pTraitement,
                    Environnement.UtilisateurCourant.Externe ? InterneExterneValeur.Externe : InterneExterneValeur.Interne
                    , pTiers
                    , out _listeWFDocuments) == false)
                    {
                        throw (new Exception("Document non trouvé"));
                    }
                    //Lancement du thread de chargement des flux
                    _stopChargementFlux = new ManualResetEvent(false);
                    // The thread name differs from the other search so log lines show which search
                    // started it.
                    _chargementFlux = new Thread(TelechargerListeDocuments);
                    _chargementFlux.Name = "Thread WorkflowInterop.RechercherDocumentsAvecTiers";
                    _chargementFlux.Start(new ParametreThreadChargementFlux(_listeWFDocuments, _stopChargementFlux));
                });
                laBarre.Lancer(ProgressBarStyle.Marquee);
                result = true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkflowInterop.RechercherDocumentsAvecTiers({0}, {1}, {2}, {3})", pReferenceMetier, pNature, pTraitement, pTiers);
                AfficheException.Afficher(ex);
            }
            return result;
        }


        /// <summary>
        /// Lire un document de la liste à chaque appel, renvoie False sitôt qu'il n'y a plus de document.
        /// </summary>
        /// <param name="pPeriode"></param>
        /// <param name="pIdDocument"></param>
        /// <param name="pIdTiers"></param>
        /// <param name="pDateDocument"></param>
        /// <param name="pTTC"></param>
        /// <param name="pTTCEstRenseigne"></param>
        /// <param name="pRecu"></param>
        /// <param name="pRecuEstRenseigne"></param>
        /// <param name="pDateDebutReleve"></param>
        /// <param name="pDateFinReleve"></param>
        /// <param name="pSoldeDebutReleve"></param>
        /// <param name="pSoldeDebutReleveEstRenseigne"></param>
        /// <param name="pSoldeFinReleve"></param>
        /// <param name="pSoldeFinReleveEstRenseigne"></param>
        /// <param name="pDureeConservation"></param>
        /// <param name="pFormat"></param>
        /// <param name="pRetourOCR"></param>
        /// <param name="pAnnotation"></param>
        /// <returns></returns>
        public bool LireListeRecherche(out string pPeriode, out string pIdDocument, out int pIdTiers, out string pDateDocument, out double pTTC, out short pTTCEstRenseigne,
                                        out short pRecu, out short pRecuEstRenseigne,
                                        out string pDateDebutReleve, out string pDateFinReleve, out double pSoldeDebutReleve, out short pSoldeDebutReleveEstRenseigne, out double pSoldeFinReleve, out short pSoldeFinReleveEstRenseigne,
                                        out int pDureeConservation, out string pFormat, out short pRetourOCR, out string pAnnotation)
        {
            // Works as a forward-only cursor: each successful call returns the document at
            // _position and advances it, so the caller loops until false. Example: with three
            // documents found, calls one to three return true and the fourth returns false without
            // moving _position.
            WFDocument document = null;
            DateTime lPeriode;
            bool result = false;

            // Every output gets a neutral default first, so on any false return, exceptions
            // included, the caller sees empty strings, 0 flags, and -1 for the tiers and the
            // retention duration.
            pPeriode = String.Empty;
            pIdDocument = String.Empty;
            pIdTiers = -1;
            pDateDocument = String.Empty;
            pDateDebutReleve = String.Empty;
            pDateFinReleve = String.Empty;
            pSoldeDebutReleve = 0;
            pSoldeDebutReleveEstRenseigne = 0;
            pSoldeFinReleve = 0;
            pSoldeFinReleveEstRenseigne = 0;
            pTTC = 0;
            pTTCEstRenseigne = 0;
            pRecu = 0;
            pRecuEstRenseigne = 0;
            pDureeConservation = -1;
            pRetourOCR = 0;
            pFormat = String.Empty;
            pAnnotation = String.Empty;

            try
            {
                // No search has run, or the last one was closed or failed.
                if (_listeWFDocuments == null)
                {
                    return false;
                }
                if (_position >= _listeWFDocuments.Count)
                {
                    return false;
                }

                document = _listeWFDocuments[_position];

                // The period is sent as month and year only; without one it stays empty.
                if (document.Periode.HasValue)
                {
                    lPeriode = (DateTime)document.Periode;
                    pPeriode = lPeriode.ToString("MM/yyyy");
                }
                pIdDocument = document.IdDocument;
                pFormat = document.DocumentBase.TypeFlux;
                pAnnotation = document.DocumentBase.Annotation;
                // pRetourOCR is 1 when the status is one of the statuses waiting for OCR results,
                // and 0 for every other status.
                pRetourOCR = (short)(((document.Statut == WFDocument.StatutValeur.EnAttenteOCR) || 
                    (document.Statut == WFDocument.StatutValeur.EnAttenteOCR) ||
                    (document.Statut == WFDocument.StatutValeur.EnAttenteIndexationExterneAvecRetourOCR) ||
                    (document.Statut == WFDocument.StatutValeur.EnAttenteIndexationInterneAvecRetourOCR)
                    ) ? 1 : 0);

                if (document.IdTiers.HasValue)
                {
                    pIdTiers = (int)document.IdTiers;
                }

                // Nature-specific fields are read from the matching typed view of the document;
                // natures not listed here leave their outputs at the defaults.
                switch (document.NatureDocument)
                {
                    case NatureDocumentGedValeur.FactureAvoirFournisseur:
                        if (document.DocumentFactureAvoirFournisseur.DateFacture.HasValue)
                        {
                            // Dates go out through ToString on the nullable value, so the text
                            // follows the current culture's date and time format.
                            pDateDocument = document.DocumentFactureAvoirFournisseur.DateFacture.ToString();
                        }
                        if (document.DocumentFactureAvoirFournisseur.MontantTtc.HasValue)
                        {
                            // Unboxed to decimal then converted to double for the COM caller; the
                            // EstRenseigne flag at 1 tells a present zero amount apart from a
                            // missing one.
                            pTTC = (double)(decimal)document.DocumentFactureAvoirFournisseur.MontantTtc;
                            pTTCEstRenseigne = 1;
                        }
                        break;

                    case NatureDocumentGedValeur.FactureAvoirClient:
                        if (document.DocumentFactureAvoirClient.DateFacture.HasValue)
                        {
                            pDateDocument = document.DocumentFactureAvoirClient.DateFacture.ToString();
                        }
                        if (document.DocumentFactureAvoirClient.MontantTtc.HasValue)
                        {
                            pTTC = (double)(decimal)document.DocumentFactureAvoirClient.MontantTtc;
                            pTTCEstRenseigne = 1;
                        }
                        break;

                    case NatureDocumentGedValeur.AutreDocument:
                        // Emis gives pRecu 0 and Recu gives 1, both with the flag set; any other
                        // value leaves the flag at 0 so the caller knows the direction is unknown.
                        if (document.DocumentAutre.EmisRecu == EmisRecuValeur.Emis)
                        {
                            pRecu = 0;
                            pRecuEstRenseigne = 1;
                        }
                        else
                            if (document.DocumentAutre.EmisRecu == EmisRecuValeur.Recu)
                            {
                                pRecu = 1;
                                pRecuEstRenseigne = 1;
                            }
                        if (document.DocumentAutre.DureeMinimaleConservation.HasValue)
                        {
                            // Stays -1 when no minimum retention duration is set.
                            pDureeConservation = (int)document.DocumentAutre.DureeMinimaleConservation;
                        }
                        break;

                    case NatureDocumentGedValeur.ReleveBancaire:
                        if (document.DocumentReleveBancaire.DateDebutReleve.HasValue)
                        {
                            pDateDebutReleve = document.DocumentReleveBancaire.DateDebutReleve.ToString();
                        }
                        if (document.DocumentReleveBancaire.DateFinReleve.HasValue)
                        {
                            pDateFinReleve = document.DocumentReleveBancaire.DateFinReleve.ToString();
                        }
                        // Each balance has its own flag, for the same reason as the TTC amount.
                        if (document.DocumentReleveBancaire.SoldeDebut.HasValue)
                        {
                            pSoldeDebutReleve = (double)(decimal)document.DocumentReleveBancaire.SoldeDebut;
                            pSoldeDebutReleveEstRenseigne = 1;
                        }
                        if (document.DocumentReleveBancaire.SoldeFin.HasValue)
                        {
                            pSoldeFinReleve = (double)(decimal)document.DocumentReleveBancaire.SoldeFin;
                            pSoldeFinReleveEstRenseigne = 1;
                        }

                        break;
                    default:
                    //rien ne se passe
                    break;
                }

                // Advanced only after every field was read, so when reading throws the call
                // returns false and the next call retries the same position.
                _position++;
                result = true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkflowInterop.LireListeRecherche(out string, out string, out int, out string, out double, out short, out short, out short, out string, out string, out double, out short, out double, out short, out int, out string, out short,out string)");
                AfficheException.Afficher(ex);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Fermer la liste des documents renvoyés lors du dernier appel à RechercherDocuments
        /// </summary>
        private void FermerListeRecherche()
        {
            try
            {
                // Drops the list rather than clearing it, so the background thread, which holds
                // its own reference, still sees the old items. Documents already copied into
                // _dicoWFDocuments are kept.
                _listeWFDocuments = null;
                _position = 0;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkflowInterop.FermerListeRecherche()");
                AfficheException.Afficher(ex);
            }

        }

        /// <summary>
        /// Récupérer un document connaissant son identifiant
        /// </summary>
        /// <param name="pIdDocument"></param>
        /// <param name="pIdDocBase"></param>
        /// <param name="pNatureDocument"></param>
        /// <returns></returns>
        public bool RecupererDocument(string pReferenceMetier, string pIdDocument, out int pIdDocBase, out Int16 pNatureDocument)
        {
            // Puts the document in the edit dictionary keyed by DocumentBase.Id and returns that
            // id. This is the pIdDocument that every MettreAJour method, ViderIndex and
            // ValiderMiseAJourDesIndex then expect.
            WFDocument document = null;
            bool result = false;
            pIdDocBase = -1;
            pNatureDocument = -1;

            try
            {
                // The current search list is checked first; only on a miss is the workflow service
                // asked directly.
                document = RecupererWFDocumentDansRecherche(pReferenceMetier, pIdDocument);
                if (document == null)
                {
                    Loggers.Default.Debug("WorkflowInterop.RecupererDocument : {0}/{1}", pReferenceMetier, pIdDocument);
                    ServiceWorkflow.RecupererDocument(Environnement.InfoCabinet, Environnement.GetReferenceTechnique(pReferenceMetier), pIdDocument, out document);
                }

                if (document != null)
                {
                    if (_dicoWFDocuments == null)
                    {
                        _dicoWFDocuments = new Dictionary<int, WFDocument>();
                    }

                    // An id already present is overwritten, so calling again replaces any unsaved
                    // edits with the freshly fetched document.
                    if (!_dicoWFDocuments.ContainsKey(document.DocumentBase.Id))
                    {
                        _dicoWFDocuments.Add(document.DocumentBase.Id, document);
                    }
                    else
                    {
                        _dicoWFDocuments[document.DocumentBase.Id] = document;
                    }

                    pIdDocBase = document.DocumentBase.Id;
                    // The nature is narrowed to Int16 to fit the COM signature.
                    pNatureDocument = (Int16)document.DocumentBase.Nature;
                    result = true;
                }
                else
                {
                    // When not found, pIdDocBase and pNatureDocument stay -1 and false is returned
                    // after a warning, without showing an error to the user.
                    Loggers.Default.Warning(string.Format("Impossible de trouver le document {0} du dossier {1}", pIdDocument, pReferenceMetier));
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkflowInterop.RecupererDocument({0}, {1}, out int)", pReferenceMetier, pIdDocument);
                AfficheException.Afficher(ex);
            }

            return result;
        }

        /// <summary>
        /// Mettre à jour un champ de type String du document
        /// </summary>
        /// <param name="pIdDocument"></param>
        /// <param name="pIndex"></param>
        /// <param name="pValeurIndex"></param>
        public bool MettreAJourIndexString(int pIdDocument, int pIndex, string pValeurIndex)
        {
            // Like every setter below, it needs a prior RecupererDocument for this id: an unknown
            // id makes the dictionary indexer throw, which is logged, shown, and gives false.
            bool result = false;
            try
            {
                var index = (IndexGedValeur)pIndex;
                if (index == IndexGedValeur.Realise)
                {
                    int valeurRealiseParLoOCR = pValeurIndex.GetHashCode();
                    _dicoWFDocuments[pIdDocument].DocumentBase[index] = valeurRealiseParLoOCR;
                }
                else if (_dicoWFDocuments[pIdDocument].NatureDocument != NatureDocumentGedValeur.ReleveBancaire)
                {
                    // For bank statements, string indexes other than Realise are left unchanged,
                    // yet the method still returns true.
                    _dicoWFDocuments[pIdDocument].DocumentBase[index] = pValeurIndex;
                }

                result = true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkflowInterop.MettreAJourIndexString({0}, {1}, {2})", pIdDocument, pIndex, pValeurIndex);
                AfficheException.Afficher(ex);
            }
            return result;
        }

        /// <summary>
        /// Mettre à jour un index de type Int du document
        /// </summary>
        /// <param name="pIdDocument"></param>
        /// <param name="pIndex"></param>
        /// <param name="pValeurIndex"></param>
        public bool MettreAJourIndexInt(int pIdDocument, int pIndex, int pValeurIndex)
        {
            bool result = false;

            try
            {
                // Bank statements take no int index: the call returns true and changes nothing.
                if (_dicoWFDocuments[pIdDocument].NatureDocument == NatureDocumentGedValeur.ReleveBancaire)
                {
                    return true;
                }
                else
                {
                    int? index = pValeurIndex;
                    _dicoWFDocuments[pIdDocument].DocumentBase[(IndexGedValeur)pIndex] = index;
                    result = true;
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkflowInterop.MettreAJourIndexInt({0}, {1}, {2})", pIdDocument, pIndex, pValeurIndex);
                AfficheException.Afficher(ex);
            }

            return result;
        }

        /// <summary>
        /// Mettre à jour un index de type Date du document
        /// </summary>
        /// <param name="pIdDocument"></param>
        /// <param name="pIndex"></param>
        /// <param name="pAnnee"></param>
        /// <param name="pMois"></param>
        /// <param name="pJour"></param>
        public bool MettreAJourIndexDate(int pIdDocument, int pIndex, int pAnnee, int pMois, int pJour)
        {
            bool result = false;
            // Casting before the try cannot throw, since any int converts to the enum even when it
            // names no member.
            var valeurIndex = (IndexGedValeur)pIndex;
            try
            {
                // For bank statements only the start and end dates are written; other date indexes
                // are ignored and true is returned.
                if (_dicoWFDocuments[pIdDocument].NatureDocument == NatureDocumentGedValeur.ReleveBancaire
                    && valeurIndex != IndexGedValeur.DateDebutReleve
                    && valeurIndex != IndexGedValeur.DateFinReleve)
                {
                    return true;
                }

                // Cas ou la date passée en paramètre est à 0. Pour les dates, le 0 signifie "Vide"
                if ((pAnnee == 0) && (pMois == 0) && (pJour == 0))
                {
                    _dicoWFDocuments[pIdDocument].DocumentBase[(IndexGedValeur)pIndex] = null;
                }
                else
                {
                    // An invalid combination such as month 13 makes the DateTime constructor throw
                    // ArgumentOutOfRangeException, so the index stays unchanged and false is
                    // returned.
                    _dicoWFDocuments[pIdDocument].DocumentBase[(IndexGedValeur)pIndex] = new DateTime(pAnnee, pMois, pJour);
                }
                result = true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkflowInterop.MettreAJourIndexDate({0}, {1}, {2}, {3}, {4})", pIdDocument, pIndex, pAnnee, pMois, pJour);
                AfficheException.Afficher(ex);
            }
            return result;
        }

        /// <summary>
        /// Mettre à jour un index de type Double du document
        /// </summary>
        /// <param name="pIdDocument"></param>
        /// <param name="pIndex"></param>
        /// <param name="pValeurIndex"></param>
        public bool MettreAJourIndexDouble(int pIdDocument, int pIndex, double pValeurIndex)
        {
            bool result = false;
            var valeurIndex = (IndexGedValeur)pIndex;
            try
            {
                // Bank statements keep only the start and end balances; other numeric indexes are
                // skipped and true is returned.
                if (_dicoWFDocuments[pIdDocument].NatureDocument == NatureDocumentGedValeur.ReleveBancaire
                    && valeurIndex != IndexGedValeur.SoldeDebutReleve
                    && valeurIndex != IndexGedValeur.SoldeFinReleve)
                {
                    return true;
                }
                else
                {
                    // The double to decimal cast throws OverflowException for NaN, infinities or
                    // values beyond decimal's range, which ends in the catch with false. Example:
                    // 12.5 is stored as 12.5m.
                    decimal? index = (decimal)pValeurIndex;
                    _dicoWFDocuments[pIdDocument].DocumentBase[(IndexGedValeur)pIndex] = index;
                    result = true;
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkflowInterop.MettreAJourIndexDouble({0}, {1}, {2})", pIdDocument, pIndex, pValeurIndex);
                AfficheException.Afficher(ex);
            }

            return result;

        }

        /// <summary>
        /// Mettre à jour l'index Facture ou Avoir du document
        /// </summary>
        /// <param name="pIdDocument">Identifiant du document</param>
        /// <param name="pIndex">Index à modifier</param>
        /// <param name="pValeurIndex">Valeur de l'index</param>
        public bool MettreAJourIndexFactureOuAvoir(int pIdDocument, int pIndex, int pValeurIndex)
        {
            bool result = false;
            try
            {
                // The int is cast to FactureAvoirValeur without a range check, so a number that
                // names no member is stored as it is.
                FactureAvoirValeur valeur = (FactureAvoirValeur)pValeurIndex;
                _dicoWFDocuments[pIdDocument].DocumentBase[(IndexGedValeur)pIndex] = valeur;
                result = true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkflowInterop.MettreAJourIndexFactureOuAvoir({0}, {1}, {2})", pIdDocument, pIndex, pValeurIndex);
                AfficheException.Afficher(ex);
            }
            return result;
        }

        /// <summary> 
        /// Mettre à jour l'index Emis/Reçu du document
        /// </summary>
        /// <param name="pIdDocument">Identifiant du document</param>
        /// <param name="pIndex">Index à modifier</param>
        /// <param name="pValeurIndex">Valeur de l'index</param>
        public bool MettreAJourIndexEmisRecu(int pIdDocument, int pIndex, int pValeurIndex)
        {
            bool result = false;
            try
            {
                // Same unchecked cast, here to EmisRecuValeur; unlike the typed setters, no bank
                // statement filter applies.
                EmisRecuValeur valeur = (EmisRecuValeur)pValeurIndex;
                _dicoWFDocuments[pIdDocument].DocumentBase[(IndexGedValeur)pIndex] = valeur;
                result = true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkflowInterop.MettreAJourIndexEmisRecu({0}, {1}, {2})", pIdDocument, pIndex, pValeurIndex);
                AfficheException.Afficher(ex);
            }
            return result;
        }

        /// <summary>
        /// Mise à jour de la nature du document
        /// </summary>
        /// <param name="pIdDocument"></param>
        /// <param name="pNature"></param>
        /// <returns></returns>
        public bool MettreAJourIndexNature(int pIdDocument, int pNature)
        {
            bool result = false;
            try
            {
                // Builds an empty document of the new nature, copies into it, then wraps it in a
                // new WFDocument built from the old one and replaces the dictionary entry under
                // the same id. Later setters and validation act on this new object.
                WFDocument unWFDocument = _dicoWFDocuments[pIdDocument];

                //création des différentes GedDocument
                DocumentGedBase unNouveauDocumentGedBase = DocumentGedBase.Creer((NatureDocumentGedValeur)pNature);
                DocumentGedBase.Copier(unWFDocument.DocumentBase, unNouveauDocumentGedBase); //ne copie que les informations communes (autres objets null)
                _dicoWFDocuments[pIdDocument] = new WFDocument(unNouveauDocumentGedBase, unWFDocument);

                result = true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkflowInterop.MettreAJourIndexNature({0}, {1})", pIdDocument, pNature);
                AfficheException.Afficher(ex);
            }
            return result;
        }

        /// <summary>
        /// Mise à jour du statut du document
        /// </summary>
        /// <param name="pIdDocument">Identifiant du document</param>
        /// <param name="pStatut">Nouveau statut</param>
        public bool MettreAJourStatut(int pIdDocument, int pStatut)
        {
            bool result = false;
            try
            {
                // The status changes only in memory; it reaches the server when
                // ValiderMiseAJourDesIndex sends the document.
                _dicoWFDocuments[pIdDocument].Statut = (WFDocument.StatutValeur)pStatut;
                result = true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkflowInterop.MettreAJourStatut({0}, {1})", pIdDocument, pStatut);
                AfficheException.Afficher(ex);
            }
            return result;
        }

        /// <summary>
        /// Affacer l'index du document
        /// </summary>
        /// <param name="pIdDocument">Identifiant du document</param>
        /// <param name="pIndex">Index à vider</param>
        public bool ViderIndex(int pIdDocument, int pIndex)
        {
            bool result = false;
            try
            {
                // Sets the index to null for any nature, bank statements included, unlike the
                // typed setters.
                _dicoWFDocuments[pIdDocument].DocumentBase[(IndexGedValeur)pIndex] = null;
                result = true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkflowInterop.ViderIndex({0}, {1})", pIdDocument, pIndex);
                AfficheException.Afficher(ex);
            }
            return result;
        }
        #endregion

        #region 2) Méthodes de traitement des documents

        /// <summary>
        /// Valider la mise à jour du document
        /// </summary>
        /// <param name="pIdDocument">Identifiant du document</param>
        public bool ValiderMiseAJourDesIndex(int pIdDocument, bool pValiderUniquementMiseAJourDesIndex)
        {
            bool result = false;
            try
            {
                // Sends the locally edited document, with the current user, to the workflow
                // service; pValiderUniquementMiseAJourDesIndex is passed straight through to it.
                WFDocument unWFDocument = _dicoWFDocuments[pIdDocument];


                ServiceWorkflow.ValiderDocument(Environnement.InfoCabinet, Environnement.UtilisateurCourant, unWFDocument, pValiderUniquementMiseAJourDesIndex);

                // Removed only after ValiderDocument returned without throwing, so on failure the
                // edits stay in the dictionary and a later call can retry.
                _dicoWFDocuments.Remove(pIdDocument);
                result = true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkflowInterop.ValiderMiseAJourDesIndex({0})", pIdDocument);
                AfficheException.Afficher(ex);
            }

            return result;
        }

        /// <summary>
        /// Supprimer le document
        /// </summary>
        /// <param name="pIdDocument">Identifiant du document</param>
        /// <param name="pReferenceMetier">Référence métier du document</param>
        public bool SupprimerDocument(string pReferenceMetier, string pIdDocument)
        {
            // Suppresion du document dans la poste, la numérisation et le workflow
            WFDocument document = null;

            bool result = false;
            try
            {
                // The document is fetched again from the server rather than from the search list
                // or the edit dictionary; when it is not found a warning is logged and false is
                // returned.
                ReferenceTechnique laReferenceTechnique = Environnement.GetReferenceTechnique(pReferenceMetier);

                if (ServiceWorkflow.RecupererDocument(Environnement.InfoCabinet, laReferenceTechnique, pIdDocument, out document))
                {
                    // The result is the service's own success flag.
                    result = ServiceWorkflow.SupprimerDocument(Environnement.InfoCabinet, Environnement.UtilisateurCourant, document);
                }
                else
                {
                    Loggers.Default.Warning(string.Format("Impossible de trouver le document {0} du dossier {1} {2}", pIdDocument, laReferenceTechnique, pReferenceMetier));
                }
            }
            catch (Exception ex)
            {
                result = false;
                Loggers.Default.Error(ex, "WorkflowInterop.SupprimerDocument({0}, {1})", pReferenceMetier, pIdDocument);
                AfficheException.Afficher(ex);
            }
            return result;
        }

        /// <summary>
        /// Supprimer le document du WorkFlow sans le supprimer du serveur GED
        /// </summary>
        /// <param name="pIdDocument">Identifiant du document</param>
        /// <param name="pReferenceMetier">Référence métier du document</param>
        public bool SupprimerDocumentDuWorkflow(string pReferenceMetier, string pIdDocument)
        {
            WFDocument document = null;
            bool result = false;
            try
            {
                ReferenceTechnique laReferenceTechnique = Environnement.GetReferenceTechnique(pReferenceMetier);
                // Same lookup and failure handling as SupprimerDocument; only the final service
                // call differs.
                if (ServiceWorkflow.RecupererDocument(Environnement.InfoCabinet, laReferenceTechnique, pIdDocument, out document))
                {
                    result = ServiceWorkflow.SupprimerDocumentDuWorkflow(Environnement.InfoCabinet, Environnement.UtilisateurCourant, document);
                }
                else
                {
                    Loggers.Default.Warning(string.Format("Impossible de trouver le document {0} du dossier {1} {2}", pIdDocument, laReferenceTechnique, pReferenceMetier));
                }
            }
            catch (Exception ex)
            {
                result = false;
                Loggers.Default.Error(ex, "WorkflowInterop.SupprimerDocumentDuWorkflow({0}, {1})", pReferenceMetier, pIdDocument);
                AfficheException.Afficher(ex);
            }
            return result;
        }

        /// <summary>
        /// Ajouter un document au workflow
        /// </summary>
        /// <param name="pReferenceMetier">Référence métier du dossier</param>
        /// <param name="pIdDocument">Identifiant du document</param>
        /// <param name="pVersionEntreprise">booléen qui indique si le document est une version entreprise</param>
        /// <param name="pAvecRetourOCR">boolèen qui indique si le document doit être soumis à l'OCR</param>
        public bool AjouterDocument(string pReferenceMetier, string pIdDocument, bool pVersionEntreprise, bool pAvecRetourOCR)
        {
            bool result = false;
            try
            {
                ReferenceTechnique laReferenceTechnique = Environnement.GetReferenceTechnique(pReferenceMetier);
                // The status comes from the two flags: pVersionEntreprise selects the external
                // statuses, otherwise internal, and pAvecRetourOCR selects AvecRetourOCR over
                // SansRetourOCR. Example: true and false give
                // EnAttenteIndexationExterneSansRetourOCR. The last argument is always true.
                result = ServiceWorkflow.AjouterDocument(Environnement.InfoCabinet, Environnement.UtilisateurCourant, laReferenceTechnique, pIdDocument, pVersionEntreprise ? pAvecRetourOCR ? WFDocument.StatutValeur.EnAttenteIndexationExterneAvecRetourOCR : WFDocument.StatutValeur.EnAttenteIndexationExterneSansRetourOCR : pAvecRetourOCR ? WFDocument.StatutValeur.EnAttenteIndexationInterneAvecRetourOCR : WFDocument.StatutValeur.EnAttenteIndexationInterneSansRetourOCR, true);
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkflowInterop.AjouterDocument({0}, {1})", pReferenceMetier, pIdDocument);
                AfficheException.Afficher(ex);
            }
            return result;
        }

        #endregion

        #region 3) Méthodes supplémentaire sur les documents

        /// <summary>
        /// Fusionner deux documents
        /// </summary>
        /// <param name="pIdDocuments"></param>
        /// <param name="pReferenceMetier"></param>
        /// <returns></returns>
        public bool FusionnerDocuments(string pIdDocuments, string pReferenceMetier, out string pMessage)
        {
            // Fetches every listed document, asks the user how to handle OCR only when one of them
            // still waits for OCR results, marks them all, then asks the server to merge them. A
            // missing document or a cancelling choice returns false.
            int lindexDocument = 0;
            bool result = false; ;
            bool BloquerOCR = false;
            pMessage = string.Empty;

            WFDocument leDocumentCourant;

            ModifierWFDocument.ChoixModificationValeur choixModificationValeur;
            List<string> listIdDocuments = new List<string>();
            try
            {
                // pIdDocuments is a comma-separated list; ids are used exactly as split, with no
                // trimming, so a space after a comma becomes part of the next id.
                string[] tabIdDocuments = pIdDocuments.Split(',');
                WFDocument[] listOfWFDocuments = new WFDocument[tabIdDocuments.Length];
                ReferenceTechnique laReferenceTechnique = Environnement.GetReferenceTechnique(pReferenceMetier);

                //Créer la liste des documents
                foreach (string IDDocument in tabIdDocuments)
                {
                    // One unknown id ends the whole merge before anything is changed.
                    if (!ServiceWorkflow.RecupererDocument(Environnement.InfoCabinet, laReferenceTechnique, IDDocument, out leDocumentCourant))
                    {
                        return false;
                    }
                    else
                    {
                        // BloquerOCR becomes true as soon as any document has one of these three
                        // statuses; other statuses leave it as it is.
                        switch (leDocumentCourant.Statut)
                        {
                            case WFDocument.StatutValeur.EnAttenteIndexationInterneAvecRetourOCR:
                            case WFDocument.StatutValeur.EnAttenteIndexationExterneAvecRetourOCR:
                            case WFDocument.StatutValeur.EnAttenteOCR:
                                BloquerOCR = true;
                                break;
                        }
                    }

                    listOfWFDocuments[lindexDocument++] = leDocumentCourant;
                    listIdDocuments.Add(IDDocument);
                }

                // Ouverture de la boite de dialogue de modification pour afficher les documents à modifier
                if (BloquerOCR == true)
                {
                    // The dialog opens only in that case; otherwise DefautSansOCR is taken without
                    // asking.
                    choixModificationValeur = ModifierWFDocument.Afficher(laReferenceTechnique,
                        listIdDocuments,
                        ModifierWFDocument.EcranValeur.Fusionner);
                }
                else
                {
                    choixModificationValeur = ModifierWFDocument.ChoixModificationValeur.DefautSansOCR;
                }

                // Vider la liste des documents
                listIdDocuments.Clear();

                // Net effect: the merge goes ahead only when the choice is DefautSansIndex or
                // DefautSansOCR, and every other choice returns false.
                if (choixModificationValeur != ModifierWFDocument.ChoixModificationValeur.Annuler &&
                    choixModificationValeur != ModifierWFDocument.ChoixModificationValeur.Quitter &&
                    choixModificationValeur != ModifierWFDocument.ChoixModificationValeur.GererManuellementOCR &&
                    (choixModificationValeur == ModifierWFDocument.ChoixModificationValeur.DefautSansIndex ||
                     choixModificationValeur == ModifierWFDocument.ChoixModificationValeur.DefautSansOCR))
                {
                    //Si le document est en modes sans OCR, il devra rester en sans OCR
                    var lStatutSiSansOCR = choixModificationValeur == ModifierWFDocument.ChoixModificationValeur.DefautSansOCR ? listOfWFDocuments[0].Statut : WFDocument.StatutValeur.Inconnu;

                    // The status kept for DefautSansOCR was read from the first document before
                    // this loop overwrites every status; DefautSansIndex sends Inconnu instead.
                    // Example: a first document in EnAttenteIndexationInterneSansRetourOCR sends
                    // that status, though all documents are marked TraiteModifieDArretOCR here.
                    for (int index = 0; index < listOfWFDocuments.Length; index++)
                    {
                        listOfWFDocuments[index].Statut = WFDocument.StatutValeur.TraiteModifieDArretOCR;
                        // Each document is saved with its new status before the merge call; the
                        // ref argument lets the service put its returned version in the array
                        // slot.
                        ServiceWorkflow.ModifierDocument(VALVIDEX.Global.Ihm.Environnement.InfoCabinet, ref listOfWFDocuments[index]);
                    }

                    // The merge call's success flag becomes the method's result.
                    result = ServiceWorkflow.FusionnerListeDocumentsServeur(Environnement.InfoCabinet, Environnement.UtilisateurCourant, listOfWFDocuments, lStatutSiSansOCR);

                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkflowInterop.FusionnerDocuments({0}, {1})", pIdDocuments, pReferenceMetier);
                AfficheException.Afficher(ex);
            }
            return result;
        }

        /// <summary>
        /// Afficher la liste des documents en attente d'attente de résultats OCR
        /// </summary>
        /// <returns>booléen vrai/faux</returns>
        public bool AfficherListeAttenteOcr()
        {
            bool result = false;
            try
            {
                // Opens the OCR waiting list for all folders; true means the window call returned
                // without throwing.
                ListeAttenteOcr.Afficher();
                result = true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkflowInterop.AfficherListeAttenteOCR()");
                AfficheException.Afficher(ex);
            }
            return result;
        }

        /// <summary>
        /// Afficher la liste des documents en attente d'attente de résultats OCR
        /// </summary>
        /// <returns>booléen vrai/faux</returns>
        public bool AfficherListeAttenteOcrDossier(string pReferenceMetier)
        {
            bool result = false;
            try
            {
                // Same waiting list, limited to the folder's technical reference.
                ListeAttenteOcr.Afficher(Environnement.GetReferenceTechnique(pReferenceMetier));
                result = true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkflowInterop.AfficherListeAttenteOcrDossier({0})", pReferenceMetier);
                AfficheException.Afficher(ex);
            }
            return result;
        }

        /// <summary>
        /// Afficher la liste des documents traités
        /// </summary>
        /// <param name="pReferenceMetier">Référence métier du dossier sélectionné</param>
        public void AfficherListeDocumentsTraites(string pReferenceMetier)
        {
            try
            {
                Environnement.GetReferenceTechnique(pReferenceMetier);
                ListeDocumentsTraites.Afficher();
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkflowInterop.AfficherListeDocumentsTraites({0})", pReferenceMetier);
                AfficheException.Afficher(ex);
            }
        }

        public bool AfficheListeDocumentsDematerialisesEnAttenteDeTraitement()
        {
            bool result = false;
            try
            {
                // True once the list of documents waiting for processing was shown without an
                // exception.
                ListeDocumentDematerialises.Afficher();
                result = true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkflowInterop.AfficheListeDocumentsDematerialisesEnAttenteDeTraitement()");
                AfficheException.Afficher(ex);
            }
            return result;
        }


        /// <summary>
        /// Affiche l'état d'avancement du dossier en cours d'utilisation comptable
        /// </summary>
        /// <param name="pReferenceMetier">Référence métier du dossier en cours</param>
        public bool AfficheEtatAvancementDossier(string pReferenceMetier)
        {
            bool result = false;
            try
            {
                // Unlike the other display methods, the result here is the value the window itself
                // returns.
                result = EtatAvancementDossier.Afficher(Environnement.GetReferenceTechnique(pReferenceMetier));
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkflowInterop.AfficheEtatAvancementDossier({0})", pReferenceMetier);
                AfficheException.Afficher(ex);
            }

            return result;
        }

        /// <summary>
        /// Récupérer le nombre de document total et le nombre de document dans les statu à traiter pour le dossier courant
        /// </summary>
        /// <param name="pReferenceMetier">Référence métier du dossier courant</param>
        /// <param name="pNombreDocTotal">Nombre de fiche total de document</param>
        /// <param name="pNbDocATraiter">Nombre de documents à traiter</param>
        /// <param name="pVolumeDoc">Volume total des documents</param>
        /// <returns></returns>
        public bool RecupererNombreEtVolumeDeDocuments(string pReferenceMetier, out int pNombreDocTotal, out int pNbDocATraiter, out long pVolumeDoc)
        {
            bool result = false;
            pNbDocATraiter = 0;
            pNombreDocTotal = 0;
            pVolumeDoc = 0;
            try
            {
                // The outputs stay 0 if the service throws; otherwise they and the result are
                // whatever the service returns.
                result = ServiceWorkflow.RecupererNombreEtVolumeDeDocuments(Environnement.InfoCabinet, Environnement.GetReferenceTechnique(pReferenceMetier), out pNombreDocTotal, out pNbDocATraiter, out pVolumeDoc);

            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkflowInterop.RecupererNombreEtVolumeDeDocuments({0})", pReferenceMetier);
                AfficheException.Afficher(ex);
            }

            return result;
        }

        /// <summary>
        /// Détache un document de la liste des documents de la liste des documents Workflow et la fait passer en document Utilisateur
        /// </summary>
        /// <param name="pIdDocument">ID du document à détacher</param>
        /// <param name="pReferenceMetier">Dossier en cours</param>
        /// <returns></returns>
        public bool DetacherDocument(string pIdDocument, string pReferenceMetier)
        {
            // Downloads the document to a temp file to count its pages, picks the page where the
            // split starts, confirms the OCR handling with the user, then asks the server to
            // detach. result starts true, so a question window answer of 0 returns true without
            // any server call.
            bool result = true;
            WFDocument document;
            int nombrePage = 0, page = 0;
            string fichierTemporaire;
            RemotingStream flux = null;
            List<string> lListIDDocument = new List<string>();
            ModifierWFDocument.ChoixModificationValeur choixModificationValeur;
            ReferenceTechnique laReferenceTechnique = Environnement.GetReferenceTechnique(pReferenceMetier);

            try
            {
                if (ServiceWorkflow.RecupererDocument(Environnement.InfoCabinet, laReferenceTechnique, pIdDocument, out document) == false)
                {
                    return false;
                }

                // Temp file in the system temp folder with the document's stream type as
                // extension; the PDF test below reads that extension.
                fichierTemporaire = FichiersOutils.GetTempFileName(Path.GetTempPath(), "tmp", document.DocumentBase.TypeFlux);

                using (FileStream localFlux = new FileStream(fichierTemporaire, FileMode.OpenOrCreate))
                {
                    // A new GED contract is created here through MetierFabrique instead of the
                    // cached ServiceGed; both usings close their streams before the file is read
                    // for its page count.
                    using (flux = VALVIDEX.Global.Metier.Contrats.MetierFabrique.CreerContrat<VALVIDEX.Global.Metier.Contrats.Ged.IGedMetierContrat>().RecupererFlux(VALVIDEX.Global.Ihm.Environnement.InfoCabinet, document.DocumentBase))
                    {
                        StreamOutil.Copier(flux, localFlux);
                    }
                }

                // For a PDF the user must first accept the conversion to TIF; declining leaves
                // nombrePage at 0, which the switch reports as impossible before returning false.
                if (Path.GetExtension(fichierTemporaire).ToLower() == ".pdf")
                {
                    if (MessageOutil.VALVIDEXQuestion("Détacher un document PDF transformera celui-ci en document(s) au format TIF. Souhaitez-vous continuer ?"))
                    {
                        // PDF pages are counted with the extension taken from the temp file, other
                        // formats with the stored stream type.
                        nombrePage = ImageOutil.RecupererNombreDePageDocument(Path.GetExtension(fichierTemporaire), fichierTemporaire);
                    }
                }
                else
                {
                    nombrePage = ImageOutil.RecupererNombreDePageDocument(document.DocumentBase.TypeFlux, fichierTemporaire);
                }

                // 0 pages: unsupported, return false. 1 page: nothing to split, result false. 2
                // pages: the split starts at page 2 without asking. More pages: the user picks the
                // page. Example: a five-page TIF opens the question window with 5 as the page
                // count.
                switch (nombrePage)
                {
                    case 0:
                        MessageOutil.VALVIDEXInformation("OPERATION IMPOSSIBLE:\nLe détachement d'un document n'est possible que sur un document de format TIF");
                        return false;

                    case 1:
                        MessageOutil.VALVIDEXInformation("OPERATION IMPOSSIBLE:\nCe document ne comporte qu'une seule page.");
                        result = false;
                        break;

                    case 2:
                        page = 2;
                        break;

                    default:
                        page = QuestionAPartirDeLaPage.AfficherFenetreQuestionAPartirDeLaPage(nombrePage);
                        break;

                }
                // page stays 0 in the one-page case, so nothing is sent to the server.
                if (page != 0)
                {
                    lListIDDocument.Add(pIdDocument);
                    choixModificationValeur = ModifierWFDocument.Afficher(laReferenceTechnique,
                        lListIDDocument,
                        ModifierWFDocument.EcranValeur.Detacher);

                    // As in FusionnerDocuments, only DefautSansIndex and DefautSansOCR continue;
                    // any other choice returns false.
                    if (choixModificationValeur != ModifierWFDocument.ChoixModificationValeur.Annuler &&
                        choixModificationValeur != ModifierWFDocument.ChoixModificationValeur.Quitter &&
                        choixModificationValeur != ModifierWFDocument.ChoixModificationValeur.GererManuellementOCR &&
                        (choixModificationValeur == ModifierWFDocument.ChoixModificationValeur.DefautSansIndex ||
                         choixModificationValeur == ModifierWFDocument.ChoixModificationValeur.DefautSansOCR))
                    {
                        //Si le document est en modes sans OCR, il devra rester en sans OCR
                        var lStatutSiSansOCR = choixModificationValeur == ModifierWFDocument.ChoixModificationValeur.DefautSansOCR ? document.Statut : WFDocument.StatutValeur.Inconnu;

                        // The kept status was read before ModifierDocument, which takes the
                        // document by ref and may hand back another instance; the detach call then
                        // uses the document as returned.
                        ServiceWorkflow.ModifierDocument(Environnement.InfoCabinet, ref document);
                        result = ServiceWorkflow.DetacherDocumentServeur(Environnement.InfoCabinet, Environnement.UtilisateurCourant, document, page, lStatutSiSansOCR);
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception Ex)
            {
                Loggers.Default.Error(Ex, "WorkflowInterop.DetacherDocument({0}, {1})", pIdDocument, pReferenceMetier);
                AfficheException.Afficher(Ex);
            }
            return result;
        }

        /// <summary>
        /// Permet de modifier le document workflow
        /// </summary>
        /// <param name="pReferenceMetier">Référence métier du dossier courant</param>
        /// <param name="pIdDocument">Identifiant du/des document(s)</param>
        public bool ModifierDocument(string pReferenceMetier, string pIdDocument)
        {
            var lEtatapresModification = NatureDocumentGedValeur.Inconnue;
            bool result = false;
            try
            {

                // The comma-separated ids go as a list to the modification window in Modifier
                // mode, and the window's return value becomes the result.
                string[] tabIdDocuments = pIdDocument.Split(',');
                List<string> listIdDocuments = new List<string>();
                ReferenceTechnique laReferenceTechnique = Environnement.GetReferenceTechnique(pReferenceMetier);
                foreach (string lIdDocument in tabIdDocuments)
                {
                    listIdDocuments.Add(lIdDocument);
                }

                result = ModifierWFDocument.Afficher(
                                                    laReferenceTechnique,
                                                    listIdDocuments,
                                                    ModifierWFDocument.EcranValeur.Modifier,
                                                    out lEtatapresModification
                                                    );
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkflowInterop.ModifierDocument({0}, {1})", pReferenceMetier, pIdDocument);
                AfficheException.Afficher(ex);
            }
            return result;
        }

        #endregion

        public bool DocumentExiste(string pReferenceMetier, string pIdDocument)
        {
            WFDocument document = null;
            bool result = false;

            try
            {
                // Existence is the service's success flag; the fetched document is discarded. An
                // exception gives false and shows the error.
                result = ServiceWorkflow.RecupererDocument(Environnement.InfoCabinet, Environnement.GetReferenceTechnique(pReferenceMetier), pIdDocument, out document);
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkflowInterop.DocumentExiste({0}, {1})", pReferenceMetier, pIdDocument);
                AfficheException.Afficher(ex);
            }
            return result;
        }

        public bool RenvoyerDocumentsVersOCR(string pIdDocuments, string pReferenceMetier)
        {
            bool result = false;
            try
            {
                // The id string is passed as given, without splitting; true only means the call
                // did not throw, as no return value is read here.
                ServiceWorkflow.RenvoyerDocumentsVersOCR(Environnement.InfoCabinet, pIdDocuments, Environnement.GetReferenceTechnique(pReferenceMetier));
                result = true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkflowInterop.RenvoyerDocumentsVersOCR({0}, {1})", pIdDocuments, pReferenceMetier);
                AfficheException.Afficher(ex);
            }
            return result;
        }

        /// <summary>
        /// Renvoi du WFDocument recherché par id + référence métier
        /// </summary>
        /// <param name="pReferenceMetier"></param>
        /// <param name="pIdDocument"></param>
        /// <returns></returns>
        public WFDocument RecupererWFDocumentDansRecherche(string pReferenceMetier, string pIdDocument)
        {
            // Returns null when no search list exists.
            if (_listeWFDocuments == null)
            {
                return null;
            }
            ReferenceTechnique refText = Environnement.GetReferenceTechnique(pReferenceMetier);

            foreach (WFDocument unWFDoc in _listeWFDocuments)
            {
                // Linear scan; a match needs the same id and a technical reference name equal
                // under case-sensitive, culture-sensitive string.Compare, so the same id in
                // another folder does not match.
                if ((unWFDoc.IdDocument == pIdDocument) && (string.Compare(unWFDoc.ReferenceTechnique.Nom, refText.Nom) == 0))
                {
                    return unWFDoc;
                }
            }
            return null;
        }

        /// <summary>
        /// Renvoi du document GED recherché par id + référence métier
        /// </summary>
        /// <param name="pReferenceMetier"></param>
        /// <param name="pIdDocuments"></param>
        /// <returns></returns>
        public DocumentGedBase RecupererGedDocumentDansRecherche(string pReferenceMetier, string pIdDocuments)
        {
            WFDocument wfDocument = null;

            // Only the in-memory search list is searched; the result is null when the document is
            // not in it.
            wfDocument = RecupererWFDocumentDansRecherche(pReferenceMetier, pIdDocuments);

            if (wfDocument != null)
            {
                return wfDocument.DocumentBase;
            }
            return null;
        }

        #region 9) gestion du chargement de l'arbre des marge

        /// <summary>
        /// télécharger la liste des documents dans le cache
        /// </summary>
        /// <param name="pInformations">Informations générales</param>
        private void TelechargerListeDocuments(object pInformations)
        {
            // Runs on the thread started by a search: downloads the streams of the first documents
            // of the list into the shared cache, then waits until the cache reports each of them,
            // checking the stop event between steps.
            RemotingStream localFlux = null;
            string fichierDescriptionDossier;
            // as gives null for any other argument type, which the check below turns into
            // ArgumentNullException.
            ParametreThreadChargementFlux lparametreThreadChargementFlux = pInformations as ParametreThreadChargementFlux;
            int nombreDossierAccessibles = 0;
            WFDocument document = null;

            //contrôle des paramètres
            if (lparametreThreadChargementFlux == null)
            {
                throw new ArgumentNullException("L'objet information de type ParametreThreadChargementFlux est Null");
            }

            //Information sur les dossiers à accéder
            try
            {
                Loggers.Default.Debug("Thread #WorkflowInterop --> {0}", Thread.CurrentThread.Name);

                //si liste de document vide
                if ((lparametreThreadChargementFlux == null) || (lparametreThreadChargementFlux.ListeWFDocuments == null))
                {
                    return;
                }

                //nombre de fiche téléchargeable à la fois = min ( nombre défini  ; nombre de fiche disponible)
                nombreDossierAccessibles = Math.Min(Cache.InstanceCacheDocument.NombreDocuments, lparametreThreadChargementFlux.ListeWFDocuments.Count);

                //chargement des flux
                bool lFluxPresentDansLeCache = false;

                for (int i = 0; i < nombreDossierAccessibles; i++)
                {
                    //l/a flux est considére comme non présent dans le cache avant d'être chargé
                    lFluxPresentDansLeCache = false;
                    document = null;
                    // WaitOne(0, true) polls the stop event without blocking. The count test
                    // guards against the list shrinking while the thread runs, since the GED
                    // manager event can remove items from this same list object.
                    if (lparametreThreadChargementFlux.StopChargementFlux.WaitOne(0, true) || i >= lparametreThreadChargementFlux.ListeWFDocuments.Count)
                    {
                        return;
                    }

                    //créé le nom que le fichier aura en local
                    try
                    {
                        // Reading by index can still fail if the list changed meanwhile; the error
                        // is logged and that item is skipped.
                        document = lparametreThreadChargementFlux.ListeWFDocuments[i];
                    }
                    catch (Exception ex)
                    {
                        Loggers.Default.Error(ex, "WorkflowInterop.TelechargerListeDocuments(object)");
                    }
                    if (document != null)
                    {
                        // The cache key joins the GED id, the day, hour, minute and second of the
                        // last file change, and the current folder's technical reference, then
                        // GetFileNameWithoutExtension strips the appended stream type. A file
                        // changed later therefore gets a different key.
                        fichierDescriptionDossier = Path.GetFileNameWithoutExtension(document.DocumentBase.IdDocument + document.DocumentBase.DateDerniereModifFichier.Day + document.DocumentBase.DateDerniereModifFichier.Hour + document.DocumentBase.DateDerniereModifFichier.Minute + document.DocumentBase.DateDerniereModifFichier.Second + Environnement.DossierCourant.ReferenceTechnique + "." + document.DocumentBase.TypeFlux);

                        try
                        {
                            //test si le document est présent dans le cache ou pas
                            if (!lFluxPresentDansLeCache)
                            {
                                // Fetching the remote stream, handing it to the cache and checking
                                // its presence all happen under the cache instance lock, so they
                                // do not interleave with other code locking that instance.
                                lock (Cache.InstanceCacheDocument)
                                {
                                    Loggers.Default.Debug(@"#WorkflowInterop.TelechargerListeDocuments: DEBUT :ServiceGed.RecupererFlux : {0} [{1}]", lparametreThreadChargementFlux.ListeWFDocuments[i].DocumentBase.IdDocument, Thread.CurrentThread.Name);
                                    localFlux = ServiceGed.RecupererFlux(VALVIDEX.Global.Ihm.Environnement.InfoCabinet, lparametreThreadChargementFlux.ListeWFDocuments[i].DocumentBase);
                                    Loggers.Default.Debug("#WorkflowInterop FluxRemote:[{0}]", localFlux.Length);
                                    Cache.InstanceCacheDocument.RecupererDocument(localFlux, fichierDescriptionDossier, lparametreThreadChargementFlux.ListeWFDocuments[i].DocumentBase.TypeFlux);
                                    Loggers.Default.Debug(@"#WorkflowInterop.TelechargerListeDocuments: FIN :ServiceGed.RecupererFlux : {0} [{1}]", lparametreThreadChargementFlux.ListeWFDocuments[i].DocumentBase.IdDocument, Thread.CurrentThread.Name);
                                    lFluxPresentDansLeCache = Cache.InstanceCacheDocument.DocumentPresentDansCache(fichierDescriptionDossier);
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            //exception générée par la fonction Cache.InstanceCacheDocument.RcupererDocument
                            Loggers.Default.Error(ex, "Cache.InstanceCacheDocument.DocumentPresentDansCache");
                        }
                    }
                }

                //contrôle de la fin du téléchargemnet des documents
                var fichierTelecharge = false;
                // Second pass over the same first documents. For each one it polls the cache every
                // 500 ms under its lock until the negated DocumentTelecharge result becomes true,
                // and it returns at once when the stop event is set.
                for (int i = 0; i < nombreDossierAccessibles; i++)
                {
                    fichierTelecharge = false;
                    document = null;

                    //créé le nom que le fichier aura en local
                    try
                    {
                        document = lparametreThreadChargementFlux.ListeWFDocuments[i];
                    }
                    catch (Exception ex)
                    {
                        Loggers.Default.Error(ex, "#WorkflowInterop informations.ListeWFDocuments");
                    }
                    // Items are skipped when null or when no current folder is set, since the key
                    // needs the folder's technical reference.
                    if ((document != null) && (VALVIDEX.Global.Ihm.Environnement.DossierCourant != null))
                    {
                        fichierDescriptionDossier = Path.GetFileNameWithoutExtension(document.DocumentBase.IdDocument + document.DocumentBase.DateDerniereModifFichier.Day + document.DocumentBase.DateDerniereModifFichier.Hour + document.DocumentBase.DateDerniereModifFichier.Minute + document.DocumentBase.DateDerniereModifFichier.Second + VALVIDEX.Global.Ihm.Environnement.DossierCourant.ReferenceTechnique + "." + document.DocumentBase.TypeFlux);
                        while (!fichierTelecharge)
                        {
                            lock (Cache.InstanceCacheDocument)
                            {
                                //le document devient téléchargé quand la taille du fichier sur le serveur est identique à la taille du fichier en locale
                                fichierTelecharge = !Cache.InstanceCacheDocument.DocumentTelecharge(fichierDescriptionDossier);
                            }
                            // The sleep runs outside the lock, so other users of the cache can
                            // take it between polls.
                            Thread.Sleep(500);


                            //controle si l'utilisateur souhaite stopper le thread
                            if (lparametreThreadChargementFlux.StopChargementFlux.WaitOne(0, true))
                            {
                                return;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any other failure ends the thread after logging; no dialog is shown from this
                // background thread.
                Loggers.Default.Error(ex, "WorkflowInterop.TelechargerListeDocuments({0} - Nbdocument : {1})", lparametreThreadChargementFlux.ListeWFDocuments.Count, nombreDossierAccessibles);
            }
        }

        /// <summary>
        /// Stopper le téléchargement des documents
        /// </summary>
        public void StopperTelechargementDocument()
        {
            try
            {
                // Only signals the event; the thread notices it at its next check and returns, and
                // this method does not wait for that. With no search, or after the thread ended,
                // nothing happens.
                if (_chargementFlux != null)
                {
                    if (_chargementFlux.IsAlive)
                    {
                        _stopChargementFlux.Set();
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkflowInterop.StopperTelechargementDocument()");
                AfficheException.Afficher(ex);
            }
        }

        /// <summary>
        /// Modifier le flux telechargé si le document change
        /// </summary>
        private void DocumentGedManager_DocumentManagerEvent(object pSender, DocumentManagerEventArgs pE)
        {
            // Removes the first document with the changed id from the search list and keeps the
            // LireListeRecherche cursor on the same next document. Example: with _position 3,
            // removing index 1 sets _position to 2, so the document formerly at index 3 is still
            // read next.
            if (_listeWFDocuments == null)
            {
                return;
            }
            for (int i = 0; i < _listeWFDocuments.Count; i++)
            {
                if (_listeWFDocuments[i].IdDocument == pE.Document.IdDocument)
                {
                    if (i < _position)
                    {
                        _position--;
                    }
                    _listeWFDocuments.RemoveAt(i);
                    return;
                }
            }
        }
        #endregion

        /// <summary>
        /// Collects the documents of the requested natures waiting for indexing, fetches their OCR
        /// indexes in one call, and queues each document with its merged indexes for
        /// DepilerTransfertEcritures. resultat is and-ed over every search, so one search returning
        /// false makes the result false while the loop carries on.
        /// </summary>
        public bool InitialiserListeDocumentEnAttenteDIndexationAvecIndex(string pReferenceMetier, int pNature, Int16 pAvecAutresDocuments)
        {
            bool resultat = true;
            Dictionary<NatureDocumentGedValeur, List<WFDocument.TraiteValeur>> LstNaturesToLoad = new Dictionary<NatureDocumentGedValeur, List<WFDocument.TraiteValeur>>();
            List<WFDocument> lListeWFDocument = null;
            Dictionary<string, OcrInfosDocument> docsInfos = null;
            List<string> lstIdDocs = new List<string>();
            List<OcrInfosDocument> lstInfosDocs = new List<OcrInfosDocument>();
            ReferenceTechnique leTechnique;
            OcrInfosDocument infosDocument = null;
            var traiteNormaux = new List<WFDocument.TraiteValeur>();
            var traiteArretOCR = new List<WFDocument.TraiteValeur>();

            try
            {
                leTechnique = Environnement.GetReferenceTechnique(pReferenceMetier);

                docsInfos = new Dictionary<string, OcrInfosDocument>();

                // Both the shared queue and the static search list are replaced here, so the list
                // LireListeRecherche was walking is discarded; _position is not reset by this
                // method.
                ListDocumentsWFAvecLeursIndexs = new Queue<KeyValuePair<WFDocument, Dictionary<OcrIndexDocumentValeur, OcrIndex>>>();

                _listeWFDocuments = new List<WFDocument>();

                // Ordinary natures search only scanned documents; bank statements also search
                // RenumerisationOCR ones.
                traiteNormaux.Add(WFDocument.TraiteValeur.Numerise);
                traiteArretOCR.Add(WFDocument.TraiteValeur.Numerise);
                traiteArretOCR.Add(WFDocument.TraiteValeur.RenumerisationOCR);

                // -1 means all four natures. Otherwise the given nature is taken, plus other
                // documents when pAvecAutresDocuments is 1; giving the other documents value
                // itself with 1 adds the same key twice, so Dictionary.Add throws and the method
                // returns false.
                if (pNature == -1)
                {
                    LstNaturesToLoad.Add(NatureDocumentGedValeur.FactureAvoirClient, traiteNormaux);
                    LstNaturesToLoad.Add(NatureDocumentGedValeur.FactureAvoirFournisseur, traiteNormaux);
                    LstNaturesToLoad.Add(NatureDocumentGedValeur.ReleveBancaire, traiteArretOCR);
                    LstNaturesToLoad.Add(NatureDocumentGedValeur.AutreDocument, traiteNormaux);
                }
                else
                {
                    LstNaturesToLoad.Add((NatureDocumentGedValeur)pNature, traiteNormaux);
                    if (pAvecAutresDocuments == 1)
                    {
                        LstNaturesToLoad.Add(NatureDocumentGedValeur.AutreDocument, traiteNormaux);
                    }
                }

                foreach (var docToLoad in LstNaturesToLoad)
                {
                    foreach(var traite in docToLoad.Value)
                    {
                        // Each nature and processing pair is one server search; results are
                        // appended to the static search list and their ids collected for the
                        // single index request below.
                        resultat &= ServiceWorkflow.RechercherDocuments(
                                   Environnement.InfoCabinet,
                                   leTechnique,
                                   docToLoad.Key,
                                   traite,
                                   Environnement.UtilisateurCourant.Externe ? InterneExterneValeur.Externe : InterneExterneValeur.Interne,
                                   String.Empty,
                                   out lListeWFDocument);
                        
                        foreach (var unWFDocument in lListeWFDocument)
                        {
                            _listeWFDocuments.Add(unWFDocument);
                            lstIdDocs.Add(unWFDocument.IdDocument);
                        }
                    }

                }

                // One call fetches the OCR information for every collected id.
                ServiceWorkflow.RecupererIndexDocuments(
                     Environnement.InfoCabinet,
                     leTechnique,
                     lstIdDocs,
                     out lstInfosDocs);

                foreach (OcrInfosDocument infosDoc in lstInfosDocs)
                {
                    // Keyed by document id; a repeated id from the service would make Add throw
                    // and end in the catch.
                    docsInfos.Add(infosDoc.IdDocument, infosDoc);
                }

                foreach (WFDocument unWFDocument in _listeWFDocuments)
                {
                    // On met tous les index du document dans un dictionnaire de valeur d'enum et index
                    KeyValuePair<WFDocument, Dictionary<OcrIndexDocumentValeur, OcrIndex>> kpWFDocument = new KeyValuePair<WFDocument, Dictionary<OcrIndexDocumentValeur, OcrIndex>>(unWFDocument, new Dictionary<OcrIndexDocumentValeur, OcrIndex>());

                    // Documents without OCR information are still queued, with an empty index
                    // dictionary.
                    if (docsInfos.TryGetValue(unWFDocument.IdDocument, out infosDocument))
                    {
                        if (infosDocument.ListInfosProfil.Count > 0)
                        {
                            // Indexes of the first profile win: only profile indexes whose
                            // IdProfil matches that profile's identifier are taken, then general
                            // indexes fill only the kinds still missing. Example: profile TOTAL_TC
                            // plus general TOTAL_TC and DATE_DOCUMENT keeps the profile TOTAL_TC
                            // and adds DATE_DOCUMENT.
                            int lInfosProfilOKatIDDocument = infosDocument.ListInfosProfil[0].Identifiant;
                            foreach (OcrIndex unOCRIndex in infosDocument.ListeIndexProfil.Values)
                            {
                                if (unOCRIndex.IdProfil == lInfosProfilOKatIDDocument)
                                {
                                    kpWFDocument.Value.Add(unOCRIndex.Identifiant, unOCRIndex);
                                }
                            }
                        }

                        foreach (OcrIndex unOCRIndex in infosDocument.ListeIndex.Values)
                        {
                            if (!kpWFDocument.Value.ContainsKey(unOCRIndex.Identifiant))
                            {
                                kpWFDocument.Value.Add(unOCRIndex.Identifiant, unOCRIndex);
                            }
                        }
                    }

                    // The queue follows the search order, so DepilerTransfertEcritures returns the
                    // documents nature by nature.
                    ListDocumentsWFAvecLeursIndexs.Enqueue(kpWFDocument);
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkflowInterop.InitialiserListeDocumentEnAttenteDIndexationAvecIndex()");
                resultat = false;
            }

            return resultat;
        }

        /// <summary>
        /// Removes one queued document per call and spreads its id, annotation, nature and selected
        /// OCR indexes into the out parameters; returns false once the queue is empty or was never
        /// built.
        /// </summary>
        public bool DepilerTransfertEcritures(out string pIdDocument, out double pTTC, out short pTTCEstRenseigne, out string pDateFacture, out string pDateEcheance, out string pAnnotation, out short pFactureOuAvoir, out short pNatureDocument)
        {
            bool result = false;
            // Defaults are empty strings, a 0 amount and flag, and -1 for the invoice or credit
            // type and the nature; a missing index leaves its default.
            pIdDocument = pAnnotation = pDateFacture = pDateEcheance = string.Empty;
            pTTC = 0; pTTCEstRenseigne = 0; pFactureOuAvoir = -1; pNatureDocument = -1;

            OcrIndex ocrIndex;
            KeyValuePair<WFDocument, Dictionary<OcrIndexDocumentValeur, OcrIndex>> kpInfosDocument;

            try
            {
                if (ListDocumentsWFAvecLeursIndexs != null && ListDocumentsWFAvecLeursIndexs.Count > 0)
                {
                    kpInfosDocument = ListDocumentsWFAvecLeursIndexs.Dequeue();
                    
                    pIdDocument = kpInfosDocument.Key.IdDocument;
                    pAnnotation = kpInfosDocument.Key.DocumentBase.Annotation;
                    pNatureDocument = (Int16)kpInfosDocument.Key.DocumentBase.Nature;

                    // The TTC flag is set only when the OCR index holds a decimal value, so a
                    // TOTAL_TC without one still reports no amount.
                    if (kpInfosDocument.Value.TryGetValue(OcrIndexDocumentValeur.TOTAL_TC, out ocrIndex))
                    {
                        if (ocrIndex.ValeurDecimal.HasValue)
                        {
                            pTTC = (Double)ocrIndex.ValeurDecimal.Value;
                            pTTCEstRenseigne = 1;
                        }
                    }

                    // Dates are passed as the raw OCR text, without parsing.
                    if (kpInfosDocument.Value.TryGetValue(OcrIndexDocumentValeur.DATE_DOCUMENT, out ocrIndex)) { pDateFacture = ocrIndex.Valeur; }
                    if (kpInfosDocument.Value.TryGetValue(OcrIndexDocumentValeur.DATE_ECHEANCE, out ocrIndex)) { pDateEcheance = ocrIndex.Valeur; }
                    if (kpInfosDocument.Value.TryGetValue(OcrIndexDocumentValeur.FACTURE_AVOIR, out ocrIndex))
                    {
                        if (ocrIndex.ValeurTypeFacture != null)
                        {
                            // Convert.ToInt16 turns the stored type into a short; without a value
                            // the output stays -1.
                            pFactureOuAvoir = Convert.ToInt16(ocrIndex.ValeurTypeFacture);
                        }
                    }

                    result = true;
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkfowInterop.DepilerTransfertEcritures()");
            }

            return result;
        }

        /// <summary>
        /// Builds the queue of folders with their number of documents awaiting work for
        /// DepilerDocumentEnAttenteDeTraitement. Both service flags are and-ed into the result, yet
        /// the queue is filled whenever no exception occurs.
        /// </summary>
        public bool InitEtatAvancementDocumentsAll()
        {
            bool result = false;

            Dictionary<ReferenceTechnique, List<AvancementWFDocuments>> documentsWorkflow = null;
            Dictionary<ReferenceTechnique, ReferenceMetier> dicoRefClientCorrespondance = null;

            ReferenceMetier lrefMetier;
            lrefMetier = default(ReferenceMetier);

            try
            {
                // Replaced before the service calls, so a failure leaves an empty queue rather
                // than pairs from an earlier call.
                queueDocumentsEnAttente = new Queue<KeyValuePair<string, int>>();

                result = ServiceWorkflow.RecupererEtatAvancementTousLesDossiers(Environnement.InfoCabinet, out documentsWorkflow);
                

                // Maps technical references to the business references the caller knows; folders
                // without a mapping stay out of the queue.
                result &= ServiceAlnorio.RecupererCorrespondanceReferences(Environnement.InfoCabinet, Environnement.UtilisateurCourant, out dicoRefClientCorrespondance);

                foreach (KeyValuePair<ReferenceTechnique, List<AvancementWFDocuments>> kpDocWorkflow in documentsWorkflow)
                {
                    if (dicoRefClientCorrespondance.TryGetValue(kpDocWorkflow.Key, out lrefMetier))
                    {

                        var nbDocsADemat = 0;
                        // The count adds the documents waiting for posting and for indexing on the
                        // user's side, external or internal, across all entries of the folder.
                        // Example: an internal user with entries (3 to post, 1 to index) and (2,
                        // 0) gets 6.
                        foreach (var lstAvancement in kpDocWorkflow.Value)
                        {
                            if (Environnement.UtilisateurCourant.Externe)
                            {
                                nbDocsADemat += lstAvancement.NbDocsEnAttenteComptabilisationExterne + lstAvancement.NbDocsEnAttenteIndexationExterne;
                            }
                            else
                            {
                                nbDocsADemat += lstAvancement.NbDocsEnAttenteComptabilisationInterne + lstAvancement.NbDocsEnAttenteIndexationInterne;
                            }
                            
                        }
                        // The queued name is the business reference, not the technical one.
                        queueDocumentsEnAttente.Enqueue(new KeyValuePair<string, int>(lrefMetier.Nom, nbDocsADemat));
                    }

                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkfowInterop.InitEtatAvancementDocumentsAll()");
            }

            return result;
        }

        /// <summary>
        /// One pair per call; when the queue is empty or not yet built, returns false with a null
        /// reference and 0.
        /// </summary>
        public bool DepilerDocumentEnAttenteDeTraitement(out string pReferenceMetier, out int pDocumentEnAttente)
        {
            bool result = false;

            pReferenceMetier = null;
            pDocumentEnAttente = 0;

            try
            {
                if (queueDocumentsEnAttente != null && queueDocumentsEnAttente.Count > 0)
                {
                    KeyValuePair<string, int> kpDocWorkflow = queueDocumentsEnAttente.Dequeue();

                    pReferenceMetier = kpDocWorkflow.Key;
                    pDocumentEnAttente = kpDocWorkflow.Value;

                    result = true;
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkfowInterop.DepilerDocumentEnAttenteDeTraitement(out string, out int)");
            }

            return result;
        }

        /// <summary>
        /// Asks the workflow service whether a document awaiting posting duplicates another, using
        /// the folder's intra-community VAT number. The bool answer goes out as 1 or 0 for COM,
        /// with the duplicate's id. A false service result or an exception gives false, 0 and an
        /// empty id; errors are only logged.
        /// </summary>
        public bool DetecterDoublonSurDocumentEnAttenteComptabilisation(string pReferenceMetier, string pIdDocument, int pNature, string pTVAIntracomDossier, out int pEstUnDoublon, out string pIdDocEnDoublon)
        {
            bool result = false;

            pEstUnDoublon = 0;
            pIdDocEnDoublon = string.Empty;

            try
            {
                var lResultat = false;
                ReferenceTechnique leTechnique = Environnement.GetReferenceTechnique(pReferenceMetier);

                if (ServiceWorkflow.DetecterDoublonSurDocumentEnAttenteComptabilisation(
                                leTechnique,
                                pIdDocument,
                                (NatureDocumentGedValeur)pNature,
                                pTVAIntracomDossier,
                                out lResultat,
                                out pIdDocEnDoublon)
                    )
                {
                    // conversion bool -> int    
                    pEstUnDoublon = lResultat ? 1 : 0;

                    result = true;
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkfowInterop.DetecterDoublonSurDocumentEnAttenteComptabilisation({0},{1},{2},{3}, out int,out string)", pReferenceMetier, pIdDocument, pNature, pTVAIntracomDossier);
            }

            return result;
        }

        /// <summary>
        /// Same check as above, but against posted documents and without the VAT number.
        /// </summary>
        public bool DetecterDoublonSurDocumentComptabilise(string pReferenceMetier, string pIdDocument, int pNature, out int pEstUnDoublon, out string pIdDocEnDoublon)
        {
            bool result = false;

            pEstUnDoublon = 0;
            pIdDocEnDoublon = string.Empty;

            try
            {
                var lResultat = false;
                ReferenceTechnique leTechnique = Environnement.GetReferenceTechnique(pReferenceMetier);

                if (ServiceWorkflow.DetecterDoublonSurDocumentComptabilise(
                                leTechnique,
                                pIdDocument,
                                (NatureDocumentGedValeur)pNature,
                                out lResultat,
                                out pIdDocEnDoublon)
                    )
                {
                    // conversion bool -> int    
                    pEstUnDoublon = lResultat ? 1 : 0;

                    result = true;
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkfowInterop.DetecterDoublonSurDocumentComptabilise({0},{1},{2}, out int,out string)", pReferenceMetier, pIdDocument, pNature);
            }

            return result;
        }

        public bool DesactiverGestionDesDoublons(string pReferenceMetier, string pIdDocument)
        {
            bool result = false;

            try
            {
                ReferenceTechnique leTechnique = Environnement.GetReferenceTechnique(pReferenceMetier);

                // Passes false as the switch for this document; the result is the service's flag
                // and errors are only logged.
                result = ServiceWorkflow.GererGestionDesDoublons(
                                leTechnique,
                                pIdDocument,
                                false);
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkfowInterop.DetecterDoublonSurDocumentComptabilise({0},{1})", pReferenceMetier, pIdDocument);
            }

            return result;
        }


        /// <summary>
        /// Loads the VAT breakdown of one document for RecupererUnTauxDeTVA and registers the OCR
        /// words to highlight. True only for a first multi-rate result with more than one rate and
        /// at least one proposed invoice.
        /// </summary>
        public bool DebutRecupererTauxTVADuDocument(string pReferenceMetier, string pIdDocument)
        {
            bool result = false;
            OcrInfosDocument infosDocument;
            ResultatsFacture resultatMultiTaux = null;
            MTFacture lFacture = null;

            try
            {
                ReferenceTechnique leTechnique = Environnement.GetReferenceTechnique(pReferenceMetier);

                // Clears the previous document's lines, total and read position first, so a false
                // return leaves an empty list instead of the old one.
                FinRecupererTauxTVADuDocument();

                _listTauxTVADuDocument = new List<LigneFacture_Detail>();

                ServiceWorkflow.RecupererIndexDocument(Environnement.InfoCabinet, leTechnique, pIdDocument, out infosDocument);

                // Single-rate documents, or documents without multi-rate results, leave the list
                // empty and return false.
                if ((infosDocument.ListeResultatsMultiTaux != null) && (infosDocument.ListeResultatsMultiTaux.Count > 0) && (infosDocument.ListeResultatsMultiTaux[0].NbTaux > 1))
                {
                    resultatMultiTaux = infosDocument.ListeResultatsMultiTaux[0];
                    if ((resultatMultiTaux.ListeResultats != null) && (resultatMultiTaux.ListeResultats.Count > 0))
                    {
                        // Only the first proposed invoice is used.
                        lFacture = resultatMultiTaux.ListeResultats[0];

                        _listTauxTVADuDocument.Add(lFacture.Ligne1);
                        _listTauxTVADuDocument.Add(lFacture.Ligne2);

                        if ((lFacture.Ligne3 != null) && (lFacture.Ligne3.HT != null) && (lFacture.Ligne3.TVA != null) && (lFacture.Ligne3.TX != null))
                        {
                            _listTauxTVADuDocument.Add(lFacture.Ligne3);
                        }
                        if ((lFacture.Ligne4 != null) && (lFacture.Ligne4.HT != null) && (lFacture.Ligne4.TVA != null) && (lFacture.Ligne4.TX != null))
                        {
                            _listTauxTVADuDocument.Add(lFacture.Ligne4);
                        }

                        _ligneFactureTotal = lFacture.LigneTotal;

                        // Highlights are keyed by technical reference and document id.
                        AjouterVisuRectangles(new KeyValuePair<ReferenceTechnique, string>(leTechnique, pIdDocument), lFacture);

                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkfowInterop.DebutRecupererTauxTVADuDocument({0},{1})", pReferenceMetier, pIdDocument);
            }

            return result;
        }

        /// <summary>
        /// Rebuilds the list of OCR words to highlight for one document. Any previous entry for the
        /// key is removed first so Add does not throw on an existing key; then the rate, amount and
        /// VAT words of each line and the total's three words are added.
        /// </summary>
        private static void AjouterVisuRectangles(KeyValuePair<ReferenceTechnique, string> pIdentificationDocument, MTFacture pFacture)
        {
            List<MTmot> liste = null;
            try
            {
                if (Environnement.DictionnaireMotsAVisualiser.ContainsKey(pIdentificationDocument))
                {
                    Environnement.DictionnaireMotsAVisualiser.Remove(pIdentificationDocument);
                }
                liste = new List<MTmot>();
                AjouterDetail(pFacture.Ligne1, liste);
                AjouterDetail(pFacture.Ligne2, liste);
                if (pFacture.Ligne3 != null)
                {
                    AjouterDetail(pFacture.Ligne3, liste);
                }
                if (pFacture.Ligne4 != null)
                {
                    AjouterDetail(pFacture.Ligne4, liste);
                }
                if (pFacture.LigneTotal != null)
                {
                    liste.Add(pFacture.LigneTotal.HT);
                    liste.Add(pFacture.LigneTotal.TVA);
                    liste.Add(pFacture.LigneTotal.TTC);
                }             
                Environnement.DictionnaireMotsAVisualiser.Add(pIdentificationDocument, liste);
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex,"WorkflowInterop.AjouterVisuRectangles({0}, {1})", pIdentificationDocument, pFacture);
                AfficheException.Afficher(ex);
            }
        }
        /// <summary>
        /// Adds the rate, amount and VAT words in that order, skipping the null ones.
        /// </summary>
        private static void AjouterDetail(LigneFacture_Detail pDetail, List<MTmot> pListeMot)
        {
            if (pDetail.TX != null)
            {
                pListeMot.Add(pDetail.TX);
            }
            if (pDetail.HT != null)
            {
                pListeMot.Add(pDetail.HT);
            }
            if (pDetail.TVA != null)
            {
                pListeMot.Add(pDetail.TVA);
            }
        }

        /// <summary>
        /// With pLigneDeTotal 0, returns the next detail line and advances, TTC always 0; any other
        /// value returns the total line with rate 0 without moving the cursor. Example: after
        /// loading three lines, calls with 0 return true three times and false the fourth, while a
        /// call with 1 still returns the total.
        /// </summary>
        public bool RecupererUnTauxDeTVA(short pLigneDeTotal, out double pTaux, out double pMontantTVA, out double pMontantHT, out double pMontantTTC)
        {
            var resultat = false;
            pTaux = pMontantTVA = pMontantHT = pMontantTTC = 0;

            LigneFacture_Detail ligneFacture = null;

            try
            {
                if (_listTauxTVADuDocument == null)
                {
                    return false;
                }
                // End of the detail lines; the total stays readable.
                if ((pLigneDeTotal == 0) && (_positionDansListeTVA >= _listTauxTVADuDocument.Count))
                {
                    return false;
                }

                if (pLigneDeTotal == 0)
                {
                    ligneFacture = _listTauxTVADuDocument[_positionDansListeTVA];
                    if (ligneFacture.TX != null)
                    {
                        pTaux = Convert.ToDouble(ligneFacture.TX.Valeur);
                    }
                    if (ligneFacture.TVA != null)
                    {
                        pMontantTVA = Convert.ToDouble(_listTauxTVADuDocument[_positionDansListeTVA].TVA.Valeur);
                    }
                    if (ligneFacture.HT != null)
                    {
                        pMontantHT = Convert.ToDouble(_listTauxTVADuDocument[_positionDansListeTVA].HT.Valeur);
                    }
                    pMontantTTC = 0;
                    // Advanced only after all three values were read.
                    _positionDansListeTVA++;
                    resultat = true;
                }
                else if (_ligneFactureTotal != null)
                {
                    // The total line has no single rate, so pTaux is 0; with no total loaded the
                    // method returns false.
                    pTaux = 0;
                    if (_ligneFactureTotal.TVA != null)
                    {
                        pMontantTVA = Convert.ToDouble(_ligneFactureTotal.TVA.Valeur);
                    }
                    if (_ligneFactureTotal.HT != null)
                    {
                        pMontantHT = Convert.ToDouble(_ligneFactureTotal.HT.Valeur);
                    }
                    if (_ligneFactureTotal.TTC != null)
                    {
                        pMontantTTC = Convert.ToDouble(_ligneFactureTotal.TTC.Valeur);
                    }
                    resultat = true;
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkflowInterop.RecupererUnTauxDeTVA({0},out double, out double, out double, out double)", pLigneDeTotal);
                AfficheException.Afficher(ex);
            }

            return resultat;
        }

        /// <summary>
        /// Resets the VAT reading state; called at the start of each new load.
        /// </summary>
        private void FinRecupererTauxTVADuDocument()
        {
            try
            {
                _listTauxTVADuDocument = null;
                _positionDansListeTVA = 0;
                _ligneFactureTotal = null;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkflowInterop.FinRecupererTauxTVADuDocument()");
                AfficheException.Afficher(ex);
            }
        }

        public bool AfficherDocumentEnDoublon(string pReferenceMetier, string pIdDocument)
        {
            bool result = false;
            try
            {
                // The technical reference is obtained from the Alnorio service here, not from
                // Environnement.GetReferenceTechnique as elsewhere.
                VisualisationDoublon.Afficher(ServiceAlnorio.GetReferenceTechnique(VALVIDEX.Global.Ihm.Environnement.InfoCabinet, new ReferenceMetier(pReferenceMetier)), pIdDocument);
                result = true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "WorkflowInterop.AfficherDocumentEnDoublon({0},{1})", pReferenceMetier, pIdDocument);
                AfficheException.Afficher(ex);
            }

            return result;
        }

        /// <summary>
        /// Hidden from COM so these overrides stay out of the AutoDual class interface, which is
        /// generated from the public members; they keep the default reference behaviour.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
    }
}
