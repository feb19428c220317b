using System;
using System.Collections.Generic;

namespace VALVIDEX.Global.Metier.Modeles.GestionTiers
{
    /// <summary>
    /// Pairs of a third-party kind and its label for drop-down lists.
    /// </summary>
    public class TypeDeTiersOutil
    {
        /// <summary>
        /// Liste des types de tiers utilisables dans les listes déroulantes.
        /// Ne doit jamais contenir de valeur inconnue. Privilégier la méthode ListeNatureDocumentGedAvecValeurInconnue dans les cas nécessitant une valeur inconnue
        /// </summary>
        public static List<KeyValuePair<TypeDeTiersValeur, string>> ListeTypeDeTiers
        {
            // Builds a new list on every read, so callers may change the result without affecting
            // other callers.
            get
            {
                return new List<KeyValuePair<TypeDeTiersValeur, string>>()
                {
                    new KeyValuePair<TypeDeTiersValeur, string>(TypeDeTiersValeur.Banque, "Banque"),
                    new KeyValuePair<TypeDeTiersValeur, string>(TypeDeTiersValeur.Client,"Client"),
                    new KeyValuePair<TypeDeTiersValeur, string>(TypeDeTiersValeur.Creancier,"Autre créancier"),
                    new KeyValuePair<TypeDeTiersValeur, string>(TypeDeTiersValeur.Fournisseur,"Fournisseur"),
                    new KeyValuePair<TypeDeTiersValeur, string>(TypeDeTiersValeur.Salarie,"Salarié")
                };
            }
        }

        /// <summary>
        /// Retourne la liste des types de tiers avec la valeur "inconnue" reliée à une valeur vide.
        /// Méthode à utiliser en dernier recours, privilégier "ListeTypeDeTiers"
        /// </summary>
        public static List<KeyValuePair<TypeDeTiersValeur, string>> ListeNatureDocumentGedAvecValeurInconnue
        {
            // Relies on ListeTypeDeTiers returning a new list: the insertion must never change the
            // shared list. The unknown entry comes first with an empty label.
            get
            {
                var lListeType = ListeTypeDeTiers;
                lListeType.Insert(0,new KeyValuePair<TypeDeTiersValeur, string>(TypeDeTiersValeur.Inconnu, String.Empty));
                return lListeType;
            }
        }        

        /// <summary>
        /// Delegué de recherche pour les TypeDeTiersValeur: Fournisseur
        /// </summary>
        public static bool RechercheTypeTiersFournisseur(KeyValuePair<TypeDeTiersValeur, String> pPaire)
        {
            return (pPaire.Key == TypeDeTiersValeur.Fournisseur);
        }

        /// <summary>
        /// Delegué de recherche pour les TypeDeTiersValeur: Client
        /// </summary>
        public static bool RechercheTypeTiersClient(KeyValuePair<TypeDeTiersValeur, String> pPaire)
        {
            return (pPaire.Key == TypeDeTiersValeur.Client);
        }

        /// <summary>
        /// Delegué de recherche pour les TypeDeTiersValeur: Banque
        /// </summary>
        public static bool RechercheTypeTiersBanque(KeyValuePair<TypeDeTiersValeur, String> pPaire)
        {
            return (pPaire.Key == TypeDeTiersValeur.Banque);
        }
    }
}
