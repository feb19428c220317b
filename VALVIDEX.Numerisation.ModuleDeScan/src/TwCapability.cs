/*
 * Holds a capability record with sequential 2-byte packing for passing to scanner calls. The value
 * constructor allocates a movable memory block holding a type code and a 4-byte value. Valeur
 * locks that block again to read the value back, and Dispose frees it.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace VALVIDEX.Numerisation.ModuleDeScan
{
    /// <summary>
    /// Классы разметки памяти для работы твэйн-сканера
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    internal class TwCapability : IDisposable
    {
        public short Cap;
        public short ConType;
        public IntPtr Handle;
        private IntPtr pv;
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="cap">Новый контейнер</param>
        public TwCapability(TwCap cap)
        {
            Cap = (short)cap;
            // Handle stays IntPtr.Zero with this constructor, so Dispose has nothing to free.
            ConType = -1;
        }
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="cap">Устанавливаемое свойство</param>
        /// <param name="sval">Новое значение</param>
        /// <param name="type">Тип значения</param>
        public TwCapability(TwCap cap, int sval, TwType type)
        {
            Cap = (short)cap;
            ConType = 5;
            // Six bytes: the 2-byte type code at offset 0, then the 4-byte value at offset 2.
            Handle = ParametrerScanner.GlobalAlloc(0x42, 2 + 4);
            pv = ParametrerScanner.GlobalLock(Handle);
            Marshal.WriteInt16(pv, 0, (short)type);
            Marshal.WriteInt32(pv, 2, sval);
            ParametrerScanner.GlobalUnlock(Handle);
        }
        ~TwCapability()
        {
        }

        /// <summary>
        /// Explicit implementation, so callers must cast to IDisposable to release the block.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (Handle != IntPtr.Zero)
            {
                ParametrerScanner.GlobalFree(Handle);
            }
        }

        public int Valeur
        {
            get
            {
                // The block is locked for each read and unlocked right after.
                pv = ParametrerScanner.GlobalLock(Handle);
                int v = Marshal.ReadInt32(pv, 2);
                ParametrerScanner.GlobalUnlock(Handle);
                return v;
            }
        }
    }
}
