/*
 * Shows a dating mosaic of six video tiles in three rows of two, with a selected-profile player, a
 * profile info panel and a report popup layered on top. The view model's show and hide commands
 * are set to animate the player between a tile's rectangle and the top band, while the info panel
 * slides up from or down to the bottom. Tile playback starts once no visible tile with a video is
 * still loading, or after five seconds, triggered by a message and by a one-shot timer. On
 * Android, a tile that reports too many started videos is removed, and the tiles after it shift
 * back one slot, with one shared cleanup task run at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;
using System.Linq.Expressions;
using Privelia.Mobile.Forms.Controls.Players;
using Privelia.Mobile.Forms.Extensions;
using Privelia.Mobile.Forms.Pages;
using Privelia.Mobile.Forms.ViewModels;
using Privelia.Mobile.Forms.ViewModels.Dating;
using Privelia.Mobile.Model;
using Privelia.Mobile.Forms.Resources;
using XLabs.Ioc;

namespace Privelia.Mobile.Forms.Controls.Dating
{
	public class DatingControl : AbsoluteLayout
	{
		private readonly MainTabPage mainTabPage;

		/// <summary>
		/// Records one tile's slot change during crash cleanup; To is the rectangle it is re-added
		/// with.
		/// </summary>
		private class MoveTile
		{
			public DatingVideo DatingVideo { get; set; }
			public Rectangle From { get; set; }
			public Rectangle To { get; set; }
		}

		private const uint AnimationDuration = 800;
		/// <summary>
		/// Tiles use proportional bounds, so each tile is a third of the layout height.
		/// </summary>
		private const double TileHeight = 1.0 / 3.0;
		private const double MaxRelativeHeight = 0.6;
		/// <summary>
		/// Added to each tile's and the player's height so that neighbouring areas overlap
		/// slightly.
		/// </summary>
		private const double HeightMargin = 0.002;
		public static readonly string VideoTileReadyToPlay = "VideoTileReadyToPlay";
		public static readonly BindableProperty SelectedProfileProperty =
				BindableProperty.Create<DatingControl, Profile>(p => p.SelectedProfile, null, BindingMode.OneWay);

		/// <summary>
		/// Index order is mosaic order, row by row with left before right; crash cleanup shifts
		/// tiles along this order.
		/// </summary>
		private readonly DatingVideo[] tiles = new DatingVideo[6];
		private readonly double detailVideoHeight;
		private readonly ProfileInfo profileInfo;
		private readonly SelectedVideoPlayer profilePlayer;
		private readonly DateTime created;

		public DatingControl(MainTabPage mainTabPage)
		{
			this.mainTabPage = mainTabPage;
			var device = Resolver.Resolve<XLabs.Platform.Device.IDevice>();
			// Treated as a proportional height of the layout and capped at 0.6, so the info panel
			// always keeps at least 0.4.
			detailVideoHeight = device.GetHeightRelativeToWidth(GradientContentPage.TopBarHeight + 40);
			if (detailVideoHeight > MaxRelativeHeight)
			{
				detailVideoHeight = MaxRelativeHeight;
			}
			this.SetBinding<DatingViewModel>(SelectedProfileProperty, p => p.SelectedProfile.CurrentVideo);
			created = DateTime.Now;

			CreateTiles();

			profileInfo = CreateProfileInfo();

			profilePlayer = CreateProfilePlayer();

			var reportPopup = CreateReportPopup();

			// Children added later draw above earlier ones, so the slogan sits beneath the tiles,
			// and the player, info panel and popup sit above them.
			Children.Add(new Slogan(), new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);

			AddTilesToLayout();

			Children.Add(profilePlayer, new Rectangle(0, 0, 1, detailVideoHeight + HeightMargin), AbsoluteLayoutFlags.All);
			// Proportional Y of 1 anchors the panel to the bottom; it starts with zero height
			// until it is slid in.
			Children.Add(profileInfo, new Rectangle(0, 1, 1, 0), AbsoluteLayoutFlags.All);
			Children.Add(reportPopup, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);

			MessagingCenter.Subscribe<App, Profile>(this, VideoTileReadyToPlay, OnVideoTileReadyToPlay);

			// Fires once after 6 s, past the 5-second threshold, so tiles start playing even if no
			// ready message arrives; returning false stops the timer repeating.
			Device.StartTimer(TimeSpan.FromMilliseconds(6000), () =>
			{
				OnVideoTileReadyToPlay(App.CurrentApp, null);
				return false;
			});
		}

		public Profile SelectedProfile
		{
			get { return (Profile)GetValue(SelectedProfileProperty); }
			set { SetValue(SelectedProfileProperty, value); }
		}

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();

			((DatingViewModel)BindingContext).HideDetailsAnimatedCommand = new Command<TileViewModel>(tileModel =>
			{
				// On Android the tiles were taken out of the layout when details were shown, so
				// they are put back before the player shrinks onto them.
				if (Device.OS == TargetPlatform.Android)
				{
					AddTilesToLayout();
				}

				// Navigation stays disabled from here until a later show animation completes.
				mainTabPage.LeftButtonEnabled = false;
				mainTabPage.RightButtonEnabled = false;

				// The tile is matched by its binding context; if none matches, nothing is animated
				// and the buttons stay disabled.
				var tileVideo = this.tiles.FirstOrDefault(p => p.Tile.BindingContext == tileModel);
				if (tileVideo != null)
				{
					MoveTileFromSelected(tileVideo, profilePlayer,
						() =>
						{
							profilePlayer.IsVisible = false;

							var viewModel = this.BindingContext as DatingViewModel;
							if (viewModel == null)
							{
								return;
							}
							viewModel.SelectedProfile.CurrentVideo = null;
							viewModel.SelectionCompleteCommand.Execute(null);
						});
					MoveVideoInfoFromScreen();
				}
			});

			((DatingViewModel)BindingContext).ShowDetailsCommand = new Command<TileViewModel>(tileModel =>
			{
				if (Device.OS == TargetPlatform.Android)
				{
					RemoveTilesFromLayout();
				}

				var tileVideo = this.tiles.FirstOrDefault(p => p.Tile.BindingContext == tileModel);
				if (tileVideo != null)
				{
					// Resets the like animation so a newly shown profile does not start in the
					// liked state.
					profileInfo.ResetAnimationToNotLiked();
					profilePlayer.IsVisible = true;

					tileVideo.Tile.MoveToFront();
					MoveTileToSelected(tileVideo, profilePlayer,
						() =>
						{
							mainTabPage.LeftButtonEnabled = true;
							mainTabPage.RightButtonEnabled = true;
							profilePlayer.IsVisible = true;

							var viewModel = this.BindingContext as DatingViewModel;
							if (viewModel == null)
							{
								return;
							}
							viewModel.SelectionCompleteCommand.Execute(null);
						});

					MoveVideoInfoIntoScreen();
				}
			});
		}

		private void OnVideoTileReadyToPlay(App sender, Profile profile)
		{
			// Too much time in mosaic. Videos are loaded one by one and we have to wait a longer time so we don't compare
			// all in case it's a slow connection.
			bool checkAllMosaic = (DateTime.Now - created).TotalSeconds > 5;

			// Check allowed status values to start playing a tile
			var allAllowed = tiles
				.All(p => p.ViewModel != null
						  && p.ViewModel.MosaicVisible
						  && (p.ViewModel.Status != VideoStatus.Loading
							  || p.ViewModel.CurrentVideo == null));

			// Start the playback if:
			// - no tile with a video is still loading
			// - or the loading has been for a long time and waiting more is not worth it
			if (checkAllMosaic || allAllowed)
			{
				// Only visible, paused tiles that have a video are started; tiles that are loading
				// or already playing are left alone.
				foreach (var datingVideo in tiles.Where(p => p.ViewModel != null
						  && p.ViewModel.MosaicVisible
						  && p.ViewModel.Status == VideoStatus.Paused
						  && p.ViewModel.CurrentVideo != null))
				{
					datingVideo.ViewModel.PlayCommand.Execute(null);
				}
			}
		}

		/// <summary>
		/// The first caller creates the cleanup task under a double-checked lock, awaits it and
		/// clears it. Any other caller awaits the running task and then calls itself again, so its
		/// own tile gets a separate cleanup pass. For example, if tiles A and B crash together, B
		/// waits for A's pass and then runs its own.
		/// </summary>
		private async void OnVideoTileOnTooManyVideosStarted(VideoTile tile)
		{
			if (cleanupCrashedVideosTask == null)
			{
				bool generatedCleanupTask = false;
				lock (lockObj)
				{
					if (cleanupCrashedVideosTask == null)
					{
						cleanupCrashedVideosTask = CleanupCrashedVideos(tile);
						generatedCleanupTask = true;
					}
				}
				if (generatedCleanupTask)
				{
					await cleanupCrashedVideosTask;
					cleanupCrashedVideosTask = null;
					return;
				}
			}

			await cleanupCrashedVideosTask;
			OnVideoTileOnTooManyVideosStarted(tile);
		}

		private object lockObj = new object();
		private Task cleanupCrashedVideosTask = null;

		/// <summary>
		/// Unstages the crashed tile's video and removes it from the layout. Each later tile still
		/// in the layout then moves into the slot freed before it. For example, if tile 1 (top
		/// right) crashes, tile 2 takes (1,0) and tile 3 takes tile 2's old slot (0,0.5).
		/// </summary>
		private async Task CleanupCrashedVideos(VideoTile tile)
		{
			var vTile = tiles
				.FirstOrDefault(x => x.Tile.VideoTile == tile);

			if (vTile != null)
			{
				await vTile.ViewModel.UnstageVideo();

				var move = new List<MoveTile>();

				var tileId = Array.IndexOf(this.tiles, vTile);
				Children.Remove(vTile.Tile);
				var from = vTile.Position;

				for (var i = tileId + 1; i < this.tiles.Length; i++)
				{
					if (Children.Contains(this.tiles[i].Tile))
					{
						var sourcePosition = this.tiles[i].Position;
						var moveTile = move.FirstOrDefault(x => x.DatingVideo == this.tiles[i]);
						if (moveTile == null)
						{
							move.Add(new MoveTile { DatingVideo = this.tiles[i], From = sourcePosition, To = from });
						}
						else
						{
							moveTile.To = sourcePosition;
						}
						// The tile takes the freed slot, and its old slot becomes the next free
						// one. Tiles not in the layout are skipped and keep their positions.
						this.tiles[i].Position = from;
						from = sourcePosition;
					}
				}

				var source = new TaskCompletionSource<int>();

				// The layout changes run on the main thread; completing the source lets the
				// awaiting cleanup, and any callers queued behind it, continue only after the
				// tiles have moved.
				Device.BeginInvokeOnMainThread(() =>
				{
					foreach (var moveTile in move)
					{
						Children.Remove(moveTile.DatingVideo.Tile);
						// Tiles landing in the left column (X of 0) may be swiped left, and tiles
						// in the right column right.
						moveTile.DatingVideo.ViewModel.AllowedSwipeDirection = moveTile.To.X == 0
							? SwipeGestureDirection.Left
							: SwipeGestureDirection.Right;
						// Removing and re-adding the tile is how the new bounds are applied.
						Children.Add(moveTile.DatingVideo.Tile, moveTile.To, AbsoluteLayoutFlags.All);
					}
					source.SetResult(move.Count);
				});
				await source.Task;
			}
		}

		private void CreateTiles()
		{
			tiles[0] = new DatingVideo(new Rectangle(0, 0, 0.5, TileHeight + HeightMargin));
			tiles[0].Tile.SetBinding<DatingViewModel>(BindingContextProperty, p => p.Video1);
			tiles[1] = new DatingVideo(new Rectangle(1, 0, 0.5, TileHeight + HeightMargin));
			tiles[1].Tile.SetBinding<DatingViewModel>(BindingContextProperty, p => p.Video2);

			// TileHeight/(1-TileHeight) is (1/3)/(2/3) = 0.5, and twice that is 1. With
			// proportional Y, the three rows sit at the top, middle and bottom.
			tiles[2] = new DatingVideo(new Rectangle(0, TileHeight / (1 - TileHeight), 0.5, TileHeight + HeightMargin));
			tiles[2].Tile.SetBinding<DatingViewModel>(BindingContextProperty, p => p.Video3);
			tiles[3] = new DatingVideo(new Rectangle(1, TileHeight / (1 - TileHeight), 0.5, TileHeight + HeightMargin));
			tiles[3].Tile.SetBinding<DatingViewModel>(BindingContextProperty, p => p.Video4);

			tiles[4] = new DatingVideo(new Rectangle(0, 2 * TileHeight / (1 - TileHeight), 0.5, TileHeight + HeightMargin));
			tiles[4].Tile.SetBinding<DatingViewModel>(BindingContextProperty, p => p.Video5);
			tiles[5] = new DatingVideo(new Rectangle(1, 2 * TileHeight / (1 - TileHeight), 0.5, TileHeight + HeightMargin));
			tiles[5].Tile.SetBinding<DatingViewModel>(BindingContextProperty, p => p.Video6);

			if (Device.OS == TargetPlatform.Android)
			{
				foreach (var datingVideo in tiles)
				{
					// Only Android tiles report too many started videos.
					datingVideo.Tile.VideoTile.TooManyVideosStartedEvent = OnVideoTileOnTooManyVideosStarted;
				}
			}
		}

		private class DatingVideo
		{
			public DatingVideo(Rectangle rectangle)
			{
				Position = rectangle;
				Tile = new Tile();
			}

			public Tile Tile { get; private set; }

			public Rectangle Position { get; set; }

			/// <summary>
			/// Null when the binding context is not a TileViewModel; the playback and cleanup
			/// checks test for this.
			/// </summary>
			public TileViewModel ViewModel { get { return Tile.BindingContext as TileViewModel; } }
		}

		private void AddTilesToLayout()
		{
			foreach (var datingVideo in tiles)
			{
				// Crashed tiles are skipped, so a tile removed by cleanup stays out when the tiles
				// are re-added.
				if (!datingVideo.Tile.VideoTile.IsVideoCrashed)
				{
					Children.Add(datingVideo.Tile, datingVideo.Position, AbsoluteLayoutFlags.All);
				}
			}
		}

		private void RemoveTilesFromLayout()
		{
			foreach (var datingVideo in tiles)
			{
				Children.Remove(datingVideo.Tile);
			}
		}

		private ProfileInfo CreateProfileInfo()
		{
			var profileInfo = new ProfileInfo
			{
				BackgroundColor = (Color)Application.Current.Resources["LightGreyColor"],
				IsVisible = false
			};
			profileInfo.SetBinding<DatingViewModel>(BindingContextProperty, p => p.SelectedProfile);

			return profileInfo;
		}

		private SelectedVideoPlayer CreateProfilePlayer()
		{
			var profilePlayer = new SelectedVideoPlayer
			{
				IsVisible = false
			};
			profilePlayer.SetBinding<DatingViewModel>(BindingContextProperty, p => p.SelectedProfile);

			return profilePlayer;
		}

		private ReportPopup CreateReportPopup()
		{
			var reportPopup = new ReportPopup
			{
				Title = AppResources.ReportPopupTitle
			};
			reportPopup.SetBinding<DatingViewModel>(BindingContextProperty, p => p.ReportProfile);

			return reportPopup;
		}

		private void MoveVideoInfoIntoScreen()
		{
			profileInfo.IsVisible = true;
			// The panel fills the height left below the player; for example, a player height of
			// 0.6 gives 0.4.
			double next = 1 - detailVideoHeight;
			MoveOnAbsoluteLayout(profileInfo, AnimationDuration, new Rectangle(0, 1, 0, 0),
				new Rectangle(0, 1, 1, next));
		}

		private void MoveVideoInfoFromScreen()
		{
			double next = 1 - detailVideoHeight;
			MoveOnAbsoluteLayout(profileInfo, AnimationDuration, new Rectangle(0, 1, 1, next),
				new Rectangle(0, 1, 1, 0), () => { profileInfo.IsVisible = false; });
		}

		private void MoveTileToSelected(DatingVideo tile, View element, Action finished = null)
		{
			// The player starts at the tapped tile's current rectangle, which may have shifted
			// during crash cleanup, and grows to the top band.
			MoveOnAbsoluteLayout(element, AnimationDuration, tile.Position,
				 new Rectangle(0, 0, 1, detailVideoHeight + HeightMargin), () =>
				 {
					 if (finished != null)
					 {
						 finished();
					 }
				 });
		}

		private void MoveTileFromSelected(DatingVideo tile, View element, Action finished = null)
		{
			// The player shrinks back to the tile's current position, the reverse of
			// MoveTileToSelected.
			MoveOnAbsoluteLayout(element, AnimationDuration, new Rectangle(0, 0, 1, detailVideoHeight + HeightMargin),
				tile.Position,
				() =>
				{
					if (finished != null)
					{
						finished();
					}
				});
		}

		private void MoveOnAbsoluteLayout(VisualElement element, uint durationInMilliseconds, Rectangle start, Rectangle end,
			Action finished = null)
		{
			var tcs = new TaskCompletionSource<bool>();
			// Linear interpolation of each rectangle component; at progress 0.5 each component is
			// halfway between start and end. The easing curve is applied to the progress value
			// before it reaches this function.
			Func<double, Rectangle> computeBounds = progress => new Rectangle(start.X + ((end.X - start.X) * progress),
				start.Y + ((end.Y - start.Y) * progress),
				start.Width + ((end.Width - start.Width) * progress),
				start.Height + ((end.Height - start.Height) * progress));
			// A fresh name for each call keeps this animation separate from any other move already
			// running on the same element. Frames are every 16 ms, and the finished callback runs
			// after the completion source is set.
			new Animation(value => AbsoluteLayout.SetLayoutBounds(element, computeBounds(value)), 0, 1, Easing.CubicInOut)
				.Commit(element, "MoveAnimation" + Guid.NewGuid().ToString(), 16, durationInMilliseconds, null, (f, a) =>
				{
					tcs.SetResult(a);
					if (finished != null)
					{
						finished();
					}
				});
		}
	}
}
