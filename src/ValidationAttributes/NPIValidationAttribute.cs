/*
 * Validates a string property against a resource pattern only when the validated object's country
 * equals the country fixed in the attribute. Empty values and other countries pass without any
 * pattern lookup.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace DataValidation.ValidationAttributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class NPIValidationAttribute : ValidationAttribute
    {
        private string countryProp;
        private string containsDoctorProp;
        private string patternResource;
        private string errorMessageResource;
        private string applicableCountry;

        public NPIValidationAttribute(string countryProp, string containsDoctorProp, string patternResource, string errorMessageResource, string applicableCountry)
        {
            this.countryProp = countryProp;
            this.containsDoctorProp = containsDoctorProp;
            this.patternResource = patternResource;
            this.errorMessageResource = errorMessageResource;
            this.applicableCountry = applicableCountry;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            string stringValue = value as string;

            if (!string.IsNullOrEmpty(stringValue))
            {
                // Reflection runs only after the value is known to be non-empty, so an unknown
                // country property name throws only for non-empty input.
                string country = validationContext.ObjectType.GetTypeInfo().GetDeclaredProperty(countryProp).GetValue(validationContext.ObjectInstance) as string;
                // The comparison ignores case, so country values that differ only in letter case
                // still apply the rule. A null country skips the rule.
                if (country != null && country.Equals(this.applicableCountry, StringComparison.OrdinalIgnoreCase))
                {
                    // The country value read from the object, rather than applicableCountry, is
                    // the id passed to the resource lookup.
                    string pattern = DataValidations.ResourceAccessor.GetValidationRuleFromResources(patternResource, country);
                    if (!DataValidations.Validator.FieldMatchValidator(stringValue, pattern))
                    {
                        return new ValidationResult(DataValidations.ResourceAccessor.GetResourceString(this.errorMessageResource));
                    }
                    else return ValidationResult.Success;
                }
            }
            return ValidationResult.Success;
        }
    }
}
