namespace IXVEVO.Models.EndPoints
{
    /// <summary>
    /// The last answer of an endpoint.
    /// </summary>
    public class EndPointStatus
    {
        /// <summary>
        /// Gets or sets whether the endpoint could be reached.
        /// </summary>
        public EndPointCondition Condition { get; set; }

        /// <summary>
        /// Gets or sets what the endpoint needs.
        /// </summary>
        public EndPointState State { get; set; }
    }
}
