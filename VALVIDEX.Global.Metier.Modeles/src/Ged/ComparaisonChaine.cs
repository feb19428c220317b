using System;

namespace VALVIDEX.Global.Metier.Modeles.Ged
{
    /// <summary>
    /// Modèle du métier permettant la comparaison d'une chaîne de caractère.
    /// </summary>
    [Serializable()]
    public class ComparaisonChaine
    {
        #region Variables et propriétés publiques

        /// <summary>
        /// Nothing is computed here. The caller applies ComparaisonAEffectuer to ValeurAComparer.
        /// </summary>
        private ComparaisonValeur _comparaisonAEffectuer;

        /// <summary>
        /// Valeur de comparaison à appliquer.
        /// </summary>
        public ComparaisonValeur ComparaisonAEffectuer
        {
            get { return _comparaisonAEffectuer; }
            set { _comparaisonAEffectuer = value; }
        }

        private string _valeurAComparer;

        /// <summary>
        /// Chaîne de caractère à comparer.
        /// </summary>
        public string ValeurAComparer
        {
            get { return _valeurAComparer; }
            set { _valeurAComparer = value; }
        }

        #endregion

        #region Constructeurs 

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="ComparaisonChaine"/>.
        /// </summary>
        /// <param name="pComparaison">Valeur de comparaison à appliquer.</param>
        /// <param name="pChaine">Chaîne de caractère à comparer.</param>
        public ComparaisonChaine(ComparaisonValeur pComparaison, string pChaine)
        {
            // The string may be null or empty, and how those cases are handled is up to the code
            // that performs the comparison.
            _comparaisonAEffectuer = pComparaison;
            _valeurAComparer = pChaine;
        }
        #endregion
    }
}
