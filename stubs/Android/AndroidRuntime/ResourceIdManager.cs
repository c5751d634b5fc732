// Stand-in for Android.Runtime.ResourceIdManager, ResourceDesignerAttribute and GeneratedEnumAttribute.
namespace Android.Runtime
{
    using System;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Names the Resource class that the resource compiler wrote for an assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName)
        {
            this.FullName = fullName;
        }

        public string FullName { get; private set; }

        /// <summary>Whether the assembly is the application (its ids are the final ones).</summary>
        public bool IsApplication { get; set; }
    }

    /// <summary>
    /// Marks a parameter whose int value stands for a Java enum.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    /// <summary>
    /// Copies the application's resource ids into the Resource classes of the libraries it uses.
    /// </summary>
    public static class ResourceIdManager
    {
        private static bool updated;

        /// <summary>
        /// Runs the application's Resource.UpdateIdValues once.
        /// </summary>
        public static void UpdateIdValues()
        {
            if (updated)
            {
                return;
            }

            updated = true;
            var designer = ApplicationResourceClass;
            var method = designer == null ? null : designer.GetMethod("UpdateIdValues", BindingFlags.Public | BindingFlags.Static);
            if (method != null)
            {
                method.Invoke(null, null);
            }
        }

        /// <summary>
        /// The Resource class of the loaded application assembly, or null.
        /// </summary>
        internal static Type ApplicationResourceClass
        {
            get
            {
                foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    var attribute = assembly.GetCustomAttributes<ResourceDesignerAttribute>().FirstOrDefault(a => a.IsApplication);
                    if (attribute != null)
                    {
                        return assembly.GetType(attribute.FullName);
                    }
                }

                return null;
            }
        }
    }
}
