namespace IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Events
{
    using System;

    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces;

    /// <summary>
    /// Data of a job status event.
    /// </summary>
    public class DeliveryEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeliveryEventArgs"/> class.
        /// </summary>
        /// <param name="kind">What happened.</param>
        /// <param name="jobStatusContext">The job it happened to.</param>
        public DeliveryEventArgs(DeliveryEventKind kind, IJobData jobStatusContext)
        {
            Kind = kind;
            JobStatusContext = jobStatusContext;
        }

        /// <summary>Gets what happened.</summary>
        public DeliveryEventKind Kind { get; private set; }

        /// <summary>Gets the job it happened to.</summary>
        public IJobData JobStatusContext { get; private set; }
    }
}
