namespace Privelia.App.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Privelia.Mobile.Data;
    using Privelia.Mobile.Data.Contracts;
    using Privelia.Mobile.Forms.Pages.Account;
    using Xamarin.Forms;
    using XLabs.Forms.Controls;
    using XLabs.Ioc;

    /// <content>
    /// Accounts made through the service's routes, and the app's start and account pages worked as a user does.
    /// </content>
    public sealed partial class AppSession
    {
        /// <summary>
        /// Creates and confirms an account through the service's routes, optionally with a profile and its accepted video; gives its token.
        /// </summary>
        public async Task<string> NewAccount(string email, string password, bool withVideo = false)
        {
            await this.Call("accounts/create", new { EmailAddress = email, Password = password, FirstName = "Bob", LastName = "Jones" });
            await this.Confirm(email);
            var token = (string)(await this.Call("auth/login", new { EmailAddress = email, Password = password }))["AuthenticationToken"];
            if (withVideo)
            {
                await this.Call("profiles/create", new { FirstName = "Bob", LastName = "Jones", City = "Leiden", BirthDate = new DateTime(1990, 1, 1) }, token);
                // The content is three bytes, not a playable video, and the mime type goes in the
                // query string.
                await this.Call("videos/upload?mimetype=video/mp4", token: token, content: new byte[] { 1, 2, 3 });
            }

            return token;
        }

        /// <summary>
        /// Logs in from the start page with e-mail and password.
        /// </summary>
        public void LogIn(string email, string password)
        {
            // The app prepares its database as it starts (App.OnStart); a user's first tap comes after that.
            this.WaitFor(() => ((UnitOfWork)Resolver.Resolve<IUnitOfWork>()).CurrentConnection.GetTableInfoAsync("Profiles").Result.Count > 0);
            this.Tap("LoginButton");
            this.WaitForPage<LoginPage>();
            this.Type("Email", email);
            this.Type("Password", password);
            // The same name on the login page sends the form; the first tap, on the start page,
            // only opened that page.
            this.Tap("LoginButton");
        }

        /// <summary>
        /// Taps the shown list item or label with the given text: the nearest element around it that takes taps reacts.
        /// </summary>
        public void TapItem(string text)
        {
            var element = this.WaitFor(() => Descendants(Application.Current.ShownPage).FirstOrDefault(e => ((e as TextCell)?.Text ?? (e as Label)?.Text) == text));
            UiThread.Invoke(() =>
            {
                // This walks from the matched element up through its parents. A cell of a ListView
                // counts as a row tap of that list, and the cell check comes first. Otherwise the
                // first element with tap gestures fires all of them. If neither is found, nothing
                // happens and nothing fails.
                for (var current = element; current != null; current = current.Parent)
                {
                    var taps = (current as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
                    if (current is Cell && current.Parent is ListView list)
                    {
                        // A cell that is not in list.Cells gives index -1.
                        list.NotifyRowTapped(list.Cells.ToList().IndexOf((Cell)current));
                        return;
                    }

                    if (taps?.Count > 0)
                    {
                        taps.ForEach(tap => tap.SendTapped((View)current));
                        return;
                    }
                }
            });
        }

        /// <summary>
        /// Taps a link of a named web view: its page calls the app's callback of that name.
        /// </summary>
        public void TapLink(string name, string callback)
        {
            var view = this.Find<HybridWebView>(name);
            UiThread.Invoke(() =>
            {
                Action<string> action;
                // The callback gets null as its argument.
                Assert(view.TryGetAction(callback, out action), "no link " + callback);
                action(null);
            });
        }

        private static IEnumerable<Element> Descendants(Element parent)
        {
            // Each element comes before its children. An element whose IsVisible is false is
            // skipped with everything under it. Elements that are not VisualElements are kept. A
            // null parent gives an empty sequence.
            return parent == null
                ? Enumerable.Empty<Element>()
                : parent.LogicalChildren.Where(e => (e as VisualElement)?.IsVisible != false).SelectMany(e => new[] { e }.Concat(Descendants(e)));
        }
    }
}
