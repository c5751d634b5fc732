// Stand-in for Android.Runtime.JniHandleOwnership: what a callee does with a JNI reference it is given.
namespace Android.Runtime
{
    /// <summary>
    /// Says whether a JNI reference handed to a managed peer is kept as is or taken over.
    /// </summary>
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2,
    }
}
