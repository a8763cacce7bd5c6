/*
 * Accepts only a boxed int that is zero or more. Every other value fails with the resource
 * message.
 */
using System.ComponentModel.DataAnnotations;

namespace DataValidation.ValidationAttributes
{
    /// <summary>
    /// Validation attribute to check value is zero or positive.
    /// </summary>
    public class NonNegativeValidationAttribute : ValidationAttribute
    {
        private string errorMessageResource;

        public NonNegativeValidationAttribute(string errorResource)
        {
            errorMessageResource = errorResource;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // Null, negative ints and any other numeric type, such as long or double, all fail,
            // because the int type test rejects them.
            if(value != null && value is int && ((int)value) >= 0)
            {
                return ValidationResult.Success;
            }

            return new ValidationResult(DataValidations.ResourceAccessor.GetResourceString(this.errorMessageResource));
        }
    }
}
