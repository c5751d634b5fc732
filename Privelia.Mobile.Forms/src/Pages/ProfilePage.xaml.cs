/*
 * Builds the profile screen in code with proportional AbsoluteLayout bounds: a video player at the
 * top, profile info filling the rest below it, and a report popup covering the whole page. The
 * video's height fraction comes from the device and is capped at 0.6. The video and info controls
 * bind to the ProfileViewModel's ProfileVideoViewModel, and the popup binds to ReportProfile.
 */
using Privelia.Mobile.Forms.Controls;
using Privelia.Mobile.Forms.Controls.Dating;
using Privelia.Mobile.Forms.Extensions;
using Privelia.Mobile.Forms.Resources;
using Privelia.Mobile.Forms.ViewModels.Dating;
using Privelia.Mobile.Services.Contracts;
using Xamarin.Forms;
using XLabs.Ioc;
using XLabs.Platform.Device;

namespace Privelia.Mobile.Forms.Pages
{
    public class ProfilePage : AbsolutePageWithIndicator
    {
        private const double MaxRelativeHeight = 0.6;

        public ProfilePage()
        {
            ShowTopBar = true;
            LeftButtonEnabled = true;
            RightButtonEnabled = true;

            var device = Resolver.Resolve<IDevice>();
            // Used as a fraction of page height; for example, a device value of 0.75 is capped to
            // 0.6, which leaves 0.4 for profile info.
            var height = device.GetHeightRelativeToWidth(TopBarHeight);
            if (height > MaxRelativeHeight)
            {
                height = MaxRelativeHeight;
            }

            var profileVideo = new SelectedVideoPlayer();
            profileVideo.SetBinding(BindingContextProperty, (ProfileViewModel p) => p.ProfileVideoViewModel);

            //have to set color for profile gradient
            var profileControl = new ProfileInfo
            {
                BackgroundColor = (Color)Application.Current.Resources["LightGreyColor"]
            };
            profileControl.SetBinding(BindingContextProperty, (ProfileViewModel p) => p.ProfileVideoViewModel);

            var reportControl = new ReportPopup
            {
                Title = AppResources.ReportPopupTitle
            };

            reportControl.SetBinding(BindingContextProperty, (ProfileViewModel p) => p.ReportProfile);


            // The video is 0.002 taller than its share, so it overlaps the top edge of the
            // bottom-aligned info panel by that amount.
            Children.Add(profileVideo, new Rectangle(0, 0, 1, height + 0.002), AbsoluteLayoutFlags.All);
            Children.Add(profileControl, new Rectangle(0, 1, 1, 1 - height), AbsoluteLayoutFlags.All);
            // Added last, so it is drawn above both other children.
            Children.Add(reportControl, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);
        }
    }
}
