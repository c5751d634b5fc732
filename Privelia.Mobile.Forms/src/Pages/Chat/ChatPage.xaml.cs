/*
 * Keeps the chat message list scrolled to its newest entry. One lazily created command scrolls to
 * the last child of the message stack, and the same instance is given both to the stack layout and
 * to any bound ChatViewModel. A placeholder box takes the height reported by the editor's
 * keyboard-size event. On iOS, focus and unfocus instead set a fixed placeholder height and then
 * scroll down.
 */
using System;
using System.Linq;
using Privelia.Mobile.Forms.Controls;
using Privelia.Mobile.Forms.ViewModels.Chat;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Privelia.Mobile.Forms.Pages.Chat
{
    public partial class ChatPage : AbsolutePageWithIndicator
    {
        /// <summary>
        /// Created on first access, so the stack layout, the view model and the focus handlers all
        /// share one command instance.
        /// </summary>
        private Command scrollDownCommand;

        public ChatPage()
        {
            InitializeComponent();
            ChatStackLayout.ScrollDownCommand = ScrollDownCommand;
            MessageEditor.KeyboardSizeChanged += rectangle =>
            {
                Placeholder.HeightRequest = rectangle.Height;//boxview that is used for scroll view real and desire size
            };
        }

        public Command ScrollDownCommand
        {
            get
            {
                return scrollDownCommand ??
                       (scrollDownCommand =
                           new Command(async () =>
                           {
                               // An empty stack has nothing to scroll to, so the command does
                               // nothing; the scroll itself is not animated.
                               if (ChatStackLayout.Children != null && ChatStackLayout.Children.Count > 0)
                               {
                                   var lastChild = ChatStackLayout.Children.Last();
                                   await ChatScrollView.ScrollToAsync(lastChild, ScrollToPosition.End, false);
                               }
                           }
                           , () => true));
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            var vm = BindingContext as ChatViewModel;
            if (vm != null)
            {
                // Runs on every binding context change, so a newly bound view model also receives
                // the scroll command.
                vm.ScrollToBottomCommand = ScrollDownCommand;
            }
        }

        protected override void OnDisappearing()
        {
            MessageEditor.Unfocus();
            base.OnDisappearing();
        }

        private void MessageEditor_OnFocused(object sender, FocusEventArgs e)
        {
            if (Device.OS == TargetPlatform.iOS)
            {
                Placeholder.HeightRequest = 216;
                ScrollDownCommand.Execute(null);
            }
        }

        private void MessageEditor_OnUnfocused(object sender, FocusEventArgs e)
        {
            if (Device.OS == TargetPlatform.iOS)
            {
                Placeholder.HeightRequest = 0;
                ScrollDownCommand.Execute(null);
            }
        }
    }
}
