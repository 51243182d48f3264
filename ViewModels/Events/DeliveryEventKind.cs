namespace IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Events
{
    /// <summary>
    /// What happened to a delivery.
    /// </summary>
    public enum DeliveryEventKind
    {
        /// <summary>The job reached a final state.</summary>
        JobFinished,

        /// <summary>The job reached a final state while the UI did not answer in time.</summary>
        JobFinishedTimedOutOnUI
    }
}
