/*
 * Releases a system-wide hotkey a window registered under an id.
 */
using System;
using System.Runtime.InteropServices;

namespace fendano
{
    class HotKey
    {
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool UnregisterHotKey(IntPtr hWnd, int id);
    }
}
