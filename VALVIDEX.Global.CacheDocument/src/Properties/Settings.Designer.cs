namespace VALVIDEX.Global.CacheDocument.Properties {
    
    /// <summary>
    /// Paramètres utilisateur du cache de documents.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Purge du cache à chaque fermeture.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PurgeAutoCache {
            get {
                return ((bool)(this["PurgeAutoCache"]));
            }
            set {
                this["PurgeAutoCache"] = value;
            }
        }
        
        /// <summary>
        /// Nombre maximum de documents gardés dans le cache.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int NombreDocuments {
            get {
                return ((int)(this["NombreDocuments"]));
            }
            set {
                this["NombreDocuments"] = value;
            }
        }
    }
}
