/*
 * Builds a login prompt window that can open even when no WPF Application exists yet. In that case
 * it creates one and merges the shared templates dictionary before InitializeComponent runs. Once
 * loaded, it fills the password box from the device information the view model returns.
 */
using System.Windows;
using IXVEVO.DeliveryAndStatus.Desktop.ViewModels;

namespace IXVEVO.DeliveryAndStatus.Desktop.App
{
    /// <summary>
    ///     Interaction logic for IppsLoginWindow.xaml
    /// </summary>
    public partial class IppsLoginWindow : UserPromptWindow
    {
        public IppsLoginWindow(bool addResources = false)
        {
            if(Application.Current == null)
            {
                // Creates application instance, suppressing startup window
                new Application();
                // A newly created Application starts with no merged resources, so the shared
                // dictionary is added whatever the caller passed.
                addResources = true;
            }

            if(Application.Current != null)
            {
                if(addResources)
                {
                    // Add front-end static resources
                    Application.Current.Resources.MergedDictionaries.Add(
                        Application.LoadComponent(
                            new System.Uri(
                                "IXVEVO.DeliveryAndStatus.Desktop.App;component/SharedDataTemplates.xaml",
                                System.UriKind.Relative)) as ResourceDictionary);
                }
            }

            // Loads the XAML after the merge, so the merged resources are already in place during
            // loading.
            this.InitializeComponent();
        }

        private void IppsLoginWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            // A DataContext of another type, or none, skips the password prefill.
            var viewModel = this.DataContext as IppsLoginViewModel;
            if(viewModel != null)
            {
                var deviceInformation = viewModel.GetDeviceInformation();
                if(deviceInformation != null)
                {
                    this.PasswordTextBox.Password =
                        deviceInformation.Password;
                }
            }
        }
    }
}
