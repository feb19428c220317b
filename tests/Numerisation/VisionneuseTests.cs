using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using QAlbum;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Ged;
using VALVIDEX.Global.Metier.Contrats.Workflow;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Workflow;
using VALVIDEX.Numerisation.ModuleDeScan;
using VALVIDEX.Numerisation.Visionneuse;
using VALVIDEX.Tests.Demat;
using Xunit;

namespace VALVIDEX.Tests.Numerisation
{
    public class VisionneuseTests
    {
        /// <summary>
        /// Ouvre le fichier dans une visionneuse autonome et attend la fin du chargement des pages
        /// </summary>
        private static Form Ouvrir(VisionneuseVALVIDEX pVisionneuse, string pFichier)
        {
            // Loading finishes in the background, so the private "_visionneuse" form is polled
            // through DocumentEnCoursDeChargement while Attendre pumps messages for at most 20 s.
            pVisionneuse.OuvrirDocument(pFichier, false);
            Form fenetre = OutilsIhm.Champ<Form>(pVisionneuse, "_visionneuse");
            OutilsIhm.Attendre(() => !(bool)fenetre.GetType().GetProperty("DocumentEnCoursDeChargement").GetValue(fenetre));
            return fenetre;
        }

        [Fact]
        public void Visionneuse_RangeSupprimeTourneZoomeEtEnregistreUnTiff()
        {
            // Pages are 1000x2000, 600x300 and 500x500.
            string fichier = OutilsIhm.Tiff(OutilsIhm.Repertoire(), "doc.tif", new Size(1000, 2000), new Size(600, 300), new Size(500, 500));
            double zoomInitial = 0, zoomAgrandi = 0;

            // The answer function handles no window, so each message box is closed with Yes.
            OutilsIhm.AvecReponses(f => false, () =>
            {
                VisionneuseVALVIDEX visionneuse = new VisionneuseVALVIDEX();
                Form fenetre = Ouvrir(visionneuse, fichier);
                ListBox pages = OutilsIhm.Champ<ListBox>(fenetre, "lbImage");
                ScalablePictureBox image = OutilsIhm.Champ<ScalablePictureBox>(fenetre, "scalablePictureBox1");
                Assert.Equal(3, pages.Items.Count);

                zoomInitial = image.Zoom;
                OutilsIhm.Cliquer(fenetre, "btnZoomPlus");
                zoomAgrandi = image.Zoom;
                // The expected sizes trace these steps: moving the first page down gives 600x300,
                // 1000x2000, 500x500; deleting index 2 drops 500x500; rotating index 0 turns
                // 600x300 into 300x600.
                OutilsIhm.Cliquer(fenetre, "btnDescendre");
                pages.SelectedIndex = 2;
                OutilsIhm.Cliquer(fenetre, "btnSupprimer");
                pages.SelectedIndex = 0;
                OutilsIhm.Cliquer(fenetre, "btnRotationD");
                visionneuse.EnregistrerDocument();
                visionneuse.FermerVisionneuse();
            });

            Assert.True(zoomAgrandi > zoomInitial);
            // The document is saved over the source path, so the file itself is read back.
            Assert.Equal(new[] { new Size(300, 600), new Size(1000, 2000) }, OutilsIhm.Pages(fichier));
        }

        [Fact]
        public void EnregistrerDocument_EnEchec_GardeLaModification()
        {
            string fichier = Path.Combine(OutilsIhm.Repertoire(), "page.png");
            using (Bitmap page = OutilsIhm.Page(150, 160)) { page.Save(fichier, ImageFormat.Png); }
            bool modifie = false;

            List<string> messages = OutilsIhm.AvecReponses(f => false, () =>
            {
                VisionneuseVALVIDEX visionneuse = new VisionneuseVALVIDEX();
                Form fenetre = Ouvrir(visionneuse, fichier);
                // The rotation makes a change that needs saving before the source file is removed.
                OutilsIhm.Cliquer(fenetre, "btnRotationD");
                // Le fichier a disparu du disque : la sauvegarde échoue.
                File.Delete(fichier);
                visionneuse.EnregistrerDocument();
                // The flag is read before closing: a failed save must leave the document marked as
                // modified.
                modifie = visionneuse.ModificationEffectuee;
                visionneuse.FermerVisionneuse();
            });

            Assert.True(modifie);
            // The error text comes from the message box that AvecReponses closed.
            Assert.Contains(messages, m => m.StartsWith("Erreur à la sauvegarde du document"));
        }

