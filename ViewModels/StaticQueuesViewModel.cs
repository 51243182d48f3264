namespace IXVEVO.DeliveryAndStatus.Desktop.ViewModels
{
    using System.Collections.Generic;
    using System.Linq;

    using IXVEVO.DeliveryAndStatus.Desktop.Models.Print;
    using IXVEVO.Models.Core;

    /// <summary>
    /// The printers menu: one entry a print queue of the server.
    /// </summary>
    public class StaticQueuesViewModel : ViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StaticQueuesViewModel"/> class.
        /// </summary>
        /// <param name="printServer">The server whose queues are listed.</param>
        public StaticQueuesViewModel(LocalPrintServer printServer)
        {
            Validator.ThrowIfNull(printServer, "printServer");
            StaticQueues = printServer.Queues.Select(queue => new StaticQueueDataContext(queue)).ToList();
        }

        /// <summary>Gets the menu entries.</summary>
        public IList<StaticQueueDataContext> StaticQueues { get; private set; }
    }
}
