// Part of the server stand-in for the app's web hosts: its data (data.json) read once with the day it
// starts as day 0 and today's games placed by the hour it starts, and everything computed from it: the Firebase tree of game lists, details,
// statistics and tweet marks; standings; a team's fixtures; news; tweets.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace WebStandIn
{
    public sealed class Catalog
    {
        private const string ListLogoPrefix = "http://www.sportsite.example/images-team-20/";
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        private readonly JObject data;
        private readonly Dictionary<int, League> leagues;
        private readonly Dictionary<int, Team> teams;
        private readonly List<Game> games;
        private readonly DateTime started;

        /// <summary>now is the time the stand-in starts, at UTC+1 like the data's kick-off times.</summary>
        public Catalog(string json, DateTime now)
        {
            data = JObject.Parse(json);
            Today = now.Date;
            started = DateTime.Now;
            leagues = data["leagues"].Select(l => new League
            {
                Id = (int)l["id"], Country = (string)l["country"], Name = (string)l["name"],
                News = (string)l["news"], Priority = (int)l["priority"],
            }).ToDictionary(l => l.Id);
            teams = data["teams"].Select(t => new Team
            {
                Id = (int)t["id"], Name = (string)t["name"], League = leagues[(int)t["league"]],
                Stadium = (string)t["stadium"] ?? "", Twitter = (string)t["twitter"],
                Base = t["base"]?.Select(x => (int)x).ToArray() ?? new int[6],
                Squad = (data["squads"]?[(string)t["id"]] as JArray)?.Select(p => (string)p).ToList(),
            }).ToDictionary(t => t.Id);
            games = data["games"].Select(ReadGame).ToList();
            PlaceToday(now);
            games = games.OrderBy(g => g.Kickoff).ToList();
        }

        /// <summary>Day 0 of the data.</summary>
        public DateTime Today { get; }

        public string NewsKey => (string)data["newsKey"];

        public bool HasTeam(int id)
        {
            return teams.ContainsKey(id);
        }

        /// <summary>The date key of a day offset, as the Firebase game lists name their nodes.</summary>
        public string DateKey(int day)
        {
            return Today.AddDays(day).ToString("yyyy-MM-dd", Inv);
        }

        // ---------------------------------------------------------------- the Firebase tree

        public JObject BuildFirebaseTree()
        {
            var lists = new JObject();
            var details = new JObject();
            var statistics = new JObject();
            foreach (var day in games.GroupBy(g => g.Day).OrderBy(d => d.Key))
            {
                var dateNode = new JObject();
                foreach (var country in day.GroupBy(g => g.League.Country).OrderBy(c => c.Min(g => g.League.Priority)))
                {
                    var countryNode = new JObject { ["Priority"] = country.Min(g => g.League.Priority).ToString(Inv) };
                    foreach (var cup in country.GroupBy(g => g.League.Name))
                    {
                        countryNode[cup.Key] = new JObject(cup.Select(g => new JProperty(g.Id.ToString(Inv), ListEntry(g))));
                    }
                    dateNode[country.Key] = countryNode;
                }
                lists[DateKey(day.Key)] = dateNode;
            }
            foreach (var g in games)
            {
                details[g.Id.ToString(Inv)] = Details(g);
                statistics[g.Id.ToString(Inv)] = Statistics(g);
            }
            var tweets = new JObject();
            foreach (var t in data["tweets"].GroupBy(t => (string)t["team"]))
            {
                var newest = started.AddMinutes(-t.Min(x => (int)x["minutesAgo"]));
                tweets[t.Key] = new JObject { ["lastupdate"] = newest.ToString("yyyy-MM-dd HH:mm:ss", Inv) };
            }
            return new JObject
            {
                ["games"] = new JObject { ["FootballList"] = lists, ["Football"] = details },
                ["statistics"] = new JObject { ["Football"] = statistics },
                ["tweet"] = tweets,
            };
        }

        private JObject ListEntry(Game g)
        {
            var kinds = Kinds(g);
            return new JObject
            {
                ["Gameid"] = g.Id.ToString(Inv),
                ["Team1"] = g.Home.Name,
                ["Team2"] = g.Away.Name,
                ["Logo1"] = ListLogoPrefix + g.Home.Id + ".png",
                ["Logo2"] = ListLogoPrefix + g.Away.Id + ".png",
                ["Matchtime"] = g.Time,
                ["Score1"] = g.Started ? g.HomeGoals.ToString(Inv) : "",
                ["Score2"] = g.Started ? g.AwayGoals.ToString(Inv) : "",
                ["Timeingame"] = g.Status,
                ["tv"] = g.Tv.DeepClone(),
                ["Hd"] = kinds.Contains("hd") ? "1" : "0",
                ["Sd"] = kinds.Contains("sd") ? "1" : "0",
                ["Ip"] = kinds.Contains("ip") ? "1" : "0",
            };
        }

        private JObject Details(Game g)
        {
            var node = new JObject
            {
                ["cupinfo"] = new JObject
                {
                    ["cnt"] = g.League.Country, ["cp"] = g.League.Name, ["cupid"] = g.League.Id.ToString(Inv), ["cuptype"] = "league",
                    ["dt"] = g.Kickoff.ToString("yyyy-MM-dd HH:mm", Inv), ["lnp"] = g.HasLineups ? "1" : "0", ["std"] = g.Home.Stadium,
                    ["t1id"] = g.Home.Id.ToString(Inv), ["t2id"] = g.Away.Id.ToString(Inv),
                    ["tabs"] = g.HasLineups ? ",3,5" : ",3", ["tm1"] = g.Home.Name, ["tm2"] = g.Away.Name,
                },
                ["logo1"] = g.Home.Id + ".png",
                ["logo2"] = g.Away.Id + ".png",
                ["referee"] = g.Referee,
                ["stadium"] = g.Home.Stadium,
                ["score"] = g.Started ? g.HomeGoals + " - " + g.AwayGoals : "",
                ["timeingame"] = g.Status,
                ["homelastgames"] = LastGames(g.Home, g, null),
                ["awaylastgames"] = LastGames(g.Away, g, null),
                ["head2head"] = LastGames(g.Home, g, g.Away),
                ["events"] = string.Join(",", g.Events.Select(e => "{" + e.Side + ";" + e.Type + ";" + e.Minute + ";" + e.Player + (e.Extra != null ? ";" + e.Extra : "") + "}")),
                ["tv"] = TvDetails(g),
                // The events' mark: the page redraws its timeline on a live update only when this changes.
                ["timeline"] = g.Events.Count > 0 ? g.Events.Count.ToString(Inv) : "",
            };
            var meetings = Before(g).Where(x => x.Finished && x.Involves(g.Home) && x.Involves(g.Away)).ToList();
            node["h2hhome"] = meetings.Count(x => x.Winner == g.Home).ToString(Inv);
            node["h2hdraw"] = meetings.Count(x => x.Winner == null).ToString(Inv);
            node["h2haway"] = meetings.Count(x => x.Winner == g.Away).ToString(Inv);
            if (g.HasLineups)
            {
                node["formation1"] = g.Formation1;
                node["formation2"] = g.Formation2;
                node["lineshome"] = Players(g, g.Home, 0, 11);
                node["substituteshome"] = Players(g, g.Home, 11, 99);
                node["linesaway"] = Players(g, g.Away, 0, 11);
                node["substitutesaway"] = Players(g, g.Away, 11, 99);
                if (g.Finished)
                {
                    var best = new[] { g.Home, g.Away }.SelectMany(t => t.Squad.Take(11).Select(p => (Name: PlayerName(p), Rating: Rating(g, t, p))))
                        .OrderByDescending(p => p.Rating).First();
                    node["playerofthegame"] = best.Name;
                }
            }
            return node;
        }

        private JObject Statistics(Game g)
        {
            var node = g.Stats != null ? (JObject)g.Stats.DeepClone() : new JObject();
            node["home wdl"] = Form(g.Home, g);
            node["away wdl"] = Form(g.Away, g);
            return node;
        }

        private JObject TvDetails(Game g)
        {
            var rows = Channels(g).ToList();
            string Join(IEnumerable<(string Country, string File, string Name, string Kind)> r) =>
                string.Join(",", r.Select(c => "{" + c.Country + ";" + c.Name + ";" + c.File + "}"));
            return new JObject
            {
                ["all"] = Join(rows),
                ["hd"] = Join(rows.Where(c => c.Kind == "hd")),
                ["sd"] = Join(rows.Where(c => c.Kind == "sd")),
                ["ip"] = Join(rows.Where(c => c.Kind == "ip")),
            };
        }

        private IEnumerable<(string Country, string File, string Name, string Kind)> Channels(Game g)
        {
            foreach (var p in g.Tv.Properties())
            {
                foreach (var file in ((string)p.Value).Split(',', StringSplitOptions.RemoveEmptyEntries))
                {
                    var c = data["channels"]?[file];
                    yield return (p.Name, file, (string)c?[0] ?? file, (string)c?[1] ?? "sd");
                }
            }
        }

        private HashSet<string> Kinds(Game g)
        {
            return new HashSet<string>(Channels(g).Select(c => c.Kind));
        }

        private IEnumerable<Game> Before(Game g)
        {
            return games.Where(x => x.Kickoff < g.Kickoff);
        }

        /// <summary>A team's last five finished games before g (only those against opponent when given), newest first.</summary>
        private string LastGames(Team team, Game g, Team opponent)
        {
            var rows = Before(g).Where(x => x.Finished && x.Involves(team) && (opponent == null || x.Involves(opponent)))
                .OrderByDescending(x => x.Kickoff).Take(5)
                .Select(x => "{" + x.League.Name + "<" + x.Home.Name + "<" + x.HomeGoals + "-" + x.AwayGoals + "<" + x.Away.Name + "<"
                    + (x.Winner == null ? "draw" : x.Winner == team ? "win" : "lose") + "<" + x.Kickoff.ToString("dd-MM-yyyy", Inv) + "}");
            return string.Join(";", rows);
        }

        private string Form(Team team, Game g)
        {
            return string.Concat(Before(g).Where(x => x.Finished && x.Involves(team)).OrderByDescending(x => x.Kickoff).Take(5)
                .Select(x => x.Winner == null ? "D" : x.Winner == team ? "W" : "L"));
        }

        private string Players(Game g, Team team, int skip, int take)
        {
            return string.Join(",", team.Squad.Skip(skip).Take(take).Select(p =>
                "{" + (team.Id * 100 + Number(p)) + ";" + PlayerName(p) + ";" + Number(p) + ";"
                + (g.Started && Played(g, team, p) ? Rating(g, team, p).ToString("0.0", Inv) : "") + "}"));
        }

        /// <summary>Starters play; a substitute only when an event brings him on.</summary>
        private static bool Played(Game g, Team team, string player)
        {
            var side = team == g.Home ? "home" : "away";
            return team.Squad.IndexOf(player) < 11 || g.Events.Any(e => e.Side == side && e.Type == "substitution" && e.Player == PlayerName(player));
        }

        /// <summary>6.0, +1 a goal, +0.5 an assist, -0.3 a yellow, -1.5 a red, ±0.3 for the result.</summary>
        private static double Rating(Game g, Team team, string player)
        {
            var name = PlayerName(player);
            var side = team == g.Home ? "home" : "away";
            var mine = g.Events.Where(e => e.Side == side).ToList();
            double r = 6.0;
            r += mine.Count(e => (e.Type == "goal" || e.Type == "penalty") && e.Player == name);
            r += 0.5 * mine.Count(e => e.Type == "goal" && e.Extra == name);
            r -= 0.3 * mine.Count(e => e.Type == "yellow card" && e.Player == name);
            r -= 1.5 * mine.Count(e => (e.Type == "red card" || e.Type == "2yellow") && e.Player == name);
            r += g.Winner == team ? 0.3 : g.Winner == null ? 0 : -0.3;
            return Math.Round(r, 1);
        }

        private static int Number(string squadEntry)
        {
            return int.Parse(squadEntry.Substring(0, squadEntry.IndexOf(' ')), Inv);
        }

        private static string PlayerName(string squadEntry)
        {
            return squadEntry.Substring(squadEntry.IndexOf(' ') + 1);
        }

        // ---------------------------------------------------------------- PHP answers

        /// <summary>The table of a league: its teams' records before day -7 plus every finished game since.</summary>
        public JArray Standings(int leagueId)
        {
            var rows = teams.Values.Where(t => t.League.Id == leagueId).Select(t =>
            {
                int[] r = (int[])t.Base.Clone();
                foreach (var g in games.Where(g => g.Finished && g.Involves(t)))
                {
                    int gf = g.Home == t ? g.HomeGoals : g.AwayGoals, ga = g.Home == t ? g.AwayGoals : g.HomeGoals;
                    r[0]++;
                    r[gf > ga ? 1 : gf == ga ? 2 : 3]++;
                    r[4] += gf;
                    r[5] += ga;
                }
                return (Team: t, R: r, Points: r[1] * 3 + r[2]);
            }).OrderByDescending(x => x.Points).ThenByDescending(x => x.R[4] - x.R[5]).ThenByDescending(x => x.R[4]).ThenBy(x => x.Team.Name).ToList();
            return new JArray(rows.Select((x, i) => new JObject
            {
                ["Position"] = (i + 1).ToString(Inv), ["Teamid"] = x.Team.Id.ToString(Inv), ["Team"] = x.Team.Name,
                ["Played"] = x.R[0], ["Won"] = x.R[1], ["Drawn"] = x.R[2], ["Lost"] = x.R[3],
                ["Goals"] = x.R[4] + ":" + x.R[5], ["Difference"] = x.R[4] - x.R[5], ["Points"] = x.Points.ToString(Inv),
            }));
        }

        /// <summary>A team's games in date order; startpoint is the index of its first game not finished.</summary>
        public JObject TeamGames(int teamId)
        {
            var list = games.Where(g => g.Home.Id == teamId || g.Away.Id == teamId).ToList();
            var next = list.FindIndex(g => !g.Finished);
            return new JObject
            {
                ["startpoint"] = (next < 0 ? list.Count : next).ToString(Inv),
                ["games"] = new JArray(list.Select(g =>
                {
                    var kinds = Kinds(g);
                    return new JObject
                    {
                        ["gameid"] = g.Id, ["cupname"] = g.League.Name, ["team1"] = g.Home.Name, ["team2"] = g.Away.Name,
                        ["team1id"] = g.Home.Id.ToString(Inv), ["team2id"] = g.Away.Id.ToString(Inv),
                        ["logo1"] = g.Home.Id + ".png", ["logo2"] = g.Away.Id + ".png", ["country"] = g.League.Country,
                        ["score1"] = g.Started ? g.HomeGoals.ToString(Inv) : "", ["score2"] = g.Started ? g.AwayGoals.ToString(Inv) : "",
                        ["matchtime"] = g.Time, ["dateofevent"] = g.Kickoff.ToString("dd-MM-yyyy", Inv),
                        ["sd"] = kinds.Contains("sd") ? "1" : "0", ["hd"] = kinds.Contains("hd") ? "1" : "0", ["ip"] = kinds.Contains("ip") ? "1" : "0",
                        ["ad"] = false,
                    };
                })),
            };
        }

        /// <summary>
        /// News, newest first: teamid "0" (or empty) means any team; league "All" (or empty) any league,
        /// else the league's news tab name; lang null means any language.
        /// </summary>
        public JArray News(string teamId, string lang, string league)
        {
            var items = data["news"].Select((n, i) => (N: n, Id: i + 1))
                .Where(x => string.IsNullOrEmpty(teamId) || teamId == "0" || (string)x.N["team"] == teamId)
                .Where(x => lang == null || (string)x.N["lang"] == lang)
                .Where(x => string.IsNullOrEmpty(league) || league == "All" || teams[(int)x.N["team"]].League.News == league)
                .OrderByDescending(x => (int)x.N["day"]).ThenBy(x => x.Id);
            return new JArray(items.Select(x => new JObject
            {
                ["ID"] = x.Id,
                ["Headline"] = x.N["title"],
                ["Sourcename"] = x.N["source"],
                ["Previewimage"] = "http://www.newsimages.example/news/" + x.Id + ".jpg",
                ["Date"] = Today.AddDays((int)x.N["day"]).ToString("dd-MM-yyyy", Inv),
                ["Shorttext"] = x.N["text"],
                // An item may come without a link (its "link" given empty).
                ["Sourcelink"] = (string)x.N["link"] ?? "http://www.newsimages.example/articles/" + x.Id,
                ["Teamid"] = (int)x.N["team"], ["Language"] = x.N["lang"],
                ["Ad"] = false,
            }));
        }

        /// <summary>The news API's encoding: AES-CBC, zero IV, key the UTF-16 bytes of the shared key, PKCS7, Base64.</summary>
        public string Encrypt(string plain)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = Encoding.Unicode.GetBytes(NewsKey);
                aes.IV = new byte[16];
                var bytes = Encoding.UTF8.GetBytes(plain);
                return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        /// <summary>Tweets of the given teams, newest first, as an HTML page (empty body when there are none).</summary>
        public string TweetsHtml(IEnumerable<string> teamIds)
        {
            var ids = new HashSet<string>(teamIds);
            var rows = data["tweets"].Where(t => ids.Contains((string)t["team"])).OrderBy(t => (int)t["minutesAgo"]).Select(t =>
            {
                var team = teams[(int)t["team"]];
                var at = started.AddMinutes(-(int)t["minutesAgo"]);
                return "<blockquote class=\"tweet\"><p>" + System.Net.WebUtility.HtmlEncode((string)t["text"]) + "</p>&mdash; "
                    + System.Net.WebUtility.HtmlEncode(team.Name) + " (@" + (team.Twitter ?? team.Id.ToString(Inv)) + ") " + at.ToString("yyyy-MM-dd HH:mm", Inv) + "</blockquote>";
            }).ToList();
            if (rows.Count == 0)
            {
                return "";
            }
            return "<html><head><meta name=\"viewport\" content=\"width=device-width, initial-scale=1\"/></head><body>" + string.Concat(rows) + "</body></html>";
        }

        /// <summary>A team's social snippet: its tweets as blocks, or nothing for a team without an account.</summary>
        public string TeamSocial(string teamId)
        {
            var t = int.TryParse(teamId, out var id) && teams.TryGetValue(id, out var team) ? team : null;
            if (t?.Twitter == null)
            {
                return "";
            }
            var html = TweetsHtml(new[] { teamId });
            var body = html.IndexOf("<body>", StringComparison.Ordinal);
            return "<div class=\"team-feed\" data-account=\"" + t.Twitter + "\">" + (body < 0 ? "" : html.Substring(body + 6, html.Length - body - 6 - "</body></html>".Length)) + "</div>";
        }

        // ---------------------------------------------------------------- reading

        private Game ReadGame(JToken j)
        {
            var g = new Game
            {
                Id = (int)j["id"], Day = (int)j["day"], Time = (string)j["time"], League = leagues[(int)j["league"]],
                Home = teams[(int)j["home"]], Away = teams[(int)j["away"]],
                Formation1 = (string)j["f1"], Formation2 = (string)j["f2"],
                Stats = j["stats"] as JObject, Tv = (j["tv"] as JObject) ?? new JObject(),
            };
            var t = TimeSpan.ParseExact(g.Time, "hh\\:mm", Inv);
            g.Kickoff = Today.AddDays(g.Day).Add(t);
            var refs = data["referees"].Select(r => (string)r).ToList();
            g.Referee = refs[g.Id % refs.Count];
            var events = (j["events"] as JArray)?.Select(e => ((string)e).Split(';')).ToList();
            string score = (string)j["score"];
            g.Status = (string)j["status"] ?? (g.Day < 0 || score != null || events != null ? "FT" : "-");
            g.Started = g.Status != "-";
            g.Finished = g.Status == "FT";
            foreach (var e in events ?? new List<string[]>())
            {
                var team = e[0] == "home" ? g.Home : g.Away;
                g.Events.Add(new Event
                {
                    Side = e[0], Type = e[1], Minute = e[2], Player = Resolve(team, e[3]),
                    Extra = e.Length > 4 ? Resolve(team, e[4]) : null,
                });
            }
            if (events != null)
            {
                g.HomeGoals = g.Events.Count(e => e.Side == "home" && (e.Type == "goal" || e.Type == "penalty"));
                g.AwayGoals = g.Events.Count(e => e.Side == "away" && (e.Type == "goal" || e.Type == "penalty"));
            }
            else if (score != null)
            {
                var s = score.Split('-');
                g.HomeGoals = int.Parse(s[0], Inv);
                g.AwayGoals = int.Parse(s[1], Inv);
            }
            g.HasLineups = g.Formation1 != null && g.Home.Squad != null && g.Away.Squad != null;
            return g;
        }

        /// <summary>
        /// Today's games by the hour the stand-in starts: a game in play kicked off as many minutes ago as
        /// it shows (HT as 45), the games not started kick off from the next hour on and the finished ones
        /// two hours before this hour at the latest, each keeping the spacing of its kind's times in the data.
        /// </summary>
        private void PlaceToday(DateTime now)
        {
            var hour = now.Date.AddHours(now.Hour);
            var today = games.Where(g => g.Day == 0).ToList();
            var firstWaiting = today.Where(g => !g.Started).Select(g => g.Kickoff).DefaultIfEmpty().Min();
            var lastFinished = today.Where(g => g.Finished).Select(g => g.Kickoff).DefaultIfEmpty().Max();
            foreach (var g in today)
            {
                if (!g.Started)
                {
                    g.Kickoff = hour.AddHours(1) + (g.Kickoff - firstWaiting);
                }
                else if (g.Finished)
                {
                    g.Kickoff = hour.AddHours(-2) - (lastFinished - g.Kickoff);
                }
                else
                {
                    g.Kickoff = hour.AddMinutes(now.Minute - (g.Status == "HT" ? 45 : int.Parse(g.Status.TrimEnd('\''), Inv)));
                }
                g.Time = g.Kickoff.ToString("HH:mm", Inv);
            }
        }

        private static string Resolve(Team team, string player)
        {
            if (player.StartsWith("#") && team.Squad != null)
            {
                var n = int.Parse(player.Substring(1), Inv);
                var entry = team.Squad.FirstOrDefault(p => Number(p) == n);
                return entry != null ? PlayerName(entry) : player;
            }
            return player;
        }

        private sealed class League
        {
            public int Id;
            public string Country;
            public string Name;
            public string News;
            public int Priority;
        }

        private sealed class Team
        {
            public int Id;
            public string Name;
            public League League;
            public string Stadium;
            public string Twitter;
            public int[] Base;
            public List<string> Squad;
        }

        private sealed class Event
        {
            public string Side;
            public string Type;
            public string Minute;
            public string Player;
            public string Extra;
        }

        private sealed class Game
        {
            public int Id;
            public int Day;
            public string Time;
            public DateTime Kickoff;
            public League League;
            public Team Home;
            public Team Away;
            public string Status;
            public bool Started;
            public bool Finished;
            public int HomeGoals;
            public int AwayGoals;
            public string Formation1;
            public string Formation2;
            public bool HasLineups;
            public string Referee;
            public JObject Stats;
            public JObject Tv;
            public List<Event> Events = new List<Event>();

            public Team Winner => HomeGoals > AwayGoals ? Home : AwayGoals > HomeGoals ? Away : null;

            public bool Involves(Team t)
            {
                return Home == t || Away == t;
            }
        }
    }
}
