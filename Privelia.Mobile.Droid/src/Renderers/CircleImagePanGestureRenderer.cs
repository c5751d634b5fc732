using System;
using Android.Views;
using Privelia.Mobile.Forms.Controls.ProfileVideo;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Privelia.Mobile.Droid.Renderers
{
	/// <summary>
	/// Renderer of the scene circles of the profile video: a touch without movement is a tap, a drag reports where
	/// it ended (within the scene) so that the scenes can be reordered.
	/// </summary>
	public class CircleImagePanGestureRenderer : ImageRenderer
	{
		/// <summary>
		/// Pixels of movement on either axis from the touch-down point before a touch counts as a
		/// drag.
		/// </summary>
		private const float TapSlop = 16;

		private float downX;
		private float downY;
		private bool moved;

		protected override void OnElementChanged(ElementChangedEventArgs<Image> e)
		{
			base.OnElementChanged(e);
			// Subscribed only for the first element, so replacing the element does not add a
			// second handler.
			if (e.OldElement == null)
			{
				Touch += HandleTouch;
			}
		}

		private void HandleTouch(object sender, TouchEventArgs e)
		{
			var element = Element as CircleImagePanGesture;
			if (element == null)
			{
				return;
			}

			var motionEvent = e.Event;
			switch (motionEvent.Action)
			{
				case MotionEventActions.Down:
					downX = motionEvent.GetX();
					downY = motionEvent.GetY();
					moved = false;
					break;
				case MotionEventActions.Move:
					// Once a touch leaves the slop it stays a drag, even if it comes back.
					moved |= Math.Abs(motionEvent.GetX() - downX) > TapSlop || Math.Abs(motionEvent.GetY() - downY) > TapSlop;
					break;
				case MotionEventActions.Up:
					if (moved)
					{
						// Touch coordinates are in pixels, while element X and Y are in Forms
						// units. E.g. density 2, touch at 100 px and element X 50 give an end X of
						// 100.
						var density = Resources.DisplayMetrics.Density;
						element.OnSwipeEnded(
							new Point(element.X + motionEvent.GetX() / density, element.Y + motionEvent.GetY() / density),
							new Point(downX / density, downY / density));
					}
					else
					{
						element.OnTap();
					}
					break;
			}
		}
	}
}
