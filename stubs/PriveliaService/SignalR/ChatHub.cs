// Stand-in for the SignalR 2 chat hub of Privelia's back-end service: registerConnectionToProfile and sendMessage.
namespace PriveliaService.SignalR
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    using Privelia.Service.Domain.Messages;
    using Privelia.Service.Domain.Model;

    /// <summary>
    /// A connection of a SignalR client: the messages queued for it, numbered from 0 (the cursor the client sends back).
    /// </summary>
    public class HubClient
    {
        private readonly List<string> messages = new List<string>();

        private TaskCompletionSource<bool> signal = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

        public HubClient(Guid accountId)
        {
            this.Id = Guid.NewGuid().ToString();
            this.AccountId = accountId;
        }

        public string Id { get; }

        public Guid AccountId { get; }

        /// <summary>
        /// Gets or sets the profile the connection was registered to, if any.
        /// </summary>
        public Guid? ProfileId { get; set; }

        public bool Closed { get; private set; }

        /// <summary>
        /// Queues a call of a client-side hub method.
        /// </summary>
        public void Invoke(string method, params object[] args)
        {
            string message = JsonConvert.SerializeObject(new { H = ChatHub.Name, M = method, A = args });
            lock (this.messages)
            {
                this.messages.Add(message);
                this.Wake();
            }
        }

        /// <summary>
        /// Waits up to a timeout for messages after a cursor and returns them with the next cursor.
        /// </summary>
        public async Task<(int Next, List<string> Messages)> Receive(int from, TimeSpan timeout, CancellationToken cancellation)
        {
            Task wait;
            lock (this.messages)
            {
                wait = from < this.messages.Count || this.Closed ? Task.CompletedTask : this.signal.Task;
            }

            await Task.WhenAny(wait, Task.Delay(timeout, cancellation));
            lock (this.messages)
            {
                from = Math.Max(0, Math.Min(from, this.messages.Count));
                return (this.messages.Count, this.messages.Skip(from).ToList());
            }
        }

        public void Close()
        {
            lock (this.messages)
            {
                this.Closed = true;
                this.Wake();
            }
        }

        private void Wake()
        {
            TaskCompletionSource<bool> woken = this.signal;
            this.signal = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            woken.TrySetResult(true);
        }
    }

    /// <summary>
    /// The chat hub: connections registered to profiles, messages between matched profiles.
    /// </summary>
    public class ChatHub
    {
        public const string Name = "chatHub";

        private readonly ServiceState state;

        private readonly ConcurrentDictionary<string, HubClient> clients = new ConcurrentDictionary<string, HubClient>();

        public ChatHub(ServiceState state)
        {
            this.state = state;
        }

        /// <summary>
        /// Opens a connection for the account of a token, or gives null for an unknown token.
        /// </summary>
        public HubClient Open(string token)
        {
            lock (this.state)
            {
                Account account = this.state.FindByToken(token);
                if (account == null)
                {
                    return null;
                }

                var client = new HubClient(account.Id);
                this.clients[client.Id] = client;
                account.HubConnections++;
                return client;
            }
        }

        public HubClient Find(string connectionToken)
        {
            HubClient client;
            return connectionToken != null && this.clients.TryGetValue(connectionToken, out client) ? client : null;
        }

        public void Remove(HubClient client)
        {
            lock (this.state)
            {
                Account account;
                if (this.clients.TryRemove(client.Id, out client) && this.state.Accounts.TryGetValue(client.AccountId, out account))
                {
                    account.HubConnections--;
                }
            }

            client?.Close();
        }

        /// <summary>
        /// Runs a hub method called by a client.
        /// </summary>
        /// <returns>The error of the call, or null.</returns>
        public string Invoke(HubClient client, string method, JArray args)
        {
            lock (this.state)
            {
                Account account;
                if (!this.state.Accounts.TryGetValue(client.AccountId, out account))
                {
                    return "The account of this connection no longer exists.";
                }

                try
                {
                    switch (method?.ToLowerInvariant())
                    {
                        case "registerconnectiontoprofile":
                            Guid profileId = args[0].ToObject<Guid>();
                            if (account.Profile?.Id != profileId)
                            {
                                return "This profile is not yours.";
                            }

                            client.ProfileId = profileId;
                            return null;
                        case "sendmessage":
                            this.SendMessage(client, account, args[0].ToObject<Guid>(), args[1].ToObject<Guid>(), args[2].ToObject<string>());
                            return null;
                        default:
                            return "The chat hub has no method " + method + ".";
                    }
                }
                catch (Exception ex) when (ex is ArgumentException || ex is FormatException || ex is JsonException || ex is NullReferenceException)
                {
                    return "Wrong arguments for " + method + ".";
                }
            }
        }

        private void SendMessage(HubClient caller, Account account, Guid sender, Guid receiver, string message)
        {
            string error = sender != account.Profile?.Id ? "You can only send messages from your own profile."
                : !this.state.IsMatch(sender, receiver) ? "This profile is not one of your matches."
                : string.IsNullOrWhiteSpace(message) ? "The message is empty."
                : null;
            if (error != null)
            {
                caller.Invoke("errorMessage", error);
                return;
            }

            var chat = new ChatMessageDto { Id = Guid.NewGuid(), Message = message, SenderProfileId = sender, ReceiverProfileId = receiver, Sent = DateTime.UtcNow };
            this.state.Messages.Add(chat);
            this.state.UnreadMessages.Add(chat.Id);
            foreach (HubClient client in this.clients.Values.Where(c => c.ProfileId == sender))
            {
                client.Invoke("messageSend", new EntityResponse<ChatMessageDto>(chat));
            }

            foreach (HubClient client in this.clients.Values.Where(c => c.ProfileId == receiver))
            {
                client.Invoke("receiveMessage", chat);
            }
        }
    }
}
