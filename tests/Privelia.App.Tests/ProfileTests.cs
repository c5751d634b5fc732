namespace Privelia.App.Tests
{
    using System.Linq;
    using System.Threading.Tasks;
    using Privelia.Mobile.Forms;
    using Privelia.Mobile.Forms.Controls;
    using Privelia.Mobile.Forms.Pages;
    using Privelia.Mobile.Forms.Pages.ProfileVideo;
    using Privelia.Mobile.Forms.Pages.ProfileWizard;
    using Privelia.Mobile.Forms.Resources;
    using Privelia.Mobile.Forms.ViewModels;
    using Privelia.Mobile.Forms.ViewModels.VideoEditing;
    using Xamarin.Forms;
    using Xunit;

    /// <summary>
    /// Jobs 8 to 14: the instructions, the personal profile, the scenes and the upload of the profile video, and one's own profile.
    /// </summary>
    public class ProfileTests
    {
        [Fact]
        public async Task InstructionsShowTheVersionAndNextOpensTheWizard()
        {
            using (var app = new AppSession())
            {
                var carousel = await app.StartAsNewUser("Ann");

                Assert.Equal("1.0", app.Find<Label>("AppVersion").Text);
                app.Tap("NextButton");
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
                app.Tap("SaveChangesButton");
                var message = app.Answer(AppResources.CloseButton);
                Assert.Contains(AppResources.CityRequired, message);
                Assert.Contains(AppResources.DescriptionRequired, message);

                app.FillInProfile("Gent", "Runner and reader.");
                var profile = await app.Call("profiles/getpersonalprofile", null, await app.LogInOnService("Ben"));
                Assert.Equal("Gent", (string)profile["Entity"]["City"]);
                Assert.Equal("Runner and reader.", (string)profile["Entity"]["Description"]);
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

                var edit = app.RecordScene(1, 600, switchCamera: true);

                Assert.InRange(edit.CurrentSceneTime, 0.5, 3);
                Assert.Equal(edit.CurrentSceneTime, edit.TotalTime);
                Assert.Equal(1, edit.VideoScene.Position);
            }
        }
    }
}
