using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace VALVIDEX.Framework.Win.Outils
{
    /// <summary>
    /// Classer qui permet de trier et filtrer sur une liste.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [Serializable]
    public class VALVIDEXBindingList<T> : BindingList<T>
    {
        private bool _isSorted;
        private ListSortDirection _sortDirection;
        private PropertyDescriptor _sortProperty;
        private StringSearchModeValeur _searchMode;
        private StringComparison _searchComparison;

        /// <summary>
        /// Master copy of every item, kept apart from the filtered view. ApplyFilters rebuilds the
        /// view from it, and adds, removes, replacements and clears made outside filtering are
        /// mirrored into it.
        /// </summary>
        private IList<T> _originalSource;
        private bool _isFiltering;
        private IList<KeyValuePair<VALVIDEXBindingListFilterDelegate<T>,object>> _currentFilters;
        /// <summary>
        /// Initialise la classe.
        /// </summary>
        /// <param name="list"></param>
        public VALVIDEXBindingList(IList<T> list)
            : base(list)
        {
            //On enregistre la liste d'origine, afin de pouvoir appliquer
            //les filtres plusieurs fois sans biaiser la liste d'origine
            _originalSource = new List<T>(list);
        }
        /// <summary>
        /// Récupére où définit le mode de recherche sur la liste.
        /// </summary>
        public StringSearchModeValeur SearchMode
        {
            get { return _searchMode; }
            set { _searchMode = value; }
        }
        /// <summary>
        /// Récupére ou défini si la recherche doit tenir compte de la casse.
        /// </summary>
        public StringComparison SearchComparison
        {
            get { return _searchComparison; }
            set { _searchComparison = value; }
        }
        /// <summary>
        /// Donne le nombre d'objets enregistrés dans la liste d'origine (la liste avant le filtre).
        /// </summary>
        public int NombreObjetsOrigine
        {
            get { return _originalSource.Count;  }
        }
        /// <summary>
        /// Permet de faire une recherche sur un nom de propriété pour récupèrer
        /// l'index de l'élément.
        /// </summary>
        /// <param name="pPropertyName"></param>
        /// <param name="pValeur"></param>
        /// <returns></returns>
        public int Find(string pPropertyName, object pValeur)
        {
            PropertyDescriptorCollection _propColl = System.ComponentModel.TypeDescriptor.GetProperties(typeof(T));
            // An unknown property name gives null here, and FindCore then fails on prop.Name.
            PropertyDescriptor _prop = _propColl[pPropertyName];

            return this.FindCore(_prop, pValeur);
        }
        /// <summary>
        /// Permet de faire une recherche sur un nom de propriété pour récupèrer
        /// l'index de l'élément avec le mode de recherche.
        /// </summary>
        /// <param name="pPropertyName"></param>
        /// <param name="pValeur"></param>
        /// <param name="pSearchMode"></param>
        /// <returns></returns>
        public int Find(string pPropertyName, object pValeur, StringSearchModeValeur pSearchMode)
        {
            // The mode is stored, so it also applies to later searches.
            _searchMode = pSearchMode;
            PropertyDescriptorCollection _propColl = System.ComponentModel.TypeDescriptor.GetProperties(typeof(T));
            PropertyDescriptor _prop = _propColl[pPropertyName];

            return this.FindCore(_prop, pValeur);
        }
        /// <summary>
        /// Applique les filtres dans la liste.
        /// </summary>
        /// <param name="filters"></param>
        public void ApplyFilters(IList<KeyValuePair<VALVIDEXBindingListFilterDelegate<T>,object>> filters)
        {
            _currentFilters = filters;
            ApplyFilters();
        }
        private void ApplyFilters()
        {
            // While true, OnListChanged forwards nothing and RemoveItem and ClearItems leave
            // _originalSource alone, so rebuilding the view neither floods bound controls nor
            // shrinks the master copy.
            _isFiltering = true;

            try
            {
                //Réinitialisation de la sélection.
                if (this.Count != _originalSource.Count)
                {
                    // The view is refilled only when its count differs from the master copy; equal
                    // counts are taken to mean it already holds every item. While filtering,
                    // ClearItems leaves the master copy alone.
                    ClearItems();
                    foreach (T item in _originalSource)
                    {
                        this.Add(item);
                    }
                }
                //Passage des filtres.
                if (_currentFilters != null)
                {
                    // Filters combine as AND in list order: an item stays only if every delegate
                    // returns true for it with its paired value.
                    foreach (KeyValuePair<VALVIDEXBindingListFilterDelegate<T>, object> f in _currentFilters)
                    {
                        for (int i = 0; i < this.Count; i++)
                        {
                            T curItem = base[i];
                            if (!f.Key(curItem, f.Value))
                            {
                                this.Remove(curItem);
                                // Step back because Remove shifts the next item into index i,
                                // which would otherwise be skipped.
                                i--;
                            }
                        }
                    }
                }
                //Appliquer le dernier tri à la liste.
                if (_isSorted)
                {
                    // Refilling restores the master copy's order, so the last sort is reapplied.
                    ApplySortCore(_sortProperty, _sortDirection);
                }
            }
            finally
            {
                // ResetBindings raises its own Reset while _isFiltering is still true, so
                // OnListChanged swallows it. The flag is then cleared and one Reset goes through
                // the base, bypassing the filter check.
                ResetBindings();
                _isFiltering = false;
                base.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
            }
        }
        #region Sorting
        /// <summary>
        /// Indique si la liste est triée.
        /// </summary>
        protected override bool IsSortedCore
        {
            get { return _isSorted; }
        }
        /// <summary>
        /// Indique la direction du tri de la liste.
        /// </summary>
        protected override ListSortDirection SortDirectionCore
        {
            get { return _sortDirection; }
        }
        /// <summary>
        /// Indique sur quelle propriété se fait le tri.
        /// </summary>
        protected override PropertyDescriptor SortPropertyCore
        {
            get { return _sortProperty; }
        }
        /// <summary>
        /// Indique si le tri est supporté par la liste.
        /// </summary>
        protected override bool SupportsSortingCore
        {
            get { return true; }
        }
        /// <summary>
        /// Méthode permettant de supprimer le tri de la liste.
        /// </summary>
        protected override void RemoveSortCore()
        {
            _isSorted = false;
            _sortProperty = null;
        }
        #endregion
        #region Searching
        /// <summary>
        /// Indique que la liste prend en charge la recherche.
        /// </summary>
        protected override bool SupportsSearchingCore
        {
            get { return true; }
        }
        /// <summary>
        /// Effectue la recherche sur la liste.
        /// </summary>
        /// <param name="prop"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        protected override int FindCore(PropertyDescriptor prop, object key)
        {
            // Get the items list
            List<T> itemsList = this.Items as List<T>;
            // Items is the list given to the constructor. If that is not a List<T>, such as an
            // array, searching always returns -1.
            if (itemsList == null)
                return -1;

            // Search!
            foreach (T item in itemsList)
            {
                // Reads the property by name on each item's runtime type, not through prop. Items
                // whose value is null are skipped.
                object value = item.GetType().GetProperty(prop.Name).GetValue(item, null);
                if (value != null)
                {
                    string valeur = value.ToString();
                    bool trouve = false;
                    switch (SearchMode)
                    {
                        case StringSearchModeValeur.Exact:
                            // Exact uses ==, which is ordinal and case-sensitive whatever
                            // SearchComparison says. All modes compare ToString() text, so key
                            // must not be null.
                            trouve = (valeur == key.ToString());
                            break;
                        case StringSearchModeValeur.Contains:
                            trouve = valeur.IndexOf(key.ToString(), SearchComparison) >= 0;
                            break;
                        case StringSearchModeValeur.EndsWith:
                            trouve = valeur.EndsWith(key.ToString(),SearchComparison);
                            break;
                        case StringSearchModeValeur.StartsWith:
                            trouve = valeur.StartsWith(key.ToString(),SearchComparison);
                            break;
                    }
                    if(trouve)
                        return this.IndexOf(item);
                }
            }
            return -1;
        }
        #endregion


        /// <summary>
        /// Applique le tri
        /// </summary>
        /// <param name="prop"></param>
        /// <param name="direction"></param>
        protected override void ApplySortCore(PropertyDescriptor prop,
          ListSortDirection direction)
        {
            List<T> itemsList = this.Items as List<T>;
            // Sorting also needs Items to be a List<T>. Otherwise nothing is reordered and the
            // list reports itself unsorted.
            if (itemsList != null)
            {
                PropertyComparer<T> pc =
                    new PropertyComparer<T>(prop, direction);
                itemsList.Sort(pc);
                _sortProperty = prop;
                _sortDirection = direction;
                _isSorted = true;
            }
            else
            {
                _isSorted = false;
            }

            // Raise the ListChanged event so bound controls refresh their values.
            this.OnListChanged(new ListChangedEventArgs(
              ListChangedType.Reset, -1));
        }
        /// <summary>
        /// Supprime l'élément d'un index
        /// </summary>
        /// <param name="index"></param>
        protected override void RemoveItem(int index)
        {
            if (!_isFiltering)
            {
                // Outside filtering a removal is permanent: the item also leaves the master copy,
                // so the next ApplyFilters does not restore it.
                if (_originalSource.Contains(this[index]))
                    _originalSource.Remove(this[index]);
            }
            base.RemoveItem(index);
        }
        /// <summary>
        /// Vide la liste
        /// </summary>
        protected override void ClearItems()
        {
            // Outside filtering the master copy is emptied too, as RemoveItem does for one item.
            if (!_isFiltering)
            {
                _originalSource.Clear();
            }
            base.ClearItems();
        }
        /// <summary>
        /// Remplace l'élément d'un index
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        protected override void SetItem(int index, T item)
        {
            // Outside filtering the replacement is also made in the master copy.
            if (!_isFiltering && _originalSource.Contains(this[index]))
            {
                _originalSource[_originalSource.IndexOf(this[index])] = item;
            }
            base.SetItem(index, item);
        }
        /// <summary>
        /// Retransmet les enregistrements d'une liste
        /// </summary>
        /// <param name="e"></param>
        protected override void OnListChanged(ListChangedEventArgs e)
        {
            if (!_isFiltering)
            {
                base.OnListChanged(e);

                if (e.ListChangedType == ListChangedType.ItemAdded)
                {
                    if (!_originalSource.Contains(this[e.NewIndex]))
                    {
                        _originalSource.Add(this[e.NewIndex]);
                    }
                }
                if (e.ListChangedType == ListChangedType.ItemAdded ||
                  e.ListChangedType == ListChangedType.ItemChanged)
                {
                    if (_currentFilters != null)
                    {
                        foreach (KeyValuePair<VALVIDEXBindingListFilterDelegate<T>, object> f in _currentFilters)
                        {
                            // A new or edited item that fails any filter triggers a full
                            // re-filter, which drops it from the view; one rebuild covers every
                            // filter, hence the return.
                            if (!f.Key(this[e.NewIndex], f.Value))
                            {
                                ApplyFilters();
                                return;
                            }
                        }
                    }
                }
            }
        }
        [System.Runtime.Serialization.OnDeserialized]
        private void OnDeserialized(System.Runtime.Serialization.StreamingContext pContext)
        {
            // Iterate a copy because SetItem writes through the List<T> indexer, which would
            // invalidate an enumerator over Items. Every item is reassigned so the base list's
            // per-item handling runs again after deserialization.
            List<T> listItems = new List<T>(this.Items);
            int count = 0;
            foreach (T f in listItems)
            {
                SetItem(count++, f);
            }
        }
        /// <summary>
        /// Comparer pour le tri sur une propriété de l'objet à
        /// une certaine direction;
        /// </summary>
        /// <typeparam name="U"></typeparam>
        private class PropertyComparer<U> : IComparer<U>
        {
            private PropertyDescriptor _sortPropertyCore;
            private ListSortDirection _sortDirectionCore;
            /// <summary>
            /// Construit une comparaison
            /// </summary>
            /// <param name="sortPropertyCore"></param>
            /// <param name="sortDirectionCore"></param>
            public PropertyComparer(PropertyDescriptor sortPropertyCore,
                ListSortDirection sortDirectionCore)
            {
                _sortPropertyCore = sortPropertyCore;
                _sortDirectionCore = sortDirectionCore;
            }
            /// <summary>
            /// Compare deux objets
            /// </summary>
            /// <param name="pObj1"></param>
            /// <param name="pObj2"></param>
            /// <returns></returns>
            public int Compare(U pObj1, U pObj2)
            {
                object _valeurObj1 = pObj1.GetType().GetProperty(
                    _sortPropertyCore.Name).GetValue(pObj1, null);
                object _valeurObj2 = pObj2.GetType().GetProperty(
                    _sortPropertyCore.Name).GetValue(pObj2, null);
                // Nulls sort after non-null values when ascending and before them when descending,
                // because the result is negated below.
                int _sortDirection;
                //On vérifie si les valeurs des propriétés existent        
                if (_valeurObj1 == null && _valeurObj2 == null)
                {
                    _sortDirection =  0;
                }
                else if (_valeurObj1 == null && _valeurObj2 != null)
                {
                    _sortDirection = 1;
                }
                else if (_valeurObj1 != null && _valeurObj2 == null)
                {
                    _sortDirection = -1;
                }
                else
                {
                    //Vérification si l'objet inhérite de icomparable.
                    if (_valeurObj1 is IComparable)
                    {
                        // Values must be comparable with each other; otherwise CompareTo may
                        // throw. Values that are not IComparable are compared by their ToString()
                        // text.
                        _sortDirection = ((IComparable)_valeurObj1).CompareTo(
                            _valeurObj2);
                    }
                    else
                    {
                        _sortDirection = _valeurObj1.ToString().CompareTo(
                            _valeurObj2.ToString());
                    }
                }
                if (_sortDirectionCore == ListSortDirection.Ascending)
                {
                    return _sortDirection;
                }
                else
                {
                    return -_sortDirection;
                }
            }
        }
    }
}
