using System;
using System.Collections.Generic;
using System.IO;

using VALVIDEX.Framework.Supervision.Diagnostics;

using ICSharpCode.SharpZipLib.Zip;

namespace VALVIDEX.Framework.Commun.Outils
{
    /// <summary>
    /// Zip helpers built on SharpZipLib streams, always at level 9. Overloads without a password
    /// pass null. Null and empty passwords both leave the archive unencrypted.
    /// </summary>
    public static class CompressionOutil
    {
        #region Methods

        /// <summary>
        /// Compression d'un répertoire
        /// </summary>
        /// <param name="pRepertoireSource">Source du répertoire a compresser</param>
        /// <returns>vrai en cas de succès</returns>
        public static bool CompresserRepertoire(string pRepertoireSource)
        {
            // The default archive sits beside the directory, not inside it: "C:\data" gives
            // "C:\data.zip".
            return CompresserRepertoire(pRepertoireSource, pRepertoireSource + ".zip", null);
        }

        /// <summary>
        /// Compression d'un répertoire
        /// </summary>
        /// <param name="pRepertoireSource">Source du répertoire a compresser</param>
        /// <param name="pArchiveDestination">Source de l'archive</param>
        /// <returns>vrai en cas de succès</returns>
        public static bool CompresserRepertoire(string pRepertoireSource, string pArchiveDestination)
        {
            return CompresserRepertoire(pRepertoireSource, pArchiveDestination, null);
        }

        /// <summary>
        /// Compression d'un répertoire
        /// </summary>
        /// <param name="pRepertoireSource">Source du répertoire a compresser</param>
        /// <param name="pArchiveDestination">Source de l'archive</param>
        /// <param name="pMotDePasse">Mot de passe associé</param>
        /// <returns>vrai en cas de succès</returns>
        public static bool CompresserRepertoire(string pRepertoireSource, string pArchiveDestination, string pMotDePasse)
        {
            var vResultat = false;
            try
            {
                if (!Directory.Exists(pRepertoireSource))
                    throw new DirectoryNotFoundException(String.Format("Le répertoire {0} n'a pas été trouvé.", pRepertoireSource));

                // All files are listed once, recursively, before writing starts. Empty
                // subdirectories produce no entry.
                var vListeFichiers = new List<string>(Directory.GetFiles(pRepertoireSource, "*.*", SearchOption.AllDirectories));

                // File.Create overwrites any archive already at the destination.
                using (var s = new ZipOutputStream(File.Create(pArchiveDestination)))
                {
                    s.SetLevel(9); // 0-9, 9 meilleure compression

                    if (!string.IsNullOrEmpty(pMotDePasse))
                        s.Password = pMotDePasse;

                    foreach (var vFichier in vListeFichiers)
                    {
                        // The entry name is the file path with the source path removed and leading
                        // backslashes trimmed. With source "C:\data", "C:\data\sub\a.txt" becomes
                        // "sub\a.txt".
                        var entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(vFichier.Replace(pRepertoireSource, string.Empty).TrimStart('\\'));

                        // The entry is added before the existence check, so a file removed since
                        // the listing still appears as an empty entry.
                        s.PutNextEntry(entry);
                        if (File.Exists(vFichier))
                        {
                            using (var fs = File.OpenRead(vFichier))
                            {
                                byte[] buffer = new byte[fs.Length];
                                fs.Read(buffer, 0, buffer.Length);
                                s.Write(buffer, 0, buffer.Length);
                            }
                        }
                    }
                }
                vResultat = true;
            }
            catch (Exception pException)
            {
                Loggers.Default.Error(String.Format("CompressionOutil.CompresserRepertoire({0}, {1})", pRepertoireSource, pArchiveDestination), pException);
                throw pException;
            }

            return vResultat;
        }

        /// <summary>
        /// Compression d'un fichier
        /// </summary>
        /// <param name="pFichierSource">Source du fichier a compresser</param>
        /// <returns>vrai en cas de succès</returns>
        public static bool CompresserFichier(string pFichierSource)
        {
            return CompresserFichier(pFichierSource, pFichierSource + ".zip", null);
        }

        /// <summary>
        /// Compression d'un fichier
        /// </summary>
        /// <param name="pFichierSource">Source du fichier a compresser</param>
        /// <param name="pArchive">Source de l'archive</param>
        /// <returns>vrai en cas de succès</returns>
        public static bool CompresserFichier(string pFichierSource, string pArchive)
        {
            return CompresserFichier(pFichierSource, pArchive, null);
        }

