namespace Privelia.App.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Microsoft.AspNet.SignalR.Client;
    using Privelia.Mobile.Forms;
    using Privelia.Mobile.Forms.Factories;
    using Privelia.Mobile.Forms.Pages;
    using Privelia.Service.Domain.Messages;
    using Privelia.Service.Domain.Model;
    using Xamarin.Forms;

    /// <content>
    /// Users with a profile and likes made through the service's routes, matches, their chat hub, and the app logged in.
    /// </content>
    public sealed partial class AppSession
    {
        /// <summary>
        /// These are the connections OpenHub started; CloseHubs stops them.
        /// </summary>
        private readonly List<HubConnection> hubs = new List<HubConnection>();

        /// <summary>
        /// Signs a user up through the service's routes, with a profile, an accepted video and two bought likes.
        /// </summary>
        public async Task<User> AddUser(string firstName, Gender gender)
        {
            // Two users with the same first name get the same address.
            var user = new User { Email = firstName.ToLowerInvariant() + "@example.org" };
            await this.Call("accounts/create", new RegistrationRequest { EmailAddress = user.Email, Password = "Secret123!", FirstName = firstName, LastName = "Smit" });
            await this.Confirm(user.Email);
            user.Token = (string)(await this.Call("auth/login", new LoginRequest { EmailAddress = user.Email, Password = "Secret123!" }))["AuthenticationToken"];
            var profile = new PersonalProfileDto { FirstName = firstName, LastName = "Smit", Gender = gender, BirthDate = new DateTime(1990, 5, 1), City = "Utrecht", Description = "Hi" };
            // The profile id is read from Entity.Id of the create response.
            user.ProfileId = (Guid)(await this.Call("profiles/create", profile, user.Token))["Entity"]["Id"];
            var upload = (await this.Call("videos/requestpartupload", new VideoPartsUploadRequest { VideoCount = 1 }, user.Token))["VideoPartsUploadId"];
            // This is the single part (VideoCount 1) at position 1. Its content is text, not a
            // video.
            await this.Call("videos/partupload?videoPartsUploadId=" + upload + "&position=1&mimetype=video/mp4", null, user.Token, Encoding.UTF8.GetBytes("placeholder video;480;640;9000"));
            // A new identifier on each call keeps every purchase separate. Format "N" gives 32 hex
            // digits without hyphens.
            var purchase = new PurchaseTransactionRequest { TransactionIdentifier = Guid.NewGuid().ToString("N"), Quantity = 2, TransactionState = PaymentTransactionState.Purchased };
            await this.Call("purchases/updateTransaction", purchase, user.Token);
            return user;
        }

        /// <summary>
        /// Both like each other through the service's routes.
        /// </summary>
        public async Task Match(User one, User other)
        {
            // One user's like goes first, then the other's; both likes are needed for a match.
            await this.Call("profiles/addopinion", new AddOpinionRequest { ProfileId = other.ProfileId, Like = true }, one.Token);
            await this.Call("profiles/addopinion", new AddOpinionRequest { ProfileId = one.ProfileId, Like = true }, other.Token);
        }

        /// <summary>
        /// Opens the user's connection to the chat hub, registered to the user's profile.
        /// </summary>
        public async Task<IHubProxy> OpenHub(User user)
        {
            // True means SignalR's default "/signalr" path is appended to the service URL.
            var connection = new HubConnection(this.Service.Url, true);
            // Set before Start, so the token goes with the connect requests.
            connection.Headers["X-ZUMO-AUTH"] = user.Token;
            var hub = connection.CreateHubProxy("chatHub");
            await connection.Start();
            // Invoke needs a started connection, so this follows Start.
            await hub.Invoke("registerConnectionToProfile", user.ProfileId);
            // A connection is kept only after start and registration succeed. One whose start
            // throws is not stopped by CloseHubs.
            this.hubs.Add(connection);
            return hub;
        }

        /// <summary>
        /// Closes the other users' hub connections, so that the service stops at once.
        /// </summary>
        public void CloseHubs()
        {
            // The list is not cleared.
            this.hubs.ForEach(c => c.Stop());
        }

        /// <summary>
        /// Starts the app and logs the user in on its login page; gives the tab page shown then, once its alert that no
        /// profiles are left to view (all were given an opinion) is closed.
        /// </summary>
        public MainTabPage LogIn(User user)
        {
            this.Start();
            this.WaitForPage<AppStartPage>();
            this.Tap("LoginButton");
            this.Type("Email", user.Email);
            this.Type("Password", "Secret123!");
            this.Tap("LoginButton");
            var tabs = this.WaitForPage<MainTabPage>();
            this.Answer("OK");
            return tabs;
        }

        /// <summary>
        /// Taps the view under the element whose tap runs the given command.
        /// </summary>
        public void TapIn(Element element, ICommand command)
        {
            UiThread.Invoke(() =>
            {
                // Only views below the element count, not the element itself. The command is
                // matched by reference. First throws when no such view exists; there is no waiting
                // here.
                var view = Descendants(element).OfType<View>().First(v => v.GestureRecognizers.OfType<TapGestureRecognizer>().Any(t => t.Command == command));
                view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList().ForEach(tap => tap.SendTapped(view));
            });
        }

        /// <summary>
        /// Taps the row of the list that shows the text.
        /// </summary>
        public void TapRow(ListView list, string text)
        {
            // The cast throws for a cell that is not a TextCell. Text that is not found gives
            // index -1.
            UiThread.Invoke(() => list.NotifyRowTapped(list.Cells.ToList().FindIndex(c => ((TextCell)c).Text == text)));
        }

        /// <summary>
        /// Finds a named element under the element, in the name scopes of the controls it holds (without a name: the first of the type).
        /// </summary>
        public T FindIn<T>(Element element, string name = null) where T : Element
        {
            // With a name, each descendant's name scope is searched, and the first hit in tree
            // order wins.
            return this.WaitFor(() => Descendants(element).Select(e => name == null ? e : e.FindByName(name)).OfType<T>().FirstOrDefault());
        }

        /// <summary>
        /// Another user of the service: its e-mail address, token and profile.
        /// </summary>
        public sealed class User
        {
            public string Email { get; set; }

            public string Token { get; set; }

            public Guid ProfileId { get; set; }
        }
    }
}
