namespace IXVEVO.DeliveryAndStatus.Desktop.App
{
    using System;
    using System.ComponentModel.Composition.Hosting;
    using System.Threading;
    using System.Windows;
    using System.Windows.Interop;

    using IXVEVO.DeliveryAndStatus.Desktop.Models.DeliveryAndStatus;
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels;
    using IXVEVO.Models.Core;

    using Stubs;

    /// <summary>
    /// Composes the application: the MEF container of App, ViewModels, Models and Stubs, and the
    /// shell window. Only one instance of the app runs: a second start signals the running one,
    /// which brings its window to the foreground, and ends.
    /// </summary>
    public sealed class AppBootstrapper : DisposableBase
    {
        #region data members

        private const string ActivationEventName = "IXVEVO.DeliveryAndStatus.Desktop.App.Activation";

        private static readonly AppBootstrapper TheInstance = new AppBootstrapper();

        private EventWaitHandle _activationEvent;

        private RegisteredWaitHandle _activationWait;

        private Shell _shell;

        #endregion

        private AppBootstrapper()
        {
        }

        #region properties

        /// <summary>Gets the one bootstrapper of the application.</summary>
        public static AppBootstrapper Instance
        {
            get { return TheInstance; }
        }

        /// <summary>Gets the container the application's parts come from.</summary>
        public static CompositionContainer MefContainer { get; private set; }

        /// <summary>Gets or sets whether the shell window is shown at start (/DASLaunch).</summary>
        public bool ActivateWindowOnInitialize { get; set; }

        /// <summary>Gets or sets whether the app was started to deliver pending jobs (/CheckJobs).</summary>
        public bool IsCheckJobsActivation { get; set; }

        #endregion

        #region public methods

        /// <summary>
        /// Composes the application and creates the shell window, whose handle creation activates
        /// the tray icon and starts observing the jobs.
        /// </summary>
        public void Run()
        {
            bool createdNew;
            _activationEvent = new EventWaitHandle(false, EventResetMode.AutoReset, ActivationEventName, out createdNew);
            if (!createdNew)
            {
                _activationEvent.Set();
                Environment.Exit(0);
            }

            MefContainer = new CompositionContainer(new AggregateCatalog(
                new AssemblyCatalog(typeof(AppBootstrapper).Assembly),
                new AssemblyCatalog(typeof(DeliveryQueueViewModel).Assembly),
                new AssemblyCatalog(typeof(DesktopJobMonitor).Assembly),
                new AssemblyCatalog(typeof(FolderDeliveryChannel).Assembly)));

            _shell = MefContainer.GetExportedValue<Shell>();
            _shell.DataContext = MefContainer.GetExportedValue<DeliveryQueueViewModel>();
            Application.Current.MainWindow = _shell;
            new WindowInteropHelper(_shell).EnsureHandle();
            if (ActivateWindowOnInitialize)
            {
                _shell.MakeShellWindowVisable();
            }

            _activationWait = ThreadPool.RegisterWaitForSingleObject(
                _activationEvent, (state, timedOut) => OnAnotherStart(), null, Timeout.Infinite, false);
        }

        /// <summary>
        /// Closes the shell window if it is still open.
        /// </summary>
        public void CloseShell()
        {
            if (_shell != null && PresentationSource.FromVisual(_shell) != null)
            {
                _shell.Close();
            }

            _shell = null;
        }

        #endregion

        #region overrides

        protected override void DisposeManagedResources()
        {
            if (_activationWait != null)
            {
                _activationWait.Unregister(null);
            }

            ObjectExtension.DisposeObject(ref _activationEvent);
            if (MefContainer != null)
            {
                MefContainer.Dispose();
            }

            base.DisposeManagedResources();
        }

        #endregion

        #region private methods

        private static void OnAnotherStart()
        {
            var application = Application.Current;
            if (application != null)
            {
                application.Dispatcher.BeginInvoke(new Action(
                    () => MefContainer.GetExportedValue<NotificationController>().OnBringAppToForeground()));
            }
        }

        #endregion
    }
}
