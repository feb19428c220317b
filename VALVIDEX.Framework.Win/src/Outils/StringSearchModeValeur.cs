namespace VALVIDEX.Framework.Win.Outils
{
    /// <summary>
    /// Mode de recherche d'une chaîne dans une VALVIDEXBindingList.
    /// </summary>
    public enum StringSearchModeValeur
    {
        /// <summary>
        /// La valeur est égale à la chaîne.
        /// </summary>
        Exact,
        /// <summary>
        /// La valeur contient la chaîne.
        /// </summary>
        Contains,
        /// <summary>
        /// La valeur se termine par la chaîne.
        /// </summary>
        EndsWith,
        /// <summary>
        /// La valeur commence par la chaîne.
        /// </summary>
        StartsWith
    }
}