        /// <summary>
        /// Compression d'un fichier
        /// </summary>
        /// <param name="pFichierSource">Source du fichier a compresser</param>
        /// <param name="pArchive">Source de l'archive</param>
        /// <param name="pMotDePasse">Mot de passe associé</param>
        /// <returns>vrai en cas de succès</returns>
        public static bool CompresserFichier(string pFichierSource, string pArchive, string pMotDePasse)
        {
            var vResultat = false;

            try
            {
                if (!File.Exists(pFichierSource))
                    throw new FileNotFoundException(string.Format("Le fichier {0} n'a pas été trouvé.", pFichierSource));

                // FileMode.Create truncates an existing archive.
                using (FileStream vInFile = new FileStream(pFichierSource, FileMode.Open, FileAccess.Read))
                using (FileStream vOutFile = new FileStream(pArchive, FileMode.Create, FileAccess.Write))
                using (ZipOutputStream vZipOutFile = new ZipOutputStream(vOutFile))
                {
                    vZipOutFile.SetLevel(9); // 0-9, 9 meilleure compression

                    if (!string.IsNullOrEmpty(pMotDePasse))
                        vZipOutFile.Password = pMotDePasse;

                    // Create a buffer to store and translate the files binary 
                    byte[] vByte = new byte[vInFile.Length];

                    // Only the file name is stored, without its directory.
                    ICSharpCode.SharpZipLib.Zip.ZipEntry vEntry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(Path.GetFileName(pFichierSource));
                    vZipOutFile.PutNextEntry(vEntry);
                    int nSize;
                    do
                    {
                        nSize = vInFile.Read(vByte, 0, vByte.Length);
                        vZipOutFile.Write(vByte, 0, nSize);
                    }
                    while (nSize > 0);
                }
                vResultat = true;
            }
            catch (Exception pException)
            {
                Loggers.Default.Error(String.Format("CompressionOutil.CompresserFichier({0}, {1})", pFichierSource, pArchive), pException);
            }
            return vResultat;
        }

        /// <summary>
        /// Compression d'une liste de fichier
        /// </summary>
        /// <param name="pListeFichiersSource">Liste des fichiers à compresser</param>
        /// <param name="pArchive">Source de l'archive</param>
        /// <returns>vrai en cas de succès</returns>
        public static bool CompresserListeFichiers(List<string> pListeFichiersSource, string pArchive)
        {
            return CompresserListeFichiers(pListeFichiersSource, pArchive, null);
        }

