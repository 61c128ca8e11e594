using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace fendano
{
    /// <summary>
    /// 窗体巡警: every few seconds, on a background thread, closes the visible top-level windows of
    /// other programs whose title holds a strict word, browser windows when Tools.Config.PatrolBrowser
    /// is on and the others when Tools.Config.PatrolSwitch is on, and raises AlertEvent when
    /// Tools.Config.PatrolAlert is on.
    /// </summary>
    public class Form_Patrol
    {
        public delegate void AlertHandler();
        public event AlertHandler AlertEvent;

        private const int WM_CLOSE = 0x0010;
        private static readonly string[] BrowserClasses = { "IEFrame", "Chrome_WidgetWin_1", "MozillaWindowClass" };

        private delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern bool EnumWindows(EnumWindowsProc lpEnumFunc, IntPtr lParam);
        [DllImport("user32.dll")]
        private static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);
        [DllImport("user32.dll")]
        private static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);
        [DllImport("user32.dll")]
        private static extern bool IsWindowVisible(IntPtr hWnd);
        [DllImport("user32.dll")]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);
        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        private Thread thread;

        public void Start()
        {
            if (thread != null && thread.IsAlive)
                return;
            thread = new Thread(Run) { IsBackground = true, Name = "Form_Patrol" };
            thread.Start();
        }

        private void Run()
        {
            while (true)
            {
                Patrol();
                Thread.Sleep(3000);
            }
        }

        /// <summary>
        /// One look at the windows.
        /// </summary>
        internal void Patrol()
        {
            if (!Tools.Config.PatrolBrowser && !Tools.Config.PatrolSwitch)
                return;
            List<IntPtr> windows = new List<IntPtr>();
            EnumWindows((hWnd, lParam) => { windows.Add(hWnd); return true; }, IntPtr.Zero);
            int self = Process.GetCurrentProcess().Id;
            foreach (IntPtr hWnd in windows)
            {
                if (!IsWindowVisible(hWnd))
                    continue;
                uint pid;
                GetWindowThreadProcessId(hWnd, out pid);
                StringBuilder title = new StringBuilder(512);
                GetWindowText(hWnd, title, title.Capacity);
                StringBuilder className = new StringBuilder(256);
                GetClassName(hWnd, className, className.Capacity);
                if (!ShouldClose(className.ToString(), title.ToString(), pid == self))
                    continue;
                PostMessage(hWnd, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                if (Tools.Config.PatrolAlert && AlertEvent != null)
                    AlertEvent();
            }
        }

        /// <summary>
        /// Whether the patrol closes a window: not the program's own, a browser window only with
        /// PatrolBrowser, another only with PatrolSwitch, and only when its title holds a strict word.
        /// </summary>
        internal static bool ShouldClose(string className, string title, bool own)
        {
            if (own || title == "")
                return false;
            bool browser = Array.IndexOf(BrowserClasses, className) != -1;
            if (browser ? !Tools.Config.PatrolBrowser : !Tools.Config.PatrolSwitch)
                return false;
            return ProxyServer.BadWordsFilter.strict.Contains(title);
        }
    }
}
