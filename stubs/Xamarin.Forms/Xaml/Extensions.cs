// Stand-in for Xamarin.Forms.Xaml: loading a XAML file embedded in the calling assembly, markup extensions and name lookup.
namespace Xamarin.Forms.Xaml
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Xml.Linq;

    /// <summary>
    /// Loads XAML into an existing object.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Fills the view from the .xaml embedded in the assembly of callingType whose x:Class is that type (or, without x:Class, whose file name is the type's name).
        /// </summary>
        public static TXaml LoadFromXaml<TXaml>(this TXaml view, Type callingType)
        {
            var xaml = FindXaml(callingType) ?? throw new XamlParseException("No embedded XAML found for " + callingType.FullName);
            return view.LoadFromXaml(xaml, callingType.Assembly);
        }

        /// <summary>
        /// Fills the view from the given XAML text; clr-namespace types without an assembly are looked up in localAssembly.
        /// </summary>
        public static TXaml LoadFromXaml<TXaml>(this TXaml view, string xaml, Assembly localAssembly)
        {
            new XamlLoader(localAssembly, view).Load(XDocument.Parse(xaml).Root);
            return view;
        }

        private static string FindXaml(Type type)
        {
            var assembly = type.Assembly;
            var resources = assembly.GetManifestResourceNames().Where(n => n.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase)).ToList();
            string byName = null;
            foreach (var resource in resources.OrderBy(n => n.EndsWith(type.Name + ".xaml", StringComparison.Ordinal) ? 0 : 1))
            {
                string text;
                using (var reader = new StreamReader(assembly.GetManifestResourceStream(resource)))
                {
                    text = reader.ReadToEnd();
                }

                var root = XDocument.Parse(text).Root;
                var xClass = (string)root.Attribute(XamlLoader.X2009 + "Class") ?? (string)root.Attribute(XamlLoader.X2006 + "Class");
                if (xClass == type.FullName)
                {
                    return text;
                }

                if (xClass == null && byName == null && (resource == type.Name + ".xaml" || resource.EndsWith("." + type.Name + ".xaml", StringComparison.Ordinal)))
                {
                    byName = text;
                }
            }

            return byName;
        }
    }

    /// <summary>
    /// Finds the objects named with x:Name.
    /// </summary>
    public static class NameScopeExtensions
    {
        public static T FindByName<T>(this Element element, string name)
        {
            return (T)element.FindByName(name);
        }
    }

    /// <summary>
    /// A markup extension of XAML: gives the value of an attribute written as {Name ...}.
    /// </summary>
    public interface IMarkupExtension
    {
        object ProvideValue(IServiceProvider serviceProvider);
    }

    /// <summary>
    /// Tells a markup extension which object and property it gives a value for.
    /// </summary>
    public interface IProvideValueTarget
    {
        object TargetObject { get; }

        object TargetProperty { get; }
    }

    /// <summary>
    /// XAML that cannot be loaded.
    /// </summary>
    public class XamlParseException : Exception
    {
        public XamlParseException(string message)
            : base(message)
        {
        }

        public XamlParseException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
