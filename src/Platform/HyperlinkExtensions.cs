/*
 * Adds an attached boolean IsExternal property for WPF hyperlinks. Setting it to true hooks
 * RequestNavigate so the link's URI is handed to the operating system shell, and setting it to
 * false unhooks the handler again.
 */
namespace IXVEVO.DeliveryAndStatus.Desktop.App.Platform
{
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Navigation;

    using IXVEVO.Models.Core;

    /// <summary>
    /// This class defines attached property for a hyperlink in the WPF 
    /// that provides a way to open url links from WPF UI as default 
    /// browser doesn't open url links from WPF Hyperlink. 
    /// </summary>
    public static class HyperlinkExtensions
    {
        #region data members

        /// <summary>
        /// Defaults to false; OnIsExternalChanged runs on each change of the value and adds or
        /// removes the navigation handler.
        /// </summary>
        public static readonly DependencyProperty IsExternalProperty =
            DependencyProperty.RegisterAttached("IsExternal", typeof(bool), typeof(HyperlinkExtensions), new UIPropertyMetadata(false, OnIsExternalChanged));

        #endregion

        #region public methods

        public static bool GetIsExternal(DependencyObject obj)
        {
            Validator.ThrowIfNull(obj, "obj");
            return (bool)obj.GetValue(IsExternalProperty);
        }

        public static void SetIsExternal(DependencyObject obj, bool value)
        {
            Validator.ThrowIfNull(obj, "obj");
            obj.SetValue(IsExternalProperty, value);
        }

        #endregion

        #region private methods

        private static void OnIsExternalChanged(object sender, DependencyPropertyChangedEventArgs eventArgs)
        {
            Validator.ThrowIfNull(eventArgs, "eventArgs");

            var hyperlink = Validator.SafeCast<Hyperlink>(sender);
            // The change callback fires only when the value really changes, so setting true twice
            // in a row does not subscribe the handler twice.
            if ((bool)eventArgs.NewValue)
            {
                hyperlink.RequestNavigate += Hyperlink_RequestNavigate;
            }
            else
            {
                hyperlink.RequestNavigate -= Hyperlink_RequestNavigate;
            }
        }

        private static void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs eventArgs)
        {
            Validator.ThrowIfNull(eventArgs, "eventArgs");

            // Starting a process with the absolute URI lets the shell open it with its default
            // handler; marking the event handled stops the hyperlink's own navigation.
            Process.Start(new ProcessStartInfo(eventArgs.Uri.AbsoluteUri));
            eventArgs.Handled = true;
        }

        #endregion
    }
}
