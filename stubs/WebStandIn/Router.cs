// Part of the server stand-in for the app's web hosts: answers a request by its path whatever the host —
// Firebase's REST form for "*.json", else the listings server's PHP endpoints, the news API (encrypted)
// and the tweet pages — and keeps the user, team and notification registrations in memory.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WebStandIn
{
    public sealed class Router
    {
        private readonly Catalog data;
        private readonly FirebaseStore store;

        public Router(Catalog data, FirebaseStore store)
        {
            this.data = data;
            this.store = store;
        }

        public Registry Registry { get; } = new Registry();

        /// <summary>Answers one request; false when the connection is to close (after a stream).</summary>
        internal async Task<bool> Answer(HttpRequest request, Stream stream, CancellationToken token)
        {
            if (request.Path.EndsWith(".json", StringComparison.Ordinal))
            {
                var path = request.Path.Substring(0, request.Path.Length - 5);
                if (request.Method == "GET" && request.Header("Accept").Contains("text/event-stream"))
                {
                    await store.Stream(path, stream, token).ConfigureAwait(false);
                    return false;
                }
                await Firebase(request.Method, path, request.Body).WriteTo(stream).ConfigureAwait(false);
                return true;
            }
            await Answer(request).WriteTo(stream).ConfigureAwait(false);
            return true;
        }

        private HttpAnswer Firebase(string method, string path, string body)
        {
            if (method == "GET")
            {
                return HttpAnswer.Json((store.Get(path) ?? JValue.CreateNull()).ToString(Formatting.None));
            }
            JToken value;
            try
            {
                using (var reader = new JsonTextReader(new StringReader(body)) { DateParseHandling = DateParseHandling.None })
                {
                    value = JToken.ReadFrom(reader);
                }
            }
            catch (JsonException)
            {
                return new HttpAnswer(400, "{\"error\":\"Invalid data; couldn't parse JSON object.\"}", "application/json");
            }
            if (method == "PUT")
            {
                store.Put(path, value);
            }
            else if (method == "PATCH" && value is JObject part)
            {
                store.Patch(path, part);
            }
            else
            {
                // POST and DELETE get a 400 here, unlike the Firebase Realtime Database REST API,
                // where POST adds a child under a generated key and DELETE removes the data at the
                // path.
                return new HttpAnswer(400, "{\"error\":\"" + method + " needs " + (method == "PATCH" ? "an object" : "PUT or PATCH") + ".\"}", "application/json");
            }
            return HttpAnswer.Json(value.ToString(Formatting.None));
        }

        /// <summary>The answer to a non-Firebase request (the PHP endpoints, the news API, tweets).</summary>
        public HttpAnswer Answer(HttpRequest r)
        {
            var name = r.Path.Substring(r.Path.LastIndexOf('/') + 1);
            int.TryParse(r.Arg("rakkam"), out var user);
            switch (name)
            {
                case "mb_get_standing_football.php":
                    return int.TryParse(r.Arg("leagueid"), out var league) ? HttpAnswer.Json(data.Standings(league).ToString(Formatting.None)) : HttpAnswer.Json("[]");
                case "mb-date-team-matches.php":
                    return int.TryParse(r.Arg("teamid"), out var team) && data.HasTeam(team) ? HttpAnswer.Json(data.TeamGames(team).ToString(Formatting.None)) : new HttpAnswer(404, "");
                case "getnews.php":
                    int.TryParse(r.Arg("page"), out var page);
                    var items = data.News(r.Arg("team"), null, null).Skip(Math.Max(0, page - 1) * 10).Take(10);
                    return HttpAnswer.Json(new JArray(items).ToString(Formatting.None));
                case "0" when r.Path.Contains("/api/NewsTeamsParams/"):
                    var lang = string.IsNullOrEmpty(r.Arg("lang")) ? "en" : r.Arg("lang");
                    return new HttpAnswer(200, data.Encrypt(data.News(r.Arg("teamid"), lang, r.Arg("subcat1")).ToString(Formatting.None)));
                case "getTweetsforGame.php":
                    return new HttpAnswer(200, data.TweetsHtml(r.Arg("tid").Split(',')), "text/html; charset=utf-8");
                case "twit_team.php":
                    return new HttpAnswer(200, data.TeamSocial(r.Arg("teamid")), "text/html; charset=utf-8");
                case "mb_save_user.php":
                    return Text(Registry.Register(r.Arg("FB")));
                case "mb_user_login.php":
                    return Text(int.TryParse(r.Arg("usd"), out var login) && Registry.Login(login) ? 1 : 0);
                case "mb_save_delete_user_team.php":
                    return Text(int.TryParse(r.Arg("Trakam"), out var t) && data.HasTeam(t) && Registry.Team(user, r.Arg("FB"), t, r.Arg("islem")) ? 1 : 0);
                case "mb_user_notification.php":
                    return Text(Registry.Notifications(user, r.Arg("FB"), r.Arg("islem")) ? 1 : 0);
                case "mb_user_notification_settings.php":
                    return Text(Registry.NotificationSetting(user, r.Arg("FB"), r.Arg("islem")) ? 1 : 0);
                default:
                    return new HttpAnswer(404, "No stand-in answer for " + r.Path);
            }
        }

        private static HttpAnswer Text(object value)
        {
            return new HttpAnswer(200, Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
        }
    }

    /// <summary>Users, their teams and notification settings, kept in memory.</summary>
    public sealed class Registry
    {
        public static readonly string[] Settings = { "starttime", "finishtime", "halftime", "goal", "redcard", "lineup" };

        private readonly object gate = new object();
        private readonly Dictionary<int, User> users = new Dictionary<int, User>();
        private int nextId = 1000;

        public sealed class User
        {
            public int Id;
            public string Token;
            public int Logins;
            public bool Notifications = true;
            public readonly HashSet<int> Teams = new HashSet<int>();
            public readonly Dictionary<string, bool> Settings = Registry.Settings.ToDictionary(s => s, s => true);
        }

        /// <summary>The user with this id (for reading), or null.</summary>
        public User Find(int id)
        {
            lock (gate)
            {
                return users.TryGetValue(id, out var u) ? u : null;
            }
        }

        /// <summary>The id of the device's user, a new one for a token not seen before; 0 without a token.</summary>
        public int Register(string token)
        {
            if (string.IsNullOrEmpty(token))
            {
                return 0;
            }
            lock (gate)
            {
                var known = users.Values.FirstOrDefault(u => u.Token == token);
                if (known != null)
                {
                    return known.Id;
                }
                var user = new User { Id = ++nextId, Token = token };
                users[user.Id] = user;
                return user.Id;
            }
        }

        public bool Login(int id)
        {
            lock (gate)
            {
                if (!users.TryGetValue(id, out var u))
                {
                    return false;
                }
                u.Logins++;
                return true;
            }
        }

        public bool Team(int id, string token, int team, string action)
        {
            lock (gate)
            {
                var u = Owner(id, token);
                if (u == null)
                {
                    return false;
                }
                if (action == "save")
                {
                    u.Teams.Add(team);
                    return true;
                }
                return action == "delete" && u.Teams.Remove(team);
            }
        }

        public bool Notifications(int id, string token, string action)
        {
            lock (gate)
            {
                var u = Owner(id, token);
                if (u == null || (action != "activate" && action != "deactivate"))
                {
                    return false;
                }
                u.Notifications = action == "activate";
                return true;
            }
        }

        public bool NotificationSetting(int id, string token, string action)
        {
            lock (gate)
            {
                var u = Owner(id, token);
                var on = action.StartsWith("activate", StringComparison.Ordinal);
                var setting = action.Substring(on ? 8 : action.StartsWith("deactivate", StringComparison.Ordinal) ? 10 : 0);
                if (u == null || !u.Settings.ContainsKey(setting) || (!on && setting == action))
                {
                    return false;
                }
                u.Settings[setting] = on;
                return true;
            }
        }

        private User Owner(int id, string token)
        {
            return users.TryGetValue(id, out var u) && u.Token == token ? u : null;
        }
    }
}
