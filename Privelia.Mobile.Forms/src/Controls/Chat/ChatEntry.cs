/*
 * Draws one chat message as a horizontal row: a colored bubble holding the message text and a
 * timestamp, plus a small arrow image beside it. Chat.Received decides the look. Received messages
 * align left, with the arrow before the bubble and white text on DefaultButtonColor. Sent messages
 * align right, with the arrow after the bubble and black text on white. UpdateMessage applies the
 * same derivations to a new chat on the main thread, and also switches fonts on an unread flag, so
 * one entry can be reused for changing data.
 */
using System;
using Privelia.Mobile.Model;
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.Controls.Chat
{
    public class ChatEntry : StackLayout
    {
        private readonly Label textLabel;
        private readonly Label timestampLabel;
        private readonly StackLayout textStack;
        private readonly Image image;
        private readonly StackLayout imageStack;
        /// <summary>
        /// When true, the row fills the available width and the message is cut to one
        /// tail-truncated line. When false, the row is aligned left or right by sender.
        /// </summary>
        private readonly bool fullWidth;

        private Model.Chat chat;

        public ChatEntry(Model.Chat chat, bool fullWidth = false)
        {
            this.chat = chat;
            this.fullWidth = fullWidth;

            // Padding puts the larger gap on the side away from the arrow. See GetPadding.
            Padding = GetPadding(chat);
            HorizontalOptions = this.fullWidth ? LayoutOptions.FillAndExpand : GetHorizontalOptions(chat);

            Spacing = 0;
            Orientation = StackOrientation.Horizontal;
            VerticalOptions = LayoutOptions.FillAndExpand;

            textStack = new StackLayout
            {
                Padding = new Thickness(10, 10, 10, 10),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,

                BackgroundColor = GetChatBackgroundColor(chat)
            };

            // A chat whose Id equals Guid.Empty is drawn at half opacity, and its timestamp is
            // hidden further down. UpdateMessage repeats both rules.
            textLabel = new Label
            {
                Style = (Style) App.CurrentApp.Resources["DefaultLabel"],
                Text = chat.Message,
                TextColor = GetTextColor(chat),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Opacity = chat.Id.Equals(Guid.Empty) ? 0.5 : 1
            };

            if (this.fullWidth)
            {
                textLabel.LineBreakMode = LineBreakMode.TailTruncation;
            }

            textStack.Children.Add(textLabel);

            // No FontFamily is set here, so the style's font applies until UpdateMessage picks a
            // font from the unread flag.
            timestampLabel = new Label
            {
                Style = (Style) App.CurrentApp.Resources["ChatTimeStampLabel"],
                Text = ConvertToChatDate(chat.DateTime),
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.End,
                IsVisible = !chat.Id.Equals(Guid.Empty),
            };
            textStack.Children.Add(timestampLabel);

            imageStack = new StackLayout()
            {
                Padding = new Thickness(0, 10, 0, 0),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.Start
            };

            image = new Image
            {
                Source = GetArrowSource(chat),
                HeightRequest = 12,
                WidthRequest = 12
            };

            imageStack.Children.Add(image);

            Children.Add(textStack);
            // Only textStack is in Children at this point, so index 0 puts the arrow on the left
            // and index 1 puts it on the right.
            Children.Insert(chat.Received ? 0 : 1, imageStack);
        }

        /// <summary>
        /// Compares with the == operator against the chat currently shown. UpdateMessage replaces
        /// that chat, so the result follows the latest update.
        /// </summary>
        public bool ContainsChat(Model.Chat chatMessage)
        {
            return chat == chatMessage;
        }

        public void UpdateMessage(Model.Chat chatMessage, bool unread)
        {
            // Every view change in this method is marshalled to the main thread, so callers may
            // invoke it from any thread. The change happens later, not before the method returns.
            Device.BeginInvokeOnMainThread(() =>
            {
                chat = chatMessage;

                Padding = GetPadding(chatMessage);
                HorizontalOptions = this.fullWidth ? LayoutOptions.FillAndExpand : GetHorizontalOptions(chatMessage);

                textStack.BackgroundColor = GetChatBackgroundColor(chatMessage);

                textLabel.Text = chatMessage.Message;
                timestampLabel.Text = ConvertToChatDate(chatMessage.DateTime);
                textLabel.TextColor = GetTextColor(chatMessage);
                textLabel.Opacity = chatMessage.Id.Equals(Guid.Empty) ? 0.5 : 1;
                timestampLabel.IsVisible = !chatMessage.Id.Equals(Guid.Empty);
                // Unread uses the bold family for both labels. Read uses the default family for
                // the text and the light family for the timestamp.
                textLabel.FontFamily = (string)Application.Current.Resources[unread ? "DefaultBoldFontFamily" : "DefaultFontFamily"];
                timestampLabel.FontFamily = (string)Application.Current.Resources[unread ? "DefaultBoldFontFamily" : "DefaultLightFontFamily"];

                image.Source = GetArrowSource(chatMessage);

                // The arrow is removed first so that only textStack remains. Re-inserting at 0 or
                // 1 then places it on the correct side even if Received changed.
                Children.Remove(imageStack);
                Children.Insert(chatMessage.Received ? 0 : 1, imageStack);
            });
        }

        /// <summary>
        /// Local times are shown as they are. Utc times, and Unspecified times (which ToLocalTime
        /// treats as UTC), are converted to the device's local time. The pattern gives an
        /// abbreviated weekday with a period, a two-digit day, an abbreviated month and 24-hour
        /// time.
        /// </summary>
        private static string ConvertToChatDate(DateTime sentDate)
        {
            var sentDateConverted = sentDate.Kind == DateTimeKind.Local ? sentDate : sentDate.ToLocalTime();

            return sentDateConverted.ToString("ddd. dd MMM, HH:mm");
        }


        private static string GetArrowSource(Model.Chat chat)
        {
            if (chat.Received)
            {
                return "chatarrowleft.png";
            }
            else
            {
                return "chatarrowright.png";
            }
        }

        private static Color GetTextColor(Model.Chat chat)
        {
            if (chat.Received)
            {
                return (Color)App.CurrentApp.Resources["WhiteColor"];
            }
            else
            {
                return (Color)App.CurrentApp.Resources["BlackColor"];
            }
        }

        private static Color GetChatBackgroundColor(Model.Chat chat)
        {
            if (chat.Received)
            {
                return (Color)App.CurrentApp.Resources["DefaultButtonColor"];
            }
            else
            {
                return (Color)App.CurrentApp.Resources["WhiteColor"];
            }
        }

        private static LayoutOptions GetHorizontalOptions(Model.Chat chat)
        {
            if (chat.Received)
            {
                return LayoutOptions.Start;
            }
            else
            {
                return LayoutOptions.End;
            }
        }

        private static Thickness GetPadding(Model.Chat chat)
        {
            // A sent chat gets left 20 and right 5, and a received chat gets left 5 and right 20.
            // Top and bottom are 3 in both cases.
            return new Thickness(!chat.Received ? 20 : 5, 3, !chat.Received ? 5 : 20, 3);
        }
    }
}
