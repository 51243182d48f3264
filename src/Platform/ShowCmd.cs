namespace IXVEVO.DeliveryAndStatus.Desktop.App.Platform
{
    /// <summary>
    /// Win32 show states of a window placement (SW_ values).
    /// </summary>
    public enum ShowCmd
    {
        /// <summary>Keep the show state saved with the placement.</summary>
        USE_SAVED_SHOW_CMD = -1,

        /// <summary>Activate and show the window in its normal size and position.</summary>
        SW_SHOWNORMAL = 1
    }
}
