/*
 * Wraps a private List of VALVIDEXTreeNodeAssistant and exposes it through both the generic and
 * the non-generic list interfaces, so tools that only work with IList can still read and edit it.
 * The generic members forward straight to the inner list, along with its exceptions for bad
 * indexes. The non-generic members first try an as-cast and treat null or a value of any other
 * type as absent: lookups answer false or -1, and Insert, Remove and the indexer setter change
 * nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VALVIDEX.Framework.Win.Composants
{
    /// <summary>
    ///  Cette classe permet de creer une collection de VALVIDEXTreeNodeAssistant.
    ///  En les sérialisant, c'est la seule façon qu'ils seront visibles dans le générateur d'interfaces en propriété.
    /// </summary>
    public class VALVIDEXTreeNodeAssistantCollection : IList, System.Collections.Generic.IList<VALVIDEXTreeNodeAssistant>
    {
        #region Variables locales

        /// <summary>
        /// This list is the only storage, and SyncRoot returns this same instance, so code that
        /// locks on SyncRoot locks on this list.
        /// </summary>
        private List<VALVIDEXTreeNodeAssistant> _liste = new List<VALVIDEXTreeNodeAssistant>();

        #region VALVIDEXTreeNodeAssistantCollection : IList<TreeNode> Members

        #region IList<TreeNode> Members

        public int IndexOf(VALVIDEXTreeNodeAssistant item)
        {
            return _liste.IndexOf(item);
        }

        /// <summary>
        /// Index may equal Count to append at the end; any index outside 0..Count makes the list
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        public void Insert(int index, VALVIDEXTreeNodeAssistant item)
        {
            _liste.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            _liste.RemoveAt(index);
        }

        public VALVIDEXTreeNodeAssistant this[int index]
        {
            get
            {
                return _liste[index];
            }
            set
            {
                _liste[index] = value;
            }
        }

        #endregion

        #region ICollection<TreeNode> Members

        /// <summary>
        /// Unlike Add(object), this overload stores a null item as it is, so the list can hold null
        /// entries that the object-based Contains and IndexOf never report.
        /// </summary>
        public void Add(VALVIDEXTreeNodeAssistant item)
        {
            _liste.Add(item);
        }

        public void Clear()
        {
            _liste.Clear();
        }

        public bool Contains(VALVIDEXTreeNodeAssistant item)
        {
            return _liste.Contains(item);
        }

        public void CopyTo(VALVIDEXTreeNodeAssistant[] array, int arrayIndex)
        {
            _liste.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return _liste.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(VALVIDEXTreeNodeAssistant item)
        {
            return _liste.Remove(item);
        }

        #endregion

        #region IEnumerable<TreeNode> Members

        public IEnumerator<VALVIDEXTreeNodeAssistant> GetEnumerator()
        {
            return _liste.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _liste.GetEnumerator();
        }

        #endregion


        /// <summary>
        /// Appends the array's items in order after the existing ones; a null array makes
        /// List.AddRange throw ArgumentNullException, while null elements inside the array are
        /// kept.
        /// </summary>
        public void AddRange(VALVIDEXTreeNodeAssistant[] pTreeNode)
        {
            _liste.AddRange(pTreeNode);
        }

        #endregion

        #endregion

        #region VALVIDEXTreeNodeAssistantCollection : IList Members

        #region IList Members

        /// <summary>
        /// Non-generic Add skips silently any value that is null or not a VALVIDEXTreeNodeAssistant
        /// and returns -1 instead of an index, so callers must check for -1.
        /// </summary>
        public int Add(object value)
        {
            VALVIDEXTreeNodeAssistant item = value as VALVIDEXTreeNodeAssistant;
            if (item != null)
            {
                _liste.Add(item);
                // Items always go to the end, so the new index is Count - 1; with 3 items before
                // the call, it returns 3.
                return _liste.Count - 1;
            }
            return -1;
        }

        public bool Contains(object value)
        {
            VALVIDEXTreeNodeAssistant item = value as VALVIDEXTreeNodeAssistant;
            if (item != null)
                return _liste.Contains(item);
            return false;
        }

        public int IndexOf(object value)
        {
            VALVIDEXTreeNodeAssistant item = value as VALVIDEXTreeNodeAssistant;
            if (item != null)
                return _liste.IndexOf(item);
            return -1;
        }

        public void Insert(int index, object value)
        {
            // A value that fails the cast is dropped without error, so a caller can only tell
            // whether the insert happened by checking Count.
            VALVIDEXTreeNodeAssistant item = value as VALVIDEXTreeNodeAssistant;
            if (item != null)
                _liste.Insert(index, item);
        }

        public bool IsFixedSize
        {
            get { return false; }
        }

        public void Remove(object value)
        {
            VALVIDEXTreeNodeAssistant item = value as VALVIDEXTreeNodeAssistant;
            if (item != null)
                _liste.Remove(item);
        }

        object IList.this[int index]
        {
            get
            {
                // The getter returns the stored item, even a null entry. Only the setter filters
                // by type, and it leaves the slot unchanged when the cast fails.
                return _liste[index];
            }
            set
            {
                VALVIDEXTreeNodeAssistant item = value as VALVIDEXTreeNodeAssistant;
                if (item != null)
                    _liste[index] = item;
            }
        }

        #endregion

        #region ICollection Members

        /// <summary>
        /// The copy throws unless the target array's element type accepts
        /// VALVIDEXTreeNodeAssistant.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            ((ICollection)_liste).CopyTo(array, index);
        }

        public bool IsSynchronized
        {
            get { return true; }
        }

        public object SyncRoot
        {
            // Returns the inner list itself, not a copy.
            get { return _liste; }
        }

        #endregion

        #endregion
    }
}
