namespace IXVEVO.DeliveryAndStatus.Desktop.ViewModels
{
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces;
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Utilities;
    using IXVEVO.Models.Core;
    using IXVEVO.Models.DeliveryAndStatus;
    using IXVEVO.Models.DeliveryAndStatus.Interfaces;

    /// <summary>
    /// A job of the queue window.
    /// </summary>
    public class ContentJobViewModel : ViewModelBase, IJobData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContentJobViewModel"/> class.
        /// </summary>
        /// <param name="jobModel">The job.</param>
        public ContentJobViewModel(ContentJob jobModel)
        {
            Validator.ThrowIfNull(jobModel, "jobModel");
            JobModel = jobModel;
        }

        /// <summary>Gets the job.</summary>
        public ContentJob JobModel { get; private set; }

        /// <summary>Gets the job name.</summary>
        public string Name => JobModel.Name;

        /// <summary>Gets the kind of destination.</summary>
        public string ServiceType => JobModel.JobDelivery.ServiceType;

        /// <summary>Gets the destination name.</summary>
        public string DestinationName => JobModel.JobDelivery.EndPoint.Name;

        /// <summary>Gets the delivery state.</summary>
        public ContentJobState State => JobModel.State;

        /// <summary>Gets the status as shown.</summary>
        public ViewJobStatus ViewStatus => JobModel.State.ToViewStatus();

        /// <summary>
        /// Tells the view that the job's state changed.
        /// </summary>
        public void Refresh()
        {
            OnPropertyChanged("State");
            OnPropertyChanged("ViewStatus");
        }
    }
}
