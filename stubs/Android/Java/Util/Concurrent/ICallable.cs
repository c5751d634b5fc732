// Stand-in for Java.Util.Concurrent.ICallable: java.util.concurrent.Callable.
namespace Java.Util.Concurrent
{
    using Android.Runtime;

    /// <summary>
    /// A Java task that returns a result.
    /// </summary>
    [Register("java/util/concurrent/Callable", "", "Java.Util.Concurrent.ICallableInvoker")]
    public interface ICallable : IJavaObject
    {
        Java.Lang.Object Call();
    }
}
