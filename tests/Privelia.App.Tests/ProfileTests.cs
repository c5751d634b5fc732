/*
 * Walks a new user through the profile setup of the running app: the instruction page, the
 * personal profile wizard, recording, trimming, re-recording, reordering and deleting scenes,
 * uploading the profile video, and viewing one's own accepted profile. AppSession helpers such as
 * FillInProfile and RecordScene return the objects the tests then check, while Tap, Touch and
 * Answer drive the pages. Results are compared in those view models and, through LogInOnService
 * and Call, on the service.
 */
namespace Privelia.App.Tests
{
    using System;
    using System.Linq;
    using System.Net.Http;
    using System.Threading.Tasks;
    using Privelia.Mobile.Forms;
    using Privelia.Mobile.Forms.Controls;
    using Privelia.Mobile.Forms.Controls.Players;
    using Privelia.Mobile.Forms.Controls.ProfileVideo;
    using Privelia.Mobile.Forms.Pages;
    using Privelia.Mobile.Forms.Pages.ProfileVideo;
    using Privelia.Mobile.Forms.Pages.ProfileWizard;
    using Privelia.Mobile.Forms.Resources;
    using Privelia.Mobile.Forms.ViewModels;
    using Privelia.Mobile.Forms.ViewModels.Dating;
    using Privelia.Mobile.Forms.ViewModels.VideoEditing;
    using Privelia.Mobile.GlobalResources;
    using Xamarin.Forms;
    using Xamarin.Forms.Platform.Android;
    using Xunit;

    /// <summary>
    /// The instructions, the personal profile, the scenes and the upload of the profile video, and one's own profile.
    /// </summary>
    public class ProfileTests
    {
        [Fact]
        public async Task InstructionsShowTheVersionAndNextOpensTheWizard()
        {
            using (var app = new AppSession())
            {
                var carousel = await app.StartAsNewUser("Ann");

                // The instruction page shows the app version in the AppVersion label.
                Assert.Equal("1.0", app.Find<Label>("AppVersion").Text);
                app.Tap("NextButton");
                // Next must show the wizard with the personal profile view model bound.
                app.WaitFor(() => (Application.Current.ShownPage as WizardPage)?.BindingContext as PersonalProfileViewModel);
            }
        }

        [Fact]
        public async Task PersonalProfileIsCreatedInTheWizardAfterItsValidationMessages()
        {
            using (var app = new AppSession())
            {
                await app.StartAsNewUser("Ben");
                app.OpenWizard();
                // Saving the empty profile gives one alert whose text holds both the city and the
                // description message; it is closed with the close button.
                app.Tap("SaveChangesButton");
                var message = app.Answer(AppResources.CloseButton);
                Assert.Contains(AppResources.CityRequired, message);
                Assert.Contains(AppResources.DescriptionRequired, message);
                var details = app.ShownControl<PersonalProfileDetailsControl>();
                // Reads, on the UI thread, the one label in the details layout that starts with
                // "Age to "; Single throws if there is none or more than one.
                Func<string> ageToLabel = () => UiThread.Invoke(() => ((StackLayout)details.Content).Children.OfType<Label>().Single(l => l.Text.StartsWith("Age to ")).Text);
                var ageFirst = ageToLabel();
                // Touching the age range slider from 0.999 to 0.6 must change that label, and the
                // label's number must be what the service stores as PreferredAgeEnd.
                app.Touch((RangeSlider)details.FindByName("AgeRange"), 0.999f, 0.6f);
                var ageTo = ageToLabel();

                app.FillInProfile("Gent", "Runner and reader.");
                // The profile is read back with a fresh service token for the same user.
                var profile = await app.Call("profiles/getpersonalprofile", null, await app.LogInOnService("Ben"));
                Assert.Equal("Gent", (string)profile["Entity"]["City"]);
                Assert.Equal("Runner and reader.", (string)profile["Entity"]["Description"]);
                Assert.Equal("Age to " + (int)profile["Entity"]["PreferredAgeEnd"], ageTo);
                Assert.NotEqual(ageFirst, ageTo);
            }
        }

