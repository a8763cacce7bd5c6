/*
 * Checks that two string properties, joined together, fit within a per-country maximum length. The
 * country id and the second property are read by reflection from the object being validated. The
 * limit arrives as resource text, is parsed, and is checked through the shared MaxLengthValidator.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace DataValidation.ValidationAttributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class CombinedMaxLengthAttribute : ValidationAttribute
    {
        private string dependentProperty;
        private string maxLengthResource;
        private string countryPropName;
        private string errorMessageResource;

        public CombinedMaxLengthAttribute(string dependentProprty, string maxLengthResource, string countryPropName, string errorMessageRes)
        {
            this.dependentProperty = dependentProprty;
            this.maxLengthResource = maxLengthResource;
            this.countryPropName = countryPropName;
            this.errorMessageResource = errorMessageRes;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // GetDeclaredProperty only finds properties declared on the validated type itself. An
            // inherited or unknown name yields null, so the following GetValue call throws.
            var countryPropInfo = validationContext.ObjectType.GetTypeInfo().GetDeclaredProperty(countryPropName);
            var countryId = countryPropInfo.GetValue(validationContext.ObjectInstance) as string;

            var dependingProperty = validationContext.ObjectType.GetTypeInfo().GetDeclaredProperty(dependentProperty);
            var dependentPropertyValue = dependingProperty.GetValue(validationContext.ObjectInstance) as string;

            string stringValue = value as string;
            // Nulls become empty so the two values can be joined. For example, "abc" plus "de"
            // against a limit of 4 gives length 5 and fails.
            dependentPropertyValue = dependentPropertyValue ?? string.Empty;
            stringValue = stringValue ?? string.Empty;
            var maxLength = int.Parse(DataValidations.ResourceAccessor.GetFieldConstant(this.maxLengthResource, countryId));

            if (!DataValidations.Validator.MaxLengthValidator(stringValue + dependentPropertyValue, maxLength))
            {
                return new ValidationResult(string.Format(DataValidations.ResourceAccessor.GetResourceString(this.errorMessageResource), maxLength));
            }

            return ValidationResult.Success;
        }
    }
}
