namespace IXVEVO.DeliveryAndStatus.Desktop.ViewModels
{
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces;
    using IXVEVO.Models.Core;
    using IXVEVO.Models.EndPoints;

    /// <summary>
    /// Asks for the login of a JetAdvantage service.
    /// </summary>
    public class JetAdvantageLoginViewModel : ViewModelBase, IUserPromptDataContext
    {
        private readonly EndPoint _endPoint;

        private JetAdvantageLoginViewModel(EndPoint endPoint)
        {
            _endPoint = endPoint;
            UserName = endPoint.UserName;
        }

        /// <summary>Gets or sets the user name.</summary>
        public string UserName { get; set; }

        /// <summary>
        /// Creates the prompt for the endpoint.
        /// </summary>
        /// <param name="endPoint">The service.</param>
        public static JetAdvantageLoginViewModel Create(EndPoint endPoint)
        {
            Validator.ThrowIfNull(endPoint, "endPoint");
            return new JetAdvantageLoginViewModel(endPoint);
        }

        /// <summary>
        /// Puts the user name and password on the endpoint.
        /// </summary>
        /// <param name="secret">The password.</param>
        /// <returns>False when the user name or password is empty.</returns>
        public bool Accept(string secret)
        {
            if (string.IsNullOrEmpty(UserName) || string.IsNullOrEmpty(secret))
            {
                return false;
            }

            _endPoint.UserName = UserName;
            _endPoint.Password = secret;
            return true;
        }
    }
}
