/*
 * The program's per-user window and editor settings, in the form the Visual Studio settings
 * designer gives them: one static Default instance, each setting a user-scoped property with its
 * default value, and Save() writing the changed values to the user's configuration file.
 */
namespace DocumentOrganizer.Properties {
    
    
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the one shared instance so that calls from several threads are
        /// serialized. Every reader, including the document box on each paint, goes through
        /// Default.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// The handler runs on each Save, before the values are written.
        /// </summary>
        public Settings() {
            // Mono writes a setting that still holds its default as an empty value, which a Color
            // reads back as Color.Empty; giving each setting its own value before the save makes
            // every value written out.
            this.SettingsSaving += delegate {
                // this.Properties holds every setting this class declares, so all of them are
                // rewritten.
                foreach (global::System.Configuration.SettingsProperty property in this.Properties) {
                    // The read gives the default for a setting never assigned. For example,
                    // LastHighlightBackColor yields the colour parsed from "255, 255, 128".
                    // Writing it back makes it an assigned value.
                    this[property.Name] = this[property.Name];
                }
            };
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool WordWrap {
            get {
                // The cast throws if the stored value is not a bool.
                return ((bool)(this["WordWrap"]));
            }
            set {
                this["WordWrap"] = value;
            }
        }
        
        /// <summary>
        /// "255, 255, 128" is read by the colour converter as red, green and blue. The document box
        /// fills its band with this colour at alpha 96, or draws its frame in it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 255, 128")]
        public global::System.Drawing.Color LastHighlightBackColor {
            get {
                return ((global::System.Drawing.Color)(this["LastHighlightBackColor"]));
            }
            set {
                this["LastHighlightBackColor"] = value;
            }
        }
        
        /// <summary>
        /// The default is the named colour Red.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Red")]
        public global::System.Drawing.Color LastHighlightForeColor {
            get {
                return ((global::System.Drawing.Color)(this["LastHighlightForeColor"]));
            }
            set {
                this["LastHighlightForeColor"] = value;
            }
        }
        
        /// <summary>
        /// The default is false when the user's file has no value.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MinimizeToWindowsTray {
            get {
                return ((bool)(this["MinimizeToWindowsTray"]));
            }
            set {
                this["MinimizeToWindowsTray"] = value;
            }
        }
        
        /// <summary>
        /// The default is false when the user's file has no value.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LockAllNewDocuments {
            get {
                return ((bool)(this["LockAllNewDocuments"]));
            }
            set {
                this["LockAllNewDocuments"] = value;
            }
        }
        
        /// <summary>
        /// The document box reads this on every paint, so a change shows at the next repaint. True
        /// draws a frame, and false draws a band.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DrawHighlightRectangle {
            get {
                return ((bool)(this["DrawHighlightRectangle"]));
            }
            set {
                this["DrawHighlightRectangle"] = value;
            }
        }
        
        /// <summary>
        /// Together with the tv defaults: tvLocation X 0 plus tvSize width 255 ends at 255, and
        /// this X of 265 leaves a 10-pixel gap. Both start at Y 24.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("265, 24")]
        public global::System.Drawing.Point plLocation {
            get {
                return ((global::System.Drawing.Point)(this["plLocation"]));
            }
            set {
                this["plLocation"] = value;
            }
        }
        
        /// <summary>
        /// The height of 708 matches tvSize's default height.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("743, 708")]
        public global::System.Drawing.Size plSize {
            get {
                return ((global::System.Drawing.Size)(this["plSize"]));
            }
            set {
                this["plSize"] = value;
            }
        }
        
        /// <summary>
        /// The default "0, 24" is converted to a Point.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 24")]
        public global::System.Drawing.Point tvLocation {
            get {
                return ((global::System.Drawing.Point)(this["tvLocation"]));
            }
            set {
                this["tvLocation"] = value;
            }
        }
        
        /// <summary>
        /// The default "255, 708" is converted to a Size. Its width meets plLocation's X minus the
        /// 10-pixel gap.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 708")]
        public global::System.Drawing.Size tvSize {
            get {
                return ((global::System.Drawing.Size)(this["tvSize"]));
            }
            set {
                this["tvSize"] = value;
            }
        }
        
        /// <summary>
        /// "Control" is a system colour name, so the default is a system colour and not a fixed RGB
        /// value.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Control")]
        public global::System.Drawing.Color plBackColor {
            get {
                return ((global::System.Drawing.Color)(this["plBackColor"]));
            }
            set {
                this["plBackColor"] = value;
            }
        }
        
        /// <summary>
        /// "ControlText" is also a system colour name.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ControlText")]
        public global::System.Drawing.Color plForeColor {
            get {
                return ((global::System.Drawing.Color)(this["plForeColor"]));
            }
            set {
                this["plForeColor"] = value;
            }
        }
    }
}
