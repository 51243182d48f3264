namespace IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Utilities
{
    /// <summary>
    /// The job status as shown: one member a ContentJobState. The App's resource keys are built
    /// from the member names ("JobStatus" + name + "Text").
    /// </summary>
    public enum ViewJobStatus
    {
#pragma warning disable 1591
        Unknown,
        Queued,
        Delivering,
        User_Interaction_Required,
        Error_Retrying,
        Device_Not_Registered,
        Confirm_Storefront_Delivery,
        Confirm_Windows_Color_Profile_Install,
        Error_LicenseCorrupted,
        LicenseExpired,
        Ready_with_Rightsfile,
        Released,
        Delivered,
        Cancelled
#pragma warning restore 1591
    }
}
