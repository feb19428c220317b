using System.Configuration;

namespace VALVIDEX.Global.Configuration
{
    /// <summary>
    /// Configuration commune de VALVIDEX, lue dans le fichier VALVIDEX.Global.Configuration.dll.config
    /// placé à côté de cette assembly (dossier des exécutables).
    /// </summary>
    public class VALVIDEXConfiguration
    {
        #region Attributs

        private const string CstGroupe = "VALVIDEX/";

        private static VALVIDEXConfiguration _instance;

        #endregion

        #region Propriétés

        /// <summary>
        /// Instance unique, lue au premier appel.
        /// </summary>
        public static VALVIDEXConfiguration Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new VALVIDEXConfiguration();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Vrai pour une version embarquée (connexion automatique de l'acquisition simple).
        /// </summary>
        public static bool VersionEmbarquee
        {
            get { return Instance.ServeurAcquisition.VersionEmbarquee; }
        }

        /// <summary>
        /// Section VALVIDEX.ServeurAcquisition.
        /// </summary>
        public SectionServeurAcquisition ServeurAcquisition { get; private set; }

        /// <summary>
        /// Section VALVIDEX.ServeurDemat.
        /// </summary>
        public SectionServeurDemat ServeurDemat { get; private set; }

        /// <summary>
        /// Section VALVIDEX.TypesContrat.
        /// </summary>
        public SectionTypesContrat TypesContrat { get; private set; }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Lit le fichier de configuration de l'assembly.
        /// </summary>
        private VALVIDEXConfiguration()
        {
            System.Configuration.Configuration vConfiguration = ConfigurationManager.OpenExeConfiguration(typeof(VALVIDEXConfiguration).Assembly.Location);
            ServeurAcquisition = (SectionServeurAcquisition)vConfiguration.GetSection(CstGroupe + "VALVIDEX.ServeurAcquisition");
            ServeurDemat = (SectionServeurDemat)vConfiguration.GetSection(CstGroupe + "VALVIDEX.ServeurDemat");
            TypesContrat = (SectionTypesContrat)vConfiguration.GetSection(CstGroupe + "VALVIDEX.TypesContrat");
        }

        #endregion
    }
}
