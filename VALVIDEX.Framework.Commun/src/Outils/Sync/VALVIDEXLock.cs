/*
 * Base for the scoped reader and writer locks: holds a fixed timeout and the ReaderWriterLock to
 * take, either a new one or one passed in and shared.
 */
using System.Threading;

namespace VALVIDEX.Framework.Commun.Outils.Sync
{
    public abstract class VALVIDEXLock
    {
        protected ReaderWriterLock _lock = new ReaderWriterLock();
        private object _syncRoot = new object();
        /// <summary>
        /// Timeout in milliseconds; acquiring throws once it runs out.
        /// </summary>
        protected readonly int _delai = 10000;
        public VALVIDEXLock() { _lock = new ReaderWriterLock(); }
        public VALVIDEXLock(ReaderWriterLock pReadWriterLock) { _lock = pReadWriterLock; }

        public object SyncRoot
        {
            get
            {
                return _syncRoot;
            }
        }
    }
}
