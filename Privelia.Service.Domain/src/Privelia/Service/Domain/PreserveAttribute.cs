namespace Privelia.Service.Domain
{
    using System;

    /// <summary>
    /// Tells the Xamarin linker to keep the marked member or type.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
        /// <summary>
        /// Gets or sets a value indicating whether all members of the type are kept.
        /// </summary>
        public bool AllMembers { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the member is kept only when its type is kept.
        /// </summary>
        public bool Conditional { get; set; }
    }
}
