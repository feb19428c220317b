/*
 * Takes a reader lock when built and releases it on Dispose, so a using block holds shared read
 * access for its body.
 */
using System;
using System.Threading;

namespace VALVIDEX.Framework.Commun.Outils.Sync
{
    public class VALVIDEXReaderLock : VALVIDEXLock, IDisposable
    {
        public VALVIDEXReaderLock() : base() { _lock.AcquireReaderLock(_delai); }
        public VALVIDEXReaderLock(ReaderWriterLock pReadWriterLock) : base(pReadWriterLock) { _lock.AcquireReaderLock(_delai); }

        void IDisposable.Dispose()
        {
            _lock.ReleaseReaderLock();
        }
    }
}
