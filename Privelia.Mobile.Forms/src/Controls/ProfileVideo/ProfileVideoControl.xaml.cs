/*
 * Lays out four Scene tiles and lets the user rearrange them by swiping one tile onto another.
 * Each tile reports the end of a swipe through one shared command. That command maps the drop
 * point to one of four cached slot rectangles and swaps the dragged tile with the tile in that
 * slot by animating both translations. It then updates their Position values and saves through the
 * bound view model. The slot rectangles are captured once, from the tiles' laid-out bounds, on the
 * first swipe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ImageCircle.Forms.Plugin.Abstractions;
using Xamarin.Forms;
using Privelia.Mobile.Forms.ViewModels.VideoEditing;

namespace Privelia.Mobile.Forms.Controls.ProfileVideo
{
	public partial class PersonalProfileVideoControl : AbsoluteLayout
    {
        /// <summary>
        /// Tiles in declaration order; the original bounds of the tile at index i become slot i + 1
        /// in positions.
        /// </summary>
        private readonly Scene[] scenes = new Scene[4];

        private Command<Tuple<Point, Point, SceneViewModel>> swipeEndedCommand;
        /// <summary>
        /// Maps slot number to the tile bounds recorded on the first swipe, built lazily because
        /// bounds exist only after layout; tiles later change only their translation, never X or Y,
        /// so the cache stays valid.
        /// </summary>
        private Dictionary<int, Rectangle> positions;

        public PersonalProfileVideoControl()
        {
			InitializeComponent();
            // All four tiles share one command instance, so the handler must find the swiped tile
            // from the view model passed in its argument.
            ProfileVideoTile1.SwipeEndedCommand = SwipeEndedCommand;
            ProfileVideoTile2.SwipeEndedCommand = SwipeEndedCommand;
            ProfileVideoTile3.SwipeEndedCommand = SwipeEndedCommand;
            ProfileVideoTile4.SwipeEndedCommand = SwipeEndedCommand;
            scenes[0] = ProfileVideoTile1;
            scenes[1] = ProfileVideoTile2;
            scenes[2] = ProfileVideoTile3;
            scenes[3] = ProfileVideoTile4;
		}

        public Command<Tuple<Point, Point, SceneViewModel>> SwipeEndedCommand {
            get {
                // The argument is (drop point, second point, swiped scene's view model); the
                // command is created once and cached so every tile gets the same instance, and
                // can-execute is always true.
                return swipeEndedCommand ?? (swipeEndedCommand = new Command<Tuple<Point, Point, SceneViewModel>>(async (point) => {
                    var viewModel = BindingContext as PersonalProfileVideoViewModel;
                    if(viewModel != null)
                    {
                        foreach(var sceneViewModel in viewModel.Scenes)
                        {
                            // IsMoving is raised on all scenes for the whole move and save, and
                            // cleared only after SaveScenes completes.
                            sceneViewModel.IsMoving = true;
                        }

                        // Single throws unless exactly one tile is bound to the swiped view model.
                        var swipedScene = scenes.Single(p => p.BindingContext == point.Item3);
                        // OnPlatform takes iOS, Android and WinPhone values in that order, so only
                        // on Android is the drop point offset by the tile's current visual origin,
                        // giving layout coordinates; e.g. a tile at X 160 with point X 30 gives
                        // 190.
                        var realX = Device.OnPlatform<double>(0, swipedScene.X + swipedScene.TranslationX, 0);
                        var realY = Device.OnPlatform<double>(0, swipedScene.Y + swipedScene.TranslationY, 0);
                        var realPoint = new Point(point.Item1.X + realX, point.Item1.Y + realY);
                        Place(viewModel, new Tuple<Point, Point, SceneViewModel>(realPoint, point.Item2, point.Item3));
                        await viewModel.SaveScenes();

                        foreach(var sceneViewModel in viewModel.Scenes)
                        {
                            sceneViewModel.IsMoving = false;
                        }
                    }                    
                }, (point) => true));
            }
        }

        /// <summary>
        /// Does nothing when the point is outside every slot or inside the swiped tile's own slot.
        /// </summary>
        public void Place(PersonalProfileVideoViewModel viewModel, Tuple<Point, Point, SceneViewModel> swipedItem) {
            EnsurePositions();
            var destination = GetPosition(swipedItem.Item1);
            if (!destination.HasValue)
            {
                Logger.Current.Debug("Did not swipe to correct position.");
                return;
            }
            if (destination == swipedItem.Item3.Position)
            {
                Logger.Current.Debug("Swiped to self.");
                return;
            }
            Logger.Current.Debug("Swiped {2} from {0} to {1}.", swipedItem.Item3.Position, destination, swipedItem.Item3.VideoScene.Id);

            // A swap: the swiped tile goes to the destination slot's bounds, and whichever tile
            // holds the destination goes to the swiped tile's old slot.
            var movements = new List<Tuple<Scene, Rectangle, int>>{
                GetMovementInfo(swipedItem.Item3.Position, destination.Value),
                GetMovementInfo(destination.Value, swipedItem.Item3.Position)
            };

            if (Device.OS == TargetPlatform.iOS)
            {
                // On iOS the dragged tile is first moved to where it was dropped, offset by the
                // second point and a fixed 20, so the animation below starts from there rather
                // than from its old translation.
                var scene = scenes.First(p => ((SceneViewModel) p.BindingContext).VideoScene.Id == swipedItem.Item3.VideoScene.Id);
                scene.TranslationX = swipedItem.Item1.X - swipedItem.Item2.X - 20 - scene.X;
                scene.TranslationY = swipedItem.Item1.Y - swipedItem.Item2.Y - 20 - scene.Y;
            }

            foreach (var movement in movements)
            {
                // Null when no tile holds that Position, in which case the movement is skipped.
                if (movement.Item1 != null)
                {
                    var p = movement.Item1;
                    var destinationLoc = movement.Item2;

                    var animation = new Animation();
                    // Animates translation, not X or Y, from the current offset to the slot's
                    // offset from the tile's own layout origin; e.g. a tile at X 0 going to a slot
                    // at X 160 ends with TranslationX 160.
                    var moveX = new Animation(progress => p.TranslationX = progress, p.TranslationX,
                                              destinationLoc.X - p.X, Easing.BounceOut);
                    var moveY = new Animation(progress => p.TranslationY = progress, p.TranslationY,
                                              destinationLoc.Y - p.Y, Easing.BounceOut);
                    animation.Add(0, 1, moveX);
                    animation.Add(0, 1, moveY);
                    // Runs for 1000 ms at a 16 ms rate, under the name "move" on each tile.
                    animation.Commit(p, "move", 16, 1000);

                    var viewModelSwitchScene = ((SceneViewModel) movement.Item1.BindingContext);
                    Logger.Current.Debug("Scene {2} goes from {0} to {1}.", viewModelSwitchScene.Position, movement.Item3, viewModelSwitchScene.VideoScene.Id);
                    // Position is updated at once, before the animation ends, so the caller's
                    // SaveScenes sees the new order.
                    viewModelSwitchScene.Position = movement.Item3;
                }
            }
        }

        private Tuple<Scene, Rectangle, int> GetMovementInfo(int currentPosition, int newPosition) {
            var viewModel = BindingContext as PersonalProfileVideoViewModel;
            if (viewModel == null)
            {
                return null;
            }

            // Matches on the view model's Position, not the array index, because tiles keep their
            // array index after swaps.
            var scene = scenes.FirstOrDefault(p => ((SceneViewModel)p.BindingContext).Position == currentPosition);
            // The dictionary indexer throws for a Position outside 1 to 4.
            var next = positions[newPosition];

            return new Tuple<Scene, Rectangle, int>(scene, next, newPosition);
        }

        private void EnsurePositions()
        {
            if (positions == null)
            {
                positions = new Dictionary<int, Rectangle>();
                for (var i = 0; i < scenes.Length; i++)
                {
                    // Reads the current X, Y, Width and Height, so the first swipe must come after
                    // layout; keys start at 1 in tile order.
                    positions.Add(i + 1, new Rectangle(scenes[i].X, scenes[i].Y, scenes[i].Width, scenes[i].Height));
                }
            }
        }

        private int? GetPosition(Point p) {
            foreach (var key in positions.Keys) {
                var r = positions[key];
                // Edges are inclusive, so a point on a shared border matches whichever slot is
                // enumerated first.
                if (r.Left <= p.X && r.Right >= p.X && r.Top <= p.Y && r.Bottom >= p.Y) {
                    return key;
                }
            }

            return null;
        }
	}    
}
