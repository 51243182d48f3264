namespace IXVEVO.DeliveryAndStatus.Desktop.Models.DeliveryAndStatus
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Xml.Serialization;

    using IXVEVO.Models.Core;
    using IXVEVO.Models.DeliveryAndStatus;
    using IXVEVO.Models.DeliveryAndStatus.Interfaces;
    using IXVEVO.Models.EndPoints;

    /// <summary>
    /// Reads and writes the job files of the jobs folder, reports new ones and delivers jobs
    /// through the <see cref="IDeliveryChannel"/>. A job file is one <see cref="ContentJob"/> as
    /// XML, named after its Id.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DesktopJobMonitor : DisposableBase
    {
        #region data members

        private const int NewJobReadAttempts = 20;

        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(ContentJob));

        private readonly IDeliveryChannel _channel;

        private readonly object _lock = new object();

        private FileSystemWatcher _watcher;

        private int _activeDeliveries;

        private bool _stopped;

        #endregion

        static DesktopJobMonitor()
        {
            JobsFolder = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "IXVEVO",
                "DeliveryAndStatus",
                "Jobs");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DesktopJobMonitor"/> class.
        /// </summary>
        /// <param name="channel">The channel jobs are sent through.</param>
        [ImportingConstructor]
        public DesktopJobMonitor(IDeliveryChannel channel)
        {
            Validator.ThrowIfNull(channel, "channel");
            _channel = channel;
        }

        /// <summary>
        /// Raised, on a watcher thread, for each job file dropped into the jobs folder.
        /// </summary>
        public event EventHandler<ContentJob> JobAdded;

        #region properties

        /// <summary>
        /// Gets or sets the folder the sending program drops job files into.
        /// </summary>
        public static string JobsFolder { get; set; }

        /// <summary>
        /// Gets a value indicating whether a send is running.
        /// </summary>
        public bool HasActiveDeliveries
        {
            get
            {
                lock (_lock)
                {
                    return _activeDeliveries > 0;
                }
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Tells whether any job of the jobs folder is not yet in a final state.
        /// </summary>
        public static bool HasPendingJobs()
        {
            return LoadJobs().Any(job => IsPending(job.State));
        }

        /// <summary>
        /// Tells whether a job in this state still waits for its delivery to end.
        /// </summary>
        /// <param name="state">The job state.</param>
        public static bool IsPending(ContentJobState state)
        {
            switch (state)
            {
                case ContentJobState.Released:
                case ContentJobState.ReadyWithRightsFile:
                case ContentJobState.Delivered:
                case ContentJobState.Cancelled:
                case ContentJobState.LicenseExpired:
                case ContentJobState.LicenseCorrupted:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Reads every job file of the jobs folder; files that are no job are left out.
        /// </summary>
        public static IList<ContentJob> LoadJobs()
        {
            if (!Directory.Exists(JobsFolder))
            {
                return new List<ContentJob>();
            }

            return Directory.GetFiles(JobsFolder, "*.xml")
                .Select(path => LoadJob(path, 1))
                .Where(job => job != null)
                .ToList();
        }

        /// <summary>
        /// Writes the job to its file.
        /// </summary>
        /// <param name="job">The job.</param>
        public static void SaveJob(ContentJob job)
        {
            Validator.ThrowIfNull(job, "job");
            using (var stream = File.Create(Path.Combine(JobsFolder, job.Id + ".xml")))
            {
                Serializer.Serialize(stream, job);
            }
        }

        /// <summary>
        /// Starts reporting job files dropped into the jobs folder through <see cref="JobAdded"/>.
        /// </summary>
        public void StartWatching()
        {
            Directory.CreateDirectory(JobsFolder);
            _watcher = new FileSystemWatcher(JobsFolder, "*.xml");
            _watcher.Created += OnJobFileCreated;
            _watcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Sends the job to its endpoint, keeps the endpoint's answer and the resulting state on
        /// the job and saves it. Does nothing once deliveries are stopped.
        /// </summary>
        /// <param name="job">The job.</param>
        public void Deliver(ContentJob job)
        {
            Validator.ThrowIfNull(job, "job");
            lock (_lock)
            {
                if (_stopped)
                {
                    return;
                }

                _activeDeliveries++;
            }

            try
            {
                job.State = ContentJobState.Delivering;
                SaveJob(job);

                EndPointStatus status;
                try
                {
                    status = _channel.Send(job);
                }
                catch (IOException)
                {
                    status = new EndPointStatus { Condition = EndPointCondition.Error };
                }

                job.JobDelivery.EndPoint.Status = status;
                job.State = ToJobState(status);
                SaveJob(job);
            }
            finally
            {
                lock (_lock)
                {
                    _activeDeliveries--;
                    Monitor.PulseAll(_lock);
                }
            }
        }

        /// <summary>
        /// Lets no further send start and waits for the running one to end.
        /// </summary>
        public void StopDeliveries()
        {
            lock (_lock)
            {
                _stopped = true;
                while (_activeDeliveries > 0)
                {
                    Monitor.Wait(_lock);
                }
            }
        }

        #endregion

        #region overrides

        protected override void DisposeManagedResources()
        {
            ObjectExtension.DisposeObject(ref _watcher);
            base.DisposeManagedResources();
        }

        #endregion

        #region private methods

        private static ContentJobState ToJobState(EndPointStatus status)
        {
            if (status.Condition == EndPointCondition.Error)
            {
                return ContentJobState.ErrorRetrying;
            }

            switch (status.State)
            {
                case EndPointState.NeedsPassphrase:
                case EndPointState.IppsLogin:
                case EndPointState.NeedsLogin:
                    return ContentJobState.UserInteractionRequired;
                case EndPointState.NotRegistered:
                    return ContentJobState.DeviceNotRegistered;
                default:
                    return ContentJobState.Delivered;
            }
        }

        /// <summary>
        /// Reads a job file; a file still being written is tried again, up to the given attempts.
        /// </summary>
        private static ContentJob LoadJob(string path, int attempts)
        {
            for (int attempt = 1; attempt <= attempts; attempt++)
            {
                try
                {
                    using (var stream = File.OpenRead(path))
                    {
                        return (ContentJob)Serializer.Deserialize(stream);
                    }
                }
                catch (IOException)
                {
                }
                catch (InvalidOperationException)
                {
                }

                if (attempt < attempts)
                {
                    Thread.Sleep(100);
                }
            }

            return null;
        }

        private void OnJobFileCreated(object sender, FileSystemEventArgs e)
        {
            var job = LoadJob(e.FullPath, NewJobReadAttempts);
            var handler = JobAdded;
            if (job != null && handler != null)
            {
                handler(this, job);
            }
        }

        #endregion
    }
}
