// Stand-in for the ASP.NET SignalR 2 server transport: negotiate, connect, start, send, poll, reconnect and abort
// over serverSentEvents and longPolling, with the 2.x message framing ({C, M, S} frames, {I, R|E} hub results).
namespace PriveliaService.SignalR
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;

    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Routing;
    using Microsoft.AspNetCore.WebUtilities;
    using Microsoft.Extensions.Primitives;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// The SignalR endpoints under {base}signalr/.
    /// </summary>
    public class PersistentConnection
    {
        private static readonly TimeSpan KeepAlive = TimeSpan.FromSeconds(10);

        /// <summary>
        /// Long polls end after 30 seconds, sooner than the 110-second ConnectionTimeout advertised
        /// in negotiate, which is how long the real server holds them by default.
        /// </summary>
        private static readonly TimeSpan PollTimeout = TimeSpan.FromSeconds(30);

        private readonly ChatHub hub;

        public PersistentConnection(ChatHub hub)
        {
            this.hub = hub;
        }

        public void Map(IEndpointRouteBuilder app)
        {
            app.MapMethods("signalr/{request}", new[] { "GET", "POST" }, this.Handle);
        }

        private static string Frame(int cursor, IEnumerable<string> messages, bool initialized = false)
        {
            return "{\"C\":\"" + cursor + "\"," + (initialized ? "\"S\":1," : string.Empty) + "\"M\":[" + string.Join(",", messages) + "]}";
        }

        private async Task Handle(HttpContext context)
        {
            HttpRequest request = context.Request;

            // The client posts its form fields (data, messageId) URL-encoded, without a content type.
            Dictionary<string, StringValues> form;
            using (var reader = new StreamReader(request.Body))
            {
                form = QueryHelpers.ParseQuery(await reader.ReadToEndAsync());
            }

            Func<string, string> parameter = key => request.Query[key].FirstOrDefault() ?? (form.TryGetValue(key, out StringValues value) ? value.FirstOrDefault() : null);
            string name = (string)request.RouteValues["request"];
            if (name == "negotiate")
            {
                HubClient opened = this.hub.Open(request.Headers[ServiceApi.TokenHeader].FirstOrDefault() ?? parameter("token"));
                if (opened == null)
                {
                    context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                    return;
                }

                // Unlike the real server, whose connection token is a protected value distinct
                // from the connection id, both are the hub client's Id here, and WebSockets are
                // never offered.
                await ServiceApi.WriteJson(context.Response, new
                {
                    Url = request.PathBase + "/signalr",
                    ConnectionToken = opened.Id,
                    ConnectionId = opened.Id,
                    KeepAliveTimeout = 20.0,
                    DisconnectTimeout = 30.0,
                    ConnectionTimeout = 110.0,
                    TryWebSockets = false,
                    ProtocolVersion = parameter("clientProtocol") ?? "1.5",
                    TransportConnectTimeout = 5.0,
                    LongPollDelay = 0.0
                });
                return;
            }

            HubClient client = this.hub.Find(parameter("connectionToken"));
            if (client == null)
            {
                context.Response.StatusCode = StatusCodes.Status404NotFound;
                return;
            }

            int cursor;
            // Message ids here are plain integers, not the real server's opaque cursors, and a
            // missing or non-numeric id gives cursor 0.
            int.TryParse(parameter("messageId"), out cursor);
            bool sse = parameter("transport") == "serverSentEvents";
            switch (name)
            {
                case "connect" when sse:
                case "reconnect" when sse:
                    await this.Stream(context, client, cursor, name == "connect");
                    break;
                case "connect":
                    await ServiceApi.WriteJson(context.Response, new JRaw(Frame(0, new string[0], true)));
                    break;
                case "poll":
                case "reconnect":
                    (int Next, List<string> Messages) received = await client.Receive(cursor, PollTimeout, context.RequestAborted);
                    await ServiceApi.WriteJson(context.Response, new JRaw(Frame(received.Next, received.Messages)));
                    break;
                case "start":
                    await ServiceApi.WriteJson(context.Response, new { Response = "started" });
                    break;
                case "send":
                    JObject invocation = JObject.Parse(parameter("data") ?? "{}");
                    string error = this.hub.Invoke(client, (string)invocation["M"], invocation["A"] as JArray);
                    await ServiceApi.WriteJson(context.Response, error == null ? (object)new { I = invocation["I"] } : new { I = invocation["I"], E = error });
                    break;
                case "abort":
                    this.hub.Remove(client);
                    break;
                default:
                    context.Response.StatusCode = StatusCodes.Status404NotFound;
                    break;
            }
        }

        /// <summary>
        /// Streams the client's messages as server-sent events until the request ends or the connection is aborted.
        /// </summary>
        private async Task Stream(HttpContext context, HubClient client, int cursor, bool initialize)
        {
            context.Response.ContentType = "text/event-stream";
            context.Response.Headers.CacheControl = "no-cache";
            Func<string, Task> send = async data =>
            {
                await context.Response.WriteAsync("data: " + data + "\n\n");
                await context.Response.Body.FlushAsync();
            };

            try
            {
                await send("initialized");
                if (initialize)
                {
                    await send(Frame(cursor, new string[0], true));
                }

                while (!context.RequestAborted.IsCancellationRequested && !client.Closed)
                {
                    (int Next, List<string> Messages) received = await client.Receive(cursor, KeepAlive, context.RequestAborted);
                    cursor = received.Next;
                    await send(received.Messages.Count > 0 ? Frame(cursor, received.Messages) : "{}");
                }
            }
            catch (OperationCanceledException)
            {
            }
        }
    }
}
