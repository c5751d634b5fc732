// Stand-in for Android.App.AlertDialog: the dialog is shown on the screen as an alert of the shown page; the positive button's handler runs on the UI thread once the alert is answered.
namespace Android.App
{
    using System;
    using Android.Content;

    /// <summary>
    /// A dialog with a title, a message and a button.
    /// </summary>
    public class AlertDialog : Java.Lang.Object
    {
        private AlertDialog()
        {
        }

        public string Title { get; private set; }

        public string Message { get; private set; }

        private void Show(string positiveText, EventHandler<DialogClickEventArgs> positiveHandler)
        {
            var page = Xamarin.Forms.Application.Current?.ShownPage;
            if (page == null)
            {
                return;
            }

            page.DisplayAlert(this.Title, this.Message, positiveText).ContinueWith(t =>
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() => positiveHandler?.Invoke(this, new DialogClickEventArgs(-1))));
        }

        /// <summary>
        /// Builds and shows an alert dialog.
        /// </summary>
        public class Builder : Java.Lang.Object
        {
            private readonly AlertDialog dialog = new AlertDialog();
            private string positiveText;
            private EventHandler<DialogClickEventArgs> positiveHandler;

            public Builder(Context context)
            {
            }

            public Builder SetTitle(string title)
            {
                this.dialog.Title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                this.dialog.Message = message;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                this.positiveText = text;
                this.positiveHandler = handler;
                return this;
            }

            public AlertDialog Show()
            {
                this.dialog.Show(this.positiveText, this.positiveHandler);
                return this.dialog;
            }
        }
    }
}
