// Stand-in game server (not the real backend): Kestrel on 127.0.0.1, the request plumbing (auth, JSON, errors) and the in-process API.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace StandInServer
{
    public enum Access
    {
        /// <summary>No token needed.</summary>
        Open,
        /// <summary>A valid player access token.</summary>
        Player,
        /// <summary>The admin token of the data file.</summary>
        Admin,
    }

    /// <summary>One request as a handler sees it: its body, query and the signed-in player.</summary>
    public class Call
    {
        public readonly HttpContext Http;
        public readonly ServerState State;
        public Player Player;
        private readonly string body;

        public Call(HttpContext http, ServerState state, string body)
        {
            Http = http;
            State = state;
            this.body = body;
        }

        public T Body<T>() where T : class
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(body) ?? throw ServerState.Bad("a JSON body is needed");
            }
            catch (JsonException e)
            {
                throw ServerState.Bad("the body is not the JSON expected: " + e.Message);
            }
        }

        public string Query(string name) => Http.Request.Query[name].ToString();

        public int QueryInt(string name) =>
            int.TryParse(Query(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value)
                ? value
                : throw ServerState.Bad($"query {name} must be a number");

        /// <summary>The player an admin call names.</summary>
        public Player Target(string userId) =>
            State.FindById(userId) ?? throw ServerState.Fail(404, ErrorCode.Error, "no such player: " + userId);
    }

    /// <summary>
    /// The stand-in server: new GameServer(dataFile), Start(port or 0 for a free one), Stop().
    /// </summary>
    public class GameServer
    {
        public ServerState State { get; }
        public Tokens Tokens { get; }
        /// <summary>The game's WebSocket (/ws): connected players, rooms, pushes, the Game namespace's event handlers.</summary>
        public SocketService Sockets { get; }
        /// <summary>The matchmaker behind the find-match events: its queue of waiting players.</summary>
        public MatchMaking MatchMaking { get; }
        public int Port { get; private set; }
        public string BaseUrl => "http://127.0.0.1:" + Port.ToString(CultureInfo.InvariantCulture);
        private WebApplication app;

        /// <summary>Seeds the state from the data file (by default data.json beside the program).</summary>
        public GameServer(string dataFile = null)
        {
            State = new ServerState(dataFile ?? Path.Combine(AppContext.BaseDirectory, "data.json"));
            Tokens = new Tokens(State.Data.secret);
            Sockets = new SocketService(State, Tokens);
            MatchMaking = new MatchMaking(State, Sockets);
        }

        /// <summary>Listens on 127.0.0.1 at the port (0: a free one) and returns the port.</summary>
        public int Start(int port = 0)
        {
            var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.ClearProviders();
            builder.WebHost.ConfigureKestrel(options => options.Listen(IPAddress.Loopback, port));
            app = builder.Build();
            app.Use(WriteErrorBodies);
            app.UseWebSockets();
            AuthService.Map(this);
            RivalsService.Map(this);
            AdminService.Map(this);
            DataService.Map(this);
            LeaderboardService.Map(this);
            AnalyticsService.Map(this);
            Sockets.Map(app);
            Task.Run(() => app.StartAsync()).GetAwaiter().GetResult();
            var address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
            Port = new Uri(address).Port;
            return Port;
        }

        public void Stop()
        {
            var running = app;
            if (running != null) Task.Run(async () => { await running.StopAsync(); await running.DisposeAsync(); }).GetAwaiter().GetResult();
            app = null;
        }

        /// <summary>Blocks until the process is told to stop (Ctrl+C, SIGTERM).</summary>
        public void WaitForShutdown() => app.WaitForShutdown();

        /// <summary>A token pair for the player with the lifetimes given in seconds (negative: already expired).</summary>
        public TokenPair IssueTokens(string userId, long accessSeconds, long refreshSeconds) => new TokenPair
        {
            accessToken = Tokens.Issue(userId, "access", accessSeconds),
            refreshToken = Tokens.Issue(userId, "refresh", refreshSeconds),
        };

        /// <summary>A token pair with the data file's lifetimes.</summary>
        public TokenPair IssueTokens(string userId) => IssueTokens(userId, State.Data.accessLifetime, State.Data.refreshLifetime);

        /// <summary>Adds an endpoint: the handler's result is the 200 body ({} for null).</summary>
        public void Map(string method, string path, Access access, Func<Call, object> handler)
        {
            app.MapMethods(path, new[] { method }, (HttpContext http) => Serve(http, access, handler));
        }

        private async Task Serve(HttpContext http, Access access, Func<Call, object> handler)
        {
            string body;
            using (var reader = new StreamReader(http.Request.Body, Encoding.UTF8))
            {
                body = await reader.ReadToEndAsync();
            }
            int status = 200;
            string json;
            lock (State.Sync)
            {
                State.Requests.Add(http.Request.Method + " " + http.Request.Path);
                try
                {
                    var call = new Call(http, State, body) { Player = Authenticate(http, access) };
                    json = JsonConvert.SerializeObject(handler(call) ?? new object());
                }
                catch (ApiException e)
                {
                    status = e.Status;
                    json = JsonConvert.SerializeObject(new { code = e.Code, message = e.Message });
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine($"{http.Request.Method} {http.Request.Path}: {e}");
                    status = 500;
                    json = JsonConvert.SerializeObject(new { code = ErrorCode.Error, message = e.Message });
                }
            }
            await Write(http, status, json);
        }

        private Player Authenticate(HttpContext http, Access access)
        {
            if (access == Access.Open)
            {
                return null;
            }
            string header = http.Request.Headers.Authorization.ToString();
            string token = header.StartsWith("Bearer ", StringComparison.Ordinal) ? header.Substring(7).Trim() : null;
            if (access == Access.Admin)
            {
                return token != null && token == State.Data.adminToken
                    ? null
                    : throw ServerState.Fail(403, ErrorCode.Error, "the admin token is needed");
            }
            if (token == null)
            {
                throw ServerState.Fail(401, ErrorCode.Error, "sign-in needed");
            }
            string userId = Tokens.Read(token, "access", out bool expired);
            if (userId == null)
            {
                throw ServerState.Fail(401, ErrorCode.Error, "invalid access token");
            }
            if (expired)
            {
                throw ServerState.Fail(401, ErrorCode.TokenExpired, "access token expired");
            }
            return State.FindById(userId) ?? throw ServerState.Fail(401, ErrorCode.Error, "no such player");
        }

        /// <summary>Gives the framework's own refusals (no such endpoint, wrong method) an error body too.</summary>
        private static async Task WriteErrorBodies(HttpContext http, Func<Task> next)
        {
            await next();
            if (!http.Response.HasStarted && http.Response.StatusCode >= 400)
            {
                string message = http.Response.StatusCode == 405 ? "method not allowed" : "no such endpoint";
                await Write(http, http.Response.StatusCode, JsonConvert.SerializeObject(new { code = ErrorCode.Error, message }));
            }
        }

        private static Task Write(HttpContext http, int status, string json)
        {
            http.Response.StatusCode = status;
            http.Response.ContentType = "application/json; charset=utf-8";
            return http.Response.WriteAsync(json);
        }
    }
}
