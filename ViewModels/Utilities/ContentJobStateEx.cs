/*
 * Maps each model job state to the status value the desktop views show, as an extension method on
 * ContentJobState. Each named state has a case of its own, and anything else falls to Unknown.
 */
namespace IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Utilities
{
    using IXVEVO.Models.DeliveryAndStatus.Interfaces;

    /// <summary>
    /// Conversions of <see cref="ContentJobState"/>.
    /// </summary>
    public static class ContentJobStateEx
    {
        /// <summary>
        /// Gives the status shown for a job state.
        /// </summary>
        /// <param name="state">The job state.</param>
        /// <returns>The shown status.</returns>
        public static ViewJobStatus ToViewStatus(this ContentJobState state)
        {
            // The mapping is one-to-one: every named state returns a distinct ViewJobStatus.
            // ContentJobStateExTests checks this by comparing the number of distinct results with
            // the size of both enums. A state added to ContentJobState without a case here lands
            // on Unknown and fails that test.
            switch (state)
            {
                case ContentJobState.Queued:
                    return ViewJobStatus.Queued;
                case ContentJobState.Delivering:
                    return ViewJobStatus.Delivering;
                case ContentJobState.UserInteractionRequired:
                    return ViewJobStatus.User_Interaction_Required;
                case ContentJobState.ErrorRetrying:
                    return ViewJobStatus.Error_Retrying;
                case ContentJobState.DeviceNotRegistered:
                    return ViewJobStatus.Device_Not_Registered;
                case ContentJobState.ConfirmStorefrontDelivery:
                    return ViewJobStatus.Confirm_Storefront_Delivery;
                // The view name differs from the model name here and for ReadyWithRightsFile, and
                // the tests pin both pairs.
                case ContentJobState.ConfirmColorProfileInstall:
                    return ViewJobStatus.Confirm_Windows_Color_Profile_Install;
                case ContentJobState.LicenseCorrupted:
                    return ViewJobStatus.Error_LicenseCorrupted;
                case ContentJobState.LicenseExpired:
                    return ViewJobStatus.LicenseExpired;
                case ContentJobState.ReadyWithRightsFile:
                    return ViewJobStatus.Ready_with_Rightsfile;
                case ContentJobState.Released:
                    return ViewJobStatus.Released;
                case ContentJobState.Delivered:
                    return ViewJobStatus.Delivered;
                case ContentJobState.Cancelled:
                    return ViewJobStatus.Cancelled;
                // Covers ContentJobState.Unknown as well as any undefined cast value, such as
                // (ContentJobState)99.
                default:
                    return ViewJobStatus.Unknown;
            }
        }
    }
}
