/*
 * Lists the delivery states a job can hold. Unknown is the first member and so the enum's default
 * value, and ContentJobStateEx maps each state to a shown status.
 */
namespace IXVEVO.Models.DeliveryAndStatus.Interfaces
{
    /// <summary>
    /// The delivery state of a job.
    /// </summary>
    public enum ContentJobState
    {
#pragma warning disable 1591
        Unknown,
        Queued,
        Delivering,
        UserInteractionRequired,
        ErrorRetrying,
        DeviceNotRegistered,
        ConfirmStorefrontDelivery,
        ConfirmColorProfileInstall,
        LicenseCorrupted,
        LicenseExpired,
        ReadyWithRightsFile,
        Released,
        Delivered,
        Cancelled
#pragma warning restore 1591
    }
}
