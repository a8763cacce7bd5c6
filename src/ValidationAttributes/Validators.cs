/*
 * Stateless string checks that the attributes share through DataValidations.Validator. Every check
 * treats null or empty input as valid, so emptiness is never rejected here.
 */
namespace DataValidation.ValidationAttributes
{
    public class Validators
    {
        public bool FieldMatchValidator(string field, string pattern)
        {
            if (string.IsNullOrEmpty(field)) { return true; }

            // A Regex is built once per distinct pattern string and then reused, so repeated calls
            // with the same resource pattern avoid recompiling.
            var regexObject = RegexObjectStorage.GetRegexObject(pattern);
            return regexObject.IsMatch(field);
        }

        public bool MaxLengthValidator(string field, int maxLength)
        {
            if (string.IsNullOrEmpty(field))
            {
                return true;
            }

            return field.Length <= maxLength;
        }

        public bool MinMaxLengthValidator(string field, int minLength, int maxLength)
        {
            if (string.IsNullOrEmpty(field))
            {
                return true;
            }

            return field.Length >= minLength && field.Length <= maxLength;
        }
    }
}
