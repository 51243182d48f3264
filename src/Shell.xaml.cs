/*
 * The main window, exported through MEF as one shared instance, starts minimized, hidden and off
 * the taskbar, and is brought back on demand with its saved placement restored. Once its native
 * handle exists, it activates the notification controller, removes the icon and maximize button,
 * and starts job observation on its DeliveryQueueViewModel. Closing becomes hiding unless the
 * notification view model allows exit, and the window placement is saved on every close attempt.
 */
namespace IXVEVO.DeliveryAndStatus.Desktop.App
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.Windows;

    using IXVEVO.DeliveryAndStatus.Desktop.App.Native;
    using IXVEVO.DeliveryAndStatus.Desktop.App.Platform;
    using IXVEVO.DeliveryAndStatus.Desktop.Models;
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels;

#pragma warning disable 1591
    [Export(typeof(Shell))]
    [PartCreationPolicy(CreationPolicy.Shared)]
#pragma warning restore 1591
    public partial class Shell : Window
    {
        #region Public Constructors

        [ImportingConstructor]
        public Shell()
        {
            this.InitializeComponent();
            this.ResizeMode = ResizeMode.CanResizeWithGrip;
            this.MakeShellWindowHidden();
        }

        #endregion Public Constructors

        #region Public Methods

        public void MakeShellWindowHidden()
        {
            this.WindowState = WindowState.Minimized;
            this.ShowInTaskbar = this.ShowActivated = false;
            this.Visibility = Visibility.Hidden;
        }

        public void MakeShellWindowVisable()
        {
            // A window that is already visible and in the normal state is only activated, so its
            // current position is kept.
            if ((this.Visibility != Visibility.Visible)
                || this.WindowState != WindowState.Normal)
            {
                this.ShowInTaskbar = this.ShowActivated = true;
                this.Visibility = Visibility.Visible;
                Show();
                // Applies the placement that Shell_OnClosing stored in the settings.
                this.SetPlacement(Properties.Settings.Default.MainWindowPlacement, ShowCmd.SW_SHOWNORMAL);
                WindowState = WindowState.Normal;
            }

            Activate();
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Window.SourceInitialized"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnSourceInitialized(EventArgs e)
        {
            // This override runs once the native window handle exists, so the icon and button
            // removal can act on it.
            base.OnSourceInitialized(e);

            AppBootstrapper.MefContainer.GetExportedValue<NotificationController>().Activate();

            this.RemoveIcon();
            this.RemoveMaximizeButton();

            var deliveryQueue = DataContext as DeliveryQueueViewModel;
            if (deliveryQueue != null)
            {
                deliveryQueue.StartObservingJobs(AppBootstrapper.Instance.IsCheckJobsActivation);
            }
            else
            {
                // DataContext must be set to a DeliveryQueueViewModel before the window is first
                // shown, or startup fails here.
                throw new InvalidOperationException("Shell Window data content not set to correct view model or is null.");
            }
        }

#pragma warning disable 1591
        private async void Shell_OnClosing(object sender, CancelEventArgs e)
        {
            var notificationViewModel = AppBootstrapper.MefContainer.GetExportedValue<NotificationViewModel>();
            if (!notificationViewModel.CanExitApp)
            {
                // The cancel flag is set before the await, because after the first await the
                // handler has already returned and WPF would go on closing.
                e.Cancel = true;
                await notificationViewModel.HideShellWindowCommand.Execute();
            }

            Properties.Settings.Default.MainWindowPlacement = this.GetPlacement();
            Properties.Settings.Default.Save();
        }
#pragma warning restore 1591

        #endregion Public Methods
    }
}
