/*
 * Tests each validation attribute by putting it on a small private model and comparing the exact
 * messages returned by TestResources.Errors. Errors runs the full DataAnnotations Validator. The
 * expected numbers and matches come from the constants and patterns in TestResources. For example,
 * NameMax/US is 5, so a 6-character US name yields "At most 5 characters.".
 */
using System;
using System.Collections.Generic;
using DataValidation.ValidationAttributes;
using Xunit;
using static DataValidation.Tests.TestResources;

namespace DataValidation.Tests
{
    public class AttributeTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so Init runs before every test.
        /// </summary>
        public AttributeTests()
        {
            DataValidations.Init(Accessor);
        }

        private class RequiredModel
        {
            [CustomRequired("Required", "Name")]
            public object Name { get; set; }
        }

        [Fact]
        public void CustomRequiredRejectsNullAndWhitespace()
        {
            // A null value and a whitespace-only string both fail, and the "Name" resource fills
            // {0} in "{0} is required.".
            Assert.Equal(new[] { "Name is required." }, Errors(new RequiredModel()));
            Assert.Equal(new[] { "Name is required." }, Errors(new RequiredModel { Name = " \t" }));
            Assert.Empty(Errors(new RequiredModel { Name = "Ann" }));
            // A non-string value such as 0 is expected to pass, so only null and blank strings
            // count as missing.
            Assert.Empty(Errors(new RequiredModel { Name = 0 }));
        }

        private class MarketRequiredModel
        {
            public string Country { get; set; }

            [MarketSpecificCustomRequired("Required", "Name", "NameRequired", "Country")]
            public string Name { get; set; }
        }

        [Fact]
        public void MarketSpecificCustomRequiredFollowsTheCountryConstant()
        {
            // NameRequired is "true" for US and "False" for CA. The test expects the blank name to
            // fail only for US.
            Assert.Equal(new[] { "Name is required." }, Errors(new MarketRequiredModel { Country = "US", Name = " " }));
            Assert.Empty(Errors(new MarketRequiredModel { Country = "CA", Name = " " }));
            Assert.Empty(Errors(new MarketRequiredModel { Country = "US", Name = "Ann" }));
        }

        private class MaxLengthModel
        {
            public string Country { get; set; }

            [MaxLengthValidation("TooLong", "NameMax", "Country")]
            public string Name { get; set; }

            /// <summary>
            /// An empty country property name means no country is read, and the limit comes from
            /// the "NameMax/" entry.
            /// </summary>
            [MaxLengthValidation("TooLong", "NameMax", "")]
            public string Nickname { get; set; }
        }

        [Fact]
        public void MaxLengthValidationUsesTheCountryLimitInclusively()
        {
            // Both limits are inclusive: "Abcde" hits the US maximum of 5 and "Abc" hits the
            // 3-character no-country maximum.
            Assert.Empty(Errors(new MaxLengthModel { Country = "US", Name = "Abcde", Nickname = "Abc" }));
            Assert.Equal(new[] { "At most 5 characters." }, Errors(new MaxLengthModel { Country = "US", Name = "Abcdef" }));
            // No country property: the limit is the one stored for a null country id.
            Assert.Equal(new[] { "At most 3 characters." }, Errors(new MaxLengthModel { Country = "US", Nickname = "Abcd" }));
        }

        private class MaxMinLengthModel
        {
            public string Country { get; set; }

            [MaxMinLengthValidation("LengthRange", "NameMin", "NameMax", "Country")]
            public string Name { get; set; }
        }

        [Fact]
        public void MaxMinLengthValidationKeepsBothBoundsInclusive()
        {
            Assert.Empty(Errors(new MaxMinLengthModel { Country = "US", Name = "Ab" }));
            Assert.Empty(Errors(new MaxMinLengthModel { Country = "US", Name = "Abcde" }));
            // An empty name is expected to pass even though the minimum is 2.
            Assert.Empty(Errors(new MaxMinLengthModel { Country = "US", Name = "" }));
            // One character is below NameMin/US = 2. The same message, with both bounds filled in,
            // is expected for the 6-character case.
            Assert.Equal(new[] { "Between 2 and 5 characters." }, Errors(new MaxMinLengthModel { Country = "US", Name = "A" }));
            Assert.Equal(new[] { "Between 2 and 5 characters." }, Errors(new MaxMinLengthModel { Country = "US", Name = "Abcdef" }));
        }

        private class CombinedModel
        {
            public string Country { get; set; }

            /// <summary>
            /// The first argument names the other property. The limit CombinedMax is read for the
            /// Country value.
            /// </summary>
            [CombinedMaxLength("Last", "CombinedMax", "Country", "TooLong")]
            public string First { get; set; }

            public string Last { get; set; }
        }

