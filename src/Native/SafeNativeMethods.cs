using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows;
using System.Windows.Interop;
using IXVEVO.Models.Core;

namespace IXVEVO.DeliveryAndStatus.Desktop.App.Native
{
    

    /// <summary>
    ///     C# wrapper for Win32 functions
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    internal static class SafeNativeMethods
    {
        /// <summary>
        /// The GWL_ and WS_ values are Win32 window-long indexes and style bits.
        /// WS_EX_DLGMODALFRAME gives the window a dialog frame, which draws no title-bar icon.
        /// </summary>
        private const int GWL_EX_STYLE = -20;
        private const int WS_EX_DLGMODALFRAME = 0x0001;
        private const int SWP_FRAMECHANGED = 0x0020;
        private const int SWP_NOMOVE = 0x0002;
        private const int SWP_NOSIZE = 0x0001;
        private const int SWP_NOZORDER = 0x0004;
        /// <summary>
        /// In WM_SETICON, wParam 1 selects the big icon and 0 the small one. lParam is the new icon
        /// handle.
        /// </summary>
        private const int WM_SETICON = 0x0080;
        private const int SWP_NOACTIVATE = 0x0010;
        private const int GWL_STYLE = (-16); // Window style
        private const int WS_MAXIMIZEBOX = 0x10000; // Maximize button
        
        /// <summary>
        ///     Gets the specified value associated with the specified window. The value is stored with GWL_STYLE or GWL_EXSTYLE.
        /// </summary>
        /// <param name="hwnd">Specifies the window.</param>
        /// <param name="index">Specifies the zero-based offset to the value.</param>
        /// <returns>
        ///     If the function succeeds, the return value is the requested value. If fails, return value is zero.
        /// </returns>
        [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
        private static extern int GetWindowLong(IntPtr hwnd, int index);

        /// <summary>
        ///    Sets the specified value with GWL_STYLE or GWL_EXSTYLE index.
        /// </summary>
        /// <param name="hwnd">Specifies the window.</param> 
        /// <param name="index">Specifies the zero-based offset to the value.</param>
        /// <param name="newStyle">Specifies the replacement value.</param>
        /// <returns>
        ///     If the function succeeds, the return value is the previous value of the specified value. If the previous
        ///     value is zero and the function succeeded, the return value is zero, but the function does not clear the last
        ///     error information.
        /// </returns>
        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        private static extern int SetWindowLong(IntPtr hwnd, int index, int newStyle); 

        /// <summary>
        ///     Changes the size, position and Z order of a child, pop-up or top-level window.
        /// </summary>
        /// <param name="hwnd">Specifies the window.</param>
        /// <param name="hwndInsertAfter">
        ///     Specifies the window to precede this window after positioning, or what
        ///     the window precedes after positioning.
        /// </param>
        /// <param name="x">
        ///     Specifies the new x-axis offset, in client coordinates, of the left side of the window's
        ///     client area.
        /// </param>
        /// <param name="y">
        ///     Specifies the new y-axis offset, in client coordinates, of the top of the window's client
        ///     area.
        /// </param>
        /// <param name="width">Specifies the new width, in pixels, of the window.</param>
        /// <param name="height">Specifies the new height, in pixels, of the window.</param>
        /// <param name="flags">Specifies a set of flags that affect the size and position of the window.</param>
        /// <returns>
        ///     Returns true if successful.
        /// </returns>
        [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
        private static extern bool SetWindowPos(IntPtr hwnd, IntPtr hwndInsertAfter, int x, int y, int width, int height,
            uint flags);

        /// <summary>
        ///     Sends the specified message to a window or windows. The SendMessage function calls the window procedure for the
        ///     specified window
        ///     and does not return until the window procedure has processed the message
        /// </summary>
        /// <param name="hwnd">
        ///     Handle to the window whose window procedure will receive the message. If this parameter is
        ///     HWND_BROADCAST ((HWND)0xffff),
        /// </param>
        /// <param name="msg">Specifies the message to be sent.</param>
        /// <param name="wParam">Specifies additional message-specific information.</param>
        /// <param name="lParam">Specifies additional message-specific information.</param>
        /// <returns>
        ///     The return value specifies the result of the message processing; it depends on the message
        ///     sent.
        /// </returns>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hwnd, uint msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "SetWindowPlacement")]
        public static extern bool SetWindowPlacement(IntPtr hWnd,
            [In] ref Windowplacement lpwndpl);

        [DllImport("user32.dll", EntryPoint = "GetWindowPlacement")]
        public static extern bool GetWindowPlacement(IntPtr hWnd,
            out Windowplacement lpwndpl);

        /// <summary>
        /// Windows may refuse a foreground change under its foreground-lock rules. The call then
        /// returns false.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
      
        /// <summary>
        ///     To remove application icon from the window's title bar
        /// </summary>
        /// <param name="window"></param>
        public static void RemoveIcon(this Window window)
        {
            Validator.ThrowIfNull(window, "window");
            // Handle is IntPtr.Zero until the window's HWND has been created, for example before
            // SourceInitialized.
            var windowHandle = new WindowInteropHelper(window).Handle;

            // The OR keeps every extended style already set and only adds the dialog-frame bit.
            var windowLongStyle = GetWindowLong(windowHandle, GWL_EX_STYLE);
            SetWindowLong(windowHandle, GWL_EX_STYLE, windowLongStyle | WS_EX_DLGMODALFRAME);

            //Update the Window's non-client area to reflect the changes                
            SendMessage(windowHandle, WM_SETICON, new IntPtr(1), IntPtr.Zero);
            // This call and the one above clear both the big (1) and small (0) icons, because a
            // zero icon handle is passed. An icon set earlier would otherwise still be drawn.
            SendMessage(windowHandle, WM_SETICON, IntPtr.Zero, IntPtr.Zero);

            // A style change is not redrawn until SWP_FRAMECHANGED is sent. NOMOVE, NOSIZE and
            // NOZORDER make the zero position, size and insert-after arguments ignored. NOACTIVATE
            // leaves focus where it is.
            SetWindowPos(windowHandle, IntPtr.Zero, 0, 0, 0, 0, SWP_FRAMECHANGED |
                                                                SWP_NOACTIVATE | SWP_NOZORDER | SWP_NOSIZE | SWP_NOMOVE);
        }

        /// <summary>
        /// To remove the maximize button from Window
        /// </summary>
        /// <param name="window"></param>
        public static void RemoveMaximizeButton(this Window window)
        {
            Validator.ThrowIfNull(window, "window");
            // Handle is IntPtr.Zero until the window's HWND has been created.
            var windowHandle = new WindowInteropHelper(window).Handle;
            var windowLongStyle = GetWindowLong(windowHandle, GWL_STYLE);

            // The AND with the complement clears only the maximize bit. For example, 0x16CF0000 &
            // ~0x10000 = 0x16CE0000, and every other style bit is kept.
            SetWindowLong(windowHandle, GWL_STYLE, windowLongStyle & ~WS_MAXIMIZEBOX);

            //Update the Window's non-client area to reflect the changes 
            SetWindowPos(windowHandle, IntPtr.Zero, 0, 0, 0, 0, SWP_FRAMECHANGED | SWP_NOACTIVATE | SWP_NOZORDER | SWP_NOSIZE | SWP_NOMOVE);
        }

        /// <summary>
        /// Brings the window to the foreground. The result is false when Windows declines the
        /// change.
        /// </summary>
        public static bool BringToForeground(IntPtr windowHandle)
        {
            Validator.ThrowIfNull(windowHandle, "windowHandle");
            return SetForegroundWindow(windowHandle);
        }
    }

    /// <summary>
    ///     Model that represents a rectangle for Win32
    /// </summary>
    [Serializable]
    public struct Rect
    {
        /// <summary>
        /// Left value of rectangle
        /// </summary>
        public Int32 Left;

        /// <summary>
        /// Top value of rectangle
        /// </summary>
        public Int32 Top;

        /// <summary>
        /// Right value of rectangle
        /// </summary>
        public Int32 Right;

        /// <summary>
        /// Bottom value of rectangle
        /// </summary>
        public Int32 Bottom;

        /// <summary>
        /// Rect constructor
        /// </summary>
        public Rect(Int32 left, Int32 top, Int32 right, Int32 bottom)
        {
            // Right and Bottom are edge coordinates, not width and height. For example, Rect(10,
            // 20, 110, 70) is 100 wide and 50 high. The field order Left, Top, Right, Bottom
            // matches the Win32 RECT layout used in marshalling.
            this.Left = left;
            this.Top = top;
            this.Right = right;
            this.Bottom = bottom;
        }
    }

}