        [Fact]
        public async Task RecordingASceneInTheOtherCameraFillsIt()
        {
            using (var app = new AppSession())
            {
                await app.StartAsNewUser("Cas");
                app.OpenWizard();
                var video = app.FillInProfile("Gent", "Climber.");

                // switchCamera: true records the first scene with the other camera.
                var edit = app.RecordScene(1, 600, switchCamera: true);

                // The scene length is only checked to lie between 0.5 and 3; as the only scene it
                // is also the total, and it sits at position 1.
                Assert.InRange(edit.CurrentSceneTime, 0.5, 3);
                Assert.Equal(edit.CurrentSceneTime, edit.TotalTime);
                Assert.Equal(1, edit.VideoScene.Position);
            }
        }

        [Fact]
        public async Task EditingASceneTrimsRecordsAgainAndDeletesIt()
        {
            using (var app = new AppSession())
            {
                await app.StartAsNewUser("Dora");
                app.OpenWizard();
                var video = app.FillInProfile("Gent", "Baker.");
                var edit = app.RecordScene(1, 1000);
                // The first recording's length is kept to tell the shorter re-recording apart
                // later.
                var recorded = edit.VideoDuration;

                app.Tap("PlayButton");
                // Playback is started and confirmed before the trim handles are moved.
                app.WaitFor(() => edit.Status == VideoStatus.Playing);
                var trim = app.Find<RangeSlider>("TrimSlider");
                // Worked example: the touches from 0 to 0.25 and from 0.999 to 0.75 must give, for
                // a recording of 4, a start of 1 and an end of 3, so the scene keeps 2, half the
                // recording, each checked to one decimal.
                app.Touch(trim, 0f, 0.25f);
                app.Touch(trim, 0.999f, 0.75f);
                Assert.Equal(recorded / 4, edit.StartPosition, 1);
                Assert.Equal(recorded * 3 / 4, edit.EndPosition, 1);
                Assert.Equal(recorded / 2, edit.CurrentSceneTime, 1);

                // Recording again needs a Yes; the new recording is shorter, and the scene time
                // must then cover the whole new video, so the earlier trim is not carried over.
                app.Tap("RecordButton");
                app.Answer(AppResources.YesButton);
                app.RecordOnShownPage(200);
                app.WaitFor(() => app.ShownPage is SceneEditPage && edit.VideoDuration < recorded);
                Assert.Equal(edit.VideoDuration, edit.CurrentSceneTime);

                // Deleting, confirmed with Yes, returns to the wizard with the first scene empty
                // and no scene time left.
                app.Tap("DeleteButton");
                app.Answer(AppResources.YesButton);
                app.WaitFor(() => app.ShownPage is WizardPage);
                Assert.False(video.Scene1.IsFilled);
                Assert.Equal(0, video.TotalSceneTime);
            }
        }

