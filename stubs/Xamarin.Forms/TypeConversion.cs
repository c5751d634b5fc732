// Stand-in for the type converters of Xamarin.Forms: turns binding values and XAML strings into the type a property wants.
namespace Xamarin.Forms
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Turns binding values and XAML strings into the type a property wants.
    /// </summary>
    internal static class TypeConversion
    {
        public static bool TryConvert(object value, Type type, out object result)
        {
            result = value;
            if (type == typeof(object) || (value != null && type.IsInstanceOfType(value)))
            {
                return true;
            }

            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null)
            {
                result = type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
                return true;
            }

            try
            {
                if (value is string text)
                {
                    result = FromString(text, underlying);
                    return result != null || !underlying.IsValueType;
                }

                if (underlying == typeof(string))
                {
                    result = Convert.ToString(value, CultureInfo.CurrentCulture);
                    return true;
                }

                if (underlying.IsEnum && value is IConvertible)
                {
                    result = Enum.ToObject(underlying, value);
                    return true;
                }

                var implicitOperator = FindImplicit(underlying, value.GetType());
                if (implicitOperator != null)
                {
                    result = implicitOperator.Invoke(null, new[] { value });
                    return true;
                }

                if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(underlying))
                {
                    result = Convert.ChangeType(value, underlying, CultureInfo.InvariantCulture);
                    return true;
                }
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException)
            {
            }

            result = null;
            return false;
        }

        public static object FromString(string text, Type type)
        {
            var value = text.Trim();
            if (type == typeof(string) || type == typeof(object))
            {
                return text;
            }

            if (type.IsEnum)
            {
                return Enum.Parse(type, value.Replace('|', ','), true);
            }

            if (type == typeof(bool))
            {
                return bool.Parse(value);
            }

            if (type == typeof(Color))
            {
                return ColorFromString(value);
            }

            if (type == typeof(Thickness))
            {
                var n = Numbers(value);
                return n.Length == 1 ? new Thickness(n[0]) : n.Length == 2 ? new Thickness(n[0], n[1]) : new Thickness(n[0], n[1], n[2], n[3]);
            }

            if (type == typeof(Rectangle))
            {
                var n = Numbers(value);
                return new Rectangle(n[0], n[1], n[2], n[3]);
            }

            if (type == typeof(GridLength))
            {
                return GridLengthFromString(value);
            }

            if (type == typeof(ImageSource))
            {
                return (ImageSource)value;
            }

            if (type == typeof(LayoutOptions) || type == typeof(Keyboard))
            {
                var member = (MemberInfo)type.GetField(value, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase) ?? type.GetProperty(value, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);
                return member is FieldInfo field ? field.GetValue(null) : ((PropertyInfo)member).GetValue(null);
            }

            if (typeof(IConvertible).IsAssignableFrom(type))
            {
                return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }

            var implicitOperator = FindImplicit(type, typeof(string));
            if (implicitOperator != null)
            {
                return implicitOperator.Invoke(null, new object[] { text });
            }

            throw new FormatException("Cannot convert \"" + text + "\" to " + type.Name);
        }

        private static Color ColorFromString(string value)
        {
            if (value.StartsWith("#", StringComparison.Ordinal))
            {
                return Color.FromHex(value);
            }

            var named = typeof(Color).GetProperty(value, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);
            if (named == null)
            {
                throw new FormatException("Unknown colour " + value);
            }

            return (Color)named.GetValue(null);
        }

        private static GridLength GridLengthFromString(string value)
        {
            if (string.Equals(value, "Auto", StringComparison.OrdinalIgnoreCase))
            {
                return GridLength.Auto;
            }

            if (value.EndsWith("*", StringComparison.Ordinal))
            {
                var factor = value.TrimEnd('*');
                return new GridLength(factor.Length == 0 ? 1 : double.Parse(factor, CultureInfo.InvariantCulture), GridUnitType.Star);
            }

            return new GridLength(double.Parse(value, CultureInfo.InvariantCulture));
        }

        private static double[] Numbers(string value)
        {
            return value.Split(',').Select(p => double.Parse(p.Trim(), CultureInfo.InvariantCulture)).ToArray();
        }

        private static MethodInfo FindImplicit(Type target, Type source)
        {
            bool Fits(MethodInfo m) => m.Name == "op_Implicit" && m.ReturnType == target && m.GetParameters()[0].ParameterType.IsAssignableFrom(source);
            return target.GetMethods(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(Fits)
                ?? source.GetMethods(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(Fits);
        }
    }
}
