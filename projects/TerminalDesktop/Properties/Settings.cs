namespace Telbezo.Palplus.LocalTerminal.Properties
{
    /// <summary>
    /// The user settings of the terminal, kept in the user's configuration file.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());

        /// <summary>
        /// Gets the settings of this application.
        /// </summary>
        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Gets or sets the hosts connected to most recently, the latest first.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        public global::System.Collections.Specialized.StringCollection recentHost
        {
            get { return (global::System.Collections.Specialized.StringCollection)this["recentHost"]; }
            set { this["recentHost"] = value; }
        }

        /// <summary>
        /// Gets or sets the code that protects the administrator role; "0000" means none.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("0000")]
        public string Password
        {
            get { return (string)this["Password"]; }
            set { this["Password"] = value; }
        }

        /// <summary>
        /// Saves the settings. Each setting is assigned its current value first: Mono writes a
        /// setting that was never assigned as an empty value, which would replace its default
        /// (e.g. the password "0000") on the next start.
        /// </summary>
        public override void Save()
        {
            foreach (global::System.Configuration.SettingsProperty property in Properties)
            {
                this[property.Name] = this[property.Name];
            }

            base.Save();
        }
    }
}
