/*
 * Tests the Android code against the DeviceFixture that xUnit creates once for the class: the
 * account cache, the file service that maps names into the fixture's app folder, video recording
 * into a scene, swipe detection in the tile renderer, and the main activity's start. Tests that
 * build Forms elements or renderers run their body through UiThread.Invoke. The fixture's folder,
 * resolver and Forms context are shared by every test here, so the cache test empties the cache
 * both before and after its checks.
 */
namespace Privelia.Mobile.Droid.Tests
{
    using System;
    using System.IO;
    using System.Threading;
    using Android.Views;
    using Privelia.Mobile.Droid.Renderers;
    using Privelia.Mobile.Droid.Services;
    using Privelia.Mobile.Droid.Views;
    using Privelia.Mobile.Forms.Controls.Dating;
    using Privelia.Mobile.Forms.Pages;
    using Privelia.Mobile.Model;
    using Xamarin.Forms;
    using Xamarin.Forms.Platform.Android;
    using Xamarin.Forms.Xaml;
    using Xunit;

    /// <summary>
    /// The Android part's own code: platform services, native views and renderers, and the app's start.
    /// </summary>
    public class DroidTests : IClassFixture<DeviceFixture>
    {
        /// <summary>
        /// The shared fixture; its AppFolder is the folder LocalFileService is expected to resolve
        /// names into.
        /// </summary>
        private readonly DeviceFixture device;

        public DroidTests(DeviceFixture device)
        {
            this.device = device;
        }

        [Fact]
        public void AccountCacheReturnsTheAccountSavedLast()
        {
            var cache = new LocalAccountCacheService();
            // Emptying first keeps accounts saved earlier in the shared folder from deciding which
            // account is current.
            cache.DeleteAll();
            cache.SaveAccountDetails(new AccountDetails { Id = Guid.NewGuid(), UserId = "anna", EmailAddress = "anna@example.com", AuthenticationToken = "t1" });
            cache.SaveAccountDetails(new AccountDetails { Id = Guid.NewGuid(), UserId = "bert", EmailAddress = "bert@example.com", AuthenticationToken = "t2" });

            // A second instance must see what the first saved, so the current account has to come
            // from shared storage and not from the saving instance alone.
            var current = new LocalAccountCacheService().GetCurrentAccountDetails();
            Assert.Equal("bert", current.UserId);
            Assert.Equal("t2", current.AuthenticationToken);

            // Once the last-saved account is deleted, the one saved before it is current again;
            // after DeleteAll there is none, and the getter answers null.
            cache.DeleteAccount("bert");
            Assert.Equal("anna", cache.GetCurrentAccountDetails().UserId);
            cache.DeleteAll();
            Assert.Null(cache.GetCurrentAccountDetails());
        }

        [Fact]
        public void LocalFilesAreKeptInTheAppFolder()
        {
            var files = new LocalFileService();
            var path = files.GetLocalFileName("scene.mp4");
            // A bare name is combined with AppFolder, the Documents folder under the HOME that the
            // fixture set.
            Assert.Equal(Path.Combine(this.device.AppFolder, "scene.mp4"), path);
            // The diagnostics file and the SQLite file resolve to the same path.
            Assert.Equal(files.GetLocalFileName(files.SqliteFilename), files.GetDiagnosticsFileName());

            File.WriteAllText(path, "video");
            Assert.True(files.LocalFileExists(path));
            Assert.True(files.SafeDeleteFile(path));
            Assert.False(files.LocalFileExists(path));
            // Deleting a file that is already gone still answers true, so true means the file is
            // absent, not that this call removed it.
            Assert.True(files.SafeDeleteFile(path));
        }

