using Newtonsoft.Json;

namespace App.Common.Models
{
    /// <summary>
    /// A request model whose string form is its JSON, the body the web callers send.
    /// </summary>
    public abstract class BaseSerializableBM
    {
        public override string ToString()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
