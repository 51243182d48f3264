namespace IXVEVO.Models.EndPoints.Interfaces
{
    /// <summary>
    /// The credentials of an endpoint that signs in over IPPS.
    /// </summary>
    public interface IIPPSAuththenticate
    {
        /// <summary>Gets or sets the user name.</summary>
        string UserName { get; set; }

        /// <summary>Gets or sets the password.</summary>
        string Password { get; set; }

        /// <summary>Gets or sets whether the credentials are remembered.</summary>
        bool RememberMe { get; set; }
    }
}
