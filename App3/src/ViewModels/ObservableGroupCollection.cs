using System.Collections.ObjectModel;
using System.Linq;

namespace App3.ViewModels
{
    /// <summary>One group of a grouped list: its items and the Key its header shows.</summary>
    public class ObservableGroupCollection<TKey, TItem> : ObservableCollection<TItem>
    {
        public TKey Key { get; }

        public ObservableGroupCollection(IGrouping<TKey, TItem> group) : base(group)
        {
            Key = group.Key;
        }
    }
}
