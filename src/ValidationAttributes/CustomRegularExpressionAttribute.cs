/*
 * Checks a string property against a regex pattern fetched from resources, optionally keyed by a
 * country id read from another property of the same object. The pattern goes to
 * FieldMatchValidator, which passes null or empty input and reuses one Regex per distinct pattern.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace DataValidation.ValidationAttributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class CustomRegularExpressionAttribute : ValidationAttribute
    {
        private string patternResourceName;
        private string errorMessageResourceName;
        private string countryProp;

        public CustomRegularExpressionAttribute(string resourceName, string errorMessageResourceName, string countryProp)
        {
            this.patternResourceName = resourceName;
            this.errorMessageResourceName = errorMessageResourceName;
            this.countryProp = countryProp;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {

            string stringValue = value as string;

            // When no country property name is given, reflection is skipped and the pattern is
            // requested with a null country id.
            string countryId = string.IsNullOrEmpty(countryProp) ? null : validationContext.ObjectType.GetTypeInfo().GetDeclaredProperty(countryProp).GetValue(validationContext.ObjectInstance) as string;
            string pattern = DataValidations.ResourceAccessor.GetValidationRuleFromResources(patternResourceName, countryId);

            if (!DataValidations.Validator.FieldMatchValidator(stringValue, pattern))
            {
                return new ValidationResult(DataValidations.ResourceAccessor.GetResourceString(this.errorMessageResourceName));
            }

            return ValidationResult.Success;
        }
    }
}