        [Fact]
        public void Visionneuse_GardeLeZoomAjusteALaFenetreEtAfficheLaPageA100PourCent()
        {
            string fichier = OutilsIhm.Tiff(OutilsIhm.Repertoire(), "doc.tif", new Size(1200, 1600));
            double zoomAvant = 0, zoomApres = 0, zoomAjuste = 0;
            int couleurPage = 0, couleurEcran = 0;

            OutilsIhm.AvecReponses(f => false, () =>
            {
                VisionneuseVALVIDEX visionneuse = new VisionneuseVALVIDEX();
                Form fenetre = Ouvrir(visionneuse, fichier);
                ScalablePictureBox image = OutilsIhm.Champ<ScalablePictureBox>(fenetre, "scalablePictureBox1");
                // Le zoom enregistré par défaut (0) ajuste la page à la zone d'affichage, encore après un agrandissement.
                fenetre.Size = new Size(800, 900);
                // Resizing the window must change the zoom while it is fitted to the view.
                zoomAvant = image.Zoom;
                fenetre.Size += new Size(150, 150);
                zoomApres = image.Zoom;
                // The assertion expects the first entry of ValeurZoom to hold the current fitted
                // value after the resize.
                zoomAjuste = image.ValeurZoom.First();

                // À 100 %, la page 24 bits est dessinée à sa taille réelle : sa couleur se voit au centre de l'écran.
                couleurPage = ((Bitmap)image.Picture).GetPixel(0, 0).ToArgb();
                OutilsIhm.Champ<ComboBox>(fenetre, "cbZoom").SelectedItem = 100;
                Func<int> centre = () =>
                {
                    using (Bitmap ecran = new Bitmap(1, 1))
                    using (Graphics g = Graphics.FromImage(ecran))
                    {
                        // Client coordinates of the picture box centre are turned into screen
                        // coordinates, and one screen pixel is copied; this needs a real display.
                        g.CopyFromScreen(image.PointToScreen(new Point(image.ClientSize.Width / 2, image.ClientSize.Height / 2)), Point.Empty, ecran.Size);
                        return ecran.GetPixel(0, 0).ToArgb();
                    }
                };
                // Messages are pumped until the repaint shows the page colour. couleurEcran keeps
                // the last sample, so a timeout shows up as a mismatch in the final assertion.
                OutilsIhm.Attendre(() => (couleurEcran = centre()) == couleurPage);
                visionneuse.FermerVisionneuse();
            });

            Assert.NotEqual(zoomAvant, zoomApres);
            Assert.Equal(zoomAjuste, zoomApres);
            Assert.Equal(couleurPage, couleurEcran);
        }

        [Fact]
        public void Visionneuse_AfficheLesPagesDUnPdf()
        {
            string fichier = Path.Combine(OutilsIhm.Repertoire(), "doc.pdf");
            // Two blank pages are enough to check the page list and rendering.
            PdfSharp.Pdf.PdfDocument pdf = new PdfSharp.Pdf.PdfDocument();
            pdf.AddPage();
            pdf.AddPage();
            pdf.Save(fichier);
            int nombrePages = 0;
            bool pageAffichee = false;

            OutilsIhm.AvecReponses(f => false, () =>
            {
                VisionneuseVALVIDEX visionneuse = new VisionneuseVALVIDEX();
                Form fenetre = Ouvrir(visionneuse, fichier);
                nombrePages = OutilsIhm.Champ<ListBox>(fenetre, "lbImage").Items.Count;
                // A non-null Picture means a PDF page was rendered into the view.
                pageAffichee = OutilsIhm.Champ<ScalablePictureBox>(fenetre, "scalablePictureBox1").Picture != null;
                visionneuse.FermerVisionneuse();
            });

            Assert.Equal(2, nombrePages);
            Assert.True(pageAffichee);
        }

        [Fact]
        public void AjouterPageDocument_InserePageNumeriseeApresLaPremiere()
        {
            string images = OutilsIhm.Repertoire();
            using (Bitmap page = OutilsIhm.Page(150, 160)) { page.Save(Path.Combine(images, "1.png"), ImageFormat.Png); }
            using (Bitmap page = OutilsIhm.Page(170, 180)) { page.Save(Path.Combine(images, "2.png"), ImageFormat.Png); }
            string fichier = OutilsIhm.Tiff(OutilsIhm.Repertoire(), "doc.tif", new Size(1000, 2000), new Size(600, 300));

            // The flag set to true selects WIA. The add-page dialog gets page 1, and the scan
            // dialog gets feeder and multi-page mode. Both then click btnNumeriser through
            // BeginInvoke, so the click and any window it opens run after the timer handler
            // returns. Returning true marks the window as handled; for other windows the answer is
            // false, so message boxes get Yes.
            OutilsIhm.AvecScanner(images, true, () => OutilsIhm.AvecReponses(f =>
            {
                if (f is AjouterPageDocument)
                {
                    // Page 1 is entered, so the scanned pages go between the two existing ones.
                    OutilsIhm.Champ<TextBox>(f, "tbxNumPage").Text = "1";
                }
                else if (!(f is Numeriser))
                {
                    return false;
                }
                else
                {
                    OutilsIhm.Champ<RadioButton>(f, "rdbTypeScannerChargeur").Checked = true;
                    OutilsIhm.Champ<RadioButton>(f, "rdbMultiPage").Checked = true;
                }
                f.BeginInvoke(new MethodInvoker(() => OutilsIhm.Cliquer(f, "btnNumeriser")));
                return true;
            }, () =>
            {
                VisionneuseVALVIDEX visionneuse = new VisionneuseVALVIDEX();
                Form fenetre = Ouvrir(visionneuse, fichier);
                OutilsIhm.Cliquer(fenetre, "btnAjouter");
                visionneuse.EnregistrerDocument();
                visionneuse.FermerVisionneuse();
            }));

            // Les pages numérisées gardent leur ordre.
            Assert.Equal(new[] { new Size(1000, 2000), new Size(150, 160), new Size(170, 180), new Size(600, 300) }, OutilsIhm.Pages(fichier));
        }

