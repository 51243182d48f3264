/*
 * Lists the printers Windows reports as installed, each wrapped in a private IPrintQueue that
 * carries only its name.
 */
namespace IXVEVO.DeliveryAndStatus.Desktop.Models.Print
{
    using System.Collections.Generic;
    using System.Drawing.Printing;
    using System.Linq;

    using IXVEVO.Models.Print.Interfaces;

    /// <summary>
    /// The print queues installed on this computer.
    /// </summary>
    public class LocalPrintServer
    {
        /// <summary>
        /// Gets the installed queues.
        /// </summary>
        public IEnumerable<IPrintQueue> Queues
        {
            // Every read enumerates the installed printers again and builds a new list of new
            // queue objects, so later changes to the printers show up on the next read.
            get { return PrinterSettings.InstalledPrinters.Cast<string>().Select(name => new LocalPrintQueue(name)).ToList(); }
        }

        private class LocalPrintQueue : IPrintQueue
        {
            public LocalPrintQueue(string name)
            {
                Name = name;
            }

            public string Name { get; private set; }
        }
    }
}
