/*
 * Builds HTML strings for a web view: a transparent-background page with fixed text colour and
 * font that wraps the given markup, and anchor tags that call a Native JavaScript function.
 */
namespace Privelia.Mobile.Forms
{
    public static class WebViewContentBuilder
    {
        public static string GenerateContent(string htmlContent)
        {
            // htmlContent is inserted as raw markup inside the paragraph, so callers pass HTML
            // rather than plain text.
            return string.Format(@"<html><body style=""background-color:transparent; font-size: small; color: {0};""><p style=""font-family: Exo2-Medium"">{1}</p></body></html>", "#f9fff9", htmlContent);
        }

        public static string GetLink(string linkText, string linkCallback)
        {
            return string.Format("<a style=\"color: #005FAD\" target=\"_blank\" href=\"javascript:Native('{0}')\">{1}</a>", linkCallback, linkText);
        }
    }
}