        [Fact]
        public async Task ProfileVideoScenesAreReorderedByDraggingPreviewedAndExplained()
        {
            using (var app = new AppSession())
            {
                await app.StartAsNewUser("Eva");
                app.OpenWizard();
                var video = app.FillInProfile("Gent", "Singer.");
                // Four scenes are recorded with growing lengths, returning to the wizard after
                // each with the left button.
                for (var tile = 1; tile <= 4; tile++)
                {
                    app.RecordScene(tile, 100 * tile);
                    app.TapLeftButton();
                    app.WaitFor(() => app.ShownPage is WizardPage);
                }

                // The first scene object is held before the drag so its new position can be read
                // after the reorder.
                var first = video.Scene1.VideoScene;
                // Dragging the first circle from 0.5 to 1.5 swaps it with the second: it moves to
                // position 2 and the second scene to 1, and the four positions stay 1 to 4, each
                // once.
                app.Touch(app.SceneCircle(1), 0.5f, 1.5f);
                app.WaitFor(() => first.Position == 2);
                Assert.Equal(1, video.Scene2.Position);
                Assert.Equal(new[] { 1, 2, 3, 4 }, video.Scenes.Select(s => s.Position).OrderBy(p => p));

                // The preview must reach the same total scene time as the wizard's video; the
                // instructions button must open the video instruction page.
                app.TapIn<PersonalProfileVideoControl>("PreviewButton");
                var preview = app.WaitFor(() => app.ShownPage?.BindingContext as VideoPreviewViewModel);
                app.WaitFor(() => preview.TotalSceneTime == video.TotalSceneTime);
                app.TapLeftButton();
                app.WaitFor(() => app.ShownPage is WizardPage);
                app.TapIn<PersonalProfileVideoControl>("InstructionsButton");
                app.WaitFor(() => app.ShownPage?.BindingContext as VideoInstructionViewModel);
            }
        }

        [Fact]
        public async Task UploadedProfileVideoIsAccepted()
        {
            using (var app = new AppSession())
            {
                await app.StartAsNewUser("Fien");
                app.OpenWizard();
                var video = app.FillInProfile("Gent", "Diver.");
                // Four scenes of equal length are recorded before saving.
                for (var tile = 1; tile <= 4; tile++)
                {
                    app.RecordScene(tile, 1900);
                    app.TapLeftButton();
                    app.WaitFor(() => app.ShownPage is WizardPage);
                }

                app.Tap("SaveChangesButton");
                // Saving uploads the video, confirmed by the received message, and lands on the
                // main tab page with the video accepted in both the app's status and the
                // service's.
                Assert.Equal(AppResources.VideoReceivedMessage, app.Answer(AppResources.OkButton));
                app.WaitFor(() => app.ShownPage is MainTabPage);
                Assert.True(App.CurrentApp.ProfileStatus.IsProfileVideoAccepted);
                var token = await app.LogInOnService("Fien");
                var status = await app.Call("profiles/profilestatus", null, token);
                Assert.True((bool)status["Entity"]["IsProfileVideoAccepted"]);
                using (var http = new HttpClient())
                {
                    // The clip at FullVideoUrl is fetched as text; its fourth semicolon-separated
                    // field divided by 1000 must match the total scene time to two decimals.
                    var clip = await http.GetStringAsync((string)(await app.Call("profiles/getpersonalprofile", null, token))["Entity"]["FullVideoUrl"]);
                    Assert.Equal(video.TotalSceneTime, int.Parse(clip.Split(';')[3]) / 1000.0, 2);
                }
            }
        }

        [Fact]
        public async Task MyOwnProfileShowsMyVideoAndDescription()
        {
            using (var app = new AppSession())
            {
                await app.StartWithAcceptedVideo("Gus");
                // An alert shown after the start is dismissed before the menu tab is tapped.
                app.Answer(AppResources.OkButton);

                // The menu path goes through the profile item to the show-my-profile item.
                app.TapTab("tapMenu");
                app.TapMenuItem(AppResources.ProfileMenuItem);
                app.TapMenuItem(AppResources.ShowMyProfileMenuItem);
                var profile = app.WaitFor(() => (app.ShownPage as ProfilePage)?.BindingContext as ProfileViewModel);

                Assert.Equal("Gus", profile.Profile.FirstName);
                Assert.Equal("Hi, I am Gus", profile.Profile.Description);
                // The page must show the user's own name and description and an mp4 video url, and
                // its player must advance past 0.1.
                Assert.EndsWith(".mp4", profile.Profile.FullVideoUrl);
                var player = app.FindShown<VideoProfilePlayer>();
                app.WaitFor(() => player.Progress > 0.1);
            }
        }

