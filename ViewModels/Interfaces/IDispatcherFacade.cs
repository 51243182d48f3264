namespace IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces
{
    using System;
    using System.Windows.Threading;

    /// <summary>
    /// Runs work on the UI thread.
    /// </summary>
    public interface IDispatcherFacade
    {
        /// <summary>
        /// Queues the method to run on the UI thread.
        /// </summary>
        /// <param name="priority">The priority of the work.</param>
        /// <param name="method">A delegate taking no arguments.</param>
        void BeginInvoke(DispatcherPriority priority, Delegate method);
    }
}
