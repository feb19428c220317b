/*
 * Constants and memory layouts for talking to the TWAIN source manager through P/Invoke. The enums
 * give the data group, argument type, message, return code and capability values, and the
 * structures mirror the TWAIN records passed by pointer. Every structure uses Pack = 2 to match
 * the two-byte packing of the TWAIN headers. Fields must not be reordered, resized or added, or
 * the native layout no longer matches.
 */
using System;
using System.Runtime.InteropServices;

namespace VALVIDEX.Numerisation.ModuleDeScan
{
    /// <summary>
    /// Déclarations TWAIN (twain.h, spécification TWAIN 1.9) utilisées par ParametrerScanner pour dialoguer
    /// avec le gestionnaire de sources twain_32.dll (DSM_Entry).
    /// </summary>
    [Flags]
    internal enum TwDG : uint
    {
        /// <summary>
        /// Flags, so groups can be combined: Control | Image gives 0x0003.
        /// </summary>
        Control = 0x0001,
        Image = 0x0002
    }

    /// <summary>
    /// Types d'arguments (DAT_xxxx)
    /// </summary>
    internal enum TwDAT : ushort
    {
        Capability = 0x0001,
        Event = 0x0002,
        Identity = 0x0003,
        Parent = 0x0004,
        PendingXfers = 0x0005,
        Status = 0x0008,
        UserInterface = 0x0009,
        ImageInfo = 0x0101,
        ImageNativeXfer = 0x0104
    }

    /// <summary>
    /// Messages (MSG_xxxx)
    /// </summary>
    internal enum TwMSG : ushort
    {
        Null = 0x0000,
        Get = 0x0001,
        GetDefault = 0x0003,
        Set = 0x0006,
        Reset = 0x0007,
        XFerReady = 0x0101,
        CloseDSReq = 0x0102,
        CloseDSOk = 0x0103,
        DeviceEvent = 0x0104,
        OpenDSM = 0x0301,
        CloseDSM = 0x0302,
        OpenDS = 0x0401,
        CloseDS = 0x0402,
        UserSelect = 0x0403,
        DisableDS = 0x0501,
        EnableDS = 0x0502,
        ProcessEvent = 0x0601,
        EndXfer = 0x0701
    }

    /// <summary>
    /// Codes retour (TWRC_xxxx)
    /// </summary>
    internal enum TwRC : ushort
    {
        Success = 0x0000,
        Failure = 0x0001,
        CheckStatus = 0x0002,
        Cancel = 0x0003,
        DSEvent = 0x0004,
        NotDSEvent = 0x0005,
        XferDone = 0x0006
    }

    /// <summary>
    /// Capacités (CAP_xxxx, ICAP_xxxx)
    /// </summary>
    internal enum TwCap : ushort
    {
        XferCount = 0x0001,
        IPixelType = 0x0101,
        CAP_DUPLEXENABLED = 0x1013,
        IBrightness = 0x1101,
        IContrast = 0x1103,
        IXResolution = 0x1118,
        IYResolution = 0x1119,
        ISupportedSizes = 0x1122,
        ICAP_THRESHOLD = 0x1123
    }

    /// <summary>
    /// Types des valeurs de conteneur (TWTY_xxxx)
    /// </summary>
    internal enum TwType : ushort
    {
        Int16 = 0x0001,
        Bool = 0x0006,
        Fix32 = 0x0007
    }

    /// <summary>
    /// Formats de papier (TWSS_xxxx) de ICAP_SUPPORTEDSIZES
    /// </summary>
    public enum ISupportedSizes_Valeur
    {
        /// <summary>
        /// Numbers match the TWSS codes exchanged with the source, so they must not be renumbered;
        /// no member has the value 8.
        /// </summary>
        NONE = 0,
        A4LETTER = 1,
        B5LETTER = 2,
        USLETTER = 3,
        USLEGAL = 4,
        A5 = 5,
        B4 = 6,
        B6 = 7,
        USLEDGER = 9,
        USEXECUTIVE = 10,
        A3 = 11,
        B3 = 12,
        A6 = 13,
        C4 = 14,
        C5 = 15,
        C6 = 16
    }

    /// <summary>
    /// TW_VERSION
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2, CharSet = CharSet.Ansi)]
    internal struct TwVersion
    {
        /// <summary>
        /// Four shorts followed by the 34-byte Info buffer make 42 bytes, embedded inline in
        /// TwIdentity.
        /// </summary>
        public short MajorNum;
        public short MinorNum;
        public short Language;
        public short Country;
        /// <summary>
        /// ByValTStr with SizeConst 34 is a fixed inline 34-byte ANSI buffer; a longer string is
        /// cut and the last byte holds the terminator, which leaves 33 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 34)]
        public string Info;
    }

    /// <summary>
    /// TW_IDENTITY : identité de l'application ou de la source
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2, CharSet = CharSet.Ansi)]
    internal class TwIdentity
    {
        /// <summary>
        /// Id is pointer-sized, so every later field sits four bytes further along in a 64-bit
        /// process than in a 32-bit one.
        /// </summary>
        public IntPtr Id;
        public TwVersion Version;
        public short ProtocolMajor;
        public short ProtocolMinor;
        public int SupportedGroups;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 34)]
        public string Manufacturer;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 34)]
        public string ProductFamily;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 34)]
        public string ProductName;
    }

    /// <summary>
    /// TW_USERINTERFACE
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    internal class TwUserInterface
    {
        /// <summary>
        /// Both are 16-bit booleans: 1 shows the source's own dialog or makes it modal, 0 does not.
        /// </summary>
        public short ShowUI;
        public short ModalUI;
        public IntPtr ParentHand;
    }

    /// <summary>
    /// TW_STATUS
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    internal class TwStatus
    {
        public short ConditionCode;
        public short Reserved;
    }

    /// <summary>
    /// TW_EVENT : message Windows transmis à la source (MSG_PROCESSEVENT)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    internal struct TwEvent
    {
        public IntPtr EventPtr;
        /// <summary>
        /// After MSG_PROCESSEVENT, the source reports here the message it raised, such as XFerReady
        /// or CloseDSReq.
        /// </summary>
        public short Message;
    }

    /// <summary>
    /// TW_FIX32 : partie entière et fraction en 1/65536
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    internal struct TwFix32
    {
        public short Whole;
        public ushort Frac;

        public static explicit operator int(TwFix32 pValeur)
        {
            // Only the whole part is returned and Frac, counted in 1/65536 units, is dropped, so
            // Whole 300 with Frac 32768 (300.5) gives 300.
            return pValeur.Whole;
        }
    }

    /// <summary>
    /// TW_IMAGEINFO
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    internal class TwImageInfo
    {
        public TwFix32 XResolution;
        public TwFix32 YResolution;
        public int ImageWidth;
        public int ImageLength;
        public short SamplesPerPixel;
        /// <summary>
        /// Inline block of exactly eight shorts, as the record's fixed size requires.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public short[] BitsPerSample;
        public short BitsPerPixel;
        public short Planar;
        public short PixelType;
        public short Compression;
    }

    /// <summary>
    /// TW_PENDINGXFERS
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    internal class TwPendingXfers
    {
        public short Count;
        /// <summary>
        /// With Pack = 2, EOJ sits at offset 2, right after Count, with no padding up to four
        /// bytes.
        /// </summary>
        public int EOJ;
    }
}
