/*
 * A Prism pub-sub event whose payload pairs a string key with a SearchInfo drug.
 */
using App3.SharedClasses;
using Prism.Events;

namespace App3.Events
{
    public class DrugInfoChangedEvent : PubSubEvent<DrugInfoChangedEventArgs> { }

    public class DrugInfoChangedEventArgs
    {
        public string Key { get; set; }
        public SearchInfo Drug { get; set; }
    }
}
