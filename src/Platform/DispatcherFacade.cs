namespace IXVEVO.DeliveryAndStatus.Desktop.App.Platform
{
    using System;
    using System.ComponentModel.Composition;
    using System.Windows;
    using System.Windows.Threading;

    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces;

    /// <summary>
    /// Runs view model work on the application's dispatcher.
    /// </summary>
    [Export(typeof(IDispatcherFacade))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DispatcherFacade : IDispatcherFacade
    {
        /// <summary>
        /// Queues the method on the application's dispatcher.
        /// </summary>
        public void BeginInvoke(DispatcherPriority priority, Delegate method)
        {
            Application.Current.Dispatcher.BeginInvoke(priority, method);
        }
    }
}
