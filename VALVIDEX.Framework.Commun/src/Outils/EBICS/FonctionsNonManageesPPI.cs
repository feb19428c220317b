/*
 * Gives managed code access to a native C library that comes in a 32-bit and a 64-bit build,
 * together with the constants, structs and delegate types whose layouts must match that library.
 * Every public method of NativeMethods asks EstSystemeExploitation64Bits which build to use and
 * passes its arguments unchanged to the matching private extern, returning any native result as
 * is. Callers fill Dialog, OrderParameters, ServerParameters and the pointer-and-length array
 * structs, pass them by reference or by pointer, and get native pointers back through ref IntPtr
 * outputs. The delete wrappers hand such pointers back to the library. No fields hold state
 * between calls, and the bitness check runs again on every call.
 */
using System;
using System.Runtime.InteropServices;

namespace VALVIDEX.Framework.Commun.Outils.EBICS
{
    /// <summary>
    /// Contient les fonctions d'appels non manageés et les définitions de struct correspondant au code C de DLL non managée
    /// </summary>
    public class FonctionsNonManageesPPI
    {
        /// <summary>
        /// Integer codes shared with the native library. Each value must equal the number the C
        /// side uses for the same meaning, because nothing here translates them. The key usage
        /// values 1, 2 and 4 occupy distinct bits. The trace levels rise from 0 for silent to 3 for
        /// debug.
        /// </summary>
        public class NativeConstants
        {
            /// <summary>
            /// Holds the same value, 1, as APIRESULT_FALSE and SENDRESULT_EBICS_EXCEPTION, so a
            /// bare 1 can only be read correctly when the caller knows which call produced it.
            /// </summary>
            public const Int32 EBICS_EXCEPTION = 1;
            /// <summary>
            /// API result codes run from 0 to 3, and 0 is the only one that means success.
            /// </summary>
            public const Int32 APIRESULT_OK = 0;
            public const Int32 APIRESULT_FALSE = 1;
            public const Int32 APIRESULT_EBICS_TECHNICAL_EXCEPTION = 2;
            public const Int32 APIRESULT_FATAL_ERROR = 3;
            /// <summary>
            /// The only negative constant here, so -1 cannot clash with any of the result codes,
            /// which all start at 0.
            /// </summary>
            public const Int32 EBICS_FALSE = -1;
            /// <summary>
            /// Send result codes reuse 0 to 2. Values 0 and 2 match APIRESULT_OK and
            /// APIRESULT_EBICS_TECHNICAL_EXCEPTION by name, but 1 means an exception here where it
            /// means false in the API family.
            /// </summary>
            public const Int32 SENDRESULT_OK = 0;
            public const Int32 SENDRESULT_EBICS_EXCEPTION = 1;
            public const Int32 SENDRESULT_EBICS_TECHNICAL_EXCEPTION = 2;

            /// <summary>
            /// Permet de créer un certificat avec un usage de signature EBICS X002
            /// </summary>
            public const Int32 CERTIFICATE_KEY_USAGE_X00 = 1;

            /// <summary>
            /// Permet de créer un certificat avec un usage d'authentification EBICS A005/A006
            /// </summary>
            public const Int32 CERTIFICATE_KEY_USAGE_A00 = 2;

            /// <summary>
            /// Permet de créer un certificat avec un usage de chiffrement EBICS E002
            /// </summary>
            public const Int32 CERTIFICATE_KEY_USAGE_E00 = 4;

            /// <summary>
            /// Aucune information détaillée
            /// </summary>
            public const Int32 TRACE_LEVEL_SILENT = 0;

            /// <summary>
            /// Comportement imprévu ou situation d’alerte (fin de licence, alerte serveur)
            /// </summary>
            public const Int32 TRACE_LEVEL_ERROR = 1;

            /// <summary>
            /// Appels aux fonctions de l’API Ebics C
            /// </summary>
            public const Int32 TRACE_LEVEL_API = 2;

            /// <summary>
            /// Émission subie d’information
            /// </summary>
            public const Int32 TRACE_LEVEL_DEBUG = 3;
        }

        /// <summary>
        /// Chooses between the x64 and the x86 native DLL for every wrapper below. The answer is
        /// not cached: each wrapper call reads the environment variable again and logs it, so a
        /// process that makes many native calls writes this value to the Ebics logger once per
        /// call.
        /// </summary>
        public static Boolean EstSystemeExploitation64Bits
        {
            get
            {
                // On Windows this variable is set per process, so a 32-bit process on 64-bit
                // Windows sees x86 here. The DLL chosen therefore follows the bitness of the
                // running process, and that matters because a process can only load native DLLs of
                // its own bitness.
                String sOsArch = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
                // Logs the raw value at each evaluation, before it is interpreted.
                Supervision.Diagnostics.Loggers.Ebics.Debug(sOsArch);
                // Compares at most the first three characters, ignoring case. For example, AMD64
                // compares AMD with x86, differs and gives true, while x86 or X86 compares equal,
                // gives 0 and so false. A null or empty value also gives false, so the x86 DLL is
                // used when the variable is missing.
                if (!String.IsNullOrEmpty(sOsArch) && String.Compare(sOsArch, 0, "x86", 0, 3, true) != 0)
                {
                    //64Bits
                    return true;
                }
                //32Bits
                return false;
            }
        }

        /// <summary>
        /// Liste des méthodes natives
        /// </summary>
        public class NativeMethods
        {
            #region Méthodes privées natives
            /// <summary>
            /// liste des méthodes privées natives (CAPI) à utiliser dans des wrappers publiques afin de gérer le cast vers des datatypes .Net
            /// </summary>
            #region DEPENDANCES MEMOIRE : deleteByteArray
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "deleteByteArray")]
            private static extern void deleteByteArray32(ref IntPtr byteArrayRef);

            /// <summary>
            /// Uses the same entry point as the declaration above, but in the x64 DLL. The C# names
            /// carry a 32 or 64 suffix because one class cannot hold two externs with the same name
            /// and signature. P/Invoke loads a DLL on the first call to one of its externs, so only
            /// the DLL for the running bitness has to be present.
            /// </summary>
            [DllImport("EbicsCApi_x64.dll", EntryPoint = "deleteByteArray")]
            private static extern void deleteByteArray64(ref IntPtr byteArrayRef);
            #endregion

