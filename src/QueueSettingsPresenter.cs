namespace IXVEVO.DeliveryAndStatus.Desktop.App
{
    #region using section

    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Windows;

    using IXVEVO.DeliveryAndStatus.Desktop.Models.Print;
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces;
    using IXVEVO.DeliveryAndStatus.Desktop.App.Native;
    using IXVEVO.Models.Core;
    using IXVEVO.Models.Print.Interfaces;

    #endregion;

    /// <summary>
    /// Keeps one printer-settings process per queue name, so repeated requests focus the open
    /// window rather than launch another.
    /// </summary>
    public class QueueSettingsPresenter
    {
        #region data members

        private readonly Dictionary<string, int> _settingsMap; 

        #endregion

        public QueueSettingsPresenter()
        {
            _settingsMap = new Dictionary<string, int>();
        }

        public bool Show(DesktopQueueSettings<IPrintQueue> settings)
        {
            Validator.ThrowIfNull(settings, "settings");

            bool settingsPageDisplayed = false;

            if (AlreadyShown(settings) == false)
            {
                if (settings.Show())
                {
                    // Process id is recorded only after a successful launch, keyed by queue name.
                    _settingsMap[settings.Queue.Name] = settings.SettingsProcessId;
                    settingsPageDisplayed = true;
                }
            }
            else
            {
                // Already open: the result reflects only whether its window could be brought to
                // front.
                settingsPageDisplayed = SafeNativeMethods.BringToForeground(settings.SettingsHandle);
            }

            return settingsPageDisplayed;
        }

        private bool AlreadyShown(DesktopQueueSettings<IPrintQueue> settings)
        {
            Validator.ThrowIfNull(settings, "settings");

            bool alreadyShown = false;

            // A stored entry is checked against the live process; if it is gone, the entry is
            // dropped so Show starts a new one.
            if (_settingsMap.ContainsKey(settings.Queue.Name))
            {
                try
                {
                    using (var settingsProcess = Process.GetProcessById(_settingsMap[settings.Queue.Name]))
                    {
                        settings.SettingsHandle = settingsProcess.MainWindowHandle;
                        settings.SettingsProcessId = settingsProcess.Id;
                        alreadyShown = true;
                    }
                }
                catch (ArgumentException)
                {
                    // we get here when the printer settings application was closed by the user but we didn't receive the exit event.
                    // so set already shown to false so that the application will be started and re-added to the map....
                    alreadyShown = false;
                }
                catch (InvalidOperationException)
                {
                    // we get here when the printer settings application was closed by the user but we didn't receive the exit event.
                    // so set already shown to false so that the application will be started and re-added to the map....
                    alreadyShown = false;
                }

                // was the attempt to retrieve the existing process successful?
                if (alreadyShown == false)
                {
                    // no so remove the entry....
                    _settingsMap.Remove(settings.Queue.Name);
                }
            }

            return alreadyShown;
        }
    }
}
