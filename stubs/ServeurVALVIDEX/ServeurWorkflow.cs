using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using VALVIDEX.Framework.Images;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Contrats.Workflow;
using VALVIDEX.Global.Metier.Modeles.Demat;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.OCR;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Serveur;
using VALVIDEX.Global.Metier.Modeles.Workflow;
using Statut = VALVIDEX.Global.Metier.Modeles.Workflow.WFDocument.StatutValeur;

namespace ServeurVALVIDEX
{
    /// <summary>
    /// Workflow des documents (IWorkflowMetierContrat) : entrée des documents avec leur fichier, statuts, lots,
    /// file d'attente de l'OCR, états d'avancement et doublons, calculés sur les documents conservés.
    /// </summary>
    public class ServeurWorkflow : MarshalByRefObject, IWorkflowMetierContrat
    {
        /// <summary>Documents exclus de la détection des doublons : "référence|identifiant".</summary>
        private static readonly HashSet<string> _sansDoublons = new HashSet<string>();

        private static bool EnAttenteOcr(Statut pStatut)
        {
            return pStatut == Statut.EnAttenteOCR || pStatut == Statut.EnCoursOCR;
        }

        private static bool Externe(Statut pStatut)
        {
            return pStatut.ToString().Contains("Externe");
        }

        private static WFDocument.TraiteValeur Traite(Statut pStatut)
        {
            string vNom = pStatut.ToString();
            if (EnAttenteOcr(pStatut))
                return pStatut == Statut.EnCoursOCR ? WFDocument.TraiteValeur.EnCoursOCR : WFDocument.TraiteValeur.Numerise;
            if (vNom.StartsWith("EnAttenteIndexation"))
                return WFDocument.TraiteValeur.EnAttenteIndexation;
            if (vNom.StartsWith("EnAttenteComptabilisation"))
                return WFDocument.TraiteValeur.EnAttenteComptabilisation;
            return pStatut == Statut.Valide ? WFDocument.TraiteValeur.Traite : WFDocument.TraiteValeur.Inconnu;
        }

        private static WFDocumentSimple.StatutSimplifieValeur Simple(Statut pStatut)
        {
            if (pStatut == Statut.Valide)
                return WFDocumentSimple.StatutSimplifieValeur.Valide;
            try
            {
                return WorkflowOutils.TransformeWFdocumentStatut(pStatut);
            }
            catch (Exception)
            {
                return WFDocumentSimple.StatutSimplifieValeur.Inconnu;
            }
        }

        private static WFDocument EnWFDocument(FicheDocument pFiche)
        {
            WFDocument vDocument = new WFDocument(pFiche.Document);
            vDocument.Statut = pFiche.Statut ?? Statut.Absent;
            vDocument.LongueurFlux = pFiche.Flux.ToArray().Length;
            return vDocument;
        }

        private static WFDocumentSimple EnWFDocumentSimple(FicheDocument pFiche)
        {
            Statut vStatut = pFiche.Statut.Value;
            return new WFDocumentSimple(pFiche.Document.ReferenceTechnique, pFiche.Document.IdDocument, pFiche.Document.Periode, pFiche.Document.DateArrivee,
                EnAttenteOcr(vStatut) || vStatut.ToString().Contains("AvecRetourOCR"), !EnAttenteOcr(vStatut), Traite(vStatut), Externe(vStatut), false,
                !_sansDoublons.Contains(pFiche.Document.ReferenceTechnique.Nom + "|" + pFiche.Document.IdDocument), WorkflowTypeTraitementValeurs.WORKFLOW, pFiche.Document.Version, pFiche.Document.Nature);
        }

        /// <summary>
        /// Documents présents dans le workflow, d'une référence si elle est donnée.
        /// </summary>
        private static IEnumerable<FicheDocument> DansWorkflow(ReferenceTechnique pReference)
        {
            return Magasin.Documents.Where(f => !f.Supprime && f.Statut.HasValue && (string.IsNullOrEmpty(pReference.Nom) || Magasin.Meme(f.Document.ReferenceTechnique, pReference)));
        }

