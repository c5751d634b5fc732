// Stand-in for Java.Lang.IComparable: java.lang.Comparable.
namespace Java.Lang
{
    using Android.Runtime;

    /// <summary>
    /// A Java object with a natural order.
    /// </summary>
    [Register("java/lang/Comparable", "", "Java.Lang.IComparableInvoker")]
    public interface IComparable : IJavaObject
    {
        int CompareTo(Object o);
    }
}
