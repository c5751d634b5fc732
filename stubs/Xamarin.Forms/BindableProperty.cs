// Stand-in for Xamarin.Forms.BindableProperty: a property whose value a BindableObject keeps, with default, callbacks and binding mode.
namespace Xamarin.Forms
{
    using System;
    using System.Linq.Expressions;
    using System.Reflection;

    /// <summary>
    /// A property whose value a <see cref="BindableObject"/> keeps, with its default, callbacks and default binding mode.
    /// </summary>
    public sealed class BindableProperty
    {
        /// <summary>
        /// No argument is checked here. Xamarin.Forms throws ArgumentNullException for a null
        /// property name, return type or declaring type, and ArgumentException when a non-null
        /// default value is not an instance of the return type. This stub keeps such a default as
        /// given.
        /// </summary>
        private BindableProperty(string propertyName, Type returnType, Type declaringType, object defaultValue, BindingMode defaultBindingMode, bool isAttached)
        {
            if (defaultBindingMode == BindingMode.Default)
            {
                defaultBindingMode = BindingMode.OneWay;
            }

            if (defaultValue == null && returnType.IsValueType && Nullable.GetUnderlyingType(returnType) == null)
            {
                defaultValue = Activator.CreateInstance(returnType);
            }

            this.PropertyName = propertyName;
            this.ReturnType = returnType;
            this.DeclaringType = declaringType;
            this.DefaultValue = defaultValue;
            this.DefaultBindingMode = defaultBindingMode;
            this.IsAttached = isAttached;
        }

        public delegate void BindingPropertyChangedDelegate(BindableObject bindable, object oldValue, object newValue);

        public delegate void BindingPropertyChangedDelegate<in TPropertyType>(BindableObject bindable, TPropertyType oldValue, TPropertyType newValue);

        public delegate void BindingPropertyChangingDelegate(BindableObject bindable, object oldValue, object newValue);

        public delegate void BindingPropertyChangingDelegate<in TPropertyType>(BindableObject bindable, TPropertyType oldValue, TPropertyType newValue);

        public delegate bool ValidateValueDelegate(BindableObject bindable, object value);

        public delegate bool ValidateValueDelegate<in TPropertyType>(BindableObject bindable, TPropertyType value);

        public delegate object CoerceValueDelegate(BindableObject bindable, object value);

        public delegate TPropertyType CoerceValueDelegate<TPropertyType>(BindableObject bindable, TPropertyType value);

        public delegate object CreateDefaultValueDelegate(BindableObject bindable);

        public string PropertyName { get; }

        public Type ReturnType { get; }

        public Type DeclaringType { get; }

        public object DefaultValue { get; }

        public BindingMode DefaultBindingMode { get; }

        public bool IsReadOnly { get; private set; }

        internal bool IsAttached { get; }

        internal BindingPropertyChangedDelegate PropertyChanged { get; private set; }

        internal BindingPropertyChangingDelegate PropertyChanging { get; private set; }

        internal ValidateValueDelegate ValidateValue { get; private set; }

        internal CoerceValueDelegate CoerceValue { get; private set; }

        internal CreateDefaultValueDelegate DefaultValueCreator { get; private set; }

        public static BindableProperty Create(string propertyName, Type returnType, Type declaringType, object defaultValue = null, BindingMode defaultBindingMode = BindingMode.OneWay, ValidateValueDelegate validateValue = null, BindingPropertyChangedDelegate propertyChanged = null, BindingPropertyChangingDelegate propertyChanging = null, CoerceValueDelegate coerceValue = null, CreateDefaultValueDelegate defaultValueCreator = null)
        {
            return new BindableProperty(propertyName, returnType, declaringType, defaultValue, defaultBindingMode, false)
            {
                ValidateValue = validateValue,
                PropertyChanged = propertyChanged,
                PropertyChanging = propertyChanging,
                CoerceValue = coerceValue,
                DefaultValueCreator = defaultValueCreator
            };
        }

