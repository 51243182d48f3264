namespace IXVEVO.DeliveryAndStatus.Desktop.App.Platform
{
    #region using section

    using System;
    using System.Windows;
    using System.Windows.Interop;

    using IXVEVO.Models.Core;

    #endregion

    /// <summary>
    /// Provides extensions for the <see cref="Window"/> class.
    /// </summary>
    public static class WindowExtension
    {
        #region public methods

        /// <summary>
        /// Sets the placement of a Window
        /// </summary>
        /// <param name="window">The <see cref="Window"/> to alter</param>
        /// <param name="placementXml">placement data</param>
        /// <param name="showCmdFlag">if this is USE_SAVED_SHOW_CMD; this will just set the size and position</param>
        public static void SetPlacement(this Window window, string placementXml, ShowCmd showCmdFlag)
        {
            var interopHelper = new WindowInteropHelper(window);
            // A window not yet shown has no handle; EnsureHandle creates one so placement can be
            // applied before first display.
            if (interopHelper.Handle == IntPtr.Zero)
            {
                interopHelper.EnsureHandle();
            }

            WindowPlacement.SetPlacement(interopHelper.Handle, placementXml, showCmdFlag);
        }

        /// <summary>
        /// Returns the placement data for this window
        /// </summary>
        /// <param name="window">The <see cref="Window"/> to query</param>
        public static string GetPlacement(this Window window)
        {
            // No handle is created here; for a window never shown the handle is zero and the query
            // fails, yielding default placement XML.
            var interopHelper = new WindowInteropHelper(window);
            return WindowPlacement.GetPlacement(interopHelper.Handle);
        }
        #endregion
    }
}
