using System;
using System.Collections.Generic;
using System.Reflection;
using VALVIDEX.Framework.Metier;

namespace VALVIDEX.Framework.Commun.Outils
{
    /// <summary>
    /// Lecture des chaînes associées aux valeurs d'énumération par l'attribut [ChaineEnum]
    /// </summary>
    public static class EnumOutil
    {
        /// <summary>
        /// Retourne la chaîne [ChaineEnum] d'une valeur, ou son nom si elle n'en a pas
        /// </summary>
        /// <typeparam name="T">Type de l'énumération</typeparam>
        /// <param name="pValeur">Valeur</param>
        /// <returns>Chaîne descriptive</returns>
        public static string Chaine<T>(T pValeur) where T : struct
        {
            FieldInfo champ = typeof(T).GetField(pValeur.ToString());
            if (champ != null)
            {
                ChaineEnumAttribute attribut = (ChaineEnumAttribute)Attribute.GetCustomAttribute(champ, typeof(ChaineEnumAttribute));
                if (attribut != null)
                {
                    return attribut.Chaine;
                }
            }
            return pValeur.ToString();
        }

        /// <summary>
        /// Retourne le dictionnaire valeur / chaîne des valeurs données, ou de toutes les valeurs de l'énumération si aucune n'est donnée
        /// </summary>
        /// <typeparam name="T">Type de l'énumération</typeparam>
        /// <param name="pValeurs">Valeurs à retenir</param>
        /// <returns>Dictionnaire valeur / chaîne</returns>
        public static Dictionary<T, string> DictionnaireChaines<T>(params T[] pValeurs) where T : struct
        {
            Dictionary<T, string> dictionnaire = new Dictionary<T, string>();
            IEnumerable<T> valeurs = pValeurs.Length > 0 ? pValeurs : (IEnumerable<T>)Enum.GetValues(typeof(T));
            foreach (T valeur in valeurs)
            {
                if (!dictionnaire.ContainsKey(valeur))
                {
                    dictionnaire.Add(valeur, Chaine(valeur));
                }
            }
            return dictionnaire;
        }
    }
}
