namespace IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Utilities
{
    /// <summary>
    /// The parts resource keys are built from: prefix, status name, suffix.
    /// </summary>
    public static class ResourceKeyParts
    {
        /// <summary>Prefix of the job status texts.</summary>
        public const string JobStateText = "JobStatus";

        /// <summary>Prefix of the toast titles.</summary>
        public const string ToastTitleText = "ToastTitle";

        /// <summary>Suffix of the keys.</summary>
        public const string Text = "Text";
    }
}
