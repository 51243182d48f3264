namespace IXVEVO.DeliveryAndStatus.Desktop.App.Native
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Win32 WINDOWPLACEMENT structure: show state and positions of a window.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    public struct Windowplacement
    {
#pragma warning disable 1591
        public int length;
        public int flags;
        public int showCmd;
        public Win32Point minPosition;
        public Win32Point maxPosition;
        public Rect normalPosition;
#pragma warning restore 1591
    }

    /// <summary>
    /// The Win32 POINT structure.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    public struct Win32Point
    {
        /// <summary>The x coordinate.</summary>
        public int X;

        /// <summary>The y coordinate.</summary>
        public int Y;
    }
}
