// Stand-in for FirebaseDatabase.net's ChildQuery: a node of the database. OnceAsync<T> reads it once
// (GET <node>.json, one entry per child); AsObservable<T> follows it over Firebase's streaming REST form
// (GET with Accept: text/event-stream; "put"/"patch" events carrying {"path", "data"}), handing on the
// whole node after each event.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Firebase.Database.Streaming;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Firebase.Database.Query
{
    public class ChildQuery
    {
        private readonly FirebaseClient client;
        private readonly string url;

        internal ChildQuery(FirebaseClient client, string parentUrl, string name)
        {
            this.client = client;
            var tail = (name ?? "").Trim('/');
            url = tail.Length == 0 ? parentUrl.TrimEnd('/') : parentUrl.TrimEnd('/') + "/" + tail;
        }

        public ChildQuery Child(string resourceName)
        {
            return new ChildQuery(client, url, resourceName);
        }

        private string JsonUrl => url + ".json";

        /// <summary>Reads the node once and returns its children (none when the node is empty or a leaf).</summary>
        public async Task<IReadOnlyCollection<FirebaseObject<T>>> OnceAsync<T>(TimeSpan? timeout = null)
        {
            using (var cts = new CancellationTokenSource(timeout ?? TimeSpan.FromSeconds(100)))
            using (var response = await FirebaseClient.Http.GetAsync(JsonUrl, cts.Token).ConfigureAwait(false))
            {
                var text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                {
                    // A failed read here throws HttpRequestException carrying the status code and
                    // body, where FirebaseDatabase.net throws its own FirebaseException.
                    throw new HttpRequestException("Firebase GET " + JsonUrl + " answered " + (int)response.StatusCode + ": " + text);
                }
                var node = Parse(text);
                var result = new List<FirebaseObject<T>>();
                if (node is JObject obj)
                {
                    foreach (var p in obj.Properties())
                    {
                        result.Add(new FirebaseObject<T>(p.Name, Convert<T>(p.Value)));
                    }
                }
                else if (node is JArray arr)
                {
                    for (int i = 0; i < arr.Count; i++)
                    {
                        if (arr[i].Type != JTokenType.Null)
                        {
                            result.Add(new FirebaseObject<T>(i.ToString(), Convert<T>(arr[i])));
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Follows the node: the first event carries its value when subscribed, each later change the
        /// whole node again. Events come off the caller's thread. A dropped stream is opened again
        /// until the subscription is disposed; errors go to exceptionHandler when given.
        /// </summary>
        public IObservable<FirebaseEvent<T>> AsObservable<T>(Action<Exception> exceptionHandler = null, string elementRoot = "")
        {
            return Observable.Create<FirebaseEvent<T>>((observer, token) =>
                Task.Run(() => Follow(observer, elementRoot, exceptionHandler, token), token));
        }

        private async Task Follow<T>(IObserver<FirebaseEvent<T>> observer, string key, Action<Exception> exceptionHandler, CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                try
                {
                    var request = new HttpRequestMessage(HttpMethod.Get, JsonUrl);
                    request.Headers.Accept.ParseAdd("text/event-stream");
                    using (var response = await FirebaseClient.Http.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, token).ConfigureAwait(false))
                    {
                        response.EnsureSuccessStatusCode();
                        using (var reader = new StreamReader(await response.Content.ReadAsStreamAsync(token).ConfigureAwait(false)))
                        {
                            await ReadEvents(reader, observer, key, token).ConfigureAwait(false);
                        }
                    }
                }
                catch (OperationCanceledException) when (token.IsCancellationRequested)
                {
                    return;
                }
                catch (Exception ex)
                {
                    exceptionHandler?.Invoke(ex);
                }
                try
                {
                    await Task.Delay(1000, token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return;
                }
            }
        }

        private static async Task ReadEvents<T>(StreamReader reader, IObserver<FirebaseEvent<T>> observer, string key, CancellationToken token)
        {
            JToken node = null;
            string eventName = null;
            var data = new List<string>();
            string line;
            while ((line = await reader.ReadLineAsync(token).ConfigureAwait(false)) != null)
            {
                if (line.StartsWith("event:"))
                {
                    eventName = line.Substring(6).Trim();
                }
                else if (line.StartsWith("data:"))
                {
                    data.Add(line.Substring(5).TrimStart());
                }
                else if (line.Length == 0 && eventName != null)
                {
                    if (eventName == "cancel" || eventName == "auth_revoked")
                    {
                        throw new IOException("Firebase stream closed: " + eventName);
                    }
                    if ((eventName == "put" || eventName == "patch") && data.Count > 0)
                    {
                        var payload = JObject.Parse(string.Join("\n", data));
                        node = Apply(node, (string)payload["path"] ?? "/", payload["data"], eventName == "patch");
                        // FirebaseDatabase.net raises one event per changed child, under that
                        // child's key and with an insert-or-update or delete type. This stub
                        // passes the rebuilt node as one value under the elementRoot key, and a
                        // node deleted outright arrives as default(T).
                        observer.OnNext(new FirebaseEvent<T>(key, Convert<T>(node)));
                    }
                    eventName = null;
                    data.Clear();
                }
            }
        }

        /// <summary>Writes value at path inside node (put replaces, patch merges) and returns the new node.</summary>
        private static JToken Apply(JToken node, string path, JToken value, bool merge)
        {
            var parts = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
            {
                return merge && node is JObject cur && value is JObject add ? Merge(cur, add) : value;
            }
            var root = node as JObject ?? new JObject();
            var at = root;
            for (int i = 0; i < parts.Length - 1; i++)
            {
                if (!(at[parts[i]] is JObject next))
                {
                    next = new JObject();
                    at[parts[i]] = next;
                }
                at = next;
            }
            var last = parts[parts.Length - 1];
            if (merge && at[last] is JObject old && value is JObject part)
            {
                Merge(old, part);
            }
            else if (value == null || value.Type == JTokenType.Null)
            {
                at.Remove(last);
            }
            else
            {
                at[last] = value;
            }
            return root;
        }

        private static JObject Merge(JObject target, JObject part)
        {
            foreach (var p in part.Properties())
            {
                if (p.Value.Type == JTokenType.Null)
                {
                    target.Remove(p.Name);
                }
                else
                {
                    target[p.Name] = p.Value.DeepClone();
                }
            }
            return target;
        }

        private static JToken Parse(string text)
        {
            using (var reader = new JsonTextReader(new StringReader(text)) { DateParseHandling = DateParseHandling.None })
            {
                return JToken.ReadFrom(reader);
            }
        }

        /// <summary>A value as T; as string a node is its JSON text and a leaf its plain text.</summary>
        private static T Convert<T>(JToken value)
        {
            if (value == null || value.Type == JTokenType.Null)
            {
                return default(T);
            }
            if (typeof(T) == typeof(string))
            {
                return (T)(object)(value is JValue v ? v.ToString() : value.ToString(Formatting.None));
            }
            if (typeof(T) == typeof(object))
            {
                return (T)(object)(value is JValue leaf ? leaf.Value : value.DeepClone());
            }
            return value.ToObject<T>();
        }
    }
}
