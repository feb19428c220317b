/*
 * Keeps cabinet-version, demonstration and connection flags in static fields, so all code in the
 * process shares one set of values.
 */
namespace VALVIDEX.Global.Services
{
    public class ServiceGlobal
    {
        private static bool _estConnecte;
        /// <summary>
        /// Cabinet version starts true and demonstration false until a caller sets them.
        /// </summary>
        private static bool _estVersionCabinet = true;

        private static bool _estVersionDemonstration = false;

        public static bool EstVersionCabinet
        {
            get { return _estVersionCabinet; }
            set { _estVersionCabinet = value; }
        }

        public static bool EstVersionDemonstration
        {
            get { return _estVersionDemonstration; }
            set { _estVersionDemonstration = value; }
        }

        /// <summary>
        /// Instance property over a static field: setting it on one ServiceGlobal instance changes
        /// it for every instance.
        /// </summary>
        public bool EstConnecte
        {
            get { return _estConnecte; }
            set { _estConnecte = value; }
        }
    }
}
