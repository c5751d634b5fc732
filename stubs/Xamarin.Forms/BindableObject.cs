// Stand-in for Xamarin.Forms.BindableObject: keeps the values of bindable properties, their bindings and the binding context, and notifies changes.
namespace Xamarin.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// An object that keeps the values of bindable properties, their bindings and its binding context, and notifies changes.
    /// </summary>
    public abstract class BindableObject : INotifyPropertyChanged
    {
        public static readonly BindableProperty BindingContextProperty = BindableProperty.Create("BindingContext", typeof(object), typeof(BindableObject), null, propertyChanged: BindingContextPropertyChanged);

        private readonly Dictionary<BindableProperty, Slot> slots = new Dictionary<BindableProperty, Slot>();

        private object inheritedBindingContext;

        public event PropertyChangedEventHandler PropertyChanged;

        public event PropertyChangingEventHandler PropertyChanging;

        public event EventHandler BindingContextChanged;

        internal enum ValueSource
        {
            Default,
            Inherited,
            Style,
            Local,
            Binding
        }

        public object BindingContext
        {
            get { return this.GetValue(BindingContextProperty); }
            set { this.SetValue(BindingContextProperty, value); }
        }

        /// <summary>
        /// Gives a child the binding context of its parent, unless the child has its own.
        /// </summary>
        public static void SetInheritedBindingContext(BindableObject bindable, object value)
        {
            bindable.inheritedBindingContext = value;
            var slot = bindable.GetSlot(BindingContextProperty, false);
            if (slot?.Expression != null)
            {
                slot.Expression.Apply(value);
                return;
            }

            if (slot != null && slot.Source >= ValueSource.Local)
            {
                return;
            }

            bindable.SetValueCore(BindingContextProperty, value, ValueSource.Inherited, null);
        }

        public object GetValue(BindableProperty property)
        {
            var slot = this.GetSlot(property, false);
            if (slot != null && slot.Source != ValueSource.Default)
            {
                return slot.Value;
            }

            if (property.DefaultValueCreator != null)
            {
                slot = this.GetSlot(property, true);
                if (!slot.HasCreatedDefault)
                {
                    slot.Value = property.GetDefaultValue(this);
                    slot.HasCreatedDefault = true;
                }

                return slot.Value;
            }

            return property.DefaultValue;
        }

        public void SetValue(BindableProperty property, object value)
        {
            if (property.IsReadOnly)
            {
                throw new InvalidOperationException(property.PropertyName + " is read-only");
            }

            this.SetValueCore(property, value, ValueSource.Local, null);
        }

        protected void SetValue(BindablePropertyKey propertyKey, object value)
        {
            this.SetValueCore(propertyKey.BindableProperty, value, ValueSource.Local, null);
        }

        /// <summary>
        /// Read-only properties are not checked here, so ClearValue resets them to their default,
        /// unlike Xamarin.Forms, which throws InvalidOperationException for a read-only property.
        /// </summary>
        public void ClearValue(BindableProperty property)
        {
            var slot = this.GetSlot(property, false);
            if (slot == null || slot.Source == ValueSource.Default)
            {
                return;
            }

            var old = slot.Value;
            var value = property.GetDefaultValue(this);
            this.ChangeValue(property, slot, old, value, ValueSource.Default, null);
        }

        /// <summary>
        /// A null targetProperty is not checked here, unlike Xamarin.Forms, which throws
        /// ArgumentNullException. The cast to Binding below means any other BindingBase throws
        /// InvalidCastException, while Xamarin.Forms accepts other binding kinds such as template
        /// bindings.
        /// </summary>
        public void SetBinding(BindableProperty targetProperty, BindingBase binding)
        {
            if (binding == null)
            {
                throw new ArgumentNullException(nameof(binding));
            }

            var slot = this.GetSlot(targetProperty, true);
            slot.Expression?.Unapply();
            slot.Expression = new BindingExpression(this, targetProperty, (Binding)binding);
            slot.Expression.Apply(targetProperty == BindingContextProperty ? this.inheritedBindingContext : this.BindingContext);
        }

        public void RemoveBinding(BindableProperty property)
        {
            var slot = this.GetSlot(property, false);
            if (slot?.Expression != null)
            {
                slot.Expression.Unapply();
                slot.Expression = null;
                if (slot.Source == ValueSource.Binding)
                {
                    slot.Source = ValueSource.Local;
                }
            }
        }

        internal void SetValueFromStyle(BindableProperty property, object value)
        {
            this.SetValueCore(property, value, ValueSource.Style, null);
        }

        internal void ClearValueFromStyle(BindableProperty property)
        {
            var slot = this.GetSlot(property, false);
            if (slot != null && slot.Source == ValueSource.Style)
            {
                this.ChangeValue(property, slot, slot.Value, property.GetDefaultValue(this), ValueSource.Default, null);
            }
        }

        internal void SetValueFromBinding(BindableProperty property, object value, BindingExpression expression)
        {
            this.SetValueCore(property, value, ValueSource.Binding, expression);
        }

        protected virtual void OnBindingContextChanged()
        {
            this.BindingContextChanged?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnPropertyChanging([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(propertyName));
        }

        private void ApplyBindings()
        {
            var context = this.BindingContext;
            List<KeyValuePair<BindableProperty, Slot>> bound;
            lock (this.slots)
            {
                bound = this.slots.Where(s => s.Value.Expression != null && s.Key != BindingContextProperty).ToList();
            }

            foreach (var pair in bound)
            {
                pair.Value.Expression.Apply(context);
            }
        }

        private static void BindingContextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            bindable.ApplyBindings();
            bindable.OnBindingContextChanged();
        }

        private void SetValueCore(BindableProperty property, object value, ValueSource source, BindingExpression fromExpression)
        {
            // A value that cannot be converted to the return type throws ArgumentException here,
            // unlike Xamarin.Forms, which logs a warning and leaves the property unchanged. A
            // value that fails ValidateValue throws in both.
            if (!TypeConversion.TryConvert(value, property.ReturnType, out var converted))
            {
                throw new ArgumentException("Value " + value + " is not valid for " + property.PropertyName, nameof(value));
            }

            if (property.ValidateValue != null && !property.ValidateValue(this, converted))
            {
                throw new ArgumentException("Value " + value + " is not valid for " + property.PropertyName, nameof(value));
            }

            if (property.CoerceValue != null)
            {
                converted = property.CoerceValue(this, converted);
            }

            var slot = this.GetSlot(property, true);
            if (source == ValueSource.Style && slot.Source > ValueSource.Style)
            {
                return;
            }

            if (source == ValueSource.Local && slot.Expression != null && slot.Expression.Mode != BindingMode.TwoWay && slot.Expression.Mode != BindingMode.OneWayToSource)
            {
                slot.Expression.Unapply();
                slot.Expression = null;
            }

            this.ChangeValue(property, slot, this.GetValue(property), converted, source, fromExpression);
        }

        private void ChangeValue(BindableProperty property, Slot slot, object old, object value, ValueSource source, BindingExpression fromExpression)
        {
            var same = Equals(old, value);
            if (!same)
            {
                this.OnPropertyChanging(property.PropertyName);
                property.PropertyChanging?.Invoke(this, old, value);
            }

            slot.Value = value;
            slot.Source = source;
            if (same)
            {
                return;
            }

            if (slot.Expression != null && slot.Expression != fromExpression)
            {
                slot.Expression.TargetChanged();
            }

            this.OnPropertyChanged(property.PropertyName);
            property.PropertyChanged?.Invoke(this, old, value);
        }

        private Slot GetSlot(BindableProperty property, bool create)
        {
            lock (this.slots)
            {
                if (!this.slots.TryGetValue(property, out var slot) && create)
                {
                    slot = new Slot { Value = property.DefaultValue };
                    this.slots.Add(property, slot);
                }

                return slot;
            }
        }

        private class Slot
        {
            public object Value { get; set; }

            public ValueSource Source { get; set; }

            public bool HasCreatedDefault { get; set; }

            public BindingExpression Expression { get; set; }
        }
    }

    /// <summary>
    /// The binding shortcuts on <see cref="BindableObject"/>.
    /// </summary>
    public static class BindableObjectExtensions
    {
        public static void SetBinding(this BindableObject self, BindableProperty targetProperty, string path, BindingMode mode = BindingMode.Default, IValueConverter converter = null, string stringFormat = null)
        {
            self.SetBinding(targetProperty, new Binding(path, mode, converter, stringFormat: stringFormat));
        }

        public static void SetBinding<TSource>(this BindableObject self, BindableProperty targetProperty, System.Linq.Expressions.Expression<Func<TSource, object>> sourceProperty, BindingMode mode = BindingMode.Default, IValueConverter converter = null, string stringFormat = null)
        {
            self.SetBinding(targetProperty, Binding.Create(sourceProperty, mode, converter, stringFormat: stringFormat));
        }
    }
}
