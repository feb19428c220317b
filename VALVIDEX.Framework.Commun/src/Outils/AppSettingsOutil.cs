/*
 * Opens the configuration file belonging to a given assembly's location and reads appSettings
 * values from it by key. The configuration is loaded once in the constructor and kept in a public
 * property, and later reads use whatever that property holds. Each read logs its key and value. A
 * null or empty key fails before any lookup, and any lookup failure is logged and rethrown wrapped
 * in VALVIDEXFrameworkException.
 */
using System;
using System.Configuration;
using System.Reflection;

using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Supervision.Exceptions;

namespace VALVIDEX.Framework.Commun.Outils
{
    /// <summary>
    /// Lecteur de app.config ou web.config
    /// </summary>
    public class AppSettingsOutil
    {
        #region Fields

        public const string CstAppSettings = "appSettings";

        #endregion Fields

        #region Properties

        public System.Configuration.Configuration InstanceConfiguration { get; set; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Crée une instance d'appSetting
        /// </summary>
        /// <param name="pAssembly">Assembly à lire</param>
        public AppSettingsOutil(Assembly pAssembly)
        {
            Loggers.Default.Info("AppSettingsOutil.ctor({0})", pAssembly.FullName);
            // Passing the assembly's path opens that executable's own config file, not the running
            // application's.
            this.InstanceConfiguration = ConfigurationManager.OpenExeConfiguration(pAssembly.Location);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Lit la valeur d'un setting
        /// </summary>
        /// <param name="pNomSettings">nom du setting</param>
        /// <returns>valeur</returns>
        public string GetAppSettingsValeur(string pNomSettings)
        {
            string vValeur = null;
            if (string.IsNullOrEmpty(pNomSettings))
            {
                throw new ArgumentNullException("Le nom du setting ne peut pas être null !");
            }

            try
            {
                // A missing key makes the indexer return null, so reading Value throws and the
                // failure ends up in the catch below.
                vValeur = this.InstanceConfiguration.AppSettings.Settings[pNomSettings].Value;
                Loggers.Default.Info("GetAppSettingsValeur({0}) {1}", pNomSettings, vValeur);
            }
            catch (Exception lException)
            {
                Loggers.Default.Error("AppSettingsOutil.GetValeur<T>()", lException);
                throw new VALVIDEXFrameworkException("AppSettingsOutil.GetValeur<T>", lException);
            }

            return vValeur;
        }

        #endregion Methods
    }
}
