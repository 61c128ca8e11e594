/*
 * Open ignores its url and always returns true.
 */
using fendano.Tools;

namespace fendano
{
    class OpenWeb
    {
        public static bool Open(string url)
        {
            return true;
        }
    }
}
