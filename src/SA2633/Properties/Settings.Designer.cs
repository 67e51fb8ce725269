namespace SA2633.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("en-US")]
        public string Language {
            get {
                return ((string)(this["Language"]));
            }
            set {
                this["Language"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CsvDecimalPeriod {
            get {
                return ((bool)(this["CsvDecimalPeriod"]));
            }
            set {
                this["CsvDecimalPeriod"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CsvSeparatorComma {
            get {
                return ((bool)(this["CsvSeparatorComma"]));
            }
            set {
                this["CsvSeparatorComma"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int ScreenNum {
            get {
                return ((int)(this["ScreenNum"]));
            }
            set {
                this["ScreenNum"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point ScreenLocation {
            get {
                return ((global::System.Drawing.Point)(this["ScreenLocation"]));
            }
            set {
                this["ScreenLocation"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.DateTime CorrDatetime {
            get {
                return ((global::System.DateTime)(this["CorrDatetime"]));
            }
            set {
                this["CorrDatetime"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CorrDatetimeEnable {
            get {
                return ((bool)(this["CorrDatetimeEnable"]));
            }
            set {
                this["CorrDatetimeEnable"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.0.0.0")]
        public string AppVersion {
            get {
                return ((string)(this["AppVersion"]));
            }
            set {
                this["AppVersion"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsFinishUpgraded {
            get {
                return ((bool)(this["IsFinishUpgraded"]));
            }
            set {
                this["IsFinishUpgraded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsCheckUpdate {
            get {
                return ((bool)(this["IsCheckUpdate"]));
            }
            set {
                this["IsCheckUpdate"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int SetCommIm3536Interface {
            get {
                return ((int)(this["SetCommIm3536Interface"]));
            }
            set {
                this["SetCommIm3536Interface"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("192.168.0.1")]
        public string SetCommIm3536LanIp {
            get {
                return ((string)(this["SetCommIm3536LanIp"]));
            }
            set {
                this["SetCommIm3536LanIp"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3500")]
        public decimal SetCommIm3536LanPort {
            get {
                return ((decimal)(this["SetCommIm3536LanPort"]));
            }
            set {
                this["SetCommIm3536LanPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("COM1")]
        public string SetCommIm3536Rs232cPort {
            get {
                return ((string)(this["SetCommIm3536Rs232cPort"]));
            }
            set {
                this["SetCommIm3536Rs232cPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("9600")]
        public string SetCommIm3536Rs232cSpeed {
            get {
                return ((string)(this["SetCommIm3536Rs232cSpeed"]));
            }
            set {
                this["SetCommIm3536Rs232cSpeed"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("COM1")]
        public string SetCommIm3536UsbPort {
            get {
                return ((string)(this["SetCommIm3536UsbPort"]));
            }
            set {
                this["SetCommIm3536UsbPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        public double SetDeviceIm3536StartFreq {
            get {
                return ((double)(this["SetDeviceIm3536StartFreq"]));
            }
            set {
                this["SetDeviceIm3536StartFreq"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8000000")]
        public double SetDeviceIm3536StopFreq {
            get {
                return ((double)(this["SetDeviceIm3536StopFreq"]));
            }
            set {
                this["SetDeviceIm3536StopFreq"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("500")]
        public int SetDeviceIm3536DataCount {
            get {
                return ((int)(this["SetDeviceIm3536DataCount"]));
            }
            set {
                this["SetDeviceIm3536DataCount"] = value;
            }
        }
    }
}
