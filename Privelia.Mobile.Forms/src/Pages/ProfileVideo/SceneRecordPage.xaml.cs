using Privelia.Mobile.Forms.Controls.Players;
using Privelia.Mobile.Services.Contracts;
using Xamarin.Forms.Xaml;
using XLabs.Ioc;

namespace Privelia.Mobile.Forms.Pages.ProfileVideo
{
    public partial class SceneRecordPage : StackPageWithIndicator
    {
        //relative record video height to screen height
        private const double RelativeHeight = 0.5;

        public SceneRecordPage()
        {
            InitializeComponent();

            var environment = Resolver.Resolve<IEnvironmentService>();
            var dim = environment.ScreenDimensions();
            // The box is square at screen width unless that is more than half the screen height.
            // In that case it is set to half the screen height.
            RecordBox.HeightRequest = dim.Width;
            //just a twist, because width is smaller than height, and we have to replace
            //values so that can calculate conditions correctly
            if (dim.Width / dim.Height > RelativeHeight)
            {
                RecordBox.HeightRequest = dim.Height * RelativeHeight;
            }
        }
    }
}
