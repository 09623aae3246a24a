/*
 * Keeps values in memory under string keys, each stored as its JSON text. Save serializes on the
 * way in and Get deserializes on the way out, so a caller gets a new object rather than the one it
 * saved. Later changes to a saved object are not seen by Get.
 */
using App3.Interfaces;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace App3.Helpers
{
    public class Session : ISession
    {
        private Dictionary<string, string> _dictionary;

        public Session()
        {
            this._dictionary = new Dictionary<string, string>();
        }

        public void Save(string key, object value)
        {
            // Removing the key first lets Save overwrite it, since Add throws on a duplicate key.
            if (_dictionary.ContainsKey(key))
                _dictionary.Remove(key);

            string json = JsonConvert.SerializeObject(value);

            _dictionary.Add(key, json);
        }

        public T Get<T>(string key)
        {
            // A missing key answers default(T): null for reference types and 0 for int.
            if (!_dictionary.TryGetValue(key, out string json))
                return default(T);

            return JsonConvert.DeserializeObject<T>(json);
        }

        public void Remove(string key) => _dictionary.Remove(key);
        public bool ContainsKey(string key) => _dictionary.ContainsKey(key);
        /// <summary>
        /// Swaps in a new empty dictionary rather than clearing the old one.
        /// </summary>
        public void Flush() => _dictionary = new Dictionary<string, string>();
    }
}
