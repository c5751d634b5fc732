/*
 * Shows the conditions text as generated HTML in a web view with three links, each of which opens
 * an external page. Every link is built with a callback name, and the same name is registered on
 * the web view with a handler that opens the matching link from AppResources.
 */
using System;
using Privelia.Mobile.Forms.Controls;
using Privelia.Mobile.Forms.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Privelia.Mobile.Forms.Pages.Disclaimer
{
    public partial class DisclaimerPage : GradientContentPage
    {
        /// <summary>
        /// These names join the generated links to the registered handlers, so both sides must use
        /// the identical string.
        /// </summary>
        private const string GeneralconditionsCallback = "generalConditions";
        private const string PrivacyCallback = "privacy";
        private const string WebsiteCallback = "website";

        public DisclaimerPage()
        {
            InitializeComponent();
            Title = AppResources.ConditionsMenuItem;
            Conditions.Source = CreateContent();
            Conditions.RegisterCallback(WebsiteCallback, t => { Device.OpenUri(new Uri(AppResources.WebsiteLink)); });
            Conditions.RegisterCallback(GeneralconditionsCallback, t => { Device.OpenUri(new Uri(AppResources.GeneralConditionsLink)); });
            Conditions.RegisterCallback(PrivacyCallback, t => { Device.OpenUri(new Uri(AppResources.PrivacyPolicyLink)); });
        }

        /// <summary>
        /// Placeholder {0} in ConditionsAndWebsiteText receives the website link, {1} the general
        /// conditions link and {2} the privacy link.
        /// </summary>
        private static HtmlWebViewSource CreateContent()
        {
            return new HtmlWebViewSource
            {
                Html = WebViewContentBuilder.GenerateContent(string.Format(
                        AppResources.ConditionsAndWebsiteText,
                        WebViewContentBuilder.GetLink(AppResources.ConditionsWebsiteLinkText, WebsiteCallback),
                        WebViewContentBuilder.GetLink(AppResources.AgreeWithConditionsGeneralConditionsText, GeneralconditionsCallback),
                        WebViewContentBuilder.GetLink(AppResources.AgreeWithConditionsPrivacyPolicyText, PrivacyCallback)))
            };
        }
    }
}
