using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace ProxyGateway
{
    /// <summary>
    /// Points the browser at the PAC file that sends its pages through the proxy, and puts back
    /// what was there before.
    /// </summary>
    public class IEProxy
    {
        private const string SettingsKey = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings";
        private const int INTERNET_OPTION_REFRESH = 37;
        private const int INTERNET_OPTION_SETTINGS_CHANGED = 39;

        [DllImport("wininet")]
        private static extern bool InternetSetOption(IntPtr hInternet, int option, IntPtr buffer, int length);

        /// <summary>
        /// The proxy's port, which the PAC file names.
        /// </summary>
        public int Port { get; set; }

        private bool attached;
        private object original;

        private static string PacUrl
        {
            get { return new Uri(fendano.Config.ProxyPacFileName).AbsoluteUri; }
        }

        /// <summary>
        /// Writes AutoConfigURL; unless force is set, nothing is written while it already points at
        /// the PAC file.
        /// </summary>
        public void Attach(bool force)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SettingsKey))
            {
                object current = key.GetValue("AutoConfigURL");
                if (!attached)
                {
                    // A PAC address of ours left by an earlier run is no setting to put back.
                    original = PacUrl.Equals(current) ? null : current;
                    attached = true;
                }
                if (!force && PacUrl.Equals(current))
                    return;
                key.SetValue("AutoConfigURL", PacUrl);
            }
            Refresh();
        }

        /// <summary>
        /// Puts back the AutoConfigURL that was there before Attach.
        /// </summary>
        public bool Detach()
        {
            if (!attached)
                return true;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SettingsKey))
            {
                if (original == null)
                    key.DeleteValue("AutoConfigURL", false);
                else
                    key.SetValue("AutoConfigURL", original);
            }
            attached = false;
            Refresh();
            return true;
        }

        /// <summary>
        /// Writes the setting again when someone else changed it.
        /// </summary>
        public void ReAttach()
        {
            Attach(false);
        }

        private static void Refresh()
        {
            InternetSetOption(IntPtr.Zero, INTERNET_OPTION_SETTINGS_CHANGED, IntPtr.Zero, 0);
            InternetSetOption(IntPtr.Zero, INTERNET_OPTION_REFRESH, IntPtr.Zero, 0);
        }
    }
}
