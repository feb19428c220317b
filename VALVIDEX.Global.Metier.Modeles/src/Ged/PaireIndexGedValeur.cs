using System;
namespace VALVIDEX.Global.Metier.Modeles.Ged
{
    /// <summary>
    /// Permet de définir une paire IndexGed valeur. Pour affecter les résultats de recherche sur un textbox
    /// </summary>
    [Serializable]
    public class PaireIndexGedValeur
    {
        /// <summary>
        /// Défintie le pair indexged valeur
        /// </summary>
        /// <param name="pIndexGed"></param>
        /// <param name="pValeur"></param>
        public PaireIndexGedValeur(IndexGedValeur pIndexGed, Object pValeur)
        {
            // TypeValeur stays null with this constructor, so consumers must cope with a pair of
            // unknown value type.
            IndexGed = pIndexGed;
            Valeur = pValeur;
        }

        /// <summary>
        /// Défintie le pair indexged valeur
        /// </summary>
        /// <param name="pIndexGed"></param>
        /// <param name="pValeur"></param>
        public PaireIndexGedValeur(IndexGedValeur pIndexGed, Object pValeur, Type pTypeValeur)
        {
            // The value is not checked against pTypeValeur, so the two can disagree.
            IndexGed = pIndexGed;
            Valeur = pValeur;
            TypeValeur = pTypeValeur;
        }

        /// <summary>
        /// Defini le constructeur par défaut
        /// </summary>
        public PaireIndexGedValeur()
        {
        }

        #region Variables

        private IndexGedValeur _indexGed;
        private object _valeur;
        private Type _typeValeur;

        #endregion

        #region Accesseurs

        /// <summary>
        /// Index GED
        /// </summary>
        public IndexGedValeur IndexGed
        {
            get { return _indexGed; }
            set { _indexGed = value; }
        }
        
        /// <summary>
        /// valeur
        /// </summary>
        public object Valeur
        {
            get { return _valeur; }
            set { _valeur = value; }
        }

        /// <summary>
        /// Récupère le type de la valeur
        /// </summary>
        public Type TypeValeur
        {
            get { return _typeValeur; }
            set { _typeValeur = value; }
        }

        #endregion
    }

}
