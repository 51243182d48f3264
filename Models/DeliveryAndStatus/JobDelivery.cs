namespace IXVEVO.Models.DeliveryAndStatus
{
    using IXVEVO.Models.EndPoints;

    /// <summary>
    /// Where and how a job is delivered.
    /// </summary>
    public class JobDelivery
    {
        /// <summary>Gets or sets the kind of destination, for example "WirelessDirect".</summary>
        public string ServiceType { get; set; }

        /// <summary>Gets or sets the destination.</summary>
        public EndPoint EndPoint { get; set; }
    }
}
