namespace VALVIDEX.Framework.Commun.Modeles
{
    public class IBAN
    {
        #region Constructeurs
        public IBAN(string pCodePays, string pCleIBAN, string pNumeroCompte)
        {
            _cleIBAN= pCleIBAN;
            _codePays = pCodePays;
            _numeroCompte = pNumeroCompte;
        }
        #endregion

        #region Propriétés
        public string RetournerRIB
        {
            get
            {
                return _numeroCompte;
            }
        }
        #endregion

        #region Attributs Privés
        private string _codePays;
        private string _cleIBAN;
        private string _numeroCompte;

        /// <summary>
        /// Obtient ou défini NumeroCompte.
        /// </summary>
        /// <value>NumeroCompte.</value>
        public string NumeroCompte
        {
            get { return _numeroCompte; }
            set { _numeroCompte = value; }
        }

        /// <summary>
        /// Obtient ou défini CleIBAN.
        /// </summary>
        /// <value>CleIBAN.</value>
        public string CleIBAN
        {
            get { return _cleIBAN; }
            set { _cleIBAN = value; }
        }

        /// <summary>
        /// Obtient ou défini CodePays.
        /// </summary>
        /// <value>CodePays.</value>
        public string CodePays
        {
            get { return _codePays; }
            set { _codePays = value; }
        }
        #endregion
        /// <summary>
        /// Vérifie la conformité d'un IBAN.
        /// </summary>
        /// <param name="pCodePays">Sur 2 octets alpha majuscules la lettre A vaut 10, B vaut 11, Z vaut 35.</param>
        /// <param name="pCleIBAN">sur 2 octets.</param>
        /// <param name="pNumeroCompte">RIB.</param>
        /// <returns>Vrai si l'IBAN est conforme.</returns>
        public static bool VerifierIBAN(string pCodePays, string pCleIBAN, string pNumeroCompte)
        {
            char lettre;
            int chiffre;
            // Account number first, then country code and key: the standard IBAN rearrangement
            // with the first four characters moved to the end.
            string chaineEssai = pNumeroCompte + pCodePays + pCleIBAN;
            string valeurNumerique = string.Empty;
            int len = chaineEssai.Length;
            // Checked on the raw concatenation before letters are expanded to two digits each.
            if (len > 34)// Un IBAN ne peut dépasser 34 caracteres.
                return false;
            for (int i = 0; i < len; i++)
            {
                lettre = chaineEssai[i];
                if (!char.IsNumber(lettre))//Si ce n'est pas un chiffre.
                {
                    // Only correct for uppercase A to Z; lowercase letters or symbols yield other
                    // numbers, even negative ones, so the check fails instead of being rejected.
                    chiffre = lettre - 55;//On traduit en chiffre par fonction lettre-55 (ex:ascii B=66 =>66-55=11 le code Iban de B est 11).
                    valeurNumerique += chiffre.ToString();
                }
                else
                    valeurNumerique += lettre.ToString();
            }
            // An empty concatenation cannot be a valid IBAN.
            if (valeurNumerique.Length == 0)
                return false;
            int result = valeurNumerique[0] - 48;
            for (int i = 1; i < valeurNumerique.Length; i++)
            {
                // Folding digit by digit keeps the running value below 97, so the full number
                // never overflows an int, e.g. 12 then digit 3 gives 123 % 97 = 26.
                result = ((result * 10) + valeurNumerique[i] - 48) % 97;
            }
            // A valid IBAN leaves remainder 1 modulo 97.
            return result == 1;
        }
    }
}
