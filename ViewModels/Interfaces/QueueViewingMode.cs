namespace IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces
{
    /// <summary>
    /// Which jobs the queue window lists.
    /// </summary>
    public enum QueueViewingMode
    {
        /// <summary>Every job.</summary>
        AllJobs,

        /// <summary>Only pending jobs.</summary>
        ActiveJobs
    }
}
