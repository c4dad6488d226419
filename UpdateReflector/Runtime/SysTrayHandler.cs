using System;
using System.Runtime.InteropServices;

namespace UpdateReflector.Runtime
{
    /// <summary>
    /// Clears the icons that killed processes left in the Windows notification area: a mouse move
    /// over every spot of the tray toolbars makes Windows drop the icons whose window is gone.
    /// </summary>
    internal class SysTrayHandler
    {
        private const uint WM_MOUSEMOVE = 0x0200;

        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

        [DllImport("user32.dll")]
        private static extern bool GetClientRect(IntPtr hWnd, out RECT lpRect);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Never throws: it runs after async work, and where there is no user32 (or no tray) it
        /// does nothing.
        /// </summary>
        internal void RefreshTrayArea()
        {
            try
            {
                var trayNotify = FindWindowEx(FindWindow("Shell_TrayWnd", null), IntPtr.Zero, "TrayNotifyWnd", null);
                var sysPager = FindWindowEx(trayNotify, IntPtr.Zero, "SysPager", null);

                // The visible icons, then the ones of the overflow window.
                RefreshToolbar(FindWindowEx(sysPager, IntPtr.Zero, "ToolbarWindow32", null));
                RefreshToolbar(FindWindowEx(FindWindow("NotifyIconOverflowWindow", null), IntPtr.Zero, "ToolbarWindow32", null));
            }
            catch
            {
                // No Windows tray on this system
            }
        }

        private static void RefreshToolbar(IntPtr toolbar)
        {
            if (toolbar == IntPtr.Zero || !GetClientRect(toolbar, out var rect)) return;

            for (var x = 0; x < rect.Right; x += 5)
            {
                for (var y = 0; y < rect.Bottom; y += 5)
                    SendMessage(toolbar, WM_MOUSEMOVE, IntPtr.Zero, (IntPtr)((y << 16) + x));
            }
        }
    }
}
