namespace Privelia.Mobile.Forms.Controls.Dating
{
    using Privelia.Mobile.Forms.ViewModels.Dating;
    using Xamarin.Forms;

    /// <summary>
    /// A tile of the dating mosaic bound to a <see cref="TileViewModel"/>.
    /// </summary>
    public class Tile : ContentView
    {
        private readonly VideoTile videoTile;

        /// <summary>
        /// Initializes a new instance of the <see cref="Tile"/> class.
        /// </summary>
        public Tile()
        {
            this.videoTile = new VideoTile();
            // These bindings resolve against the tile's BindingContext, a TileViewModel. The
            // command, progress and status bindings run OneWayToSource, so the renderer's values
            // are pushed into the view model; this is how TileViewModel.PlayCommand gets its
            // value.
            this.videoTile.SetBinding<TileViewModel>(VideoTile.CurrentVideoProperty, p => p.CurrentVideo);
            this.videoTile.SetBinding<TileViewModel>(VideoTile.MosaicVisibleProperty, p => p.MosaicVisible);
            this.videoTile.SetBinding<TileViewModel>(IsVisibleProperty, p => p.HasProfile);
            this.videoTile.SetBinding<TileViewModel>(VideoTile.PlayPauseCommandProperty, p => p.PlayCommand);
            this.videoTile.SetBinding<TileViewModel>(VideoTile.ReplayCommandProperty, p => p.ReplayCommand);
            this.videoTile.SetBinding<TileViewModel>(VideoTile.ProgressProperty, p => p.Progress);
            this.videoTile.SetBinding<TileViewModel>(VideoTile.StatusProperty, p => p.Status);
            this.videoTile.SetBinding<TileViewModel>(GestureBox.SwipeCommandProperty, p => p.SwipeCommand);
            this.videoTile.SetBinding<TileViewModel>(GestureBox.TapCommandProperty, p => p.TappedCommand);
            this.videoTile.SetBinding<TileViewModel>(GestureBox.AllowedSwipeDirectionProperty, p => p.AllowedSwipeDirection);
            this.Content = this.videoTile;
        }

        /// <summary>
        /// Gets the tile's video.
        /// </summary>
        public VideoTile VideoTile
        {
            get { return this.videoTile; }
        }

        /// <summary>
        /// Shows the tile above the other children of its layout.
        /// </summary>
        public void MoveToFront()
        {
            // Does nothing when the tile is not inside a Layout, for example while the Android
            // mosaic has its tiles removed.
            var layout = this.Parent as Layout;
            if (layout != null)
            {
                layout.RaiseChild(this);
            }
        }
    }
}
