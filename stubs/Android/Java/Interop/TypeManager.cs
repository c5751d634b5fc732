// Stand-in for Java.Interop.TypeManager: the table from Java class names to the managed types that bind them.
namespace Java.Interop
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Keeps the Java-to-managed type lookups that bindings register per Java package.
    /// </summary>
    public static class TypeManager
    {
        private static readonly Dictionary<string, Converter<string, Type>> PackageLookups = new Dictionary<string, Converter<string, Type>>();

        /// <summary>
        /// Registers one lookup per Java package (packages[i] is looked up through lookups[i]).
        /// </summary>
        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
        {
            if (packages == null || lookups == null || packages.Length != lookups.Length)
            {
                throw new ArgumentException("Every package needs exactly one lookup.");
            }

            lock (PackageLookups)
            {
                for (int i = 0; i < packages.Length; i++)
                {
                    PackageLookups[packages[i]] = lookups[i];
                }
            }
        }

        /// <summary>
        /// Returns the managed type name of a Java class from "javaName:ManagedName" entries, or null when none matches.
        /// </summary>
        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            string prefix = javaType + ":";
            foreach (string mapping in mappings)
            {
                if (mapping.StartsWith(prefix, StringComparison.Ordinal))
                {
                    return mapping.Substring(prefix.Length);
                }
            }

            return null;
        }
    }
}
