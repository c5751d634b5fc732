/*
 * Code-behind for a list of chat profiles. Row height follows the screen width, and taps are
 * turned into the tapped item's OpenProfileViewCommand. On Android the list is taken out of its
 * StackLayout parent while a profile is open, and it is appended back through the item's
 * OnProfileClosed callback. Selection is cleared at once, so rows never stay highlighted.
 */
using System;
using Privelia.Mobile.Forms.ViewModels.Chat;
using Privelia.Mobile.Services.Contracts;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XLabs.Ioc;

namespace Privelia.Mobile.Forms.Controls.Chat
{
    public partial class ChatOverview : AbsoluteLayout
    {
        private ListView listViewReference;
        private StackLayout listViewParent;

        public ChatOverview()
        {
            this.InitializeComponent();

            var environmentService = Resolver.Resolve<Privelia.Mobile.Services.Contracts.IEnvironmentService>();
            var screenSize = environmentService.ScreenDimensions();
            // For example, a screen width of 360 gives rows 410 high.
            var rowHeight = System.Convert.ToInt32(screenSize.Width) + 50;
            // The arguments are iOS, Android and Windows Phone, so only Windows Phone gets the
            // fixed 380.
            list.RowHeight = Device.OnPlatform(rowHeight, rowHeight, 380);

            list.ItemTapped += (sender, e) =>
            {
                if (e.Item == null)
                {
                    return;
                }
            
                if (this.BindingContext is ChatOverviewViewModel model)
                {
                    if(Device.OS == TargetPlatform.Android)
                    {
                        // The callback is attached only once per item, so a callback set earlier
                        // is kept.
                        if(((ChatProfileViewModel)e.Item).OnProfileClosed == null)
                        {
                            ((ChatProfileViewModel)e.Item).OnProfileClosed = OnProfileClosed;
                        }

                        listViewReference = list;
                        listViewParent = (StackLayout)listViewReference.Parent;

                        // The removal relies on the list's parent being a StackLayout, since the
                        // cast above throws otherwise. The fields keep the latest references for
                        // OnProfileClosed.
                        listViewParent.Children.Remove(listViewReference);
                    }

                    ((ChatProfileViewModel)e.Item).OpenProfileViewCommand.Execute(null);
                }
            };

            // Setting SelectedItem to null raises ItemSelected again with a null item. The null
            // check stops that second event from looping.
            list.ItemSelected += (sender, args) =>
            {
                if (args.SelectedItem != null)
                {
                    list.SelectedItem = null;
                }
            };
        }

        /// <summary>
        /// Re-adds the list using the fields saved on the last Android tap. Add appends it as the
        /// parent's last child rather than at its former position.
        /// </summary>
        private void OnProfileClosed()
        {
            listViewParent.Children.Add(listViewReference);
        }
    }
}