        public static BindableProperty Create<TDeclarer, TPropertyType>(Expression<Func<TDeclarer, TPropertyType>> getter, TPropertyType defaultValue, BindingMode defaultBindingMode = BindingMode.OneWay, ValidateValueDelegate<TPropertyType> validateValue = null, BindingPropertyChangedDelegate<TPropertyType> propertyChanged = null, BindingPropertyChangingDelegate<TPropertyType> propertyChanging = null, CoerceValueDelegate<TPropertyType> coerceValue = null)
            where TDeclarer : BindableObject
        {
            var member = (getter.Body as MemberExpression)?.Member as PropertyInfo;
            if (member == null)
            {
                throw new ArgumentException("getter must be a property of " + typeof(TDeclarer).Name, nameof(getter));
            }

            return Typed(member.Name, typeof(TDeclarer), defaultValue, defaultBindingMode, validateValue, propertyChanged, propertyChanging, coerceValue, false);
        }

        public static BindableProperty CreateAttached(string propertyName, Type returnType, Type declaringType, object defaultValue, BindingMode defaultBindingMode = BindingMode.OneWay, ValidateValueDelegate validateValue = null, BindingPropertyChangedDelegate propertyChanged = null, BindingPropertyChangingDelegate propertyChanging = null, CoerceValueDelegate coerceValue = null, CreateDefaultValueDelegate defaultValueCreator = null)
        {
            return new BindableProperty(propertyName, returnType, declaringType, defaultValue, defaultBindingMode, true)
            {
                ValidateValue = validateValue,
                PropertyChanged = propertyChanged,
                PropertyChanging = propertyChanging,
                CoerceValue = coerceValue,
                DefaultValueCreator = defaultValueCreator
            };
        }

        public static BindablePropertyKey CreateReadOnly(string propertyName, Type returnType, Type declaringType, object defaultValue, BindingMode defaultBindingMode = BindingMode.OneWayToSource, ValidateValueDelegate validateValue = null, BindingPropertyChangedDelegate propertyChanged = null, BindingPropertyChangingDelegate propertyChanging = null, CoerceValueDelegate coerceValue = null)
        {
            var property = Create(propertyName, returnType, declaringType, defaultValue, defaultBindingMode, validateValue, propertyChanged, propertyChanging, coerceValue);
            property.IsReadOnly = true;
            return new BindablePropertyKey(property);
        }

        internal object GetDefaultValue(BindableObject bindable)
        {
            return this.DefaultValueCreator != null ? this.DefaultValueCreator(bindable) : this.DefaultValue;
        }

        public override string ToString() => this.DeclaringType.Name + "." + this.PropertyName;

        private static BindableProperty Typed<TPropertyType>(string name, Type declaringType, TPropertyType defaultValue, BindingMode mode, ValidateValueDelegate<TPropertyType> validateValue, BindingPropertyChangedDelegate<TPropertyType> propertyChanged, BindingPropertyChangingDelegate<TPropertyType> propertyChanging, CoerceValueDelegate<TPropertyType> coerceValue, bool isAttached)
        {
            return new BindableProperty(name, typeof(TPropertyType), declaringType, defaultValue, mode, isAttached)
            {
                ValidateValue = validateValue == null ? null : (b, v) => validateValue(b, (TPropertyType)v),
                PropertyChanged = propertyChanged == null ? null : (b, o, n) => propertyChanged(b, (TPropertyType)o, (TPropertyType)n),
                PropertyChanging = propertyChanging == null ? null : (b, o, n) => propertyChanging(b, (TPropertyType)o, (TPropertyType)n),
                CoerceValue = coerceValue == null ? null : (b, v) => coerceValue(b, (TPropertyType)v)
            };
        }
    }

    /// <summary>
    /// The key that allows setting a read-only bindable property.
    /// </summary>
    public sealed class BindablePropertyKey
    {
        internal BindablePropertyKey(BindableProperty property)
        {
            this.BindableProperty = property;
        }

        public BindableProperty BindableProperty { get; }
    }
}
