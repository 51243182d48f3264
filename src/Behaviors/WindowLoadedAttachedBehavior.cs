namespace IXVEVO.DeliveryAndStatus.Desktop.App.Behaviors
{
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// Provides the capability to execute a command when a window is loaded.
    /// </summary>
    public static class WindowLoadedAttachedBehavior
    {
        #region Properties

        /// <summary>
        /// The identifier for a <see cref="ICommand"/> attached to a
        /// <see cref="System.Windows.Window"/> Loaded Event.
        /// </summary>
        public static DependencyProperty LoadedCommandProperty =
            DependencyProperty.RegisterAttached(
                "LoadedCommand", 
                typeof(ICommand), 
                typeof(WindowLoadedAttachedBehavior), 
                new PropertyMetadata(null, OnLoadedCommandChanged));

        #endregion Properties

        #region Methods

        /// <summary>
        /// Gets the loaded command.
        /// </summary>
        /// <param name="depObj">A <see cref="DependencyObject"/> representing the window to which
        /// the command was attached.</param>
        /// <returns>The <see cref="ICommand"/> attached to the given window.</returns>
        public static ICommand GetLoadedCommand(DependencyObject depObj)
        {
            return depObj.GetValue(LoadedCommandProperty) as ICommand;
        }

        /// <summary>
        /// Sets the loaded command.
        /// </summary>
        /// <param name="depObj">A <see cref="DependencyObject"/> representing the window which
        /// will receive the command.</param>
        /// <param name="value">An <see cref="ICommand"/> to attach to the given window.</param>
        public static void SetLoadedCommand(DependencyObject depObj, ICommand value)
        {
            depObj.SetValue(LoadedCommandProperty, value);
        }

        /// <summary>
        /// Called when [loaded command changed]. Responsible for calling <see cref="ICommand"/> with
        /// its given command.
        /// </summary>
        /// <param name="depObj">A <see cref="DependencyObject"/> representing the window  
        /// to which an <see cref="ICommand"/> will be attached to.</param>
        /// <param name="e">A <see cref="DependencyPropertyChangedEventArgs"/> that provides data
        /// pertaining to the given DependencyObject.</param>
        private static void OnLoadedCommandChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            var window = depObj as FrameworkElement;
            // This works for any FrameworkElement, not only windows. Setting the property to null
            // attaches nothing.
            if (window != null)
            {
                // One handler per element runs its current command, so a new or cleared command
                // replaces the old one. Loaded can fire more than once, for example on
                // re-parenting, so the command can run more than once.
                window.Loaded -= OnWindowLoaded;
                if (e.NewValue is ICommand)
                {
                    window.Loaded += OnWindowLoaded;
                }
            }
        }

        /// <summary>Runs the current command of the element that was loaded.</summary>
        private static void OnWindowLoaded(object sender, RoutedEventArgs args)
        {
            var command = GetLoadedCommand((DependencyObject)sender);
            if (command != null)
            {
                // The command runs with a null parameter, and CanExecute is not consulted.
                command.Execute(null);
            }
        }
        #endregion Methods
    }
}
