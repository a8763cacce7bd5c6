/*
 * Requires a property to hold a value. Null fails, and a string that is empty or only whitespace
 * fails. Any other non-null object passes, so a zero int passes too.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DataValidation.ValidationAttributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class CustomRequiredAttribute : ValidationAttribute
    {
        private string fieldName;
        private string resourceName;
        public CustomRequiredAttribute(string resourceName, string fieldName)
        {
            this.fieldName = fieldName;
            this.resourceName = resourceName;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            bool isValid = true;

            if (value == null)
            {
                isValid = false;
            }
            else if (value is string && string.IsNullOrWhiteSpace((string)value))
            {
                isValid = false;
            }

            if (!isValid)
            {
                // The message resource is a format string whose {0} receives the localized field
                // label, which is itself looked up by the fieldName key.
                return new ValidationResult(string.Format(DataValidations.ResourceAccessor.GetResourceString(this.resourceName), DataValidations.ResourceAccessor.GetResourceString(this.fieldName)));
            }

            return ValidationResult.Success;
        }
    }
}
