// Stand-in for the API of Privelia's back-end service: POST {base}api/{route} with a JSON body, the caller's token in X-ZUMO-AUTH.
namespace PriveliaService
{
    using System;
    using System.IO;
    using System.Threading.Tasks;

    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Routing;

    using Newtonsoft.Json;

    using Privelia.Service.Domain.Messages;

    /// <summary>
    /// The routes of the service. Each handler runs with the state locked.
    /// </summary>
    public partial class ServiceApi
    {
        /// <summary>
        /// The header carrying the caller's token.
        /// </summary>
        public const string TokenHeader = "X-ZUMO-AUTH";

        private readonly ServiceState state;

        public ServiceApi(ServiceState state)
        {
            this.state = state;
        }

        /// <summary>
        /// Maps every route of the service.
        /// </summary>
        public void Map(IEndpointRouteBuilder app)
        {
            this.MapAccounts(app);
            this.MapProfiles(app);
            this.MapChats(app);

            app.MapGet("videos/{file}", (string file) =>
            {
                (byte[] Data, string MimeType) video;
                return this.state.Files.TryGetValue(file, out video) ? Results.Bytes(video.Data, video.MimeType, enableRangeProcessing: true) : Results.NotFound();
            });
        }

        /// <summary>
        /// Reads the JSON body of a request; an empty body gives a new request.
        /// </summary>
        public static async Task<T> ReadJson<T>(HttpRequest request) where T : new()
        {
            using (var reader = new StreamReader(request.Body))
            {
                string json = await reader.ReadToEndAsync();
                return (string.IsNullOrWhiteSpace(json) ? default(T) : JsonConvert.DeserializeObject<T>(json)) ?? new T();
            }
        }

        /// <summary>
        /// Writes a value as JSON.
        /// </summary>
        public static Task WriteJson(HttpResponse response, object value)
        {
            response.ContentType = "application/json; charset=utf-8";
            return response.WriteAsync(JsonConvert.SerializeObject(value));
        }

        private void Public<TRequest>(IEndpointRouteBuilder app, string route, Func<TRequest, ServiceResponse> handler) where TRequest : new()
        {
            app.MapPost("api/" + route, async context =>
            {
                TRequest request = await ReadJson<TRequest>(context.Request);
                ServiceResponse response;
                lock (this.state)
                {
                    response = handler(request);
                }

                await WriteJson(context.Response, response);
            });
        }

        private void Api(IEndpointRouteBuilder app, string route, Func<Account, ServiceResponse> handler)
        {
            this.Api<object>(app, route, (account, request) => handler(account));
        }

        private void Api<TRequest>(IEndpointRouteBuilder app, string route, Func<Account, TRequest, ServiceResponse> handler) where TRequest : new()
        {
            app.MapPost("api/" + route, async context =>
            {
                TRequest request = await ReadJson<TRequest>(context.Request);
                await this.Answer(context, account => handler(account, request));
            });
        }

        private void Upload(IEndpointRouteBuilder app, string route, Func<Account, IQueryCollection, byte[], ServiceResponse> handler)
        {
            app.MapPost("api/" + route, async context =>
            {
                var body = new MemoryStream();
                await context.Request.Body.CopyToAsync(body);
                await this.Answer(context, account => handler(account, context.Request.Query, body.ToArray()));
            });
        }

        private Task Answer(HttpContext context, Func<Account, ServiceResponse> handler)
        {
            ServiceResponse response;
            lock (this.state)
            {
                Account account = this.state.FindByToken(context.Request.Headers[TokenHeader]);
                if (account == null)
                {
                    context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                    return Task.CompletedTask;
                }

                response = handler(account);
            }

            return WriteJson(context.Response, response);
        }
    }
}