        /// <summary>
        /// Compression d'une liste de fichier
        /// </summary>
        /// <param name="pListeFichiersSource">Liste des fichiers à compresser</param>
        /// <param name="pArchive">Source de l'archive</param>
        /// <param name="pMotDePasse">Mot de passe associé</param>
        /// <returns>vrai en cas de succès</returns>
        public static bool CompresserListeFichiers(List<string> pListeFichiersSource, string pArchive, string pMotDePasse)
        {
            var vResultat = false;

            try
            {
                // The archive is created before any source is checked. A missing file part way
                // through raises FileNotFoundException after earlier entries have already been
                // written.
                using (FileStream vOutFile = new FileStream(pArchive, FileMode.Create, FileAccess.Write))
                using (ZipOutputStream vZipOutFile = new ZipOutputStream(vOutFile))
                {
                    vZipOutFile.SetLevel(9); // 0-9, 9 meilleure compression
                    if (!string.IsNullOrEmpty(pMotDePasse))
                        vZipOutFile.Password = pMotDePasse;

                    foreach (var vFichierInput in pListeFichiersSource)
                    {
                        if (!File.Exists(vFichierInput))
                            throw new FileNotFoundException(string.Format("Le fichier {0} n'a pas été trouvé.", vFichierInput));

                        // FileShare.ReadWrite allows reading files that another process still has
                        // open for writing.
                        using (var vInFile = new System.IO.FileStream(vFichierInput, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            // Create a buffer to store and translate the files binary 
                            byte[] vByte = new byte[vInFile.Length];

                            // Only file names are stored, so two sources with the same name in
                            // different directories give two entries with the same name.
                            ICSharpCode.SharpZipLib.Zip.ZipEntry vEntry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(Path.GetFileName(vFichierInput));
                            vZipOutFile.PutNextEntry(vEntry);
                            int nSize;
                            do
                            {
                                nSize = vInFile.Read(vByte, 0, vByte.Length);
                                vZipOutFile.Write(vByte, 0, nSize);
                            }
                            while (nSize > 0);
                        }
                    }
                }
                vResultat = true;
            }
            catch (Exception pException)
            {
                Loggers.Default.Error(String.Format("CompressionOutil.CompresserFichier(List<string>, {0})", pArchive), pException);
                throw pException;
            }
            return vResultat;
        }

        /// <summary>
        /// Décompression d'un fichier
        /// </summary>
        /// <param name="pFichierArchive">Fichier archive à décompresser</param>
        /// <param name="pRepertoireSortie">Répertoire de sortie</param>
        /// <param name="pSupprimerArchive">Vrai pour supprime la fichier archive, sinon faux</param>
        /// <returns>vrai en cas de succès</returns>
        public static bool Decompresser(string pFichierArchive, string pRepertoireSortie, bool pSupprimerArchive)
        {
            return Decompresser(pFichierArchive, pRepertoireSortie, pSupprimerArchive, null);
        }

        /// <summary>
        /// Décompression d'un fichier
        /// </summary>
        /// <param name="pFichierArchive">Fichier archive à décompresser</param>
        /// <param name="pRepertoireSortie">Répertoire de sortie</param>
        /// <param name="pSupprimerArchive">Vrai pour supprime la fichier archive, sinon faux</param>
        /// <param name="pMotDePasse">Mot de passe associé</param>
        /// <returns>vrai en cas de succès</returns>
        public static bool Decompresser(string pFichierArchive, string pRepertoireSortie, bool pSupprimerArchive, string pMotDePasse)
        {
            string vRepertoire;
            bool vResultat = false;

            try
            {
                // Entries are extracted in 2048-byte chunks.
                const int CST_BUFFER = 2048;
                byte[] vData = new byte[CST_BUFFER];

                if (!File.Exists(pFichierArchive))
                    throw new FileNotFoundException(string.Format("Le fichier {0} n'a pas été trouvé.", pFichierArchive));

                using (var vS = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(pFichierArchive)))
                {
                    if (!string.IsNullOrEmpty(pMotDePasse))
                        vS.Password = pMotDePasse;

                    ICSharpCode.SharpZipLib.Zip.ZipEntry vSourceEntity;

                    while ((vSourceEntity = vS.GetNextEntry()) != null)
                    {
                        // Directory entries have an empty file name. They create nothing beyond
                        // the output directory itself.
                        string vNomFichier = Path.GetFileName(vSourceEntity.Name);

                        // With an empty output directory, relative entry paths resolve against the
                        // current directory.
                        if (!string.IsNullOrEmpty(pRepertoireSortie) && !Directory.Exists(pRepertoireSortie))
                            Directory.CreateDirectory(pRepertoireSortie);

                        if (!string.IsNullOrEmpty(vNomFichier))
                        {
                            string nomFichierAvecCheminAbsolu = Path.Combine(pRepertoireSortie, vSourceEntity.Name);

                            // Entries whose resolved path falls outside the output directory, such
                            // as "..\x.txt", stop the extraction. The catch turns this into a
                            // false return. Files already written are kept.
                            if (!EstDansRepertoire(nomFichierAvecCheminAbsolu, pRepertoireSortie))
                                throw new IOException(string.Format("L'entrée {0} sort du répertoire de sortie.", vSourceEntity.Name));

                            vRepertoire = Path.GetDirectoryName(nomFichierAvecCheminAbsolu);
                            if (!string.IsNullOrEmpty(vRepertoire) && !Directory.Exists(vRepertoire))
                                Directory.CreateDirectory(vRepertoire);

                            // Existing files with the same name are overwritten.
                            using (var vFichierEcriture = File.Create(nomFichierAvecCheminAbsolu))
                            {
                                int vNbLignesLues;

                                do
                                {
                                    vNbLignesLues = vS.Read(vData, 0, vData.Length);
                                    vFichierEcriture.Write(vData, 0, vNbLignesLues);
                                }
                                while (vNbLignesLues > 0);
                            }
                        }
                    }
                }

                // The archive is deleted only after every entry has been extracted. Any failure
                // leaves it in place.
                if (pSupprimerArchive)
                    File.Delete(pFichierArchive);

                vResultat = true;
            }
            catch (Exception pException)
            {
                Loggers.Default.Error(string.Format(
                    "CompressionOutil.Decompresser({0}, {1}, {2})", pFichierArchive, pRepertoireSortie, pSupprimerArchive.ToString()), pException);
            }

            return vResultat;
        }

        /// <summary>
        /// Indique si un chemin se trouve dans un répertoire
        /// </summary>
        /// <param name="pChemin">Chemin à vérifier</param>
        /// <param name="pRepertoire">Répertoire de référence</param>
        /// <returns>vrai si le chemin est dans le répertoire</returns>
        private static bool EstDansRepertoire(string pChemin, string pRepertoire)
        {
            // An empty directory means the current directory, matching how Path.Combine resolves
            // relative entries. The trailing separator keeps "C:\out" from matching "C:\output\x".
            // The comparison ignores case.
            string vBase = Path.GetFullPath(string.IsNullOrEmpty(pRepertoire) ? "." : pRepertoire);
            if (!vBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
                vBase += Path.DirectorySeparatorChar;

            return Path.GetFullPath(pChemin).StartsWith(vBase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Décompression d'un fichier
        /// </summary>
        /// <param name="pFichierArchive">Fichier archive à décompresser</param>
        /// <param name="pRepertoireSortie">Répertoire de sortie</param>
        /// <returns>vrai en cas de succès</returns>
        public static bool Decompresser(string pFichierArchive, string pRepertoireSortie)
        {
            // Keeps the archive after extraction.
            return Decompresser(pFichierArchive, pRepertoireSortie, false);
        }

        /// <summary>
        /// Décompression d'un fichier
        /// </summary>
        /// <param name="pFichierArchive">Fichier archive à décompresser</param>
        /// <returns>vrai en cas de succès</returns>
        public static bool Decompresser(string pFichierArchive)
        {
            // Extracts beside the archive. A bare file name gives an empty directory, so
            // extraction goes to the current directory.
            return Decompresser(pFichierArchive, Path.GetDirectoryName(pFichierArchive));
        }

        #endregion Methods
    }
}
