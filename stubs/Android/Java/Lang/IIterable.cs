// Stand-in for Java.Lang.IIterable: java.lang.Iterable, passed along to Java only.
namespace Java.Lang
{
    using Android.Runtime;

    /// <summary>
    /// A Java object whose items can be iterated.
    /// </summary>
    [Register("java/lang/Iterable", "", "Java.Lang.IIterableInvoker")]
    public interface IIterable : IJavaObject
    {
    }
}
