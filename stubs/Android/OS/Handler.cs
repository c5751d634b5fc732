// Stand-in for Android.OS.Handler and Message: messages are handled on the app's one UI thread, after their delay.
namespace Android.OS
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// A message sent to a <see cref="Handler"/>.
    /// </summary>
    public sealed class Message : Java.Lang.Object
    {
        /// <summary>The code of the message.</summary>
        public int What { get; set; }
    }

    /// <summary>
    /// Handles messages on the UI thread; a message sent with a delay is handled once the delay has passed,
    /// unless it was removed before.
    /// </summary>
    public class Handler : Java.Lang.Object
    {
        private readonly List<Message> pending = new List<Message>();

        public bool SendEmptyMessage(int what)
        {
            return this.SendEmptyMessageDelayed(what, 0);
        }

        public bool SendEmptyMessageDelayed(int what, long delayMillis)
        {
            var message = new Message { What = what };
            lock (this.pending)
            {
                this.pending.Add(message);
            }

            Task.Delay((int)System.Math.Max(0, delayMillis)).ContinueWith(t =>
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() => this.Dispatch(message)));
            return true;
        }

        public void RemoveMessages(int what)
        {
            lock (this.pending)
            {
                this.pending.RemoveAll(m => m.What == what);
            }
        }

        public virtual void HandleMessage(Message msg)
        {
        }

        private void Dispatch(Message message)
        {
            lock (this.pending)
            {
                if (!this.pending.Remove(message))
                {
                    return;
                }
            }

            this.HandleMessage(message);
        }
    }
}
