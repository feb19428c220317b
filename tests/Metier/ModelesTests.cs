/*
 * Tests business models without a server: workflow status mapping, GED document indexes and
 * copying, file type detection, and bank statement year completion. They also cover multi-rate
 * invoice words and totals, OrderID conversion, cabinet connection naming and lot periods. Tests
 * that parse or format decimals or periods switch the thread culture to fr-FR and restore it in
 * finally, so the comma is the decimal separator.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using VALVIDEX.Global.Metier.Modeles.Demat;
using VALVIDEX.Global.Metier.Modeles.Demat.MultiTaux;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Ebics;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Workflow;
using Xunit;

namespace VALVIDEX.Tests.Metier
{
    public class ModelesTests
    {
        [Fact]
        public void Workflow_StatutsDetaillesEtSimplifies()
        {
            // This combination gives the external, with-OCR-return accounting status: OCR required
            // and done, awaiting accounting, and processed in the company. The WFDocument built
            // from it reports the same status.
            WFDocumentSimple simple = new WFDocumentSimple { OcrRequis = true, OcrExecute = true, Traite = WFDocument.TraiteValeur.EnAttenteComptabilisation, ATraiteEnEntreprise = true };
            WFDocument document = new WFDocument(DocumentGedBase.Creer(NatureDocumentGedValeur.FactureAvoirClient), simple);

            Assert.Equal(WFDocument.StatutValeur.EnAttenteComptabilisationExterneAvecRetourOCR, simple.Statut);
            Assert.Equal(simple.Statut, document.Statut);
            // The detailed status maps to a simplified one and back; the true flag supplies the
            // OCR-return part that the simplified value lacks.
            Assert.Equal(WFDocumentSimple.StatutSimplifieValeur.EnAttenteComptabilisationExterne, WorkflowOutils.TransformeWFdocumentStatut(document));
            Assert.Equal(document.Statut, WorkflowOutils.TransformeStatuSimpleEnStatut(WFDocumentSimple.StatutSimplifieValeur.EnAttenteComptabilisationExterne, true));
            // With OCR required but not done, the status is EnAttenteOCR.
            Assert.Equal(WFDocument.StatutValeur.EnAttenteOCR, new WFDocument(DocumentGedBase.Creer(NatureDocumentGedValeur.AutreDocument), new WFDocumentSimple { OcrRequis = true, OcrExecute = false }).Statut);
            Assert.Equal(WFDocumentSimple.StatutSimplifieValeur.EnAttenteOCR, new Lot { Statut = WFDocument.StatutValeur.EnCoursOCR }.TransformeWFdocumentStatut());

            // With the in-company flag cleared to null, the status becomes Absent although the
            // other fields are still set.
            simple.ATraiteEnEntreprise = null;
            Assert.Equal(WFDocument.StatutValeur.Absent, simple.Statut);

            // Sans retour OCR connu, un document en attente d'indexation a un statut inconnu ; la valeur stockée 3 est l'OCR en cours.
            Assert.Equal(WFDocument.StatutValeur.Inconnu, new WFDocumentSimple { Traite = WFDocument.TraiteValeur.EnAttenteIndexation, ATraiteEnEntreprise = false }.Statut);
            Assert.Equal(WFDocument.TraiteValeur.EnCoursOCR, WFDocument.TransformeIntEnTraiteValeur(3));
        }

        [Fact]
        public void DocumentGedBase_IndexParReflexionEtCopier()
        {
            DocumentGedBase releve = DocumentGedBase.Creer(NatureDocumentGedValeur.ReleveBancaire);
            // Indexes are read and written through the indexer keyed by IndexGedValeur.
            releve[IndexGedValeur.SoldeDebutReleve] = 120.5m;
            releve[IndexGedValeur.Annotation] = "janvier";
            releve.TypeFlux = ".tif";
            DocumentGedBase facture = DocumentGedBase.Creer(NatureDocumentGedValeur.FactureAvoirClient);

            // The first argument is the source: the invoice takes the statement's annotation and
            // flux type but keeps its own nature.
            DocumentGedBase.Copier(releve, facture);

            Assert.Equal(120.5m, releve[IndexGedValeur.SoldeDebutReleve]);
            // A statement has no HT amount: reading that index yields null, while writing it
            // throws.
            Assert.Null(releve[IndexGedValeur.MontantHT]);
            Assert.Throws<Exception>(() => releve[IndexGedValeur.MontantHT] = 1m);
            Assert.Equal("janvier", facture.Annotation);
            Assert.Equal(DocumentGedBase.TypeDeFluxValeur.TIFF, facture.TypeDeFlux);
            Assert.Equal(NatureDocumentGedValeur.FactureAvoirClient, facture.Nature);
        }

        [Fact]
        public void GedOutil_TypeParExtensionEtParContenu()
        {
            string dossier = Path.Combine(Path.GetTempPath(), "vx-ged-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dossier);
            try
            {
                string pdf = Path.Combine(dossier, "facture.pdf");
                string fauxPdf = Path.Combine(dossier, "image.pdf");
                File.WriteAllText(pdf, "%PDF-1.4");
                File.WriteAllBytes(fauxPdf, new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 });
                string docx = Path.Combine(dossier, "lettre.docx");
                File.WriteAllBytes(docx, new byte[] { (byte)'P', (byte)'K', 3, 4 });

                // The extension check ignores case, so an uppercase TIF still maps to TIFF.
                Assert.Equal(DocumentGedBase.TypeDeFluxValeur.TIFF, GedOutil.RecupererTypeFlux("scan.TIF"));
                Assert.False(GedOutil.TesterFichierEstCorrompu(pdf));
                // RecupererTypeFluxReel goes by content. The file named .pdf holds bytes it
                // reports as PNG, and that file is reported as corrupted, while the real PDF
                // header and the .docx bytes are not.
                Assert.Equal(DocumentGedBase.TypeDeFluxValeur.PNG, GedOutil.RecupererTypeFluxReel(fauxPdf));
                Assert.True(GedOutil.TesterFichierEstCorrompu(fauxPdf));
                Assert.False(GedOutil.TesterFichierEstCorrompu(docx));
            }
            finally
            {
                // The recursive delete removes the three files together with the folder.
                Directory.Delete(dossier, true);
            }
        }

        [Fact]
        public void ResultatLectureReleve_AnneeDeduiteDeLaPeriode()
        {
            ResultatLectureReleve resultat = new ResultatLectureReleve();
            resultat.InformationsComplementaires.DateDebPeriode = new DateTime(2023, 12, 1);
            resultat.InformationsComplementaires.DateFinPeriode = new DateTime(2024, 1, 31);
            // The first entry carries no year and the second carries its own, while the statement
            // period spans a year change.
            cEcriture ecriture = new cEcriture(15, 1, 0, "VIR", 10, null, 20, 12, 0, 0, 0, 0, 0, 1);
            cEcriture ecritureDatee = new cEcriture(15, 1, 2022, "CB", 5, null, 0, 0, 0, 0, 0, 0, 0, 1);
            resultat.Ecritures.Add(ecriture);
            resultat.Ecritures.Add(ecritureDatee);

            // The entry without a year gets the period-end year for its imputation date and the
            // period-start year for its value date. The entry with a year keeps it, and its
            // value-date year stays 0.
            Assert.True(resultat.CalculerAnneeDatesImputationEtValeur());
            Assert.Equal(2024, ecriture.DateImputation_Annee);
            Assert.Equal(2023, ecriture.DateValeur_Annee);
            Assert.Equal(2022, ecritureDatee.DateImputation_Annee);
            Assert.Equal(0, ecritureDatee.DateValeur_Annee);
        }

        [Fact]
        public void MultiTaux_LectureDuTauxEtTotaux()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            try
            {
                // The word text has letters where digits are expected, yet it reads as 19.6 and
                // formats back with two decimals and a comma.
                MTmot taux = new MTmot(1, 3, "I9,6O%", Rectangle.Empty, MTTypeMotValeur.TX1);
                CollectionMotsMultiTaux mots = new CollectionMotsMultiTaux(new List<MTmot> { taux, new MTmot(1, 4, "0", Rectangle.Empty, MTTypeMotValeur.INCONNU), new MTmot(1, 5, "250,00", Rectangle.Empty, MTTypeMotValeur.INCONNU) });
                MTFacture facture = new MTFacture(1);
                facture.Ligne1.HT.Valeur = 100;
                facture.Ligne1.TVA.Valeur = 20;
                facture.Ligne2.HT.Valeur = 50;
                facture.Ligne2.TVA.Valeur = 10;
                // Une facture relue avec les mêmes montants est la même facture.
                MTFacture relue = new MTFacture(1);
                relue.Ligne1.HT.Valeur = 100;
                relue.Ligne1.TVA.Valeur = 20;
                relue.Ligne2.HT.Valeur = 50;
                relue.Ligne2.TVA.Valeur = 10;

                Assert.Equal(19.6m, taux.Valeur);
                Assert.Equal("19,60", taux.Chaine);
                // Only the word typed TX1 counts as a rate; two of the three words count as
                // values.
                Assert.Equal(new List<MTmot> { taux }, mots.ListeTaux);
                Assert.Equal(2, mots.Valeurs.Count);
                // Totals add the lines: HT 100 + 50 = 150, VAT 20 + 10 = 30, and TTC 150 + 30 =
                // 180.
                Assert.Equal(150m, facture.LigneTotal.HT.Valeur);
                Assert.Equal(30m, facture.LigneTotal.TVA.Valeur);
                Assert.Equal(180m, facture.LigneTotal.TTC.Valeur);
                // Two separately built invoices with the same amounts compare equal.
                Assert.Equal(facture, relue);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void OrderID_ConversionDansLesDeuxSens()
        {
            Assert.Equal(899428, OrderID.Convertir("TA04"));
            Assert.Equal("TA04", OrderID.Convertir(899428));
            // ZZZZ converts from 1213055, and one more than that throws ApplicationException.
            Assert.Equal("ZZZZ", OrderID.Convertir(1213055));
            Assert.Throws<ApplicationException>(() => OrderID.Convertir(1213056));
        }

        [Fact]
        public void InfoCabinet_ConnexionEtNomComplet()
        {
            // With a server and port the cabinet counts as connected, and its full name is the TCP
            // address built from them. ToString prefixes the cabinet code and "-Remoting".
            InfoCabinet cabinet = new InfoCabinet("CAB01", "secret", "srv", 8085);

            Assert.True(cabinet.EstConnecte);
            Assert.Equal("Tcp://srv:8085", cabinet.NomComplet);
            Assert.Equal("CAB01-Remoting Tcp://srv:8085", cabinet.ToString());
            // A code and password alone leave the cabinet unconnected.
            Assert.False(new InfoCabinet("CAB01", "secret").EstConnecte);
        }

        [Fact]
        public void LotDeBase_ChainePeriode()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            try
            {
                // The month/year string parses to the first day of that month and formats back
                // unchanged.
                Lot lot = new Lot { ChainePeriode = "03/2024" };

                Assert.Equal(new DateTime(2024, 3, 1), lot.Periode);
                Assert.Equal("03/2024", lot.ChainePeriode);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
