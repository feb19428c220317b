using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace VALVIDEX.Framework.Commun.Modeles
{
    /// <summary>
    /// Classe permettant de stocker les données pour un Chart
    /// </summary>
    [Serializable]
    public class SerieChartData<T>
    {
        #region Variables de classe
        private List<string> _abscisse;
        /// <summary>
        /// Five fixed series, indexed 0 to 4, each paired with the matching EtiquetteSerie label.
        /// </summary>
        private List<ChartData<T>> _liste0;
        private List<ChartData<T>> _liste1;
        private List<ChartData<T>> _liste2;
        private List<ChartData<T>> _liste3;
        private List<ChartData<T>> _liste4;        
        #endregion

        #region Propriétés
        /// <summary>
        /// Accède au nom de la série
        /// </summary>
        public string NomSerie { get; set; }
        /// <summary>
        /// Accède à l'étiquette de la première série
        /// </summary>
        public string EtiquetteSerie0 { get; set; }
        /// <summary>
        /// Accède à l'étiquette de la deuxième série
        /// </summary>
        public string EtiquetteSerie1 { get; set; }
        /// <summary>
        /// Accède à l'étiquette de la troisième série
        /// </summary>
        public string EtiquetteSerie2 { get; set; }
        /// <summary>
        /// Accède à l'étiquette de la quatrième série
        /// </summary>
        public string EtiquetteSerie3 { get; set; }
        /// <summary>
        /// Accède à l'étiquette de la cinquième série
        /// </summary>
        public string EtiquetteSerie4 { get; set; }
        /// <summary>
        /// Accède à la première série
        /// </summary>
        public List<ChartData<T>> Liste0
        {
            get
            {
                // Created on first read, so the getter never returns null. Assigning null resets
                // the list to a new empty one on the next read.
                return _liste0 ?? (_liste0 = new List<ChartData<T>>());
            }
            set { _liste0 = value; }
        }
        /// <summary>
        /// Accède à la deuxième série
        /// </summary>
        public List<ChartData<T>> Liste1
        {
            get
            {
                return _liste1 ?? (_liste1 = new List<ChartData<T>>());
            }
            set { _liste1 = value; }
        }
        /// <summary>
        /// Accède à la troisième série
        /// </summary>
        public List<ChartData<T>> Liste2
        {
            get
            {
                return _liste2 ?? (_liste2 = new List<ChartData<T>>());
            }
            set { _liste2 = value; }
        }
        /// <summary>
        /// Accède à la quatrième série
        /// </summary>
        public List<ChartData<T>> Liste3
        {
            get
            {
                return _liste3 ?? (_liste3 = new List<ChartData<T>>());
            }
            set { _liste3 = value; }
        }
        /// <summary>
        /// Accède à la cinquième série
        /// </summary>
        public List<ChartData<T>> Liste4
        {
            get
            {
                return _liste4 ?? (_liste4 = new List<ChartData<T>>());
            }
            set { _liste4 = value; }
        }
        /// <summary>
        /// Accède à la liste d'abscisse
        /// </summary>
        public List<string> Abscisse
        {
            get
            {
                // Unlike the series lists, it is not created lazily, so it can be null.
                return _abscisse;
            }
            set
            {
                _abscisse = value;
            }
        }
        /// <summary>
        /// indique le type
        /// </summary>
        public Type TypeSerie
        {
            get
            {
                // Exposes T for code that handles the series without knowing its generic argument.
                return typeof(T);
            }
        }


        #endregion
    }
}
