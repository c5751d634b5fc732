// Stand-in for Xamarin.ITrackHandle: a timed event of Xamarin Insights, ended by disposing it.
namespace Xamarin
{
    using System;

    /// <summary>
    /// A timed event, ended when disposed.
    /// </summary>
    public interface ITrackHandle : IDisposable
    {
    }
}
