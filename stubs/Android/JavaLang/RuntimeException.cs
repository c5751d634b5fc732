// Stand-in for Java.Lang.RuntimeException: java.lang.RuntimeException, thrown by the device stand-ins.
namespace Java.Lang
{
    /// <summary>
    /// An unchecked Java exception.
    /// </summary>
    public class RuntimeException : Exception
    {
        public RuntimeException(string message)
            : base(message)
        {
        }
    }
}
