using System.IO;
using VALVIDEX.Framework.Commun.Modeles;

namespace VALVIDEX.Framework.Commun.Outils
{
    /// <summary>
    /// Copie de flux, locaux ou en remoting, depuis leur début
    /// </summary>
    public static class StreamOutil
    {
        /// <summary>
        /// Taille des morceaux copiés
        /// </summary>
        private const int TAILLE_BLOC = 65536;

        /// <summary>
        /// Copie un flux local dans un flux local
        /// </summary>
        /// <param name="pSource">Flux source</param>
        /// <param name="pDestination">Flux destination</param>
        public static void Copier(Stream pSource, Stream pDestination)
        {
            if (pSource.CanSeek)
                pSource.Seek(0, SeekOrigin.Begin);
            pSource.CopyTo(pDestination, TAILLE_BLOC);
            pDestination.Flush();
        }

        /// <summary>
        /// Copie un flux local dans un flux en remoting
        /// </summary>
        /// <param name="pSource">Flux source</param>
        /// <param name="pDestination">Flux destination</param>
        public static void Copier(Stream pSource, RemotingStream pDestination)
        {
            byte[] buffer = new byte[TAILLE_BLOC];
            int lus;
            if (pSource.CanSeek)
                pSource.Seek(0, SeekOrigin.Begin);
            while ((lus = pSource.Read(buffer, 0, buffer.Length)) > 0)
            {
                pDestination.Write(buffer, 0, lus);
            }
        }

        /// <summary>
        /// Copie un flux en remoting dans un flux local
        /// </summary>
        /// <param name="pSource">Flux source</param>
        /// <param name="pDestination">Flux destination</param>
        public static void Copier(RemotingStream pSource, Stream pDestination)
        {
            pSource.Seek(0, SeekOrigin.Begin);
            while (!pSource.Eof)
            {
                byte[] buffer = pSource.ReadNext(TAILLE_BLOC);
                pDestination.Write(buffer, 0, buffer.Length);
            }
            pDestination.Flush();
        }

        /// <summary>
        /// Copie un flux en remoting dans un flux en remoting
        /// </summary>
        /// <param name="pSource">Flux source</param>
        /// <param name="pDestination">Flux destination</param>
        public static void Copier(RemotingStream pSource, RemotingStream pDestination)
        {
            pSource.Seek(0, SeekOrigin.Begin);
            while (!pSource.Eof)
            {
                byte[] buffer = pSource.ReadNext(TAILLE_BLOC);
                pDestination.Write(buffer, 0, buffer.Length);
            }
        }
    }
}
