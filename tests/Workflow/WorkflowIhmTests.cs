/*
 * Checks the workflow screens against documents deposited by Donnees.Deposer in dossiers made by
 * Donnees.NouveauDossier. Each dossier has a unique suffix so a test can pick out its own rows.
 * Each Pilote step reads the grids and total boxes of the form that opens, stores them in locals
 * and closes the form. A step may instead defer a button click with Donnees.Ensuite so the modal
 * it opens is handled by the next step. Assertions run only after Executer returns, and some
 * results are read back through IWorkflowMetierContrat.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Workflow;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Workflow;
using VALVIDEX.Tests.Ihm;
using VALVIDEX.Workflow.Ihm;
using Xunit;

namespace VALVIDEX.Tests.Workflow
{
    /// <summary>
    /// Écrans du workflow (VALVIDEX.Workflow.Ihm) contre le serveur VALVIDEX de remplacement, démarré dans le processus.
    /// </summary>
    [Collection("Fenetres")]
    public class WorkflowIhmTests
    {
        /// <summary>
        /// Reads each row's bound item as T; a row bound to another type, or to nothing, gives
        /// null.
        /// </summary>
        private static List<T> Lignes<T>(DataGridView pGrille) where T : class
        {
            return pGrille.Rows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem as T).ToList();
        }

        [Fact]
        public void ListeAttenteOcr_MontreLesLotsAttendantLOcr_DeTousLesDossiersPuisDUnSeul()
        {
            // Three dossiers: dossier has two documents awaiting OCR, autre one awaiting OCR and
            // one already at internal indexing, vide none yet. Only documents awaiting OCR should
            // count, so autre's lot is expected with one document.
            Dossier dossier = Donnees.NouveauDossier();
            Donnees.Deposer(dossier, NatureDocumentGedValeur.FactureAvoirFournisseur, WFDocument.StatutValeur.EnAttenteOCR, 2);
            Dossier autre = Donnees.NouveauDossier();
            Donnees.Deposer(autre, NatureDocumentGedValeur.ReleveBancaire, WFDocument.StatutValeur.EnAttenteOCR, 1);
            Donnees.Deposer(autre, NatureDocumentGedValeur.ReleveBancaire, WFDocument.StatutValeur.EnAttenteIndexationInterneSansRetourOCR, 1);
            Dossier vide = Donnees.NouveauDossier();
            List<LotEnAttenteOcr> tous = null, unSeul = null;
            string total = null, rafraichi = null;

            // Three steps answer the three Afficher calls in order: every dossier, dossier alone,
            // then vide.
            Pilote pilote = new Pilote()
                .Sur<ListeAttenteOcr>(f => { tous = Lignes<LotEnAttenteOcr>(Pilote.Champ<DataGridView>(f, "dgvListeAttenteOcr")); f.Close(); })
                .Sur<ListeAttenteOcr>(f =>
                {
                    unSeul = Lignes<LotEnAttenteOcr>(Pilote.Champ<DataGridView>(f, "dgvListeAttenteOcr"));
                    total = Pilote.Champ<VALVIDEXTextBox>(f, "tbxTotalBox").Text;
                    f.Close();
                })
                .Sur<ListeAttenteOcr>(f =>
                {
                    // Ouverte vide, la liste montre au rafraîchissement les lots arrivés depuis.
                    Donnees.Deposer(vide, NatureDocumentGedValeur.FactureAvoirFournisseur, WFDocument.StatutValeur.EnAttenteOCR, 3);
                    // vide received three documents awaiting OCR after the screen opened, so the
                    // refresh must bring its total to 3.
                    Pilote.Champ<VALVIDEXButton>(f, "btnRafraîchirListeAttOCR").PerformClick();
                    rafraichi = Pilote.Champ<VALVIDEXTextBox>(f, "tbxTotalBox").Text;
                    f.Close();
                });
            Assert.Equal(0, pilote.Executer(() => { ListeAttenteOcr.Afficher(); ListeAttenteOcr.Afficher(dossier.ReferenceTechnique); ListeAttenteOcr.Afficher(vide.ReferenceTechnique); }));

            // The unfiltered list can hold lots from other dossiers, so only the presence of this
            // test's two is checked.
            Assert.Contains(tous, l => l.ReferenceMetier.Nom == dossier.ReferenceMetier.Nom && l.NombreDocuments == 2);
            Assert.Contains(tous, l => l.ReferenceMetier.Nom == autre.ReferenceMetier.Nom && l.NombreDocuments == 1);
            LotEnAttenteOcr lot = Assert.Single(unSeul);
            Assert.Equal(dossier.ReferenceMetier.Nom, lot.ReferenceMetier.Nom);
            // The total box counts documents, not lots: dossier's single lot of two gives "2".
            Assert.Equal("2", total);
            Assert.Equal("3", rafraichi);
        }

        [Fact]
        public void ListeDocumentDematerialises_MontreLeLotDuStatutChoisi_EtSonDetailSesDocuments()
        {
            Dossier dossier = Donnees.NouveauDossier();
            List<WFDocument> documents = Donnees.Deposer(dossier, NatureDocumentGedValeur.FactureAvoirFournisseur, WFDocument.StatutValeur.Valide, 2);
            object nombre = null;
            List<WFDocument> detail = null;

            Pilote pilote = new Pilote()
                .Sur<ListeDocumentDematerialises>(f =>
                {
                    // Choosing Valide in the status filter lists the lot; its row is then found by
                    // the dossier's business reference and selected.
                    Pilote.Champ<VALVIDEXComboBox>(f, "cbxStatut").SelectedValue = WFDocumentSimple.StatutSimplifieValeur.Valide;
                    VALVIDEXDataGridView grille = Pilote.Champ<VALVIDEXDataGridView>(f, "dgvListDocDemat");
                    DataGridViewRow ligne = grille.Rows.Cast<DataGridViewRow>().First(r => Equals(r.Cells["referenceDataGridViewTextBoxColumn"].Value, dossier.ReferenceMetier.Nom));
                    nombre = ligne.Cells["nombreDocumentDataGridViewTextBoxColumn"].Value;
                    grille.SelectRow(ligne.Index);
                    // The detail click is deferred so the DetailLot modal it opens is handled by
                    // the next step; this list closes once that modal returns.
                    Donnees.Ensuite(f, () => { Pilote.Champ<VALVIDEXButton>(f, "btnDetailListeDocDemat").PerformClick(); f.Close(); });
                })
                .Sur<DetailLot>(f => { detail = Lignes<WFDocument>(Pilote.Champ<VALVIDEXDataGridView>(f, "dgvDetailLot")); f.Close(); });
            Assert.Equal(0, pilote.Executer(ListeDocumentDematerialises.Afficher));

            // nombre is an object, so this passes only if the cell holds the int 2.
            Assert.Equal(2, nombre);
            // Ids are sorted on both sides so the detail grid's order does not matter.
            Assert.Equal(documents.Select(d => d.IdDocument).OrderBy(i => i), detail.Select(d => d.IdDocument).OrderBy(i => i));
        }

        [Fact]
        public void ListeDocumentsTraites_StatutModifie_RemetLeDocumentDansLeWorkflow()
        {
            Dossier dossier = Donnees.NouveauDossier();
            List<WFDocument> documents = Donnees.Deposer(dossier, NatureDocumentGedValeur.FactureAvoirFournisseur, WFDocument.StatutValeur.Valide, 2);
            int lignesAvant = 0, lignesApres = 0;

            Pilote pilote = new Pilote()
                .Sur<ListeDocumentsTraites>(f =>
                {
                    DataGridView grille = Pilote.Champ<DataGridView>(f, "dgvDocumentsTraites");
                    lignesAvant = grille.RowCount;
                    grille.ClearSelection();
                    // Only the first of the two validated documents is selected for the status
                    // change.
                    grille.Rows[0].Selected = true;
                    Donnees.Ensuite(f, () =>
                    {
                        Pilote.Champ<VALVIDEXButton>(f, "btnModifierStatut").PerformClick();
                        // Read after the status dialog closes: the changed document should have
                        // left the list, 2 rows becoming 1.
                        lignesApres = grille.RowCount;
                        f.Close();
                    });
                })
                .Sur<SelectionnerStatutWorkflow>(f =>
                {
                    // The simplified EnAttenteIndexationInterne is expected to be stored as
                    // EnAttenteIndexationInterneSansRetourOCR, as the read-back below checks.
                    Pilote.Champ<VALVIDEXComboBox>(f, "cbxStatut").SelectedValue = WFDocumentSimple.StatutSimplifieValeur.EnAttenteIndexationInterne;
                    Pilote.Champ<VALVIDEXButton>(f, "btnValider").PerformClick();
                });
            Assert.Equal(0, pilote.Executer(ListeDocumentsTraites.Afficher));

            Assert.Equal(2, lignesAvant);
            Assert.Equal(1, lignesApres);
            IWorkflowMetierContrat workflow = MetierFabrique.CreerContrat<IWorkflowMetierContrat>();
            List<WFDocument> relus;
            workflow.RecupererDocuments(Environnement.InfoCabinet, dossier.ReferenceTechnique, documents.Select(d => d.IdDocument).ToList(), out relus);
            // Sorting puts the non-Valide status first, so the check does not depend on which
            // document sat in the first row.
            Assert.Equal(new[] { WFDocument.StatutValeur.EnAttenteIndexationInterneSansRetourOCR, WFDocument.StatutValeur.Valide },
                relus.Select(d => d.Statut).OrderBy(s => s != WFDocument.StatutValeur.Valide ? 0 : 1).ToArray());
        }

        [Fact]
        public void EtatAvancementDossier_CompteLesDocumentsParStatut_EtSeRafraichitSeul()
        {
            Dossier dossier = Donnees.NouveauDossier();
            Donnees.Deposer(dossier, NatureDocumentGedValeur.FactureAvoirFournisseur, WFDocument.StatutValeur.EnAttenteOCR, 2);
            Donnees.Deposer(dossier, NatureDocumentGedValeur.FactureAvoirFournisseur, WFDocument.StatutValeur.EnAttenteIndexationInterneSansRetourOCR, 1);
            string[] totaux = null;
            string ocrApresRafraichissement = null;

            Pilote pilote = new Pilote()
                .Sur<EtatAvancementDossier>(f =>
                {
                    Func<string, string> total = nom => Pilote.Champ<VALVIDEXTextBox>(f, nom).Text;
                    // One 20-second limit is shared by both waits; Application.DoEvents keeps the
                    // message loop turning so the form can fill and refresh its boxes while this
                    // step waits.
                    DateTime limite = DateTime.Now.AddSeconds(20);
                    while (total("tbxTotalAttenteOCR") != "2" && DateTime.Now < limite)
                        Application.DoEvents();
                    // Expected 2, 1, 0, 0, 0, 2: two documents awaiting OCR, one at internal
                    // indexing, none at external indexing or either accounting stage, and the two
                    // awaiting OCR also counted in the by-nature box.
                    totaux = new[] { "tbxTotalAttenteOCR", "tbxTotalIndexationInterne", "tbxTotalIndexationExterne",
                        "tbxTotalComptabilisationInterne", "tbxTotalComptabilisationExterne", "tbxTotalAttenteOCRNature" }.Select(total).ToArray();

                    // Un document arrivé pendant l'affichage est compté au rafraîchissement suivant.
                    Donnees.Deposer(dossier, NatureDocumentGedValeur.FactureAvoirFournisseur, WFDocument.StatutValeur.EnAttenteOCR, 1);
                    // If the limit runs out the loop stops and the value read fails the assertion
                    // below instead of hanging.
                    while (total("tbxTotalAttenteOCR") != "3" && DateTime.Now < limite)
                        Application.DoEvents();
                    ocrApresRafraichissement = total("tbxTotalAttenteOCR");
                    f.Close();
                });
            Assert.Equal(0, pilote.Executer(() => EtatAvancementDossier.Afficher(dossier.ReferenceTechnique)));

            Assert.Equal(new[] { "2", "1", "0", "0", "0", "2" }, totaux);
            Assert.Equal("3", ocrApresRafraichissement);
        }

        [Fact]
        public void ModifierWFDocument_FusionEtDetachement_RendentLeChoixDeRenvoiALOcr()
        {
            Dossier dossier = Donnees.NouveauDossier();
            List<string> ids = Donnees.Deposer(dossier, NatureDocumentGedValeur.FactureAvoirFournisseur, WFDocument.StatutValeur.EnAttenteIndexationInterneAvecRetourOCR, 2)
                .Select(d => d.IdDocument).ToList();
            // Both start at Inconnu, which the assertions below reject.
            ModifierWFDocument.ChoixModificationValeur fusion = ModifierWFDocument.ChoixModificationValeur.Inconnu, detachement = fusion;

            Pilote pilote = new Pilote()
                .Sur<ModifierWFDocument>(f => Pilote.Champ<VALVIDEXButton>(f, "_btnValider").PerformClick())
                .Sur<ModifierWFDocument>(f => Pilote.Champ<VALVIDEXButton>(f, "_btnValiderOCR").PerformClick());
            Assert.Equal(0, pilote.Executer(() =>
            {
                fusion = ModifierWFDocument.Afficher(dossier.ReferenceTechnique, ids, ModifierWFDocument.EcranValeur.Fusionner);
                // Only the first of the two documents is detached.
                detachement = ModifierWFDocument.Afficher(dossier.ReferenceTechnique, ids.Take(1).ToList(), ModifierWFDocument.EcranValeur.Detacher);
            }));

            Assert.Equal(ModifierWFDocument.ChoixModificationValeur.DefautSansOCR, fusion);
            Assert.Equal(ModifierWFDocument.ChoixModificationValeur.DefautSansIndex, detachement);
        }

        [Fact]
        public void ModifierWFDocument_Modification_EnregistreLaPeriodeEtLeStatutChoisis()
        {
            Dossier dossier = Donnees.NouveauDossier();
            List<string> ids = Donnees.Deposer(dossier, NatureDocumentGedValeur.FactureAvoirFournisseur, WFDocument.StatutValeur.EnAttenteOCR, 1)
                .Select(d => d.IdDocument).ToList();
            bool enregistre = false;
            NatureDocumentGedValeur nature;
            DateTime? periode;
            WFDocumentSimple.StatutSimplifieValeur statut = WFDocumentSimple.StatutSimplifieValeur.Inconnu;

            Pilote pilote = new Pilote().Sur<ModifierWFDocument>(f =>
            {
                // April 2024 replaces the March period set by Deposer, and Valide is chosen as
                // status.
                Pilote.Champ<VALVIDEXDateSansJour>(f, "_dtPeriode").Date = new DateTime(2024, 4, 1);
                Pilote.Champ<VALVIDEXComboBox>(f, "_cbxStatut").SelectedValue = WFDocumentSimple.StatutSimplifieValeur.Valide;
                Pilote.Champ<VALVIDEXButton>(f, "_btnValider").PerformClick();
            });
            // nature and periode are required out arguments here; only enregistre and statut are
            // checked.
            Assert.Equal(0, pilote.Executer(() => enregistre = ModifierWFDocument.Afficher(dossier.ReferenceTechnique, ids, ModifierWFDocument.EcranValeur.Aucun,
                out nature, out periode, out statut)));

            Assert.True(enregistre);
            Assert.Equal(WFDocumentSimple.StatutSimplifieValeur.Valide, statut);
            List<WFDocument> relus;
            MetierFabrique.CreerContrat<IWorkflowMetierContrat>().RecupererDocuments(Environnement.InfoCabinet, dossier.ReferenceTechnique, ids, out relus);
            // Période changée : le document validé reste en saisie manuelle.
            Assert.Equal(WFDocument.StatutValeur.SaisieManuelle, relus[0].Statut);
            // The new period is saved as given.
            Assert.Equal(new DateTime(2024, 4, 1), relus[0].Periode);
        }
    }
}
