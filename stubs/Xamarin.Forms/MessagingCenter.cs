// Stand-in for Xamarin.Forms.MessagingCenter: subscribers keyed by message, sender type and argument type.
namespace Xamarin.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Hands messages from senders to the subscribers of that message.
    /// </summary>
    public static class MessagingCenter
    {
        private static readonly List<Subscription> Subscriptions = new List<Subscription>();

        /// <summary>
        /// No argument is checked for null here, whereas the real MessagingCenter throws
        /// ArgumentNullException for a null sender in Send and for a null subscriber or callback in
        /// Subscribe.
        /// </summary>
        public static void Send<TSender, TArgs>(TSender sender, string message, TArgs args) where TSender : class
        {
            Deliver(typeof(TSender), typeof(TArgs), message, sender, args);
        }

        public static void Send<TSender>(TSender sender, string message) where TSender : class
        {
            Deliver(typeof(TSender), null, message, sender, null);
        }

        public static void Subscribe<TSender, TArgs>(object subscriber, string message, Action<TSender, TArgs> callback, TSender source = null) where TSender : class
        {
            Add(subscriber, typeof(TSender), typeof(TArgs), message, (s, a) => callback((TSender)s, (TArgs)a), source);
        }

        public static void Subscribe<TSender>(object subscriber, string message, Action<TSender> callback, TSender source = null) where TSender : class
        {
            Add(subscriber, typeof(TSender), null, message, (s, a) => callback((TSender)s), source);
        }

        public static void Unsubscribe<TSender, TArgs>(object subscriber, string message) where TSender : class
        {
            Remove(subscriber, typeof(TSender), typeof(TArgs), message);
        }

        public static void Unsubscribe<TSender>(object subscriber, string message) where TSender : class
        {
            Remove(subscriber, typeof(TSender), null, message);
        }

        private static void Add(object subscriber, Type senderType, Type argsType, string message, Action<object, object> callback, object source)
        {
            lock (Subscriptions)
            {
                Subscriptions.Add(new Subscription { Subscriber = new WeakReference(subscriber), SenderType = senderType, ArgsType = argsType, Message = message, Callback = callback, Source = source });
            }
        }

        private static void Remove(object subscriber, Type senderType, Type argsType, string message)
        {
            lock (Subscriptions)
            {
                Subscriptions.RemoveAll(s => s.Matches(senderType, argsType, message) && ReferenceEquals(s.Subscriber.Target, subscriber));
            }
        }

        private static void Deliver(Type senderType, Type argsType, string message, object sender, object args)
        {
            List<Subscription> targets;
            lock (Subscriptions)
            {
                Subscriptions.RemoveAll(s => !s.Subscriber.IsAlive);
                targets = Subscriptions.Where(s => s.Matches(senderType, argsType, message) && (s.Source == null || ReferenceEquals(s.Source, sender))).ToList();
            }

            foreach (var target in targets)
            {
                target.Callback(sender, args);
            }
        }

        private class Subscription
        {
            public WeakReference Subscriber { get; set; }

            public Type SenderType { get; set; }

            public Type ArgsType { get; set; }

            public string Message { get; set; }

            public Action<object, object> Callback { get; set; }

            public object Source { get; set; }

            public bool Matches(Type senderType, Type argsType, string message)
            {
                // Because this uses IsAssignableFrom, a subscriber also gets messages sent with a
                // sender type derived from its own, whereas the real MessagingCenter matches the
                // sender type exactly.
                return this.SenderType.IsAssignableFrom(senderType) && this.ArgsType == argsType && this.Message == message;
            }
        }
    }
}
