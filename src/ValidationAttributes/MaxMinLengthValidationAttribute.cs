/*
 * Checks that a string's length falls between a per-country minimum and maximum, both read from
 * resources as text. Here the country property name is not optional. Both bounds feed
 * MinMaxLengthValidator and are also formatted into the error message as {0} and {1}.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace DataValidation.ValidationAttributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class MaxMinLengthValidationAttribute : ValidationAttribute
    {
        private string errorMessageResource;
        private string minLengthResourceName;
        private string maxLengthResourceName;
        private string countryPropertyName;

        public MaxMinLengthValidationAttribute(string errorMessageResource, string minLengthResourceName, string maxLengthResourceName, string countryPropertyName)
        {
            this.errorMessageResource = errorMessageResource;
            this.minLengthResourceName = minLengthResourceName;
            this.maxLengthResourceName = maxLengthResourceName;
            this.countryPropertyName = countryPropertyName;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var countryPropInfo = validationContext.ObjectType.GetTypeInfo().GetDeclaredProperty(countryPropertyName);
            var countryId = countryPropInfo.GetValue(validationContext.ObjectInstance) as string;

            string stringValue = value as string;
            // Both limits are parsed before validating, so an unparsable constant throws even when
            // the value is empty and would otherwise pass.
            var minLength = int.Parse(DataValidations.ResourceAccessor.GetFieldConstant(this.minLengthResourceName, countryId));
            var maxLength = int.Parse(DataValidations.ResourceAccessor.GetFieldConstant(this.maxLengthResourceName, countryId));

            // The bounds are inclusive. With a minimum of 3 and a maximum of 5, "ab" fails,
            // "abcde" passes, and null or empty passes regardless.
            if (!DataValidations.Validator.MinMaxLengthValidator(stringValue, minLength, maxLength))
            {
                return new ValidationResult(string.Format(DataValidations.ResourceAccessor.GetResourceString(this.errorMessageResource), minLength, maxLength));
            }

            return ValidationResult.Success;
        }
    }
}
