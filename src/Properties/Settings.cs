namespace IXVEVO.DeliveryAndStatus.Desktop.App.Properties
{
    using System.Configuration;

    /// <summary>
    /// The user's saved settings.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings DefaultInstance = (Settings)Synchronized(new Settings());

        /// <summary>Gets the settings of the application.</summary>
        public static Settings Default
        {
            get { return DefaultInstance; }
        }

        /// <summary>Gets or sets the saved placement of the queue window, as XML.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string MainWindowPlacement
        {
            get { return (string)this["MainWindowPlacement"]; }
            set { this["MainWindowPlacement"] = value; }
        }

        /// <summary>Gets or sets the queue viewing mode.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int ViewingState
        {
            get { return (int)this["ViewingState"]; }
            set { this["ViewingState"] = value; }
        }

        /// <summary>Gets or sets whether deliveries are paused.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool PauseAllDeliveries
        {
            get { return (bool)this["PauseAllDeliveries"]; }
            set { this["PauseAllDeliveries"] = value; }
        }
    }
}
