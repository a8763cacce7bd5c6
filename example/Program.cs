/*
 * Sets up an in-memory source of messages, per-country length constants and per-country postal
 * code patterns. It registers that source with DataValidations.Init before any object is
 * validated. It then runs the standard DataAnnotations Validator over two Clinic objects and
 * prints "valid" or each error message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using DataValidation.ValidationAttributes;

namespace DataValidation.Example
{
    /// <summary>
    /// The caller's own resource source: messages by key, constants and patterns by key and country.
    /// </summary>
    public class InMemoryResources : IResourceAccessor
    {
        private readonly Dictionary<string, string> messages = new Dictionary<string, string>
        {
            ["Required"] = "{0} is required.",
            ["ClinicName"] = "Clinic name",
            ["NameLength"] = "Clinic name must have {0} to {1} characters.",
            ["BadPostalCode"] = "Postal code has the wrong format.",
            ["BadWebsite"] = "Website is not a valid address.",
        };

        /// <summary>
        /// Limits are stored as strings keyed by (key, country). A country with no entry, such as
        /// "MX", or a null country makes the indexer throw KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<(string, string), string> constants = new Dictionary<(string, string), string>
        {
            [("NameMin", "US")] = "2",
            [("NameMax", "US")] = "20",
            [("NameMin", "CA")] = "3",
            [("NameMax", "CA")] = "30",
        };

        private readonly Dictionary<(string, string), string> patterns = new Dictionary<(string, string), string>
        {
            // US takes exactly five digits, so "12345" matches. CA takes letter, digit, letter,
            // space, digit, letter, digit, so "12345" fails there.
            [("PostalCode", "US")] = @"^\d{5}$",
            [("PostalCode", "CA")] = @"^[A-Z]\d[A-Z] \d[A-Z]\d$",
        };

        public string GetResourceString(string key) => messages[key];

        public string GetFieldConstant(string key, string countryId) => constants[(key, countryId)];

        public string GetValidationRuleFromResources(string key, string countryId) => patterns[(key, countryId)];
    }

    public class Clinic
    {
        public string Country { get; set; }

        /// <summary>
        /// The length range comes from the Country value: 2 to 20 characters for "US" and 3 to 30
        /// for "CA".
        /// </summary>
        [CustomRequired("Required", "ClinicName")]
        [MaxMinLengthValidation("NameLength", "NameMin", "NameMax", "Country")]
        public string Name { get; set; }

        [CustomRegularExpression("PostalCode", "BadPostalCode", "Country")]
        public string PostalCode { get; set; }

        [WebUriFormatValidation("BadWebsite")]
        public string Website { get; set; }
    }

    public static class Program
    {
        public static void Main()
        {
            DataValidations.Init(new InMemoryResources());

            // "Main Street Clinic" has 18 characters, within 2 to 20. "12345" fits the US pattern.
            Print(new Clinic { Country = "US", Name = "Main Street Clinic", PostalCode = "12345", Website = "example.com" });
            // "Al" has 2 characters, below the CA minimum of 3, and "12345" does not fit the CA
            // pattern.
            Print(new Clinic { Country = "CA", Name = "Al", PostalCode = "12345", Website = "not a site" });
        }

        private static void Print(Clinic clinic)
        {
            var results = new List<ValidationResult>();
            // Passing true makes the Validator run every validation attribute, not only required
            // ones. It returns true only when no result was added.
            if (Validator.TryValidateObject(clinic, new ValidationContext(clinic), results, true))
            {
                Console.WriteLine("valid");
            }

            // When the object is valid the list is empty, so only "valid" is printed.
            foreach (var result in results)
            {
                Console.WriteLine(result.ErrorMessage);
            }
        }
    }
}
