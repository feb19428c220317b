/*
 * Chunked stream transfer in two halves sharing one key scheme. Uploader, on the sending side,
 * rewinds a stream and pushes it in chunks of at most 256 KiB through the proxy's Upload, passing
 * back the key each call returns. AjouterFlux, on the receiving side, appends each chunk to an
 * in-memory stream stored under that key in a static dictionary, creating the stream and key on
 * the first chunk. EcrireUpload then checks the accumulated length against the expected one,
 * writes the bytes to a file on a match, and drops the entry. Both receiving methods take the same
 * lock around the dictionary.
 */
using System;
using System.IO;

using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Supervision.Exceptions;

using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Demat;
using VALVIDEX.Global.Metier.Contrats.ServeurApplications;
using System.Collections.Generic;
using VALVIDEX.Framework.Metier;

namespace VALVIDEX.Global.Metier.Contrats.Upload
{
    public static class UploadOutil
    {
        /// <summary>
        /// Maps keys made from tick strings to the MemoryStreams collecting received bytes; an
        /// entry leaves only through EcrireUpload.
        /// </summary>
        private static Dictionary<string, Stream> _dictionnaireUpload;
        private static IMetierContratBase _serviceProxyUpload;
        /// <summary>
        /// Lock object taken by both AjouterFlux and EcrireUpload around every use of the
        /// dictionary.
        /// </summary>
        private static object _lockUpload;

        #region Propriétés

        private static object LockUpload
        {
            get
            {
                if (_lockUpload == null)
                {
                    _lockUpload = new object();
                }

                return UploadOutil._lockUpload;
            }
        }

        public static Dictionary<string, Stream> DictionnaireUpload
        {
            get
            {
                if (_dictionnaireUpload == null)
                {
                    _dictionnaireUpload = new Dictionary<string, Stream>();
                }

                return _dictionnaireUpload;
            }
        }

        /// <summary>
        /// Created as IServeurApplicationsMetierServeurProxyContrat but used as
        /// IServeurApplicationsMetierServeurProxyUpload, so the cast throws InvalidCastException if
        /// the created object does not implement the upload interface.
        /// </summary>
        private static IServeurApplicationsMetierServeurProxyUpload ServiceProxyUpload
        {
            get
            {
                if (_serviceProxyUpload == null)
                {
                    _serviceProxyUpload = MetierFabrique.CreerContrat<IServeurApplicationsMetierServeurProxyContrat>();
                }

                return (IServeurApplicationsMetierServeurProxyUpload)_serviceProxyUpload;
            }
        }

        #endregion

        //réécriture de la méthode Upload pour remoting
        public static bool Uploader(InfoCabinet pInfoCabinet, Stream pFluxSource, out string pCleFlux)
        {
            bool vResultat = false;


            bool vFinFlux = false;
            long vLongueurFlux = pFluxSource.Length;
            long vLongueurAuto = 0;
            pCleFlux = null;
            try
            {
                // Rewinding means the whole stream is sent whatever its current position, which
                // requires a seekable stream.
                pFluxSource.Seek(0, SeekOrigin.Begin);
                while (!vFinFlux)
                {
                    // Chunk size is the lesser of the remaining bytes and 262144 (256 KiB); a
                    // 600000-byte stream goes as 262144, 262144 and 75712 bytes, and an empty
                    // stream goes as one empty chunk.
                    Byte[] vBufferFlux = new Byte[Math.Min((int)(pFluxSource.Length - pFluxSource.Position), 262144)];
                    pFluxSource.Read(vBufferFlux, 0, vBufferFlux.Length);
                    // The end flag is set when the position reaches the length, so the last chunk
                    // is the one sent with vFinFlux true.
                    vFinFlux = (pFluxSource.Position == pFluxSource.Length);
                    // The key is null on the first call; each returned key is passed on the next
                    // call so that all chunks join the same receiving stream.
                    pCleFlux = ServiceProxyUpload.Upload(pInfoCabinet, vBufferFlux, pCleFlux, vFinFlux);
                    vLongueurAuto += vBufferFlux.Length;
                }
                // Success needs the summed chunk sizes to equal the stream length and a non-empty
                // key from the last call; for an empty stream the first condition holds at 0 = 0.
                vResultat = (pFluxSource.Length == vLongueurAuto) && !string.IsNullOrEmpty(pCleFlux);
                Loggers.Default.Info("#UploadOutil#-UploaderProxy initiale {0} finale {1} différence {2}", vLongueurFlux, vLongueurAuto, vLongueurFlux - vLongueurAuto);
            }
            catch (Exception vErreur)
            {
                Loggers.Default.Error("UploadOutil.Uploader(pFluxSource,  pFluxDestination)", vErreur);
                throw new VALVIDEXMetierException("UploadOutil.Uploader(pFluxSource,  pFluxDestination)", vErreur);
            }
            return vResultat;
        }

