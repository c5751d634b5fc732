/*
 * Provides a circular image that turns a finished swipe or a tap into bindable commands. The class
 * attaches no gesture recognizer of its own. Something outside must call OnSwipeEnded or OnTap,
 * which then run whatever command is bound.
 */
using System;
using Privelia.Mobile.Forms.ViewModels.VideoEditing;
using ImageCircle.Forms.Plugin.Abstractions;
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.Controls.ProfileVideo
{
    public class CircleImagePanGesture : CircleImage
    {
        /// <summary>
        /// The command receives the pointer position, the position inside the view, and the view's
        /// SceneViewModel, packed in one tuple.
        /// </summary>
        public static readonly BindableProperty SwipeEndedCommandProperty =
            BindableProperty.Create<CircleImagePanGesture, Command<Tuple<Point, Point, SceneViewModel>>>(
                p => p.SwipeEndedCommand, null, BindingMode.TwoWay);

        public static readonly BindableProperty TappedCommandProperty =
            BindableProperty.Create<CircleImagePanGesture, Command>(
                p => p.TappedCommand, null, BindingMode.TwoWay);

        public Command<Tuple<Point, Point, SceneViewModel>> SwipeEndedCommand
       {
            get 
            {
                return (Command<Tuple<Point, Point, SceneViewModel>>)GetValue(SwipeEndedCommandProperty); 
            }
            set 
            {
                SetValue(SwipeEndedCommandProperty, value);
            }
        }

        public Command TappedCommand
        {
            get
            {
                return (Command)GetValue(TappedCommandProperty);
            }

            set
            {
                SetValue(TappedCommandProperty, value);
            }
        }

        /// <summary>
        /// If no command is bound, nothing happens. CanExecute is not consulted before Execute.
        /// </summary>
        public void OnSwipeEnded(Point mousePosition, Point positionInView)
        {
            if (SwipeEndedCommand != null)
            {
                // The third tuple item is null whenever BindingContext is not a SceneViewModel.
                SwipeEndedCommand.Execute(
                    new Tuple<Point, Point, SceneViewModel>(mousePosition, positionInView,
                        BindingContext as SceneViewModel));
            }
        }

        public void OnTap()
        {
            if (TappedCommand != null)
            {
                // The tap carries no parameter, so the bound command is executed with null.
                TappedCommand.Execute(null);
            }
        }
    }
}
