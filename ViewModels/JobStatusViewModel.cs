namespace IXVEVO.DeliveryAndStatus.Desktop.ViewModels
{
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces;
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Utilities;
    using IXVEVO.Models.Core;

    /// <summary>
    /// What the toast of a finished job shows.
    /// </summary>
    public class JobStatusViewModel : ViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="JobStatusViewModel"/> class.
        /// </summary>
        /// <param name="jobData">The job.</param>
        /// <param name="resources">The App's resources.</param>
        public JobStatusViewModel(IJobData jobData, IViewModelResources resources)
        {
            Validator.ThrowIfNull(jobData, "jobData");
            Validator.ThrowIfNull(resources, "resources");

            JobName = jobData.Name;
            ViewStatus = jobData.ViewStatus;
            StatusText = resources.GetString(ResourceKeyParts.JobStateText + jobData.ViewStatus + ResourceKeyParts.Text);
        }

        /// <summary>Gets the job name.</summary>
        public string JobName { get; private set; }

        /// <summary>Gets the status, from which the toast title comes.</summary>
        public ViewJobStatus ViewStatus { get; private set; }

        /// <summary>Gets the status text.</summary>
        public string StatusText { get; protected set; }
    }
}
