using System.Configuration;

namespace VALVIDEX.Global.Interop
{
    /// <summary>
    /// Configuration des postes clients (interop, service d'acquisition), lue dans les appSettings du fichier
    /// VALVIDEX.Global.Configuration.dll.config.
    /// </summary>
    public class VALVIDEXInteropConfiguration
    {
        private static VALVIDEXInteropConfiguration _instance;

        /// <summary>
        /// Instance unique, lue au premier appel.
        /// </summary>
        public static VALVIDEXInteropConfiguration Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new VALVIDEXInteropConfiguration();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Paramètres du serveur Demat.
        /// </summary>
        public ParametresServeurDemat ServeurDemat { get; private set; }

        private VALVIDEXInteropConfiguration()
        {
            System.Configuration.Configuration vConfiguration = ConfigurationManager.OpenExeConfiguration(typeof(VALVIDEXInteropConfiguration).Assembly.Location);
            KeyValueConfigurationElement vVersion = vConfiguration.AppSettings.Settings["VersionServeurDemat"];
            ServeurDemat = new ParametresServeurDemat(vVersion != null ? vVersion.Value : null);
        }

        /// <summary>
        /// Paramètres du serveur Demat vus du poste client.
        /// </summary>
        public class ParametresServeurDemat
        {
            internal ParametresServeurDemat(string pVersionServeurDemat)
            {
                VersionServeurDemat = pVersionServeurDemat;
            }

            /// <summary>
            /// Version du serveur Demat attendue par ce poste (clé VersionServeurDemat).
            /// </summary>
            public string VersionServeurDemat { get; private set; }
        }
    }
}
