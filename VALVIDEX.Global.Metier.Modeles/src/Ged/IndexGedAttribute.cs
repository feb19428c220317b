using System;

namespace VALVIDEX.Global.Metier.Modeles.Ged
{
    /// <summary>
    /// Cet attribut est utilisé pour les propriétés d'un document ged afin de savoir si la propriété représente un index.
    /// De cette façon, on peut automatiser la création de la liste des paires index valeur d'un document.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class IndexGedAttribute : Attribute
    {
        private IndexGedValeur _indexGed;

        public IndexGedAttribute(IndexGedValeur pIndex)
        {
            // Each property carries at most one index (AllowMultiple is false), and that index is
            // the one used when pairs are built automatically.
            IndexGed = pIndex;
        }

        /// <summary>
        /// Index concerné
        /// </summary>
        public IndexGedValeur IndexGed
        {
            get
            {
                return _indexGed;
            }
            set
            {
                _indexGed = value;
            }
        }
    }
}
