namespace IXVEVO.DeliveryAndStatus.Desktop.App
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Threading;
    using System.Windows;

    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

    using Resource = IXVEVO.DeliveryAndStatus.Desktop.App.Properties.Resources;
    using IXVEVO.DeliveryAndStatus.Desktop.Models.DeliveryAndStatus;

    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "OnExit will handle calling Dispose")]
    public partial class App : Application
    {
        #region Constants

        private const string SetLanguageCommandLineOption = "/lang";
        private const string CheckJobsCommandLineOption = "/CheckJobs";
        private const string ActivateDasCommandLineOption = "/DASLaunch";

        #endregion Constants

        #region Fields

        private bool checkActiveJobs;
        private bool activateWithShellVisable;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="App"/> class.
        /// </summary>
        public App()
        {
            IXVEVO.Models.Core.AppSettings.AdjustCurrentDirectory();
            this.ProcessCommandLineArgs();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the application launch path.
        /// </summary>
        /// <value>The application launch path.</value>
        public static string AppLaunchPath
        {
            get
            {
                // This is the full path of the assembly file, including the file name, not only
                // its folder.
                return typeof(App).Assembly.Location;
            }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Overriding OnStartup to manage the unhandled exception handling.
        /// </summary>
        /// <param name="e">
        /// A <see cref="StartupEventArgs"/> that contains the event data.
        /// </param>
        protected override void OnStartup(StartupEventArgs e)
        {
            // With /CheckJobs and no pending jobs, the process ends with code 0 before any window,
            // handler or bootstrapper exists.
            if (this.checkActiveJobs)
            {
                if (!DesktopJobMonitor.HasPendingJobs())
                {
                    Environment.Exit(0);
                    return;
                }
            }
            
            base.OnStartup(e);

            // Prompt and about windows can close without ending the app; only closing the main
            // window shuts it down.
            ShutdownMode = ShutdownMode.OnMainWindowClose;

            // adding control for AppDomain unhandled exceptions
            AppDomain.CurrentDomain.UnhandledException += (sender, args) =>
                {
                    // ExceptionObject is not always an Exception. When it isn't, this passes null
                    // and HandleException ignores it.
                    HandleException(args.ExceptionObject as Exception);
                };

            // The handler is registered before Run so failures during bootstrapping on other
            // threads are also reported.
            try
            {
                AppBootstrapper.Instance.ActivateWindowOnInitialize = this.activateWithShellVisable;
                AppBootstrapper.Instance.IsCheckJobsActivation = this.checkActiveJobs;
                AppBootstrapper.Instance.Run();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Application.Exit"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.ExitEventArgs"/> that contains the event data.</param>
        protected override void OnExit(ExitEventArgs e)
        {
            // The shell is closed before the bootstrapper is disposed.
            AppBootstrapper.Instance.CloseShell();

            // AppBootstrapper.Instance will handle the dispose.
            AppBootstrapper.Instance.Dispose();
            base.OnExit(e);
        }

        /// <summary>
        /// Handles the exception.
        /// </summary>
        /// <param name="ex">The ex.</param>
        private static void HandleException(Exception ex)
        {
            if (ex == null)
            {
                return;
            }

            // With a debugger attached, the exception is rethrown so it breaks there instead of
            // being logged and ending the process.
            if (System.Diagnostics.Debugger.IsAttached)
            {
                throw ex;
            }

            // The "Default Policy" name must exist in the exception handling configuration.
            ExceptionPolicy.HandleException(ex, "Default Policy");

            MessageBox.Show(
                Resource.UnhandledExceptionText);

            // Exit code 1 tells a launching process that the run ended on an unhandled error.
            Environment.Exit(1);
        }

        /// <summary>
        /// Processes the command line args.
        /// </summary>
        private void ProcessCommandLineArgs()
        {
            string[] args = Environment.GetCommandLineArgs();
            var argDictionary = new Dictionary<string, string>();
            // Index 0 is the executable path, so parsing starts at 1.
            for (int i = 1; i < args.Length; i++)
            {
                // "/lang=fr-FR" gives key "/lang" and value "fr-FR", and "/CheckJobs" gives value
                // "true". An argument with two or more '=' signs is skipped, and a repeated option
                // makes Add throw.
                string[] split = args[i].Split('=');
                if (split.Length == 2)
                {
                    argDictionary.Add(split[0], split[1]);
                }
                else if (split.Length == 1)
                {
                    argDictionary.Add(split[0], "true");
                }
            }

            // Keys are matched case-sensitively, so "/checkjobs" is not recognised.
            if (argDictionary.ContainsKey(SetLanguageCommandLineOption))
            {
                // This runs from the constructor, before any exception handler is registered, so
                // an unknown culture name leaves the default culture instead of ending the app.
                try
                {
                    var cultureInfo = new CultureInfo(argDictionary[SetLanguageCommandLineOption]);
                    Thread.CurrentThread.CurrentCulture = cultureInfo;
                    Thread.CurrentThread.CurrentUICulture = cultureInfo;
                }
                catch (CultureNotFoundException)
                {
                }
            }

            if (argDictionary.ContainsKey(CheckJobsCommandLineOption))
            {
                this.checkActiveJobs = true;
            }

            if (argDictionary.ContainsKey(ActivateDasCommandLineOption))
            {
                this.activateWithShellVisable = true;
            }
        }
        #endregion Methods
    }
}
