/*
 * Counts, splits and merges multi-page TIFF files through WPF's TiffBitmapDecoder and
 * TiffBitmapEncoder. To split, each frame is written as its own LZW-compressed TIFF, named from a
 * random prefix that GetTempFileName picks, and each path goes on its own line of a list file. To
 * merge, such a list is read back in order and all the files go into one encoder, so a split's
 * list can feed a later merge. Counting and splitting read the whole source into a MemoryStream
 * first, so the file itself is closed before decoding.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Media.Imaging;

namespace VALVIDEX.Utilitaire.GestionTIFF
{
    /// <summary>
    /// Static helpers behind the three command modes; the page count swallows its own
    /// exceptions, while a failed split or merge ends the process with exit code 1.
    /// </summary>
    class GestionTIFF
    {

        private static object _syncRoot = new object();
        private static Random _rand = new Random();

        /// <summary>
        /// Writes the frame count as a single line to pNomFichierSortie. If that name is null or
        /// empty, the count is computed but not written. Any exception, such as a missing or
        /// non-TIFF input, is caught, so nothing is written and the exit code stays unchanged.
        /// </summary>
        public static void RecupererNombrePage(string pNomFichier, string pNomFichierSortie)
        {

            int _nbPage = 0;

            StreamWriter sw = null;

            try
            {

                using(MemoryStream imgstr = new MemoryStream(File.ReadAllBytes(pNomFichier)))
                {
                    TiffBitmapDecoder tiffDecoder = new TiffBitmapDecoder(imgstr, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default);
                    // Each frame of a TIFF is one page, so a three-page scan gives 3.
                    _nbPage = tiffDecoder.Frames.Count;
                }
                    

                if(!string.IsNullOrEmpty(pNomFichierSortie))
                {
                    sw = new StreamWriter(pNomFichierSortie);
                    sw.WriteLine(_nbPage.ToString());
                    
                    sw.Close();
                    sw.Dispose();
                }

                


            }
            catch (Exception)
            {
                if (sw != null)
                {
                    sw.Close();
                    sw.Dispose();
                }
            }

            
        }

        public static void DecouperTiff(string pNomFichier, string pNomFichierSortie, string pOutPutDirectory)
        {

            string wPrefixe;
            int wNumeroPage = 0;
            List<BitmapSource> lstImage;
            string wNomImage; 
            StreamWriter swFichierSortie = null;


            try
            {

                // The prefix is a full path made of pOutPutDirectory, "eictmp", five hex digits
                // and ".tif". Page names are appended to it, so prefix "dir\eictmpA3F01.tif" plus
                // page 0 gives "dir\eictmpA3F01.tif000.TIF".
                wPrefixe = GetTempFileName(pOutPutDirectory, "eictmp", "tif", false);

                lstImage = new List<BitmapSource>();


                using (MemoryStream imgstr = new MemoryStream(File.ReadAllBytes(pNomFichier)))
                {
                    TiffBitmapDecoder tiffDecoder = new TiffBitmapDecoder(imgstr, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default);


                    wNumeroPage = tiffDecoder.Frames.Count;

                    // All frames are collected before anything is written, so a decoding failure
                    // leaves no page files and no list file.
                    for (int i = 0; i < wNumeroPage; i++)
                    {
                        lstImage.Add(tiffDecoder.Frames[i]);
                        BitmapFromSource(tiffDecoder.Frames[i]);
                    }

                    // The count is reused as the page counter, starting again at 0. The {1:000}
                    // format pads to three digits (7 gives "007"), and at page 1000 the name grows
                    // to four digits.
                    wNumeroPage = 0;

                    swFichierSortie = new StreamWriter(pNomFichierSortie);

                    foreach (BitmapSource wImage in lstImage)
                    {
                        wNomImage = string.Format("{0}{1:000}.TIF", wPrefixe, wNumeroPage);
                        SauvegarderImage(wImage, wNomImage);
                        wNumeroPage++;
                        // A path is listed only after its page has been saved, so every listed
                        // name refers to a file already written.
                        swFichierSortie.WriteLine(wNomImage);
                    }

                    swFichierSortie.Close();
                    swFichierSortie.Dispose();
                }
            }
            catch (Exception)
            {
                if (swFichierSortie != null)
                {
                    swFichierSortie.Close();
                    swFichierSortie.Dispose();
                }
                Environment.ExitCode = 1;
            }            
        }

        /// <summary>
        /// The list file is deleted once read, so a second run with the same list finds nothing and
        /// the process exits with code 1.
        /// </summary>
        public static void FusionnerTiff(string pNomFichierFinal, string pNomFichierSource)
        {

            string _imageTemp = null;
            List<string> lstImage;
            Stream _imageStreamSource = Stream.Null;
            BitmapFrame _imageFrame;
            FileStream _imageStreamDestinationTemp;
            TiffBitmapEncoder _imageEncoder = new TiffBitmapEncoder();

            try
            {

                lstImage = new List<string>();

                using (StreamReader sr = new StreamReader(pNomFichierSource))
                {


                    // Every line, including an empty one, is taken as a path, and the line order
                    // becomes the page order of the merged file.
                    while ((_imageTemp = sr.ReadLine()) != null)
                    {
                        lstImage.Add(_imageTemp);
                    }
                }

                File.Delete(pNomFichierSource);

                _imageStreamDestinationTemp = new FileStream(pNomFichierFinal, FileMode.OpenOrCreate);

                foreach (string wImageCourante in lstImage)
                {
                    _imageStreamSource = new FileStream(wImageCourante, FileMode.Open);
                    _imageFrame = BitmapFrame.Create(_imageStreamSource);
                    // Frames are added in list order, so page n of the result is the nth listed
                    // file. The encoder writes them only at the Save call below.
                    _imageEncoder.Frames.Add(_imageFrame);
                }

                _imageEncoder.Save(_imageStreamDestinationTemp);

                _imageStreamSource.Dispose();
                _imageStreamDestinationTemp.Dispose();
            }
            catch (Exception)
            {
                Environment.ExitCode = 1;
            }
        }

        /// <summary>
        /// Re-encodes a WPF BitmapSource as a BMP in memory and loads that BMP as a
        /// System.Drawing.Bitmap.
        /// </summary>
        static System.Drawing.Bitmap BitmapFromSource(BitmapSource bitmapsource)
        {
            System.Drawing.Bitmap bitmap;
            using (var outStream = new MemoryStream())
            {
                BitmapEncoder enc = new BmpBitmapEncoder();
                enc.Frames.Add(BitmapFrame.Create(bitmapsource));
                enc.Save(outStream);
                bitmap = new System.Drawing.Bitmap(outStream);
            }

            return bitmap;
        }

        /// <summary>
        /// Writes one image as a single-frame, LZW-compressed TIFF. FileMode.Create replaces any
        /// existing file of that name.
        /// </summary>
        private static void SauvegarderImage(BitmapSource pImage, string pNomFichier)
        {
            TiffBitmapEncoder encoder = new TiffBitmapEncoder();
            encoder.Compression = TiffCompressOption.Lzw;
            BitmapFrame frame = BitmapFrame.Create(pImage);
            encoder.Frames.Add(frame);
            using (FileStream outStream = new FileStream(pNomFichier, FileMode.Create))
            {
                encoder.Save(outStream);
                outStream.Close();
                outStream.Dispose();
            }
        }

        /// <summary>
        /// Builds pPathName\pPrefixString plus five uppercase hex digits plus the extension,
        /// drawing again until no file of that name exists. When pCreerFichier is true, an empty
        /// file is created to hold the name. Any failure is rethrown wrapped in an
        /// ApplicationException.
        /// </summary>
        private static string GetTempFileName(string pPathName, string pPrefixString, string pExtension, bool pCreerFichier)
        {
            
            StringBuilder retval = null;

            try
            {


                // An extension without a dot gets one ("tif" becomes ".tif"); one with a dot
                // anywhere is kept as it is.
                if (pExtension.IndexOf('.') == -1)
                {
                    pExtension = '.' + pExtension;
                }


                // The lock serialises use of the shared Random and keeps the existence check and
                // the optional creation together for threads in this process.
                lock (_syncRoot)
                {
                    do
                    {

                        retval = new StringBuilder();
                        retval.Append(System.IO.Path.Combine(pPathName, pPrefixString));

                        // 1048576 is 0x100000, so values run from 0 to 0xFFFFF and X05 always
                        // gives exactly five digits; 4095 becomes "00FFF".
                        int rndNb = _rand.Next(1048576);

                        retval.Append(String.Format("{0:X05}", rndNb));
                        retval.Append(pExtension);

                    }
                    while (System.IO.File.Exists(retval.ToString()));


                    if (pCreerFichier == true)
                    {

                        using (File.Create(retval.ToString()))
                        {
                        }


                    }
                }



            }
            catch (Exception ex)
            {
                // The inner exception is kept, so the original cause stays available to the
                // caller.
                throw new ApplicationException("FichiersOutils.GetTempFileName", ex);

            }

            return retval.ToString();
        }

    }
}
