// Part of the server stand-in for the app's Firebase databases: one JSON tree answering Firebase's REST
// form (GET/PUT/PATCH /<path>.json) and its streaming form (GET with Accept: text/event-stream:
// a "put" of the node first, then a "put"/"patch" for each change at or under it).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WebStandIn
{
    public sealed class FirebaseStore
    {
        private readonly object gate = new object();
        private readonly JObject root;
        private readonly List<Listener> listeners = new List<Listener>();

        public FirebaseStore(JObject root)
        {
            this.root = root;
        }

        private sealed class Listener
        {
            public string[] Path;
            public Channel<string> Events;
        }

        public static string[] Split(string path)
        {
            return (path ?? "").Split('/', StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>The node at path (a copy), or null when there is none.</summary>
        public JToken Get(string path)
        {
            lock (gate)
            {
                return Find(Split(path))?.DeepClone();
            }
        }

        /// <summary>Replaces the node at path (null removes it) and tells the listeners.</summary>
        public void Put(string path, JToken value)
        {
            Write(Split(path), value, false);
        }

        /// <summary>Writes each child of value under path, leaving the other children as they are.</summary>
        public void Patch(string path, JObject value)
        {
            Write(Split(path), value, true);
        }

        private void Write(string[] path, JToken value, bool merge)
        {
            if (value != null && value.Type == JTokenType.Null)
            {
                value = null;
            }
            lock (gate)
            {
                if (merge && value is JObject part)
                {
                    foreach (var p in part.Properties())
                    {
                        Set(path.Concat(new[] { p.Name }).ToArray(), p.Value.Type == JTokenType.Null ? null : p.Value.DeepClone());
                    }
                }
                else
                {
                    Set(path, value?.DeepClone());
                }
                foreach (var l in listeners.ToList())
                {
                    if (StartsWith(path, l.Path))
                    {
                        var rel = "/" + string.Join("/", path.Skip(l.Path.Length));
                        Send(l, merge ? "patch" : "put", rel, value);
                    }
                    else if (StartsWith(l.Path, path))
                    {
                        Send(l, "put", "/", Find(l.Path));
                    }
                }
            }
        }

        /// <summary>Streams the node at path to the stream as server-sent events until the client leaves.</summary>
        public async Task Stream(string path, Stream output, CancellationToken token)
        {
            var listener = new Listener { Path = Split(path), Events = Channel.CreateUnbounded<string>() };
            lock (gate)
            {
                Send(listener, "put", "/", Find(listener.Path));
                listeners.Add(listener);
            }
            try
            {
                await StandInServer.Write(output, "HTTP/1.1 200 OK\r\nContent-Type: text/event-stream\r\nCache-Control: no-cache\r\nConnection: close\r\n\r\n").ConfigureAwait(false);
                while (!token.IsCancellationRequested)
                {
                    string text;
                    using (var wait = CancellationTokenSource.CreateLinkedTokenSource(token))
                    {
                        wait.CancelAfter(TimeSpan.FromSeconds(30));
                        try
                        {
                            text = await listener.Events.Reader.ReadAsync(wait.Token).ConfigureAwait(false);
                        }
                        catch (OperationCanceledException) when (!token.IsCancellationRequested)
                        {
                            text = "event: keep-alive\ndata: null\n\n";
                        }
                    }
                    await StandInServer.Write(output, text).ConfigureAwait(false);
                    await output.FlushAsync().ConfigureAwait(false);
                }
            }
            finally
            {
                lock (gate)
                {
                    listeners.Remove(listener);
                }
            }
        }

        private static void Send(Listener l, string name, string path, JToken data)
        {
            var payload = new JObject { ["path"] = path, ["data"] = data?.DeepClone() ?? JValue.CreateNull() };
            l.Events.Writer.TryWrite("event: " + name + "\ndata: " + payload.ToString(Formatting.None) + "\n\n");
        }

        private static bool StartsWith(string[] path, string[] prefix)
        {
            return path.Length >= prefix.Length && prefix.Select((p, i) => p == path[i]).All(x => x);
        }

        private JToken Find(string[] path)
        {
            JToken at = root;
            foreach (var p in path)
            {
                at = at is JObject o ? o[p] : null;
                if (at == null)
                {
                    return null;
                }
            }
            return at;
        }

        private void Set(string[] path, JToken value)
        {
            if (path.Length == 0)
            {
                root.RemoveAll();
                if (value is JObject all)
                {
                    foreach (var p in all.Properties())
                    {
                        root[p.Name] = p.Value;
                    }
                }
                return;
            }
            var at = root;
            for (int i = 0; i < path.Length - 1; i++)
            {
                if (!(at[path[i]] is JObject next))
                {
                    if (value == null)
                    {
                        return;
                    }
                    next = new JObject();
                    at[path[i]] = next;
                }
                at = next;
            }
            if (value == null)
            {
                // Removing a node leaves its parent in the tree even when that parent ends up with
                // no children, and a PUT of {} stores an empty object, so a GET of either returns
                // {} here; Firebase keeps no empty objects and returns null for such a node.
                at.Remove(path[path.Length - 1]);
            }
            else
            {
                at[path[path.Length - 1]] = value;
            }
        }
    }
}
