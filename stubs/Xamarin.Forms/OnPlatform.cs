// Stand-in for Xamarin.Forms.OnPlatform<T>: a value per platform; the app takes the Android one.
namespace Xamarin.Forms
{
    /// <summary>
    /// A value per platform; the app takes the Android one.
    /// </summary>
    public class OnPlatform<T> : IOnPlatform
    {
        public T iOS { get; set; }

        public T Android { get; set; }

        public T WinPhone { get; set; }

        object IOnPlatform.Value => this.Android;

        /// <summary>
        /// Always Android here; Xamarin.Forms picks the running platform.
        /// </summary>
        public static implicit operator T(OnPlatform<T> onPlatform) => onPlatform.Android;
    }

    /// <summary>
    /// The value of an <see cref="OnPlatform{T}"/> for this platform.
    /// </summary>
    internal interface IOnPlatform
    {
        object Value { get; }
    }
}
