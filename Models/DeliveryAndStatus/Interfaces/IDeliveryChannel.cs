namespace IXVEVO.Models.DeliveryAndStatus.Interfaces
{
    using IXVEVO.Models.EndPoints;

    /// <summary>
    /// Sends jobs to their endpoints.
    /// </summary>
    public interface IDeliveryChannel
    {
        /// <summary>
        /// Sends the job's document to its endpoint.
        /// </summary>
        /// <param name="job">The job.</param>
        /// <returns>The endpoint's answer.</returns>
        EndPointStatus Send(ContentJob job);
    }
}
