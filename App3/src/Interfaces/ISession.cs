/*
 * Key-value session store with typed retrieval, removal, key checks and a flush.
 */
namespace App3.Interfaces
{
    public interface ISession
    {
        void Save(string key, object value);
        T Get<T>(string key);
        void Remove(string key);
        bool ContainsKey(string key);
        void Flush();
    }
}
