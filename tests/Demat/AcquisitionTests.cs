/*
 * Drives the dossier acquisition, GED scanning and document-editing screens through Conduite,
 * which queues one step per expected modal window and returns how many steps never found their
 * window, so each test asserts that count is 0. Each test starts from Contexte.Preparer, which
 * gives a fresh dossier and a connected user. Results are checked in one of two places: the
 * server's shared document store Magasin, read under its lock, or the values the screen hands back
 * through ref and out parameters.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ServeurVALVIDEX;
using VALVIDEX.Demat.Ihm;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Numerisation.Visionneuse;
using VALVIDEX.Tests.Numerisation;
using Xunit;

namespace VALVIDEX.Tests.Demat
{
    using Acquisition = VALVIDEX.Demat.Ihm.Acquisition;

    /// <summary>
    /// Écran d'acquisition d'un dossier, numérisation en GED et modification d'un document acquis.
    /// </summary>
    [Collection("Fenetres")]
    public class AcquisitionTests
    {
        /// <summary>
        /// Ouvre l'écran du dossier, le conduit, puis rend la liste en attente qu'il a laissée et efface son répertoire.
        /// </summary>
        private static string Ouvrir(Conduite pConduite, Dossier pDossier)
        {
            // Executer runs the display call while its timer applies the queued steps, and returns
            // the number of steps left unapplied. A result of 0 proves that the screen, and every
            // window the steps opened, was reached and handled.
            Assert.Equal(0, pConduite.Executer(() => Acquisition.Afficher(pDossier.ReferenceMetier, pDossier.Nom, pDossier.Prenom, false)));
            // The screen keeps its working files in a directory named after the dossier's business
            // reference, under the acquisition data root.
            string repertoire = Path.Combine(Environnement.ProgrammeDataVALVIDEX_acquisition, pDossier.ReferenceMetier.Nom);
            // ResteATraiter.xml holds what the screen left pending when it closed, and callers
            // search this text. The directory is deleted only after the file has been read into
            // memory.
            string enAttente = File.ReadAllText(Path.Combine(repertoire, "ResteATraiter.xml"));
            Directory.Delete(repertoire, true);
            return enAttente;
        }

        /// <summary>
        /// Deux fichiers choisis dans un dossier par « Parcourir » sont validés : ils partent au workflow du serveur
        /// (sans le service d'acquisition, que Mono ne peut interroger) et quittent la liste en attente.
        /// </summary>
        [Fact]
        public void Acquisition_FichiersParcourusEtValidesArriventAuWorkflow()
        {
            // The dossier gets a unique reference, so the count against Magasin below only sees
            // this test's documents.
            Dossier dossier = Contexte.Preparer();
            string source = OutilsIhm.Repertoire();
            foreach (string nom in new[] { "courrier1.png", "courrier2.png" })
                using (Bitmap page = OutilsIhm.Page(120, 160))
                    page.Save(Path.Combine(source, nom), ImageFormat.Png);

            // Steps run in queue order. The first opens Parcourir from the acquisition screen, and
            // the second fills and validates that dialog. The third runs back on the acquisition
            // screen once the dialog has closed: it selects every grid row and validates before
            // closing.
            string enAttente = Ouvrir(new Conduite()
                .Sur<Acquisition>(f => Conduite.Champ<Button>(f, "btnParcourir").PerformClick())
                .Sur<Parcourir>(f =>
                {
                    Conduite.Champ<ComboBox>(f, "cboRep").Text = source;
                    // The private refresh handler is invoked directly, so the file list is loaded
                    // from the path just typed before its items are checked.
                    Conduite.Appeler(f, "btnRafraichir_Click", f, EventArgs.Empty);
                    CheckedListBox fichiers = Conduite.Champ<CheckedListBox>(f, "clbFichiers");
                    for (int i = 0; i < fichiers.Items.Count; i++)
                        fichiers.SetItemChecked(i, true);
                    Conduite.Champ<RadioButton>(f, "rdbAutresDoc").Checked = true;
                    Conduite.Champ<Button>(f, "btnValider").PerformClick();
                })
                .Sur<Acquisition>(f =>
                {
                    Conduite.Champ<DataGridView>(f, "dgvDocuments").SelectAll();
                    Conduite.Champ<Button>(f, "btnValider").PerformClick();
                    f.Close();
                }), dossier);

            // A non-null Statut marks a document that reached the workflow, so 2 means both
            // browsed files got there.
            lock (Magasin.Verrou)
                Assert.Equal(2, Magasin.Documents.Count(d => Magasin.Meme(d.Document.ReferenceTechnique, dossier.ReferenceTechnique) && d.Statut != null));
            // Validated files must have left the pending list, so no NomFichier entry may remain
            // in the saved XML.
            Assert.DoesNotContain("NomFichier", enAttente);
        }

        /// <summary>
        /// Sans utilisateur identifié, la validation est bloquée par le message des ressources qui le dit.
        /// </summary>
        [Fact]
        public void Acquisition_SansUtilisateurLaValidationEstBloquee()
        {
            Dossier dossier = Contexte.Preparer();
            // Clearing the user that Preparer connected is what makes validation refuse.
            Environnement.UtilisateurCourant = null;
            // The click handler is called directly. SurMessage then records the text of the
            // message box that follows and answers OK, and the last step closes the screen.
            Conduite conduite = new Conduite()
                .Sur<Acquisition>(f => Conduite.Appeler(f, "btnValider_Click", f, EventArgs.Empty))
                .SurMessage()
                .Sur<Acquisition>(f => f.Close());

            Ouvrir(conduite, dossier);

            Assert.Equal("Validation impossible.\n\n" + MessagesBloquants.MessageSiUtilisateurNonIdentifie, conduite.Messages[0]);
            // The resource text must itself name the missing user, not only match what the screen
            // showed.
            Assert.Contains("Aucun utilisateur", MessagesBloquants.MessageSiUtilisateurNonIdentifie);
        }

        /// <summary>
        /// Numérisation par le scanner WIA de remplacement : les pages du chargeur forment un nouveau document GED du dossier.
        /// </summary>
        [Fact]
        public void NumeriserGED_ParWiaAjouteUnDocumentGed()
        {
            Dossier dossier = Contexte.Preparer();
            string images = OutilsIhm.Repertoire();
            using (Bitmap page = OutilsIhm.Page(120, 160)) { page.Save(Path.Combine(images, "1.png"), ImageFormat.Png); }
            using (Bitmap page = OutilsIhm.Page(160, 120)) { page.Save(Path.Combine(images, "2.png"), ImageFormat.Png); }
            string idDocument = null;
            bool resultat = false;

            // The step picks the feeder and multi-page mode, so the portrait page and the
            // landscape page end up in one GED document whose identifier comes back through
            // idDocument.
            OutilsIhm.AvecScanner(images, true, () => Assert.Equal(0, new Conduite()
                .Sur<NumeriserGED>(f =>
                {
                    Conduite.Champ<RadioButton>(f, "rdbTypeScannerChargeur").Checked = true;
                    Conduite.Champ<RadioButton>(f, "rdbMultiPage").Checked = true;
                    Conduite.Champ<Button>(f, "btnNumeriser").PerformClick();
                })
                .Executer(() => resultat = NumeriserGED.Afficher(false, (int)NatureDocumentGedValeur.AutreDocument, dossier, ref idDocument, false))));

            Assert.True(resultat);
            FicheDocument fiche = Contexte.Fiche(dossier, idDocument);
            // A null Statut shows the scanned document was stored in the GED without being sent to
            // the workflow.
            Assert.Null(fiche.Statut);
            // Two images were scanned, so two pages are expected in the written-out TIFF.
            Assert.Equal(2, OutilsIhm.Pages(Enregistrer(fiche)).Count);
        }

        /// <summary>
        /// OutilsIhm.Pages reads from a path, so the fiche's stream is first written to ged.tif in
        /// a new directory.
        /// </summary>
        private static string Enregistrer(FicheDocument pFiche)
        {
            string fichier = Path.Combine(OutilsIhm.Repertoire(), "ged.tif");
            File.WriteAllBytes(fichier, pFiche.Flux.ToArray());
            return fichier;
        }

        /// <summary>
        /// La nature et l'annotation choisies sont rendues avec les champs modifiés ; les dates restent celles données.
        /// </summary>
        [Fact]
        public void ModifierDocument_RendNatureEtAnnotationChoisies()
        {
            Contexte.Preparer();
            NatureDocumentGedValeur? nature = NatureDocumentGedValeur.AutreDocument;
            DateTime? periode = new DateTime(2024, 3, 1);
            DateTime? reception = new DateTime(2024, 3, 12);
            string annotation = "avant";
            ModifierDocument.ChampsModifiesValeur champs = ModifierDocument.ChampsModifiesValeur.Aucun;
            bool resultat = false;

            Assert.Equal(0, new Conduite()
                .Sur<ModifierDocument>(f =>
                {
                    Conduite.Champ<RadioButton>(f, "rdbFactClients").Checked = true;
                    Conduite.Champ<TextBox>(f, "tbxAnnotation").Text = "facture de mars";
                    Conduite.Champ<Button>(f, "btnValider").PerformClick();
                })
                .Executer(() => resultat = ModifierDocument.Afficher(1, ModifierDocument.EcranValeur.EcranModifier, false, false, false, ref nature, ref periode, ref reception, ref annotation, out champs)));

            Assert.True(resultat);
            Assert.Equal(NatureDocumentGedValeur.FactureAvoirClient, nature);
            Assert.Equal("facture de mars", annotation);
            Assert.Equal(new DateTime(2024, 3, 12), reception);
            // HasFlag with the two flags combined is true only when both Nature and Annotation are
            // set in champs.
            Assert.True(champs.HasFlag(ModifierDocument.ChampsModifiesValeur.Nature | ModifierDocument.ChampsModifiesValeur.Annotation));
        }
    }
}
