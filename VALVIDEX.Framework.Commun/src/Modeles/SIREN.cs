using System;

namespace VALVIDEX.Framework.Commun.Modeles
{
    /// <summary>
    /// SIREN c'est un class crée pour gérer les SIRENs .
    /// </summary>
    public class SIREN
    {
        #region Variables de classe
        string _numeroSIREN;
        #endregion

        #region Propriétés

        /// <summary>
        /// Indique si le SIREN est valide ou pas.        
        /// </summary>
        public bool EstValide
        {
            get
            {
                return VerifierValiditeSIREN(this._numeroSIREN);
            }
        }

        /// <summary>
        /// Accède au numéro du SIREN
        /// </summary>
        public string NumeroSIREN
        {
            get { return _numeroSIREN; }
            set { _numeroSIREN = value; }
        } 
        #endregion

        #region Constructeurs
        /// <summary>
        /// Construit un nouveau SIREN
        /// </summary>
        public SIREN(string pNumeroSIREN)
        {
            this._numeroSIREN = pNumeroSIREN;
        } 
        #endregion

        #region Méthodes
        /// <summary>
        /// Vérifie la validité du numero de SIREN
        /// </summary>
        public static bool VerifierValiditeSIREN(string pNumeroSIREN)
        {
            //Verification de la longueur de la chaine
            //Verification d'algo de Luhn
            if (string.IsNullOrEmpty(pNumeroSIREN) || pNumeroSIREN.Length != 9)
            {
                return false;
            }

            return VerifieAlgorithmeLuhn(pNumeroSIREN);
        }
        /// <summary>
        /// Effectue l'algorithme de validation de LUHN sur la chaine pChaine
        /// </summary>
        public static bool VerifieAlgorithmeLuhn(string pChaine)
        {
            char l_c;
            int l_valeur = 0;
            // i counts positions from the end: the last character has i = 0 and is not doubled,
            // and every second one before it is doubled.
            int i = pChaine.Length;
            while (i-- > 0)
            {
                //On parcourt la chaine du premier au dernier chiffre,
                // le poids dépendant de la position comptée depuis la fin.
                l_c = pChaine[pChaine.Length-1-i];
                if (!Char.IsDigit(l_c))
                {
                    return false; 
                }
                // Shifting left by i % 2 doubles the digit on odd positions from the end.
                int l_tmpValeur = ((l_c - (Char)0x30) << (i % 2));
                // A doubled value above 9 has 9 subtracted, e.g. 7 doubled gives 14, which becomes
                // 5, the sum of its digits.
                l_valeur += l_tmpValeur > 9 ? l_tmpValeur - 9 : l_tmpValeur;
            }
            // Valid only when the total is a multiple of 10. An empty string gives 0 and therefore
            // passes.
            return (l_valeur % 10) < 1;
        }

        /// <summary>
        /// Essaye de retouner un siren valide à partir des 8 premiers chiffres du siren passé en paramètre
        /// </summary>
        /// <param name="pSiren">Siren sur 8 chiffres duquel tenter de récuperer un siren valide</param>
        /// <returns>Un siren valide à partir de celui mis en paramètre</returns>
        public static string RetourneUnSirenValide(string pSiren)
        {
            // The input must still have 9 characters. Its last character is ignored and replaced.
            if (string.IsNullOrEmpty(pSiren))
            {
                return null;
            }
            if (pSiren.Length != 9)
            {
                return null;
            }

            // On enleve le dernier num
            string l_siren = pSiren.Substring(0, 8);

            // For a given prefix exactly one final digit satisfies Luhn, so the first one found is
            // the only valid SIREN.
            for (char i = '0'; i <= '9'; i++)
            {
                string l_sirenPossible = l_siren + i;
                
                // On a trouver un SIREN valide
                if (VerifierValiditeSIREN(l_sirenPossible))
                {
                    return l_sirenPossible;
                }
            }

            // On a pas réussie à en trouver
            return null;
        } 
        #endregion
    }
}
