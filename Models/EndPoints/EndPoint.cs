namespace IXVEVO.Models.EndPoints
{
    using IXVEVO.Models.EndPoints.Interfaces;

    /// <summary>
    /// A destination of jobs, with what the user gave it.
    /// </summary>
    public class EndPoint : IIPPSAuththenticate
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EndPoint"/> class.
        /// </summary>
        public EndPoint()
        {
            Status = new EndPointStatus();
        }

        /// <summary>Gets or sets the display name.</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets the address the channel delivers to.</summary>
        public string Address { get; set; }

        /// <summary>Gets or sets the last answer of the endpoint.</summary>
        public EndPointStatus Status { get; set; }

        /// <summary>Gets or sets the wireless-direct passphrase.</summary>
        public string Passphrase { get; set; }

        /// <summary>Gets or sets the user name.</summary>
        public string UserName { get; set; }

        /// <summary>Gets or sets the password.</summary>
        public string Password { get; set; }

        /// <summary>Gets or sets whether the credentials are remembered.</summary>
        public bool RememberMe { get; set; }

        /// <summary>Gets or sets the registration PIN or device code.</summary>
        public string RegistrationCode { get; set; }
    }
}
