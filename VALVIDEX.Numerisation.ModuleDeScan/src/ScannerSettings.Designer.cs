namespace VALVIDEX.Numerisation.ModuleDeScan {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class ScannerSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static ScannerSettings defaultInstance = ((ScannerSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new ScannerSettings())));
        
        public static ScannerSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public short ResolutionScanner {
            get {
                return ((short)(this["ResolutionScanner"]));
            }
            set {
                this["ResolutionScanner"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.Generic.List<ParamametrageScanner> ListParametrageScanner {
            get {
                if (this["ListParametrageScanner"] == null) this["ListParametrageScanner"] = new global::System.Collections.Generic.List<ParamametrageScanner>();
                return ((global::System.Collections.Generic.List<ParamametrageScanner>)(this["ListParametrageScanner"]));
            }
            set {
                this["ListParametrageScanner"] = value;
            }
        }
    }
}
