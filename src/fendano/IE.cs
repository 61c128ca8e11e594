using Microsoft.Win32;

namespace fendano
{
    /// <summary>
    /// Clears what the browser keeps of the pages visited: the typed addresses and the history.
    /// </summary>
    class IE
    {
        private const string TypedUrlsKey = @"Software\Microsoft\Internet Explorer\TypedURLs";

        public static void ClearTypedUrls()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(TypedUrlsKey, true))
            {
                if (key == null)
                    return;
                foreach (string name in key.GetValueNames())
                {
                    key.DeleteValue(name, false);
                }
            }
        }

        public static void ClearHistory()
        {
            Fiddler.WinINETCache.ClearHistory();
        }
    }
}
