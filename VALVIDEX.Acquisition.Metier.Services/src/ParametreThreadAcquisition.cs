/*
 * Bundles a file name with a thread into one object; both are set once by the constructor and only
 * readable afterwards.
 */
using System.Threading;

namespace VALVIDEX.Acquisition.Metier.Services
{
    public class ParametreThreadAcquisition
    {
        private string _nomFichier;

        public string NomFichier
        {
            get { return _nomFichier; }
        }

        private Thread _threadEnCours;

        public Thread ThreadEnCours
        {
            get { return _threadEnCours; }
        }

        /// <summary>
        /// Stores both arguments unchecked, so a null passes straight through to the properties.
        /// </summary>
        public ParametreThreadAcquisition(string pNomfichier, Thread pThread)
        {
            _nomFichier = pNomfichier;
            _threadEnCours = pThread;
        }
    }
}
