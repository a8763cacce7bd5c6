using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace DataValidation.Tests
{
    /// <summary>
    /// The accessor every test class hands to DataValidations.Init. DataValidations keeps it in a
    /// static, so all classes share this one instance and data. Constants and patterns are keyed
    /// "key/country", with no country after the slash for a null country id; an unknown key throws.
    /// </summary>
    public class TestResources : IResourceAccessor
    {
        public static readonly TestResources Accessor = new TestResources();

        private static readonly Dictionary<string, string> Messages = new Dictionary<string, string>
        {
            ["Required"] = "{0} is required.",
            ["Name"] = "Name",
            ["TooLong"] = "At most {0} characters.",
            ["LengthRange"] = "Between {0} and {1} characters.",
            ["BadFormat"] = "Bad format.",
            ["Forbidden"] = "Not allowed.",
            ["NotNegative"] = "Must be zero or more.",
            ["TooMany"] = "At most {0} items.",
            ["BadUri"] = "Not a web address.",
        };

        private static readonly Dictionary<string, string> Constants = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["NameRequired/US"] = "true",
            ["NameRequired/CA"] = "False",
            ["NameMax/US"] = "5",
            ["NameMax/"] = "3",
            ["NameMin/US"] = "2",
            ["CombinedMax/US"] = "4",
        };

        private static readonly Dictionary<string, string> Patterns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["Zip/US"] = @"^\d{5}$",
            ["Zip/CA"] = @"^[A-Z]\d[A-Z] \d[A-Z]\d$",
            ["Digits/US"] = @"^\d+$",
            ["Spaces/US"] = @"\s",
            ["Npi/US"] = @"^\d{10}$",
        };

        public string GetResourceString(string key) => Messages[key];

        public string GetFieldConstant(string key, string countryId) => Constants[key + "/" + countryId];

        public string GetValidationRuleFromResources(string key, string countryId) => Patterns[key + "/" + countryId];

        /// <summary>Validates every property as a caller does and returns the messages.</summary>
        public static List<string> Errors(object model)
        {
            var results = new List<ValidationResult>();
            Validator.TryValidateObject(model, new ValidationContext(model), results, true);
            return results.Select(r => r.ErrorMessage).ToList();
        }
    }
}
