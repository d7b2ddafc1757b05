using System;
using System.Runtime.InteropServices;

namespace Telbezo.Palplus.Integration.Controls.RemoteTerminal
{
    /// <summary>
    /// The Windows messages and window calls the add-in needs to live inside the host's window.
    /// </summary>
    internal static class Win32
    {
        public const uint WM_KEYDOWN = 0x0100;
        public const uint WM_KEYUP = 0x0101;
        public const uint WM_CHAR = 0x0102;
        public const uint WM_DEADCHAR = 0x0103;
        public const uint WM_SYSKEYDOWN = 0x0104;
        public const uint WM_SYSKEYUP = 0x0105;
        public const uint WM_SYSCHAR = 0x0106;
        public const uint WM_SYSDEADCHAR = 0x0107;

        private const int GWL_STYLE = -16;
        private const uint WS_CHILD = 0x40000000;
        private const uint WS_POPUP = 0x80000000;
        private const uint WS_CAPTION = 0x00C00000;
        private const uint WS_THICKFRAME = 0x00040000;
        private const uint WS_SYSMENU = 0x00080000;

        /// <summary>
        /// Turns a top-level window into a child window (without caption and frame), so that the
        /// host can re-parent it into its own window.
        /// </summary>
        public static void ConvertToChildWindow(IntPtr hwnd)
        {
            uint style = (uint)GetWindowLong(hwnd, GWL_STYLE);
            style = (style & ~(WS_POPUP | WS_CAPTION | WS_THICKFRAME | WS_SYSMENU)) | WS_CHILD;
            SetWindowLong(hwnd, GWL_STYLE, unchecked((int)style));
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
    }
}
