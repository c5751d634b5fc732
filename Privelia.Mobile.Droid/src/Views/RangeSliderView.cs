using System;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace Privelia.Mobile.Droid.Views
{
	/// <summary>
	/// Handles a change of a slider value.
	/// </summary>
	public delegate void SliderValueChanged(float value);

	/// <summary>
	/// A slider with two thumbs that select a range between a minimum and a maximum.
	/// </summary>
	public class RangeSliderView : View
	{
		/// <summary>
		/// Current thumb values, always kept within MinValue..MaxValue by the property setters.
		/// </summary>
		private float leftValue;
		private float rightValue;
		/// <summary>
		/// Set on each Down event and kept for the rest of the gesture, so a drag never switches
		/// thumbs midway.
		/// </summary>
		private bool draggingLeft;

		/// <summary>
		/// Initializes a new instance of the <see cref="Privelia.Mobile.Droid.Views.RangeSliderView"/> class.
		/// </summary>
		/// <param name="context">Context.</param>
		/// <param name="minValue">Minimum value.</param>
		/// <param name="maxValue">Maximum value.</param>
		/// <param name="stepValue">Step between values; 0 for no steps.</param>
		public RangeSliderView(Context context, float minValue, float maxValue, float stepValue) : base(context)
		{
			// The bounds are not checked here; a range with MaxValue <= MinValue makes
			// OnTouchEvent ignore all touches.
			MinValue = minValue;
			MaxValue = maxValue;
			StepValue = stepValue;
			leftValue = minValue;
			rightValue = maxValue;
		}

		/// <summary>
		/// Occurs when the left thumb moved.
		/// </summary>
		public event SliderValueChanged LeftValueChanged;

		/// <summary>
		/// Occurs when the right thumb moved.
		/// </summary>
		public event SliderValueChanged RightValueChanged;

		public Color SliderInnerColor { get; set; }

		public Color SliderOuterColor { get; set; }

		public Color SliderSelectedColor { get; set; }

		public Color GrayColor { get; set; }

		public float MinValue { get; set; }

		public float MaxValue { get; set; }

		public float StepValue { get; set; }

		/// <summary>
		/// Gets or sets the value of the left thumb.
		/// </summary>
		public float LeftValue
		{
			get
			{
				return leftValue;
			}
			set
			{
				// Clamps to [MinValue, MaxValue]. An unchanged value returns early, so there is no
				// redraw and no event.
				var newValue = Math.Max(MinValue, Math.Min(value, MaxValue));
				if (newValue.Equals(leftValue))
				{
					return;
				}

				leftValue = newValue;
				Invalidate();
				LeftValueChanged?.Invoke(leftValue);
			}
		}

		/// <summary>
		/// Gets or sets the value of the right thumb.
		/// </summary>
		public float RightValue
		{
			get
			{
				return rightValue;
			}
			set
			{
				// Same clamping as LeftValue. It does not enforce RightValue >= LeftValue; only
				// touch input keeps that order.
				var newValue = Math.Min(MaxValue, Math.Max(value, MinValue));
				if (newValue.Equals(rightValue))
				{
					return;
				}

				rightValue = newValue;
				Invalidate();
				RightValueChanged?.Invoke(rightValue);
			}
		}

		/// <summary>
		/// Moves the thumb nearest to the touch along with the finger, up to the other thumb.
		/// </summary>
		public override bool OnTouchEvent(MotionEvent e)
		{
			// A zero width would divide by zero below. Returning false leaves the gesture
			// unconsumed, so Android sends no further events of it to this view.
			if (Width <= 0 || MaxValue <= MinValue)
			{
				return false;
			}

			// Maps x to a value and clamps it to the track. For example, Min 0, Max 100, Width 400
			// and x 100 give 25; an x past either edge gives the bound.
			var value = MinValue + (MaxValue - MinValue) * Math.Max(0, Math.Min(1, e.GetX() / Width));
			if (StepValue > 0)
			{
				// Snaps to the nearest step counted from MinValue. For example, Min 10 and Step 5
				// turn 23 into 25. Math.Round rounds halves to even, so 2.5 steps becomes 2. The
				// setter clamps any overshoot past MaxValue.
				value = MinValue + (float)Math.Round((value - MinValue) / StepValue) * StepValue;
			}

			if (e.Action == MotionEventActions.Down)
			{
				// Picks the nearer thumb only when the finger goes down. On a tie, such as both
				// thumbs at one value, the left thumb wins.
				draggingLeft = Math.Abs(value - leftValue) <= Math.Abs(value - rightValue);
			}

			if (draggingLeft)
			{
				// Thumbs can meet but never cross.
				LeftValue = Math.Min(value, rightValue);
			}
			else
			{
				RightValue = Math.Max(value, leftValue);
			}

			return true;
		}
	}
}
