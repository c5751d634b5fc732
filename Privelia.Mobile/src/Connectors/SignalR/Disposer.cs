namespace Privelia.Mobile.Connectors.SignalR
{
    using System;
    using System.Threading;

    /// <summary>
    /// Disposes an object that may be set only after the disposal was asked for; it is then disposed as soon as it is set.
    /// </summary>
    internal class Disposer : IDisposable
    {
        /// <summary>
        /// Stands in the place of the object once the disposer was disposed.
        /// </summary>
        private static readonly object Disposed = new object();

        /// <summary>
        /// The object to dispose, or <see cref="Disposed"/>.
        /// </summary>
        private object disposable;

        /// <summary>
        /// Sets the object to dispose; disposes it at once when the disposer was already disposed.
        /// </summary>
        /// <param name="disposable">The object to dispose.</param>
        public void Set(IDisposable disposable)
        {
            if (disposable == null)
            {
                throw new ArgumentNullException("disposable");
            }

            // Stores the object only when the slot is empty. A second Set keeps the first object
            // and neither stores nor disposes the new one.
            var previous = Interlocked.CompareExchange(ref this.disposable, disposable, null);
            // Dispose already ran, so the marker holds the slot; without this the late object
            // would never be disposed.
            if (previous == Disposed)
            {
                disposable.Dispose();
            }
        }

        /// <summary>
        /// Disposes the object that was set, or the one that will be set.
        /// </summary>
        public void Dispose()
        {
            // The marker is a plain object, so a second Dispose finds nothing disposable and
            // nothing is disposed twice.
            var previous = Interlocked.Exchange(ref this.disposable, Disposed) as IDisposable;
            if (previous != null)
            {
                previous.Dispose();
            }
        }
    }
}
