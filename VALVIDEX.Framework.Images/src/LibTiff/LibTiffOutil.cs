/*
 * Converts images to black-and-white TIFF files compressed with CCITT Group 4, and wraps Group 4
 * data that is already encoded in a TIFF. A GDI+ bitmap passes through ExtraireImageData (32-bit
 * ARGB bytes) and convertToBitonal (1 bit per pixel) inside RecupererFrameData.
 * RecupererTiffImageData then encodes those rows into an in-memory TIFF. The multipage path reads
 * each page of a source TIFF back into a Bitmap with GetBitmapFormTiff and writes one Group 4 file
 * per page in a temporary folder. FusionnerTIFF joins those files, and the result replaces the
 * source. Public writers log a failure and rethrow it wrapped in VALVIDEXFrameworkException, while
 * several byte helpers return null instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using BitMiracle.LibTiff.Classic;
using BitMiracle.TiffCP;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Supervision.Exceptions;


namespace VALVIDEX.Framework.Images.LibTiff
{
    public static class LibTiffOutil
    {
        /// <summary>
        /// Name of the subfolder of the user's temp directory where the multipage conversion keeps
        /// one working folder per source file name.
        /// </summary>
        const string tempLibTiff = "VALVIDEX.LibTiff";

        #region Méthode Publique

        /// <summary>
        /// Ecrire TIFF_CCITTFAX4.
        /// </summary>
        /// <param name="pFlux"></param>
        /// <param name="pPath"></param>
        /// <param name="pWidth"></param>
        /// <param name="pHeight"></param>
        /// <param name="pBitsPerComponent"></param>
        /// <returns></returns>
        public static bool Ecrire_TIFF_CCITTFAX4(byte[] pFlux, string pPath, int pWidth, int pHeight, int pBitsPerComponent)
        {
            // pFlux must already be Group 4 encoded: it is written unchanged as strip 0, and the
            // tags only describe it. On success the method returns true; any failure is logged and
            // rethrown, so false is never returned.
            bool bRet = false;

            try
            {
                // Mode "w" creates or overwrites the file at pPath; disposing the Tiff at the end
                // of the using block closes the file.
                using (BitMiracle.LibTiff.Classic.Tiff tiff = BitMiracle.LibTiff.Classic.Tiff.Open(pPath, "w"))
                {
                    tiff.SetField(TiffTag.IMAGEWIDTH, pWidth);
                    tiff.SetField(TiffTag.IMAGELENGTH, pHeight);
                    // 300 dpi in x and y.
                    tiff.SetField(TiffTag.XRESOLUTION, 300);
                    tiff.SetField(TiffTag.YRESOLUTION, 300);
                    
                    tiff.SetField(TiffTag.COMPRESSION, Compression.CCITTFAX4);
                    tiff.SetField(TiffTag.BITSPERSAMPLE, pBitsPerComponent);
                    tiff.SetField(TiffTag.SAMPLESPERPIXEL, 1);

                    tiff.WriteRawStrip(0, pFlux, pFlux.Length);
                }
                bRet = true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(@"LibTiffOutil.Ecrire_TIFF_CCITTFAX4(byte[] pFlux, string pPath, int pWidth, int pHeight, int pBitsPerComponent)", ex);
                throw new VALVIDEXFrameworkException(@"LibTiffOutil.Ecrire_TIFF_CCITTFAX4(byte[] pFlux, string pPath, int pWidth, int pHeight, int pBitsPerComponent)", ex);
            }
            return bRet;
        }

        /// <summary>
        /// Ecrire TIFF_CCITTFAX4.
        /// </summary>
        /// <param name="pFlux"></param>
        /// <param name="pPath"></param>
        /// <param name="pDestination"></param>
        /// <param name="pWidth"></param>
        /// <param name="pHeight"></param>
        /// <param name="pBitsPerComponent"></param>
        /// <returns></returns>
        public static bool Ecrire_TIFF_CCITTFAX4(byte[] pFlux, string pPath, string pDestination, int pWidth, int pHeight, int pBitsPerComponent)
        {
            // A null or empty path is rejected before any folder is created.
            if (string.IsNullOrEmpty(pPath))
            {
                throw new ArgumentNullException("Le nom de fichier ne peut pas être vide.");
            }
            // When pDestination is given, only the file name of pPath is kept and placed in that
            // folder, which is created if needed; for example, pPath "scan\page-001.tif" with
            // pDestination "out" gives "out\page-001.tif". A null pDestination leaves pPath as it
            // is.
            if (pDestination != null)
            {
                if (!Directory.Exists(pDestination))
                {
                    Directory.CreateDirectory(pDestination);
                }
                pPath = Path.Combine(pDestination, Path.GetFileName(pPath));
            }
            return Ecrire_TIFF_CCITTFAX4(pFlux, pPath, pWidth, pHeight, pBitsPerComponent);
        }

        /// <summary>
        /// Ecrire TIFF_BLACK_WHITE.
        /// </summary>
        /// <param name="pImageSource"></param>
        /// <param name="pDestination"></param>
        /// <returns></returns>
        public static bool Ecrire_TIFF_BLACK_WHITE(string pImageSource, string pDestination)
        {
            // Writes two files from the same image into pDestination: <name>.01.tiff encoded as
            // one strip and <name>.02.tiff written scanline by scanline.
            bool bRet = false;
            byte[] fluxImage;

            try
            {
                VALVIDEXFileException.GererVALVIDEXFileException(pImageSource);


                string fileName = Path.GetFileNameWithoutExtension(pImageSource);

                using (Bitmap image = new Bitmap(pImageSource))
                {
                    fluxImage = RecupererTiffImageData(image, false);
                    // The path is joined with a literal backslash; a null result from
                    // RecupererTiffImageData makes WriteAllBytes throw, which ends in the catch
                    // below.
                    File.WriteAllBytes(string.Format("{0}\\{1}.01.tiff", pDestination, fileName), fluxImage);

                    fluxImage = RecupererTiffImageData(image, true);
                    File.WriteAllBytes(string.Format("{0}\\{1}.02.tiff", pDestination, fileName), fluxImage);
                }
                bRet = true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "LibTiffOutil.Ecrire_TIFF_BLACK_WHITE({0})", pImageSource);
                throw new VALVIDEXFrameworkException(@"LibTiffOutil.Ecrire_TIFF_BLACK_WHITE(pImageSource)", ex);
            }
            return bRet;
        }
        /// <summary>
        /// Ecrire TIFF_BLACK_WHITE.
        /// </summary>
        /// <param name="pImageSource"></param>
        /// <param name="pDestination"></param>
        /// <returns></returns>
        public static bool Ecrire_TIFF_BLACK_WHITE_MULTIPAGE(string pImageSource, string pDestination)
        {
            // Re-encodes every page of a TIFF as black-and-white Group 4 and replaces the source
            // file with the merged result. Returns true only when at least one page was written
            // and the merge reported success; failures are logged and rethrown.
            bool bRet = false;
            byte[] fluxImage;
            string nomDeBase = null;

            string listNomFichier = null;
            string tempPath;
            string nomFichierImage;
            List<string> repTemp;
            try
            {
                VALVIDEXFileException.GererVALVIDEXFileException(pImageSource);


                nomDeBase = Path.GetFileNameWithoutExtension(pImageSource);
                if(pDestination == null)
                {
                    pDestination = Path.GetDirectoryName(pImageSource);
                }

                // Pages go to %TEMP%\VALVIDEX.LibTiff\<base name>\, and the merged result is <base
                // name>.tif in that same folder.
                tempPath = Path.Combine(Path.GetTempPath(), tempLibTiff);
                tempPath = Path.Combine(tempPath, nomDeBase);
                listNomFichier = Path.Combine(tempPath, string.Format("{0}.tif", nomDeBase));

                if(!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }
                // A merged file left in the working folder is deleted so that the merge writes a
                // new one.
                if(File.Exists(listNomFichier))
                {
                    File.Delete(listNomFichier);
                }
                repTemp = new List<string>();



                using (Tiff input = Tiff.Open(pImageSource, "r"))
                {
                    // CompterPages moves the reader through every directory, which is why each
                    // page is selected again with SetDirectory before it is read.
                    int pageCount = CompterPages(input);

                    Console.WriteLine(pageCount > 0 ? @"{0} - {1} pages" : @"{0} - {1} page", pImageSource, pageCount);
                    Console.WriteLine(@"{0} Directories = {1}", pImageSource, input.NumberOfDirectories());
                    nomFichierImage = null;
                    for (int i = 0; i < pageCount; i++)
                    {
                        input.SetDirectory((short)i);
                        using (Bitmap image = GetBitmapFormTiff(input))
                        {
                            fluxImage = RecupererTiffImageData(image, false);
                            // Page files are numbered with three digits inside tempPath, e.g. page
                            // 0 of "scan" becomes "scan.000.tiff", so they sort in page order.
                            nomFichierImage = string.Format("{0}\\{1}.{2:000}.tiff", tempPath, nomDeBase, i);
                            File.WriteAllBytes(nomFichierImage, fluxImage);
                            repTemp.Add(nomFichierImage);
                        }
                    }
                }

                if(repTemp.Count > 0)
                {
                    // The merged file's path goes last, because the TiffCP command line treats
                    // every argument before the last as an input and the last one as the output.
                    repTemp.Add(listNomFichier);
                    if(FusionnerTIFF(repTemp))
                    {
                        // The source is deleted before the move because File.Move fails when the
                        // target exists. The folder is emptied first because Directory.Delete
                        // without recursion removes only an empty folder.
                        File.Delete(pImageSource);
                        File.Move(listNomFichier, pImageSource);
                        Array.ForEach(Directory.GetFiles(tempPath), File.Delete);
                        Directory.Delete(tempPath);
                        bRet = true;
                    }
                }

            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "LibTiffOutil.Ecrire_TIFF_BLACK_WHITE({0})", pImageSource);
                throw new VALVIDEXFrameworkException(@"LibTiffOutil.Ecrire_TIFF_BLACK_WHITE(pImageSource)", ex);
            }
            return bRet;
        }

        /// <summary>
        /// Runs the TiffCP command-line entry point with pArgs as its arguments, so pArgs must list
        /// the input files followed by the output file. Returns true when Main finishes without
        /// throwing; any exception is logged and rethrown wrapped.
        /// </summary>
        public static bool FusionnerTIFF(List<string> pArgs)
        {
            bool Ret = false;
            try
            {
                Program.Main(pArgs.ToArray());
                Ret = true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "LibTiffOutil.MergeTIFF(pArgs)", pArgs);
                throw new VALVIDEXFrameworkException(@"LibTiffOutil.MergeTIFF(pArgs)", ex);
            }
            return Ret;
        }
        #endregion

        #region Méthode Privé

        private static byte[] getImageRasterBytes(Bitmap bmp, PixelFormat format)
        {
            // Copies the pixel memory of bmp, locked in the requested format, into a new array
            // that includes each row's padding (Stride bytes per row). Any failure returns null.
            Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
            byte[] bits = null;
            try
            {
                // Lock the managed memory
                BitmapData bmpdata = bmp.LockBits(rect, ImageLockMode.ReadWrite, format);

                // Declare an array to hold the bytes of the bitmap.
                bits = new byte[bmpdata.Stride * bmpdata.Height];
                // Copy the RGB values into the array.
                System.Runtime.InteropServices.Marshal.Copy(bmpdata.Scan0, bits, 0, bits.Length);
                bmp.UnlockBits(bmpdata);
            }
            catch
            {
                return null;
            }
            return bits;
        }

        private static void convertRGBSamples(Byte[] data, int width, int height)
        {
            // The stride is derived from the buffer length, so data must hold exactly height rows
            // of equal length. For 3-byte pixels, only the first width * 3 bytes of each row are
            // touched and the padding is left alone.
            int stride = data.Length / height;

            // Scan all the lines
            for (int line = 0; line < height; line++) 
            {
                int l = stride*line;

                // For each pixel, swap the first and third samples
                for (int p = l + width * 3, pix = l; pix < p; pix += 3)
                {
                    // Swapping bytes 0 and 2 turns blue-green-red into red-green-blue and back
                    // again; for example, 10, 20, 30 becomes 30, 20, 10.
                    byte c = data[pix + 2];
                    data[pix + 2] = data[pix + 0];
                    data[pix + 0] = c;
                }
            }
        }

        public static byte[] RecupererTiffImageData(Bitmap pImage, bool pByScanlines)
        {
            // Encodes pImage as a one-strip, 1-bit Group 4 TIFF in memory and returns its bytes,
            // or null on any failure, including an exception. pByScanlines chooses between writing
            // row by row with WriteScanline and encoding the whole buffer at once with
            // WriteEncodedStrip.
            try
            {
                // buffer holds 1-bit rows padded to the GDI+ stride, which is a multiple of four
                // bytes.
                byte[] buffer = RecupererFrameData(pImage);

                using (MemoryStream outStream = new MemoryStream())
                {
                    using (Tiff tif = Tiff.ClientOpen("InMemory", "w", outStream, new TiffStream()))
                    {
                        if (tif == null)
                            return null;

                        tif.SetField(TiffTag.IMAGEWIDTH, pImage.Width);
                        tif.SetField(TiffTag.IMAGELENGTH, pImage.Height);
                        tif.SetField(TiffTag.COMPRESSION, Compression.CCITTFAX4);
                        tif.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISBLACK);
                        tif.SetField(TiffTag.ROWSPERSTRIP, pImage.Height);
                        tif.SetField(TiffTag.XRESOLUTION, 300);
                        tif.SetField(TiffTag.YRESOLUTION, 300);
                        tif.SetField(TiffTag.SUBFILETYPE, 0);
                        tif.SetField(TiffTag.BITSPERSAMPLE, 1);
                        tif.SetField(TiffTag.FILLORDER, FillOrder.MSB2LSB);
                        tif.SetField(TiffTag.ORIENTATION, Orientation.TOPLEFT);
                        tif.SetField(TiffTag.SAMPLESPERPIXEL, 1);
                        tif.SetField(TiffTag.GROUP4OPTIONS, 0);
                        tif.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
                        tif.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);

                        // ScanlineSize is the packed TIFF row length and linePad the GDI+ row
                        // length; for a width of 1700, ScanlineSize is 213 bytes and linePad is
                        // 216.
                        int stride = tif.ScanlineSize();
                        int linePad = (int)buffer.Length / pImage.Height;

                        if (pByScanlines)
                        {
                            int offset = 0;
                            for (int i = 0; i < pImage.Height; i++)
                            {
                                // Each row is read from its own offset in buffer, so the GDI+
                                // padding is skipped without copying.
                                if (!tif.WriteScanline(buffer, offset, i, 0))
                                    return null;
                                offset += linePad;
                            }
                        }
                        else
                        {
                            // WriteEncodedStrip reads the buffer as back-to-back TIFF rows, so the
                            // padding is removed by copying the first stride bytes of each row
                            // into newBuffer. When the two lengths match, the buffer is already
                            // packed and is passed as it is.
                            if (stride < linePad)
                            {
                                byte[] newBuffer = new byte[stride * pImage.Height];
                                int src = 0;
                                int dest = 0;
                                for (int i = 0; i < pImage.Height; i++)
                                {
                                    System.Buffer.BlockCopy(buffer, src, newBuffer, dest, stride);
                                    src += linePad;
                                    dest += stride;
                                }

                                if (tif.WriteEncodedStrip(0, newBuffer, newBuffer.Length) <= 0)
                                    return null;
                            }
                            else
                            {
                                if (tif.WriteEncodedStrip(0, buffer, buffer.Length) <= 0)
                                    return null;
                            }
                        }
                    }
                    // The bytes are read only after the Tiff has been disposed, once it has
                    // finished writing to the stream.
                    return outStream.GetBuffer();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static byte[] RecupererFrameData(Bitmap img)
        {
            // Returns the image as 1-bit rows padded to the GDI+ stride, converting through
            // convertToBitonal unless it is already 1bppIndexed. Only the converted copy is
            // disposed, so the caller keeps ownership of img; exceptions reach the caller.
            Rectangle rect = new Rectangle(0, 0, img.Width, img.Height);

            Bitmap bitmap = img;

            byte[] data = null;

            try
            {

                if (img.PixelFormat != PixelFormat.Format1bppIndexed)
                    bitmap = convertToBitonal(img);

                BitmapData bits = bitmap.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format1bppIndexed);

                data = new byte[bits.Stride * bits.Height];
                System.Runtime.InteropServices.Marshal.Copy(bits.Scan0, data, 0, data.Length);

                bitmap.UnlockBits(bits);
            }
            finally
            {
                if (bitmap != img)
                    bitmap.Dispose();
            }

            return data;
        }

        private static Bitmap convertToBitonal(Bitmap original)
        {
            // Builds a new 1bppIndexed bitmap of the same size and resolution by thresholding each
            // pixel: the bit is set when blue, green and red add up to more than 500. For example,
            // (200, 200, 200) sums to 600 and sets the bit, while (160, 170, 160) sums to 490 and
            // leaves it clear. The caller owns and must dispose the returned bitmap.
            int srcStride;
            Byte[] Pixels = ExtraireImageData(original, out srcStride);
            Bitmap source = new Bitmap(original.Width, original.Height, PixelFormat.Format1bppIndexed);
            source.SetResolution(original.HorizontalResolution, original.VerticalResolution);

            BitmapData bits = source.LockBits(new Rectangle(0, 0, source.Width, source.Height), ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);

            int Length = bits.Stride * bits.Height;
            Byte[] Result = new Byte[Length];

            int rowSrc = 0;
            int rowDst = 0;
            Byte pixel = 0;
            // threshold is the mask of the current bit: it starts at 128 for the leftmost pixel
            // and halves with each pixel, so eight pixels fill one byte from the most significant
            // bit down.
            int threshold = 128;
            int height = source.Height;
            int width = source.Width;
            int maxLuminance = 500;
            for (int y = 0; y < height; y++)
            {
                rowSrc = y * srcStride;
                rowDst = y * bits.Stride;
                pixel = 0;
                threshold = 128;
                for (int x = 0; x < width; x++)
                {
                    // Offsets +0..+2 read blue, green and red in a BGRA layout; alpha is not
                    // counted.
                    if ((Pixels[rowSrc + 0] + Pixels[rowSrc + 1] + Pixels[rowSrc + 2]) > maxLuminance)
                    {
                        pixel += (byte)threshold;
                    }

                    // When the mask reaches 1, the byte is full: it is stored and the next byte
                    // starts at mask 128.
                    if (threshold == 1)
                    {
                        Result[rowDst] = pixel;
                        rowDst++;
                        pixel = 0;
                        threshold = 128;
                    }
                    else
                    {
                        threshold = threshold >> 1;
                    }

                    // Source pixels are four bytes each, and every row starts again at y *
                    // srcStride, so the source padding is skipped.
                    rowSrc += 4;
                }

                // A width that is not a multiple of 8 leaves a partly filled byte; with a width of
                // 10, the last two pixels sit in the top two bits of the second byte, which is
                // stored here.
                if (threshold != 128)
                    Result[rowDst] = pixel;
            }

            System.Runtime.InteropServices.Marshal.Copy(Result, 0, bits.Scan0, Length);
            source.UnlockBits(bits);
            return source;
        }
        /// <summary>
        /// Overload for callers that do not need the stride.
        /// </summary>
        private static Byte[] ExtraireImageData(Bitmap pImageOriginal)
        {
            int stride;
            return ExtraireImageData(pImageOriginal, out stride);
        }

        private static Byte[] ExtraireImageData(Bitmap pImageOriginal, out int pStrideImage)
        {
            // Returns the image as 32-bit ARGB bytes, four per pixel, with each row padded to
            // pStrideImage. A bitmap in another format is drawn onto a temporary ARGB copy set to
            // the same resolution, so DrawImageUnscaled maps pixel to pixel; only that copy is
            // disposed. On failure the error is logged, null is returned and pStrideImage stays
            // -1.
            Bitmap sourceClone = null;
            Byte[] Pixels = null;

            pStrideImage = -1;
            try
            {
                if (pImageOriginal.PixelFormat != PixelFormat.Format32bppArgb)
                {
                    sourceClone = new Bitmap(pImageOriginal.Width, pImageOriginal.Height, PixelFormat.Format32bppArgb);
                    sourceClone.SetResolution(pImageOriginal.HorizontalResolution, pImageOriginal.VerticalResolution);
                    using (Graphics gr = Graphics.FromImage(sourceClone))
                    {
                        gr.DrawImageUnscaled(pImageOriginal, 0, 0);
                    }
                }
                else
                {
                    sourceClone = pImageOriginal;
                }

                BitmapData sourceData = sourceClone.LockBits(new Rectangle(0, 0, sourceClone.Width, sourceClone.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);

                int Length = sourceData.Stride * sourceData.Height;
                Pixels = new Byte[Length];
                System.Runtime.InteropServices.Marshal.Copy(sourceData.Scan0, Pixels, 0, Length);

                sourceClone.UnlockBits(sourceData);
                pStrideImage = sourceData.Stride;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, @"ExtraireTableauByte(Bitmap pImageOriginal, out int stride");
            }
            finally
            {
                if (sourceClone != pImageOriginal)
                    sourceClone.Dispose();
            }
            return Pixels;
        }

        private static int CompterPages(string pImage)
        {
            // Opens the file only to count its pages and closes it again.
            int pageCount = 0;
            using (Tiff input = Tiff.Open(pImage, "r"))
            {
                pageCount = CompterPages(input);
            }
            return pageCount;
        }

        private static int CompterPages(Tiff pImage)
        {
            // Counts the current directory plus each one ReadDirectory moves to: a three-page file
            // opened at its first page gives 1, then 2 and 3 after two successful reads, and stops
            // when the third read fails. The reader is left on the last directory.
            int pageCount = 0;
            do
            {
                pageCount += 1;
            } while (pImage.ReadDirectory());
            return pageCount;
        }

        private static Bitmap GetBitmapFormTiff(Tiff tif)
        {
            // Reads the current directory of tif as RGBA into a new 32bppRgb bitmap, or returns
            // null when ReadRGBAImage fails; the caller must dispose the bitmap.
            int width = tif.GetField(TiffTag.IMAGEWIDTH)[0].ToInt();
            int height = tif.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
            // The raster holds one packed int per pixel, width * height of them.
            int[] raster = new int[height * width];

            if (!tif.ReadRGBAImage(width, height, raster))
                return null;
            Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppRgb);
            Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
            BitmapData bmpdata = bmp.LockBits(rect,
                    ImageLockMode.ReadWrite, PixelFormat.Format32bppRgb);
            byte[] bits = new byte[bmpdata.Stride * bmpdata.Height];

            for (int y = 0; y < bmp.Height; y++)
            {
                int rasterOffset = y * bmp.Width;
                // ReadRGBAImage fills the raster from the bottom row upward, so raster row y goes
                // to bitmap row height - y - 1; in a 100-row image, row 0 lands in row 99.
                int bitsOffset = (bmp.Height - y - 1) * bmpdata.Stride;

                for (int x = 0; x < bmp.Width; x++)
                {
                    int rgba = raster[rasterOffset++];
                    // LibTiff packs red in the low byte and blue in bits 16 to 23, so this order
                    // stores blue, green, red and alpha, the byte order of GDI+ 32-bit pixels.
                    bits[bitsOffset++] = (byte)((rgba >> 16) & 0xff);
                    bits[bitsOffset++] = (byte)((rgba >> 8) & 0xff);
                    bits[bitsOffset++] = (byte)((rgba) & 0xff);
                    bits[bitsOffset++] = (byte)((rgba >> 24) & 0xff);
                }
            }

            System.Runtime.InteropServices.Marshal.Copy(bits, 0, bmpdata.Scan0, bits.Length);
            bmp.UnlockBits(bmpdata);

            return bmp;
        }
        #endregion
    }
}
