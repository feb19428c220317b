/*
 * Exercises DematInterop, whose methods take plain integers and return values through out
 * parameters, against dossiers prepared by Donnees and Contexte. The first test covers the OCR
 * setting, statement entries taken from Magasin.Releves, and per-dossier statistics. The second
 * drives the acquisition, scanning, setting and issue windows with Conduite inside
 * OutilsIhm.AvecScanner, which is given a folder holding one generated page. Both tests sit in the
 * Fenetres collection, so they never run alongside other window tests.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using VALVIDEX.Demat.Ihm;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Interop.Demat;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Demat;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Demat;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Workflow;
using VALVIDEX.Tests.Demat;
using VALVIDEX.Tests.Numerisation;
using VALVIDEX.Tests.Workflow;
using ServeurVALVIDEX;
using Xunit;

namespace VALVIDEX.Tests.Interop
{
    [Collection("Fenetres")]
    public class DematInteropTests
    {
        [Fact]
        public void ParametrageCochesOCREcrituresDuReleveEtStatistiques()
        {
            Dossier vDossier = Donnees.NouveauDossier();
            string vRef = vDossier.ReferenceMetier.Nom;
            IDematMetierContrat vServiceDemat = MetierFabrique.CreerContrat<IDematMetierContrat>();
            DematInterop vDemat = new DematInterop();
            // vNbDossier starts at -1, so the final assertion fails if the dossier never appears
            // in the statistics.
            int vInterneExterne, vOcr, vAnnee, vMois, vJour, vAnneeVal, vMoisVal, vJourVal, vPage, vX1, vY1, vX2, vY2, vN, vN1, vN2, vNbDossier = -1;
            double vSoldeDebut, vSoldeFin, vDebit, vCredit;
            string vLibelle, vRefLue;

            // For the freshly created dossier, the supplier-invoice setting is expected to read 2
            // and 1.
            Assert.True(vDemat.RecupererParametrage(vRef, (int)NatureDocumentGedValeur.FactureAvoirFournisseur, out vInterneExterne, out vOcr));
            Assert.Equal(2, vInterneExterne);
            Assert.Equal(1, vOcr);
            // This stores the Annuel nature with Ocr false, so MigrerCochesOCR has a box to
            // change. The next check reads it back as true.
            vServiceDemat.InsererModifierParametrage(Environnement.InfoCabinet, vDossier.ReferenceTechnique, new ParametrageDocument(vDossier.ReferenceTechnique.Nom, NatureDocumentGedValeur.Annuel, InterneExterneValeur.Interne, false));
            Assert.True(vDemat.MigrerCochesOCR(vRef));
            Assert.True(vServiceDemat.RecupererParametrage(Environnement.InfoCabinet, vDossier.ReferenceTechnique, NatureDocumentGedValeur.Annuel).Ocr);

            // Relevé lu par l'OCR (que le serveur de remplacement n'a pas) : une écriture sans année, sur une période à cheval sur deux ans.
            ResultatLectureReleve vReleve = new ResultatLectureReleve();
            // The statement opens at a balance of 100 and holds a single entry, with no year
            // given.
            vReleve.InformationsComplementaires.SoldeDebut = 100;
            vReleve.Ecritures.Add(new cEcriture(15, 1, 0, "VIR DUPONT", null, 250.5, 16, 1, 0, 10, 20, 300, 30, 1));
            // The key is the technical reference name, a pipe, then the statement id passed as
            // REL1 below.
            lock (Magasin.Verrou)
                Magasin.Releves[vDossier.ReferenceTechnique.Nom + "|REL1"] = vReleve;
            // The period runs from 1 December 2023 to 31 January 2024. The entry's yearless date
            // must resolve to 15 January 2024, the January that falls inside the period.
            Assert.True(vDemat.InitialiserListeEcriture(vRef, "REL1", out vSoldeDebut, out vSoldeFin, 1, 12, 2023, 31, 1, 2024));
            Assert.Equal(100, vSoldeDebut);
            Assert.True(vDemat.DepilerListeEcritures(out vAnnee, out vMois, out vJour, out vAnneeVal, out vMoisVal, out vJourVal, out vLibelle, out vDebit, out vCredit, out vPage, out vX1, out vY1, out vX2, out vY2));
            Assert.Equal(new[] { 2024, 1, 15 }, new[] { vAnnee, vMois, vJour });
            Assert.Equal("VIR DUPONT", vLibelle);
            Assert.Equal(250.5, vCredit);
            // The second call returns false because the list held only one entry.
            Assert.False(vDemat.DepilerListeEcritures(out vAnnee, out vMois, out vJour, out vAnneeVal, out vMoisVal, out vJourVal, out vLibelle, out vDebit, out vCredit, out vPage, out vX1, out vY1, out vX2, out vY2));
            // Une lecture suivante, à une date de période invalide, échoue : la liste de la précédente ne lui sert pas.
            Assert.False(vDemat.InitialiserListeEcriture(vRef, "REL1", out vSoldeDebut, out vSoldeFin, 31, 2, 2023, 31, 1, 2024));
            vDemat.SupprimerEcrituresRelevesValides(vRef);

            // The final argument, 2, matches the count the statistics loop must find for this
            // dossier.
            Donnees.Deposer(vDossier, NatureDocumentGedValeur.FactureAvoirFournisseur, WFDocument.StatutValeur.EnAttenteOCR, 2);
            Assert.True(vDemat.InitialiserStatistiqueDemat());
            // Walks the statistics for all dossiers, keeping the first counter of the matching
            // reference.
            while (vDemat.DepilerStatistiqueDemat(out vRefLue, out vN, out vN1, out vN2))
                if (vRefLue == vRef)
                    vNbDossier = vN;
            Assert.Equal(2, vNbDossier);
        }

        [Fact]
        public void EcransAcquisitionNumerisationParametrageEtIssueDesDocuments()
        {
            Dossier vDossier = Contexte.Preparer();
            string vRef = vDossier.ReferenceMetier.Nom;
            // vAttache is the id of a document deposited beforehand; the issue window is opened on
            // it.
            string vAttache = Contexte.Deposer(vDossier).IdDocument;
            string vImages = OutilsIhm.Repertoire();
            using (Bitmap vPage = OutilsIhm.Page(120, 160))
                vPage.Save(Path.Combine(vImages, "1.png"), ImageFormat.Png);
            DematInterop vDemat = new DematInterop();
            bool vAcquisition = false, vIssue = false;
            string vNumerise = null;

            // The steps follow the calls in the action: Acquisition is closed, the scan uses the
            // feeder in multi-page mode, two ParametrerDocuments windows are closed one after the
            // other, then the issue window is confirmed.
            OutilsIhm.AvecScanner(vImages, true, () => Assert.Equal(0, new Conduite()
                .Sur<VALVIDEX.Demat.Ihm.Acquisition>(f => f.Close())
                .Sur<NumeriserGED>(f =>
                {
                    Conduite.Champ<RadioButton>(f, "rdbTypeScannerChargeur").Checked = true;
                    Conduite.Champ<RadioButton>(f, "rdbMultiPage").Checked = true;
                    Conduite.Champ<Button>(f, "btnNumeriser").PerformClick();
                })
                .Sur<ParametrerDocuments>(f => f.Close())
                .Sur<ParametrerDocuments>(f => f.Close())
                .Sur<IssueDocumentsAttaches>(f =>
                {
                    // The item's type is known only at run time, so its public property is set by
                    // reflection on the first listed document before OK.
                    object vDocument = Conduite.Champ<IList>(f, "_listeDocs")[0];
                    vDocument.GetType().GetProperty("AConserverSansEcriture").SetValue(vDocument, true);
                    Conduite.Champ<Button>(f, "bntOk").PerformClick();
                })
                .Executer(() =>
                {
                    vAcquisition = vDemat.AfficherFenetreAcquisition(vRef, vDossier.Nom, vDossier.Prenom, false);
                    vNumerise = vDemat.LancerFenetreNumeriserGED(false, (int)NatureDocumentGedValeur.AutreDocument, "", false);
                    vDemat.AfficherParametrerDocuments(true, true);
                    vDemat.AfficherParametrageUserExterne(true);
                    vIssue = vDemat.AfficherFenetreIssueDesDocumentsAttaches(vRef, vAttache, false);
                })));
            // Removes the acquisition folder left for this reference.
            Directory.Delete(Path.Combine(Environnement.ProgrammeDataVALVIDEX_acquisition, vRef), true);

            Assert.True(vAcquisition);
            // vNumerise is the id the scan returned, and Contexte.Fiche must find a record for it.
            Assert.NotNull(Contexte.Fiche(vDossier, vNumerise));
            Assert.True(vIssue);
        }
    }
}
