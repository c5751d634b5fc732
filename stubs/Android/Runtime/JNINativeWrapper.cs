// Stand-in for Android.Runtime.JNINativeWrapper: wraps the managed callbacks that Java would call.
namespace Android.Runtime
{
    using System;

    /// <summary>
    /// Prepares managed callbacks for registration with Java.
    /// </summary>
    public static class JNINativeWrapper
    {
        /// <summary>
        /// Returns the callback to register; no Java VM calls it here, so it is handed back as is.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg)
        {
            if (dlg == null)
            {
                throw new ArgumentNullException(nameof(dlg));
            }

            return dlg;
        }
    }
}
