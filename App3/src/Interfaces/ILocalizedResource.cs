/*
 * Returns a localized string for the given key.
 */
namespace App3.Interfaces
{
    public interface ILocalizedResource
    {
        string GetString(string key);
    }
}
