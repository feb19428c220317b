using System;
using System.Text;
namespace VALVIDEX.Global.Metier.Modeles.Ebics
{
    /// <summary>
    /// Forme lisible les orderId en Ebics
    /// </summary>
    public class OrderID
    {
        #region Méthodes privées de conversion

        /// <summary>
        /// Convertit un caractère de la chaine orderid en sa valeur métier.
        /// </summary>
        /// <param name="pCaractere">Le caractère à tester.</param>
        /// <param name="pPremier">Vrai si le caractère testé est le premier d'un OrderID chaine.</param>
        /// <returns>Valeur entière concernée par le caractère passé en paramètre.</returns>
        private static int Convertir(char pCaractere, bool pPremier)
        {
            // Maps '0'-'9' to 0-9 and 'A'-'Z' to 10-35. Lowercase letters are rejected.
            int resultat = 0;
            if ((pCaractere >= '0') && (pCaractere <= '9'))
            {
                resultat = pCaractere - '0';
            }
            else if ((pCaractere >= 'A') && (pCaractere <= 'Z'))
            {
                resultat = pCaractere - 'A' + 10;
            }
            else
            {
                throw new ApplicationException(string.Format("Valeur inconnue pour un caractère ('{0}') d'un OrderID.", pCaractere));
            }
            // The first character must be a letter, so it is shifted to 0-25. A digit there gives
            // a negative value and no exception.
            if (pPremier)
            {
                resultat -= 10;
            }
            return resultat;
        }

        /// <summary>
        /// Convertit un entier de calcul de placement de caractères dans la chaine finale.
        /// </summary>
        /// <param name="pEntier">Entier devant être converti.</param>
        /// <param name="pPremier">Vrai si l'entier donné est le premier entier de calcul d'un OrderID chaine.</param>
        /// <returns>Caractère correspondant à l'entier passé en paramètre.</returns>
        private static char Convertir(int pEntier, bool pPremier)
        {
            // The range is 0-25 for the first position, because it must become a letter, and 0-35
            // for the others.
            if ((pEntier < 0) || (pEntier > (pPremier ? 25 : 35)))
            {
                throw new ApplicationException(string.Format("Valeur impossible pour la partie entière ({0}) représentant un caractère d'un OrderID", pEntier));
            }
            if (pPremier)
            {
                pEntier += 10;
            }
            if (pEntier < 10)
            {
                return (char)('0' + pEntier);
            }
            return (char)('A' + pEntier - 10);
        }

        #endregion

        #region Méthodes publiques de conversion

        //*****************************************************
        //***    Documentation du Guide des spécifications Ebics
        //*****************************************************
        // - L'OrderID doit être assigné selon les règles suivantes : Ex. : "TA04", "TZFF" ou "T2Z3"
        // - Le premier caractère peut avoir les valeurs : "A"..."Z" (26 caractères)
        // - Le deuxième, troisième et quatrième caractère peuvent avoir les valeurs : "A"..."Z", "0"..."9" (36 caractères)
        // - Le premier caractère est par conséquent toujours une lettre
        // - Le nombre d'OrderIDs assignables est de 26 * 36**3 = 1 213 056 (valeurs entières de 0 à 1 213 055).

        /// <summary>
        /// Convertit un OrderId chaine en sa valeur entière.
        /// </summary>
        /// <param name="pChaine">Valeur de la chaine à convertir.</param>
        /// <returns>Valeur entière de la conversion.</returns>
        public static int Convertir(string pChaine)
        {
            if (string.IsNullOrEmpty(pChaine) || (pChaine.Length != 4))
            {
                throw new ApplicationException("Un OrderID chaine doit obligatoirement comporter 4 caractères.");
            }
            // This is base-36 with the first digit in base 26. Example: "TA04" gives
            // ((19*36+10)*36+0)*36+4 = 899428.
            return Convertir(pChaine[3], false) + ((Convertir(pChaine[2], false) + ((Convertir(pChaine[1], false) + (Convertir(pChaine[0], true) * 36)) * 36)) * 36);
        }

        /// <summary>
        /// Convertit un OrderId en sa valeur chaine.
        /// </summary>
        /// <param name="pEntier">Valeur de l'entier à convertir.</param>
        /// <returns>Valeur chaine de la conversion.</returns>
        public static string Convertir(int pEntier)
        {
            // 1213055 = 26*36^3 - 1, the largest value that fits in four characters.
            if ((pEntier < 0) || (pEntier > 1213055))
            {
                throw new ApplicationException("Un OrderID entier doit être compris entre 0 et 1213055.");
            }
            int resultat;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < 4; i++)
            {
                resultat = pEntier % 36;
                pEntier = pEntier / 36;
                // The remainder is taken from the lowest digit upward and inserted at the front.
                // On the last pass (i==3) the digit must be 0-25, and that is always true once the
                // range check has passed.
                sb.Insert(0, Convertir(resultat, (i == 3)));
            }
            return sb.ToString();
        }

        #endregion
    }
}
