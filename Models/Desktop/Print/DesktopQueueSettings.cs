namespace IXVEVO.DeliveryAndStatus.Desktop.Models.Print
{
    using System;

    /// <summary>
    /// The settings page of a print queue, shown by a program of its own.
    /// </summary>
    /// <typeparam name="TQueue">The queue type.</typeparam>
    public abstract class DesktopQueueSettings<TQueue>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DesktopQueueSettings{TQueue}"/> class.
        /// </summary>
        /// <param name="queue">The queue whose settings are shown.</param>
        protected DesktopQueueSettings(TQueue queue)
        {
            Queue = queue;
        }

        /// <summary>Gets the queue whose settings are shown.</summary>
        public TQueue Queue { get; private set; }

        /// <summary>Gets or sets the id of the process showing the settings.</summary>
        public int SettingsProcessId { get; set; }

        /// <summary>Gets or sets the main window of that process.</summary>
        public IntPtr SettingsHandle { get; set; }

        /// <summary>
        /// Starts the settings program.
        /// </summary>
        /// <returns>False when it could not be started.</returns>
        public abstract bool Show();
    }
}
