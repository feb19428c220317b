using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

using VALVIDEX.Framework.Supervision.Diagnostics;

namespace VALVIDEX.Framework.Commun.Outils
{
    /// <summary>
    /// Service de cryptage et décryptage
    /// </summary>
    public static class CryptageOutil
    {
        #region Fields

        /// <summary>
        /// Shared by Crypte and Decrypte, so only one encryption or decryption runs at a time
        /// across all threads.
        /// </summary>
        private static Object _jetonCryptage = new Object();

        #endregion Fields

        #region Methods

        /// <summary>
        /// Transfert un buffer représentatif d'un md5 dans une chaîne
        /// </summary>
        /// <param name="pData">données</param>
        /// <returns>chaîne représentative d'un md5</returns>
        private static string Md5VersHexa(byte[] pData)
        {
            // Returns null for null or empty data. Each byte becomes two lowercase hex digits, so
            // {0x0A, 0xFF} gives "0aff". MD5 gives 32 characters; SHA1, which also goes through
            // here, gives 40.
            if (pData == null || pData.Length == 0)
                return null;

            StringBuilder vBuffer = new StringBuilder(pData[0].ToString("x2"));

            for (var vIndexeur = 1; vIndexeur < pData.Length; vIndexeur++)
                vBuffer.Append(pData[vIndexeur].ToString("x2"));

            return vBuffer.ToString();
        }

        /// <summary>
        /// Calcule le MD5 d'un flux
        /// </summary>
        /// <param name="pFlux">Flux</param>
        /// <returns>MD5</returns>
        public static string CalculerMd5(Stream pFlux)
        {
            // A seekable stream is rewound so its whole content is hashed whatever its position. A
            // null stream gives an empty string.
            if (pFlux != null)
            {
                if (pFlux.CanSeek)
                    pFlux.Seek(0, System.IO.SeekOrigin.Begin);

                return Md5VersHexa(MD5.Create().ComputeHash(pFlux));
            }

            return string.Empty;
        }

        /// <summary>
        /// Calcule le MD5 d'une chaîne
        /// </summary>
        /// <param name="pValeur">valeur</param>
        /// <returns>MD5</returns>
        public static string CalculerMd5(string pValeur)
        {
            // Encoding.Default follows the machine's code page, so non-ASCII text can hash
            // differently on another machine.
            return Md5VersHexa(MD5.Create().ComputeHash(Encoding.Default.GetBytes(pValeur)));
        }

        /// <summary>
        /// Calcule le SHA1 d'un flux
        /// </summary>
        /// <param name="pFlux">flux</param>
        /// <returns>SHA1</returns>
        public static string CalculeSha1(Stream pFlux)
        {
            // Unlike CalculerMd5(Stream), this hashes from the current position and has no null
            // check.
            return Md5VersHexa(SHA1.Create().ComputeHash(pFlux));
        }

        /// <summary>
        /// Calcule le SHA1 d'une chaîne
        /// </summary>
        /// <param name="pValeur">chaine</param>
        /// <returns>SHA1</returns>
        public static string CalculeSha1(string pValeur)
        {
            return Md5VersHexa(SHA1.Create().ComputeHash(Encoding.Default.GetBytes(pValeur)));
        }

        /// <summary>
        /// Créer une clé d'encryptage ou un vecteur d'initialisation
        /// </summary>
        /// <param name="pServiceCryptage">instance du cryptage symétrique</param>
        /// <param name="pValeur">valeur</param>
        /// <returns>un tableau de cléfs</returns>
        private static byte[] CreerCleOuVecteurInitialisation(SymmetricAlgorithm pServiceCryptage, string pValeur)
        {
            // The length is the block size in bytes: a 128-bit block gives 16. The value is
            // repeated, then cut to that length: "abc" with length 8 gives "abcabcab". The key
            // therefore also has the block size in length, so T must accept a key of that size.
            int vTaille = pServiceCryptage.BlockSize >> 3;
            StringBuilder vKey = new StringBuilder();

            while (vKey.Length < vTaille)
                vKey.Append(pValeur);

            return Encoding.ASCII.GetBytes(vKey.ToString().Substring(0, vTaille));
        }

        private static T CreerServiceCryptage<T>()
            where T : SymmetricAlgorithm, new()
        {
            T serviceCryptage = new T();

            // Key and IV are fixed, so the same text always encrypts to the same result for a
            // given T. Decrypte must be called with the same T.
            serviceCryptage.Key = CreerCleOuVecteurInitialisation(serviceCryptage, "CLE_PLACEHOLDER");
            serviceCryptage.IV = CreerCleOuVecteurInitialisation(serviceCryptage, "IV_PLACEHOLDER");
            return serviceCryptage;
        }

