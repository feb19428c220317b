using System;
using Microsoft.Win32;

namespace VALVIDEX.Framework.Commun.Outils
{
    /// <summary>
    /// Lecture de valeurs dans la base de registre
    /// </summary>
    public static class RegistreOutil
    {
        /// <summary>
        /// Lit une valeur entière
        /// </summary>
        /// <param name="pCle">Clé complète (ex : HKEY_CURRENT_USER\SOFTWARE\VALVIDEX)</param>
        /// <param name="pNom">Nom de la valeur</param>
        /// <param name="pDefaut">Valeur si la clé ou la valeur est absente</param>
        /// <returns>Valeur lue</returns>
        public static int GetInt(string pCle, string pNom, int pDefaut)
        {
            object valeur = Registry.GetValue(pCle, pNom, pDefaut);
            return valeur == null ? pDefaut : Convert.ToInt32(valeur);
        }
    }
}
