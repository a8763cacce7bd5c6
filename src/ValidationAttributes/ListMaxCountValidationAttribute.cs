/*
 * Rejects a collection property holding more items than a fixed maximum given at construction, and
 * puts that maximum into the error text.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DataValidation.ValidationAttributes
{
    public class ListMaxCountValidationAttribute : ValidationAttribute
    {
        private int maxCount;
        private string maxErrorResource;

        public ListMaxCountValidationAttribute(int maxCount, string maxErrorResource)
        {
            this.maxCount = maxCount;
            this.maxErrorResource = maxErrorResource;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            int valueCount = 0;
            // Null, and any value that is not an IList, counts as zero items, so it passes
            // whenever maxCount is zero or more.
            if (value != null && value is IList)
            {
                valueCount = ((IList)value).Count;
            }

            if (valueCount > this.maxCount)
            {
                return new ValidationResult(string.Format(DataValidations.ResourceAccessor.GetResourceString(this.maxErrorResource), this.maxCount));
            }
            return ValidationResult.Success;
        }
    }
}
