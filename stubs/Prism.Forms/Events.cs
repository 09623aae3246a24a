// Stand-in for Prism's event aggregator: one event object per type; subscribers are held weakly (a view model
// that is gone stops receiving), and a publish calls them on the publisher's thread.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Prism.Events
{
    public interface IEventAggregator
    {
        TEvent GetEvent<TEvent>() where TEvent : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();

        public TEvent GetEvent<TEvent>() where TEvent : EventBase, new()
        {
            lock (_events)
            {
                if (!_events.TryGetValue(typeof(TEvent), out var e))
                    _events[typeof(TEvent)] = e = new TEvent();
                return (TEvent)e;
            }
        }
    }

    public abstract class EventBase
    {
        readonly List<(WeakReference Target, MethodInfo Method)> _subscribers = new List<(WeakReference, MethodInfo)>();

        protected void Add(Delegate action)
        {
            lock (_subscribers)
                _subscribers.Add((action.Target == null ? null : new WeakReference(action.Target), action.Method));
        }

        protected void Invoke(params object[] args)
        {
            List<(WeakReference Target, MethodInfo Method)> live;
            lock (_subscribers)
            {
                _subscribers.RemoveAll(s => s.Target != null && !s.Target.IsAlive);
                live = _subscribers.ToList();
            }
            foreach (var (target, method) in live)
            {
                var instance = target?.Target;
                if (target == null || instance != null)
                    method.Invoke(instance, args);
            }
        }
    }

    public class PubSubEvent : EventBase
    {
        /// <summary>
        /// This returns nothing and takes no thread option, filter or keep-alive flag, so a
        /// subscriber cannot unsubscribe, unlike Prism, whose Subscribe gives a SubscriptionToken
        /// for Unsubscribe.
        /// </summary>
        public void Subscribe(Action action) => Add(action);

        public void Publish() => Invoke();
    }

    public class PubSubEvent<TPayload> : EventBase
    {
        public void Subscribe(Action<TPayload> action) => Add(action);

        public void Publish(TPayload payload) => Invoke(payload);
    }
}
