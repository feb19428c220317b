using System.Collections.Generic;

namespace VALVIDEX.Global.Metier.Modeles.Ged
{
    /// <summary>
    /// Outil sur la valeur Emis / Reçu.
    /// </summary>
    public static class EmisRecuOutil
    {
        /// <summary>
        /// Renvoie la liste des valeurs Emis / Reçu avec leur libellé.
        /// </summary>
        public static List<KeyValuePair<EmisRecuValeur, string>> ListeEmisRecu
        {
            get
            {
				// A new list is built on each read, so the callers below can modify it without
				// affecting other callers.
				return new List<KeyValuePair<EmisRecuValeur, string>>
                           {
                               new KeyValuePair<EmisRecuValeur, string>(EmisRecuValeur.Emis, "Emis"),
                               new KeyValuePair<EmisRecuValeur, string>(EmisRecuValeur.Recu, "Reçu")
                           };
            }
        }

        /// <summary>
        /// Renvoie la liste des valeurs Emis / Reçu précédée de la valeur Inconnue au libellé vide.
        /// </summary>
        public static List<KeyValuePair<EmisRecuValeur, string>> ListeEmisRecuAvecValeurInconnue
        {
            get
            {
                List<KeyValuePair<EmisRecuValeur, string>> l = ListeEmisRecu;
                // The insertion at index 0 is safe only because ListeEmisRecu returns a new list
                // every time. The empty label puts Inconnu first in a selection list.
                l.Insert(0, new KeyValuePair<EmisRecuValeur, string>(EmisRecuValeur.Inconnu, ""));
                return l;
            }
        }

        /// <summary>
        /// Renvoie le dictionnaire adapté aux transformations enum vers libellé.
        /// </summary>
        public static Dictionary<EmisRecuValeur, string> DictionnaireEmisRecu
        {
            get
            {
                // This is rebuilt on each call and does not contain Inconnu, so looking up Inconnu
                // throws.
                Dictionary<EmisRecuValeur, string> d = new Dictionary<EmisRecuValeur, string>();
                foreach (KeyValuePair<EmisRecuValeur, string> k in ListeEmisRecu)
                {
                    d.Add(k.Key, k.Value);
                }
                return d;
            }
        }
    }
}
