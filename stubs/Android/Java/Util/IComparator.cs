// Stand-in for Java.Util.IComparator: java.util.Comparator.
namespace Java.Util
{
    using Android.Runtime;

    /// <summary>
    /// A Java comparison of two objects.
    /// </summary>
    [Register("java/util/Comparator", "", "Java.Util.IComparatorInvoker")]
    public interface IComparator : IJavaObject
    {
        int Compare(Java.Lang.Object lhs, Java.Lang.Object rhs);

        bool Equals(Java.Lang.Object @object);
    }
}
