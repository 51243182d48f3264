namespace IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces
{
    /// <summary>
    /// The user's saved choices.
    /// </summary>
    public interface IUserSettings
    {
        /// <summary>Gets or sets which jobs the queue window lists.</summary>
        QueueViewingMode DeliveryQueueViewingMode { get; set; }

        /// <summary>Gets or sets whether deliveries are paused.</summary>
        bool IsPauseAllDeliveries { get; set; }
    }
}
