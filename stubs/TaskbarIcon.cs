// Stand-in for Hardcodet.Wpf.TaskbarNotification.TaskbarIcon (the package is not served here):
// the served fork H.NotifyIcon.Wpf has the same members the App calls (Icon, CustomBalloon,
// ShowCustomBalloon, Dispose). This file is compiled into the App project, not into Stubs.
namespace Hardcodet.Wpf.TaskbarNotification
{
    using System;

    /// <summary>
    /// A tray icon that shows itself once initialized.
    /// </summary>
    public class TaskbarIcon : H.NotifyIcon.TaskbarIcon
    {
        /// <summary>
        /// An H.NotifyIcon icon kept in resources is not created on its own, so it is created here.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            ForceCreate(false);
        }
    }
}
