namespace IXVEVO.DeliveryAndStatus.Desktop.ViewModels
{
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces;

    /// <summary>
    /// The toast of a public-print job: the status text tells where to pick the print up.
    /// </summary>
    public class PublicPrintJobStatusViewModel : JobStatusViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PublicPrintJobStatusViewModel"/> class.
        /// </summary>
        /// <param name="jobData">The job.</param>
        /// <param name="resources">The App's resources.</param>
        public PublicPrintJobStatusViewModel(IJobData jobData, IViewModelResources resources)
            : base(jobData, resources)
        {
            StatusText = StatusText + " " + resources.GetString("PublicPrintPickUpText");
        }
    }
}
