/*
 * Layers a profile video with its playback overlays and binds every piece to a
 * ProfileVideoViewModel inherited as binding context. The player fills the whole area, a thin
 * progress bar sits near the bottom, a loading spinner is centred, and a full-size tap container
 * on top holds the pause image. Tapping anywhere runs PlayCommand, the same command the player
 * uses for play and pause. Progress and Status flow from the player into the view model, which
 * then drives the progress bar and the overlay image.
 */
using System;
using Privelia.Mobile.Forms.Controls.Players;
using Privelia.Mobile.Forms.Converters;
using Privelia.Mobile.Forms.ViewModels.Dating;
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.Controls.Dating
{
    public class SelectedVideoPlayer : AbsoluteLayout
    {
        readonly VideoProfilePlayer videoPlayer;

        public SelectedVideoPlayer()
        {
            HorizontalOptions = LayoutOptions.Fill;
            VerticalOptions = LayoutOptions.Fill;

            videoPlayer = new VideoProfilePlayer
            {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,
            };

            var progressBar = new ProgressBar();

            // The WhiteColor key must exist in the application resources, or the indexer lookup
            // throws.
            var activityIndicator = new ActivityIndicator
            {
                Color = (Color) Application.Current.Resources["WhiteColor"],
                IsVisible = true,
            };

            var tapGesture = new TapGestureRecognizer();

            // The container spans the whole area and is added last, so it sits above the player
            // and catches taps anywhere on it.
            var container = new StackLayout();
            container.GestureRecognizers.Add(tapGesture);

            var playImage = new Image
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Source = "pausewhite.png",
                IsVisible = false,
            };

            container.Children.Add(playImage);

            // Both the running state and the visibility follow IsLoading, so the spinner
            // disappears when nothing is loading.
            activityIndicator.SetBinding(ActivityIndicator.IsRunningProperty, (ProfileVideoViewModel p) => p.IsLoading);
            activityIndicator.SetBinding(IsVisibleProperty, (ProfileVideoViewModel p) => p.IsLoading);

            playImage.SetBinding(IsVisibleProperty, (ProfileVideoViewModel p) => p.IsPaused);
            // The converter maps Progress to the image source, so the picture shown can change as
            // playback advances.
            playImage.SetBinding(Image.SourceProperty, (ProfileVideoViewModel p) => p.Progress, 
                                 converter: new VideoProgressToPauseOrReplayConverter());

            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, (ProfileVideoViewModel p) => p.PlayCommand);

            videoPlayer.SetBinding(VideoProfilePlayer.CurrentVideoProperty, (ProfileVideoViewModel p) => p.CurrentVideo);
            videoPlayer.SetBinding(VideoPlayer.PlayPauseCommandProperty, (ProfileVideoViewModel p) => p.PlayCommand);
            videoPlayer.SetBinding(VideoPlayer.ReplayCommandProperty, (ProfileVideoViewModel p) => p.ReplayCommand);
            // OneWayToSource makes the player write Progress and Status into the view model and
            // never read them back; the bar and the image then read Progress from there.
            videoPlayer.SetBinding(VideoPlayer.ProgressProperty, (ProfileVideoViewModel p) => p.Progress, BindingMode.OneWayToSource);
            videoPlayer.SetBinding(VideoPlayer.StatusProperty, (ProfileVideoViewModel p) => p.Status, BindingMode.OneWayToSource);

            progressBar.SetBinding(ProgressBar.ProgressProperty, (ProfileVideoViewModel p) => p.Progress);

            // With AbsoluteLayoutFlags.All, every value is a proportion. For example, the progress
            // bar is 80% wide and 3% tall, centred horizontally and placed 90% of the way down the
            // free vertical space.
            Children.Add(videoPlayer, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);
            Children.Add(progressBar, new Rectangle(.5, .9, .8, .03), AbsoluteLayoutFlags.All);
            Children.Add(activityIndicator, new Rectangle(.5, .5, .2, .2), AbsoluteLayoutFlags.All);
            Children.Add(container, new Rectangle(.5, .5, 1, 1), AbsoluteLayoutFlags.All);
        }

        public VideoProfilePlayer Player
        {
            get { return videoPlayer; }
        }
    }
}
