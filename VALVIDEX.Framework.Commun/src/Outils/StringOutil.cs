using System.Globalization;
using System.Text;

namespace VALVIDEX.Framework.Commun.Outils
{
    /// <summary>
    /// Outils de traitement des chaînes
    /// </summary>
    public static class StringOutil
    {
        /// <summary>
        /// Convertit une chaîne lue (virgule ou point décimal, espaces de milliers) en décimal
        /// </summary>
        /// <param name="pChaine">Chaîne à convertir</param>
        /// <returns>Valeur décimale</returns>
        /// <exception cref="System.FormatException">La chaîne n'est pas un nombre</exception>
        public static decimal ConvertirChaineDecimal(string pChaine)
        {
            string chaine = pChaine.Replace(" ", string.Empty).Replace("\u00A0", string.Empty).Replace(',', '.');
            return decimal.Parse(chaine, NumberStyles.Number, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Remplace dans le texte les lettres accentuées par leur lettre sans accent
        /// </summary>
        /// <param name="pTexte">Texte modifié sur place</param>
        /// <returns>Texte sans accents</returns>
        public static string SupprimerAccents(StringBuilder pTexte)
        {
            for (int i = 0; i < pTexte.Length; i++)
            {
                string decompose = pTexte[i].ToString().Normalize(NormalizationForm.FormD);
                if (decompose.Length > 1 && CharUnicodeInfo.GetUnicodeCategory(decompose[1]) == UnicodeCategory.NonSpacingMark)
                {
                    pTexte[i] = decompose[0];
                }
            }
            return pTexte.ToString();
        }
    }
}
