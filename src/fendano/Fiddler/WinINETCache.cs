/*
 * Walks the browser's URL cache with wininet's find-first/find-next enumeration and deletes each
 * entry whose type a predicate picks. ClearCacheItems and ClearHistory only build that predicate,
 * and DeleteEntries owns the buffer and the find handle.
 */
using System;
using System.Runtime.InteropServices;

namespace Fiddler
{
    /// <summary>
    /// Deletes entries of the browser's URL cache through wininet.
    /// </summary>
    public class WinINETCache
    {
        /// <summary>
        /// Mirrors just the leading fields of the native entry record, enough to read the URL and
        /// the type flags from the buffer wininet fills.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct INTERNET_CACHE_ENTRY_INFO
        {
            public int dwStructSize;
            public IntPtr lpszSourceUrlName;
            public IntPtr lpszLocalFileName;
            public int CacheEntryType;
        }

        private const int COOKIE_CACHE_ENTRY = 0x00100000;
        private const int URLHISTORY_CACHE_ENTRY = 0x00200000;

        [DllImport("wininet", CharSet = CharSet.Ansi)]
        private static extern IntPtr FindFirstUrlCacheEntry(string pattern, IntPtr info, ref int size);
        [DllImport("wininet")]
        private static extern bool FindNextUrlCacheEntry(IntPtr handle, IntPtr info, ref int size);
        [DllImport("wininet")]
        private static extern bool FindCloseUrlCache(IntPtr handle);
        [DllImport("wininet", CharSet = CharSet.Ansi)]
        private static extern bool DeleteUrlCacheEntry(string url);

        /// <summary>
        /// files: the cached files; cookies: the cookies. History entries stay (IE.ClearHistory).
        /// </summary>
        public static void ClearCacheItems(bool files, bool cookies)
        {
            // Cookie entries go by cookies alone, and other entries go by files unless they are
            // history entries. For example, type 0x00100000 with cookies false is kept whatever
            // files is.
            DeleteEntries(type => (type & COOKIE_CACHE_ENTRY) != 0 ? cookies : (type & URLHISTORY_CACHE_ENTRY) == 0 && files);
        }

        public static void ClearHistory()
        {
            DeleteEntries(type => (type & URLHISTORY_CACHE_ENTRY) != 0);
        }

        /// <summary>
        /// Deletes each cache entry whose type the predicate picks.
        /// </summary>
        private static void DeleteEntries(Func<int, bool> pick)
        {
            int size = 0;
            IntPtr buffer = IntPtr.Zero;
            // The first call passes no buffer, so it fails and leaves in size the byte count an
            // entry needs. If size is still 0, there is nothing to read.
            IntPtr handle = FindFirstUrlCacheEntry(null, buffer, ref size);
            try
            {
                while (true)
                {
                    if (handle == IntPtr.Zero)
                    {
                        if (size == 0)
                            return;
                        buffer = Marshal.AllocHGlobal(size);
                        handle = FindFirstUrlCacheEntry(null, buffer, ref size);
                        if (handle == IntPtr.Zero)
                            return;
                    }
                    INTERNET_CACHE_ENTRY_INFO info = (INTERNET_CACHE_ENTRY_INFO)Marshal.PtrToStructure(buffer, typeof(INTERNET_CACHE_ENTRY_INFO));
                    if (pick(info.CacheEntryType))
                        DeleteUrlCacheEntry(Marshal.PtrToStringAnsi(info.lpszSourceUrlName));
                    // A failed next call that raised size above the buffer's capacity asks for a
                    // bigger buffer, so the buffer is regrown and the same entry is fetched again.
                    // Any other failure ends the walk.
                    int capacity = size;
                    if (FindNextUrlCacheEntry(handle, buffer, ref size))
                        continue;
                    if (size <= capacity)
                        return;
                    Marshal.FreeHGlobal(buffer);
                    buffer = Marshal.AllocHGlobal(size);
                    if (!FindNextUrlCacheEntry(handle, buffer, ref size))
                        return;
                }
            }
            finally
            {
                // This runs on every exit, including an exception thrown by the predicate.
                if (handle != IntPtr.Zero)
                    FindCloseUrlCache(handle);
                if (buffer != IntPtr.Zero)
                    Marshal.FreeHGlobal(buffer);
            }
        }
    }
}
