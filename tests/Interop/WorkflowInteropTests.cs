/*
 * Drives WorkflowInterop against documents deposited by Donnees: search and reading, index updates
 * through an integer handle, status changes, counters, duplicate handling, and the list and edit
 * windows. Tests that open windows first queue handlers in a Pilote or Conduite, in the order the
 * windows are expected to appear. They then run the interop calls inside Executer and assert that
 * it returns 0. Results are checked by rereading documents through the workflow business contract
 * rather than through the interop class. The Fenetres collection keeps these tests from running in
 * parallel with other window tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Interop.Workflow;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Workflow;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Workflow;
using VALVIDEX.Tests.Ihm;
using VALVIDEX.Demat.Ihm;
using VALVIDEX.Numerisation.Visionneuse;
using VALVIDEX.Tests.Demat;
using VALVIDEX.Tests.Numerisation;
using VALVIDEX.Tests.Workflow;
using VALVIDEX.Workflow.Ihm;
using Xunit;
using Statut = VALVIDEX.Global.Metier.Modeles.Workflow.WFDocument.StatutValeur;

namespace VALVIDEX.Tests.Interop
{
    [Collection("Fenetres")]
    public class WorkflowInteropTests
    {
        /// <summary>
        /// Rereads a document straight from the business contract for the current cabinet. The
        /// contract's return value is ignored and the out document is returned; the tests expect it
        /// to be null once the document is deleted.
        /// </summary>
        private static WFDocument Relire(Dossier pDossier, string pIdDocument)
        {
            WFDocument vDocument;
            MetierFabrique.CreerContrat<IWorkflowMetierContrat>().RecupererDocument(Environnement.InfoCabinet, pDossier.ReferenceTechnique, pIdDocument, out vDocument);
            return vDocument;
        }

        [Fact]
        public void RechercheLectureIndexEtValidation()
        {
            Dossier vDossier = Donnees.NouveauDossier();
            string vRef = vDossier.ReferenceMetier.Nom;
            // Deposit returns the created documents; here a single document awaits internal
            // indexation without OCR return.
            string vId = Donnees.Deposer(vDossier, NatureDocumentGedValeur.FactureAvoirFournisseur, Statut.EnAttenteIndexationInterneSansRetourOCR, 1)[0].IdDocument;
            WorkflowInterop vWorkflow = new WorkflowInterop();
            string vPeriode, vIdLu, vDate, vDebut, vFin, vFormat, vAnnotation;
            int vTiers, vConservation, vIdBase;
            double vTTC, vSoldeDebut, vSoldeFin;
            short vTTCRenseigne, vRecu, vRecuRenseigne, vSoldeDebutRenseigne, vSoldeFinRenseigne, vRetourOCR, vNature;

            // The search filters on the dossier name, the nature and the awaiting-indexation
            // processing state, which covers the status used at deposit.
            Assert.True(vWorkflow.RechercherDocuments(vRef, (int)NatureDocumentGedValeur.FactureAvoirFournisseur, (int)WFDocument.TraiteValeur.EnAttenteIndexation));
            // LireListeRecherche hands out a search result through its out parameters, including
            // the period Donnees gave the deposited document.
            Assert.True(vWorkflow.LireListeRecherche(out vPeriode, out vIdLu, out vTiers, out vDate, out vTTC, out vTTCRenseigne, out vRecu, out vRecuRenseigne,
                out vDebut, out vFin, out vSoldeDebut, out vSoldeDebutRenseigne, out vSoldeFin, out vSoldeFinRenseigne, out vConservation, out vFormat, out vRetourOCR, out vAnnotation));
            vWorkflow.StopperTelechargementDocument();
            Assert.Equal(vId, vIdLu);
            Assert.Equal("03/2024", vPeriode);
            Assert.True(vWorkflow.DocumentExiste(vRef, vId));

            // vIdBase is the integer handle that every MettreAJourIndex call below takes instead
            // of the string document id.
            Assert.True(vWorkflow.RecupererDocument(vRef, vId, out vIdBase, out vNature));
            // Le document d'un autre dossier, récupéré ensuite, ne prend pas la place du premier.
            Dossier vAutre = Donnees.NouveauDossier();
            int vIdAutre;
            Assert.True(vWorkflow.RecupererDocument(vAutre.ReferenceMetier.Nom, Donnees.Deposer(vAutre, NatureDocumentGedValeur.FactureAvoirFournisseur,
                Statut.EnAttenteIndexationInterneSansRetourOCR, 1)[0].IdDocument, out vIdAutre, out vNature));
            Assert.NotEqual(vIdBase, vIdAutre);
            // The TTC amount goes in as a double and is reread as the decimal 120.5.
            Assert.True(vWorkflow.MettreAJourIndexDouble(vIdBase, (int)IndexGedValeur.MontantTTC, 120.5));
            // Dates are passed as separate year, month and day integers.
            Assert.True(vWorkflow.MettreAJourIndexDate(vIdBase, (int)IndexGedValeur.DateDocument, 2024, 3, 15));
            Assert.True(vWorkflow.MettreAJourIndexString(vIdBase, (int)IndexGedValeur.PieceExterne, "F-001"));
            Assert.True(vWorkflow.MettreAJourIndexInt(vIdBase, (int)IndexGedValeur.IdentifiantTiers, 7));
            Assert.True(vWorkflow.MettreAJourIndexFactureOuAvoir(vIdBase, (int)IndexGedValeur.FactureOuAvoir, (int)FactureAvoirValeur.Avoir));
            // The due date is set and then emptied with ViderIndex, so the reread value must be
            // null rather than the date written just before.
            Assert.True(vWorkflow.MettreAJourIndexDate(vIdBase, (int)IndexGedValeur.DateEcheance, 2024, 4, 15));
            Assert.True(vWorkflow.ViderIndex(vIdBase, (int)IndexGedValeur.DateEcheance));
            // Validating with false here leaves the document reread as Valide, although it was
            // deposited awaiting indexation.
            Assert.True(vWorkflow.ValiderMiseAJourDesIndex(vIdBase, false));

            WFDocument vRelu = Relire(vDossier, vId);
            Assert.Equal(Statut.Valide, vRelu.Statut);
            Assert.Equal(120.5m, vRelu.DocumentFactureAvoirFournisseur.MontantTtc);
            Assert.Equal(7, vRelu.IdTiers);
            Assert.Null(vRelu.DocumentBase[IndexGedValeur.DateEcheance]);
        }

        [Fact]
        public void NatureEtStatutChangesPuisDocumentRetireRemisRenvoyeALOcrEtSupprime()
        {
            Dossier vDossier = Donnees.NouveauDossier();
            string vRef = vDossier.ReferenceMetier.Nom;
            string vId = Donnees.Deposer(vDossier, NatureDocumentGedValeur.FactureAvoirFournisseur, Statut.EnAttenteIndexationInterneSansRetourOCR, 1)[0].IdDocument;
            WorkflowInterop vWorkflow = new WorkflowInterop();
            int vIdBase;
            short vNature;

            Assert.True(vWorkflow.RecupererDocument(vRef, vId, out vIdBase, out vNature));
            // After the nature switches to AutreDocument, the emitted/received index is read back
            // from DocumentAutre.
            Assert.True(vWorkflow.MettreAJourIndexNature(vIdBase, (int)NatureDocumentGedValeur.AutreDocument));
            Assert.True(vWorkflow.MettreAJourIndexEmisRecu(vIdBase, (int)IndexGedValeur.EmisOuRecu, (int)EmisRecuValeur.Recu));
            Assert.True(vWorkflow.MettreAJourStatut(vIdBase, (int)Statut.EnAttenteComptabilisationInterneSansRetourOCR));
            // Validating with true keeps the status set by MettreAJourStatut, whereas the first
            // test, validating with false, ends on Valide.
            Assert.True(vWorkflow.ValiderMiseAJourDesIndex(vIdBase, true));
            Assert.Equal(Statut.EnAttenteComptabilisationInterneSansRetourOCR, Relire(vDossier, vId).Statut);
            Assert.Equal(NatureDocumentGedValeur.AutreDocument, Relire(vDossier, vId).NatureDocument);
            Assert.Equal(EmisRecuValeur.Recu, Relire(vDossier, vId).DocumentAutre.EmisRecu);

            // Removing a document from the workflow leaves it readable with status Absent; only
            // SupprimerDocument further down makes Relire return null.
            Assert.True(vWorkflow.SupprimerDocumentDuWorkflow(vRef, vId));
            Assert.Equal(Statut.Absent, Relire(vDossier, vId).Statut);
            // Re-adding with both flags true gives external indexation with OCR return.
            Assert.True(vWorkflow.AjouterDocument(vRef, vId, true, true));
            Assert.Equal(Statut.EnAttenteIndexationExterneAvecRetourOCR, Relire(vDossier, vId).Statut);
            // The document id comes first and the dossier reference second, the reverse of the
            // other calls.
            Assert.True(vWorkflow.RenvoyerDocumentsVersOCR(vId, vRef));
            Assert.Equal(Statut.EnAttenteOCR, Relire(vDossier, vId).Statut);
            Assert.True(vWorkflow.SupprimerDocument(vRef, vId));
            Assert.Null(Relire(vDossier, vId));
        }

        [Fact]
        public void CompteursDoublonsTransfertDesIndexEtTauxDeTVA()
        {
            Dossier vDossier = Donnees.NouveauDossier();
            string vRef = vDossier.ReferenceMetier.Nom;
            // Two documents awaiting indexation plus the one awaiting OCR make the three counted
            // below.
            List<WFDocument> vDocuments = Donnees.Deposer(vDossier, NatureDocumentGedValeur.FactureAvoirFournisseur, Statut.EnAttenteIndexationInterneSansRetourOCR, 2);
            // Le transfert des index reprend les documents numérisés, en attente de l'OCR.
            string vNumerise = Donnees.Deposer(vDossier, NatureDocumentGedValeur.FactureAvoirFournisseur, Statut.EnAttenteOCR, 1)[0].IdDocument;
            WorkflowInterop vWorkflow = new WorkflowInterop();
            int vTotal, vATraiter, vEnAttente = 0, vEstUnDoublon, vTiers;
            long vVolume;
            string vRefLue, vDoublon, vIdLu, vDateFacture, vDateEcheance, vAnnotation;
            double vTTC, vTaux, vTVA, vHT;
            short vTTCRenseigne, vFactureOuAvoir, vNature;
            var vLus = new List<string>();

            // Total and to-process both count the three deposited documents; the volume only has
            // to be positive.
            Assert.True(vWorkflow.RecupererNombreEtVolumeDeDocuments(vRef, out vTotal, out vATraiter, out vVolume));
            Assert.Equal(3, vTotal);
            Assert.Equal(3, vATraiter);
            Assert.True(vVolume > 0);

            Assert.True(vWorkflow.InitEtatAvancementDocumentsAll());
            // The progress list covers every dossier, so the loop drains it and keeps the second
            // out value only for this dossier's row. That value is 2: the two documents awaiting
            // indexation, not the one awaiting OCR.
            while (vWorkflow.DepilerDocumentEnAttenteDeTraitement(out vRefLue, out vTiers))
                if (vRefLue == vRef)
                    vEnAttente = vTiers;
            Assert.Equal(2, vEnAttente);

            Assert.True(vWorkflow.DetecterDoublonSurDocumentComptabilise(vRef, vDocuments[0].IdDocument, (int)NatureDocumentGedValeur.FactureAvoirFournisseur, out vEstUnDoublon, out vDoublon));
            // An out value of 0 means the document is not a duplicate.
            Assert.Equal(0, vEstUnDoublon);
            Assert.True(vWorkflow.DesactiverGestionDesDoublons(vRef, vDocuments[0].IdDocument));

            Assert.True(vWorkflow.InitialiserListeDocumentEnAttenteDIndexationAvecIndex(vRef, (int)NatureDocumentGedValeur.FactureAvoirFournisseur, 0));
            while (vWorkflow.DepilerTransfertEcritures(out vIdLu, out vTTC, out vTTCRenseigne, out vDateFacture, out vDateEcheance, out vAnnotation, out vFactureOuAvoir, out vNature))
                vLus.Add(vIdLu);
            // The nature filter matches all three documents, yet only the one awaiting OCR comes
            // out of the transfer list.
            Assert.Equal(new[] { vNumerise }, vLus);

            // Sans moteur OCR, le serveur de remplacement n'a lu aucun taux de TVA sur le document.
            Assert.False(vWorkflow.DebutRecupererTauxTVADuDocument(vRef, vDocuments[0].IdDocument));
            // With no rate found on the document, reading rate 0 fails as well.
            Assert.False(vWorkflow.RecupererUnTauxDeTVA(0, out vTaux, out vTVA, out vHT, out vTTC));
        }

        [Fact]
        public void EcransDesListesDeLEtatDAvancementEtDuDoublon()
        {
            // A second dossier, used only for the progress window call.
            string vAutre = Donnees.NouveauDossier().ReferenceMetier.Nom;
            Dossier vDossier = Donnees.NouveauDossier();
            string vRef = vDossier.ReferenceMetier.Nom;
            string vId = Donnees.Deposer(vDossier, NatureDocumentGedValeur.FactureAvoirFournisseur, Statut.EnAttenteOCR, 1)[0].IdDocument;
            WorkflowInterop vWorkflow = new WorkflowInterop();
            var vResultats = new List<bool>();
            string vReferenceAffichee = null;

            // La conduite des écrans de VALVIDEX.Demat.Ihm ferme aussi les erreurs que la visionneuse signale sous Xvfb.
            Conduite vConduite = new Conduite()
                .Sur<ListeAttenteOcr>(f => f.Close())
                .Sur<ListeAttenteOcr>(f => f.Close())
                .Sur<EtatAvancementDossier>(f => f.Close())
                .Sur<ListeDocumentsTraites>(f =>
                {
                    // The label is captured before the window closes so the test can check that it
                    // shows the requested dossier.
                    vReferenceAffichee = Conduite.Champ<System.Windows.Forms.Label>(f, "lblReference").Text;
                    f.Close();
                })
                .Sur<ListeDocumentDematerialises>(f => f.Close())
                .Sur<VisualisationDoublon>(f =>
                {
                    // Waits until the _visionneuseDoublon field is no longer null before closing
                    // the window.
                    OutilsIhm.Attendre(() => Conduite.Champ<VisionneuseVALVIDEX>(f, "_visionneuseDoublon") != null);
                    f.Close();
                });
            Assert.Equal(0, vConduite.Executer(() =>
            {
                vResultats.Add(vWorkflow.AfficherListeAttenteOcr());
                vResultats.Add(vWorkflow.AfficherListeAttenteOcrDossier(vRef));
                // These two calls return nothing here; they are checked only through their windows
                // and the captured label.
                vWorkflow.AfficheEtatAvancementDossier(vAutre);
                vWorkflow.AfficherListeDocumentsTraites(vRef);
                vResultats.Add(vWorkflow.AfficheListeDocumentsDematerialisesEnAttenteDeTraitement());
                vResultats.Add(vWorkflow.AfficherDocumentEnDoublon(vRef, vId));
            }));
            Assert.All(vResultats, Assert.True);
            Assert.Equal(vRef, vReferenceAffichee);
        }

        [Fact]
        public void FusionDetachementEtModificationParLEcranDeModification()
        {
            Dossier vDossier = Donnees.NouveauDossier();
            string vRef = vDossier.ReferenceMetier.Nom;
            // Three documents awaiting indexation with OCR return, which are then merged.
            List<string> vIds = Donnees.Deposer(vDossier, NatureDocumentGedValeur.FactureAvoirFournisseur, Statut.EnAttenteIndexationInterneAvecRetourOCR, 3)
                .Select(d => d.IdDocument).ToList();
            List<string> vAIndexer = Donnees.Deposer(vDossier, NatureDocumentGedValeur.FactureAvoirFournisseur, Statut.EnAttenteIndexationInterneSansRetourOCR, 2)
                .Select(d => d.IdDocument).ToList();
            // Six documents in all: three to merge, two to annotate and one already validated.
            string vValide = Donnees.Deposer(vDossier, NatureDocumentGedValeur.FactureAvoirFournisseur, Statut.Valide, 1)[0].IdDocument;
            WorkflowInterop vWorkflow = new WorkflowInterop();
            string vMessage = null;
            int vTotal, vATraiter;
            long vVolume;
            bool vFusion = false, vDetache = false, vModifie = false, vValideModifie = false;
            object vStatutAffiche = null;

            // Trois pages fusionnées, puis détachées page par page (toutes les pages, le choix par défaut) ; deux documents
            // à indexer annotés seulement ; un document validé ouvert et enregistré tel quel.
            Pilote vPilote = new Pilote()
                .Sur<ModifierWFDocument>(f => Pilote.Champ<VALVIDEXButton>(f, "_btnValider").PerformClick())
                .Sur<QuestionAPartirDeLaPage>(f => Pilote.Champ<VALVIDEXButton>(f, "btnOK").PerformClick())
                .Sur<ModifierWFDocument>(f => Pilote.Champ<VALVIDEXButton>(f, "_btnValider").PerformClick())
                .Sur<ModifierWFDocument>(f =>
                {
                    // This single handler serves the one edit window opened for both documents to
                    // index, so both get the same annotation.
                    Pilote.Champ<VALVIDEXTextBox>(f, "_tbxAnnotation").Text = "Voir le tiers";
                    Pilote.Champ<VALVIDEXButton>(f, "_btnValider").PerformClick();
                })
                .Sur<ModifierWFDocument>(f =>
                {
                    // Reads the status combo of the validated document before saving, to check
                    // that it shows the simplified Valide.
                    vStatutAffiche = Pilote.Champ<VALVIDEXComboBox>(f, "_cbxStatut").SelectedValue;
                    Pilote.Champ<VALVIDEXButton>(f, "_btnValider").PerformClick();
                });
            // Handlers are consumed in order: an edit window for the merge, then the page question
            // and an edit window for the detach, then one edit window per ModifierDocument call.
            Assert.Equal(0, vPilote.Executer(() =>
            {
                // The ids are joined with commas into one argument; vMessage becomes the failure
                // text of the assertion on vFusion.
                vFusion = vWorkflow.FusionnerDocuments(string.Join(",", vIds), vRef, out vMessage);
                vDetache = vWorkflow.DetacherDocument(vIds[0], vRef);
                vModifie = vWorkflow.ModifierDocument(vRef, string.Join(",", vAIndexer));
                vValideModifie = vWorkflow.ModifierDocument(vRef, vValide);
            }));

            Assert.True(vFusion, vMessage);
            Assert.True(vDetache);
            // After the merge, the second merged id no longer exists.
            Assert.Null(Relire(vDossier, vIds[1]));
            vWorkflow.RecupererNombreEtVolumeDeDocuments(vRef, out vTotal, out vATraiter, out vVolume);
            // Six documents were deposited. Three are merged into one, which is then detached page
            // by page, and the count is back to six.
            Assert.Equal(6, vTotal);
            Assert.True(vModifie);
            Assert.All(vAIndexer.Select(i => Relire(vDossier, i)), d =>
            {
                // Editing only the annotation leaves their status as it was at deposit.
                Assert.Equal(Statut.EnAttenteIndexationInterneSansRetourOCR, d.Statut);
                Assert.Equal("Voir le tiers", d.DocumentBase.Annotation);
            });
            Assert.True(vValideModifie);
            Assert.Equal(WFDocumentSimple.StatutSimplifieValeur.Valide, vStatutAffiche);
            // Saving the validated document unchanged keeps it Valide.
            Assert.Equal(Statut.Valide, Relire(vDossier, vValide).Statut);
        }
    }
}
