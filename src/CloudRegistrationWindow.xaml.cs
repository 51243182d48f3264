/*
 * Code-behind for the cloud registration window: it loads the XAML content and makes the
 * application's main window its owner.
 */
namespace IXVEVO.DeliveryAndStatus.Desktop.App
{
    using System.Windows;

    /// <summary>
    /// Interaction logic for CloudRegistrationWindow.xaml
    /// </summary>
    public partial class CloudRegistrationWindow
    {
        public CloudRegistrationWindow()
        {
            this.InitializeComponent();

            this.Owner = System.Windows.Application.Current.MainWindow;
        }
    }
}
