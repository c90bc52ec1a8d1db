using System;
using System.Runtime.InteropServices;

namespace Jalvorio.Oblenex.Common
{
    /// <summary>
    /// Finds a top-level window by caption and window class, and sends it a window message
    /// (Win32 FindWindow and SendMessage).
    /// </summary>
    public class MessageHelper
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Handle of the window with this caption and class, or 0 when there is none.
        /// </summary>
        public int GetWindowId(string windowCaption, string className)
        {
            return FindWindow(className, windowCaption).ToInt32();
        }

        public int SendWindowsMessage(int hWnd, int msg, int wParam, int lParam)
        {
            return SendMessage(new IntPtr(hWnd), msg, new IntPtr(wParam), new IntPtr(lParam)).ToInt32();
        }
    }
}
