using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace VALVIDEX.Framework.Commun.Modeles
{
    /// <summary>
    /// Classe permettant de récupérer un flux en remoting en flux local à l'aide d'un MarshallByRef
    /// </summary>
    public class RemotingStream : MarshalByRefObject, IDisposable
    {
        #region Variables de classe
        /// <summary>
        /// Derives from MarshalByRefObject, so remote callers work through a proxy and every call
        /// runs against this stream in the owning process.
        /// </summary>
        private Stream _flux;
        #endregion

        #region Propriété
        /// <summary>
        /// Accède au flux interne.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int")]
        public Stream FluxInterne
        {
            get
            {
                return _flux;
            }
        }
        #endregion

        #region Fonctions publiques
        /// <summary>
        /// Applique Seek(long pOffset, SeekOrigin pOrigin) sur le flux interne.
        /// </summary>
        /// <param name="pOffset">Index</param>
        /// <param name="pOrigin">Le point de départ pour effecteur la recherche.</param>
        /// <returns>La position du Seek</returns>
        public long Seek(long pOffset, SeekOrigin pOrigin)
        {
            return _flux.Seek(pOffset, pOrigin);
        }

        /// <summary>
        /// Lit la prochaine partie du flux interne.
        /// </summary>
        /// <param name="pTaille">Taille de la partie</param>
        public byte[] ReadNext(int pTaille)
        {

            // Clamps the read to the bytes left. Example: Length 100, Position 90 and pTaille 50
            // give a 10-byte array. At the end of the stream an empty array is returned.
            pTaille = Math.Min((int)(_flux.Length - _flux.Position), pTaille);

            byte[] lBuffer = new byte[pTaille];
            // The returned array is always the clamped size, even if Read delivers fewer bytes;
            // the unread tail stays zero.
            _flux.Read(lBuffer, 0, lBuffer.Length);
            return lBuffer;
        }

        /// <summary>
        /// Ecrit dans le flux interne.
        /// </summary>
        /// <param name="pBuffer">Buffer à ecrire</param>
        /// <param name="pOffset">Index</param>
        /// <param name="pCount">Taille</param>
        public void Write(byte[] pBuffer, int pOffset, int pCount)
        {
            _flux.Write(pBuffer, pOffset, pCount);
            // Flushes on every call so that each remote write reaches the underlying stream before
            // the call returns.
            _flux.Flush();
        }

        /// <summary>
        /// Accède à la taille du flux interne
        /// </summary>
        public long Length
        {
            get { return _flux.Length; }
        }

        /// <summary>
        /// Accède à la position du flux interne
        /// </summary>
        public long Position
        {
            get { return _flux.Position; }
        }

        /// <summary>
        /// Indique si on est arrivé à la fin du flux interne
        /// </summary>
        public bool Eof
        {
            // Requires a seekable stream, since Length and Position are read.
            get { return _flux.Position == _flux.Length; }
        }

        /// <summary>
        /// Ferme le flux interne
        /// </summary>
        public void Close()
        {
            _flux.Close();
        }

        /// <summary>
        /// Copie tout le flux interne dans un flux local
        /// </summary>
        /// <param name="pDestination">Flux destination</param>
        public void Copier(Stream pDestination)
        {
            Outils.StreamOutil.Copier(this, pDestination);
        }

        #endregion

        #region Gestion de la suppression
        /// <summary>
        /// Libère les ressources utilisées par le flux en les supprimant.
        /// </summary>
        public void Dispose()
        {
            // Disposes the wrapped stream itself, which is shared with any RemotingStream built
            // from this one.
            _flux.Dispose();
        } 
        #endregion

        #region Constructeurs
        /// <summary>Initialise une nouvelle instance de la classe RemotingStream, à partir d'un flux.</summary>
        /// <param name="pFlux">Le flux à utiliser</param>
        /// <exception cref="System.ArgumentNullException">pFlux est <c>NULL</c>.</exception>
        public RemotingStream(Stream pFlux)
        {
            if (pFlux == null)
            {
                throw new ArgumentNullException("pFlux");
            }
            // The stream is shared, not copied. Ownership passes to this wrapper, and Close or
            // Dispose closes it.
            _flux = pFlux;
        } 

        /// <summary>Initialise une nouvelle instance de la classe RemotingStream, à partir d'un autre RemotingStream.</summary>
        /// <param name="pFlux">Le flux à utiliser</param>
        public RemotingStream(RemotingStream pFlux)
            :this(pFlux.FluxInterne)
        {
            
        }    
        #endregion


    }
}
