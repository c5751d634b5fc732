// Stand-in for Xamarin.Forms.Binding: a property path on a source (the binding context unless given), with mode, converter and string format.
namespace Xamarin.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;

    /// <summary>
    /// Converts values between a binding's source and its target.
    /// </summary>
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    /// <summary>
    /// The mode and string format that every binding has.
    /// </summary>
    public abstract class BindingBase
    {
        /// <summary>
        /// Mode can be changed here after the binding is applied, but an existing BindingExpression
        /// keeps the mode it copied, so the change has no effect. Xamarin.Forms throws
        /// InvalidOperationException when Mode, StringFormat, Path or Converter is changed on an
        /// applied binding.
        /// </summary>
        public BindingMode Mode { get; set; }

        public string StringFormat { get; set; }
    }

    /// <summary>
    /// A property path on a source (the binding context unless given), with mode, converter and string format.
    /// </summary>
    public sealed class Binding : BindingBase
    {
        public Binding()
        {
        }

        public Binding(string path, BindingMode mode = BindingMode.Default, IValueConverter converter = null, object converterParameter = null, string stringFormat = null, object source = null)
        {
            this.Path = path;
            this.Mode = mode;
            this.Converter = converter;
            this.ConverterParameter = converterParameter;
            this.StringFormat = stringFormat;
            this.Source = source;
        }

        public string Path { get; set; }

        public IValueConverter Converter { get; set; }

        public object ConverterParameter { get; set; }

        public object Source { get; set; }

        public static Binding Create<TSource>(Expression<Func<TSource, object>> propertyGetter, BindingMode mode = BindingMode.Default, IValueConverter converter = null, object converterParameter = null, string stringFormat = null)
        {
            return new Binding(GetPath(propertyGetter.Body), mode, converter, converterParameter, stringFormat);
        }

        private static string GetPath(Expression expression)
        {
            var parts = new List<string>();
            while (!(expression is ParameterExpression))
            {
                switch (expression)
                {
                    case UnaryExpression unary when unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked:
                        expression = unary.Operand;
                        break;
                    case MemberExpression member:
                        parts.Insert(0, member.Member.Name);
                        expression = member.Expression;
                        break;
                    case MethodCallExpression call when call.Method.Name == "get_Item" && call.Arguments.Count == 1:
                        parts.Insert(0, "[" + Expression.Lambda(call.Arguments[0]).Compile().DynamicInvoke() + "]");
                        expression = call.Object;
                        break;
                    default:
                        throw new ArgumentException("Binding path must be a chain of properties: " + expression);
                }
            }

            return parts.Count == 0 ? "." : string.Join(".", parts).Replace(".[", "[");
        }
    }

    /// <summary>
    /// One binding applied to one target property: follows the path, listens to its changes and carries values both ways.
    /// </summary>
    internal sealed class BindingExpression
    {
        private readonly BindableObject target;
        private readonly BindableProperty property;
        private readonly string[] parts;
        private readonly List<KeyValuePair<INotifyPropertyChanged, PropertyChangedEventHandler>> listeners = new List<KeyValuePair<INotifyPropertyChanged, PropertyChangedEventHandler>>();
        private object context;
        private object[] chain;
        private bool busy;

        public BindingExpression(BindableObject target, BindableProperty property, Binding binding)
        {
            this.target = target;
            this.property = property;
            this.Binding = binding;
            this.Mode = binding.Mode == BindingMode.Default ? property.DefaultBindingMode : binding.Mode;
            this.parts = SplitPath(binding.Path);
        }

        public Binding Binding { get; }

        public BindingMode Mode { get; }

        public void Apply(object bindingContext)
        {
            this.context = bindingContext;
            this.Evaluate(true);
        }

        public void Unapply()
        {
            this.StopListening();
            this.chain = null;
        }

        public void TargetChanged()
        {
            if (this.Mode == BindingMode.TwoWay || this.Mode == BindingMode.OneWayToSource)
            {
                this.PushToSource();
            }
        }

        private static string[] SplitPath(string path)
        {
            if (string.IsNullOrWhiteSpace(path) || path.Trim() == ".")
            {
                return new string[0];
            }

            return path.Trim().Replace("[", ".[").Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).ToArray();
        }

        private static PropertyInfo FindProperty(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var found = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (found != null)
                {
                    return found;
                }
            }

            return type.GetInterfaces().Select(i => i.GetProperty(name)).FirstOrDefault(p => p != null);
        }

        private static PropertyInfo FindIndexer(Type type)
        {
            return type.GetProperties().FirstOrDefault(p => p.GetIndexParameters().Length == 1);
        }

        private static object GetPart(object source, string part)
        {
            if (part.StartsWith("[", StringComparison.Ordinal))
            {
                var indexer = FindIndexer(source.GetType());
                var key = part.Trim('[', ']');
                TypeConversion.TryConvert(key, indexer.GetIndexParameters()[0].ParameterType, out var index);
                return indexer.GetValue(source, new[] { index });
            }

            var info = FindProperty(source.GetType(), part);
            if (info == null)
            {
                return null;
            }

            return info.GetValue(source);
        }

        private void Evaluate(bool first)
        {
            this.StopListening();
            var root = this.Binding.Source ?? this.context;
            this.chain = new object[this.parts.Length + 1];
            this.chain[0] = root;
            var resolved = root != null;
            for (var i = 0; i < this.parts.Length && resolved; i++)
            {
                var current = this.chain[i];
                if (this.Mode != BindingMode.OneTime && current is INotifyPropertyChanged notifier)
                {
                    var part = this.parts[i];
                    PropertyChangedEventHandler handler = (s, e) => this.SourceChanged(part, e.PropertyName);
                    notifier.PropertyChanged += handler;
                    this.listeners.Add(new KeyValuePair<INotifyPropertyChanged, PropertyChangedEventHandler>(notifier, handler));
                }

                this.chain[i + 1] = GetPart(current, this.parts[i]);
                resolved = this.chain[i + 1] != null || i == this.parts.Length - 1;
            }

            if (this.Mode == BindingMode.OneWayToSource)
            {
                if (resolved)
                {
                    this.PushToSource();
                }

                return;
            }

            if (!resolved && root == null && first && this.property != BindableObject.BindingContextProperty)
            {
                return;
            }

            var value = resolved ? this.chain[this.parts.Length] : null;
            if (resolved && this.Binding.Converter != null)
            {
                value = this.Binding.Converter.Convert(value, this.property.ReturnType, this.Binding.ConverterParameter, CultureInfo.CurrentUICulture);
            }

            if (resolved && this.Binding.StringFormat != null)
            {
                value = string.Format(CultureInfo.CurrentCulture, this.Binding.StringFormat, value);
            }

            if (!resolved || !TypeConversion.TryConvert(value, this.property.ReturnType, out value))
            {
                // An unresolved path or a failed conversion gives the property's default here.
                // This stub has no FallbackValue or TargetNullValue, which Xamarin.Forms uses in
                // place of the default for a failed path and for a null source value when they are
                // set.
                value = this.property.GetDefaultValue(this.target);
            }

            this.busy = true;
            try
            {
                this.target.SetValueFromBinding(this.property, value, this);
            }
            finally
            {
                this.busy = false;
            }
        }

        private void SourceChanged(string part, string changedName)
        {
            if (!UiThread.IsCurrent)
            {
                // As in Xamarin.Forms, a change raised on another thread is applied on the UI thread.
                Device.BeginInvokeOnMainThread(() => this.SourceChanged(part, changedName));
                return;
            }

            if (this.busy || this.chain == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(changedName) || changedName == part || (part.StartsWith("[", StringComparison.Ordinal) && changedName.StartsWith("Item", StringComparison.Ordinal)))
            {
                this.Evaluate(false);
            }
        }

        private void PushToSource()
        {
            if (this.busy || this.chain == null || this.parts.Length == 0)
            {
                return;
            }

            var owner = this.chain[this.parts.Length - 1];
            var last = this.parts[this.parts.Length - 1];
            if (owner == null || last.StartsWith("[", StringComparison.Ordinal))
            {
                return;
            }

            var info = FindProperty(owner.GetType(), last);
            if (info == null || !info.CanWrite)
            {
                return;
            }

            var value = this.target.GetValue(this.property);
            if (this.Binding.Converter != null)
            {
                value = this.Binding.Converter.ConvertBack(value, info.PropertyType, this.Binding.ConverterParameter, CultureInfo.CurrentUICulture);
            }

            if (!TypeConversion.TryConvert(value, info.PropertyType, out value))
            {
                return;
            }

            this.busy = true;
            try
            {
                info.SetValue(owner, value);
            }
            finally
            {
                this.busy = false;
            }
        }

        private void StopListening()
        {
            foreach (var listener in this.listeners)
            {
                listener.Key.PropertyChanged -= listener.Value;
            }

            this.listeners.Clear();
        }
    }
}
