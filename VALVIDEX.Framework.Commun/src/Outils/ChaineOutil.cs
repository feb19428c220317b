using System.Text;

namespace VALVIDEX.Framework.Commun.Outils
{
    /// <summary>
    /// Traitements appelés sur la chaîne elle-même (normalisation des ancres OCR)
    /// </summary>
    public static class ChaineOutil
    {
        /// <summary>
        /// Retire la ponctuation qui termine chaque mot : "Total, T.T.C." donne "Total T.T.C"
        /// </summary>
        /// <param name="pChaine">Chaîne à traiter</param>
        /// <returns>Chaîne sans ponctuation en fin de mot</returns>
        public static string SupprimePonctuationFinMot(this string pChaine)
        {
            StringBuilder resultat = new StringBuilder();
            foreach (string mot in pChaine.Split(' '))
            {
                int fin = mot.Length;
                while (fin > 0 && char.IsPunctuation(mot[fin - 1]))
                {
                    fin--;
                }
                if (resultat.Length > 0)
                {
                    resultat.Append(' ');
                }
                resultat.Append(mot, 0, fin);
            }
            return resultat.ToString();
        }

        /// <summary>
        /// Chaîne dont les lettres accentuées sont remplacées par leur lettre sans accent
        /// </summary>
        /// <param name="pChaine">Chaîne à traiter</param>
        /// <returns>Chaîne sans accents</returns>
        public static string SupprimerAccents(this string pChaine)
        {
            return StringOutil.SupprimerAccents(new StringBuilder(pChaine));
        }
    }
}