        [Fact]
        public async Task TrimmedSceneTimeCountsInTheProfileVideo()
        {
            using (var app = new AppSession())
            {
                await app.StartAsNewUser("Hans");
                app.OpenWizard();
                var video = app.FillInProfile("Gent", "Sailor.");
                // Worked example: touches from 0 to 0.5 and from 0.999 to 0.75 set start and end
                // at half and three quarters of the duration; for a duration of 4 that keeps 2 to
                // 3, a scene time of 1, a quarter.
                var edit = app.RecordScene(1, 2400);
                app.Touch(app.Find<RangeSlider>("TrimSlider"), 0f, 0.5f);
                app.Touch(app.Find<RangeSlider>("TrimSlider"), 0.999f, 0.75f);
                var trimmed = edit.CurrentSceneTime;
                app.TapLeftButton();
                app.WaitFor(() => app.ShownPage is WizardPage);

                // Back in the wizard the trimmed time is the video's whole scene time, and the
                // scene keeps its selection start at half the duration.
                Assert.Equal(edit.VideoDuration / 4, trimmed, 1);
                Assert.Equal(trimmed, video.TotalSceneTime, 3);
                Assert.Equal(edit.VideoDuration / 2, video.Scene1.VideoScene.SelectionStart, 1);

                // After a restart the scene is opened again from its circle; once the trim slider
                // has a renderer, the view model must show the same start and end as before the
                // restart.
                app.Start();
                app.Touch(app.SceneCircle(1), 0.5f, 0.5f);
                var again = app.WaitFor(() => (app.ShownPage as SceneEditPage)?.BindingContext as SceneEditViewModel);
                var slider = app.Find<RangeSlider>("TrimSlider");
                app.WaitFor(() => Platform.GetRenderer(slider));
                Assert.Equal(edit.VideoDuration / 2, again.StartPosition, 1);
                Assert.Equal(edit.VideoDuration * 3 / 4, again.EndPosition, 1);
            }
        }

        [Fact]
        public async Task TooShortVideoIsNotUploaded()
        {
            using (var app = new AppSession())
            {
                await app.StartAsNewUser("Ilse");
                app.OpenWizard();
                app.FillInProfile("Gent", "Potter.");
                // A single short scene: saving is refused with the too-short message, the service
                // has no profile video, and the wizard stays shown.
                app.RecordScene(1, 300);
                app.TapLeftButton();
                app.WaitFor(() => app.ShownPage is WizardPage);

                app.Tap("SaveChangesButton");
                Assert.Equal(string.Format(AppResources.VideoAlertToShortMessage, 7), app.Answer(AppResources.OkButton));
                var status = await app.Call("profiles/profilestatus", null, await app.LogInOnService("Ilse"));
                Assert.False((bool)status["Entity"]["HasProfileVideo"]);
                Assert.IsType<WizardPage>(app.ShownPage);
            }
        }

        [Fact]
        public async Task RecordingWithoutAFreeCameraSaysSo()
        {
            using (var app = new AppSession())
            {
                await app.StartAsNewUser("Jan");
                app.OpenWizard();
                app.FillInProfile("Gent", "Farmer.");
                // Cameras 0 and 1 are opened here so that the app cannot get one when the scene
                // circle is touched.
                var back = Android.Hardware.Camera.Open(0);
                var front = Android.Hardware.Camera.Open(1);
                try
                {
                    app.Touch(app.SceneCircle(1), 0.5f, 0.5f);
                    Assert.Equal(ErrorMessages.Could_not_load_a_camera, app.Answer(AppResources.OkButton));
                }
                finally
                {
                    // Released in finally, so the recording below, and later tests, can open the
                    // cameras again.
                    back.Release();
                    front.Release();
                }

                // With the cameras free, recording on the page still shown must give the scene a
                // video.
                app.RecordOnShownPage(300);
                app.WaitFor(() => (app.ShownPage?.BindingContext as SceneEditViewModel)?.HasVideo == true);
            }
        }
    }
}
