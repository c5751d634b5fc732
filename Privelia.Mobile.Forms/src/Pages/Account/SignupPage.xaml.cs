/*
 * Builds the agreement text, with its links, as HTML for two web views: one inline on the signup
 * page and one in a popup. Each view gets its own source from CreateContent and its own pair of
 * named callbacks, which open the general conditions or privacy policy link. The Facebook button
 * shows the popup, and its cancel and OK buttons both hide it. When the page disappears, the entry
 * fields lose focus before the base handler runs.
 */
using System;
using Privelia.Mobile.Forms.Controls;
using Privelia.Mobile.Forms.Resources;
using Xamarin.Forms;

namespace Privelia.Mobile.Forms.Pages.Account
{
    public partial class SignupPage : AbsolutePageWithIndicator
    {
        /// <summary>
        /// These names are passed both to GetLink when the HTML is built and to RegisterCallback,
        /// so a link reaches its handler only while the two uses stay identical.
        /// </summary>
        private const string GeneralconditionsCallback = "generalConditions";
        private const string PrivacyCallback = "privacy";

        public SignupPage()
        {
            InitializeComponent();
            // Each web view gets a separate HtmlWebViewSource instance rather than one shared
            // object.
            Conditions.Source = CreateContent();
            ConditionsPopup.Source = CreateContent();

            Conditions.RegisterCallback(GeneralconditionsCallback, t => Device.OpenUri(new Uri(AppResources.GeneralConditionsLink)));
            Conditions.RegisterCallback(PrivacyCallback, t => Device.OpenUri(new Uri(AppResources.PrivacyPolicyLink)));

            ConditionsPopup.RegisterCallback(GeneralconditionsCallback, t => Device.OpenUri(new Uri(AppResources.GeneralConditionsLink)));
            ConditionsPopup.RegisterCallback(PrivacyCallback, t => Device.OpenUri(new Uri(AppResources.PrivacyPolicyLink)));

            FacebookButton.Clicked += (sender, args) => Popup.IsVisible = true;
            PopupCancelButton.Clicked += (sender, args) => Popup.IsVisible = false;
            PopupOkButton.Clicked += (sender, args) => Popup.IsVisible = false;
        }

        protected override void OnDisappearing()
        {
            Lastname.Unfocus();
            Email.Unfocus();
            Password.Unfocus();
            PasswordCheck.Unfocus();

            base.OnDisappearing();
        }

        /// <summary>
        /// The agreement format string gets two arguments, the general-conditions link HTML and
        /// then the privacy link HTML, and the result is wrapped by GenerateContent.
        /// </summary>
        private static HtmlWebViewSource CreateContent()
        {
            return new HtmlWebViewSource
                   {
                       Html = WebViewContentBuilder.GenerateContent(string.Format(AppResources.AgreeWithConditionsText,
                                                                                  WebViewContentBuilder.GetLink(AppResources.AgreeWithConditionsGeneralConditionsText, GeneralconditionsCallback),
                                                                                  WebViewContentBuilder.GetLink(AppResources.AgreeWithConditionsPrivacyPolicyText, PrivacyCallback)))
                   };
        }
    }
}
