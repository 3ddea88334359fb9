/*
 * Holds SmsWin's persisted settings on top of ApplicationSettingsBase. Each property reads and
 * writes the settings entry whose key equals its own name and casts the stored object to its
 * declared type. Default hands out one synchronized shared instance, so every part of the program
 * sees the same values. User-scoped entries can be changed and kept per Windows user, but only
 * once Save is called. The one application-scoped entry is read-only and supplies the address the
 * Send SOAP client connects to.
 */
namespace SmsWin.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the instance so settings can be read and written from more than one
        /// thread; this one wrapper backs every use of Default.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// The attributes set scope and starting value. String entries start empty, modem, comport
        /// and baudrate start at 0, and use_file_printer starts false until a user value is saved.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string token {
            get {
                // The key text must match a defined setting name exactly, because the indexer
                // throws SettingsPropertyNotFoundException for unknown names.
                return ((string)(this["token"]));
            }
            set {
                // Assigning changes only the in-memory value and raises SettingChanging, which can
                // cancel it, and then PropertyChanged.
                this["token"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string call_token {
            get {
                return ((string)(this["call_token"]));
            }
            set {
                this["call_token"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string print_token {
            get {
                return ((string)(this["print_token"]));
            }
            set {
                this["print_token"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string sent {
            get {
                return ((string)(this["sent"]));
            }
            set {
                this["sent"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string receive {
            get {
                return ((string)(this["receive"]));
            }
            set {
                this["receive"] = value;
            }
        }
        
        /// <summary>
        /// Integer entries come back boxed and are unboxed by the cast, so the default reads as 0
        /// rather than null.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int modem {
            get {
                return ((int)(this["modem"]));
            }
            set {
                this["modem"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int comport {
            get {
                return ((int)(this["comport"]));
            }
            set {
                this["comport"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int baudrate {
            get {
                return ((int)(this["baudrate"]));
            }
            set {
                this["baudrate"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string sms_web_user {
            get {
                return ((string)(this["sms_web_user"]));
            }
            set {
                this["sms_web_user"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string sms_web_password {
            get {
                return ((string)(this["sms_web_password"]));
            }
            set {
                this["sms_web_password"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string sms_web_number {
            get {
                return ((string)(this["sms_web_number"]));
            }
            set {
                this["sms_web_number"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string company_name {
            get {
                return ((string)(this["company_name"]));
            }
            set {
                this["company_name"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string shobe_name {
            get {
                return ((string)(this["shobe_name"]));
            }
            set {
                this["shobe_name"] = value;
            }
        }
        
        /// <summary>
        /// The default is stored as the text False and converted to bool when the entry is first
        /// loaded.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool use_file_printer {
            get {
                return ((bool)(this["use_file_printer"]));
            }
            set {
                this["use_file_printer"] = value;
            }
        }
        
        /// <summary>
        /// Application scope makes this entry read-only at run time, which is why it has no setter.
        /// WebServiceUrl marks it as a service address in the configuration file.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:5001/fp")]
        public string SmsWin_ServiceReference2_Send {
            // Send's constructor copies this value into its Url, so each new client uses whatever
            // address the configuration holds.
            get {
                return ((string)(this["SmsWin_ServiceReference2_Send"]));
            }
        }
    }
}
