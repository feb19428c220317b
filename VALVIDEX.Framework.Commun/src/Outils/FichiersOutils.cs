using System;
using System.IO;
using System.Text;
using VALVIDEX.Framework.Commun.Modeles;

namespace VALVIDEX.Framework.Commun.Outils
{
    /// <summary>
    /// Outils de gestion des fichiers
    /// </summary>
    public static class FichiersOutils
    {
        #region Variables de classe
        private static readonly object _syncRoot = new object();
        private static readonly Random _rand = new Random();
        #endregion

        #region Fonctions publiques
        /// <summary>
        /// Retourne un nom de fichier temporaire unique et crée le fichier vide
        /// </summary>
        /// <param name="pPathName">Répertoire</param>
        /// <param name="pPrefixString">Préfixe du nom</param>
        /// <param name="pExtension">Extension, avec ou sans point</param>
        /// <returns>Chemin complet du fichier</returns>
        public static string GetTempFileName(string pPathName, string pPrefixString, string pExtension)
        {
            return GetTempFileName(pPathName, pPrefixString, pExtension, true);
        }

        /// <summary>
        /// Retourne un nom de fichier temporaire unique
        /// </summary>
        /// <param name="pPathName">Répertoire</param>
        /// <param name="pPrefixString">Préfixe du nom</param>
        /// <param name="pExtension">Extension, avec ou sans point</param>
        /// <param name="pCreerFichier">Crée le fichier vide</param>
        /// <returns>Chemin complet du fichier</returns>
        public static string GetTempFileName(string pPathName, string pPrefixString, string pExtension, bool pCreerFichier)
        {
            StringBuilder retval = null;
            try
            {
                if (pExtension.IndexOf('.') == -1)
                {
                    pExtension = '.' + pExtension;
                }
                lock (_syncRoot)
                {
                    do
                    {
                        retval = new StringBuilder();
                        retval.Append(Path.Combine(pPathName, pPrefixString));
                        retval.Append(String.Format("{0:X05}", _rand.Next(1048576)));
                        retval.Append(pExtension);
                    }
                    while (File.Exists(retval.ToString()));

                    if (pCreerFichier)
                    {
                        using (File.Create(retval.ToString()))
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException("FichiersOutils.GetTempFileName", ex);
            }
            return retval.ToString();
        }

        /// <summary>
        /// Supprime un fichier s'il existe, même en lecture seule
        /// </summary>
        /// <param name="pFichier">Chemin du fichier</param>
        public static void SupprimerFichier(string pFichier)
        {
            if (File.Exists(pFichier))
            {
                File.SetAttributes(pFichier, FileAttributes.Normal);
                File.Delete(pFichier);
            }
        }

        /// <summary>
        /// Détermine le type d'un fichier d'après son contenu (signature des premiers octets)
        /// </summary>
        /// <param name="pFichier">Chemin du fichier</param>
        /// <returns>Type du fichier</returns>
        public static TypeFichierValeurs GetFileType(string pFichier)
        {
            byte[] entete = new byte[8];
            int lus;
            using (FileStream flux = new FileStream(pFichier, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                lus = flux.Read(entete, 0, entete.Length);
            }
            string signature = Encoding.ASCII.GetString(entete, 0, lus);

            if (signature.StartsWith("%PDF"))
                return TypeFichierValeurs.PDF;
            if (signature.StartsWith("II*\0") || signature.StartsWith("MM\0*"))
                return TypeFichierValeurs.TIFF;
            if (signature.StartsWith("BM"))
                return TypeFichierValeurs.BMP;
            if (lus >= 3 && entete[0] == 0xFF && entete[1] == 0xD8 && entete[2] == 0xFF)
                return TypeFichierValeurs.JPEG;
            if (lus >= 4 && entete[0] == 0x89 && signature.Substring(1, 3) == "PNG")
                return TypeFichierValeurs.PNG;
            if (signature.StartsWith("PK\u0003\u0004") || signature.StartsWith("Rar!") || (lus >= 2 && entete[0] == (byte)'7' && entete[1] == (byte)'z'))
                return TypeFichierValeurs.FICHIER_COMPRESSE;
            if (signature.StartsWith("MZ"))
                return TypeFichierValeurs.EXE_DLL;
            return TypeFichierValeurs.Inconnu;
        }
        #endregion
    }
}
