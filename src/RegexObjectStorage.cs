using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace DataValidation
{
    /// <summary>
    /// Caches one compiled Regex per pattern string so repeated validations reuse the same object.
    /// </summary>
    public class RegexObjectStorage
    {
        private static object lockObject = new object();
        private static Dictionary<string, Regex> regexDictionary = new Dictionary<string, Regex>();

        public static Regex GetRegexObject(string pattern)
        {
            // Lookup outside the lock keeps the common hit path lock-free; the second check inside
            // the lock stops two threads adding the same key, which would throw.
            if (!regexDictionary.ContainsKey(pattern))
            {
                lock (lockObject)
                {
                    if (!regexDictionary.ContainsKey(pattern))
                    {
                        regexDictionary.Add(pattern, new Regex(pattern));
                    }
                }
            }

            return regexDictionary[pattern];
        }
    }
}
