namespace IXVEVO.DeliveryAndStatus.Desktop.ViewModels
{
    /// <summary>
    /// What the cloud registration prompt asks for.
    /// </summary>
    public enum RegistrationInputMode
    {
        /// <summary>A PIN, or a user name and password.</summary>
        CredentialsOrPin,

        /// <summary>A device code.</summary>
        DeviceCode
    }
}
