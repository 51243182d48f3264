namespace IXVEVO.DeliveryAndStatus.Desktop.ViewModels
{
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces;
    using IXVEVO.Models.Core;
    using IXVEVO.Models.EndPoints;

    /// <summary>
    /// Asks for the passphrase of a wireless-direct printer.
    /// </summary>
    public class WirelessDirectPassphraseViewModel : ViewModelBase, IUserPromptDataContext
    {
        private readonly EndPoint _endPoint;

        private WirelessDirectPassphraseViewModel(EndPoint endPoint, IViewModelResources resources)
        {
            _endPoint = endPoint;
            InfoText = string.Format(resources.GetString("WirelessDirectPassphraseInfoText"), endPoint.Name);
        }

        /// <summary>Gets the message naming the printer.</summary>
        public string InfoText { get; private set; }

        /// <summary>
        /// Creates the prompt for the endpoint.
        /// </summary>
        /// <param name="endPoint">The printer.</param>
        /// <param name="resources">The App's resources.</param>
        public static WirelessDirectPassphraseViewModel Create(EndPoint endPoint, IViewModelResources resources)
        {
            Validator.ThrowIfNull(endPoint, "endPoint");
            Validator.ThrowIfNull(resources, "resources");
            return new WirelessDirectPassphraseViewModel(endPoint, resources);
        }

        /// <summary>
        /// Puts the passphrase on the endpoint.
        /// </summary>
        /// <param name="secret">The passphrase.</param>
        /// <returns>False when it is empty.</returns>
        public bool Accept(string secret)
        {
            if (string.IsNullOrEmpty(secret))
            {
                return false;
            }

            _endPoint.Passphrase = secret;
            return true;
        }
    }
}
