namespace IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces
{
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Utilities;

    /// <summary>
    /// What a toast shows of a job.
    /// </summary>
    public interface IJobData
    {
        /// <summary>Gets the job name.</summary>
        string Name { get; }

        /// <summary>Gets the kind of destination.</summary>
        string ServiceType { get; }

        /// <summary>Gets the status as shown.</summary>
        ViewJobStatus ViewStatus { get; }
    }
}
