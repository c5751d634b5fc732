// Stand-in for the XAML reader of Xamarin.Forms.Xaml: builds the objects of a XAML document and sets their properties, bindings, resources and names.
namespace Xamarin.Forms.Xaml
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Xml.Linq;

    /// <summary>
    /// Builds the objects of a XAML document into a root object: elements, attributes, property elements, content,
    /// attached properties, markup extensions, resources, events and x:Name.
    /// </summary>
    internal sealed class XamlLoader
    {
        public static readonly XNamespace Forms = "http://xamarin.com/schemas/2014/forms";
        public static readonly XNamespace X2009 = "http://schemas.microsoft.com/winfx/2009/xaml";
        public static readonly XNamespace X2006 = "http://schemas.microsoft.com/winfx/2006/xaml";

        private static readonly Dictionary<string, Type> Intrinsics = new Dictionary<string, Type>
        {
            { "String", typeof(string) }, { "Double", typeof(double) }, { "Single", typeof(float) }, { "Int32", typeof(int) },
            { "Int64", typeof(long) }, { "Boolean", typeof(bool) }, { "Object", typeof(object) }, { "Char", typeof(char) },
            { "Byte", typeof(byte) }, { "Decimal", typeof(decimal) }, { "TimeSpan", typeof(TimeSpan) }, { "Uri", typeof(Uri) }
        };

        private readonly Assembly localAssembly;
        private readonly object root;
        private readonly Dictionary<string, object> names = new Dictionary<string, object>();
        private readonly List<object> filling = new List<object>();

        public XamlLoader(Assembly localAssembly, object root)
        {
            this.localAssembly = localAssembly;
            this.root = root;
        }

        public void Load(XElement element)
        {
            this.Fill(this.root, element);
            if (this.root is Element rootElement)
            {
                rootElement.NameScope = this.names;
            }
        }

        private static bool IsX(XNamespace ns) => ns == X2009 || ns == X2006;

        private static MemberInfo FindMember(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var found = (MemberInfo)t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    ?? t.GetEvent(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        private static BindableProperty FindBindableProperty(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var field = t.GetField(name + "Property", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
                if (field != null && field.FieldType == typeof(BindableProperty))
                {
                    return (BindableProperty)field.GetValue(null);
                }
            }

            return null;
        }

        private static string ContentPropertyName(Type type)
        {
            return type.GetCustomAttribute<ContentPropertyAttribute>(true)?.Name;
        }

        private static object ConvertValue(object value, Type type, string memberName)
        {
            if (value is string text && type != typeof(string) && type != typeof(object))
            {
                return TypeConversion.FromString(text, Nullable.GetUnderlyingType(type) ?? type);
            }

            if (!TypeConversion.TryConvert(value, type, out var converted))
            {
                throw new XamlParseException("Cannot assign " + value + " to " + memberName + " of type " + type.Name);
            }

            return converted;
        }

        private static List<string> SplitArguments(string text)
        {
            var parts = new List<string>();
            var current = new StringBuilder();
            var depth = 0;
            var quoted = false;
            foreach (var c in text)
            {
                if (c == '\'' && depth == 0)
                {
                    quoted = !quoted;
                }
                else if (!quoted && c == '{')
                {
                    depth++;
                }
                else if (!quoted && c == '}')
                {
                    depth--;
                }

                if (c == ',' && depth == 0 && !quoted)
                {
                    parts.Add(current.ToString().Trim());
                    current.Clear();
                }
                else
                {
                    current.Append(c);
                }
            }

            if (current.ToString().Trim().Length > 0)
            {
                parts.Add(current.ToString().Trim());
            }

            return parts;
        }

        private void Fill(object target, XElement element)
        {
            this.filling.Add(target);
            try
            {
                var name = (string)element.Attribute(X2009 + "Name") ?? (string)element.Attribute(X2006 + "Name");
                if (name != null)
                {
                    this.names[name] = target;
                    if (target is Element named && named.StyleId == null)
                    {
                        named.StyleId = name;
                    }
                }

                var propertyElements = element.Elements().Where(e => e.Name.LocalName.Contains(".")).ToList();
                foreach (var resources in propertyElements.Where(e => e.Name.LocalName.EndsWith(".Resources", StringComparison.Ordinal)))
                {
                    this.SetPropertyElement(target, resources);
                }

                foreach (var attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration && !IsX(a.Name.Namespace)))
                {
                    if (target is Style && attribute.Name.LocalName == "TargetType")
                    {
                        continue;
                    }

                    var memberName = attribute.Name.LocalName;
                    var ns = attribute.Name.Namespace == XNamespace.None ? element.GetDefaultNamespace() : attribute.Name.Namespace;
                    this.SetMember(target, memberName, ns, this.ProvideValue(attribute.Value, element, target), element);
                }

                var content = new List<object>();
                foreach (var node in element.Nodes())
                {
                    if (node is XElement child)
                    {
                        if (target is ResourceDictionary dictionary && !child.Name.LocalName.Contains("."))
                        {
                            this.AddResource(dictionary, child, target);
                        }
                        else if (!child.Name.LocalName.Contains("."))
                        {
                            content.Add(this.Create(child, target));
                        }
                        else if (!child.Name.LocalName.EndsWith(".Resources", StringComparison.Ordinal))
                        {
                            this.SetPropertyElement(target, child);
                        }
                    }
                    else if (node is XText text && text.Value.Trim().Length > 0 && !(target is IOnPlatform))
                    {
                        content.Add(text.Value.Trim());
                    }
                }

                if (content.Count > 0)
                {
                    this.SetContent(target, element, content);
                }
            }
            finally
            {
                this.filling.RemoveAt(this.filling.Count - 1);
            }
        }

        private void SetContent(object target, XElement element, List<object> content)
        {
            var contentProperty = ContentPropertyName(target.GetType()) ?? throw new XamlParseException(target.GetType().Name + " has no content property, in line " + LineOf(element));
            this.Assign(target, contentProperty, content, element);
        }

        private void SetPropertyElement(object target, XElement element)
        {
            var dot = element.Name.LocalName.IndexOf('.');
            var ownerType = this.ResolveType(element.Name.Namespace, element.Name.LocalName.Substring(0, dot), element);
            var memberName = element.Name.LocalName.Substring(dot + 1);
            var first = element.Elements().FirstOrDefault();
            if (memberName == "Resources" && first != null && first.Name != Forms + "ResourceDictionary")
            {
                foreach (var child in element.Elements())
                {
                    this.AddResource(this.FindResourceDictionary(target), child, target);
                }

                return;
            }

            var values = element.Elements().Select(e => this.Create(e, target)).ToList();
            if (values.Count == 0 && element.Value.Trim().Length > 0)
            {
                values.Add(element.Value.Trim());
            }

            if (!ownerType.IsInstanceOfType(target))
            {
                this.SetMember(target, ownerType.Name + "." + memberName, element.Name.Namespace, values.Single(), element);
                return;
            }

            this.Assign(target, memberName, values, element);
        }

        private void Assign(object target, string memberName, List<object> values, XElement element)
        {
            var member = FindMember(target.GetType(), memberName) as PropertyInfo;
            var bindable = target is BindableObject ? FindBindableProperty(target.GetType(), memberName) : null;
            var type = bindable?.ReturnType ?? member?.PropertyType;
            if (type == null)
            {
                throw new XamlParseException("No property " + memberName + " on " + target.GetType().Name + ", in line " + LineOf(element));
            }

            var settable = bindable != null || (member != null && member.CanWrite && member.GetSetMethod() != null);
            if (values.Count == 1 && settable && (values[0] == null || type.IsInstanceOfType(values[0]) || values[0] is string || values[0] is BindingBase))
            {
                this.SetMember(target, memberName, element.Name.Namespace, values[0], element);
                return;
            }

            var collection = bindable != null ? ((BindableObject)target).GetValue(bindable) : member?.GetValue(target);
            if (collection == null)
            {
                throw new XamlParseException("Cannot add to " + memberName + " of " + target.GetType().Name + ", in line " + LineOf(element));
            }

            this.AddItems(collection, values, element);
        }

        private void AddResource(ResourceDictionary dictionary, XElement child, object parent)
        {
            // In this stub a resource without x:Key always throws. In Xamarin.Forms a Style
            // without a key is stored under its TargetType's full name and applied implicitly.
            var key = (string)child.Attribute(X2009 + "Key") ?? (string)child.Attribute(X2006 + "Key") ?? throw new XamlParseException("A resource needs an x:Key, in line " + LineOf(child));
            dictionary[key] = this.Create(child, parent);
        }

        private ResourceDictionary FindResourceDictionary(object target)
        {
            return (target as VisualElement)?.Resources ?? (target as Application)?.Resources ?? throw new XamlParseException(target.GetType().Name + " has no resources");
        }

        private void AddItems(object collection, IEnumerable<object> values, XElement element)
        {
            var items = values.ToList();
            foreach (var item in items)
            {
                if (collection is IList list)
                {
                    list.Add(item);
                    continue;
                }

                var add = collection.GetType().GetInterfaces()
                    .Where(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(ICollection<>))
                    .Select(t => t.GetMethod("Add"))
                    .FirstOrDefault(m => m.GetParameters()[0].ParameterType.IsInstanceOfType(item))
                    ?? throw new XamlParseException("Cannot add " + item + " to " + collection.GetType().Name + ", in line " + LineOf(element));
                add.Invoke(collection, new[] { item });
            }
        }

        private void SetMember(object target, string memberName, XNamespace ns, object value, XElement element)
        {
            try
            {
                if (memberName.Contains("."))
                {
                    var dot = memberName.IndexOf('.');
                    var ownerType = this.ResolveType(ns, memberName.Substring(0, dot), element);
                    var attached = FindBindableProperty(ownerType, memberName.Substring(dot + 1)) ?? throw new XamlParseException("No attached property " + memberName);
                    this.SetBindable((BindableObject)target, attached, value);
                    return;
                }

                var member = FindMember(target.GetType(), memberName);
                if (member is EventInfo eventInfo)
                {
                    var handler = this.root.GetType().GetMethod((string)value, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                        ?? throw new XamlParseException("No method " + value + " on " + this.root.GetType().Name);
                    eventInfo.AddEventHandler(target, Delegate.CreateDelegate(eventInfo.EventHandlerType, this.root, handler));
                    return;
                }

                var bindable = target is BindableObject ? FindBindableProperty(target.GetType(), memberName) : null;
                if (bindable != null)
                {
                    this.SetBindable((BindableObject)target, bindable, value);
                    return;
                }

                var property = member as PropertyInfo ?? throw new XamlParseException("No property, bindable property, or event found for '" + memberName + "' on " + target.GetType().Name);
                property.SetValue(target, ConvertValue(value, property.PropertyType, memberName));
            }
            catch (Exception e) when (!(e is XamlParseException))
            {
                throw new XamlParseException("Cannot set " + memberName + " on " + target.GetType().Name + ", in line " + LineOf(element) + ": " + e.Message, e);
            }
        }

        private void SetBindable(BindableObject target, BindableProperty property, object value)
        {
            if (value is BindingBase binding)
            {
                target.SetBinding(property, binding);
            }
            else
            {
                target.SetValue(property, ConvertValue(value, property.ReturnType, property.PropertyName));
            }
        }

        private object Create(XElement element, object parent)
        {
            var typeArguments = (string)element.Attribute(X2009 + "TypeArguments") ?? (string)element.Attribute(X2006 + "TypeArguments");
            var type = this.ResolveType(element.Name.Namespace, element.Name.LocalName, element, typeArguments);
            if (type == typeof(DataTemplate))
            {
                var content = element.Elements().Single();
                var outer = this.filling.ToList();
                return new DataTemplate(() => new XamlLoader(this.localAssembly, this.root).CreateTemplateContent(content, outer));
            }

            if (type == typeof(Setter))
            {
                return this.CreateSetter(element, (Style)parent);
            }

            object created;
            if (type == typeof(Style))
            {
                created = new Style(this.ResolveTypeName((string)element.Attribute("TargetType"), element));
            }
            else if (!element.HasElements && element.Value.Trim().Length > 0 && ContentPropertyName(type) == null)
            {
                return TypeConversion.FromString(element.Value.Trim(), type);
            }
            else if (type == typeof(string))
            {
                return element.Value;
            }
            else
            {
                // Objects are always built with the parameterless constructor. x:FactoryMethod is
                // ignored and an x:Arguments element is not supported, unlike Xamarin.Forms, which
                // uses both to choose how an object is constructed.
                created = Activator.CreateInstance(type);
            }

            this.Fill(created, element);
            return created is IOnPlatform onPlatform ? onPlatform.Value : created;
        }

        private object CreateTemplateContent(XElement element, List<object> outer)
        {
            this.filling.AddRange(outer);
            var content = this.Create(element, null);
            if (content is Element template)
            {
                template.NameScope = this.names;
            }

            return content;
        }

        private Setter CreateSetter(XElement element, Style style)
        {
            var propertyName = (string)element.Attribute("Property");
            var property = FindBindableProperty(style.TargetType, propertyName) ?? throw new XamlParseException("No bindable property " + propertyName + " on " + style.TargetType.Name + ", in line " + LineOf(element));
            var valueElement = element.Elements().FirstOrDefault(e => e.Name.LocalName == "Setter.Value");
            var value = valueElement != null
                ? (valueElement.HasElements ? this.Create(valueElement.Elements().Single(), null) : valueElement.Value.Trim())
                : this.ProvideValue((string)element.Attribute("Value"), element, null);
            return new Setter { Property = property, Value = ConvertValue(value, property.ReturnType, property.PropertyName) };
        }

        private object ProvideValue(string text, XElement element, object target)
        {
            if (text == null || !text.StartsWith("{", StringComparison.Ordinal))
            {
                return text;
            }

            if (text.StartsWith("{}", StringComparison.Ordinal))
            {
                return text.Substring(2);
            }

            var inner = text.Trim().Substring(1, text.Trim().Length - 2).Trim();
            var space = inner.IndexOfAny(new[] { ' ', '\t', '\r', '\n' });
            var extension = space < 0 ? inner : inner.Substring(0, space);
            var arguments = SplitArguments(space < 0 ? string.Empty : inner.Substring(space + 1));
            string positional = null;
            var named = new Dictionary<string, string>();
            foreach (var argument in arguments)
            {
                var equals = argument.IndexOf('=');
                var brace = argument.IndexOf('{');
                if (equals > 0 && (brace < 0 || brace > equals))
                {
                    named[argument.Substring(0, equals).Trim()] = argument.Substring(equals + 1).Trim();
                }
                else
                {
                    positional = argument;
                }
            }

            var colon = extension.IndexOf(':');
            var prefix = colon < 0 ? string.Empty : extension.Substring(0, colon);
            var name = colon < 0 ? extension : extension.Substring(colon + 1);
            var ns = prefix.Length == 0 ? element.GetDefaultNamespace() : element.GetNamespaceOfPrefix(prefix) ?? XNamespace.None;
            string Arg(string key) => named.TryGetValue(key, out var value) ? Unquote(value) : (key == "Path" || key == "Key" || key == "Member" || key == "TypeName" || key == "Name" ? Unquote(positional) : null);
            object Val(string key) => named.TryGetValue(key, out var value) ? this.ProvideValue(Unquote(value), element, target) : null;

            // Only x:Null, x:Type, x:Reference and x:Static are handled. Any other x-namespace
            // extension, such as x:Array, falls through to type lookup, finds no type among the
            // intrinsics and throws. Xamarin.Forms supports x:Array.
            if (IsX(ns))
            {
                switch (name)
                {
                    case "Null":
                        return null;
                    case "Type":
                        return this.ResolveTypeName(Arg("TypeName"), element);
                    case "Reference":
                        return this.names.TryGetValue(Arg("Name"), out var referenced) ? referenced : throw new XamlParseException("No element named " + Arg("Name") + ", in line " + LineOf(element));
                    case "Static":
                        var member = Arg("Member");
                        var dot = member.LastIndexOf('.');
                        var owner = this.ResolveTypeName(member.Substring(0, dot), element);
                        var memberName = member.Substring(dot + 1);
                        var field = owner.GetField(memberName, BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
                        if (field != null)
                        {
                            return field.GetValue(null);
                        }

                        return (owner.GetProperty(memberName, BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy) ?? throw new XamlParseException("No static member " + member + ", in line " + LineOf(element))).GetValue(null);
                }
            }

            if (ns == Forms && name == "Binding")
            {
                // Only Path (named or positional), Mode, Converter, ConverterParameter,
                // StringFormat and Source are read. Other Binding arguments, such as
                // FallbackValue, TargetNullValue or UpdateSourceEventName, are dropped without
                // error, whereas Xamarin.Forms applies them.
                var binding = new Binding(Arg("Path"));
                if (Arg("Mode") != null)
                {
                    binding.Mode = (BindingMode)Enum.Parse(typeof(BindingMode), Arg("Mode"));
                }

                binding.Converter = (IValueConverter)Val("Converter");
                binding.ConverterParameter = Val("ConverterParameter");
                binding.StringFormat = Arg("StringFormat");
                binding.Source = Val("Source");
                return binding;
            }

            // DynamicResource is looked up once, just like StaticResource, so later changes to the
            // resource never reach the property. Xamarin.Forms keeps a DynamicResource property
            // updated when the resource it points to changes.
            if (ns == Forms && (name == "StaticResource" || name == "DynamicResource"))
            {
                return this.FindResource(Arg("Key"), element);
            }

            var extensionType = this.TryResolveType(ns, name + "Extension") ?? this.ResolveType(ns, name, element);
            var instance = Activator.CreateInstance(extensionType);
            if (positional != null)
            {
                var contentName = ContentPropertyName(extensionType) ?? throw new XamlParseException(extensionType.Name + " takes no positional argument, in line " + LineOf(element));
                this.SetMember(instance, contentName, ns, this.ProvideValue(Unquote(positional), element, target), element);
            }

            foreach (var pair in named)
            {
                this.SetMember(instance, pair.Key, ns, this.ProvideValue(Unquote(pair.Value), element, target), element);
            }

            return instance is IMarkupExtension markup ? markup.ProvideValue(new ServiceProvider(target)) : instance;
        }

        private static string Unquote(string value)
        {
            return value != null && value.Length >= 2 && value.StartsWith("'", StringComparison.Ordinal) && value.EndsWith("'", StringComparison.Ordinal) ? value.Substring(1, value.Length - 2) : value;
        }

        private static int LineOf(XElement element)
        {
            return ((System.Xml.IXmlLineInfo)element).LineNumber;
        }

        private object FindResource(string key, XElement element)
        {
            IEnumerable<object> Holders()
            {
                for (var i = this.filling.Count - 1; i >= 0; i--)
                {
                    yield return this.filling[i];
                }

                for (var parent = this.root as Element; parent != null; parent = parent.Parent)
                {
                    yield return parent;
                }

                if (Application.Current != null)
                {
                    yield return Application.Current;
                }
            }

            foreach (var holder in Holders())
            {
                var dictionary = holder as ResourceDictionary ?? (holder as VisualElement)?.Resources ?? (holder as Application)?.Resources;
                if (dictionary != null && dictionary.TryGetValue(key, out var value))
                {
                    return value;
                }
            }

            throw new XamlParseException("StaticResource not found for key " + key + ", in line " + LineOf(element));
        }

        private Type ResolveTypeName(string qualifiedName, XElement element)
        {
            var colon = qualifiedName.IndexOf(':');
            var prefix = colon < 0 ? string.Empty : qualifiedName.Substring(0, colon);
            var ns = prefix.Length == 0 ? element.GetDefaultNamespace() : element.GetNamespaceOfPrefix(prefix);
            return this.ResolveType(ns, qualifiedName.Substring(colon + 1), element);
        }

        private Type ResolveType(XNamespace ns, string name, XElement element, string typeArguments = null)
        {
            if (typeArguments != null)
            {
                var arguments = typeArguments.Split(',').Select(a => this.ResolveTypeName(a.Trim(), element)).ToArray();
                var generic = this.TryResolveType(ns, name + "`" + arguments.Length) ?? throw new XamlParseException("Unknown type " + name + ", in line " + LineOf(element));
                return generic.MakeGenericType(arguments);
            }

            return this.TryResolveType(ns, name) ?? throw new XamlParseException("Unknown type " + ns + " " + name + ", in line " + LineOf(element));
        }

        private Type TryResolveType(XNamespace ns, string name)
        {
            if (IsX(ns))
            {
                return Intrinsics.TryGetValue(name, out var intrinsic) ? intrinsic : null;
            }

            if (ns == Forms)
            {
                return typeof(Element).Assembly.GetType("Xamarin.Forms." + name);
            }

            var text = ns.NamespaceName;
            var prefix = text.StartsWith("clr-namespace:", StringComparison.Ordinal) ? "clr-namespace:" : text.StartsWith("using:", StringComparison.Ordinal) ? "using:" : null;
            if (prefix == null)
            {
                return null;
            }

            var parts = text.Substring(prefix.Length).Split(';');
            var fullName = parts[0].Trim() + "." + name;
            var assemblyName = parts.Skip(1).Select(p => p.Trim()).Where(p => p.StartsWith("assembly=", StringComparison.Ordinal)).Select(p => p.Substring(9)).FirstOrDefault();
            var candidates = new List<Assembly>();
            if (assemblyName != null)
            {
                try
                {
                    candidates.Add(Assembly.Load(new AssemblyName(assemblyName)));
                }
                catch (System.IO.IOException)
                {
                }
            }

            candidates.Add(this.localAssembly);
            candidates.Add(typeof(Element).Assembly);
            candidates.AddRange(AppDomain.CurrentDomain.GetAssemblies());
            return candidates.Select(a => a.GetType(fullName)).FirstOrDefault(t => t != null);
        }

        /// <summary>
        /// This provider offers only IProvideValueTarget, and its TargetProperty is always null.
        /// The Xamarin.Forms provider also gives services such as IXamlTypeResolver and
        /// IRootObjectProvider, and names the property being set.
        /// </summary>
        private sealed class ServiceProvider : IServiceProvider, IProvideValueTarget
        {
            public ServiceProvider(object target)
            {
                this.TargetObject = target;
            }

            public object TargetObject { get; }

            public object TargetProperty => null;

            public object GetService(Type serviceType)
            {
                return serviceType == typeof(IProvideValueTarget) ? this : null;
            }
        }
    }
}
