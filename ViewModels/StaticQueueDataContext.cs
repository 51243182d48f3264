namespace IXVEVO.DeliveryAndStatus.Desktop.ViewModels
{
    using IXVEVO.Models.Print.Interfaces;

    /// <summary>
    /// A printers menu entry; as the menu item's header it shows the queue name.
    /// </summary>
    public class StaticQueueDataContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StaticQueueDataContext"/> class.
        /// </summary>
        /// <param name="queue">The queue.</param>
        public StaticQueueDataContext(IPrintQueue queue)
        {
            Queue = queue;
        }

        /// <summary>Gets the queue.</summary>
        public IPrintQueue Queue { get; private set; }

        /// <summary>Returns the queue name.</summary>
        public override string ToString()
        {
            return Queue.Name;
        }
    }
}
