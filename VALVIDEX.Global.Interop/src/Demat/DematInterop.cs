/*
 * Exposes dematerialisation features to a COM client through AutoDual COM visibility. Methods open
 * UI windows, read and update document settings, migrate OCR flags, and hand bank statement
 * entries and statistics back one at a time through out parameters. The three service properties
 * create their business contracts through MetierFabrique on first use and keep them for later
 * calls. Two call pairs carry state between calls: InitialiserListeEcriture fills a static queue
 * that DepilerListeEcritures drains, and InitialiserStatistiqueDemat captures an enumerator that
 * DepilerStatistiqueDemat advances. The public methods catch exceptions, log them, and report
 * failure through a false or null return.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Demat;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Contrats.Ged;
using VALVIDEX.Framework.Win.Outils;


namespace VALVIDEX.Global.Interop.Demat
{
    /// <summary>
    /// Interop du module de dématérialisation.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class DematInterop
    {
        #region "Helper"

        /// <summary>
        /// The fields are typed as the framework base contract and stay null until their property
        /// is first read; each getter casts the cached object back to its specific interface.
        /// </summary>
        private VALVIDEX.Framework.Metier.IMetierContratBase _serviceDemat;
        private VALVIDEX.Framework.Metier.IMetierContratBase _serviceGed;
        private VALVIDEX.Framework.Metier.IMetierContratBase _serviceAlnorio;

        /// <summary>
        /// Creates the demat contract once per instance on first access and reuses it afterwards. A
        /// failed creation or cast throws inside the calling method's try block, so it is logged
        /// there like any other error.
        /// </summary>
        private VALVIDEX.Global.Metier.Contrats.Demat.IDematMetierContrat ServiceDemat
        {
            get
            {
                if (_serviceDemat == null)
                {
                    _serviceDemat = MetierFabrique.CreerContrat<VALVIDEX.Global.Metier.Contrats.Demat.IDematMetierContrat>();
                }

                return (VALVIDEX.Global.Metier.Contrats.Demat.IDematMetierContrat)_serviceDemat;
            }
        }

        /// <summary>
        /// Same lazy creation and caching as ServiceDemat, for the GED contract used to fetch
        /// documents by identifier.
        /// </summary>
        private VALVIDEX.Global.Metier.Contrats.Ged.IGedMetierContrat ServiceGed
        {
            get
            {
                if (_serviceGed == null)
                {
                    _serviceGed = MetierFabrique.CreerContrat<VALVIDEX.Global.Metier.Contrats.Ged.IGedMetierContrat>();
                }

                return (VALVIDEX.Global.Metier.Contrats.Ged.IGedMetierContrat)_serviceGed;
            }
        }

        /// <summary>
        /// Same lazy creation and caching, for the contract that looks up a dossier from its
        /// business reference in MigrerCochesOCR.
        /// </summary>
        private VALVIDEX.Global.Metier.Contrats.Alnorio.IAlnorioMetierContrat ServiceAlnorio
        {
            get
            {
                if (_serviceAlnorio == null)
                {
                    _serviceAlnorio = MetierFabrique.CreerContrat<VALVIDEX.Global.Metier.Contrats.Alnorio.IAlnorioMetierContrat>();
                }

                return (VALVIDEX.Global.Metier.Contrats.Alnorio.IAlnorioMetierContrat)_serviceAlnorio;
            }
        }

        /// <summary>
        /// Static, so every DematInterop instance in the process shares one queue. A call to
        /// InitialiserListeEcriture on any instance replaces the queue that another instance may be
        /// draining.
        /// </summary>
        private static Queue<cEcriture> ListeEcritures
        {
            get;
            set;
        }
        #endregion


        /// <summary>
        /// Affiche la fenêtre de demande d'arrivée au cabinet.
        /// </summary>
        /// <param name="pNomDossier"></param>
        /// <param name="pReferenceMetier"></param>
        public bool AfficherFenetreAcquisition(string pReferenceMetier, string pNomDossier, string pPrenomDossier, bool pVersionEntreprise)
        {
            // Stays false unless Afficher returns without throwing; the window's own outcome is
            // not reported.
            bool ret = false;

            try
            {
                VALVIDEX.Demat.Ihm.Acquisition.Afficher(new ReferenceMetier(pReferenceMetier), pNomDossier, pPrenomDossier,  pVersionEntreprise);
                ret = true;
            }
            catch (Exception ex)
            {
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.Default.Error(ex, "DematInterop.AfficherFenetreAcquisition({0}, {1}, {2}, {3})", pReferenceMetier, pNomDossier, pPrenomDossier, pVersionEntreprise);
            }

            return ret;
        }


        /// <summary>
        /// Affiche la fenêtre de numérisation des documents de type GED.
        /// </summary>
        /// <param name="pNatureDocument"></param>
        /// <returns></returns>
        public string LancerFenetreNumeriserGED(bool pMultiDoc, int pNatureDocument, string pIdDocument, bool pVersionEntreprise)
        {
            string ret = null;

            // Copied because Afficher takes the identifier by ref and may change it, while the log
            // message below must still show the caller's original value.
            string idDoc = pIdDocument;

            try
            {
                // The (possibly updated) identifier is returned only when Afficher returns true;
                // otherwise the method returns null even if the window changed idDoc. The dossier
                // comes from Environnement.DossierCourant, not from a parameter.
                if (VALVIDEX.Demat.Ihm.NumeriserGED.Afficher(pMultiDoc, pNatureDocument, Environnement.DossierCourant, ref idDoc,  pVersionEntreprise))
                {
                    ret = idDoc;
                }
            }
            catch (Exception ex)
            {
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.Default.Error(ex, "DematInterop.LancerFenetreNumeriserGED({0}, {1}, {2}, {3})", pMultiDoc, pNatureDocument, pIdDocument, pVersionEntreprise);
            }

            return ret;
        }

        /// <summary>
        /// Affiche la fenêtre de paramétrage des documents.
        /// </summary>
        /// <returns></returns>
        public bool AfficherParametrerDocuments(bool pLicenceOCR, bool pFenetreComplete)
        {
            bool ret = false;

            try
            {
                // Passes false as the third flag; AfficherParametrageUserExterne opens the same
                // window with that flag true and the full-window flag forced to false. Errors are
                // logged and also shown to the user.
                ret = VALVIDEX.Demat.Ihm.ParametrerDocuments.Afficher(pLicenceOCR, pFenetreComplete, false, Global.Services.ServiceGlobal.EstVersionCabinet);
            }
            catch (Exception ex)
            {
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.Default.Error(ex, "DematInterop.AfficherParametrerDocuments({0}, {1})", pLicenceOCR, pFenetreComplete);
                AfficheException.Afficher(ex);
            }

            return ret;
        }

        /// <summary>
        /// External-user variant of AfficherParametrerDocuments: same window, full-window flag
        /// false, third flag true, same error logging and display.
        /// </summary>
        public bool AfficherParametrageUserExterne(bool pLicenceOCR)
        {
            bool ret = false;

            try
            {
                ret = VALVIDEX.Demat.Ihm.ParametrerDocuments.Afficher(pLicenceOCR, false, true, Global.Services.ServiceGlobal.EstVersionCabinet);
            }
            catch (Exception ex)
            {
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.Default.Error(ex, "DematInterop.AfficherParametrageUserExterne({0})", pLicenceOCR);
                AfficheException.Afficher(ex);
            }

            return ret;
        }

        /// <summary>
        /// Récupère les paramètres du dossier (Traité par ... et OCR ou non).
        /// </summary>
        /// <param name="pReferenceMetier"></param>
        /// <param name="pInterneExterne"></param>
        /// <param name="pOCR"></param>
        /// <returns></returns>
        public bool RecupererParametrage(string pReferenceMetier, int pNature, out int pInterneExterne, out int pOCR)
        {
            bool ret = false;
            // The -1 sentinels remain when the service call throws, so the caller receives -1 and
            // -1 together with a false return.
            pInterneExterne = -1;
            pOCR = -1;

            try
            {
                // pNature is cast to the enum without a range check, so an integer outside the
                // defined values is passed on unchanged.
                ParametrageDocument parametre = ServiceDemat.RecupererParametrage(
                    Environnement.InfoCabinet, 
                    Environnement.GetReferenceTechnique(pReferenceMetier), 
                    (NatureDocumentGedValeur)pNature);

                // Only an external current user gets the stored TraitePar value (as an int); for
                // an internal user the result is always 2, whatever the stored setting.
                pInterneExterne = (Environnement.UtilisateurCourant.Externe) ? (int)parametre.TraitePar : 2;
                // The OCR flag is reported as 1 for true and 0 for false, keeping -1 free to mean
                // failure.
                pOCR = (parametre.Ocr) ? 1 : 0;

                ret = true;
            }
            catch (Exception ex)
            {
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.Default.Error(ex, "DematInterop.RecupererParametrage({0}, {1}, out int, out int)", pReferenceMetier, pNature);
                AfficheException.Afficher(ex);
            }

            return ret;
        }


        /// <summary>
        /// Affiche la fenêtre d'issue de la liste des documents attachés.
        /// </summary>
        /// <returns></returns>
        public bool AfficherFenetreIssueDesDocumentsAttaches(string pReferenceMetier, string pListeIdentifiantDocument, bool pVersionEntreprise)
        {
            bool ret = false;

            try
            {
                List<VALVIDEX.Global.Metier.Modeles.Ged.DocumentGedBase> listeDoc = new List<DocumentGedBase>();
                // The string is split on commas with no trimming and no removal of empty entries,
                // so "a,,b" yields three identifiers, one of them empty. A null list throws here
                // and is handled by the outer catch.
                string[] listeIdDoc = pListeIdentifiantDocument.Split(new char[] { ',' });
                DocumentGedBase document;

                ReferenceTechnique REF_technique = Environnement.GetReferenceTechnique(pReferenceMetier);

                foreach (string identifiantDoc in listeIdDoc)
                {
                    // The inner catch returns false at once, without logging or showing the error,
                    // and drops any documents already fetched.
                    try
                    {
                        document = ServiceGed.RecupererDocument(Environnement.InfoCabinet, REF_technique, identifiantDoc);
                    }
                    catch (Exception)
                    {
                        return false;
                    }

                    // Identifiers that resolve to null are skipped silently, so the window may
                    // show fewer documents than were requested.
                    if (document != null) listeDoc.Add(document);
                }

                // The window opens only if at least one document was found; when none were found
                // the method still returns true.
                if (listeDoc.Count > 0)
                {
                    // The initial workflow status depends on the edition: AvecFichierAcheve when
                    // pVersionEntreprise is true, ATraiter otherwise.
                    VALVIDEX.Demat.Ihm.IssueDocumentsAttaches.Afficher(REF_technique, listeDoc, (pVersionEntreprise) ? VALVIDEX.Global.Metier.Modeles.Workflow.WFDocument.StatutValeur.AvecFichierAcheve : VALVIDEX.Global.Metier.Modeles.Workflow.WFDocument.StatutValeur.ATraiter);
                }
                ret = true;
            }
            catch (Exception ex)
            {
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.Default.Error(ex, "DematInterop.AfficherFenetreIssueDesDocumentsAttaches({0}, {1}, {2})", pReferenceMetier, pListeIdentifiantDocument, pVersionEntreprise);
                AfficheException.Afficher(ex);
            }

            return ret;
        }


        /// <summary>
        /// Migre les paramètres des documents déjà numérisés en GED sur la base de la coche OCR 
        /// </summary>
        /// <param name="pReferenceMetier"></param>
        /// <returns></returns>
        public bool MigrerCochesOCR(string pReferenceMetier)
        {
            bool ret = false;

            try
            {
                VALVIDEX.Global.Metier.Modeles.Alnorio.Dossier dossier;
                // If no dossier matches the reference, nothing is changed and the method returns
                // false without logging anything.
                bool dossierTrouve = ServiceAlnorio.RecupererAvecRefMetier(Environnement.InfoCabinet, new ReferenceMetier(pReferenceMetier), out dossier);

                if (dossierTrouve)
                {
                    foreach (ParametrageDocument param in ServiceDemat.RecupererListeParametrages(Environnement.InfoCabinet, dossier.ReferenceTechnique))
                    {
                        NatureDocumentGedValeur nature = param.Nature;
                        // Only ReleveBancaire, Annuel and LettreMission settings get Ocr set to
                        // true and are saved, with one save call per matching setting. KitBilan,
                        // Numerisation and any other nature stay as they are. Running the
                        // migration again writes the same values again.
                        switch (nature)
                        {
                            case VALVIDEX.Global.Metier.Modeles.Ged.NatureDocumentGedValeur.ReleveBancaire:
                            case VALVIDEX.Global.Metier.Modeles.Ged.NatureDocumentGedValeur.Annuel:
                            case VALVIDEX.Global.Metier.Modeles.Ged.NatureDocumentGedValeur.LettreMission:

                                param.Ocr = true;
                                ServiceDemat.InsererModifierParametrage(Environnement.InfoCabinet, dossier.ReferenceTechnique, param);
                                break;
                            case VALVIDEX.Global.Metier.Modeles.Ged.NatureDocumentGedValeur.KitBilan:
                                break;
                            case VALVIDEX.Global.Metier.Modeles.Ged.NatureDocumentGedValeur.Numerisation:
                                break;
                        }
                    }

                    // True whenever the dossier was found, even if it had no settings of the three
                    // migrated natures.
                    ret = true;
                }

            }
            catch (Exception ex)
            {
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.Default.Error(ex, "DematInterop.MigrerCochesOCR({0})", pReferenceMetier);
                AfficheException.Afficher(ex);
            }

            return ret;
        }


        /// <summary>
        /// Initialise la liste des écritures d'un relevé donné et les informations complémentaires.
        /// </summary>
        /// <param name="pIdDocument"></param>
        /// <returns></returns>
        public bool InitialiserListeEcriture(string pReferenceMetier, string pIdDocument,
            out double pSoldeDebut, out double pSoldeFin,
            int pDateDebPer_Jour, int pDateDebPer_Mois, int pDateDebPer_Annee,
            int pDateFinPer_Jour, int pDateFinPer_Mois, int pDateFinPer_Annee)
        {
            // The outputs and the shared queue are reset before the try block, so any failure
            // leaves the balances at 0, the queue null and the return value false.
            pSoldeDebut = pSoldeFin = 0;
            ListeEcritures = null;

            try
            {
                ReferenceTechnique REF_technique = Environnement.GetReferenceTechnique(pReferenceMetier);

                ResultatLectureReleve resultat = ServiceDemat.RecupererListeEcritures(Environnement.InfoCabinet, REF_technique, pIdDocument);

                //On vérifie si les infos complémentaires ont été passées et on les sauvegardent
                if (pDateDebPer_Jour != 0 && pDateDebPer_Mois != 0 && pDateDebPer_Annee != 0)
                {
                    // A date is applied only when all three of its parts are non-zero; otherwise
                    // the stored value is kept. An impossible combination, such as day 31 with
                    // month 2, makes the DateTime constructor throw. The exception is caught
                    // below, so the dates are not saved and the method returns false.
                    resultat.InformationsComplementaires.DateDebPeriode = new DateTime(pDateDebPer_Annee, pDateDebPer_Mois, pDateDebPer_Jour);
                }

                if (pDateFinPer_Jour != 0 && pDateFinPer_Mois != 0 && pDateFinPer_Annee != 0)
                {
                    // Same rule as the start date: all three parts must be non-zero, and an
                    // invalid combination aborts the whole call before anything is saved.
                    resultat.InformationsComplementaires.DateFinPeriode = new DateTime(pDateFinPer_Annee, pDateFinPer_Mois, pDateFinPer_Jour);
                }

                //On sauvegardent les nouvelles informations complémentaires
                ServiceDemat.InsererModifierInfosReleve_DatesPeriode(Environnement.InfoCabinet, REF_technique, pIdDocument, resultat.InformationsComplementaires);

                //On lui demande de calculer les dates d'imputation et de valeur de chaque écriture
                //en extrapolant avec l'année de la période
                bool OkPourLaRecup = resultat.CalculerAnneeDatesImputationEtValeur();

                //Si l'extrapolation s'est bien passée, on remplit la liste nos écritures
                if (OkPourLaRecup == true)
                {
                    // The queue is only replaced when the year extrapolation succeeds. Otherwise
                    // ListeEcritures stays null as set at the start of this call, and the return
                    // value below reflects that.
                    ListeEcritures = new Queue<cEcriture>(resultat.Ecritures);

                    // Balances are copied only after a successful extrapolation. A missing balance
                    // is reported as 0, which the caller cannot tell apart from a real zero
                    // balance.
                    if (resultat.InformationsComplementaires.SoldeDebut.HasValue)
                    {
                        pSoldeDebut = resultat.InformationsComplementaires.SoldeDebut.Value;
                    }

                    if (resultat.InformationsComplementaires.SoldeFin.HasValue)
                    {
                        pSoldeFin = resultat.InformationsComplementaires.SoldeFin.Value;
                    }
                }
            }
            catch (Exception ex)
            {
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.Default.Error(ex, "DematInterop.InitialiserListeEcriture({0}, {1}, out double, out double, {2}, {3}, {4}, {5}, {6}, {7})",
                    pReferenceMetier, pIdDocument, pDateDebPer_Jour, pDateDebPer_Mois, pDateDebPer_Annee, pDateFinPer_Jour, pDateFinPer_Mois, pDateFinPer_Annee);
            }

            // Success is judged from the queue's state, so a statement with no entries still
            // returns true, and the first DepilerListeEcritures call then returns false.
            return ListeEcritures != null;
        }


        /// <summary>
        /// Dépile la prochaine écriture de la liste créée au préalable.
        /// </summary>
        /// <param name="pAnneeImput"></param>
        /// <param name="pMoisImput"></param>
        /// <param name="pJourImput"></param>
        /// <param name="pAnneeVal"></param>
        /// <param name="pMoisVal"></param>
        /// <param name="pJourVal"></param>
        /// <param name="pLibelle"></param>
        /// <param name="pDebit"></param>
        /// <param name="pCredit"></param>
        /// <param name="pNumeroPage"></param>
        /// <param name="pPosEcritureDebX"></param>
        /// <param name="pPosEcritureDebY"></param>
        /// <param name="pPosEcritureFinX"></param>
        /// <param name="pPosEcritureFinY"></param>
        /// <returns></returns>
        public bool DepilerListeEcritures(out int pAnneeImput, out int pMoisImput, out int pJourImput,
                                            out int pAnneeVal, out int pMoisVal, out int pJourVal,
                                            out string pLibelle, out double pDebit, out double pCredit,
                                            out int pNumeroPage, out int pPosEcritureDebX, out int pPosEcritureDebY,
                                            out int pPosEcritureFinX, out int pPosEcritureFinY)
        {
            // Every output starts at zero or empty, so an empty or uninitialised queue returns
            // false with those defaults.
            cEcriture ecriture = null;
            pAnneeImput = pMoisImput = pJourImput = pAnneeVal = pMoisVal = pJourVal = pPosEcritureDebX = pPosEcritureDebY = pPosEcritureFinX = pPosEcritureFinY = pNumeroPage = 0;
            pDebit = pCredit = 0;
            pLibelle = string.Empty;

            bool ret = false;
            try
            {
                //On vérifie si la liste n'est pas vide avant de dépiler
                if (ListeEcritures != null && ListeEcritures.Count != 0)
                {
                    ret = true;
                    // Dequeue removes the entry, so each entry is handed out exactly once; reading
                    // the statement again requires another InitialiserListeEcriture call.
                    ecriture = ListeEcritures.Dequeue();

                    // A null booking date leaves year, month and day at 0, so the caller must
                    // treat 0 as "no date". The value date below follows the same rule.
                    if (!ecriture.DateImputationEstNulle)
                    {
                        pAnneeImput = ecriture.DateImputation_Annee;
                        pMoisImput = ecriture.DateImputation_Mois;
                        pJourImput = ecriture.DateImputation_Jour;
                    }

                    if (!ecriture.DateValeurEstNulle)
                    {
                        pAnneeVal = ecriture.DateValeur_Annee;
                        pMoisVal = ecriture.DateValeur_Mois;
                        pJourVal = ecriture.DateValeur_Jour;
                    }

                    pLibelle = ecriture.Libelle;

                    // Debit and credit are nullable on the entry; an absent amount is reported as
                    // 0 in its output.
                    if (ecriture.Debit.HasValue)
                    {
                        pDebit = ecriture.Debit.Value;
                    }

                    if (ecriture.Credit.HasValue)
                    {
                        pCredit = ecriture.Credit.Value;
                    }

                    pNumeroPage = ecriture.NumeroPage;

                    // The start and end positions of the entry are passed back as separate integer
                    // X and Y values, along with the page number above.
                    pPosEcritureDebX = ecriture.DebutEcriture.X;
                    pPosEcritureDebY = ecriture.DebutEcriture.Y;
                    pPosEcritureFinX = ecriture.FinEcriture.X;
                    pPosEcritureFinY = ecriture.FinEcriture.Y;
                }
            }
            catch (Exception ex)
            {
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.Default.Error(ex, "DematInterop.DepilerListeEcritures(out int, out int, out intt, out int, out int, out int, out string, out double, out double, out int, out int, out int, out int, out int)");
            }

            return ret;
        }


        /// <summary>
        /// Supprime les écritures du document de type relevé (pour une éventuelle lecture).
        /// </summary>
        /// <param name="pReferenceMetier"></param>
        public void SupprimerEcrituresRelevesValides(string pReferenceMetier)
        {
            // Failures are only logged: there is no return value and no message to the user, so
            // the caller cannot tell whether the deletion happened.
            try
            {
                ReferenceTechnique REF_technique = Environnement.GetReferenceTechnique(pReferenceMetier);
                ServiceDemat.SupprimerEcrituresRelevesValides(Environnement.InfoCabinet, REF_technique);
            }
            catch (Exception ex)
            {
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.Default.Error(ex, string.Format("DematInterop.SupprimerEcrituresRelevesValides({0})", pReferenceMetier));
            }
        }

        /// <summary>
        /// ComVisible(false) keeps these overrides out of the COM dual interface while keeping the
        /// base object behaviour for .NET callers.
        /// </summary>
        [ComVisible(false)]
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        [ComVisible(false)]
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }


        /// <summary>
        /// Dictionnaire statistique du module de dématérialisation
        /// </summary>
        Dictionary<string, List<int>> DictionnaireStatDemat;
        /// <summary>
        /// Dictionary&lt;,&gt;.Enumerator is a mutable struct held in a field, so each MoveNext
        /// call in DepilerStatistiqueDemat advances this stored copy in place between COM calls.
        /// </summary>
        Dictionary<string, List<int>>.Enumerator _compteurStatDemat;

        /// <summary>
        /// Initialise la liste des statistique du module de dématérialisation
        /// </summary>
        /// <returns></returns>
        public bool InitialiserStatistiqueDemat()
        {
            try
            {
                // Cleared before the service call, so a failed retrieval can leave it null;
                // GetEnumerator then throws, and the method logs the error and returns false.
                DictionnaireStatDemat = null;
                ServiceDemat.RecupererStatsDemat(Environnement.InfoCabinet, out DictionnaireStatDemat);
                // The enumerator is tied to this dictionary instance. If the dictionary changes
                // before enumeration ends, the next MoveNext throws InvalidOperationException,
                // which DepilerStatistiqueDemat logs and reports as false.
                _compteurStatDemat = DictionnaireStatDemat.GetEnumerator();
            }
            catch (Exception ex)
            {
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.Default.Error(ex, string.Format("DematInterop.InitialiserStatistiqueDemat()"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Dépile la prochaine liste de compteur de dossier contenu dans un dictionnaire
        /// </summary>
        /// <param name="pReference"></param>
        /// <param name="pNbDocN"></param>
        /// <param name="pNbDocNm1"></param>
        /// <param name="pNbDocNm2"></param>
        /// <returns></returns>
        public bool DepilerStatistiqueDemat(out string pReference, out int pNbDocN, out int pNbDocNm1, out int pNbDocNm2)
        {
            pNbDocN = pNbDocNm1 = pNbDocNm2 = 0;
            pReference = string.Empty;

            bool ret = false;
            try
            {
                // MoveNext runs before the checks below, so its result alone decides the return
                // value: it is false once every entry has been returned, and the outputs then keep
                // their defaults.
                ret = _compteurStatDemat.MoveNext();

                //On vérifie si la liste n'est pas vide avant de dépiler
                if (DictionnaireStatDemat != null && DictionnaireStatDemat.Count != 0 && ret)
                {
                    pReference = _compteurStatDemat.Current.Key;
                    // Each value list is read at indices 0, 1 and 2 for the counts of years N, N-1
                    // and N-2; any further entries are ignored.
                    pNbDocN = _compteurStatDemat.Current.Value[0];
                    pNbDocNm1 = _compteurStatDemat.Current.Value[1];
                    pNbDocNm2 = _compteurStatDemat.Current.Value[2];
                }
            }
            catch (Exception ex)
            {
                VALVIDEX.Framework.Supervision.Diagnostics.Loggers.Default.Error(ex, string.Format("DematInterop.DepilerStatistiqueDemat()"));
            }

            return ret;
        }
    }
}
