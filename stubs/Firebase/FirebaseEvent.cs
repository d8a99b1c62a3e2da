// Stand-in for FirebaseDatabase.net's streaming event (namespace Firebase.Database.Streaming): what
// AsObservable<T> hands its subscribers, the node's key and its current value.
namespace Firebase.Database.Streaming
{
    public class FirebaseEvent<T> : FirebaseObject<T>
    {
        public FirebaseEvent(string key, T obj) : base(key, obj)
        {
        }
    }
}
