/*
 * Requires a value only for countries whose resources mark the field as mandatory. Emptiness is
 * judged as in CustomRequiredAttribute. The country id is then read by reflection from the
 * validated object, and a per-country boolean constant decides whether an empty value is reported.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace DataValidation.ValidationAttributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class MarketSpecificCustomRequiredAttribute : ValidationAttribute
    {
        private string validationResourceName;
        private string fieldName;
        private string errorResourceName;
        private string countryProp;

        private bool isRequired;

        public MarketSpecificCustomRequiredAttribute(string errorResourceName, string fieldName, string validationResourceName, string countryIdPropName)
        {
            this.fieldName = fieldName;
            this.errorResourceName = errorResourceName;
            this.validationResourceName = validationResourceName;
            this.countryProp = countryIdPropName;
            this.isRequired = true;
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

            // The country is looked up even when a value is present, so an unknown country
            // property name throws for every input.
            var countryPropInfo = validationContext.ObjectType.GetTypeInfo().GetDeclaredProperty(countryProp);
            var countryId = countryPropInfo.GetValue(validationContext.ObjectInstance) as string;

            // The constant must parse as "true" or "false" in any case; other text throws. The
            // result stays local, as one attribute instance serves concurrent validations.
            bool isRequired = bool.Parse(DataValidations.ResourceAccessor.GetFieldConstant(validationResourceName, countryId));

            // A blank value with the constant "false" passes. The same blank value with "True"
            // returns the formatted message naming the field.
            if (isRequired && !isValid)
            {
                return new ValidationResult(string.Format(DataValidations.ResourceAccessor.GetResourceString(this.errorResourceName), DataValidations.ResourceAccessor.GetResourceString(this.fieldName)));
            }

            return ValidationResult.Success;
        }
    }
}