        /// <summary>
        /// Cryptage d'un texte
        /// </summary>
        /// <typeparam name="T">Service de cryptage</typeparam>
        /// <param name="pTexte">Texte à crypter</param>
        /// <returns>texte encrypté</returns>
        public static string Crypte<T>(string pTexte)
            where T : SymmetricAlgorithm, new()
        {
            if (string.IsNullOrEmpty(pTexte))
                return string.Empty;

            lock (_jetonCryptage)
            {
                // WriteLine appends a line break, and Decrypte reads back a single line. Text
                // containing line breaks comes back as its first line only.
                using (MemoryStream vFluxMemoire = new MemoryStream())
                {
                    using (CryptoStream vFluxCrypte = new CryptoStream(Stream.Synchronized(vFluxMemoire), CreerServiceCryptage<T>().CreateEncryptor(), CryptoStreamMode.Write))
                    using (StreamWriter vEcrivain = new StreamWriter(vFluxCrypte))
                        vEcrivain.WriteLine(pTexte);
                    // The buffer is read after the CryptoStream is disposed, because disposal
                    // writes the final padded block.
                    return Convert.ToBase64String(vFluxMemoire.ToArray(), Base64FormattingOptions.None);
                }
            }
        }

        /// <summary>
        /// Décryptage d'un texte
        /// </summary>
        /// <typeparam name="T">Service de décryptage</typeparam>
        /// <param name="pTexteEncrypte">Texte à décrypter</param>
        /// <returns>texte décrypté</returns>
        public static string Decrypte<T>(string pTexteEncrypte)
            where T : SymmetricAlgorithm, new()
        {
            string vTexteDecrypte = null;

            // Empty input maps to empty output both ways.
            if (string.IsNullOrEmpty(pTexteEncrypte))
                return string.Empty;

            lock (_jetonCryptage)
            {
                Loggers.Default.Debug("Decrypte<T> {0} {1}", System.Threading.Thread.CurrentThread.Name, AppDomain.CurrentDomain.FriendlyName);
                try
                {
                    using (MemoryStream vFluxMemoire = new MemoryStream(Convert.FromBase64String(pTexteEncrypte)))
                    using (CryptoStream vFluxCrypte = new CryptoStream(Stream.Synchronized(vFluxMemoire), CreerServiceCryptage<T>().CreateDecryptor(), CryptoStreamMode.Read))
                    using (StreamReader vLecteur = new StreamReader(vFluxCrypte))
                            vTexteDecrypte = vLecteur.ReadLine();
                }
                catch (Exception pException)
                {
                    Loggers.Default.Error(pException, "CryptageOutil.Decrypte<T>({0})", pTexteEncrypte);
                }
            }

            return vTexteDecrypte;
        }

        /// <summary>
        /// The input is lowercased and must be hex digits only. It is hashed with SHA1, and its
        /// characters are inserted into the 40-character hash at positions drawn from Random seeded
        /// with nValeur. A 4-character input gives 44 characters. The same seed must be given to
        /// DecoderChaineHexa.
        /// </summary>
        public static string EncoderChaineHexa(string pInfos, int nValeur)
        {
            pInfos = pInfos.ToLower();
            var regEx = new System.Text.RegularExpressions.Regex("^[0-9a-f]+$");

            if (!regEx.IsMatch(pInfos))
                throw new ArgumentException("Caractère non conforme");

            var vInfosHash = CalculeSha1(pInfos);
            var vRandom = new Random(nValeur);
            var vListeEmplacementChar = new int[pInfos.Length];

            // Pour chaque char on obtient un emplacement unique
            for (int vIndexer = 0; vIndexer < pInfos.Length; vIndexer++)
                vListeEmplacementChar[vIndexer] = vRandom.Next(vInfosHash.Length);

            // Insertion des chars dans le hash
            Array.Sort(vListeEmplacementChar);
            // Positions are sorted in descending order, so each insertion lands before those still
            // to come and does not shift them.
            Array.Reverse(vListeEmplacementChar);

            var sb = vInfosHash;
            for (int vIndexer = 0; vIndexer < vListeEmplacementChar.Length; vIndexer++)
                sb = sb.Insert(vListeEmplacementChar[vIndexer], new string(pInfos[vIndexer], 1));

            return sb;
        }

        public static bool DecoderChaineHexa(string pParam, int nValeur, out string pInfos)
        {
            // Length of a SHA1 hex string, which is 40.
            var vTailleHash = CalculeSha1(string.Empty).Length;

            // La longueur du paramètre doit outrepasser la taille du hash
            int vNbCaracteresChampsCrypte = pParam.Length - vTailleHash;
            pInfos = string.Empty;

            //L'appel a été falsifé, longueur du param est inférieure a la taille du hash
            if (vNbCaracteresChampsCrypte <= 0)
                return false;

            // On extrait les lettres du champs crypté
            var vRandom = new Random(nValeur);
            // The same seed, count and range regenerate the positions drawn during encoding.
            var vListeEmplacementChar = new int[vNbCaracteresChampsCrypte];

            // Pour chaque lettre on obtient un emplacement unique
            for (int vIndexer = 0; vIndexer < vNbCaracteresChampsCrypte; vIndexer++)
                vListeEmplacementChar[vIndexer] = vRandom.Next(vTailleHash);

            // Extraction des lettres du hash
            Array.Sort(vListeEmplacementChar);
            var vHashExtrait = new StringBuilder();
            foreach (var vEmplacementCaractere in vListeEmplacementChar)
            {
                vHashExtrait.Insert(0, pParam[vEmplacementCaractere]);
                pParam = pParam.Remove(vEmplacementCaractere, 1);
            }

            pInfos = vHashExtrait.ToString();

            // Si les 2 hash sont identique on retourne
            return CalculeSha1(pInfos) == pParam;
        }

        #endregion Methods
    }
}