            #region DEPENDANCES MEMOIRE : sendUpload
            /// <summary>
            /// Structs passed by ref reach the native side as pointers to the caller's data, and
            /// dataFilename crosses as a null-terminated ANSI copy. outResult is by ref so the
            /// native side can write a pointer to its result into the caller's variable. context is
            /// an opaque pointer that managed code never reads.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "sendUpload")]
            private static extern Int32 sendUpload32(ref Dialog dialog, ref OrderParameters orderParams, [In, MarshalAs(UnmanagedType.LPStr)] String dataFilename, ref Order order, ref OrderSignatureArray orderSignatures, ref PrevalidationDigestArray prevalidationDataDigest, ref AccountParametersArray prevalidationAccounts, ref IntPtr outResult, IntPtr context);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "sendUpload")]
            private static extern Int32 sendUpload64(ref Dialog dialog, ref OrderParameters orderParams, [In, MarshalAs(UnmanagedType.LPStr)] String dataFilename, ref Order order, ref OrderSignatureArray orderSignatures, ref PrevalidationDigestArray prevalidationDataDigest, ref AccountParametersArray prevalidationAccounts, ref IntPtr outResult, IntPtr context);
            #endregion

            #region DEPENDANCES MEMOIRE : sendFUL
            /// <summary>
            /// Takes the same inputs as sendUpload, plus the fileFormat and countryCode strings
            /// placed before dataFilename. P/Invoke binds arguments by position, so this order must
            /// match the C prototype exactly.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "sendFUL")]
            private static extern Int32 sendFUL32(ref Dialog dialog, ref OrderParameters orderParams, [In, MarshalAs(UnmanagedType.LPStr)] String fileFormat, [In, MarshalAs(UnmanagedType.LPStr)] String countryCode, [In, MarshalAs(UnmanagedType.LPStr)] String dataFilename, ref Order order, ref OrderSignatureArray orderSignatures, ref PrevalidationDigestArray prevalidationDataDigests, ref AccountParametersArray prevalidationAccounts, ref IntPtr outResult, IntPtr context);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "sendFUL")]
            private static extern Int32 sendFUL64(ref Dialog dialog, ref OrderParameters orderParams, [In, MarshalAs(UnmanagedType.LPStr)] String fileFormat, [In, MarshalAs(UnmanagedType.LPStr)] String countryCode, [In, MarshalAs(UnmanagedType.LPStr)] String dataFilename, ref Order order, ref OrderSignatureArray orderSignatures, ref PrevalidationDigestArray prevalidationDataDigests, ref AccountParametersArray prevalidationAccounts, ref IntPtr outResult, IntPtr context);
            #endregion

            #region DEPENDANCES MEMOIRE : sendFDL
            /// <summary>
            /// Passes no data file, signature array or prevalidation array. Instead it passes, by
            /// ref, a DownloadFileInfo that holds two ANSI strings, filename and tempDir.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "sendFDL")]
            private static extern Int32 sendFDL32(ref Dialog dialog, ref OrderParameters orderParams, [In, MarshalAs(UnmanagedType.LPStr)] String fileFormat, [In, MarshalAs(UnmanagedType.LPStr)] String countryCode, ref Order order, ref DownloadFileInfo downloadFileInfo, ref IntPtr outResult, IntPtr context);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "sendFDL")]
            private static extern Int32 sendFDL64(ref Dialog dialog, ref OrderParameters orderParams, [In, MarshalAs(UnmanagedType.LPStr)] String fileFormat, [In, MarshalAs(UnmanagedType.LPStr)] String countryCode, ref Order order, ref DownloadFileInfo downloadFileInfo, ref IntPtr outResult, IntPtr context);
            #endregion

            #region DEPENDANCES MEMOIRE : sendHAA
            /// <summary>
            /// Same shape as sendFDL, without the format, country and Order arguments.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "sendHAA")]
            private static extern Int32 sendHAA32(ref Dialog dialog, ref OrderParameters orderParams, ref DownloadFileInfo downloadFileInfo, ref IntPtr outResult, IntPtr context);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "sendHAA")]
            private static extern Int32 sendHAA64(ref Dialog dialog, ref OrderParameters orderParams, ref DownloadFileInfo downloadFileInfo, ref IntPtr outResult, IntPtr context);
            #endregion

            #region DEPENDANCES MEMOIRE : sendHCA
            /// <summary>
            /// Takes two key ByteArrays by ref, each a pointer to caller-held bytes plus their
            /// length, together with the order id and signature version strings.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "sendHCA")]
            private static extern Int32 sendHCA32(ref Dialog dialog, ref OrderParameters orderParams, [In, MarshalAs(UnmanagedType.LPStr)] String orderId, [In, MarshalAs(UnmanagedType.LPStr)] String signatureVersionSigKey, ref ByteArray userAuthenticationKey, ref ByteArray userEncryptionKey, ref IntPtr outResult, IntPtr context);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "sendHCA")]
            private static extern Int32 sendHCA64(ref Dialog dialog, ref OrderParameters orderParams, [In, MarshalAs(UnmanagedType.LPStr)] String orderId, [In, MarshalAs(UnmanagedType.LPStr)] String signatureVersionSigKey, ref ByteArray userAuthenticationKey, ref ByteArray userEncryptionKey, ref IntPtr outResult, IntPtr context);
            #endregion

            #region DEPENDANCES MEMOIRE : sendHCS
            /// <summary>
            /// Declared unsafe because orderParams is a raw OrderParameters pointer instead of a
            /// ref. Unlike a ref, a pointer can hold null. OrderParameters contains only Int64 and
            /// IntPtr fields, so it is blittable and can be addressed directly. The two signature
            /// method arguments are raw pointers that the caller prepares.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "sendHCS")]
            unsafe private static extern Int32 sendHCS32(ref Dialog dialog, OrderParameters* orderParams, [In, MarshalAs(UnmanagedType.LPStr)] String orderId, IntPtr signatureMethodOldPublicKey, IntPtr signatureMethodNewPublicKey, ref ByteArray publicSigKey, ref ByteArray publicAuthKey, ref ByteArray publicEncKey, ref IntPtr outResult, IntPtr context);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "sendHCS")]
            unsafe private static extern Int32 sendHCS64(ref Dialog dialog, OrderParameters* orderParams, [In, MarshalAs(UnmanagedType.LPStr)] String orderId, IntPtr signatureMethodOldPublicKey, IntPtr signatureMethodNewPublicKey, ref ByteArray publicSigKey, ref ByteArray publicAuthKey, ref ByteArray publicEncKey, ref IntPtr outResult, IntPtr context);
            #endregion

            #region DEPENDANCES MEMOIRE : sendHIA
            /// <summary>
            /// Takes no OrderParameters and no context pointer. The two keys go by ref as
            /// ByteArray, and their timestamps go as separate 64-bit integers, in the same order as
            /// the keys.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "sendHIA")]
            private static extern Int32 sendHIA32(ref Dialog dialog, [In, MarshalAs(UnmanagedType.LPStr)] String orderId, ref ByteArray userAuthenticationKey, ref ByteArray userEncryptionKey, Int64 userAuthenticationTimestamp, Int64 userEncryptionTimestamp, ref IntPtr outResult);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "sendHIA")]
            private static extern Int32 sendHIA64(ref Dialog dialog, [In, MarshalAs(UnmanagedType.LPStr)] String orderId, ref ByteArray userAuthenticationKey, ref ByteArray userEncryptionKey, Int64 userAuthenticationTimestamp, Int64 userEncryptionTimestamp, ref IntPtr outResult);
            #endregion

            #region DEPENDANCES MEMOIRE : sendINIH003
            /// <summary>
            /// EntryPoint keeps the exported name exact, while the C# names carry _32 and _64. It
            /// sends one signature key with its version string and a 64-bit timestamp. Like
            /// sendHIA, it takes no context argument.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "sendINIH003")]
            private static extern Int32 sendINIH003_32(ref Dialog dialog, [In, MarshalAs(UnmanagedType.LPStr)] String orderId, [In, MarshalAs(UnmanagedType.LPStr)] String signatureVersion, Int64 timestamp, ref ByteArray userSignanureKey, ref IntPtr outResult);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "sendINIH003")]
            private static extern Int32 sendINIH003_64(ref Dialog dialog, [In, MarshalAs(UnmanagedType.LPStr)] String orderId, [In, MarshalAs(UnmanagedType.LPStr)] String signatureVersion, Int64 timestamp, ref ByteArray userSignanureKey, ref IntPtr outResult);
            #endregion

            #region DEPENDANCES MEMOIRE : sendHPB
            /// <summary>
            /// The smallest send call: it takes only the Dialog, the slot for the result pointer
            /// and the context.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "sendHPB")]
            private static extern Int32 sendHPB32(ref Dialog dialog, ref IntPtr outResult, IntPtr context);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "sendHPB")]
            private static extern Int32 sendHPB64(ref Dialog dialog, ref IntPtr outResult, IntPtr context);
            #endregion

            #region DEPENDANCES MEMOIRE : sendPUB
            /// <summary>
            /// Like sendHCS, takes OrderParameters through a raw pointer, so a caller needs an
            /// unsafe context and a struct that cannot move, such as a local variable or a fixed
            /// block. Both signature versions cross as ANSI strings, and the creation timestamp
            /// crosses as an Int64.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "sendPUB")]
            unsafe private static extern Int32 sendPUB32(ref Dialog dialog, OrderParameters* orderParams, [In, MarshalAs(UnmanagedType.LPStr)] String orderId, [In, MarshalAs(UnmanagedType.LPStr)] String signatureVersionOldKey, Int64 keyCreationTimestamp, [In, MarshalAs(UnmanagedType.LPStr)] String signatureVersionNewKey, ref ByteArray publicKey, ref IntPtr outResult, IntPtr context);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "sendPUB")]
            unsafe private static extern Int32 sendPUB64(ref Dialog dialog, OrderParameters* orderParams, [In, MarshalAs(UnmanagedType.LPStr)] String orderId, [In, MarshalAs(UnmanagedType.LPStr)] String signatureVersionOldKey, Int64 keyCreationTimestamp, [In, MarshalAs(UnmanagedType.LPStr)] String signatureVersionNewKey, ref ByteArray publicKey, ref IntPtr outResult, IntPtr context);
            #endregion

            #region DEPENDANCES MEMOIRE : generatePKCS12
            /// <summary>
            /// Every text input is an IntPtr instead of a marshaled String, so the caller converts
            /// each string to unmanaged memory beforehand and keeps it valid for the whole call.
            /// keyUsage takes one of the CERTIFICATE_KEY_USAGE values above. Two outputs come back
            /// through ref IntPtr: pkcs12 and returnCode.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "generatePKCS12")]
            private static extern Int32 generatePKCS12_32(IntPtr serialNumber, IntPtr commonName, IntPtr organisationalUnit, IntPtr organisation, IntPtr locality, IntPtr country, Int32 keyUsage, ref ByteArray keyId, IntPtr friendlyName, IntPtr password, ref IntPtr pkcs12, ref IntPtr returnCode);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "generatePKCS12")]
            private static extern Int32 generatePKCS12_64(IntPtr serialNumber, IntPtr commonName, IntPtr organisationalUnit, IntPtr organisation, IntPtr locality, IntPtr country, Int32 keyUsage, ref ByteArray keyId, IntPtr friendlyName, IntPtr password, ref IntPtr pkcs12, ref IntPtr returnCode);
            #endregion

            #region DEPENDANCES MEMOIRE : getCertificateFromPKCS12
            /// <summary>
            /// The PKCS#12 bytes go in as a ByteArray and the password as a raw pointer. The
            /// certificate and the return code come back as native pointers, which nothing here
            /// frees.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "getCertificateFromPKCS12")]
            private static extern Int32 getCertificateFromPKCS12_32(ref ByteArray pkcs12Data, IntPtr password, ref IntPtr certificate, ref IntPtr returnCode);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "getCertificateFromPKCS12")]
            private static extern Int32 getCertificateFromPKCS12_64(ref ByteArray pkcs12Data, IntPtr password, ref IntPtr certificate, ref IntPtr returnCode);
            #endregion

            #region DEPENDANCES MEMOIRE : getPrivateKeyFromPKCS12
            /// <summary>
            /// Works like getCertificateFromPKCS12, but hands back the private key through the same
            /// ref IntPtr pattern.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "getPrivateKeyFromPKCS12")]
            private static extern Int32 getPrivateKeyFromPKCS12_32(ref ByteArray pkcs12Data, IntPtr password, ref IntPtr privateKey, ref IntPtr returnCode);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "getPrivateKeyFromPKCS12")]
            private static extern Int32 getPrivateKeyFromPKCS12_64(ref ByteArray pkcs12Data, IntPtr password, ref IntPtr privateKey, ref IntPtr returnCode);
            #endregion

            #region DEPENDANCES MEMOIRE : getX002KeyDigest
            /// <summary>
            /// Takes a key described by a ByteArray. Both the digest and the return code come back
            /// as native pointers.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "getX002KeyDigest")]
            private static extern Int32 getX002KeyDigest32(ref ByteArray key, ref IntPtr digest, ref IntPtr returnCode);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "getX002KeyDigest")]
            private static extern Int32 getX002KeyDigest64(ref ByteArray key, ref IntPtr digest, ref IntPtr returnCode);
            #endregion

            #region DEPENDANCES MEMOIRE : decryptE001
            /// <summary>
            /// Returns its result pointer directly instead of an Int32 status, and has no separate
            /// return code argument.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "decryptE001")]
            private static extern IntPtr decryptE001_32(ref ByteArray privateKey, ref ByteArray encoded);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "decryptE001")]
            private static extern IntPtr decryptE001_64(ref ByteArray privateKey, ref ByteArray encoded);
            #endregion

            #region DEPENDANCES MEMOIRE : getCertificateChain
            /// <summary>
            /// ServerParameters goes by ref, so the marshaler makes temporary native copies of its
            /// ANSI string fields for the duration of the call. The certificate chain comes back as
            /// a native pointer.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "getCertificateChain")]
            private static extern Int32 getCertificateChain32(ref ServerParameters server, ref IntPtr certificateChain, ref IntPtr returnCode);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "getCertificateChain")]
            private static extern Int32 getCertificateChain64(ref ServerParameters server, ref IntPtr certificateChain, ref IntPtr returnCode);
            #endregion

            #region DEPENDANCES MEMOIRE : signA005
            /// <summary>
            /// Returns a status and has a separate return code slot, unlike signX002 below, which
            /// returns its signature pointer directly.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "signA005")]
            private static extern Int32 signA005_32(ref ByteArray privateKey, ref ByteArray digest, ref IntPtr signature, ref IntPtr capiReturnCode);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "signA005")]
            private static extern Int32 signA005_64(ref ByteArray privateKey, ref ByteArray digest, ref IntPtr signature, ref IntPtr capiReturnCode);
            #endregion

            #region DEPENDANCES MEMOIRE : signX002
            /// <summary>
            /// Has only two inputs and a pointer result, with no status or return code.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "signX002")]
            private static extern IntPtr signX002_32(ref ByteArray privateKey, ref ByteArray digest);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "signX002")]
            private static extern IntPtr signX002_64(ref ByteArray privateKey, ref ByteArray digest);
            #endregion

            #region DEPENDANCES MEMOIRE : verifyUrl
            /// <summary>
            /// Takes only the server parameters and reports through the Int32 status and the
            /// returnCode pointer.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "verifyUrl")]
            private static extern Int32 verifyUrl32(ref ServerParameters server, ref IntPtr returnCode);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "verifyUrl")]
            private static extern Int32 verifyUrl64(ref ServerParameters server, ref IntPtr returnCode);
            #endregion

            #region DEPENDANCES MEMOIRE : sendHEV
            /// <summary>
            /// Has the same signature as verifyUrl; only the entry point differs.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "sendHEV")]
            private static extern Int32 sendHEV32(ref ServerParameters server, ref IntPtr returnCode);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "sendHEV")]
            private static extern Int32 sendHEV64(ref ServerParameters server, ref IntPtr returnCode);
            #endregion

            #region DEPENDANCES MEMOIRE : deleteCApiReturnCode
            /// <summary>
            /// The delete entry points receive the address of the caller's IntPtr, not just its
            /// value, so the native side can act on the caller's variable and rewrite it. The
            /// library has separate delete functions for byte arrays, return codes and several
            /// kinds of result.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "deleteCApiReturnCode")]
            private static extern void deleteCApiReturnCode32(ref IntPtr resultRef);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "deleteCApiReturnCode")]
            private static extern void deleteCApiReturnCode64(ref IntPtr resultRef);
            #endregion

            #region DEPENDANCES MEMOIRE : deleteHIAResult
            /// <summary>
            /// Releases HIA results; it follows the same ref IntPtr pattern as the other delete
            /// functions.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "deleteHIAResult")]
            private static extern void deleteHIAResult32(ref IntPtr resultRef);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "deleteHIAResult")]
            private static extern void deleteHIAResult64(ref IntPtr resultRef);
            #endregion

            #region DEPENDANCES MEMOIRE : deleteHPBResult
            /// <summary>
            /// Releases HPB results in the same way.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "deleteHPBResult")]
            private static extern void deleteHPBResult32(ref IntPtr resultRef);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "deleteHPBResult")]
            private static extern void deleteHPBResult64(ref IntPtr resultRef);
            #endregion

            #region DEPENDANCES MEMOIRE : deleteINIResult
            /// <summary>
            /// Releases INI results in the same way.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "deleteINIResult")]
            private static extern void deleteINIResult32(ref IntPtr resultRef);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "deleteINIResult")]
            private static extern void deleteINIResult64(ref IntPtr resultRef);
            #endregion

            #region DEPENDANCES MEMOIRE : deleteResult
            /// <summary>
            /// Takes a generic result pointer by ref, like the more specific delete functions
            /// above.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "deleteResult")]
            private static extern void deleteResult32(ref IntPtr resultRef);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "deleteResult")]
            private static extern void deleteResult64(ref IntPtr resultRef);
            #endregion

            #region DEPENDANCES MEMOIRE : importAsn1Certificate
            /// <summary>
            /// The certificate bytes are described by a ByteArray, while alias and password are raw
            /// pointers that the caller prepares.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "importAsn1Certificate")]
            private static extern Int32 importAsn1Certificate32(IntPtr alias, [In] ref ByteArray asn1Certificate, IntPtr password, ref IntPtr returnCode);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "importAsn1Certificate")]
            private static extern Int32 importAsn1Certificate64(IntPtr alias, [In] ref ByteArray asn1Certificate, IntPtr password, ref IntPtr returnCode);
            #endregion

            #region DEPENDANCES MEMOIRE : createA005XmlSignatureFromFile
            /// <summary>
            /// sign is a Sign delegate passed by value, which the marshaler turns into a function
            /// pointer. The delegate stays alive only for the duration of the call, so if the
            /// native side keeps the pointer afterwards, the caller must hold a reference to the
            /// delegate.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "createA005XmlSignatureFromFile")]
            private static extern Int32 createA005XmlSignatureFromFile32(Sign sign, IntPtr partnerId, IntPtr userId, IntPtr fileToSign, ref IntPtr signature, ref IntPtr returnCode, IntPtr context);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "createA005XmlSignatureFromFile")]
            private static extern Int32 createA005XmlSignatureFromFile64(Sign sign, IntPtr partnerId, IntPtr userId, IntPtr fileToSign, ref IntPtr signature, ref IntPtr returnCode, IntPtr context);
            #endregion

            #region DEPENDANCES MEMOIRE : setLanguage
            /// <summary>
            /// The language code crosses as an ANSI string; the result is an Int32 status plus a
            /// return code pointer.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "setLanguage")]
            private static extern Int32 setLanguage32([In, MarshalAs(UnmanagedType.LPStr)] String language, ref IntPtr returnCode);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "setLanguage")]
            private static extern Int32 setLanguage64([In, MarshalAs(UnmanagedType.LPStr)] String language, ref IntPtr returnCode);
            #endregion

            #region DEPENDANCES MEMOIRE : setThreadLanguage
            /// <summary>
            /// Same signature as setLanguage, bound to a different entry point.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "setThreadLanguage")]
            private static extern Int32 setThreadLanguage32([In, MarshalAs(UnmanagedType.LPStr)] String language, ref IntPtr returnCode);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "setThreadLanguage")]
            private static extern Int32 setThreadLanguage64([In, MarshalAs(UnmanagedType.LPStr)] String language, ref IntPtr returnCode);
            #endregion

            #region DEPENDANCES MEMOIRE : setXmlTraceDirectory
            /// <summary>
            /// Unlike setLanguage, the directory name is a raw pointer, so the caller marshals the
            /// text and keeps it valid for the call.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "setXmlTraceDirectory")]
            private static extern Int32 setXmlTraceDirectory32(IntPtr xmlTraceDirectory, ref IntPtr returnCode);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "setXmlTraceDirectory")]
            private static extern Int32 setXmlTraceDirectory64(IntPtr xmlTraceDirectory, ref IntPtr returnCode);
            #endregion

            #region DEPENDANCES MEMOIRE : setTrace
            /// <summary>
            /// Returns nothing. It takes a trace level, meant to be one of the TRACE_LEVEL
            /// constants from 0 to 3, and a file name as an ANSI string.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "setTrace")]
            private static extern void setTrace32(Int32 level, [In, MarshalAs(UnmanagedType.LPStr)] String file);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "setTrace")]
            private static extern void setTrace64(Int32 level, [In, MarshalAs(UnmanagedType.LPStr)] String file);
            #endregion

            #region DEPENDANCES MEMOIRE : setLicenseKey
            /// <summary>
            /// The license key crosses as an ANSI string; the result is a status plus a return code
            /// pointer.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "setLicenseKey")]
            private static extern Int32 setLicenseKey32([In, MarshalAs(UnmanagedType.LPStr)] String licenseKey, ref IntPtr returnCode);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "setLicenseKey")]
            private static extern Int32 setLicenseKey64([In, MarshalAs(UnmanagedType.LPStr)] String licenseKey, ref IntPtr returnCode);
            #endregion

            #region DEPENDANCES MEMOIRE : setLicenseFile
            /// <summary>
            /// Same shape as setLicenseKey, but takes a file name instead of a key.
            /// </summary>
            [DllImport("EbicsCApi_x86.dll", EntryPoint = "setLicenseFile")]
            private static extern Int32 setLicenseFile32([In, MarshalAs(UnmanagedType.LPStr)] String licenseFilename, ref IntPtr returnCode);

            [DllImport("EbicsCApi_x64.dll", EntryPoint = "setLicenseFile")]
            private static extern Int32 setLicenseFile64([In, MarshalAs(UnmanagedType.LPStr)] String licenseFilename, ref IntPtr returnCode);
            #endregion

            #endregion

            #region Méthodes publiques natives

            #region WRAPPER DEPENDANCES MEMOIRE : deleteByteArray
            /// <summary>
            /// Sends the pointer to the build chosen by the current bitness answer. A pointer must
            /// go back to the same DLL build that produced it, which holds as long as that answer
            /// does not change between the allocating call and this one.
            /// </summary>
            public static void deleteByteArray(ref IntPtr byteArrayRef)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    deleteByteArray64(ref byteArrayRef);
                }
                else
                {
                    deleteByteArray32(ref byteArrayRef);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : sendUpload
            /// <summary>
            /// Passes every ref straight through. A ref to a struct is copied both ways by default,
            /// so any change the native side makes to dialog, order or outResult reaches the
            /// caller's variables.
            /// </summary>
            public static Int32 sendUpload(ref Dialog dialog, ref OrderParameters orderParams, [In, MarshalAs(UnmanagedType.LPStr)] String dataFilename, ref Order order, ref OrderSignatureArray orderSignatures, ref PrevalidationDigestArray prevalidationDataDigest, ref AccountParametersArray prevalidationAccounts, ref IntPtr outResult, IntPtr context)
            {
                // The 64-bit test, including its log line, runs again here on every call.
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    return sendUpload64(ref dialog, ref orderParams, dataFilename, ref order, ref orderSignatures, ref prevalidationDataDigest, ref prevalidationAccounts, ref outResult, context);
                }
                else
                {
                    return sendUpload32(ref dialog, ref orderParams, dataFilename, ref order, ref orderSignatures, ref prevalidationDataDigest, ref prevalidationAccounts, ref outResult, context);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : sendFUL
            /// <summary>
            /// The argument list is written out twice, once in each branch. A change to the C
            /// prototype needs both externs and both calls updated together.
            /// </summary>
            public static Int32 sendFUL(ref Dialog dialog, ref OrderParameters orderParams, [In, MarshalAs(UnmanagedType.LPStr)] String fileFormat, [In, MarshalAs(UnmanagedType.LPStr)] String countryCode, [In, MarshalAs(UnmanagedType.LPStr)] String dataFilename, ref Order order, ref OrderSignatureArray orderSignatures, ref PrevalidationDigestArray prevalidationDataDigests, ref AccountParametersArray prevalidationAccounts, ref IntPtr outResult, IntPtr context)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    return sendFUL64(ref dialog, ref orderParams, fileFormat, countryCode, dataFilename, ref order, ref orderSignatures, ref prevalidationDataDigests, ref prevalidationAccounts, ref outResult, context);
                }
                else
                {
                    return sendFUL32(ref dialog, ref orderParams, fileFormat, countryCode, dataFilename, ref order, ref orderSignatures, ref prevalidationDataDigests, ref prevalidationAccounts, ref outResult, context);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : sendFDL
            /// <summary>
            /// Forwards the download file information by ref, so any strings the native side places
            /// in it are copied back into the caller's struct.
            /// </summary>
            public static Int32 sendFDL(ref Dialog dialog, ref OrderParameters orderParams, [In, MarshalAs(UnmanagedType.LPStr)] String fileFormat, [In, MarshalAs(UnmanagedType.LPStr)] String countryCode, ref Order order, ref DownloadFileInfo downloadFileInfo, ref IntPtr outResult, IntPtr context)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    return sendFDL64(ref dialog, ref orderParams, fileFormat, countryCode, ref order, ref downloadFileInfo, ref outResult, context);
                }
                else
                {
                    return sendFDL32(ref dialog, ref orderParams, fileFormat, countryCode, ref order, ref downloadFileInfo, ref outResult, context);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : sendHAA
            /// <summary>
            /// A thin dispatcher, like the others: it does no checking, allocation or freeing.
            /// </summary>
            public static Int32 sendHAA(ref Dialog dialog, ref OrderParameters orderParams, ref DownloadFileInfo downloadFileInfo, ref IntPtr outResult, IntPtr context)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    return sendHAA64(ref dialog, ref orderParams, ref downloadFileInfo, ref outResult, context);
                }
                else
                {
                    return sendHAA32(ref dialog, ref orderParams, ref downloadFileInfo, ref outResult, context);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : sendHCA
            /// <summary>
            /// Both key ByteArrays must describe memory that stays valid until this returns,
            /// because only their pointer and length cross.
            /// </summary>
            public static Int32 sendHCA(ref Dialog dialog, ref OrderParameters orderParams, [In, MarshalAs(UnmanagedType.LPStr)] String orderId, [In, MarshalAs(UnmanagedType.LPStr)] String signatureVersionSigKey, ref ByteArray userAuthenticationKey, ref ByteArray userEncryptionKey, ref IntPtr outResult, IntPtr context)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    return sendHCA64(ref dialog, ref orderParams, orderId, signatureVersionSigKey, ref userAuthenticationKey, ref userEncryptionKey, ref outResult, context);
                }
                else
                {
                    return sendHCA32(ref dialog, ref orderParams, orderId, signatureVersionSigKey, ref userAuthenticationKey, ref userEncryptionKey, ref outResult, context);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : sendHCS
            /// <summary>
            /// Marked unsafe only because it forwards the OrderParameters pointer. The struct it
            /// points to must stay in place until this method returns.
            /// </summary>
            unsafe public static Int32 sendHCS(ref Dialog dialog, OrderParameters* orderParams, [In, MarshalAs(UnmanagedType.LPStr)] String orderId, IntPtr signatureMethodOldPublicKey, IntPtr signatureMethodNewPublicKey, ref ByteArray publicSigKey, ref ByteArray publicAuthKey, ref ByteArray publicEncKey, ref IntPtr outResult, IntPtr context)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    return sendHCS64(ref dialog, orderParams, orderId, signatureMethodOldPublicKey, signatureMethodNewPublicKey, ref publicSigKey, ref publicAuthKey, ref publicEncKey, ref outResult, context);
                }
                else
                {
                    return sendHCS32(ref dialog, orderParams, orderId, signatureMethodOldPublicKey, signatureMethodNewPublicKey, ref publicSigKey, ref publicAuthKey, ref publicEncKey, ref outResult, context);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : sendHIA
            /// <summary>
            /// The timestamps pass as plain 64-bit values. The wrapper does not read or free
            /// outResult.
            /// </summary>
            public static Int32 sendHIA(ref Dialog dialog, [In, MarshalAs(UnmanagedType.LPStr)] String orderId, ref ByteArray userAuthenticationKey, ref ByteArray userEncryptionKey, Int64 userAuthenticationTimestamp, Int64 userEncryptionTimestamp, ref IntPtr outResult)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    return sendHIA64(ref dialog, orderId, ref userAuthenticationKey, ref userEncryptionKey, userAuthenticationTimestamp, userEncryptionTimestamp, ref outResult);
                }
                else
                {
                    return sendHIA32(ref dialog, orderId, ref userAuthenticationKey, ref userEncryptionKey, userAuthenticationTimestamp, userEncryptionTimestamp, ref outResult);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : sendINIH003
            /// <summary>
            /// Keeps the parameter names of the native declaration, including userSignanureKey, so
            /// callers see the same list in both places.
            /// </summary>
            public static Int32 sendINIH003(ref Dialog dialog, [In, MarshalAs(UnmanagedType.LPStr)] String orderId, [In, MarshalAs(UnmanagedType.LPStr)] String signatureVersion, Int64 timestamp, ref ByteArray userSignanureKey, ref IntPtr outResult)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    return sendINIH003_64(ref dialog, orderId, signatureVersion, timestamp, ref userSignanureKey, ref outResult);
                }
                else
                {
                    return sendINIH003_32(ref dialog, orderId, signatureVersion, timestamp, ref userSignanureKey, ref outResult);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : sendHPB
            /// <summary>
            /// Only three arguments pass through: the dialog, the slot for the result pointer and
            /// the context.
            /// </summary>
            public static Int32 sendHPB(ref Dialog dialog, ref IntPtr outResult, IntPtr context)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    return sendHPB64(ref dialog, ref outResult, context);
                }
                else
                {
                    return sendHPB32(ref dialog, ref outResult, context);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : sendPUB
            /// <summary>
            /// Forwards the OrderParameters pointer unchanged, so the caller's pinning or stack
            /// allocation must last until this returns.
            /// </summary>
            unsafe public static Int32 sendPUB(ref Dialog dialog, OrderParameters* orderParams, [In, MarshalAs(UnmanagedType.LPStr)] String orderId, [In, MarshalAs(UnmanagedType.LPStr)] String signatureVersionOldKey, Int64 keyCreationTimestamp, [In, MarshalAs(UnmanagedType.LPStr)] String signatureVersionNewKey, ref ByteArray publicKey, ref IntPtr outResult, IntPtr context)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    return sendPUB64(ref dialog, orderParams, orderId, signatureVersionOldKey, keyCreationTimestamp, signatureVersionNewKey, ref publicKey, ref outResult, context);
                }
                else
                {
                    return sendPUB32(ref dialog, orderParams, orderId, signatureVersionOldKey, keyCreationTimestamp, signatureVersionNewKey, ref publicKey, ref outResult, context);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : generatePKCS12
            /// <summary>
            /// All pointer inputs reach the native code as they are. The wrapper allocates nothing
            /// and frees nothing, neither the inputs nor the pkcs12 and returnCode outputs.
            /// </summary>
            public static Int32 generatePKCS12(IntPtr serialNumber, IntPtr commonName, IntPtr organisationalUnit, IntPtr organisation, IntPtr locality, IntPtr country, Int32 keyUsage, ref ByteArray keyId, IntPtr friendlyName, IntPtr password, ref IntPtr pkcs12, ref IntPtr returnCode)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    return generatePKCS12_64(serialNumber, commonName, organisationalUnit, organisation, locality, country, keyUsage, ref keyId, friendlyName, password, ref pkcs12, ref returnCode);
                }
                else
                {
                    return generatePKCS12_32(serialNumber, commonName, organisationalUnit, organisation, locality, country, keyUsage, ref keyId, friendlyName, password, ref pkcs12, ref returnCode);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : getCertificateFromPKCS12
            /// <summary>
            /// The certificate pointer written by the native side comes back through the caller's
            /// ref variable.
            /// </summary>
            public static Int32 getCertificateFromPKCS12(ref ByteArray pkcs12Data, IntPtr password, ref IntPtr certificate, ref IntPtr returnCode)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    return getCertificateFromPKCS12_64(ref pkcs12Data, password, ref certificate, ref returnCode);
                }
                else
                {
                    return getCertificateFromPKCS12_32(ref pkcs12Data, password, ref certificate, ref returnCode);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : getPrivateKeyFromPKCS12
            /// <summary>
            /// Mirrors getCertificateFromPKCS12: the private key pointer comes back through the
            /// caller's ref variable.
            /// </summary>
            public static Int32 getPrivateKeyFromPKCS12(ref ByteArray pkcs12Data, IntPtr password, ref IntPtr privateKey, ref IntPtr returnCode)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    return getPrivateKeyFromPKCS12_64(ref pkcs12Data, password, ref privateKey, ref returnCode);
                }
                else
                {
                    return getPrivateKeyFromPKCS12_32(ref pkcs12Data, password, ref privateKey, ref returnCode);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : getX002KeyDigest
            /// <summary>
            /// The digest and returnCode slots are written through the caller's variables.
            /// </summary>
            public static Int32 getX002KeyDigest(ref ByteArray key, ref IntPtr digest, ref IntPtr returnCode)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    return getX002KeyDigest64(ref key, ref digest, ref returnCode);
                }
                else
                {
                    return getX002KeyDigest32(ref key, ref digest, ref returnCode);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : decryptE001
            /// <summary>
            /// Returns whatever pointer the native call gives, including a zero pointer, without
            /// interpreting it.
            /// </summary>
            public static IntPtr decryptE001(ref ByteArray privateKey, ref ByteArray encoded)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    return decryptE001_64(ref privateKey, ref encoded);
                }
                else
                {
                    return decryptE001_32(ref privateKey, ref encoded);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : getCertificateChain
            /// <summary>
            /// ServerParameters passes by ref, so the native side can change its fields and those
            /// changes come back into the caller's struct.
            /// </summary>
            public static Int32 getCertificateChain(ref ServerParameters server, ref IntPtr certificateChain, ref IntPtr returnCode)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    return getCertificateChain64(ref server, ref certificateChain, ref returnCode);
                }
                else
                {
                    return getCertificateChain32(ref server, ref certificateChain, ref returnCode);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : signA005
            /// <summary>
            /// The last parameter is named capiReturnCode here instead of returnCode, but it works
            /// the same way: a native pointer written back through ref.
            /// </summary>
            public static Int32 signA005(ref ByteArray privateKey, ref ByteArray digest, ref IntPtr signature, ref IntPtr capiReturnCode)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    return signA005_64(ref privateKey, ref digest, ref signature, ref capiReturnCode);

                }
                else
                {
                    return signA005_32(ref privateKey, ref digest, ref signature, ref capiReturnCode);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : signX002
            /// <summary>
            /// Returns the native signature pointer unchanged.
            /// </summary>
            public static IntPtr signX002(ref ByteArray privateKey, ref ByteArray digest)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    return signX002_64(ref privateKey, ref digest);

                }
                else
                {
                    return signX002_32(ref privateKey, ref digest);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : verifyUrl
            /// <summary>
            /// Returns the native status unchanged. Reading returnCode is left to the caller.
            /// </summary>
            public static Int32 verifyUrl(ref ServerParameters server, ref IntPtr returnCode)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    return verifyUrl64(ref server, ref returnCode);
                }
                else
                {
                    return verifyUrl32(ref server, ref returnCode);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : sendHEV
            /// <summary>
            /// Same dispatch as verifyUrl, with a different entry point.
            /// </summary>
            public static Int32 sendHEV(ref ServerParameters server, ref IntPtr returnCode)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    return sendHEV64(ref server, ref returnCode);
                }
                else
                {
                    return sendHEV32(ref server, ref returnCode);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : deleteHIAResult
            /// <summary>
            /// Returns nothing. The only effect visible to managed code is whatever the native side
            /// writes back into resultRef.
            /// </summary>
            public static void deleteHIAResult(ref IntPtr resultRef)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    deleteHIAResult64(ref resultRef);

                }
                else
                {
                    deleteHIAResult32(ref resultRef);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : deleteHPBResult
            /// <summary>
            /// Dispatches in the same way as deleteHIAResult, to a different native function.
            /// </summary>
            public static void deleteHPBResult(ref IntPtr resultRef)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    deleteHPBResult64(ref resultRef);
                }
                else
                {
                    deleteHPBResult32(ref resultRef);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : deleteCApiReturnCode
            /// <summary>
            /// Releases a return code pointer, such as one written by the functions that take a ref
            /// IntPtr returnCode.
            /// </summary>
            public static void deleteCApiReturnCode(ref IntPtr resultRef)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    deleteCApiReturnCode64(ref resultRef);
                }
                else
                {
                    deleteCApiReturnCode32(ref resultRef);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : deleteINIResult
            /// <summary>
            /// Dispatches in the same way as the other result delete wrappers.
            /// </summary>
            public static void deleteINIResult(ref IntPtr resultRef)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    deleteINIResult64(ref resultRef);
                }
                else
                {
                    deleteINIResult32(ref resultRef);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : deleteResult
            /// <summary>
            /// The generic result release; it uses the same bitness choice as the call that
            /// produced the result.
            /// </summary>
            public static void deleteResult(ref IntPtr resultRef)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    deleteResult64(ref resultRef);
                }
                else
                {
                    deleteResult32(ref resultRef);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : importAsn1Certificate
            /// <summary>
            /// Forwards the certificate ByteArray by ref together with the caller-prepared alias
            /// and password pointers.
            /// </summary>
            public static Int32 importAsn1Certificate(IntPtr alias, [In] ref ByteArray asn1Certificate, IntPtr password, ref IntPtr returnCode)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    return importAsn1Certificate64(alias, ref asn1Certificate, password, ref returnCode);
                }
                else
                {
                    return importAsn1Certificate32(alias, ref asn1Certificate, password, ref returnCode);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : createA005XmlSignatureFromFile
            /// <summary>
            /// Passes the delegate straight through. Keeping it alive beyond this call is up to the
            /// caller.
            /// </summary>
            public static Int32 createA005XmlSignatureFromFile(Sign sign, IntPtr partnerId, IntPtr userId, IntPtr fileToSign, ref IntPtr signature, ref IntPtr returnCode, IntPtr context)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    return createA005XmlSignatureFromFile64(sign, partnerId, userId, fileToSign, ref signature, ref returnCode, context);
                }
                else
                {
                    return createA005XmlSignatureFromFile32(sign, partnerId, userId, fileToSign, ref signature, ref returnCode, context);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : setLanguage
            /// <summary>
            /// Forwards the language string; the ANSI conversion happens at the extern.
            /// </summary>
            public static Int32 setLanguage([In, MarshalAs(UnmanagedType.LPStr)] String language, ref IntPtr returnCode)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    return setLanguage64(language, ref returnCode);
                }
                else
                {
                    return setLanguage32(language, ref returnCode);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : setThreadLanguage
            /// <summary>
            /// Same forwarding as setLanguage, to a different entry point.
            /// </summary>
            public static Int32 setThreadLanguage([In, MarshalAs(UnmanagedType.LPStr)] String language, ref IntPtr returnCode)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    return setThreadLanguage64(language, ref returnCode);
                }
                else
                {
                    return setThreadLanguage32(language, ref returnCode);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : setXmlTraceDirectory
            /// <summary>
            /// Forwards the caller's raw directory pointer unchanged.
            /// </summary>
            public static Int32 setXmlTraceDirectory(IntPtr xmlTraceDirectory, ref IntPtr returnCode)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    return setXmlTraceDirectory64(xmlTraceDirectory, ref returnCode);
                }
                else
                {
                    return setXmlTraceDirectory32(xmlTraceDirectory, ref returnCode);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : setTrace
            /// <summary>
            /// Has no status and no return code to report, unlike the other set wrappers. Each
            /// branch ends with its own return.
            /// </summary>
            public static void setTrace(Int32 level, [In, MarshalAs(UnmanagedType.LPStr)] String file)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    setTrace64(level, file);
                    return;
                }
                else
                {
                    setTrace32(level, file);
                    return;
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : setLicenseKey
            /// <summary>
            /// Forwards the key string and returns the native status unchanged.
            /// </summary>
            public static Int32 setLicenseKey([In, MarshalAs(UnmanagedType.LPStr)] String licenseKey, ref IntPtr returnCode)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    return setLicenseKey64(licenseKey, ref returnCode);
                }
                else
                {
                    return setLicenseKey32(licenseKey, ref returnCode);
                }
            }
            #endregion

            #region WRAPPER DEPENDANCES MEMOIRE : setLicenseFile
            /// <summary>
            /// Forwards the license file name and returns the native status unchanged.
            /// </summary>
            public static Int32 setLicenseFile([In, MarshalAs(UnmanagedType.LPStr)] String licenseFilename, ref IntPtr returnCode)
            {
                if (FonctionsNonManageesPPI.EstSystemeExploitation64Bits)
                {
                    return setLicenseFile64(licenseFilename, ref returnCode);
                }
                else
                {
                    return setLicenseFile32(licenseFilename, ref returnCode);
                }
            }
            #endregion
            #endregion
        }
        #region Ensemble des structures de la dll non managée

        /// <summary>
        /// Ensemble de struct rajoutées à la main + struct de retour de la dll non managé (rajoutées automatiquement)
        /// </summary>

        #region Nouvelles struct

        [StructLayout(LayoutKind.Sequential)]
        public struct ContexteEbics
        {
            /// <summary>
            /// Crosses as a pointer to an ANSI string. The fields after it rely on default
            /// marshaling.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public String motDePasse;
            public Int32 idContrat;
            /// <summary>
            /// With default marshaling, a Boolean field becomes a 4-byte Win32 BOOL, not a single
            /// byte.
            /// </summary>
            public Boolean utiliserAncienCertificatDeSignature;
            public Boolean utiliserAncienCertificatAuthentification;
            /// <summary>
            /// Has no MarshalAs attribute, so it uses the default string marshaling for struct
            /// fields, which under the default ANSI character set is also a char pointer.
            /// </summary>
            public String chaineDuCertificatDelivreParUneAC;
        }

        #endregion

        #region Struct générés automatiquements


        /// <summary>
        /// Structs without a StructLayout attribute still default to sequential layout in C#, so
        /// the field order here is the order in memory. The length travels beside the pointer
        /// because the native side cannot learn the size from the pointer alone.
        /// </summary>
        public struct AccountParametersArray
        {
            public IntPtr array;
            public Int32 length;
        }

        /// <summary>
        /// Blittable, so it can be pinned and passed directly. array follows the pointer size while
        /// length stays 32-bit, which makes the struct 8 bytes on x86 and 16 on x64 (8 for the
        /// pointer, 4 for length and 4 of padding).
        /// </summary>
        public struct ByteArray
        {
            public IntPtr array;
            public Int32 length;
        }

        /// <summary>
        /// Same layout as ByteArray: a pointer followed by a 32-bit count.
        /// </summary>
        public struct ByteArrays
        {
            public IntPtr byteArrays;
            public Int32 length;
        }

        /// <summary>
        /// When this struct is read from native memory, message is copied into a new managed
        /// String, and the native buffer stays where it is.
        /// </summary>
        public struct CApiReturnCode
        {
            public Int32 code;
            [MarshalAs(UnmanagedType.LPStr)]
            public String message;
        }

        /// <summary>
        /// Delegate fields marshal as function pointers. The managed delegates must stay referenced
        /// as long as the native side may call them, or the garbage collector may collect them.
        /// sign and signA004 share the Sign delegate type.
        /// </summary>
        public struct Callbacks
        {
            public PersisterPersist persisterPersist;
            public PersisterDelete persisterDelete;
            public ProgressChanged progressChanged;
            public Sign sign;
            public Decrypt decrypt;
            [MarshalAs(UnmanagedType.LPStr)]
            public String certificateAlias;
            public Sign signA004;
        }


        /// <summary>
        /// Has no UnmanagedFunctionPointer attribute, so it uses the platform default calling
        /// convention, which on Windows is StdCall, like the delegates that are annotated.
        /// </summary>
        public delegate IntPtr CreateCByteArray(Int32 length);

        /// <summary>
        /// Same shape as Sign: the input bytes by ref, an allocator delegate and the opaque
        /// context, returning a native pointer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate IntPtr Decrypt(ref ByteArray encryptedData, CreateCByteArray createByteArray, IntPtr context);

        /// <summary>
        /// All five fields are raw pointers, so the struct is blittable. Whatever each field points
        /// to must already live in unmanaged or pinned memory and stay valid for as long as a call
        /// uses this Dialog.
        /// </summary>
        public struct Dialog
        {
            public IntPtr server;
            public IntPtr user;
            public IntPtr callbacks;
            public IntPtr systemId;
            public IntPtr product;
        }

        /// <summary>
        /// Each call that takes this struct copies both strings into native ANSI buffers.
        /// </summary>
        public struct DownloadFileInfo
        {
            [MarshalAs(UnmanagedType.LPStr)]
            public String filename;
            [MarshalAs(UnmanagedType.LPStr)]
            public String tempDir;
        }

        /// <summary>
        /// Starts with the same six fields, in the same order and with the same types, as Result,
        /// HIAResult, HPBResult and INIResult.
        /// </summary>
        public struct HAAResult
        {
            public Int32 code;
            /// <summary>
            /// On x64, 4 bytes of padding follow code, so this pointer sits at offset 8; on x86 it
            /// sits at offset 4.
            /// </summary>
            public IntPtr technicalReturnCode;
            public IntPtr bankReturnCode;
            /// <summary>
            /// Aligned to 8 bytes, which puts it at offset 16 on x86 (after 4 bytes of padding) and
            /// at 24 on x64.
            /// </summary>
            public Int64 timestampBankParameter;
            [MarshalAs(UnmanagedType.LPStr)]
            public String errorMessage;
            public IntPtr data;
            public IntPtr transactionId;
            /// <summary>
            /// The order types, like the transaction id, are left as raw pointers for the caller to
            /// read.
            /// </summary>
            public IntPtr orderTypes;
        }

        /// <summary>
        /// After the common six fields come the user and partner ids, a timestamp, two version
        /// strings and two public keys. Each key is given as exponent and modulus strings plus a
        /// digest pointer.
        /// </summary>
        public struct HIAResult
        {
            public Int32 code;
            public IntPtr technicalReturnCode;
            public IntPtr bankReturnCode;
            public Int64 timestampBankParameter;
            [MarshalAs(UnmanagedType.LPStr)]
            public String errorMessage;
            public IntPtr data;
            [MarshalAs(UnmanagedType.LPStr)]
            public String userId;
            [MarshalAs(UnmanagedType.LPStr)]
            public String partnerId;
            public Int64 timestamp;
            [MarshalAs(UnmanagedType.LPStr)]
            public String versionAuthentificationSignature;
            [MarshalAs(UnmanagedType.LPStr)]
            public String versionEncryption;
            [MarshalAs(UnmanagedType.LPStr)]
            public String authentificationPubKeyExponent;
            [MarshalAs(UnmanagedType.LPStr)]
            public String authentificationPubKeyModulus;
            /// <summary>
            /// The digest is a raw pointer while the exponent and modulus are strings, so reading
            /// it needs a separate step on the memory it points to.
            /// </summary>
            public IntPtr authentificationPubKeyDigest;
            [MarshalAs(UnmanagedType.LPStr)]
            public String encryptionPubKeyExponent;
            [MarshalAs(UnmanagedType.LPStr)]
            public String encryptionPubKeyModulus;
            public IntPtr encryptionPubKeyDigest;
            [MarshalAs(UnmanagedType.LPStr)]
            public String orderId;
        }

        /// <summary>
        /// After the common six fields, both keys and both certificate lists come back as raw
        /// pointers, with the key timestamps as Int64.
        /// </summary>
        public struct HPBResult
        {
            public Int32 code;
            public IntPtr technicalReturnCode;
            public IntPtr bankReturnCode;
            public Int64 timestampBankParameter;
            [MarshalAs(UnmanagedType.LPStr)]
            public String errorMessage;
            public IntPtr data;
            public IntPtr encryptionKey;
            public IntPtr authenticationKey;
            public Int64 timestampAuthenticationKey;
            public Int64 timestampEncryptionKey;
            public IntPtr authenticationCertificates;
            public IntPtr encryptionCertificates;
            public IntPtr transactionId;
        }

        /// <summary>
        /// After the common six fields come the user and partner ids, a timestamp, the signature
        /// version and the order id.
        /// </summary>
        public struct INIResult
        {
            public Int32 code;
            public IntPtr technicalReturnCode;
            public IntPtr bankReturnCode;
            public Int64 timestampBankParameter;
            [MarshalAs(UnmanagedType.LPStr)]
            public String errorMessage;
            public IntPtr data;
            [MarshalAs(UnmanagedType.LPStr)]
            public String userId;
            [MarshalAs(UnmanagedType.LPStr)]
            public String partnerId;
            public Int64 timestamp;
            [MarshalAs(UnmanagedType.LPStr)]
            public String versionSignature;
            [MarshalAs(UnmanagedType.LPStr)]
            public String orderId;
        }

        /// <summary>
        /// The size is a 32-bit unsigned value on both builds; the returned block is a native
        /// pointer.
        /// </summary>
        public delegate IntPtr Malloc(UInt32 size);

        /// <summary>
        /// Code d'état de fonctionnement de la DLL
        /// </summary>
        public enum MediaCallback_State : int
        {
            /// <summary>
            /// saisie du code pin OU pas d'état connu
            /// </summary>
            sec_enter_pin_,

            /// <summary>
            /// erreur lors de la saisie du code pin
            /// </summary>
            sec_reenter_pin_,

            /// <summary>
            /// erreur lors de la nouvelle saisie du code pin
            /// </summary>
            sec_reenter_newpin_,

            /// <summary>
            /// vérification du code pin
            /// </summary>
            sec_verify_pin_,

            /// <summary>
            /// saisie du code pin de la clé secondaire
            /// </summary>
            sec_enter_digital_pin_,

            /// <summary>
            /// erreur lors de la saisie du code pin
            /// </summary>
            sec_reenter_digital_pin_,

            /// <summary>
            /// vérification du code pin de la clé secondaire
            /// </summary>
            sec_verify_digital_pin_,

            /// <summary>
            /// saisie du code pin d’initialisation
            /// </summary>
            sec_enter_inipin_,

            /// <summary>
            /// saisie du code pin “électronique de garantie”
            /// </summary>
            sec_enter_egpin_,

            /// <summary>
            /// saisie du nom de fichier si license clé fichier (sinon option ignorée)
            /// </summary>
            sec_enter_medium_,

            /// <summary>
            /// erreur lors de la saisie du nom de fichier
            /// </summary>
            sec_reenter_medium_,

            /// <summary>
            /// saisie de l’ID utilisateur
            /// </summary>
            sec_userid_,
        }

        /// <summary>
        /// Five ANSI strings. Because sendUpload, sendFUL and sendFDL take an Order by ref, the
        /// marshaler rebuilds these strings after the call from whatever the native struct holds.
        /// </summary>
        public struct Order
        {
            [MarshalAs(UnmanagedType.LPStr)]
            public String id;
            [MarshalAs(UnmanagedType.LPStr)]
            public String type;
            [MarshalAs(UnmanagedType.LPStr)]
            public String fileFormat;
            [MarshalAs(UnmanagedType.LPStr)]
            public String countryCode;
            [MarshalAs(UnmanagedType.LPStr)]
            public String attributes;
        }

        /// <summary>
        /// Has only Int64 and IntPtr fields, so it is blittable, which lets sendHCS and sendPUB
        /// take it as a raw pointer.
        /// </summary>
        public struct OrderParameters
        {
            public Int64 startDate;
            public Int64 endDate;
            /// <summary>
            /// No count field sits beside these three pointers.
            /// </summary>
            public IntPtr genericNames;
            public IntPtr genericValues;
            public IntPtr genericTypes;
        }

        /// <summary>
        /// partnerId crosses as an ANSI string, while data stays a raw pointer.
        /// </summary>
        public struct OrderSignature
        {
            [MarshalAs(UnmanagedType.LPStr)]
            public String partnerId;
            public IntPtr data;
        }

        /// <summary>
        /// A pointer to the signatures plus a 32-bit count, laid out like ByteArray.
        /// </summary>
        public struct OrderSignatureArray
        {
            public IntPtr array;
            public Int32 length;
        }

        /// <summary>
        /// Receives only the opaque context and returns an Int32.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate Int32 PersisterDelete(IntPtr context);

        /// <summary>
        /// key is a raw pointer, and data is a ByteArray by ref, so the callback finds the bytes at
        /// data.array and their number in data.length.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate Int32 PersisterPersist(IntPtr key, ref ByteArray data, IntPtr context);

        /// <summary>
        /// The signature version is an ANSI string, and the digest is a raw pointer.
        /// </summary>
        public struct PrevalidationDigest
        {
            [MarshalAs(UnmanagedType.LPStr)]
            public String signatureVersion;
            public IntPtr dataDigest;
        }

        /// <summary>
        /// A pointer to the digests plus a 32-bit count.
        /// </summary>
        public struct PrevalidationDigestArray
        {
            public IntPtr array;
            public Int32 length;
        }

        /// <summary>
        /// Three ANSI strings; the Dialog refers to product data only through a raw pointer.
        /// </summary>
        public struct Product
        {
            [MarshalAs(UnmanagedType.LPStr)]
            public String languageCode;
            [MarshalAs(UnmanagedType.LPStr)]
            public String instituteId;
            [MarshalAs(UnmanagedType.LPStr)]
            public String name;
        }

        /// <summary>
        /// Gets the progress as a Double, together with the opaque context.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void ProgressChanged(Double percent, IntPtr context);

        /// <summary>
        /// The common six fields, followed by the order id string and a raw transaction id pointer.
        /// </summary>
        public struct Result
        {
            public Int32 code;
            public IntPtr technicalReturnCode;
            public IntPtr bankReturnCode;
            public Int64 timestampBankParameter;
            [MarshalAs(UnmanagedType.LPStr)]
            public String errorMessage;
            public IntPtr data;
            [MarshalAs(UnmanagedType.LPStr)]
            public String orderId;
            public IntPtr transactionId;
        }

        /// <summary>
        /// Has an extra leading type field compared with CApiReturnCode, so the two layouts are not
        /// interchangeable: code sits at offset 4 here and at offset 0 there.
        /// </summary>
        public struct ReturnCode
        {
            public Int32 type;
            public Int32 code;
            [MarshalAs(UnmanagedType.LPStr)]
            public String description;
        }

        /// <summary>
        /// The state arrives as MediaCallback_State, whose implicit values run from 0 for
        /// sec_enter_pin_ to 11 for sec_userid_. Inserting or reordering members would shift these
        /// numbers away from the ones the native side sends.
        /// </summary>
        public delegate Int32 SecureGetMedium(IntPtr context, MediaCallback_State state);

        /// <summary>
        /// The password comes back through ref IntPtr, alongside a Malloc delegate that the
        /// callback can use to obtain the block it stores there.
        /// </summary>
        public delegate Int32 SecureGetPIN(IntPtr context, MediaCallback_State state, Malloc malloc, ref IntPtr password);

        public struct ServerParameters
        {
            [MarshalAs(UnmanagedType.LPStr)]
            public String ebicsVersion;
            [MarshalAs(UnmanagedType.LPStr)]
            public String serverUrl;
            /// <summary>
            /// The certificates and both keys are raw pointers that the caller fills before passing
            /// the struct by ref.
            /// </summary>
            public IntPtr x509Certificates;
            [MarshalAs(UnmanagedType.LPStr)]
            public String hostId;
            public IntPtr authenticationKey;
            public IntPtr encryptionKey;
            [MarshalAs(UnmanagedType.LPStr)]
            public String proxyHost;
            /// <summary>
            /// A 32-bit integer between proxyHost and proxyUser, so its position in the layout must
            /// not change.
            /// </summary>
            public Int32 proxyPort;
            [MarshalAs(UnmanagedType.LPStr)]
            public String proxyUser;
            [MarshalAs(UnmanagedType.LPStr)]
            public String proxyPassword;
            [MarshalAs(UnmanagedType.LPStr)]
            public String proxyDomain;
            [MarshalAs(UnmanagedType.LPStr)]
            public String originatingHost;
            /// <summary>
            /// A single Byte rather than a Boolean, so it marshals as one byte and not as the
            /// 4-byte default used for Boolean.
            /// </summary>
            public Byte httpProxy;
        }

        /// <summary>
        /// Used both inside Callbacks and directly by createA005XmlSignatureFromFile. It receives
        /// the digest by ref and returns a native pointer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate IntPtr Sign(ref ByteArray digest, CreateCByteArray createByteArray, IntPtr context);

        /// <summary>
        /// state is a plain Int32 here, unlike the typed MediaCallback_State used by
        /// SecureGetMedium and SecureGetPIN.
        /// </summary>
        public delegate void StatusCallBack(IntPtr context, Int32 state);

        /// <summary>
        /// A pointer plus a 32-bit count, laid out like the other array structs.
        /// </summary>
        public struct StringArray
        {
            public IntPtr array;
            public Int32 length;
        }

        /// <summary>
        /// Three ANSI strings: user id, partner id and security medium.
        /// </summary>
        public struct UserParameters
        {
            [MarshalAs(UnmanagedType.LPStr)]
            public String userId;
            [MarshalAs(UnmanagedType.LPStr)]
            public String partnerId;
            [MarshalAs(UnmanagedType.LPStr)]
            public String securityMedium;
        }

        #endregion

        #endregion
    }
}
