namespace IXVEVO.DeliveryAndStatus.Desktop.App
{
    using System;
    using System.Windows;

    using Native;

    /// <summary>
    /// Provides a standard chrome-less popup that can contain any framework element.
    /// </summary>
    public class UserPromptWindow : Window
    {
        #region Methods

        /// <summary>Removes the maximize button and disables resizing once the
        /// window handle has been created.</summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            // The window handle exists only from this point on, so the native change must come
            // after the base call.
            base.OnSourceInitialized(e);
            SafeNativeMethods.RemoveMaximizeButton(this);
            this.ResizeMode = ResizeMode.NoResize;
        }
        #endregion Methods
    }
}
