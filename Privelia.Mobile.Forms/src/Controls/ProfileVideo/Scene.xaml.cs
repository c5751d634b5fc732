/*
 * Wraps an inner dragImage element in a layout tile and exposes its swipe-ended and tapped
 * commands as bindable properties, so a parent can set or bind them on the tile and have them
 * reach the element that handles the gestures.
 */
using System;
using ImageCircle.Forms.Plugin.Abstractions;
using Privelia.Mobile.Forms.ViewModels.VideoEditing;
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.Controls.ProfileVideo
{
    public partial class Scene : AbsoluteLayout
    {
        /// <summary>
        /// The change callback forwards the new command to dragImage whenever the value changes,
        /// including through bindings that bypass the property setter.
        /// </summary>
        public static readonly BindableProperty SwipeEndedCommandProperty = BindableProperty.Create<Scene, Command<Tuple<Point, Point, SceneViewModel>>>(p => p.SwipeEndedCommand, default(Command<Tuple<Point, Point, SceneViewModel>>), propertyChanged: (b, o, n) => ((Scene)b).dragImage.SwipeEndedCommand = n);

        public static readonly BindableProperty TappedCommandProperty = BindableProperty.Create<Scene, Command<Privelia.Mobile.Model.VideoScene>>(p => p.TappedCommand, default(Command<Privelia.Mobile.Model.VideoScene>), propertyChanged: (b, o, n) => ((Scene)b).dragImage.TappedCommand = n);

        public Scene()
        {
            InitializeComponent();
        }

        public Command<Tuple<Point, Point, SceneViewModel>> SwipeEndedCommand {
            get {
                return (Command<Tuple<Point, Point, SceneViewModel>>)GetValue(SwipeEndedCommandProperty);
            }

            // The setter also forwards directly after SetValue, reading back the stored value.
            set {
                SetValue(SwipeEndedCommandProperty, value);
                dragImage.SwipeEndedCommand = SwipeEndedCommand;
            }
        }


        public Command<Privelia.Mobile.Model.VideoScene> TappedCommand {
            get {
                return (Command<Privelia.Mobile.Model.VideoScene>) GetValue(TappedCommandProperty);
            }

            set {
                SetValue(TappedCommandProperty, value);
                dragImage.TappedCommand = TappedCommand;
            }
        }
    }
}
