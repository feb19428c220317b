/*
 * Takes the writer lock when built and releases it on Dispose, so a using block has exclusive
 * access over readers and writers.
 */
using System;
using System.Threading;

namespace VALVIDEX.Framework.Commun.Outils.Sync
{
    public class VALVIDEXWriterLock : VALVIDEXLock, IDisposable
    {
        public VALVIDEXWriterLock() : base() { _lock.AcquireWriterLock(_delai); }
        public VALVIDEXWriterLock(ReaderWriterLock pWriterLock) : base(pWriterLock) { _lock.AcquireWriterLock(_delai); }

        void IDisposable.Dispose()
        {
            _lock.ReleaseWriterLock();
        }
    }
}
