using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace VALVIDEX.Framework.Commun.Outils.Sync
{
    /// <summary>
    /// Gestion du multithreading une liste de collection d'objets
    /// </summary>
    /// <typeparam name="T">Type d'objet de la collection</typeparam>
    public class VALVIDEXList<T> : ICollection<T>
    {
        #region Attibut privé

        /// <summary>
        /// Holds the caller's list as passed in the second constructor, so code keeping that
        /// reference can change it without taking the lock.
        /// </summary>
        private readonly IList<T> _liste;
        readonly ReaderWriterLock _lockListe = new ReaderWriterLock();
        private object _syncRoot = new object();

        #endregion

        #region Gestion du multithreading à l'echelle de la collection

        public object SyncRoot
        {
            get
            {
                // The same object is returned for the lifetime of the collection.
                return _syncRoot;
            }
        }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Instancie la collection
        /// </summary>
        public VALVIDEXList()
        {
            using (new VALVIDEXWriterLock(_lockListe))
                _liste = new List<T>();
        }

        /// <summary>
        /// Wraps the given list rather than copying it; a null argument is accepted and fails only
        /// on first use.
        /// </summary>
        public VALVIDEXList(List<T> pListe)
        {
            using (new VALVIDEXWriterLock(_lockListe))
                _liste = pListe;
        }

        #endregion

        #region ICollection<T> Members

        /// <summary>
        /// Ajout d'un objet à la collection
        /// </summary>
        /// <param name="pItem">Objet à ajouter</param>
        public void Add(T pItem)
        {
            using (new VALVIDEXWriterLock(_lockListe))
                _liste.Add(pItem);
        }

        /// <summary>
        /// Réinitialise la collection
        /// </summary>
        public void Clear()
        {
            using (new VALVIDEXWriterLock(_lockListe))
                _liste.Clear();
        }

        /// <summary>
        /// Vérifie si la collection contient un objet donné
        /// </summary>
        /// <param name="pItem">Objet </param>
        /// <returns>Vrai si l'objet est dans la collection sinon faux</returns>
        public bool Contains(T pItem)
        {
            bool result = false;
            using (new VALVIDEXReaderLock(_lockListe))
                result = _liste.Contains(pItem);
            return result;
        }

        /// <summary>
        /// Copie les éléments de la collection courante a la position index d'un tableau d'objet
        /// </summary>
        /// <param name="pArray">Tableau d'objet à copier</param>
        /// <param name="pArrayIndex">Nombre d'élements à copier</param>
        public void CopyTo(T[] pArray, int pArrayIndex)
        {
            // Throws from the underlying list if the array is too short from pArrayIndex on; the
            // reader lock is still released by the using block.
            using (new VALVIDEXReaderLock(_lockListe))
                _liste.CopyTo(pArray, pArrayIndex);
        }

        /// <summary>
        /// Compte le nombre d'objet de la collection courante
        /// </summary>
        public int Count
        {
            get
            {
                // The -1 is never returned; it is overwritten under the lock or an exception
                // escapes.
                int result = -1;
                using (new VALVIDEXReaderLock(_lockListe))
                    result = _liste.Count;
                return result;
            }
        }

        /// <summary>
        /// Vérifie si la collection est en lecture seule
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                bool result = false;
                using (new VALVIDEXReaderLock(_lockListe))
                    result = _liste.IsReadOnly;
                return result;
            }
        }

        /// <summary>
        /// Supprime un objet donné de la collection
        /// </summary>
        /// <param name="pItem">Objet à supprimer</param>
        /// <returns>Vrai si l'objet est supprimé</returns>
        public bool Remove(T pItem)
        {
            bool result = false;
            using (new VALVIDEXWriterLock(_lockListe))
                result = _liste.Remove(pItem);
            return result;
        }

        /// <summary>
        /// Enumerateur sur la collection courante
        /// </summary>
        /// <returns>Un objet IEnumerator</returns>
        public IEnumerator<T> GetEnumerator()
        {
            // Iteration runs over a copy taken under the lock, so a concurrent Add or Remove
            // does not affect it.
            IEnumerator<T> result = null;
            using (new VALVIDEXReaderLock(_lockListe))
                result = _liste.ToList().GetEnumerator();
            return result;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            System.Collections.IEnumerator result = null;
            using (new VALVIDEXReaderLock(_lockListe))
                result = _liste.ToList().GetEnumerator();
            return result;
        }

        #endregion
    }
}
