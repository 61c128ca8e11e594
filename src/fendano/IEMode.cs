/*
 * Sets the browser emulation version used by embedded browser controls for one fixed executable
 * name, by writing the mode number under the machine-wide feature-control registry key.
 */
using System;
using Microsoft.Win32;

namespace fendano
{
    class IEMode
    {
        private static string Key = @"SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION";

        public enum Modes
        {
            IE7 = 7000,
            IE8 = 8000,
            IE8Forced = 8888,
            IE9Containing = 9000,
            IE9 = 9999
        }

        public static void SetMode(Modes mode)
        {
            try
            {
                // Writing under HKLM needs administrator rights; any failure, such as access
                // denied, is silently swallowed.
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Key))
                    key.SetValue("反黄之盾.exe", (int)mode);
            }
            catch (Exception) { }
        }
    }
}
