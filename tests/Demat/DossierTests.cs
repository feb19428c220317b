/*
 * Drives the dossier-level screens with Conduite on dossiers from Contexte.Preparer, each step
 * reading or setting private controls by reflection. Each test checks its result in one or more of
 * these places: server contracts, the fiche store through Contexte.Fiche, or values captured
 * inside a step. Documents come from Contexte.Deposer, each a one-page TIFF in the dossier's GED.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using VALVIDEX.Demat.Ihm;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Demat;
using VALVIDEX.Global.Metier.Contrats.Workflow;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Demat;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Workflow;
using VALVIDEX.Numerisation.Visionneuse;
using VALVIDEX.Tests.Numerisation;
using Xunit;

namespace VALVIDEX.Tests.Demat
{
    /// <summary>
    /// Écrans d'un dossier : paramétrage des documents, issue des documents attachés, doublon, état du dossier.
    /// </summary>
    [Collection("Fenetres")]
    public class DossierTests
    {
        /// <summary>
        /// Sur le paramétrage déjà enregistré du dossier, le relevé bancaire passe à l'OCR et traité par l'entreprise, le
        /// visa est levé : tout est enregistré par le contrat Demat, puis relu par la même fenêtre.
        /// </summary>
        [Fact]
        public void ParametrerDocuments_ModifieEnregistreEtRelitLeParametrage()
        {
            // Every nature gets a stored Interne parametrage before the window opens, so the
            // window edits an existing setup rather than creating one.
            Dossier dossier = Contexte.Preparer();
            IDematMetierContrat demat = MetierFabrique.CreerContrat<IDematMetierContrat>();
            foreach (KeyValuePair<NatureDocumentGedValeur, string> nature in GedOutil.ListeNatureDocumentGed)
                demat.InsererModifierParametrage(Environnement.InfoCabinet, dossier.ReferenceTechnique, new ParametrageDocument(nature.Key, InterneExterneValeur.Interne, false));
            demat.InsererModifierParametrageReference(Environnement.InfoCabinet, new ParametrageReference(dossier.ReferenceTechnique, false, true, false));
            bool enregistre = false;
            ParametrageDocument relu = null;

            Assert.Equal(0, new Conduite()
                .Sur<ParametrerDocuments>(f =>
                {
                    List<ParametrageDocument> parametrages = Conduite.Champ<List<ParametrageDocument>>(f, "_listeParametrages");
                    ParametrageDocument releve = parametrages.Find(p => p.Nature == NatureDocumentGedValeur.ReleveBancaire);
                    // The row is taken at the bank statement's index in _listeParametrages, which
                    // relies on the grid rows following that list's order.
                    DataGridViewRow ligne = Conduite.Champ<DataGridView>(f, "dgvParametrages").Rows[parametrages.IndexOf(releve)];
                    ligne.Cells["colOcr"].Value = true;
                    ligne.Cells["colTraitePar"].Value = InterneExterneValeur.Externe;
                    Conduite.Champ<CheckBox>(f, "chkVisa").Checked = false;
                    Conduite.Champ<Button>(f, "btnValider").PerformClick();
                })
                .Sur<ParametrerDocuments>(f =>
                {
                    relu = Conduite.Champ<List<ParametrageDocument>>(f, "_listeParametrages").Find(p => p.Nature == NatureDocumentGedValeur.ReleveBancaire);
                    f.Close();
                })
                .Executer(() =>
                {
                    // The first step edits and validates the first window. The second step only
                    // matches the second window, which loads the setup back from the server, so
                    // relu holds what was actually saved.
                    enregistre = ParametrerDocuments.Afficher(true, true, false, true);
                    ParametrerDocuments.Afficher(true, true, false, true);
                }));

            Assert.True(enregistre);
            Assert.True(relu.Ocr);
            Assert.Equal(InterneExterneValeur.Externe, relu.TraitePar);
            // Visa is read back through the contract rather than the window.
            Assert.False(demat.RecupererParametrageReference(Environnement.InfoCabinet, dossier.ReferenceTechnique).Visa);
        }

        /// <summary>
        /// Chaque document attaché reçoit son issue : renvoyé en saisie au statut donné, conservé sans écriture, ou
        /// supprimé après confirmation.
        /// </summary>
        [Fact]
        public void IssueDocumentsAttaches_EnregistreLIssueDeChaqueDocument()
        {
            Dossier dossier = Contexte.Preparer();
            List<DocumentGedBase> documents = new List<DocumentGedBase> { Contexte.Deposer(dossier), Contexte.Deposer(dossier), Contexte.Deposer(dossier) };
            string[] issues = { "ARenvoyerEnSaisie", "AConserverSansEcriture", "ASupprimer" };

            Assert.Equal(0, new Conduite()
                .Sur<IssueDocumentsAttaches>(f =>
                {
                    IList attaches = Conduite.Champ<IList>(f, "_listeDocs");
                    for (int i = 0; i < issues.Length; i++)
                        attaches[i].GetType().GetProperty(issues[i]).SetValue(attaches[i], true);
                    // Deletion is confirmed by a message box, which the SurMessage step answers
                    // with Yes.
                    Conduite.Champ<Button>(f, "bntOk").PerformClick();
                })
                .SurMessage(DialogResult.Yes)
                .Executer(() => IssueDocumentsAttaches.Afficher(dossier.ReferenceTechnique, documents, WFDocument.StatutValeur.ATraiter)));

            // The re-sent document takes the status passed to Afficher.
            Assert.Equal(WFDocument.StatutValeur.ATraiter, Contexte.Fiche(dossier, documents[0].IdDocument).Statut);
            Assert.False(Contexte.Fiche(dossier, documents[1].IdDocument).Supprime);
            // A kept document is neither deleted nor given a workflow status.
            Assert.Null(Contexte.Fiche(dossier, documents[1].IdDocument).Statut);
            Assert.True(Contexte.Fiche(dossier, documents[2].IdDocument).Supprime);
        }

        /// <summary>
        /// Le document qui a fait détecter le doublon est ouvert dans la visionneuse de la fenêtre.
        /// </summary>
        [Fact]
        public void VisualisationDoublon_MontreLeDocument()
        {
            Dossier dossier = Contexte.Preparer();
            DocumentGedBase document = Contexte.Deposer(dossier);
            int pages = 0;
            string titre = null;
            bool resultat = false;

            Assert.Equal(0, new Conduite()
                .Sur<VisualisationDoublon>(f =>
                {
                    // The viewer and its page list may not be ready when the step runs, so the
                    // step waits for the field, then for at least one page, before reading.
                    OutilsIhm.Attendre(() => Conduite.Champ<VisionneuseVALVIDEX>(f, "_visionneuseDoublon") != null);
                    Form visionneuse = OutilsIhm.Champ<Form>(Conduite.Champ<VisionneuseVALVIDEX>(f, "_visionneuseDoublon"), "_visionneuse");
                    ListBox listePages = OutilsIhm.Champ<ListBox>(visionneuse, "lbImage");
                    OutilsIhm.Attendre(() => listePages.Items.Count > 0);
                    pages = listePages.Items.Count;
                    titre = f.Text;
                    f.Close();
                })
                .Executer(() => resultat = VisualisationDoublon.Afficher(dossier.ReferenceTechnique, document.IdDocument)));

            Assert.True(resultat);
            // Deposer builds a single-page TIFF, so one entry is expected.
            Assert.Equal(1, pages);
            Assert.EndsWith(document.IdDocument, titre);
        }

        /// <summary>
        /// L'état du dossier compte ses documents et ceux qui restent à traiter dans le workflow.
        /// </summary>
        [Fact]
        public void EtatDossier_CompteLesDocumentsDuDossier()
        {
            Dossier dossier = Contexte.Preparer();
            Contexte.Deposer(dossier);
            // Of the two deposited documents, only the second is added to the workflow, at
            // EnAttenteOCR.
            MetierFabrique.CreerContrat<IWorkflowMetierContrat>().AjouterDocument(Environnement.InfoCabinet, Environnement.UtilisateurCourant, Contexte.Deposer(dossier), WFDocument.StatutValeur.EnAttenteOCR, false);
            decimal? total = null, aTraiter = null;

            Assert.Equal(0, new Conduite()
                .Sur<EtatDossier>(f =>
                {
                    total = Conduite.Champ<VALVIDEXMontant>(f, "mntNombreTotal").Valeur;
                    aTraiter = Conduite.Champ<VALVIDEXMontant>(f, "mntDontATraiter").Valeur;
                    f.Close();
                })
                .Executer(() => EtatDossier.Afficher(dossier)));

            // Both documents count in the total, but only the one placed in the workflow counts as
            // still to process.
            Assert.Equal(2m, total);
            Assert.Equal(1m, aTraiter);
        }
    }
}
