namespace VALVIDEX.Framework.Commun.Modeles
{
    /// <summary>
    /// SIRET c'est un class crée pour gérer les SIRETs .
    /// </summary>
    public class SIRET
    {
        #region Variables de classe
        private string _numeroSIRET;
        #endregion

        #region Propriétés

        /// <summary>
        /// Accède au numero de SIRET
        /// </summary>
        public string NumeroSIRET
        {
            get { return _numeroSIRET; }
            set { _numeroSIRET = value; }
        }

        /// <summary>
        /// Accède à la validité du SIRET.
        /// </summary>
        public bool EstValide
        {
            get
            {
                return VerifierValiditeSIRET(this._numeroSIRET);
            }
        }

        public string CleNIC
        {
            get
            {
                // Returns everything after the 9-character SIREN, i.e. 5 characters for a
                // 14-character SIRET. Throws when the number is null or shorter than 9.
                return _numeroSIRET.Substring(9);
            }
        } 

        #endregion

        
        #region Constructeurs
        /// <summary>
        /// Construit un nouveau SIRET
        /// </summary>
        public SIRET(string pNumeroSIRET)
        {
            this._numeroSIRET = pNumeroSIRET;
        }
        #endregion

        #region Méthodes
        /// <summary>
        /// Verifie que le siret entré est valid
        /// </summary>
        /// <param name="pNumeroSIRET">Siret à tester</param>
        /// <returns>true or false</returns>
        public static bool VerifierValiditeSIRET(string pNumeroSIRET)
        {
            if (string.IsNullOrEmpty(pNumeroSIRET))
            {
                return false;
            }
            if (pNumeroSIRET.Length != 14)
            {
                return false;
            }
            // Both checks must pass: the leading 9 digits as a SIREN and all 14 digits under Luhn.
            return SIREN.VerifierValiditeSIREN(pNumeroSIRET.Substring(0,9)) && SIREN.VerifieAlgorithmeLuhn(pNumeroSIRET);
        }

        /// <summary>
        /// Essaye de retouner un siret valide à partir des 13 premiers chiffres du siret passé en paramètre
        /// </summary>
        /// <param name="pSiret">Siret sur 13 chiffres duquel tenter de récuperer un siret valide</param>
        /// <returns>Un siret valide à partir de celui mis en paramètre</returns>
        public static string RetourneUnSiretValide(string pSiret)
        {
            string l_siret;
            string l_siretPossible = null;

            if (string.IsNullOrEmpty(pSiret))
            {
                return null;
            }
            if (pSiret.Length != 14)
            {
                return null;
            }

            // On enleve le dernier num
            l_siret = pSiret.Substring(0, 13);

            // Only the last digit changes, so when the first 9 characters are not a valid SIREN no
            // candidate passes and null is returned.
            for (char i = '0'; i <= '9'; i++)
            {
                l_siretPossible = l_siret + i;

                // On a trouver un SIRET valide
                if (VerifierValiditeSIRET(l_siretPossible))
                {
                    return l_siretPossible;
                }
            }

            // On a pas réussie à en trouver
            return null;
        }
        #endregion
    }
}
