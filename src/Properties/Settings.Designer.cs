namespace nc_hpgl.Properties {
    
    // Benutzereinstellungen von nc-hpgl; pos_z_hoch wird mit "Aktualisieren" gespeichert.
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public double pos_z_hoch {
            get {
                return ((double)(this["pos_z_hoch"]));
            }
            set {
                this["pos_z_hoch"] = value;
            }
        }
    }
}
