namespace IXVEVO.DeliveryAndStatus.Desktop.ViewModels
{
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces;
    using IXVEVO.Models.Core;
    using IXVEVO.Models.EndPoints;

    /// <summary>
    /// Asks the user to check an unreachable device; confirming delivers again.
    /// </summary>
    public class CheckDeviceViewModel : ViewModelBase, IUserPromptDataContext
    {
        private CheckDeviceViewModel(EndPoint endPoint)
        {
            DeviceName = endPoint.Name;
            Address = endPoint.Address;
        }

        /// <summary>Gets the device name.</summary>
        public string DeviceName { get; private set; }

        /// <summary>Gets the device address.</summary>
        public string Address { get; private set; }

        /// <summary>
        /// Creates the prompt for the endpoint.
        /// </summary>
        /// <param name="endPoint">The unreachable endpoint.</param>
        public static CheckDeviceViewModel Create(EndPoint endPoint)
        {
            Validator.ThrowIfNull(endPoint, "endPoint");
            return new CheckDeviceViewModel(endPoint);
        }

        /// <summary>
        /// Nothing to apply: the user checked the device.
        /// </summary>
        public bool Accept(string secret)
        {
            return true;
        }
    }
}
