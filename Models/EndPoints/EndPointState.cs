namespace IXVEVO.Models.EndPoints
{
    /// <summary>
    /// What a reachable endpoint needs before it takes a job.
    /// </summary>
    public enum EndPointState
    {
        /// <summary>Nothing; the job was taken.</summary>
        Idle,

        /// <summary>A wireless-direct passphrase.</summary>
        NeedsPassphrase,

        /// <summary>An IPPS user name and password.</summary>
        IppsLogin,

        /// <summary>A service login.</summary>
        NeedsLogin,

        /// <summary>A registration PIN or device code.</summary>
        NotRegistered
    }
}
