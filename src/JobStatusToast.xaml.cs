namespace IXVEVO.DeliveryAndStatus.Desktop.App
{
    using System;
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// The toast shown in the tray when a job finishes.
    /// </summary>
    public partial class JobStatusToast
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="JobStatusToast"/> class.
        /// </summary>
        public JobStatusToast()
        {
            this.InitializeComponent();
        }

        /// <summary>Gets or sets what a click on the toast does.</summary>
        public Action ToastClickedAction { get; set; }

        /// <summary>Gets or sets what the close button does.</summary>
        public Action ToastCloseClickedAction { get; set; }

        private void OnToastClicked(object sender, MouseButtonEventArgs e)
        {
            this.ToastClickedAction?.Invoke();
        }

        private void OnCloseClicked(object sender, RoutedEventArgs e)
        {
            this.ToastCloseClickedAction?.Invoke();
        }
    }
}
