// Stand-in for Android.Runtime.RegisterAttribute: the Java name, signature and connector of a bound member.
namespace Android.Runtime
{
    using System;

    /// <summary>
    /// Names the Java type or member that a managed type or member binds. A type declared in several
    /// parts carries it on one part only.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            this.Name = name;
        }

        public RegisterAttribute(string name, string signature, string connector)
            : this(name)
        {
            this.Signature = signature;
            this.Connector = connector;
        }

        /// <summary>The JNI name of the type or the Java name of the member.</summary>
        public string Name { get; }

        /// <summary>The JNI signature of the member.</summary>
        public string Signature { get; }

        /// <summary>The managed method that hands out the member's native callback.</summary>
        public string Connector { get; }

        /// <summary>Whether no Android callable wrapper is generated for the type.</summary>
        public bool DoNotGenerateAcw { get; set; }
    }
}
