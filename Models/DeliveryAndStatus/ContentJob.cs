namespace IXVEVO.Models.DeliveryAndStatus
{
    using IXVEVO.Models.DeliveryAndStatus.Interfaces;

    /// <summary>
    /// A print job, as stored in its job file.
    /// </summary>
    public class ContentJob
    {
        /// <summary>Gets or sets the identifier; the job file is named after it.</summary>
        public string Id { get; set; }

        /// <summary>Gets or sets the display name.</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets the path of the document to deliver.</summary>
        public string DocumentPath { get; set; }

        /// <summary>Gets or sets the delivery state.</summary>
        public ContentJobState State { get; set; }

        /// <summary>Gets or sets the destination.</summary>
        public JobDelivery JobDelivery { get; set; }
    }
}
