using System;
using System.Text;

namespace VALVIDEX.Framework.Commun.Modeles
{
    /// <summary>
    /// RIB c'est un class crée pour gérer les RIBs (Relevé d'informations bancaires).
    /// </summary>
    public class RIB
    {
        #region Variables de classe
        private string _codeBanque;
        private string _codeGuichet;
        private string _numeroCompte;
        private string _cleRIB; 
        #endregion

        #region Propriétés publiques

        /// <summary>
        /// Indique si le RIB est valide ou pas.        
        /// </summary>
        public bool EstValide
        {
            get { return VerifierRIB(); }
        }
        /// <summary>
        /// Accède à la clé du RIB.
        /// </summary>
        public string CleRIB
        {
            get
            {
                return _cleRIB;
            }
            set
            {
                _cleRIB = value;
            }
        }
        /// <summary>
        /// Accède au numero de compte du compte concerné.
        /// </summary>
        public string NumeroCompte
        {
            get
            {
                return _numeroCompte;
            }
            set
            {
                _numeroCompte = value;
            }
        }
        /// <summary>
        /// Accède au code du guichet.
        /// </summary>
        public string CodeGuichet
        {
            get
            {
                return _codeGuichet;
            }
            set
            {
                _codeGuichet = value;
            }
        }
        /// <summary>
        /// Accède au code de la banque.
        /// </summary>
        public string CodeBanque
        {
            get
            {
                return _codeBanque;
            }
            set
            {
                _codeBanque = value;
            }
        } 
        #endregion

        #region Méthodes publiques

        /// <summary>
        /// Retourne le RIB sous forme de chaine de caractères.
        /// </summary>
        /// <returns>Une chaine de caractère représentant le RIB.</returns>
        public override string ToString()
        {
            return this._codeBanque + " " + this._codeGuichet + " " + this._numeroCompte + " " + this._cleRIB;
        }
        #endregion

        #region Constructeurs
        /// <summary>
        /// Construit un nouveau RIB.
        /// </summary>
        /// <param name="pCodeBanque">Le code de la banque.</param>
        /// <param name="pCodeGuichet">Le code du guichet.</param>
        /// <param name="pNumeroCompte">Le numéro de compte.</param>
        /// <param name="pCleRIB">La clé du RIB.</param>
        public RIB(string pCodeBanque, string pCodeGuichet, string pNumeroCompte, string pCleRIB)
        {
            this._cleRIB = pCleRIB;
            this._codeBanque = pCodeBanque;
            this._codeGuichet = pCodeGuichet;
            this._numeroCompte = pNumeroCompte;
        } 
        #endregion

        #region Méthodes privées
        /// <summary>
        /// Vérifie l'intégrité de ce RIB.
        /// </summary>
        /// <returns>L'intégrité du RIB.</returns>
        private bool VerifierRIB()
        {
            return VerifierRIB(this._codeBanque, this._codeGuichet, this._numeroCompte, this._cleRIB);
        }

        /// <summary>
        /// Calcule la clé du RIB.
        /// </summary>
        /// <param name="pCodeBanque">Le code de la banque.</param>
        /// <param name="pCodeGuichet">Le code du guichet.</param>
        /// <param name="pNumCompte1">Le premier numéro de compte du RIB.</param>
        /// <param name="pNumCompte2">Le second numéro de compte du RIB.</param>
        /// <returns>La clé du RIB.</returns>
        private static int CalculerCleRIB(int pCodeBanque, int pCodeGuichet, int pNumCompte1, int pNumCompte2)
        {
            // Key = 97 - (weighted sum mod 97), so it is always between 1 and 97. The weights 89,
            // 15, 76 and 3 apply to bank, branch and the two account halves.
            return 97 - (89 * pCodeBanque + 15 * pCodeGuichet + 76 * pNumCompte1 + 3 * pNumCompte2) % 97;
        }
        /// <summary>
        /// Vérifie l'intégrité du RIB.
        /// </summary>
        /// <param name="pCodeBanque">Code de la banque.</param>
        /// <param name="pCodeGuichet">Code du guichet.</param>
        /// <param name="pNumeroCompte">Numéro de compte.</param>
        /// <param name="pCleRIB">Clé du RIB.</param>
        /// <returns>L'intégrité de ce RIB</returns>
        public static bool VerifierRIB(string pCodeBanque, string pCodeGuichet, string pNumeroCompte, string pCleRIB)
        {
            int l_valeurASCII;
            int l_valeurLettre;
            char l_charNumero;
            // Throws NullReferenceException when pNumeroCompte is null.
            int longueur = pNumeroCompte.Length;

            // The account number must be exactly 11 characters before any letter conversion.
            if (longueur != 11)
            {
                return false;
            }
            StringBuilder l_convertisseurLettre2Chiffre = new StringBuilder();

            for (int i = 0; i < longueur; i++)
            {
                l_charNumero = pNumeroCompte[i];

                if (Char.IsLetter(l_charNumero))
                {
                    l_valeurASCII = (int)l_charNumero;
                    // Letters map to one digit in three bands: A-I give 1-9 (e.g. 'C', code 67,
                    // gives 3), J-R give 1-9 (e.g. 'K', 75, gives 2), and S-Z give 2-9 (e.g. 'T',
                    // 84, gives 3).
                    l_valeurLettre = l_valeurASCII<74 ? l_valeurASCII - 64 : l_valeurASCII < 83 ? l_valeurASCII - 73 : l_valeurASCII-81;
                    l_convertisseurLettre2Chiffre.Append(l_valeurLettre.ToString());
                }
                else if (Char.IsNumber(l_charNumero))
                {
                    // Characters that are neither letters nor digits make the account number
                    // invalid.
                    l_convertisseurLettre2Chiffre.Append(l_charNumero);
                }
                else
                {
                    return false;
                }
            }
            string rib = pCodeBanque + pCodeGuichet + l_convertisseurLettre2Chiffre?.ToString() + pCleRIB;
            // Splits the 11 converted digits into a 6-digit and a 5-digit half. This keeps each
            // half within Int32 range and keeps the weighted sum from overflowing.
            int l_numSur6Premier = Convert.ToInt32(l_convertisseurLettre2Chiffre.ToString().Substring(0, 6));
            int l_numSur5Dernier = Convert.ToInt32(l_convertisseurLettre2Chiffre.ToString().Substring(6, 5));
            // Non-numeric bank, branch or key text makes the RIB invalid.
            int l_codeBanque, l_codeGuichet, l_cle;
            return (rib.Length >= 21) && int.TryParse(pCodeBanque, out l_codeBanque) && int.TryParse(pCodeGuichet, out l_codeGuichet)
                && int.TryParse(pCleRIB, out l_cle) && CalculerCleRIB(l_codeBanque, l_codeGuichet,
                l_numSur6Premier, l_numSur5Dernier) == l_cle;
        } 
        #endregion
    }
}
