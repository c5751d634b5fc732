// Stand-in for XLabs.Forms.Mvvm.ViewTypeAttribute: names the page type of a view model.
namespace XLabs.Forms.Mvvm
{
    using System;

    /// <summary>
    /// Names the page type that shows a view model.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ViewTypeAttribute : Attribute
    {
        public ViewTypeAttribute(Type viewType)
        {
            this.ViewType = viewType;
        }

        public Type ViewType { get; }
    }
}
