namespace IXVEVO.DeliveryAndStatus.Desktop.App
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces;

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

        /// <summary>The OK button of every prompt: applies the input through the data context,
        /// with the password of the PasswordBox the button's Tag names, and closes the prompt
        /// confirmed. A prompt missing a required field stays open.</summary>
        protected void OnOkClick(object sender, RoutedEventArgs e)
        {
            var passwordBox = ((FrameworkElement)sender).Tag as PasswordBox;
            var dataContext = this.DataContext as IUserPromptDataContext;
            if (dataContext != null && dataContext.Accept(passwordBox == null ? null : passwordBox.Password))
            {
                this.DialogResult = true;
            }
        }
        #endregion Methods
    }
}
