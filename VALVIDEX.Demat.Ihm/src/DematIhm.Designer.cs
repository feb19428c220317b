namespace VALVIDEX.Demat.Ihm {
    
    
    /// <summary>
    /// Réglages utilisateur de l'écran d'acquisition.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class DematIhm : global::System.Configuration.ApplicationSettingsBase {
        
        private static DematIhm defaultInstance = ((DematIhm)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new DematIhm())));
        
        public static DematIhm Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Montre l'avertissement de la version de démonstration à l'ouverture de l'acquisition.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MessageAcquisitionDemo {
            get {
                return ((bool)(this["MessageAcquisitionDemo"]));
            }
            set {
                this["MessageAcquisitionDemo"] = value;
            }
        }
    }
}
