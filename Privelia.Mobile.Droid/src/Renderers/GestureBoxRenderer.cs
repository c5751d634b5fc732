/*
 * Renders a GestureBox as a box view and feeds its touch and generic motion events to an Android
 * GestureDetector. The detector's listener calls OnTap on the element when a single tap is
 * confirmed.
 */
using Android.Runtime;
using Android.Util;
using Android.Views;
using Xamarin.Forms.Platform.Android;
using Privelia.Mobile.Droid.Listeners;
using Privelia.Mobile.Forms.Controls.Dating;

namespace Privelia.Mobile.Droid.Renderers
{
    public class GestureBoxRenderer : BoxRenderer
    {
        private readonly GestureDetector detector;
        private readonly GestureBoxListener listener;

        public GestureBoxRenderer()
        {
            listener = new GestureBoxListener();
            detector = new GestureDetector(listener);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.BoxView> e)
        {
            base.OnElementChanged(e);
            // The cast assumes the element is a GestureBox, and the listener is updated on every
            // element change so that taps reach the current element.
            listener.AddElement((GestureBox)Element);

            if (e.NewElement == null)
            {
                GenericMotion -= HandleGenericMotion;
                Touch -= HandleTouch;
            }

            // Handlers are attached only when there was no previous element, so swapping elements
            // does not subscribe them a second time.
            if (e.OldElement == null)
            {
                GenericMotion += HandleGenericMotion;
                Touch += HandleTouch;
            }
        }

        private void HandleTouch(object sender, TouchEventArgs e)
        {
            detector.OnTouchEvent(e.Event);
        }

        private void HandleGenericMotion(object sender, GenericMotionEventArgs e)
        {
            detector.OnTouchEvent(e.Event);
        }
    }
}
