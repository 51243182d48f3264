namespace IXVEVO.DeliveryAndStatus.Desktop.ViewModels
{
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces;
    using IXVEVO.Models.Core;
    using IXVEVO.Models.EndPoints;

    /// <summary>
    /// Registers the job's device with a cloud or public-print service.
    /// </summary>
    public class CloudPinRegistrationViewModel : ViewModelBase, IUserPromptDataContext
    {
        private readonly EndPoint _endPoint;

        private CloudPinRegistrationViewModel(ContentJobViewModel jobViewModel, RegistrationInputMode inputMode)
        {
            _endPoint = jobViewModel.JobModel.JobDelivery.EndPoint;
            JobName = jobViewModel.Name;
            DestinationName = jobViewModel.DestinationName;
            InputMode = inputMode;
        }

        /// <summary>Gets the job name.</summary>
        public string JobName { get; private set; }

        /// <summary>Gets the destination name.</summary>
        public string DestinationName { get; private set; }

        /// <summary>Gets what is asked for.</summary>
        public RegistrationInputMode InputMode { get; private set; }

        /// <summary>Gets a value indicating whether a user name may be given instead of a PIN.</summary>
        public bool IsCredentialsOrPin => InputMode == RegistrationInputMode.CredentialsOrPin;

        /// <summary>Gets or sets the user name; empty when a PIN is given.</summary>
        public string UserName { get; set; }

        /// <summary>
        /// Creates the prompt for the job.
        /// </summary>
        /// <param name="jobViewModel">The job whose device is not registered.</param>
        /// <param name="inputMode">What is asked for.</param>
        public static CloudPinRegistrationViewModel Create(ContentJobViewModel jobViewModel, RegistrationInputMode inputMode)
        {
            Validator.ThrowIfNull(jobViewModel, "jobViewModel");
            return new CloudPinRegistrationViewModel(jobViewModel, inputMode);
        }

        /// <summary>
        /// Puts the input on the endpoint: the password with the user name where one is given
        /// (CredentialsOrPin), else the PIN or device code.
        /// </summary>
        /// <param name="secret">The password, PIN or device code.</param>
        /// <returns>False when it is empty.</returns>
        public bool Accept(string secret)
        {
            if (string.IsNullOrEmpty(secret))
            {
                return false;
            }

            if (IsCredentialsOrPin && !string.IsNullOrEmpty(UserName))
            {
                _endPoint.UserName = UserName;
                _endPoint.Password = secret;
            }
            else
            {
                _endPoint.RegistrationCode = secret;
            }

            return true;
        }
    }
}
