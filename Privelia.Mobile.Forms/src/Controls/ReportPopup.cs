/*
 * Popup for writing a report; it loads its layout from XAML, sets a localized title, and removes
 * focus from the editor when Send or Cancel is clicked.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Privelia.Mobile.Forms.Resources;

namespace Privelia.Mobile.Forms.Controls
{
    public class ReportPopup : Popup
    {
        Editor Editor;
        Button SendButton;
        Button CancelButton;

        public ReportPopup()
        {
            // This must run before the handlers are attached, because the named controls stay null
            // until FindByName fills them.
            InitializeComponent();

            Title = AppResources.ReportPopupTitle;

            SendButton.Clicked += (sender, args) => {
                Editor.Unfocus();
            };
            
            CancelButton.Clicked += (sender, args) => {
                Editor.Unfocus();
            };
        }

        private void InitializeComponent()
        {
            this.LoadFromXaml(typeof(ReportPopup));
            this.Editor = this.FindByName<Editor>("Editor");
            this.SendButton = this.FindByName<Button>("SendButton");
            this.CancelButton = this.FindByName<Button>("CancelButton");
        }
    }
}
