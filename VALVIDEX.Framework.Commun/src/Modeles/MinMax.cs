using System;
using System.Xml.Serialization;

namespace VALVIDEX.Framework.Commun.Modeles
{
    /// <summary>
    /// Min and Max always come back ordered, whatever order the bounds were set in.
    /// </summary>
    [Serializable]
    public class MinMax<T> : IMinMax where T:IComparable
    {
        private T _min;
        private T _max;

        /// <summary>
        /// Permet de récupérer le plus petit entre le min et le max
        /// </summary>
        public T Min
        {
            get
            {
                // Example: with Min set to 5 and Max set to 2, Min returns 2 and Max returns 5.
                // Both bounds must be set before reading, because CompareTo is called on the
                // stored values.
                if (_max.CompareTo(_min) >= 0)
                {
                    return _min;
                }
                else
                {
                    return _max;
                }
            }
            set
            {
                _min = value;
            }
        }

        /// <summary>
        /// Permet de récuper le plus grand entre le min et le max
        /// </summary>
        public T Max
        {
            get
            {
                if (_min.CompareTo(_max) <= 0)
                {
                    return _max;
                }
                else
                {
                    return _min;
                }
            }
            set
            {
                _max = value;
            }
        }


        object IMinMax.Min
        {
            get
            {
                return Min;
            }
        }

        object IMinMax.Max
        {
            get { return Max; }
        }

        TypeCode IMinMax.TypeCode
        {
            // Reports the TypeCode of T, e.g. Int32 for MinMax<int>, so callers of the non-generic
            // interface can interpret the boxed bounds.
            get { return Type.GetTypeCode(typeof(T)); }
        }

        /// <summary>
        /// Créé une instance du min et max, initialise le min et le max.
        /// </summary>
        /// <param name="pMin">le min autorisé pour la valeur.</param>
        /// <param name="pMax">le max autorisé pour la valeur.</param>
        public MinMax(T pMin, T pMax)
        {
            Min = pMin;
            Max = pMax;
        }

        /// <summary>
        /// Leaves both bounds at default(T). For a reference type T they are null until set.
        /// </summary>
        public MinMax()
        {
        }
    }
}
