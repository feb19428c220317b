/*
 * Reads a source folder and a zip path from the command line, then compresses the folder with
 * CompressionOutil.CompresserRepertoire. If compression throws, it prints both paths in red, shows
 * the exception and waits for Enter.
 */
using System;
using System.Collections.Generic;
using VALVIDEX.Framework.Commun.Outils;
using System.IO;
using VALVIDEX.Framework.Win.Outils;
using System.Globalization;

namespace VALVIDEX.Global.Zip
{
    class Program
    {
        private const string paramSource = "SOURCE:";
        private const string paramZIP = "ZIP:";

        /// <summary>
        /// 2 Params : SOURCE: Reporte source a compressé ; ZIP le nom du fichier .zip qui va être créé
        /// </summary>
        /// <param name="args"></param>
        static void Main(string[] args)
        {
            string source = null;
            string destination = null;

            // Any argument count other than two makes the program exit silently.
            if (args != null && args.Length == 2) {
                foreach (string s in args) {
                    // The prefix match ignores case, so "source:C:\data" yields "C:\data". If the
                    // same prefix appears twice, the second value wins.
                    if (s.StartsWith(paramSource, true, CultureInfo.InvariantCulture)) {
                        source = s.Remove(0, paramSource.Length);
                    } else if (s.StartsWith(paramZIP, true, CultureInfo.InvariantCulture)) {
                        destination = s.Remove(0, paramZIP.Length);
                    }
                }

                // A missing folder or an empty value skips compression without any message.
                if (!string.IsNullOrEmpty(source) && Directory.Exists(source) && !string.IsNullOrEmpty(destination)) {
                    try {
                        CompressionOutil.CompresserRepertoire(source, destination);
                    } catch (Exception ex) {
                        Console.ForegroundColor = ConsoleColor.Red;
                        Console.WriteLine(string.Format("Source     : {0}", source));
                        Console.WriteLine(string.Format("Destination: {0}", destination));
                        Console.ResetColor();

                        AfficheException.Afficher(ex);
                        // Keeps the console open so the error stays readable.
                        Console.ReadLine();
                    }
                }
            }
        }
    }
}
