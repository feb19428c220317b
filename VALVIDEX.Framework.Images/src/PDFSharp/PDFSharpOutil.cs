/*
 * Splits PDFs into one-page PDFs, counts their pages and uses PDFsharp to pull embedded images out
 * into files. ExtraireImages walks each page's image XObjects and hands each one to ExporterImage,
 * which picks a writer from the /Filter value. Group 4 fax data becomes a TIFF through
 * LibTiffOutil, JPEG data is copied byte for byte, and Flate data is decoded and written as an
 * uncompressed TIFF. A counter shared by reference across these calls numbers the output files.
 * Failures are logged and turned into false, 0 or null rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BitMiracle.LibTiff.Classic;
using VALVIDEX.Framework.Images.LibTiff;
using VALVIDEX.Framework.Supervision.Diagnostics;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;

namespace VALVIDEX.Framework.Images.PDFSharp
{
    public static class PDFSharpOutil
    {
        #region Méthode Publique

        /// <summary>
        /// Détacher les pages d'un PDF
        /// </summary>
        /// <param name="pPDFSource"></param>
        /// <returns></returns>
        public static bool Detacher(string pPDFSource, string pRepertoireDestination, string pPrefixPage, bool pInclureNomSource, bool pEffacerPDFSource)
        {
            // Writes each page as its own PDF, named from a prefix built below plus a four-digit
            // index. On any error it logs and returns false.
            bool ret = false;
            string directoryDest = null;
            int num = 0;
            string nomFichier = null;

            try
            {
                // PDFsharp requires Import mode for a document whose pages are added to another
                // document.
                PdfSharp.Pdf.PdfDocument document = PdfReader.Open(pPDFSource, PdfDocumentOpenMode.Import);

                if (!String.IsNullOrEmpty(pRepertoireDestination))
                {
                    directoryDest = pRepertoireDestination;
                }
                else
                {
                    directoryDest = Path.GetDirectoryName(pPDFSource);
                }

                // directoryDest ends up as a path prefix, not a folder. For "in\facture.pdf" with
                // no destination or prefix, the pages become "in\facture.0000.pdf",
                // "in\facture.0001.pdf" and so on. With prefix "P" they become
                // "in\P.facture.0000.pdf", or "in\P.0000.pdf" when pInclureNomSource is false.
                if (String.IsNullOrEmpty(pPrefixPage))
                {
                    directoryDest = Path.Combine(directoryDest, Path.GetFileNameWithoutExtension(pPDFSource));
                }
                else
                {
                    if (pInclureNomSource)
                    {
                        directoryDest = Path.Combine(directoryDest, String.Format("{0}.{1}", pPrefixPage, Path.GetFileNameWithoutExtension(pPDFSource)));
                    }
                    else
                    {
                        directoryDest = Path.Combine(directoryDest, pPrefixPage);
                    }
                }

                foreach (PdfPage page in document.Pages)
                {
                    using (PdfSharp.Pdf.PdfDocument document2 = new PdfSharp.Pdf.PdfDocument())
                    {
                        document2.AddPage(page);
                        
                        nomFichier = String.Format("{0}.{1:0000}.pdf", directoryDest, num++);
                        document2.Save(nomFichier);
                        Loggers.Default.Info("Page PDF détachée -: {0}", nomFichier);
                    }
                }

                // The source is deleted only after every page has been saved, since any earlier
                // exception jumps to the catch.
                if (pEffacerPDFSource)
                {
                    File.Delete(pPDFSource);
                }

                ret = true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "PDFSharpOutil,SplitPDF({0}, {1}, {2}, {3}, {4})", pPDFSource, pRepertoireDestination, pPrefixPage, pInclureNomSource, pEffacerPDFSource);
            }

            return ret;
        }

        /// <summary>
        /// Détacher les pages d'un PDF
        /// </summary>
        /// <param name="pPDFSource"></param>
        /// <returns></returns>
        public static bool Detacher(string pPDFSource, bool pEffacerPDFSource)
        {
            // With no prefix, pInclureNomSource has no effect, and pages are named after the
            // source file in its own folder.
            return Detacher(pPDFSource, null, null, true, pEffacerPDFSource);
        }

        /// <summary>
        /// Extraire les images d'un PDF
        /// </summary>
        /// <param name="pFichierPDF"></param>
        /// <param name="pRepertoireDestination"></param>
        /// <returns></returns>
        public static bool ExtraireImages(string pFichierPDF, string pRepertoireDestination, Dictionary<int, bool> pDicoPage, bool pFusionner)
        {

            // Exports the images of pFichierPDF except those marked true in pDicoPage. When
            // pFusionner is set, it merges them into a TIFF beside the PDF and deletes the
            // separate files. Returns true when at least one page has an /XObject dictionary and,
            // if merging, when the merge succeeds; errors are logged and give false.
            bool ret = false;
            PdfDocument document = null;
            PdfDictionary resources = null;
            PdfDictionary dictionary2 = null;
            int count = 0;
            int pageCount = 0;
            PdfReference reference = null;
            PdfDictionary dictionary4 = null;
            List<string> listeImages = null;

            try
            {
                // Validation du nom de fichier
                if (String.IsNullOrEmpty(pFichierPDF))
                    throw new NullReferenceException("Le nom de fichier ne doit pas être vide.");

                // On vérifie si le fichier existe
                if (!File.Exists(pFichierPDF))
                    throw new FileNotFoundException();

                if (String.IsNullOrEmpty(pRepertoireDestination))
                {
                    pRepertoireDestination = Path.GetDirectoryName(pFichierPDF);
                }

                document = PdfReader.Open(pFichierPDF);
                reference = null;
                listeImages = new List<string>();

                foreach (PdfPage page in document.Pages)
                {
                    resources = page.Elements.GetDictionary("/Resources");
                    if (resources != null)
                    {
                        dictionary2 = resources.Elements.GetDictionary("/XObject");
                        if (dictionary2 != null)
                        {
                            foreach (PdfItem item in dictionary2.Elements.Values)
                            {
                                // Only XObjects stored as indirect references whose /Subtype is
                                // /Image are handled; other entries are skipped.
                                reference = item as PdfReference;
                                if (reference != null)
                                {
                                    dictionary4 = reference.Value as PdfDictionary;
                                    if ((dictionary4 != null) && (dictionary4.Elements.GetString("/Subtype") == @"/Image"))
                                    {
                                        Console.WriteLine();
                                        foreach (KeyValuePair<string, PdfItem> pair in dictionary4.Elements)
                                        {
                                            Console.WriteLine("[{0}] - {1}", pair.Key, pair.Value);
                                        }
                                        // The indexer returns null when /Filter is absent, which
                                        // prints as an empty line.
                                        Console.WriteLine(dictionary4.Elements["/Filter"]);
                                        // pageCount numbers images rather than pages, from 1
                                        // across the whole document, and pDicoPage is keyed by
                                        // that number. With {2: true}, the first and third images
                                        // are exported and the second is only logged.
                                        pageCount++;
                                        if(!pDicoPage.ContainsKey(pageCount) || !pDicoPage[pageCount])
                                        {
                                            string cheminImage = ExporterImage(document, dictionary4, ref count, pRepertoireDestination);
                                            if (cheminImage != null)
                                            {
                                                listeImages.Add(cheminImage);
                                            }
                                        }
                                        else
                                        {
                                            Loggers.Default.Info("La page numéro {0} du document {1} n'a pas été gardée ( CGV )", pageCount, pFichierPDF);
                                        }
                                    }
                                }
                            }

                            // ret becomes true for any page with an /XObject dictionary, even when
                            // none of its entries is exported.
                            ret = true;
                        }
                    }
                }
                if (pFusionner & ret)
                {
                    // The merged file takes the PDF's path with a .tif extension, e.g.
                    // "in\facture.tif"; the separate images are deleted only when FusionnerImages
                    // reports success.
                    string nomFichierDestination = Path.ChangeExtension(pFichierPDF, "tif");
                    ret = ImageOutil.FusionnerImages(listeImages, nomFichierDestination);
                    if (ret)
                    {
                        foreach (string str in listeImages)
                        {
                            System.IO.File.Delete(str);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "PDFSharpOutil.ExtraireImages({0})", pFichierPDF);
            }
            return ret;
        }

        /// <summary>
        /// Déterminer le nombre de pages d'un PDF.
        /// </summary>
        /// <param name="pPDFSource"></param>
        /// <returns></returns>
        public static int DeterminerNombreDePage(string pPDFSource)
        {
            // Returns 0 when the file cannot be opened, after logging the error.
            int nombrePage = 0;
            try
            {
                nombrePage = PdfReader.Open(pPDFSource, PdfDocumentOpenMode.ReadOnly).PageCount;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "PDFSharpOutil,DeterminerNombreDePage({0})", pPDFSource);
            }
            return nombrePage;
        }


        #endregion
        #region Méthode Privée

        private static string ExporterImage(PdfSharp.Pdf.PdfDocument pPdfOrigine, PdfSharp.Pdf.PdfDictionary image, ref int pCount, string pRepertoireDestination)
        {
            // Names the file "<PDF name>-NNN.ext" from pCount, advances pCount and returns the
            // full path. It returns null when the filter is not handled or reading it throws. For
            // "facture.pdf" with pCount 4 and CCITT data, the result is "<dest>\facture-004.tif"
            // and pCount becomes 5.
            string nomFichier = string.Empty;
            string filter = string.Empty;
            try
            {
                // Brackets and spaces are trimmed so that a filter stored as a one-element array
                // matches the bare name. An image without /Filter makes ToString throw here; the
                // error is logged and null is returned.
                filter = image.Elements["/Filter"].ToString().Trim(new char[] { '[', ']', ' ' });
                switch (filter)
                {
                    case "/CCITTFaxDecode":
                        nomFichier = string.Format("{0}-{1:000}.{2}", Path.GetFileNameWithoutExtension(pPdfOrigine.FullPath), pCount++, @"tif");
                        // Only the name is passed, because Ecrire_TIFF_CCITTFAX4 joins it to
                        // pRepertoireDestination and creates that folder.
                        Exporter_ImageCITT(pPdfOrigine, image, nomFichier, pRepertoireDestination);
                        break;

                    case "/DCTDecode":
                        nomFichier = string.Format("{0}-{1:000}.{2}", Path.GetFileNameWithoutExtension(pPdfOrigine.FullPath), pCount++, @"jpeg");
                        // JPEG data already forms a complete file, so the stream bytes are written
                        // as they are.
                        ExporterImage(image, Path.Combine(pRepertoireDestination, nomFichier));
                        break;

                    case "/FlateDecode":
                        // Flate data holds the bare pixel rows, so they are unpacked and wrapped
                        // in a TIFF built from the image's dimensions.
                        nomFichier = string.Format("{0}-{1:000}.{2}", Path.GetFileNameWithoutExtension(pPdfOrigine.FullPath), pCount++, @"tif");
                        Exporter_ImageFlate(image, Path.Combine(pRepertoireDestination, nomFichier));
                        break;

                    // With any other filter nothing is written and nomFichier stays empty, so
                    // null is returned.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "PDFSharpOutil.ExporterImage(pPdfOrigine, image, count, {1})", pRepertoireDestination);
            }
            if (String.IsNullOrEmpty(nomFichier))
            {
                return null;
            }
            return Path.Combine(pRepertoireDestination, nomFichier);
        }

        private static void ExporterImage(PdfSharp.Pdf.PdfDictionary pImage, string pNomFichier)
        {
            // Writes the stream bytes, still encoded, to pNomFichier, replacing any existing file;
            // errors are only logged.
            try
            {
                using (FileStream stream = new FileStream(pNomFichier, FileMode.Create, FileAccess.Write))
                {
                    using (BinaryWriter writer = new BinaryWriter(stream))
                    {
                        writer.Write(pImage.Stream.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "PDFSharpOutil.ExporterImage(pImage, {0})", pNomFichier);
            }
        }

        private static void Exporter_ImageCITT(PdfSharp.Pdf.PdfDocument pPdfOrigine, PdfSharp.Pdf.PdfDictionary pImage, string pNomFichier, string pRepertoireDestination)
        {
            try
            {
                // The stream stays encoded, since Ecrire_TIFF_CCITTFAX4 stores it unchanged as a
                // Group 4 strip; the sizes come from the dictionary as text and are parsed.
                byte[] flux = pImage.Stream.Value;
                string filtre = pImage.Elements["/Filter"].ToString();
                int height = int.Parse(pImage.Elements["/Height"].ToString());
                int width = int.Parse(pImage.Elements["/Width"].ToString());
                int numBitsPerComponent = int.Parse(pImage.Elements["/BitsPerComponent"].ToString());
                // Ecrire_TIFF_CCITTFAX4 rethrows its failures wrapped; the catch below logs them
                // and does not pass them on.
                VALVIDEX.Framework.Images.LibTiff.LibTiffOutil.Ecrire_TIFF_CCITTFAX4(flux, pNomFichier, pRepertoireDestination, width, height, numBitsPerComponent);
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "PDFSharpOutil.ExporterImage(pImage, {0}, {1})", pNomFichier, pRepertoireDestination);
            }
        }

        /// <summary>
        /// Writes the unpacked pixel rows of a Flate image as a TIFF. The number of samples per
        /// pixel follows from the row length: 3 for RGB, 1 for gray or black and white.
        /// </summary>
        private static void Exporter_ImageFlate(PdfSharp.Pdf.PdfDictionary pImage, string pNomFichier)
        {
            try
            {
                // UnfilteredValue is the stream after Flate decoding, that is, the pixel rows
                // themselves.
                byte[] pixels = pImage.Stream.UnfilteredValue;
                int height = pImage.Elements.GetInteger("/Height");
                int width = pImage.Elements.GetInteger("/Width");
                int numBitsPerComponent = pImage.Elements.GetInteger("/BitsPerComponent");
                // Divides bytes per row by the bytes one sample needs per row. For width 100,
                // height 50, 8 bits and 15000 bytes, one sample takes (100 * 8 + 7) / 8 = 100
                // bytes, so 15000 / 50 / 100 = 3. A height of 0 throws here and is logged.
                int echantillons = pixels.Length / height / ((width * numBitsPerComponent + 7) / 8);
                // No COMPRESSION tag is set, so the rows are stored uncompressed in a single strip
                // covering the full height.
                using (Tiff tiff = Tiff.Open(pNomFichier, "w"))
                {
                    tiff.SetField(TiffTag.IMAGEWIDTH, width);
                    tiff.SetField(TiffTag.IMAGELENGTH, height);
                    tiff.SetField(TiffTag.BITSPERSAMPLE, numBitsPerComponent);
                    tiff.SetField(TiffTag.SAMPLESPERPIXEL, echantillons);
                    tiff.SetField(TiffTag.PHOTOMETRIC, echantillons == 3 ? Photometric.RGB : Photometric.MINISBLACK);
                    tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
                    tiff.SetField(TiffTag.ROWSPERSTRIP, height);
                    tiff.WriteEncodedStrip(0, pixels, pixels.Length);
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "PDFSharpOutil.Exporter_ImageFlate(pImage, {0})", pNomFichier);
            }
        }

        #endregion
    }
}