        /// <summary>
        /// Compte les documents par étape : OCR, indexation interne/externe, comptabilisation interne/externe.
        /// </summary>
        private static int[] Compter(IEnumerable<FicheDocument> pFiches)
        {
            int[] vNombres = new int[5];
            foreach (FicheDocument vFiche in pFiches)
            {
                WFDocumentSimple.StatutSimplifieValeur vSimple = Simple(vFiche.Statut.Value);
                if (vSimple >= WFDocumentSimple.StatutSimplifieValeur.EnAttenteOCR && vSimple <= WFDocumentSimple.StatutSimplifieValeur.EnAttenteComptabilisationExterne)
                    vNombres[(int)vSimple]++;
            }
            return vNombres;
        }

        private static List<AvancementWFDocuments> Avancement(IEnumerable<FicheDocument> pFiches)
        {
            return pFiches.GroupBy(f => f.Document.Nature).Select(g =>
            {
                int[] vNombres = Compter(g);
                return new AvancementWFDocuments(g.Key, vNombres[0], vNombres[1], vNombres[2], vNombres[3], vNombres[4]);
            }).ToList();
        }

        /// <summary>
        /// Lots de documents : ceux d'un même dépôt (LotGed), d'un même dossier, d'une même nature, d'une même période et d'une même étape.
        /// </summary>
        private static List<Lot> Lots(IEnumerable<FicheDocument> pFiches)
        {
            return pFiches.GroupBy(f => new { f.DateLot, f.Document.ReferenceTechnique.Nom, f.Document.Nature, f.Document.Periode, Simple = Simple(f.Statut.Value) }).Select(g => new Lot
            {
                ReferenceTechnique = g.First().Document.ReferenceTechnique,
                ReferenceMetier = g.First().Document.ReferenceMetier,
                Nature = g.Key.Nature,
                Periode = g.Key.Periode,
                DateHeureArrivee = g.Key.DateLot,
                Origine = g.First().Document.IdUtilisateurCreation,
                NombreDocuments = g.Count(),
                Statut = g.First().Statut.Value,
                OcrTermine = !EnAttenteOcr(g.First().Statut.Value)
            }).ToList();
        }

        /// <summary>
        /// Entrée d'un nouveau document avec son fichier ; sans statut, il prend celui du paramétrage de son dossier.
        /// </summary>
        private static bool Ajouter(Utilisateur pUtilisateur, WFDocument pWFDocument, byte[] pContenu, LotGed pLot)
        {
            lock (Magasin.Verrou)
            {
                if (pWFDocument.Statut == Statut.Inconnu)
                    pWFDocument.Statut = Magasin.StatutInitial(pWFDocument.ReferenceTechnique, pWFDocument.NatureDocument);
                ServeurGed.Conserver(pWFDocument.DocumentBase, pUtilisateur, pContenu, pLot, pWFDocument.Statut);
            }
            return true;
        }

        /// <summary>
        /// Remet un document de la GED dans le workflow avec ce statut.
        /// </summary>
        private static bool Remettre(ReferenceTechnique pReference, string pIdDocument, Statut pStatut, bool pReinitialiserIndex)
        {
            lock (Magasin.Verrou)
            {
                FicheDocument vFiche = Magasin.Trouver(pReference, pIdDocument);
                if (vFiche == null)
                    return false;
                if (pReinitialiserIndex)
                    DocumentGedBase.ReinitialiserIndex(ref vFiche.Document);
                vFiche.Statut = pStatut;
                return true;
            }
        }

        /// <summary>
        /// Vrai si un autre document de la référence et de la nature, à l'étape donnée, a le même tiers, la même date et le même montant.
        /// </summary>
        private static bool ChercherDoublon(ReferenceTechnique pReference, string pIdDocument, NatureDocumentGedValeur pNature, Func<Statut, bool> pEtape, out string pIdDocEnDoublon)
        {
            pIdDocEnDoublon = null;
            lock (Magasin.Verrou)
            {
                FicheDocument vFiche = Magasin.Trouver(pReference, pIdDocument);
                if (vFiche == null || _sansDoublons.Contains(pReference.Nom + "|" + pIdDocument))
                    return false;
                IndexGedValeur[] vCles = { IndexGedValeur.IdentifiantTiers, IndexGedValeur.DateDocument, IndexGedValeur.MontantTTC };
                FicheDocument vDoublon = DansWorkflow(pReference).FirstOrDefault(f => f != vFiche && f.Document.Nature == pNature && pEtape(f.Statut.Value)
                    && vCles.All(c => vFiche.Document[c] != null && Equals(vFiche.Document[c], f.Document[c])));
                if (vDoublon != null)
                    pIdDocEnDoublon = vDoublon.Document.IdDocument;
                return vDoublon != null;
            }
        }

