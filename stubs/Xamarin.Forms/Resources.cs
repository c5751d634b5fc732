// Stand-in for Xamarin.Forms.ResourceDictionary, Style and Setter: keyed resources and property values applied by a style.
namespace Xamarin.Forms
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Resources by key.
    /// </summary>
    public class ResourceDictionary : IDictionary<string, object>
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public ICollection<string> Keys => this.values.Keys;

        public ICollection<object> Values => this.values.Values;

        public int Count => this.values.Count;

        public bool IsReadOnly => false;

        public object this[string key]
        {
            get
            {
                if (!this.values.TryGetValue(key, out var value))
                {
                    throw new KeyNotFoundException("The resource '" + key + "' is not present in the dictionary.");
                }

                return value;
            }

            set
            {
                this.values[key] = value;
            }
        }

        public void Add(string key, object value) => this.values.Add(key, value);

        public void Add(KeyValuePair<string, object> item) => this.values.Add(item.Key, item.Value);

        public bool ContainsKey(string key) => this.values.ContainsKey(key);

        public bool Contains(KeyValuePair<string, object> item) => ((IDictionary<string, object>)this.values).Contains(item);

        public bool Remove(string key) => this.values.Remove(key);

        public bool Remove(KeyValuePair<string, object> item) => ((IDictionary<string, object>)this.values).Remove(item);

        public bool TryGetValue(string key, out object value) => this.values.TryGetValue(key, out value);

        public void Clear() => this.values.Clear();

        public void CopyTo(KeyValuePair<string, object>[] array, int arrayIndex) => ((IDictionary<string, object>)this.values).CopyTo(array, arrayIndex);

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => this.values.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
    }

    /// <summary>
    /// Property values that a style gives the elements it is set on (values set on the element itself win).
    /// </summary>
    [ContentProperty("Setters")]
    public sealed class Style
    {
        public Style(Type targetType)
        {
            this.TargetType = targetType;
        }

        public Type TargetType { get; }

        public IList<Setter> Setters { get; } = new List<Setter>();

        /// <summary>
        /// Every setter is applied straight onto the element. BasedOn, triggers and behaviours,
        /// which a Xamarin.Forms style also carries, have no counterpart in this stub.
        /// </summary>
        internal static void Switch(VisualElement element, Style oldStyle, Style newStyle)
        {
            foreach (var setter in oldStyle?.Setters ?? new Setter[0])
            {
                element.ClearValueFromStyle(setter.Property);
            }

            foreach (var setter in newStyle?.Setters ?? new Setter[0])
            {
                element.SetValueFromStyle(setter.Property, setter.Value);
            }
        }
    }

    /// <summary>
    /// One property value of a style.
    /// </summary>
    public sealed class Setter
    {
        public BindableProperty Property { get; set; }

        public object Value { get; set; }
    }
}
