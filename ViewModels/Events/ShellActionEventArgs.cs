namespace IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Events
{
    using System;

    /// <summary>
    /// Data of a shell command event.
    /// </summary>
    public class ShellActionEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShellActionEventArgs"/> class.
        /// </summary>
        /// <param name="actionKind">What the shell is asked to do.</param>
        public ShellActionEventArgs(ShellActionKind actionKind)
        {
            ActionKind = actionKind;
        }

        /// <summary>Gets what the shell is asked to do.</summary>
        public ShellActionKind ActionKind { get; private set; }
    }
}
