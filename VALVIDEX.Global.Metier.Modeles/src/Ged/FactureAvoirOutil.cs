/*
 * Builds display lists that pair each FactureAvoirValeur with its label, optionally preceded by an
 * Inconnu entry with an empty label, and a dictionary built from that extended list.
 */
using System;
using System.Collections.Generic;

namespace VALVIDEX.Global.Metier.Modeles.Ged
{
    /// <summary>
    /// Expose une liste utile à l'affichage ou pour convertir ce type en string facilement
    /// </summary>
    public static class FactureAvoirOutil
    {
        /// <summary>
        /// A fresh list is built on every read, so callers may change it freely; the variant below
        /// relies on this to insert an entry without altering later reads.
        /// </summary>
        public static List<KeyValuePair<FactureAvoirValeur, String>> ListeFactureAvoir
        {
            get
            {
                return new List<KeyValuePair<FactureAvoirValeur, String>>()
                {
                    new KeyValuePair<FactureAvoirValeur, string>(FactureAvoirValeur.Facture, "Facture"),
                    new KeyValuePair<FactureAvoirValeur, string>(FactureAvoirValeur.Avoir, "Avoir")
                };
            }
        }

        public static List<KeyValuePair<FactureAvoirValeur, String>> ListeFactureAvoirAvecValeurInconnue
        {
            get
            {
                List<KeyValuePair<FactureAvoirValeur, String>> liste = ListeFactureAvoir;
                // Insertion en tête de liste
                liste.Insert(0, new KeyValuePair<FactureAvoirValeur, string>(FactureAvoirValeur.Inconnu, String.Empty));
                return liste;
            }
        }

        /// <summary>
        /// Keys follow the extended list: Inconnu maps to an empty string, Facture to "Facture" and
        /// Avoir to "Avoir".
        /// </summary>
        public static Dictionary<FactureAvoirValeur, String> DictionnaireFactureAvoirAvecValeurInconnue
        {
            get
            {
                Dictionary<FactureAvoirValeur, String> dico = new Dictionary<FactureAvoirValeur, string>();
                foreach (KeyValuePair<FactureAvoirValeur, String> paire in ListeFactureAvoirAvecValeurInconnue)
                {
                    dico.Add(paire.Key, paire.Value);
                }
                return dico;
            }
        }
    }
}
