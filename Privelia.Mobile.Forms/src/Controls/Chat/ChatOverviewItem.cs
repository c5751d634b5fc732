/*
 * Builds one chat-profile card whose binding context is expected to be a ChatProfileViewModel. The
 * top area holds a full-size video player with a dimmed bar along its bottom edge showing the
 * first name and a dislike icon. Below it is a tappable strip with a full-width ChatEntry
 * previewing the last message. Bindings wire playback, dislike and open-chat commands.
 * OnBindingContextChanged copies the profile's last message into the entry and refreshes it
 * whenever CurrentChatProfile changes.
 */
using Privelia.Mobile.Forms.Controls.Players;
using Privelia.Mobile.Forms.Resources;
using Privelia.Mobile.Forms.ViewModels.Chat;
using Privelia.Mobile.Model;
using XLabs.Ioc;
using XLabs.Platform.Device;
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.Controls.Chat
{
    public class ChatOverviewItem : StackLayout
    {
        private readonly ChatEntry entry;

        public ChatOverviewItem()
        {
            Orientation = StackOrientation.Vertical;
            BackgroundColor = (Color)App.CurrentApp.Resources["LightGreyColor"];
            Spacing = 0;

            var videoPlayer = new VideoChatPlayer();

            // These are path bindings that resolve against whatever ChatProfileViewModel becomes
            // the BindingContext, so they can be declared before a model exists.
            videoPlayer.SetBinding<ChatProfileViewModel>(VideoChatPlayer.CurrentVideoUrlProperty, p => p.CurrentChatProfile.FullVideoUrl);
            videoPlayer.SetBinding<ChatProfileViewModel>(VideoPlayer.PlayPauseCommandProperty, p => p.PlayCommand);
            videoPlayer.SetBinding<ChatProfileViewModel>(VideoPlayer.StatusProperty, p => p.Status);

            // The requested height equals the display width reported by the resolved IDevice.
            var chatTopView = new AbsoluteLayout
            {
                HorizontalOptions = LayoutOptions.Fill,
                HeightRequest = Resolver.Resolve<IDevice>().Display.Width
            };
            chatTopView.Children.Add(videoPlayer, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);

            var infoBox = new Grid
            {
                BackgroundColor = (Color)App.CurrentApp.Resources["BlackColor"],
                Opacity = 0.75,
                Padding = new Thickness(20, 2),
            };
            // The name takes the remaining width and the dislike icon only its own width.
            infoBox.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            infoBox.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var nameLabel = new Label()
            {
                Style = (Style) App.CurrentApp.Resources["ChatName"]
            };

            nameLabel.SetBinding<ChatProfileViewModel>(Label.TextProperty, p => p.CurrentChatProfile.FirstName);

            infoBox.Children.Add(nameLabel, 0, 0);
            var image = new Image
            {
                Source = new FileImageSource { File = "dislike.png" },
                VerticalOptions = LayoutOptions.CenterAndExpand,
            };

            var dislikeGesture = new TapGestureRecognizer();
            dislikeGesture.SetBinding<ChatProfileViewModel>(TapGestureRecognizer.CommandProperty, p => p.DislikedChatOverviewCommand);
            dislikeGesture.SetBinding<ChatProfileViewModel>(TapGestureRecognizer.CommandParameterProperty, p => p.CurrentChatProfile);
            image.GestureRecognizers.Add(dislikeGesture);
            infoBox.Children.Add(image, 1, 0);

            // Position (1, 1) proportional anchors the bar to the bottom-right, width 1
            // proportional spans the full width, and height 50 is absolute. The Grid's 0.75
            // opacity also applies to its label and icon.
            chatTopView.Children.Add(infoBox, new Rectangle(1, 1, 1, 50), AbsoluteLayoutFlags.PositionProportional | AbsoluteLayoutFlags.WidthProportional);

            Children.Add(chatTopView);

            var messageView = new StackLayout
            {
                Padding = new Thickness(3,17,0,17),
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };

            var openChatGesture = new TapGestureRecognizer();
            openChatGesture.SetBinding<ChatProfileViewModel>(TapGestureRecognizer.CommandProperty, p => p.OpenChatScreenCommand);
            messageView.GestureRecognizers.Add(openChatGesture);

            // The entry starts with an empty chat and is filled in by UpdateMessage once a binding
            // context arrives.
            entry = new ChatEntry(new Model.Chat(), true);
            messageView.Children.Add(entry);

            Children.Add(messageView);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Any other context leaves the entry as it is.
            if (!(BindingContext is ChatProfileViewModel model))
            {
                return;
            }


            if (model.CurrentChatProfile != null)
            {
                var lastMessage = model.CurrentChatProfile.LastMessage;
                // Null, empty or whitespace messages show the localized EmptyChatMessage text
                // instead.
                if (string.IsNullOrWhiteSpace(lastMessage))
                {
                    lastMessage = AppResources.EmptyChatMessage;
                }
                // When LastInteraction is null the current UTC time is used, which ChatEntry then
                // shows in local time.
                entry.UpdateMessage(new Model.Chat
                {
                    Message = lastMessage,
                    DateTime = model.CurrentChatProfile.LastInteraction ?? System.DateTime.UtcNow,
                    Received = model.CurrentChatProfile.LastMessageReceived,
                }, model.CurrentChatProfile.UnreadMessages);
            }

            // Only changes to CurrentChatProfile refresh the preview. Other property changes on
            // the model are ignored here.
            model.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == "CurrentChatProfile")
                {
                    entry.UpdateMessage(new Model.Chat
                    {
                        Message = model.CurrentChatProfile.LastMessage,
                        DateTime = model.CurrentChatProfile.LastInteraction ?? System.DateTime.UtcNow,
                        Received = model.CurrentChatProfile.LastMessageReceived,
                    }, model.CurrentChatProfile.UnreadMessages);
                }
            };
        }
    }
}
