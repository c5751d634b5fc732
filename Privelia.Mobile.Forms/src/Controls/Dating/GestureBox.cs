/*
 * A BoxView whose swipe and tap commands and allowed swipe direction are bindable properties, so a
 * view model can supply them; whoever detects gestures calls OnSwipe or OnTap, and the box runs
 * the matching command with a null parameter.
 */
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.Controls.Dating
{
    public class GestureBox : BoxView
    {
        public static readonly BindableProperty SwipeCommandProperty = BindableProperty.Create<GestureBox, Command>
            (p => p.SwipeCommand, null, BindingMode.OneWay);

        public static readonly BindableProperty TapCommandProperty = BindableProperty.Create<GestureBox, Command>
            (p => p.TapCommand, null, BindingMode.OneWay);

        /// <summary>
        /// Defaults to Right, so a box with no direction set reacts only to right swipes.
        /// </summary>
        public static readonly BindableProperty AllowedSwipeDirectionProperty = BindableProperty.Create<GestureBox, SwipeGestureDirection>
            (p => p.AllowedSwipeDirection, SwipeGestureDirection.Right, BindingMode.OneWay);

        public Command SwipeCommand
        {
            get { return (Command)GetValue(SwipeCommandProperty); }
            set { SetValue(SwipeCommandProperty, value); }
        }

        public Command TapCommand
        {
            get { return (Command)GetValue(TapCommandProperty); }
            set { SetValue(TapCommandProperty, value); }
        }

        public SwipeGestureDirection AllowedSwipeDirection
        {
            get { return (SwipeGestureDirection) GetValue (AllowedSwipeDirectionProperty); }
            set { SetValue(AllowedSwipeDirectionProperty, value); }
        }

        public void OnSwipe (SwipeGestureDirection direction)
        {
            // The direction must equal AllowedSwipeDirection exactly; any other direction, or no
            // bound command, is silently ignored.
            if (SwipeCommand != null && direction == AllowedSwipeDirection)
            {
                SwipeCommand.Execute (null);
            }
        }

        public void OnTap ()
        {
            // With no command bound, a tap does nothing.
            if (TapCommand != null)
            {
                TapCommand.Execute(null);
            }
        }
    }
}
