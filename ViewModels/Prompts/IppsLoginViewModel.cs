namespace IXVEVO.DeliveryAndStatus.Desktop.ViewModels
{
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces;
    using IXVEVO.Models.Core;
    using IXVEVO.Models.EndPoints.Interfaces;

    /// <summary>
    /// Asks for the IPPS login of a printer.
    /// </summary>
    public class IppsLoginViewModel : ViewModelBase, IUserPromptDataContext
    {
        private readonly IIPPSAuththenticate _credentials;

        private IppsLoginViewModel(IIPPSAuththenticate credentials, IViewModelResources resources)
        {
            _credentials = credentials;
            InfoText = resources.GetString("IppsLoginInfoText");
            UserName = credentials.UserName;
            RememberMe = credentials.RememberMe;
        }

        /// <summary>Gets the message of the prompt.</summary>
        public string InfoText { get; private set; }

        /// <summary>Gets or sets the user name.</summary>
        public string UserName { get; set; }

        /// <summary>Gets or sets whether the login is remembered.</summary>
        public bool RememberMe { get; set; }

        /// <summary>
        /// Creates the prompt for the endpoint's credentials.
        /// </summary>
        /// <param name="credentials">The endpoint's credentials.</param>
        /// <param name="resources">The App's resources.</param>
        public static IppsLoginViewModel Create(IIPPSAuththenticate credentials, IViewModelResources resources)
        {
            Validator.ThrowIfNull(credentials, "credentials");
            Validator.ThrowIfNull(resources, "resources");
            return new IppsLoginViewModel(credentials, resources);
        }

        /// <summary>
        /// Gets the remembered credentials.
        /// </summary>
        /// <returns>Null when none are remembered.</returns>
        public IIPPSAuththenticate GetDeviceInformation()
        {
            return _credentials.RememberMe ? _credentials : null;
        }

        /// <summary>
        /// Puts the user name, password and remember me on the endpoint.
        /// </summary>
        /// <param name="secret">The password.</param>
        /// <returns>False when the user name or password is empty.</returns>
        public bool Accept(string secret)
        {
            if (string.IsNullOrEmpty(UserName) || string.IsNullOrEmpty(secret))
            {
                return false;
            }

            _credentials.UserName = UserName;
            _credentials.Password = secret;
            _credentials.RememberMe = RememberMe;
            return true;
        }
    }
}