        [Fact]
        public void Visionneuse_OuvreUnDocumentGedParLeCacheEtEnregistreLaPageSupprimee()
        {
            Dossier dossier = OutilsIhm.DossierCourant();
            IGedMetierContrat ged = MetierFabrique.CreerContrat<IGedMetierContrat>();
            DocumentGedBase document = DocumentGedBase.Creer(NatureDocumentGedValeur.AutreDocument);
            document.ReferenceTechnique = dossier.ReferenceTechnique;
            document.TypeFlux = "tif";
            using (FileStream flux = File.OpenRead(OutilsIhm.Tiff(OutilsIhm.Repertoire(), "doc.tif", new Size(1000, 2000), new Size(600, 300))))
            {
                // The document is passed by ref so that its IdDocument is known after the deposit.
                Assert.True(ged.DeposerFlux(Environnement.InfoCabinet, Environnement.UtilisateurCourant, ref document, flux, null));
            }
            int nombrePages = 0;

            OutilsIhm.AvecReponses(f => false, () =>
            {
                VisionneuseVALVIDEX visionneuse = new VisionneuseVALVIDEX();
                // Opens the document by folder reference and id instead of by path, then waits as
                // Ouvrir does.
                visionneuse.OuvrirDocument(dossier.ReferenceTechnique, document.IdDocument, false, false);
                Form fenetre = OutilsIhm.Champ<Form>(visionneuse, "_visionneuse");
                OutilsIhm.Attendre(() => !(bool)fenetre.GetType().GetProperty("DocumentEnCoursDeChargement").GetValue(fenetre));
                ListBox pages = OutilsIhm.Champ<ListBox>(fenetre, "lbImage");
                nombrePages = pages.Items.Count;
                // Index 1 is the 600x300 page.
                pages.SelectedIndex = 1;
                OutilsIhm.Cliquer(fenetre, "btnSupprimer");
                visionneuse.EnregistrerDocument();
                visionneuse.FermerVisionneuse();
            });

            Assert.Equal(2, nombrePages);
            string relu = Path.Combine(OutilsIhm.Repertoire(), "relu.tif");
            // The saved version is read back from the GED and copied to a local file so its pages
            // can be counted.
            using (RemotingStream flux = ged.RecupererFlux(Environnement.InfoCabinet, ged.RecupererDocument(Environnement.InfoCabinet, dossier.ReferenceTechnique, document.IdDocument)))
            using (FileStream copie = File.Create(relu))
            {
                flux.Copier(copie);
            }
            Assert.Equal(new[] { new Size(1000, 2000) }, OutilsIhm.Pages(relu));
            // Le document modifié se lit encore dans le workflow.
            WFDocument lu;
            Assert.True(MetierFabrique.CreerContrat<IWorkflowMetierContrat>().RecupererDocument(Environnement.InfoCabinet, dossier.ReferenceTechnique, document.IdDocument, out lu));
        }

        [Fact]
        public void FermerVisionneuse_PendantLaLectureDUneZone_LaLectureSeTermineSansLaFenetre()
        {
            Dossier dossier = OutilsIhm.DossierCourant();
            // One document is deposited so the viewer has something to load before a zone is read.
            DocumentGedBase document = Contexte.Deposer(dossier);
            // The first event reports that the zone read has started; the second holds that read
            // until the window is closed.
            ManualResetEvent lectureCommencee = new ManualResetEvent(false), fenetreFermee = new ManualResetEvent(false);

            OutilsIhm.AvecReponses(f => false, () =>
            {
                VisionneuseVALVIDEX visionneuse = new VisionneuseVALVIDEX();
                visionneuse.OuvrirDocument(dossier.ReferenceTechnique, document.IdDocument, false, false);
                Form fenetre = OutilsIhm.Champ<Form>(visionneuse, "_visionneuse");
                OutilsIhm.Attendre(() => fenetre.Visible && !(bool)fenetre.GetType().GetProperty("DocumentEnCoursDeChargement").GetValue(fenetre));
                // The replacement reader blocks, so the read is still running when the viewer
                // closes.
                visionneuse.RecupererValeurZone = (id, reference, page, zone) => { lectureCommencee.Set(); fenetreFermee.WaitOne(); return "lu"; };
                visionneuse.SelectionnerZone(new Rectangle(10, 10, 50, 20), new Rectangle(100, 10, 50, 20), 1, false, false, true, false);
                // If the read has not started within 5 s, the test fails here.
                Assert.True(lectureCommencee.WaitOne(5000));
                visionneuse.FermerVisionneuse();
                // The read is released only after closing, so it always finishes after the window
                // is gone.
                fenetreFermee.Set();
            });

            // La fin de la lecture, sur un fil du pool, ne touche plus la fenêtre fermée : le processus continue.
            Thread.Sleep(500);
        }
    }
}