        /// <summary>
        /// Écrit le fichier du document dans le dossier de travail, avec son extension.
        /// </summary>
        private static string Ecrire(string pDossier, FicheDocument pFiche)
        {
            string vFichier = Path.Combine(pDossier, pFiche.Document.IdDocument + "." + (pFiche.Document.TypeFlux ?? "TIF").ToLowerInvariant());
            File.WriteAllBytes(vFichier, pFiche.Flux.ToArray());
            return vFichier;
        }

        /// <summary>
        /// Un seul TIFF fait des pages de ces fichiers, dans l'ordre.
        /// </summary>
        private static byte[] Assembler(string pDossier, List<string> pFichiers)
        {
            string vFichier = new TiffManager().JoinTiffImages(pFichiers, Path.Combine(pDossier, Guid.NewGuid().ToString("N") + ".tif"), EncoderValue.CompressionLZW);
            return File.ReadAllBytes(vFichier);
        }

        /// <summary>
        /// Statut après fusion ou détachement : celui donné, ou sans statut donné (Inconnu), celui du paramétrage du dossier.
        /// </summary>
        private static Statut StatutApres(Statut pStatut, FicheDocument pFiche)
        {
            return pStatut == Statut.Inconnu ? Magasin.StatutInitial(pFiche.Document.ReferenceTechnique, pFiche.Document.Nature) : pStatut;
        }

