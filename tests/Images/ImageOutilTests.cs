/*
 * Tests the image helpers on files made on the fly in a temporary directory that belongs to one
 * instance: small RGB TIFFs written row by row with LibTiff, blank PDFs from PdfSharp, and
 * two-colour GDI+ bitmaps. xUnit builds a new instance for each test, so each test gets its own
 * directory. The constructor creates it and Dispose deletes it, together with what the helpers
 * wrote into it. Results are checked by reading files back: page counts through the helper itself,
 * bit depth through the TIFF tags, and pixel colours and resolutions through System.Drawing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using BitMiracle.LibTiff.Classic;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using VALVIDEX.Framework.Images;
using VALVIDEX.Framework.Images.PDFSharp;
using Xunit;

namespace VALVIDEX.Tests.Images
{
    /// <summary>
    /// Travaux d'ImageOutil : nombre de pages, découpage / fusion TIFF, noir et blanc, Ghostscript, imagette, résolution.
    /// Ghostscript est trouvé par la clé de registre écrite par .ci/ghostscript.sh.
    /// </summary>
    public class ImageOutilTests : IDisposable
    {
        /// <summary>
        /// A GUID in "N" format (32 hex digits, no dashes) makes the name unique to each instance.
        /// </summary>
        private readonly string _repertoire;

        public ImageOutilTests()
        {
            _repertoire = Path.Combine(Path.GetTempPath(), "vx-images-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_repertoire);
        }

        public void Dispose()
        {
            // The delete is recursive, so it also removes the split parts, merged files and
            // rendered pages that the helpers wrote here.
            Directory.Delete(_repertoire, true);
        }

        /// <summary>
        /// TIFF couleur de pNbPages pages 40x20 à pDpi.
        /// </summary>
        private string CreerTiff(string pNom, int pNbPages, int pDpi)
        {
            // Every page gets the same layout: 40x20 pixels, 3 samples of 8 bits, RGB, samples
            // interleaved in one plane.
            string fichier = Path.Combine(_repertoire, pNom);
            using (Tiff tiff = Tiff.Open(fichier, "w"))
            {
                // One row holds 40 pixels times 3 bytes, so 120 bytes. Byte i is i*5 cut to a
                // byte, so the ramp wraps: i=52 gives 260, which is stored as 4. All 20 rows reuse
                // this same buffer.
                byte[] ligne = new byte[40 * 3];
                for (int i = 0; i < ligne.Length; i++) ligne[i] = (byte)(i * 5);
                // The tags are set again for each page because WriteDirectory closes the current
                // directory, and the next one starts with none of them.
                for (int page = 0; page < pNbPages; page++)
                {
                    tiff.SetField(TiffTag.IMAGEWIDTH, 40);
                    tiff.SetField(TiffTag.IMAGELENGTH, 20);
                    tiff.SetField(TiffTag.BITSPERSAMPLE, 8);
                    tiff.SetField(TiffTag.SAMPLESPERPIXEL, 3);
                    tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.RGB);
                    tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
                    // The resolution is stored as a float with the inch unit, so pDpi 300 reads
                    // back as 300 dpi; the VerifierResolution test depends on this.
                    tiff.SetField(TiffTag.XRESOLUTION, (float)pDpi);
                    tiff.SetField(TiffTag.YRESOLUTION, (float)pDpi);
                    tiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
                    for (int y = 0; y < 20; y++) tiff.WriteScanline(ligne, y);
                    // Each WriteDirectory call closes one page, so pNbPages calls give a file of
                    // pNbPages pages.
                    tiff.WriteDirectory();
                }
            }
            return fichier;
        }

        private string CreerPdf(int pNbPages)
        {
            // The name is fixed, so a second call in the same test would overwrite the first PDF.
            string fichier = Path.Combine(_repertoire, "doc.pdf");
            using (PdfDocument document = new PdfDocument())
            {
                // The pages stay empty; only their number matters to the tests.
                for (int i = 0; i < pNbPages; i++) document.AddPage();
                document.Save(fichier);
            }
            return fichier;
        }

        private string CreerImageCouleur(string pNom, int pLargeur, int pHauteur, ImageFormat pFormat)
        {
            string fichier = Path.Combine(_repertoire, pNom);
            using (Bitmap image = new Bitmap(pLargeur, pHauteur))
            {
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.Clear(Color.Orange);
                    // The left half, columns 0 to pLargeur/2 - 1 (0 to 31 for a width of 64), is
                    // dark blue and the rest is orange. So pixel (0,0) is blue and the
                    // bottom-right corner is orange.
                    g.FillRectangle(Brushes.DarkBlue, 0, 0, pLargeur / 2, pHauteur);
                }
                image.Save(fichier, pFormat);
            }
            return fichier;
        }

        private static int BitsParPixel(string pTiff)
        {
            using (Tiff tiff = Tiff.Open(pTiff, "r"))
            {
                // The two tags are multiplied: the test RGB TIFF gives 8*3 = 24. SAMPLESPERPIXEL
                // is read with its default because a bilevel file may leave it out, and then 1*1 =
                // 1.
                return tiff.GetField(TiffTag.BITSPERSAMPLE)[0].ToInt() * tiff.GetFieldDefaulted(TiffTag.SAMPLESPERPIXEL)[0].ToInt();
            }
        }

        [Fact]
        public void RecupererNombreDePageDocument_TiffEtPdf_DonneLeNombreDePages()
        {
            // The type is given both with and without a leading dot, so both spellings are
            // exercised.
            Assert.Equal(3, ImageOutil.RecupererNombreDePageDocument(".tif", CreerTiff("trois.tif", 3, 300)));
            Assert.Equal(2, ImageOutil.RecupererNombreDePageDocument("pdf", CreerPdf(2)));
        }

        [Fact]
        public void DetacherImage_APartirDeLaPage2_PuisFusionnerImages_RetrouveLesTroisPages()
        {
            string source = CreerTiff("trois.tif", 3, 300);

            List<string> parties;
            // Splitting from page 2 gives two parts: page 1 alone, then pages 2 and 3.
            Assert.True(ImageOutil.DetacherImage(source, 2, out parties));
            Assert.Equal(2, parties.Count);
            Assert.Equal(1, ImageOutil.RecupererNombreDePageDocument("tif", parties[0]));
            Assert.Equal(2, ImageOutil.RecupererNombreDePageDocument("tif", parties[1]));

            string fusion;
            // Merging the parts back gives one file with 1 + 2 = 3 pages.
            Assert.True(ImageOutil.FusionnerImages(parties, _repertoire, out fusion));
            Assert.Equal(3, ImageOutil.RecupererNombreDePageDocument("tif", fusion));

            // L'outil de fusion externe manque ici : la fusion échoue et les parties retrouvent leur nom.
            Assert.False(ImageOutil.FusionnerImagesExterne(parties, _repertoire, out fusion));
            // File.Exists is passed as the predicate, so every part path must still name a file.
            Assert.True(parties.TrueForAll(File.Exists));
        }

        [Fact]
        public void ConversionImageEnTiffNoirEtBlanc_ImageCouleur_DonneUnTiff1Bit()
        {
            string couleur = CreerImageCouleur("couleur.png", 64, 48, ImageFormat.Png);

            string converti;
            using (FileStream flux = File.OpenRead(couleur))
            {
                // The helper reads a stream together with a format name instead of a path; the
                // stream is closed before the result is checked.
                Assert.True(ImageOutil.ConversionImageEnTiffNoirEtBlanc("png", flux, out converti));
            }

            Assert.Equal(1, BitsParPixel(converti));
            // The converted file is deleted here, in addition to the directory cleanup.
            File.Delete(converti);
        }

        [Fact]
        public void Ghostscript_PagesPdf_EnImagesEtEnTiffNoirEtBlanc()
        {
            string pdf = CreerPdf(2);

            List<string> images;
            // The helper makes one image per PDF page. Resolution is rounded because GDI+ reports
            // it as a float.
            Assert.True(ImageOutil.ConvertirPdfEnImage(pdf, _repertoire, out images));
            Assert.Equal(2, images.Count);
            using (Image page = Image.FromFile(images[0]))
            {
                Assert.Equal(300, (int)Math.Round(page.HorizontalResolution));
            }

            string tiff;
            // The same PDF is then converted into a single multi-page 1-bit TIFF.
            Assert.True(ImageOutil.ConvertirPdfEnTiffNoirEtBlanc(pdf, _repertoire, out tiff));
            Assert.Equal(2, ImageOutil.RecupererNombreDePageDocument("tif", tiff));
            Assert.Equal(1, BitsParPixel(tiff));
        }

        [Fact]
        public void GenererImagette_ImagePaysage_Donne50Pixels()
        {
            // On a 1000x500 source only the longer side is checked to be 50 pixels, so the aspect
            // ratio is left untested.
            string fichier = CreerImageCouleur("paysage.png", 1000, 500, ImageFormat.Png);
            string imagette = Path.Combine(_repertoire, "imagette.jpg");

            using (Image image = Image.FromFile(fichier))
            {
                ImageOutil.GenererImagette(image, fichier, imagette);
            }

            using (Image resultat = Image.FromFile(imagette))
            {
                Assert.Equal(50, Math.Max(resultat.Width, resultat.Height));
                // The format is compared through the GUID read from the file content, not through
                // the ".jpg" extension.
                Assert.Equal(ImageFormat.Jpeg.Guid, resultat.RawFormat.Guid);
            }
        }

        [Fact]
        public void ExtraireImages_ImageFlateDuPdf_DonneUneImageLisible()
        {
            string pdf = Path.Combine(_repertoire, "scan.pdf");
            using (PdfDocument document = new PdfDocument())
            {
                using (XGraphics dessin = XGraphics.FromPdfPage(document.AddPage()))
                {
                    // The 64x48 two-colour PNG is drawn at the page origin, so its pixels can be
                    // compared after extraction.
                    dessin.DrawImage(XImage.FromFile(CreerImageCouleur("page.png", 64, 48, ImageFormat.Png)), 0, 0);
                }
                document.Save(pdf);
            }

            // Extracted files are named after the PDF plus a three-digit index; the pattern
            // accepts any extension, and the test fails if no file matches.
            Assert.True(PDFSharpOutil.ExtraireImages(pdf, _repertoire, new Dictionary<int, bool>(), false));
            using (Bitmap image = new Bitmap(Directory.GetFiles(_repertoire, "scan-000.*")[0]))
            {
                Assert.Equal(new Size(64, 48), image.Size);
                // The corner pixels show that the image comes back neither flipped nor recoloured:
                // (0,0) in the blue half and (63,47) in the orange half.
                Assert.Equal(Color.DarkBlue.ToArgb(), image.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.Orange.ToArgb(), image.GetPixel(63, 47).ToArgb());
            }
        }

        [Fact]
        public void VerifierResolution_Tiff300EtPng96()
        {
            Assert.True(ImageOutil.VerifierResolution(CreerTiff("scan.tif", 2, 300)));
            // The PNG keeps the default bitmap resolution, below the 300 dpi of the TIFF, and is
            // rejected.
            Assert.False(ImageOutil.VerifierResolution(CreerImageCouleur("ecran.png", 40, 20, ImageFormat.Png)));
        }
    }
}
