using System.Collections.Generic;

namespace VALVIDEX.Framework.Commun.Outils
{
    /// <summary>
    /// File d'attente partagée entre plusieurs threads
    /// </summary>
    /// <typeparam name="T">Type des éléments de la file</typeparam>
    public class VALVIDEXQueue<T>
    {
        #region Variables de classe
        private readonly Queue<T> _file = new Queue<T>();
        private readonly object _syncRoot = new object();
        #endregion

        #region Propriétés
        /// <summary>
        /// Nombre d'éléments dans la file
        /// </summary>
        public int Count
        {
            get
            {
                lock (_syncRoot)
                {
                    return _file.Count;
                }
            }
        }
        #endregion

        #region Fonctions publiques
        /// <summary>
        /// Ajoute un élément en fin de file
        /// </summary>
        /// <param name="pElement">Elément</param>
        public void Enqueue(T pElement)
        {
            lock (_syncRoot)
            {
                _file.Enqueue(pElement);
            }
        }

        /// <summary>
        /// Retire et retourne l'élément en tête de file
        /// </summary>
        /// <returns>Elément</returns>
        public T Dequeue()
        {
            lock (_syncRoot)
            {
                return _file.Dequeue();
            }
        }

        /// <summary>
        /// Indique si la file contient l'élément
        /// </summary>
        /// <param name="pElement">Elément</param>
        /// <returns>true si l'élément est dans la file</returns>
        public bool Contains(T pElement)
        {
            lock (_syncRoot)
            {
                return _file.Contains(pElement);
            }
        }
        #endregion
    }
}
