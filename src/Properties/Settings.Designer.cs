namespace sfcupload.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://203.0.113.10:81/SFCWebService/SFCWebService.asmx")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string sfcupload_sfc_web_service_SFCWebService {
            get {
                return ((string)(this["sfcupload_sfc_web_service_SFCWebService"]));
            }
        }
    }
}
