namespace IXVEVO.DeliveryAndStatus.Desktop.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Threading;

    using IXVEVO.DeliveryAndStatus.Desktop.App.Interfaces;
    using IXVEVO.DeliveryAndStatus.Desktop.Models.DeliveryAndStatus;
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Events;
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces;
    using IXVEVO.Models.Core;
    using IXVEVO.Models.DeliveryAndStatus;
    using IXVEVO.Models.DeliveryAndStatus.Interfaces;
    using IXVEVO.Models.EndPoints;

    /// <summary>
    /// The queue window's view model: lists the jobs and delivers them, one at a time and off the
    /// UI thread, in passes run at start, on a new job, on resume and after a confirmed prompt.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DeliveryQueueViewModel : ViewModelBase
    {
        #region data members

        private readonly DesktopJobMonitor _jobMonitor;

        private readonly NotificationViewModel _notificationViewModel;

        private readonly IUserPromptPresenter _userPromptPresenter;

        private readonly IUserSettings _userSettings;

        private readonly IDispatcherFacade _dispatcher;

        private readonly List<ContentJobViewModel> _jobs = new List<ContentJobViewModel>();

        private readonly object _passLock = new object();

        private bool _passRunning;

        private bool _passRequested;

        private bool _isCheckJobsActivation;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="DeliveryQueueViewModel"/> class.
        /// </summary>
        [ImportingConstructor]
        public DeliveryQueueViewModel(
            DesktopJobMonitor jobMonitor,
            NotificationViewModel notificationViewModel,
            IUserPromptPresenter userPromptPresenter,
            IUserSettings userSettings,
            IDispatcherFacade dispatcher)
        {
            Validator.ThrowIfNull(jobMonitor, "jobMonitor");
            Validator.ThrowIfNull(notificationViewModel, "notificationViewModel");
            Validator.ThrowIfNull(userPromptPresenter, "userPromptPresenter");
            Validator.ThrowIfNull(userSettings, "userSettings");
            Validator.ThrowIfNull(dispatcher, "dispatcher");

            _jobMonitor = jobMonitor;
            _notificationViewModel = notificationViewModel;
            _userPromptPresenter = userPromptPresenter;
            _userSettings = userSettings;
            _dispatcher = dispatcher;
        }

        #region properties

        /// <summary>
        /// Gets the listed jobs: all of them, or only the pending ones, as <see cref="ViewingMode"/> says.
        /// </summary>
        public IList<ContentJobViewModel> Jobs
        {
            get
            {
                bool onlyPending = ViewingMode == QueueViewingMode.ActiveJobs;
                return AllJobs().Where(job => !onlyPending || DesktopJobMonitor.IsPending(job.State)).ToList();
            }
        }

        /// <summary>
        /// Gets or sets which jobs are listed; the choice is kept in the user settings.
        /// </summary>
        public QueueViewingMode ViewingMode
        {
            get
            {
                return _userSettings.DeliveryQueueViewingMode;
            }

            set
            {
                _userSettings.DeliveryQueueViewingMode = value;
                OnPropertyChanged("ViewingMode");
                OnPropertyChanged("Jobs");
            }
        }

        /// <summary>
        /// Gets or sets whether deliveries are paused; pausing closes the open prompt, resuming
        /// runs a delivery pass. The choice is kept in the user settings.
        /// </summary>
        public bool IsPauseAllDeliveries
        {
            get
            {
                return _userSettings.IsPauseAllDeliveries;
            }

            set
            {
                _userSettings.IsPauseAllDeliveries = value;
                OnPropertyChanged("IsPauseAllDeliveries");
                if (value)
                {
                    _userPromptPresenter.CloseActivePrompt();
                }
                else
                {
                    RunDeliveryPass();
                }
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Loads the jobs, watches for new ones and runs the first delivery pass.
        /// </summary>
        /// <param name="isCheckJobsActivation">True when the app was started to deliver the
        /// pending jobs: it then exits once no job is pending.</param>
        public void StartObservingJobs(bool isCheckJobsActivation)
        {
            _isCheckJobsActivation = isCheckJobsActivation;
            _jobMonitor.JobAdded += OnJobAdded;
            _jobMonitor.StartWatching();
            foreach (var job in DesktopJobMonitor.LoadJobs())
            {
                AddJob(job);
            }

            OnPropertyChanged("Jobs");
            RunDeliveryPass();
        }

        #endregion

        #region private methods

        private static bool NeedsUser(ContentJob job)
        {
            return job.State == ContentJobState.UserInteractionRequired
                || job.State == ContentJobState.DeviceNotRegistered
                || job.JobDelivery.EndPoint.Status.Condition == EndPointCondition.Error;
        }

        private List<ContentJobViewModel> AllJobs()
        {
            lock (_jobs)
            {
                return _jobs.ToList();
            }
        }

        /// <summary>
        /// Adds the job unless one with its Id is listed already.
        /// </summary>
        private bool AddJob(ContentJob job)
        {
            lock (_jobs)
            {
                if (_jobs.Any(known => known.JobModel.Id == job.Id))
                {
                    return false;
                }

                _jobs.Add(new ContentJobViewModel(job));
                return true;
            }
        }

        private void OnJobAdded(object sender, ContentJob job)
        {
            _dispatcher.BeginInvoke(
                DispatcherPriority.Normal,
                new Action(() =>
                {
                    if (AddJob(job))
                    {
                        OnPropertyChanged("Jobs");
                        RunDeliveryPass();
                    }
                }));
        }

        /// <summary>
        /// Runs a delivery pass off the UI thread; asked for while one runs, another follows it.
        /// </summary>
        private void RunDeliveryPass()
        {
            lock (_passLock)
            {
                _passRequested = true;
                if (_passRunning)
                {
                    return;
                }

                _passRunning = true;
            }

            Task.Run(() =>
            {
                try
                {
                    while (true)
                    {
                        lock (_passLock)
                        {
                            if (!_passRequested)
                            {
                                return;
                            }

                            _passRequested = false;
                        }

                        DeliverJobs();
                    }
                }
                finally
                {
                    lock (_passLock)
                    {
                        _passRunning = false;
                    }
                }
            });
        }

        private void DeliverJobs()
        {
            foreach (var job in AllJobs())
            {
                if (_userSettings.IsPauseAllDeliveries)
                {
                    return;
                }

                if (job.State == ContentJobState.Queued || job.State == ContentJobState.ErrorRetrying)
                {
                    _jobMonitor.Deliver(job.JobModel);
                    job.Refresh();
                    OnPropertyChanged("Jobs");
                    if (!DesktopJobMonitor.IsPending(job.State))
                    {
                        _notificationViewModel.JobStatusEvent.Raise(this, new DeliveryEventArgs(DeliveryEventKind.JobFinished, job));
                    }
                }

                if (NeedsUser(job.JobModel))
                {
                    PromptUser(job);
                }
            }

            if (_isCheckJobsActivation && !AllJobs().Any(job => DesktopJobMonitor.IsPending(job.State)))
            {
                _notificationViewModel.RaiseShellCommand(ShellActionKind.ExitApp);
            }
        }

        /// <summary>
        /// Shows the job's prompt on the UI thread unless a prompt is open; a confirmed prompt
        /// queues the job again.
        /// </summary>
        private void PromptUser(ContentJobViewModel job)
        {
            _dispatcher.BeginInvoke(
                DispatcherPriority.Normal,
                new Action(() =>
                {
                    if (!_userPromptPresenter.IsUserPromptActive
                        && !_userSettings.IsPauseAllDeliveries
                        && _userPromptPresenter.Show(job))
                    {
                        job.JobModel.State = ContentJobState.Queued;
                        job.Refresh();
                        RunDeliveryPass();
                    }
                }));
        }

        #endregion
    }
}
