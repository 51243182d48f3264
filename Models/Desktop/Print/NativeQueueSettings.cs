namespace IXVEVO.DeliveryAndStatus.Desktop.Models.Print
{
    using System.ComponentModel;
    using System.Diagnostics;

    using IXVEVO.Models.Print.Interfaces;

    /// <summary>
    /// The Windows printer settings dialog of a queue.
    /// </summary>
    public class NativeQueueSettings : DesktopQueueSettings<IPrintQueue>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NativeQueueSettings"/> class.
        /// </summary>
        /// <param name="queue">The queue.</param>
        public NativeQueueSettings(IPrintQueue queue)
            : base(queue)
        {
        }

        /// <summary>
        /// Starts the printer settings dialog and records its process and window.
        /// </summary>
        /// <returns>False when it could not be started.</returns>
        public override bool Show()
        {
            try
            {
                using (var process = Process.Start("rundll32", string.Format("printui.dll,PrintUIEntry /e /n \"{0}\"", Queue.Name)))
                {
                    SettingsProcessId = process.Id;
                    SettingsHandle = process.MainWindowHandle;
                }

                return true;
            }
            catch (Win32Exception)
            {
                return false;
            }
        }
    }
}
