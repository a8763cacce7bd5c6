/*
 * Lookup contract for messages, per-country constants and per-country regex patterns, each fetched
 * by a string key.
 */
namespace DataValidation
{
    public interface IResourceAccessor
    {
        string GetResourceString(string key);

        string GetFieldConstant(string key, string countryId);

        string GetValidationRuleFromResources(string key, string countryId);
    }
}