        [Fact]
        public void RecordingFillsTheScene()
        {
            var scene = new VideoScene { Id = Guid.NewGuid() };
            // The scene is set before recording, since stopping the recording is what fills it in.
            var view = new VideoRecordView(this.device.Activity) { VideoScene = scene };

            view.SwitchRecording();
            Assert.True(view.IsRecording);
            // About 300 ms of recording, so the stored duration falls in the 0.3 to 5 second range
            // checked below.
            Thread.Sleep(300);
            view.SwitchRecording();

            Assert.False(view.IsRecording);
            // After the second switch the scene names its file from its Id, the file exists in the
            // app folder, and the selection spans the whole clip from 0 to the duration.
            Assert.Equal("scene" + scene.Id + ".mp4", scene.Filename);
            Assert.True(File.Exists(new LocalFileService().GetLocalFileName(scene.Filename)));
            Assert.InRange(scene.VideoDuration, 0.3, 5);
            Assert.Equal(0, scene.SelectionStart);
            Assert.Equal(scene.VideoDuration, scene.SelectionEnd);
        }

        [Fact]
        public void DraggingATilePastAThirdOfItsWidthSwipesIt()
        {
            UiThread.Invoke(() =>
            {
                // A fresh Application holding the DarkestColor and WhiteColor resources, set
                // before the tile and its renderer are made.
                Application.Current = new Application();
                Application.Current.Resources["DarkestColor"] = Color.Black;
                Application.Current.Resources["WhiteColor"] = Color.Red;
                var swipes = 0;
                var tile = new VideoTile { AllowedSwipeDirection = SwipeGestureDirection.Left, SwipeCommand = new Command(() => swipes++) };
                var renderer = new VideoTileRenderer();
                renderer.SetElement(tile);
                // A width of 300 puts a third of the tile at 100 units.
                renderer.Layout(0, 0, 300, 300);

                // From 250 to 180 is 70 units, under a third, so nothing fires; from 250 to 140 is
                // 110 units leftwards, the allowed direction, so SwipeCommand runs once.
                Drag(renderer, 250, 180);
                Assert.Equal(0, swipes);
                Drag(renderer, 250, 140);
                Assert.Equal(1, swipes);
                // After the swipe the native control is back at x 0.
                Assert.Equal(0, renderer.Control.GetX());
            });
        }

        [Fact]
        public void MainActivityStartsOnTheStartPage()
        {
            // The activity is taken through create, start and resume in that order on the UI
            // thread and returned for the checks below.
            var activity = UiThread.Invoke(() =>
            {
                var main = new MainActivity();
                main.PerformCreate(null);
                main.PerformStart();
                main.PerformResume();
                return main;
            });

            // The page is checked in a separate Invoke, after the block that started the activity
            // has returned.
            UiThread.Invoke(() =>
            {
                var page = Assert.IsType<AppStartPage>(Application.Current.ShownPage);
                var renderer = Platform.GetRenderer(page);
                Assert.IsType<GradientContentPageRenderer>(renderer);
                // The start page's native view group hangs directly in the activity's content view
                // and is attached to the window.
                Assert.Same(activity.ContentView, renderer.ViewGroup.Parent);
                Assert.True(renderer.ViewGroup.IsAttachedToWindow);

                var login = (ButtonFontRenderer)Platform.GetRenderer(page.FindByName<Button>("LoginButton"));
                Assert.Equal("Log in", login.Control.Text);
            });
        }

        /// <summary>
        /// Builds one horizontal gesture at y 100: down at fromX, a move halfway, a move to toX and
        /// up at toX, at 0, 50, 100 and 150 ms; for 250 to 140 the halfway point is 195.
        /// </summary>
        private static void Drag(VideoTileRenderer renderer, float fromX, float toX)
        {
            renderer.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, fromX, 100, MetaKeyStates.None));
            renderer.DispatchTouchEvent(MotionEvent.Obtain(0, 50, MotionEventActions.Move, (fromX + toX) / 2, 100, MetaKeyStates.None));
            renderer.DispatchTouchEvent(MotionEvent.Obtain(0, 100, MotionEventActions.Move, toX, 100, MetaKeyStates.None));
            renderer.DispatchTouchEvent(MotionEvent.Obtain(0, 150, MotionEventActions.Up, toX, 100, MetaKeyStates.None));
        }
    }
}
