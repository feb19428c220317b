/*
 * Pairs a text label with a value of any type; ToString returns the label, or the default type
 * name when the label is null or empty.
 */
using System;
using VALVIDEX.Framework.Commun.Contrats;

namespace VALVIDEX.Framework.Commun.Modeles
{
    [Serializable]
    public class ChartData<T> : IChartData<T>
    {
        private string _etiquette;
        private T _valeur;

        public string Etiquette
        {
            get { return _etiquette; }
            set { _etiquette = value; }
        }

        public T Valeur
        {
            get { return _valeur; }
            set { _valeur = value; }
        }

        public override string ToString()
        {
            // An empty label counts as missing, so it never shows as a blank string.
            if (!string.IsNullOrEmpty(this.Etiquette))
                return this.Etiquette;
            else
                return base.ToString();
        }

    }
}
