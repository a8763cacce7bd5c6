using DataValidation.ValidationAttributes;
using Xunit;

namespace DataValidation.Tests
{
    public class RuleTests
    {
        private readonly Validators validators = new Validators();

        [Fact]
        public void LengthValidatorsHaveInclusiveBoundsAndPassEmptyFields()
        {
            Assert.True(validators.MaxLengthValidator("abc", 3));
            Assert.False(validators.MaxLengthValidator("abcd", 3));
            Assert.True(validators.MaxLengthValidator(null, 0));
            Assert.True(validators.MinMaxLengthValidator("", 2, 5));
            Assert.False(validators.MinMaxLengthValidator("a", 2, 5));
        }

        [Fact]
        public void RegexObjectStorageReusesOneRegexPerPattern()
        {
            var first = RegexObjectStorage.GetRegexObject("^a+$");
            Assert.Same(first, RegexObjectStorage.GetRegexObject("^a+$"));
            Assert.NotSame(first, RegexObjectStorage.GetRegexObject("^b+$"));
        }
    }
}
