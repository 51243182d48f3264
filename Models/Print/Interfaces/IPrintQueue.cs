namespace IXVEVO.Models.Print.Interfaces
{
    /// <summary>
    /// A print queue.
    /// </summary>
    public interface IPrintQueue
    {
        /// <summary>Gets the queue name.</summary>
        string Name { get; }
    }
}
