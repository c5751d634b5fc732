// Stand-in for the finger on the phone's screen: taps and swipes go to the element's native view as touch events, else to what Forms does with a tap.
namespace Launcher
{
    using System;
    using System.Linq;

    using Android.Views;
    using Xamarin.Forms;
    using Xamarin.Forms.Platform.Android;
    using XLabs.Forms.Controls;
    using AView = Android.Views.View;
    using View = Xamarin.Forms.View;

    /// <summary>
    /// Taps and swipes elements of the shown page.
    /// </summary>
    internal static class Finger
    {
        /// <summary>
        /// Taps the element; false when nothing reacts to it.
        /// </summary>
        public static bool Tap(Element element)
        {
            if (Touch(element, 0))
            {
                return true;
            }

            // No native view took the touch: Forms' own handling of a tap on the element or the nearest element around it that takes taps.
            for (var current = element; current != null; current = current.Parent)
            {
                var button = current as Button;
                var taps = (current as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
                var cell = current as Cell;
                if (button != null)
                {
                    button.SendClicked();
                    return true;
                }

                if (taps?.Count > 0)
                {
                    taps.ForEach(tap => tap.SendTapped((View)current));
                    return true;
                }

                if (cell?.Parent is ListView list)
                {
                    list.NotifyRowTapped(list.Cells.ToList().IndexOf(cell));
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Taps a link of the web view's page: its script calls the app's callback of that name.
        /// </summary>
        public static bool TapLink(HybridWebView view, string callback)
        {
            Action<string> action;
            if (!view.TryGetAction(callback, out action))
            {
                return false;
            }

            action(null);
            return true;
        }

        /// <summary>
        /// Swipes over the element to the left (-1) or right (1); false when nothing reacts to it.
        /// </summary>
        public static bool Swipe(Element element, int direction)
        {
            if (Touch(element, direction))
            {
                return true;
            }

            // No native view took the touch: a slider moves a tenth of its range, a carousel page turns its pages.
            var slider = element as Slider;
            if (slider != null)
            {
                slider.Value += direction * (slider.Maximum - slider.Minimum) / 10;
                return true;
            }

            for (var current = element; current != null; current = current.Parent)
            {
                var carousel = current as CarouselPage;
                if (carousel != null)
                {
                    var index = carousel.Children.IndexOf(carousel.CurrentPage) - direction;
                    if (index >= 0 && index < carousel.Children.Count)
                    {
                        carousel.CurrentPage = carousel.Children[index];
                    }

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Pulls a list down to refresh it; false when the list does not refresh that way.
        /// </summary>
        public static bool Pull(Element element)
        {
            var list = element as ListView;
            if (list == null || !list.IsPullToRefreshEnabled)
            {
                return false;
            }

            list.BeginRefresh();
            return true;
        }

        /// <summary>
        /// Touches the middle of the element's native view (down, moves for a swipe, up); a view that does not take the
        /// touch hands it to its parent view, as Android does. False when no view took it.
        /// </summary>
        private static bool Touch(Element element, int direction)
        {
            var visual = element as VisualElement;
            var view = visual == null ? null : Platform.GetRenderer(visual)?.ViewGroup;
            if (view == null)
            {
                return false;
            }

            var origin = Origin(view);
            // A swipe starts on the side it leaves from, so either thumb of a range can be taken.
            var centreX = origin.Item1 + (view.Width * (direction == 0 ? 0.5f : direction > 0 ? 0.2f : 0.8f));
            var centreY = origin.Item2 + (view.Height / 2f);
            var distance = direction * Math.Max(view.Width * 0.6f, 200);
            for (AView target = view; target != null; target = target.Parent)
            {
                var at = Origin(target);
                var x = centreX - at.Item1;
                var y = centreY - at.Item2;
                var down = Environment.TickCount64;
                if (!target.DispatchTouchEvent(MotionEvent.Obtain(down, down, MotionEventActions.Down, x, y, MetaKeyStates.None)))
                {
                    continue;
                }

                for (var step = 1; direction != 0 && step <= 5; step++)
                {
                    target.DispatchTouchEvent(MotionEvent.Obtain(down, down + (step * 20), MotionEventActions.Move, x + (distance * step / 5), y, MetaKeyStates.None));
                }

                target.DispatchTouchEvent(MotionEvent.Obtain(down, down + 120, MotionEventActions.Up, x + distance, y, MetaKeyStates.None));
                return true;
            }

            return false;
        }

        /// <summary>
        /// The place of the view's top left corner on the screen.
        /// </summary>
        private static Tuple<float, float> Origin(AView view)
        {
            float x = 0;
            float y = 0;
            for (var current = view; current != null; current = current.Parent)
            {
                x += current.GetX();
                y += current.Top + current.TranslationY;
            }

            return Tuple.Create(x, y);
        }
    }
}
