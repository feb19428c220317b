using System;
using System.Collections.Generic;
using System.IO;

namespace VALVIDEX.Framework.Commun.Outils
{
    /// <summary>
    /// Lecture d'un fichier .ini ([Section] puis Cle=Valeur), sections et clés sans distinction de casse
    /// </summary>
    public class FichierIni
    {
        #region Variables de classe
        private readonly Dictionary<string, Dictionary<string, string>> _sections =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        #endregion

        #region Constructeurs
        /// <summary>
        /// Lit le fichier ; un fichier absent donne les valeurs par défaut
        /// </summary>
        /// <param name="pCheminFichier">Chemin du fichier .ini</param>
        public FichierIni(string pCheminFichier)
        {
            if (!File.Exists(pCheminFichier))
                return;
            Dictionary<string, string> section = null;
            foreach (string ligne in File.ReadAllLines(pCheminFichier))
            {
                string texte = ligne.Trim();
                if (texte.StartsWith("[") && texte.EndsWith("]"))
                {
                    string nom = texte.Substring(1, texte.Length - 2).Trim();
                    if (!_sections.TryGetValue(nom, out section))
                    {
                        section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        _sections.Add(nom, section);
                    }
                }
                else if (section != null && !texte.StartsWith(";") && texte.IndexOf('=') > 0)
                {
                    string cle = texte.Substring(0, texte.IndexOf('=')).Trim();
                    if (!section.ContainsKey(cle))
                        section.Add(cle, texte.Substring(texte.IndexOf('=') + 1).Trim());
                }
            }
        }
        #endregion

        #region Fonctions publiques
        /// <summary>
        /// Lit une chaîne
        /// </summary>
        /// <param name="pSection">Section</param>
        /// <param name="pCle">Clé</param>
        /// <param name="pDefaut">Valeur si la clé est absente</param>
        /// <returns>Valeur lue</returns>
        public string GetChaine(string pSection, string pCle, string pDefaut)
        {
            Dictionary<string, string> section;
            string valeur;
            if (_sections.TryGetValue(pSection, out section) && section.TryGetValue(pCle, out valeur))
                return valeur;
            return pDefaut;
        }

        /// <summary>
        /// Lit un entier
        /// </summary>
        /// <param name="pSection">Section</param>
        /// <param name="pCle">Clé</param>
        /// <param name="pDefaut">Valeur si la clé est absente ou non numérique</param>
        /// <returns>Valeur lue</returns>
        public int GetInt(string pSection, string pCle, int pDefaut)
        {
            int valeur;
            if (int.TryParse(GetChaine(pSection, pCle, null), out valeur))
                return valeur;
            return pDefaut;
        }
        #endregion
    }
}
