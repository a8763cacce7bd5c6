/*
 * Rejects a string that matches any one of several forbidden patterns. Each pattern is fetched
 * from resources by key for the validated object's country. Empty input or an empty key list
 * passes before any reflection. The loop stops at the first matching pattern and returns the
 * single shared error message.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace DataValidation.ValidationAttributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class ShouldNotMatchWithPatternsAttribute : ValidationAttribute
    {
        private string[] patternResources;
        private string errorResource;
        private string countryPropName;

        /// <summary>
        /// The pattern keys come last as params, so callers can list any number of them after the
        /// error key and the country property name.
        /// </summary>
        public ShouldNotMatchWithPatternsAttribute(string errorResourceKey, string countryPropName, params string[] patternResourceKeys)
        {
            this.errorResource = errorResourceKey;
            this.countryPropName = countryPropName;
            this.patternResources = patternResourceKeys;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            string stringValue = value as string;

            if (!string.IsNullOrEmpty(stringValue) && this.patternResources != null && this.patternResources.Length > 0)
            {
                var countryPropInfo = validationContext.ObjectType.GetTypeInfo().GetDeclaredProperty(countryPropName);
                var countryId = countryPropInfo.GetValue(validationContext.ObjectInstance) as string;

                foreach (var patternResource in this.patternResources)
                {
                    // FieldMatchValidator returns true here only for a real match, because the
                    // empty case was already excluded above.
                    if (DataValidations.Validator.FieldMatchValidator(stringValue, DataValidations.ResourceAccessor.GetValidationRuleFromResources(patternResource, countryId)))
                    {
                        return new ValidationResult(DataValidations.ResourceAccessor.GetResourceString(this.errorResource));
                    }
                }
            }

            return ValidationResult.Success;
        }
    }
}
