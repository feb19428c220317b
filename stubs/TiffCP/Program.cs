// Stand-in for BitMiracle.TiffCP (the tiffcp utility of the LibTiff.Net samples), which no NuGet
// package ships. Like "tiffcp in1.tif in2.tif ... out.tif" it writes every page of the input files,
// in order, into the last file; the pages are written by VALVIDEX's TiffManager with LZW compression.
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using VALVIDEX.Framework.Images;

namespace BitMiracle.TiffCP
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            List<string> entrees = new List<string>(args);
            string sortie = entrees[entrees.Count - 1];
            entrees.RemoveAt(entrees.Count - 1);
            if (new TiffManager().JoinTiffImages(entrees, sortie, EncoderValue.CompressionLZW) == string.Empty)
                throw new ApplicationException("tiffcp : échec de l'écriture de " + sortie);
        }
    }
}
