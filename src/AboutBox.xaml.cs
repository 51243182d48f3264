namespace IXVEVO.DeliveryAndStatus.Desktop.App
{
    using System.Windows;
    using System.Windows.Controls;

    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels;
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces;
    using IXVEVO.Models.Core;

    /// <summary>
    /// Interaction logic for AboutBox.xaml
    /// </summary>
    public partial class AboutBox : Window
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AboutBox"/> class.
        /// </summary>
        public AboutBox()
        {
            this.InitializeComponent();
            // The view model's resources come from the MEF container, so this window can only be
            // built after the bootstrapper has composed it. If no IViewModelResources export is
            // registered, GetExportedValue throws.
            this.DataContext =
                new AboutViewModel(AppBootstrapper.MefContainer.GetExportedValue<IViewModelResources>());
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Called when [ok click].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void OnOkClick(object sender, RoutedEventArgs e)
        {
            Validator.UnreferencedParameter(sender);
            Validator.UnreferencedParameter(e);

            this.Close();
        }

        #endregion Methods
    }
}
