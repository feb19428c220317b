namespace VALVIDEX.Numerisation.Visionneuse.Properties {
    
    
    /// <summary>
    /// Réglages de la visionneuse (zoom, chargement, annotations, impression, applications Word/Excel) et de Parcourir
    /// (répertoires choisis par dossier, suppression des fichiers déposés)
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ZoomVisionneuse {
            get {
                return ((int)(this["ZoomVisionneuse"]));
            }
            set {
                this["ZoomVisionneuse"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ChargementImageEnMemoire {
            get {
                return ((bool)(this["ChargementImageEnMemoire"]));
            }
            set {
                this["ChargementImageEnMemoire"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AffichageAutoAnnotation {
            get {
                return ((bool)(this["AffichageAutoAnnotation"]));
            }
            set {
                this["AffichageAutoAnnotation"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ConserverZoomPage {
            get {
                return ((bool)(this["ConserverZoomPage"]));
            }
            set {
                this["ConserverZoomPage"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FermeturePanelIndex {
            get {
                return ((bool)(this["FermeturePanelIndex"]));
            }
            set {
                this["FermeturePanelIndex"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool OuvertureFenetreZoom {
            get {
                return ((bool)(this["OuvertureFenetreZoom"]));
            }
            set {
                this["OuvertureFenetreZoom"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("250, 119")]
        public global::System.Drawing.Point PositionFenetreZoom {
            get {
                return ((global::System.Drawing.Point)(this["PositionFenetreZoom"]));
            }
            set {
                this["PositionFenetreZoom"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MargeHImprimante {
            get {
                return ((int)(this["MargeHImprimante"]));
            }
            set {
                this["MargeHImprimante"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MargeVImprimante {
            get {
                return ((int)(this["MargeVImprimante"]));
            }
            set {
                this["MargeVImprimante"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DestructionFichier {
            get {
                return ((bool)(this["DestructionFichier"]));
            }
            set {
                this["DestructionFichier"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Applications\\winword.exe\\shell\\open\\command")]
        public string CheminVisionneuseWord {
            get {
                return ((string)(this["CheminVisionneuseWord"]));
            }
            set {
                this["CheminVisionneuseWord"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Applications\\excel.exe\\shell\\open\\command")]
        public string CheminVisionneuseExcel {
            get {
                return ((string)(this["CheminVisionneuseExcel"]));
            }
            set {
                this["CheminVisionneuseExcel"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Excel.Sheet.12\\shell\\Open\\command")]
        public string CheminVisionneuseExcel2012 {
            get {
                return ((string)(this["CheminVisionneuseExcel2012"]));
            }
            set {
                this["CheminVisionneuseExcel2012"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.ArrayList RepertoiresSelectionnes {
            get {
                return ((global::System.Collections.ArrayList)(this["RepertoiresSelectionnes"]));
            }
            set {
                this["RepertoiresSelectionnes"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.ArrayList DernierRepertoireUtilise {
            get {
                return ((global::System.Collections.ArrayList)(this["DernierRepertoireUtilise"]));
            }
            set {
                this["DernierRepertoireUtilise"] = value;
            }
        }
    }
}
