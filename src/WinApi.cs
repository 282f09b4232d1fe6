/*
 * Holds the Windows broadcast handle and the PostMessage import, which queues messages to windows.
 */
using System;
using System.Runtime.InteropServices;

namespace eWeldadexClient
{
    static class WinApi
    {
        public const int HWND_BROADCAST = 0xffff;

        [DllImport("user32")]
        public static extern bool PostMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);
    }
}
