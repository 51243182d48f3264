namespace IXVEVO.Models.EndPoints
{
    /// <summary>
    /// Whether an endpoint can be reached.
    /// </summary>
    public enum EndPointCondition
    {
        /// <summary>The endpoint answered.</summary>
        Ready,

        /// <summary>The endpoint could not be reached; the user is asked to check the device.</summary>
        Error
    }
}
