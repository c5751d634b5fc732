// Stand-in for Android.Resource: the system's own resource ids (none are used).
namespace Android
{
    /// <summary>
    /// The Android system resources.
    /// </summary>
    public sealed class Resource
    {
    }
}
