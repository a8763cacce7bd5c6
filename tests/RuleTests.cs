/*
 * Checks that RegexObjectStorage returns the same Regex object for a repeated pattern string and a
 * different object for another pattern.
 */
using Xunit;

namespace DataValidation.Tests
{
    public class RuleTests
    {
        [Fact]
        public void RegexObjectStorageReusesOneRegexPerPattern()
        {
            var first = RegexObjectStorage.GetRegexObject("^a+$");
            Assert.Same(first, RegexObjectStorage.GetRegexObject("^a+$"));
            Assert.NotSame(first, RegexObjectStorage.GetRegexObject("^b+$"));
        }
    }
}
