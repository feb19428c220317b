namespace VALVIDEX.Framework.Win.Outils
{
    /// <summary>
    /// Filtre d'une VALVIDEXBindingList : garde l'élément quand il rend vrai pour la valeur associée.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="pElement">L'élément testé.</param>
    /// <param name="pValeur">La valeur associée au filtre.</param>
    public delegate bool VALVIDEXBindingListFilterDelegate<T>(T pElement, object pValeur);
}
