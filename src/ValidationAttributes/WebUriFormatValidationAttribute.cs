/*
 * Checks that a string is a well-formed absolute web address, accepting it with or without an http
 * or https scheme. Null, empty or whitespace-only input passes.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DataValidation.ValidationAttributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class WebUriFormatValidationAttribute : ValidationAttribute
    {
        private string errorResource;

        public WebUriFormatValidationAttribute(string errorResource)
        {
            this.errorResource = errorResource;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            string stringValue = value as string;

            if (!string.IsNullOrWhiteSpace(stringValue))
            {
                if (!stringValue.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !stringValue.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                {
                    stringValue = "http://" + stringValue;
                }

                if (!Uri.IsWellFormedUriString(stringValue, UriKind.Absolute))
                {
                    return new ValidationResult(DataValidations.ResourceAccessor.GetResourceString(this.errorResource));
                }

                return ValidationResult.Success;
            }

            return ValidationResult.Success;
        }
    }
}