        /// <summary>
        /// A known key gets the chunk appended and is returned unchanged; a null or unknown key
        /// starts a new MemoryStream under a fresh key, so a sender holding a stale key begins a
        /// separate stream.
        /// </summary>
        public static string AjouterFlux(Byte[] pbufferFlux, string pCleFlux, bool pFinFlux)
        {
            string vCleUnique = null;
            Stream vFluxDestination = null;
            try
            {
                lock (LockUpload)
                {
                    if (pCleFlux != null && DictionnaireUpload.TryGetValue(pCleFlux, out vFluxDestination))
                    {
                        // java flux avec cle dejà existante
                        vFluxDestination.Write(pbufferFlux, 0, pbufferFlux.Length);
                        vCleUnique = pCleFlux;
                        Loggers.Default.Debug("ServiceServeurApplications.Upload add-flux {0}", vFluxDestination.Length);
                    }
                    else
                    {   
                        vFluxDestination = new MemoryStream();
                        Loggers.Default.Debug("ServiceServeurApplications.Upload new-flux {0}", vFluxDestination.Length);
                        //java nouveau flux
                        vFluxDestination.Write(pbufferFlux, 0, pbufferFlux.Length);
                        // génerer une clé unique pour la gestion multi flux
                        do
                        {
                            // The key is the current tick count as text, retried while already
                            // taken; because the lock is held, no other thread can claim the same
                            // key between the check and the Add.
                            vCleUnique = pCleFlux = DateTime.Now.Ticks.ToString();
                        }
                        while (DictionnaireUpload.ContainsKey(pCleFlux));
                        Loggers.Default.Debug("ServiceServeurApplications.Upload add-flux {0}", vFluxDestination.Length);
                        // The new stream is registered only after its first chunk is written, so
                        // an exception before this line leaves no entry behind.
                        DictionnaireUpload.Add(pCleFlux, vFluxDestination);

                    }
                }
            }
            catch (Exception vErreur)
            {
                Loggers.Default.Error(vErreur, "UploadOutil.AjouterFlux(byte[] pbufferFlux, string pMD5Flux, bool pFinFlux)");
                throw new VALVIDEXMetierException("UploadOutil.AjouterFlux(byte[] pbufferFlux, string pMD5Flux, bool pFinFlux)", vErreur);
            }
            return vCleUnique;
        }

        /// <summary>
        /// Under the lock, an unknown key returns false and writes nothing. For a known key, the
        /// file is written only when the collected length equals pLongueurFlux, and FileMode.Create
        /// overwrites any existing file. The entry is removed either way, so each key allows one
        /// write attempt.
        /// </summary>
        public static bool EcrireUpload(string pNomFichierDestination, string pCleFlux, long pLongueurFlux)
        {
            bool vResultat = false;
            Stream vFluxUploader = null;
            try
            {
                lock (LockUpload)
                {
                    if (DictionnaireUpload.TryGetValue(pCleFlux, out vFluxUploader))
                    {
                        // Assignment inside the condition: vResultat takes the length comparison,
                        // which is also what the method returns.
                        if (vResultat = pLongueurFlux == vFluxUploader.Length)
                        {
                            using (FileStream vFichier = new FileStream(pNomFichierDestination, FileMode.Create, FileAccess.Write))
                            {
                                StreamOutil.Copier(vFluxUploader, vFichier);
                                Loggers.Default.Info("#UploadOutil#-EcrireUpload Ecriture du fichier:{0}", vFichier.Length);
                            }
                        }
                        else
                        {
                            Loggers.Default.Warning("#UploadOutil#-EcrireUpload Le flux uploader {0} ne fait pas la même taille que le flux initiale {1}", vFluxUploader.Length, pLongueurFlux);
                        }
                        // Removal also happens on a length mismatch, so a failed upload must be
                        // sent again under a new key.
                        DictionnaireUpload.Remove(pCleFlux);
                    }
                }
            }
            catch (Exception vErreur)
            {
                // Any failure, including ArgumentNullException from a null key or a file creation
                // error, is rethrown wrapped, without being logged here.
                throw new VALVIDEX.Framework.Supervision.Exceptions.VALVIDEXMetierException("UploadOutil.EcrireUpload( pNomFichierDestination,  pFluxMD5,  pLongueurFlux)", vErreur);
            }

            return vResultat;
        }
    }
}
