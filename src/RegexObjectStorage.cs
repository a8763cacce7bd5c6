using System.Collections.Concurrent;
using System.Text.RegularExpressions;

namespace DataValidation
{
    /// <summary>
    /// Caches one compiled Regex per pattern string so repeated validations reuse the same object.
    /// </summary>
    public class RegexObjectStorage
    {
        private static object lockObject = new object();
        private static ConcurrentDictionary<string, Regex> regexDictionary = new ConcurrentDictionary<string, Regex>();

        public static Regex GetRegexObject(string pattern)
        {
            // A ConcurrentDictionary keeps the lock-free lookup safe while another thread adds; the
            // second check inside the lock stops two threads building a Regex for the same key.
            if (!regexDictionary.ContainsKey(pattern))
            {
                lock (lockObject)
                {
                    if (!regexDictionary.ContainsKey(pattern))
                    {
                        regexDictionary.TryAdd(pattern, new Regex(pattern));
                    }
                }
            }

            return regexDictionary[pattern];
        }
    }
}
