// Stand-in for FirebaseDatabase.net's FirebaseClient and FirebaseObject<T>: a client for one database
// URL whose Child(..) names a node; the REST form is GET <url>/<path>.json (see Query/ChildQuery.cs).
using System.Net.Http;
using System.Threading;
using Firebase.Database.Query;

namespace Firebase.Database
{
    public class FirebaseClient
    {
        // One connection pool for every client; the proxy comes from HTTP_PROXY/HTTPS_PROXY as usual.
        internal static readonly HttpClient Http = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

        internal string BaseUrl { get; }

        public FirebaseClient(string baseUrl)
        {
            BaseUrl = baseUrl ?? "";
        }

        public ChildQuery Child(string resourceName)
        {
            return new ChildQuery(this, BaseUrl, resourceName);
        }
    }

    /// <summary>One child of a node: its key and its value read as T.</summary>
    public class FirebaseObject<T>
    {
        public FirebaseObject(string key, T obj)
        {
            Key = key;
            Object = obj;
        }

        public string Key { get; }

        public T Object { get; }
    }
}