        /// <summary>
        /// Traitement d'images dans un dossier de travail supprimé ensuite.
        /// </summary>
        private static bool AvecDossier(Func<string, bool> pTraitement)
        {
            string vDossier = Path.Combine(Path.GetTempPath(), "ServeurVALVIDEX-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(vDossier);
            try
            {
                lock (Magasin.Verrou)
                {
                    return pTraitement(vDossier);
                }
            }
            finally
            {
                Directory.Delete(vDossier, true);
            }
        }

        /// <summary>
        /// Les pages des documents, dans l'ordre, deviennent celles du premier ; les autres sont supprimés.
        /// </summary>
        bool IWorkflowMetierContrat.FusionnerListeDocumentsServeur(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, WFDocument[] pDocuments, Statut pStatutAAffecter)
        {
            return AvecDossier(vDossier =>
            {
                List<FicheDocument> vFiches = pDocuments.Select(d => Magasin.Trouver(d.ReferenceTechnique, d.IdDocument)).ToList();
                if (vFiches.Count == 0 || vFiches.Contains(null))
                    return false;
                vFiches[0].Flux = new MemoryStream(Assembler(vDossier, vFiches.Select(f => Ecrire(vDossier, f)).ToList()));
                vFiches[0].Document.TypeFlux = "TIF";
                vFiches[0].Statut = StatutApres(pStatutAAffecter, vFiches[0]);
                foreach (FicheDocument vFiche in vFiches.Skip(1))
                    vFiche.Supprime = true;
                return true;
            });
        }

        /// <summary>
        /// Les pages à partir de pAPartirDeLaPage (la première est 1), ou avec -1 chaque page après la première, deviennent un
        /// nouveau document aux mêmes index.
        /// </summary>
        bool IWorkflowMetierContrat.DetacherDocumentServeur(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, WFDocument pDocument, int pAPartirDeLaPage, Statut pStatutAAffecter)
        {
            return AvecDossier(vDossier =>
            {
                FicheDocument vFiche = Magasin.Trouver(pDocument.ReferenceTechnique, pDocument.IdDocument);
                if (vFiche == null)
                    return false;
                List<string> vPages;
                using (TiffManager vTiff = new TiffManager(Ecrire(vDossier, vFiche)))
                {
                    vPages = vTiff.SplitTiffImage(vDossier, EncoderValue.CompressionLZW);
                }
                // -1 : toutes les pages, chacune devient un document ; sinon un seul document des pages à partir de celle donnée.
                int vDebut = pAPartirDeLaPage == -1 ? 2 : pAPartirDeLaPage;
                if (vDebut < 2 || vDebut > vPages.Count)
                    return false;
                List<List<string>> vParties = pAPartirDeLaPage == -1 ? vPages.Skip(1).Select(p => new List<string> { p }).ToList()
                    : new List<List<string>> { vPages.Skip(vDebut - 1).ToList() };
                LotGed vLot = (LotGed)Activator.CreateInstance(typeof(LotGed), true);
                vLot.Date = vFiche.DateLot;
                foreach (List<string> vPartie in vParties)
                {
                    DocumentGedBase vNouveau = DocumentGedBase.Creer(vFiche.Document.Nature);
                    DocumentGedBase.CopierEtFaireDuDocumentDestinationUnNouveauDocument(vFiche.Document, vNouveau);
                    vNouveau.TypeFlux = vFiche.Document.TypeFlux = "TIF";
                    ServeurGed.Conserver(vNouveau, pUtilisateur, Assembler(vDossier, vPartie), vLot, StatutApres(pStatutAAffecter, vFiche));
                }
                vFiche.Flux = new MemoryStream(Assembler(vDossier, vPages.Take(vDebut - 1).ToList()));
                vFiche.Statut = StatutApres(pStatutAAffecter, vFiche);
                return true;
            });
        }

        bool IMetierContratBase.TesterAssembly()
        {
            return true;
        }

        bool IWorkflowMetierContratBase.AjouterDocument(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref WFDocument pWFDocument, Stream pFlux, LotGed pLotGed)
        {
            // Le flux est celui du poste : il est lu à distance jusqu'au bout, par Read seulement
            // (CopyTo passerait au poste un flux de ce serveur, que le poste refuse).
            MemoryStream vContenu = new MemoryStream();
            byte[] vTampon = new byte[65536];
            int vLus;
            while ((vLus = pFlux.Read(vTampon, 0, vTampon.Length)) > 0)
                vContenu.Write(vTampon, 0, vLus);
            return Ajouter(pUtilisateur, pWFDocument, vContenu.ToArray(), pLotGed);
        }

        /// <summary>
        /// Le fichier est lu à son chemin : le poste et ce serveur sont sur la même machine.
        /// </summary>
        bool IWorkflowMetierContrat.AjouterDocument(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref WFDocument pWFDocument, string pCheminFichier, LotGed pLotGed)
        {
            return Ajouter(pUtilisateur, pWFDocument, File.ReadAllBytes(pCheminFichier), pLotGed);
        }

        bool IWorkflowMetierContratBase.AjouterDocument(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ReferenceTechnique pReferenceTechnique, string pIdDocument, Statut pStatut, bool pReinitialiserIndex)
        {
            return Remettre(pReferenceTechnique, pIdDocument, pStatut, pReinitialiserIndex);
        }

        bool IWorkflowMetierContratBase.AjouterDocument(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, DocumentGedBase pDocument, Statut pStatut, bool pReinitialiserIndex)
        {
            return Remettre(pDocument.ReferenceTechnique, pDocument.IdDocument, pStatut, pReinitialiserIndex);
        }

        bool IWorkflowMetierContratBase.ModifierDocument(InfoCabinet pInfoCabinet, ref WFDocument pWFDocument)
        {
            lock (Magasin.Verrou)
            {
                FicheDocument vFiche = Magasin.Trouver(pWFDocument.ReferenceTechnique, pWFDocument.IdDocument);
                if (vFiche == null)
                    return false;
                pWFDocument.DocumentBase.DateDerniereModification = DateTime.Now;
                vFiche.Document = pWFDocument.DocumentBase;
                vFiche.Statut = pWFDocument.Statut;
                return true;
            }
        }

        bool IWorkflowMetierContratBase.ModifierDocuments(InfoCabinet pInfoCabinet, ref List<WFDocument> pListeWFDocument)
        {
            bool vResultat = true;
            for (int i = 0; i < pListeWFDocument.Count; i++)
            {
                WFDocument vDocument = pListeWFDocument[i];
                vResultat &= ((IWorkflowMetierContratBase)this).ModifierDocument(pInfoCabinet, ref vDocument);
            }
            return vResultat;
        }

        bool IWorkflowMetierContratBase.RecupererDocument(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument, out WFDocument pWFDocument)
        {
            lock (Magasin.Verrou)
            {
                FicheDocument vFiche = Magasin.Trouver(pReferenceTechnique, pIdDocument);
                pWFDocument = vFiche != null ? EnWFDocument(vFiche) : null;
            }
            return pWFDocument != null;
        }

        bool IWorkflowMetierContratBase.RecupererDocuments(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, List<string> pIdDocuments, out List<WFDocument> pListeWFDocuments)
        {
            lock (Magasin.Verrou)
            {
                pListeWFDocuments = pIdDocuments.Select(i => Magasin.Trouver(pReferenceTechnique, i)).Where(f => f != null).Select(EnWFDocument).ToList();
                return pListeWFDocuments.Count == pIdDocuments.Count;
            }
        }

        bool IWorkflowMetierContratBase.SupprimerDocument(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, WFDocument pWFDocument)
        {
            lock (Magasin.Verrou)
            {
                FicheDocument vFiche = Magasin.Trouver(pWFDocument.ReferenceTechnique, pWFDocument.IdDocument);
                if (vFiche == null)
                    return false;
                vFiche.Supprime = true;
                return true;
            }
        }

        bool IWorkflowMetierContratBase.SupprimerDocumentDuWorkflow(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, WFDocument pWFDocument)
        {
            lock (Magasin.Verrou)
            {
                FicheDocument vFiche = Magasin.Trouver(pWFDocument.ReferenceTechnique, pWFDocument.IdDocument);
                if (vFiche == null)
                    return false;
                vFiche.Statut = null;
                return true;
            }
        }

        bool IWorkflowMetierContratBase.ValiderDocument(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, WFDocument pWFDocument, bool pValiderUniquementMiseAJourDesIndex)
        {
            lock (Magasin.Verrou)
            {
                FicheDocument vFiche = Magasin.Trouver(pWFDocument.ReferenceTechnique, pWFDocument.IdDocument);
                if (vFiche == null)
                    return false;
                vFiche.Document = pWFDocument.DocumentBase;
                // Sans validation, le document garde le statut envoyé avec ses index.
                if (!pValiderUniquementMiseAJourDesIndex)
                    vFiche.Statut = Statut.Valide;
                else if (vFiche.Statut.HasValue)
                    vFiche.Statut = pWFDocument.Statut;
                return true;
            }
        }

        bool IWorkflowMetierContratBase.RenvoyerDocumentsVersOCR(InfoCabinet pInfoCabinet, string pIdDocument, ReferenceTechnique pReferenceTechnique)
        {
            return Remettre(pReferenceTechnique, pIdDocument, Statut.EnAttenteOCR, false);
        }

        /// <summary>
        /// Documents d'un dossier et d'une nature à cette étape du traitement, traités en interne ou en externe.
        /// </summary>
        bool IWorkflowMetierContratBase.RechercherDocuments(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, NatureDocumentGedValeur pNatureDocument, WFDocument.TraiteValeur pTraitement, InterneExterneValeur pLocalisationAlnorio, string pTiers, out List<WFDocument> pWFDocuments)
        {
            lock (Magasin.Verrou)
            {
                pWFDocuments = DansWorkflow(pReferenceTechnique)
                    .Where(f => f.Document.Nature == pNatureDocument && Traite(f.Statut.Value) == pTraitement
                        && (pLocalisationAlnorio == InterneExterneValeur.Externe) == Externe(f.Statut.Value)
                        && (string.IsNullOrEmpty(pTiers) || Convert.ToString(f.Document.IdTiers) == pTiers))
                    .Select(EnWFDocument).ToList();
            }
            return true;
        }

        bool IWorkflowMetierContratBase.RechercherDocuments(InfoCabinet pInfoCabinet, int pIdCreateur, ReferenceTechnique pReferenceTechnique, Lot pLot, out List<WFDocument> pListeDocuments)
        {
            lock (Magasin.Verrou)
            {
                pListeDocuments = DansWorkflow(pReferenceTechnique)
                    .Where(f => f.Document.IdUtilisateurCreation == pIdCreateur && f.DateLot == pLot.DateHeureArrivee && f.Document.Nature == pLot.Nature && f.Document.Periode == pLot.Periode)
                    .Select(EnWFDocument).ToList();
            }
            return true;
        }

        bool IWorkflowMetierContratBase.RechercherLots(InfoCabinet pInfoCabinet, WFDocumentSimple.StatutSimplifieValeur pStatut, out List<Lot> pLots)
        {
            lock (Magasin.Verrou)
            {
                pLots = Lots(DansWorkflow(default(ReferenceTechnique)).Where(f => Simple(f.Statut.Value) == pStatut));
            }
            return true;
        }

        bool IWorkflowMetierContratBase.RechercherLots(InfoCabinet pInfoCabinet, int pIdCreateur, out List<Lot> pLots)
        {
            lock (Magasin.Verrou)
            {
                pLots = Lots(DansWorkflow(default(ReferenceTechnique)).Where(f => f.Document.IdUtilisateurCreation == pIdCreateur));
            }
            return true;
        }

        /// <summary>
        /// File d'attente de l'OCR : un lot par dépôt, dans l'ordre de passage.
        /// </summary>
        bool IWorkflowMetierContratBase.RechercherLotsEnAttenteOcr(InfoCabinet pInfoCabinet, out List<LotEnAttenteOcr> pLotsEnAttenteOcr, ReferenceTechnique pReferenceTechnique)
        {
            lock (Magasin.Verrou)
            {
                pLotsEnAttenteOcr = DansWorkflow(pReferenceTechnique).Where(f => EnAttenteOcr(f.Statut.Value)).GroupBy(f => f.IdLot).Select(g =>
                {
                    int vOrdre;
                    FicheDocument vPremier = g.First();
                    return new LotEnAttenteOcr(g.Any(f => f.Statut == Statut.EnCoursOCR))
                    {
                        Identifiant = g.Key,
                        Ordre = Magasin.OrdreLots.TryGetValue(g.Key, out vOrdre) ? vOrdre : g.Key,
                        ReferenceTechnique = vPremier.Document.ReferenceTechnique,
                        ReferenceMetier = vPremier.Document.ReferenceMetier,
                        Nature = vPremier.Document.Nature,
                        Periode = vPremier.Document.Periode,
                        DateHeureArrivee = vPremier.DateLot,
                        Origine = vPremier.Document.IdUtilisateurCreation,
                        NombreDocuments = g.Count()
                    };
                }).OrderBy(l => l.Ordre).ToList();
            }
            return true;
        }

        bool IWorkflowMetierContratBase.RechercheDocumentEnAttenteOcr(InfoCabinet pInfoCabinet, LotEnAttenteOcr pLotsEnAttenteOcr, out List<WFDocument> pListeIdDocument)
        {
            lock (Magasin.Verrou)
            {
                pListeIdDocument = DansWorkflow(default(ReferenceTechnique)).Where(f => f.IdLot == pLotsEnAttenteOcr.Identifiant && EnAttenteOcr(f.Statut.Value)).Select(EnWFDocument).ToList();
            }
            return true;
        }

        /// <summary>
        /// Échange la place des deux lots dans la file d'attente de l'OCR.
        /// </summary>
        bool IWorkflowMetierContratBase.ModifierPrioriteLotAttenteOCR(InfoCabinet pInfoCabinet, int pIdLotAttenteOcrInitiale, int pIdLotAttenteOcrFinale)
        {
            lock (Magasin.Verrou)
            {
                int vOrdreInitial, vOrdreFinal;
                if (!Magasin.OrdreLots.TryGetValue(pIdLotAttenteOcrInitiale, out vOrdreInitial))
                    vOrdreInitial = pIdLotAttenteOcrInitiale;
                if (!Magasin.OrdreLots.TryGetValue(pIdLotAttenteOcrFinale, out vOrdreFinal))
                    vOrdreFinal = pIdLotAttenteOcrFinale;
                Magasin.OrdreLots[pIdLotAttenteOcrInitiale] = vOrdreFinal;
                Magasin.OrdreLots[pIdLotAttenteOcrFinale] = vOrdreInitial;
            }
            return true;
        }

        bool IWorkflowMetierContratBase.RecupererEtatAvancementDocuments(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, out List<AvancementWFDocuments> pListeAvancement)
        {
            lock (Magasin.Verrou)
            {
                pListeAvancement = Avancement(DansWorkflow(pReferenceTechnique));
            }
            return true;
        }

        bool IWorkflowMetierContratBase.RecupererEtatAvancementDocumentsNature(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, NatureDocumentGedValeur pNature, out List<AvancementWFDocumentNature> pListeAvancementNature)
        {
            lock (Magasin.Verrou)
            {
                pListeAvancementNature = DansWorkflow(pReferenceTechnique).Where(f => f.Document.Nature == pNature).GroupBy(f => f.Document.Periode).Select(g =>
                {
                    int[] vNombres = Compter(g);
                    return new AvancementWFDocumentNature(pNature, g.Key, vNombres[0], vNombres[1], vNombres[2], vNombres[3], vNombres[4]);
                }).ToList();
            }
            return true;
        }

        bool IWorkflowMetierContratBase.RecupererEtatAvancementTousLesDossiers(InfoCabinet pInfoCabinet, out Dictionary<ReferenceTechnique, List<AvancementWFDocuments>> pDicoEtatAvancementDossiers)
        {
            lock (Magasin.Verrou)
            {
                pDicoEtatAvancementDossiers = DansWorkflow(default(ReferenceTechnique)).GroupBy(f => f.Document.ReferenceTechnique.Nom)
                    .ToDictionary(g => g.First().Document.ReferenceTechnique, g => Avancement(g));
            }
            return true;
        }

        bool IWorkflowMetierContratBase.DetailEtatAvancementNature(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, NatureDocumentGedValeur pNature, DateTime? pPeriode, WFDocumentSimple.StatutSimplifieValeur pStatutSimple, out List<WFDocumentSimple> pListeWFDocumentSimple)
        {
            lock (Magasin.Verrou)
            {
                pListeWFDocumentSimple = DansWorkflow(pReferenceTechnique)
                    .Where(f => f.Document.Nature == pNature && f.Document.Periode == pPeriode && Simple(f.Statut.Value) == pStatutSimple)
                    .Select(EnWFDocumentSimple).ToList();
            }
            return true;
        }

        bool IWorkflowMetierContratBase.RecupererNombreEtVolumeDeDocuments(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, out int pNombreDocTotal, out int pNbDocATraiter, out long pVolumeDoc)
        {
            lock (Magasin.Verrou)
            {
                List<FicheDocument> vFiches = Magasin.Documents.Where(f => !f.Supprime && Magasin.Meme(f.Document.ReferenceTechnique, pReferenceTechnique)).ToList();
                pNombreDocTotal = vFiches.Count;
                pNbDocATraiter = vFiches.Count(f => f.Statut.HasValue && f.Statut != Statut.Valide);
                pVolumeDoc = vFiches.Sum(f => (long)f.Flux.ToArray().Length);
            }
            return true;
        }

        /// <summary>
        /// Infos OCR d'un document : ce remplaçant ne lit pas les images, il n'a que les profils appris sur ce document.
        /// </summary>
        bool IWorkflowMetierContratBase.RecupererIndexDocument(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument, out OcrInfosDocument pOcrInfosDocument)
        {
            pOcrInfosDocument = null;
            return ServeurB2B.RecupererInfosDocument(pReferenceTechnique, pIdDocument, out pOcrInfosDocument);
        }

        bool IWorkflowMetierContratBase.RecupererIndexDocuments(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, List<string> pListIdDocument, out List<OcrInfosDocument> pListOcrInfosDocument)
        {
            pListOcrInfosDocument = new List<OcrInfosDocument>();
            bool vResultat = true;
            foreach (string vIdDocument in pListIdDocument)
            {
                OcrInfosDocument vInfos;
                vResultat &= ServeurB2B.RecupererInfosDocument(pReferenceTechnique, vIdDocument, out vInfos);
                pListOcrInfosDocument.Add(vInfos);
            }
            return vResultat;
        }

        bool IWorkflowMetierContratBase.DetecterDoublonSurDocumentEnAttenteComptabilisation(ReferenceTechnique pReferenceTechnique, string pIdDocument, NatureDocumentGedValeur pNature, string pTVAIntracomDossier, out bool pEstUnDoublon, out string pIdDocEnDoublon)
        {
            pEstUnDoublon = ChercherDoublon(pReferenceTechnique, pIdDocument, pNature, s => Traite(s) == WFDocument.TraiteValeur.EnAttenteComptabilisation, out pIdDocEnDoublon);
            return true;
        }

        bool IWorkflowMetierContratBase.DetecterDoublonSurDocumentComptabilise(ReferenceTechnique pReferenceTechnique, string pIdDocument, NatureDocumentGedValeur pNature, out bool pEstUnDoublon, out string pIdDocEnDoublon)
        {
            pEstUnDoublon = ChercherDoublon(pReferenceTechnique, pIdDocument, pNature, s => s == Statut.Valide, out pIdDocEnDoublon);
            return true;
        }

        bool IWorkflowMetierContratBase.GererGestionDesDoublons(ReferenceTechnique pReferenceTechnique, string pIdDocument, bool pActiverGestionDoublons)
        {
            lock (Magasin.Verrou)
            {
                if (pActiverGestionDoublons)
                    _sansDoublons.Remove(pReferenceTechnique.Nom + "|" + pIdDocument);
                else
                    _sansDoublons.Add(pReferenceTechnique.Nom + "|" + pIdDocument);
            }
            return true;
        }

        Version IWorkflowMetierContrat.DonnerVersionSeurveurOCR(InfoCabinet pInfoCabinet)
        {
            lock (Magasin.Verrou)
            {
                return Magasin.VersionServeur(VALVIDEXServeurType.OCR);
            }
        }

        /// <summary>
        /// Ce serveur ne garde pas d'infos OCR en cache : il n'y a rien à vider.
        /// </summary>
        void IWorkflowMetierContrat.ViderCacheInfosOcr()
        {
        }

        #region Membres qu'aucun travail n'appelle

        bool IWorkflowMetierContrat.ModifierDocument(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref WFDocument pWFDocument, Stream pFlux) { throw new NotSupportedException(); }
        bool IWorkflowMetierContrat.MettreAJourDocFusionne(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, WFDocument[] pDocuments, List<string> pListFichier, string pfichierFusionne, out string pMessage) { throw new NotSupportedException(); }
        bool IWorkflowMetierContrat.DetacherDocument(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, WFDocument pDocument, int pAPartirDeLaPage, string pTypeFlux, string pNomDocument, out List<string> pListeIdDocument) { throw new NotSupportedException(); }
        WorkflowProgressionSansMots IWorkflowMetierContrat.RecupererTotalDocumentSansFichierDeMots(InfoCabinet pInfoCabinet) { throw new NotSupportedException(); }
        bool IWorkflowMetierContrat.RechercherFullText(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pTexte, List<PaireIndexGedValeur> pListePaireIndexDeRecherche, out List<WFDocumentRecherche> pListeDocuments) { throw new NotSupportedException(); }
        bool IWorkflowMetierContrat.RechercherGed(InfoCabinet pInfoCabinet, List<PaireIndexGedValeur> pListePaireIndexDeRecherche, out List<WFDocumentRecherche> pListeDocuments) { throw new NotSupportedException(); }
        bool IWorkflowMetierContratBase.SupprimerLotAttenteOCR(InfoCabinet pInfoCabinet, int pIdLotAttenteOcr) { throw new NotSupportedException(); }
        bool IWorkflowMetierContratBase.RecupererIndexProfil(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument, int pIdProfil, out List<KeyValuePair<OcrIndexKey, OcrIndex>> pListeIndexProfil) { throw new NotSupportedException(); }

        #endregion
    }
}
