namespace IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Events
{
    /// <summary>
    /// What the shell window is asked to do.
    /// </summary>
    public enum ShellActionKind
    {
        /// <summary>Show the shell window.</summary>
        Visible,

        /// <summary>Hide the shell window.</summary>
        Hidden,

        /// <summary>Close the shell window, which ends the app.</summary>
        Open,

        /// <summary>Stop deliveries and exit.</summary>
        ExitApp,

        /// <summary>Exit was asked for during a delivery: warn first.</summary>
        ExitException
    }
}
