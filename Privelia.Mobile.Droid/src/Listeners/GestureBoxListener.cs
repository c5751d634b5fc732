/*
 * Forwards confirmed single taps from an Android gesture detector to the GestureBox most recently
 * passed to AddElement.
 */
using Android.Views;
using Privelia.Mobile.Forms.Controls.Dating;

namespace Privelia.Mobile.Droid.Listeners
{
    public class GestureBoxListener : GestureDetector.SimpleOnGestureListener
    {
        private const int Threshold = 1000;

        private GestureBox element;

        public override bool OnSingleTapConfirmed(MotionEvent e)
        {
            // AddElement must have run first; otherwise element is still null here.
            element.OnTap();
            return base.OnSingleTapConfirmed(e);
        }

        public void AddElement(GestureBox gestureBox)
        {
            element = gestureBox;
        }
    }
}
