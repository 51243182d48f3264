namespace IXVEVO.DeliveryAndStatus.Desktop.App.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The localized strings of Resources.resx; the App reads most of them by key through
    /// <see cref="ResourceManager"/>, and these few by name.
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager Manager =
            new ResourceManager("IXVEVO.DeliveryAndStatus.Desktop.App.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>Gets the resource manager of Resources.resx.</summary>
        internal static ResourceManager ResourceManager
        {
            get { return Manager; }
        }

        internal static string UnhandledExceptionText => GetString("UnhandledExceptionText");

        internal static string WarningCloseAppActiveDeliveiesText => GetString("WarningCloseAppActiveDeliveiesText");

        internal static string DeliveryQueueWindowTitle => GetString("DeliveryQueueWindowTitle");

        internal static string ConfirmColorProfileInstallText => GetString("JobStatusConfirm_Windows_Color_Profile_InstallText");

        internal static string JobStatusUserInteractionRequiredText => GetString("JobStatusUserInteractionRequiredText");

        internal static string ToastTitleUserInteractionRequiredText => GetString("ToastTitleUserInteractionRequiredText");

        private static string GetString(string name)
        {
            return Manager.GetString(name, CultureInfo.CurrentUICulture);
        }
    }
}
