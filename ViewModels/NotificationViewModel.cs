namespace IXVEVO.DeliveryAndStatus.Desktop.ViewModels
{
    using System.ComponentModel.Composition;

    using IXVEVO.DeliveryAndStatus.Desktop.Models.DeliveryAndStatus;
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Events;
    using IXVEVO.Models.Core;

    /// <summary>
    /// The tray icon's view model: its menu commands, and the events the notification controller
    /// turns into shell window actions and toasts.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class NotificationViewModel : ViewModelBase
    {
        private readonly DesktopJobMonitor _jobMonitor;

        /// <summary>
        /// Initializes a new instance of the <see cref="NotificationViewModel"/> class.
        /// </summary>
        /// <param name="jobMonitor">The job monitor that delivers the jobs.</param>
        [ImportingConstructor]
        public NotificationViewModel(DesktopJobMonitor jobMonitor)
        {
            Validator.ThrowIfNull(jobMonitor, "jobMonitor");
            _jobMonitor = jobMonitor;

            ShellCommandEvent = new DirectedEvent<ShellActionEventArgs>();
            JobStatusEvent = new DirectedEvent<DeliveryEventArgs>();
            ShowShellWindowCommand = new AsyncCommand(() => RaiseShellCommand(ShellActionKind.Visible));
            HideShellWindowCommand = new AsyncCommand(() => RaiseShellCommand(ShellActionKind.Hidden));
            ExitAppCommand = new AsyncCommand(
                () => RaiseShellCommand(CanExitApp ? ShellActionKind.ExitApp : ShellActionKind.ExitException));
        }

        /// <summary>Gets the event asking the shell window for an action.</summary>
        public DirectedEvent<ShellActionEventArgs> ShellCommandEvent { get; private set; }

        /// <summary>Gets the event telling that a job finished.</summary>
        public DirectedEvent<DeliveryEventArgs> JobStatusEvent { get; private set; }

        /// <summary>Gets a value indicating whether the app can exit: no delivery is running.</summary>
        public bool CanExitApp => !_jobMonitor.HasActiveDeliveries;

        /// <summary>Gets the command that shows the shell window.</summary>
        public AsyncCommand ShowShellWindowCommand { get; private set; }

        /// <summary>Gets the command that hides the shell window.</summary>
        public AsyncCommand HideShellWindowCommand { get; private set; }

        /// <summary>Gets the command that exits the app, or warns first during a delivery.</summary>
        public AsyncCommand ExitAppCommand { get; private set; }

        /// <summary>
        /// Stops the deliveries, waiting for the running one, then asks the shell to close.
        /// </summary>
        public void HandleStopDeliveriesAndExitApp()
        {
            _jobMonitor.StopDeliveries();
            RaiseShellCommand(ShellActionKind.Open);
        }

        /// <summary>
        /// Asks the shell window for an action.
        /// </summary>
        /// <param name="actionKind">The action.</param>
        public void RaiseShellCommand(ShellActionKind actionKind)
        {
            ShellCommandEvent.Raise(this, new ShellActionEventArgs(actionKind));
        }
    }
}
