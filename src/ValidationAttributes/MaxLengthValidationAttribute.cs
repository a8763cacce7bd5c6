/*
 * Enforces a maximum string length supplied by a per-country constant, with the country id read
 * from an optional property of the validated object. The limit is parsed from resource text on
 * every call and handed to MaxLengthValidator, which lets null or empty strings through.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace DataValidation.ValidationAttributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class MaxLengthValidationAttribute : ValidationAttribute
    {
        private string maxLengthResourceName;
        private string errorMessageResource;
        private string countryProp;
        public MaxLengthValidationAttribute(string errorResource, string maxLengthResource, string countryIdPropName)
        {
            this.errorMessageResource = errorResource;
            this.maxLengthResourceName = maxLengthResource;
            countryProp = countryIdPropName;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            string stringValue = value as string;

            string countryId = string.IsNullOrEmpty(countryProp) ? null : validationContext.ObjectType.GetTypeInfo().GetDeclaredProperty(countryProp).GetValue(validationContext.ObjectInstance) as string;

            // int.Parse throws if the constant is missing or is not a whole number, so a bad
            // resource surfaces as an exception instead of a validation message.
            var maxLength = int.Parse(DataValidations.ResourceAccessor.GetFieldConstant(this.maxLengthResourceName, countryId));

            if (!DataValidations.Validator.MaxLengthValidator(stringValue, maxLength))
            {
                return new ValidationResult(string.Format(DataValidations.ResourceAccessor.GetResourceString(this.errorMessageResource), maxLength));
            }

            return ValidationResult.Success;
        }
    }
}