        [Fact]
        public void CombinedMaxLengthAddsBothProperties()
        {
            // "Ab" plus "Cde" is 5 characters, over the US limit of 4. "Ab" plus "Cd" is exactly
            // 4.
            Assert.Equal(new[] { "At most 4 characters." }, Errors(new CombinedModel { Country = "US", First = "Ab", Last = "Cde" }));
            Assert.Empty(Errors(new CombinedModel { Country = "US", First = "Ab", Last = "Cd" }));
            // With Last left null, only First counts: 4 characters, so it passes.
            Assert.Empty(Errors(new CombinedModel { Country = "US", First = "Abcd" }));
        }

        private class RegexModel
        {
            public string Country { get; set; }

            [CustomRegularExpression("Zip", "BadFormat", "Country")]
            public string Zip { get; set; }
        }

        [Fact]
        public void CustomRegularExpressionUsesTheCountryPattern()
        {
            Assert.Empty(Errors(new RegexModel { Country = "US", Zip = "12345" }));
            Assert.Equal(new[] { "Bad format." }, Errors(new RegexModel { Country = "CA", Zip = "12345" }));
            // An empty value is expected to skip the pattern check.
            Assert.Empty(Errors(new RegexModel { Country = "US", Zip = "" }));
        }

        private class NotMatchModel
        {
            public string Country { get; set; }

            /// <summary>
            /// The pattern keys after the country property are checked together, and a match with
            /// any one of them is an error.
            /// </summary>
            [ShouldNotMatchWithPatterns("Forbidden", "Country", "Digits", "Spaces")]
            public string Name { get; set; }
        }

        [Fact]
        public void ShouldNotMatchWithPatternsFailsOnAnyListedPattern()
        {
            Assert.Equal(new[] { "Not allowed." }, Errors(new NotMatchModel { Country = "US", Name = "123" }));
            // "123" fails on the Digits pattern ^\d+$. "Ann Lee" fails on Spaces, because \s
            // matches its space anywhere.
            Assert.Equal(new[] { "Not allowed." }, Errors(new NotMatchModel { Country = "US", Name = "Ann Lee" }));
            Assert.Empty(Errors(new NotMatchModel { Country = "US", Name = "Ann" }));
        }

        private class NpiModel
        {
            public string Country { get; set; }

            public bool ContainsDoctor { get; set; }

            /// <summary>
            /// The last argument is the one country where the NPI check applies. Npi/US requires
            /// exactly ten digits.
            /// </summary>
            [NPIValidation("Country", "ContainsDoctor", "Npi", "BadFormat", "US")]
            public string Npi { get; set; }
        }

        [Fact]
        public void NpiValidationAppliesOnlyToTheApplicableCountry()
        {
            // Lowercase "us" is still expected to trigger the check. The pattern lookup also
            // succeeds because TestResources compares keys ignoring case.
            Assert.Equal(new[] { "Bad format." }, Errors(new NpiModel { Country = "us", Npi = "12AB" }));
            Assert.Empty(Errors(new NpiModel { Country = "US", Npi = "1234567890" }));
            // No pattern is stored for CA, so a lookup there would throw KeyNotFoundException. The
            // test expects no check and no error.
            Assert.Empty(Errors(new NpiModel { Country = "CA", Npi = "12AB" }));
        }

        private class NonNegativeModel
        {
            [NonNegativeValidation("NotNegative")]
            public int? Count { get; set; }
        }

        [Fact]
        public void NonNegativeValidationAcceptsOnlyZeroOrMore()
        {
            Assert.Empty(Errors(new NonNegativeModel { Count = 0 }));
            Assert.Equal(new[] { "Must be zero or more." }, Errors(new NonNegativeModel { Count = -1 }));
            // Unlike the other attributes, a null value is expected to fail here.
            Assert.Equal(new[] { "Must be zero or more." }, Errors(new NonNegativeModel()));
        }

        private class ListModel
        {
            /// <summary>
            /// The item limit is given directly as 2 rather than read from resources. It also fills
            /// {0} in the message.
            /// </summary>
            [ListMaxCountValidation(2, "TooMany")]
            public List<string> Tags { get; set; }
        }

        [Fact]
        public void ListMaxCountValidationLimitsTheItemCount()
        {
            Assert.Empty(Errors(new ListModel { Tags = new List<string> { "a", "b" } }));
            Assert.Equal(new[] { "At most 2 items." }, Errors(new ListModel { Tags = new List<string> { "a", "b", "c" } }));
        }

        private class UriModel
        {
            [WebUriFormatValidation("BadUri")]
            public string Site { get; set; }
        }

        [Fact]
        public void WebUriFormatValidationAcceptsWebAddresses()
        {
            // An address without a scheme is expected to pass.
            Assert.Empty(Errors(new UriModel { Site = "example.com" }));
            Assert.Empty(Errors(new UriModel { Site = "https://example.com/a" }));
            // A whitespace-only value is expected to be skipped.
            Assert.Empty(Errors(new UriModel { Site = " " }));
            // An embedded space is expected to make the address invalid.
            Assert.Equal(new[] { "Not a web address." }, Errors(new UriModel { Site = "exa mple.com" }));
        }

        [Fact]
        public void InitRejectsNull()
        {
            Assert.Throws<ArgumentNullException>(() => DataValidations.Init(null));
        }
    }
}
