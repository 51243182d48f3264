/*
 * Drives the system tray icon and its job-status toasts through one shared controller exported to
 * MEF. Activate creates the tray icon, binds the icon and its context menu to the notification
 * view model, and subscribes to the view model's shell-command and job-status events; Close
 * removes those subscriptions and disposes the icon. Shell commands are queued on the dispatcher
 * and turned into showing, hiding or closing the main Shell window, or into stopping deliveries
 * and exiting. Finished-job events are queued at background priority and shown as a custom balloon
 * for eight seconds. Activate must run before any event can arrive, and _lock keeps Activate and
 * Close from overlapping.
 */
namespace IXVEVO.DeliveryAndStatus.Desktop.App
{
    #region using section

    using System;
    using System.ComponentModel.Composition;
    using System.Drawing;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls.Primitives;
    using System.Windows.Threading;

    using IXVEVO.DeliveryAndStatus.Desktop.App.Properties;
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels;
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Events;
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces;
    using IXVEVO.Models.Core;

    using Hardcodet.Wpf.TaskbarNotification;

    using MessageBox = System.Windows.MessageBox;
    using MessageBoxButton = System.Windows.MessageBoxButton;
    using MessageBoxResult = System.Windows.MessageBoxResult;

    #endregion

    /// <summary>
    /// The Shared creation policy gives one instance per MEF container, so every importer works
    /// with the same tray icon and subscriptions.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class NotificationController : DisposableBase
    {
        #region data members

        /// <summary>
        /// Null until Activate runs and again once Close disposes it; OnDeliveryEvent queues a
        /// toast only while it is set.
        /// </summary>
        private TaskbarIcon _sysTrayNotifyIcon;

        /// <summary>
        /// Kept in a field so that Close removes the same handler instance that Activate added.
        /// </summary>
        private readonly DirectedEventHandler<ShellActionEventArgs> _shellEventHandler;

        private readonly DirectedEventHandler<DeliveryEventArgs> _jobDeliveryEventHandler;

        private readonly NotificationViewModel _notificationViewModel;

        private readonly IDispatcherFacade _dispatcher;

        /// <summary>
        /// Set by StopDeliveriesAndExit so that a repeated ExitApp or ExitException command does
        /// not start a second shutdown.
        /// </summary>
        private bool _shutdownCalled;

        private readonly object _lock = new object();

        #endregion

        [ImportingConstructor]
        public NotificationController(NotificationViewModel notificationViewModel, IDispatcherFacade dispatcher)
        {
            Validator.ThrowIfNull(notificationViewModel, "notificationViewModel");
            Validator.ThrowIfNull(dispatcher, "dispatcher");

            _notificationViewModel = notificationViewModel;
            _dispatcher = dispatcher;

            // Both handlers are built once, here, so that the subscriptions in Activate and Close
            // always refer to the same objects.
            _shellEventHandler = new DirectedEventHandler<ShellActionEventArgs>(OnShellCommandEvent, this);
            _jobDeliveryEventHandler = new DirectedEventHandler<DeliveryEventArgs>(OnDeliveryEvent, this);
        }

        #region public methods

        /// <summary>
        /// Activate the System Tray Context Menu by creating its data model...
        /// </summary>
        public void Activate()
        {
            lock (_lock)
            {
                // A second Activate leaves the existing icon and subscriptions untouched and only
                // reports a development error, so the handlers are never added twice.
                if (_sysTrayNotifyIcon == null)
                {
                    _sysTrayNotifyIcon = SystemTrayIcon.Create();

                    _sysTrayNotifyIcon.ContextMenu.DataContext = _notificationViewModel;
                    _sysTrayNotifyIcon.DataContext = _notificationViewModel;

                    _notificationViewModel.ShellCommandEvent.AddHandler(_shellEventHandler);
                    _notificationViewModel.JobStatusEvent.AddHandler(_jobDeliveryEventHandler);
                }
                else
                {
                    DebugUtilities.BreakDevelopmentError("System tray context already installed", "Activate");
                }
            }
        }

        /// <summary>
        /// Signals that an alternate activation has been called...
        /// </summary>
        public void OnAnotherActivation()
        {

        }

        /// <summary>
        /// BringAppToForeground
        /// </summary>
        public void OnBringAppToForeground()
        {
            // Runs on the caller's thread; commands raised by the view model instead go through
            // the dispatcher first.
            HandleShellActionEvent(ShellActionKind.Visible);
        }

        /// <summary>
        /// Close an instance of the system tray notifier
        /// </summary>
        public void Close()
        {
            lock (_lock)
            {
                // While the view model reports that the app cannot exit, teardown is skipped
                // entirely and the icon and subscriptions stay in place.
                if ((_sysTrayNotifyIcon != null) && _notificationViewModel.CanExitApp)
                {
                    _notificationViewModel.ShellCommandEvent.RemoveHandler(_shellEventHandler);
                    _notificationViewModel.JobStatusEvent.RemoveHandler(_jobDeliveryEventHandler);

                    _sysTrayNotifyIcon.Icon = null;

                    ObjectExtension.DisposeObject(ref _sysTrayNotifyIcon);

                    // Pumps any queued Windows Forms messages before Close returns, still inside
                    // the lock.
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }

        #endregion

        #region overrides

        protected override void DisposeManagedResources()
        {
            // Goes through Close first so the event handlers are removed; the icon is then
            // disposed here as well, because Close leaves it alive when CanExitApp is false.
            if (_sysTrayNotifyIcon != null)
            {
                Close();

                ObjectExtension.DisposeObject(ref _sysTrayNotifyIcon);
            }

            base.DisposeManagedResources();
        }

        #endregion

        #region private methods

        /// <summary>
        /// The action is queued on the dispatcher so that HandleShellActionEvent, which works on
        /// the main window, runs on the dispatcher's thread and not on the thread that raised the
        /// event.
        /// </summary>
        private void OnShellCommandEvent(object sender, ShellActionEventArgs shellActionEventArgs)
        {
            Validator.ThrowIfNull(sender, "sender");
            Validator.ThrowIfNull(shellActionEventArgs, "shellActionEventArgs");

            _dispatcher.BeginInvoke(DispatcherPriority.Normal, 
                new Action(() =>
                {
                    HandleShellActionEvent(shellActionEventArgs.ActionKind);
                } ));
        }

        #region ShellActionEvent Handling

        /// <summary>
        /// Maps each ShellActionKind to a change on the main window; the cast throws if the main
        /// window is not a Shell, and any kind not listed does nothing.
        /// </summary>
        private void HandleShellActionEvent(ShellActionKind action)
        {
            var shellWnd = (Shell)(System.Windows.Application.Current.MainWindow);

            switch (action)
            {
                case ShellActionKind.Visible:
                    shellWnd.MakeShellWindowVisable();
                    break;
                case ShellActionKind.Hidden:
                    shellWnd.MakeShellWindowHidden();
                    break;
                case ShellActionKind.Open:
                    // Raised once the deliveries have stopped for an exit: closing the main
                    // window ends the app. The tray menu's Show raises Visible.
                    shellWnd.Close();
                    break;
                // Starts shutdown immediately; a later ExitApp is ignored once _shutdownCalled is
                // set.
                case ShellActionKind.ExitApp:
                    if (_shutdownCalled == false)
                    {
                        StopDeliveriesAndExit();
                    }
                    break;
                // The window is shown first and an OK/Cancel warning asks whether to close while
                // deliveries are still active; only OK starts shutdown, and Cancel leaves the app
                // running.
                case ShellActionKind.ExitException:
                    {
                        if (_shutdownCalled == false)
                        {
                            // The modal message box is queued again on the dispatcher, so it runs
                            // as its own queued work item and not inside the current handler.
                            _dispatcher.BeginInvoke(DispatcherPriority.Normal, 
                                new Action(() =>
                                {
                                    shellWnd.MakeShellWindowVisable();

                                    MessageBoxResult result =
                                        MessageBox.Show(
                                            shellWnd,
                                            Resources.WarningCloseAppActiveDeliveiesText,
                                            Resources.DeliveryQueueWindowTitle,
                                            MessageBoxButton.OKCancel,
                                            MessageBoxImage.Warning);

                                    if (result == MessageBoxResult.OK)
                                    {
                                        StopDeliveriesAndExit();
                                    }
                                } ) );
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Marks shutdown before starting it, then runs the view model's stop-and-exit work on a
        /// thread-pool task so the dispatcher thread is not blocked while deliveries stop.
        /// </summary>
        private void StopDeliveriesAndExit()
        {
            _shutdownCalled = true;

            Task.Run(() =>
                {
                    _notificationViewModel.HandleStopDeliveriesAndExitApp();
                });
        }

        #endregion

        #region DeliveryEvent Handling

        /// <summary>
        /// Only JobFinished and JobFinishedTimedOutOnUI produce a toast, and only when the event
        /// carries job data and the tray icon exists; all other kinds are ignored.
        /// </summary>
        private void OnDeliveryEvent(object sender, DeliveryEventArgs deliveryEventArgs)
        {
            Validator.ThrowIfNull(sender, "sender");
            Validator.ThrowIfNull(deliveryEventArgs, "deliveryEventArgs");

            switch (deliveryEventArgs.Kind)
            {
                case DeliveryEventKind.JobFinished:
                case DeliveryEventKind.JobFinishedTimedOutOnUI:
                    {
                        if ((deliveryEventArgs.JobStatusContext != null) && (_sysTrayNotifyIcon != null))
                        {
                            // Background priority ranks below input and rendering in WPF's
                            // dispatcher, so pending UI work runs before the toast is built.
                            _dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => ShowNotification(deliveryEventArgs.JobStatusContext)));
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Picks the view model by service type: the two public-print service names get
        /// PublicPrintJobStatusViewModel, and any other value, including null, falls to
        /// JobStatusViewModel; both are shown in the same JobStatusToast.
        /// </summary>
        private void ShowNotification(IJobData jobData)
        {
            // Resolved from the MEF container on every toast instead of being held by the
            // controller.
            IViewModelResources viewModelResources = AppBootstrapper.MefContainer.GetExportedValue<IViewModelResources>();
            
            switch (jobData.ServiceType)
            {
                case "PPLService":
                case "EnterprisePPLService":
                    {
                        var publicPrintJobStatus = new PublicPrintJobStatusViewModel(jobData, viewModelResources);
                        var jobStatusToast = new JobStatusToast
                            {
                                DataContext = publicPrintJobStatus,
                                ToastClickedAction = OnToastClickedAction,
                                ToastCloseClickedAction = () => _sysTrayNotifyIcon.CustomBalloon.IsOpen = false
                            };

                        // The balloon fades in and closes itself after 8000 ms unless the user
                        // clicks it or closes it first.
                        _sysTrayNotifyIcon.ShowCustomBalloon(jobStatusToast, PopupAnimation.Fade, 8000);

                        break;
                    }
                default:
                    {
                        var jobStatus = new JobStatusViewModel(jobData, viewModelResources);
                        var jobStatusToast = new JobStatusToast
                            {
                                DataContext = jobStatus,
                                ToastClickedAction = OnToastClickedAction,
                                ToastCloseClickedAction = () => _sysTrayNotifyIcon.CustomBalloon.IsOpen = false
                            };

                        _sysTrayNotifyIcon.ShowCustomBalloon(jobStatusToast, PopupAnimation.Fade, 8000);
                        
                        break;
                    }
            }
        }

        /// <summary>
        /// Clicking the toast body shows the main window and closes the balloon, whereas the
        /// toast's close button only closes the balloon.
        /// </summary>
        private void OnToastClickedAction()
        {
            var shellWnd = (Shell)(System.Windows.Application.Current.MainWindow);

            shellWnd.MakeShellWindowVisable();

            _sysTrayNotifyIcon.CustomBalloon.IsOpen = false;
        }

        #endregion

        #endregion
    }
}
