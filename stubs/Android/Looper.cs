// Stands in for the main thread's Looper and MessageQueue (what Handler.PostAtTime feeds): messages wait for
// their uptime and run in time order when the host moves the clock on, as the UI thread would between
// input events.
using System;
using System.Collections.Generic;

namespace Android.OS
{
    public static class MainLooper
    {
        public sealed class Message
        {
            internal long At;
            internal Action Run;
        }

        private static readonly List<Message> queue = new List<Message>();

        public static long Now { get; private set; }

        public static Message PostAtTime(Action run, long uptimeMillis)
        {
            var message = new Message { At = uptimeMillis, Run = run };
            queue.Add(message);
            return message;
        }

        public static bool Remove(Message message)
        {
            return message != null && queue.Remove(message);
        }

        public static bool IsPending(Message message)
        {
            return message != null && queue.Contains(message);
        }

        public static void AdvanceTo(long uptimeMillis)
        {
            while (true)
            {
                Message next = null;
                foreach (var message in queue)
                    if (message.At <= uptimeMillis && (next == null || message.At < next.At))
                        next = message;
                if (next == null)
                    break;
                queue.Remove(next);
                Now = Math.Max(Now, next.At);
                next.Run();
            }
            Now = Math.Max(Now, uptimeMillis);
        }
    }
}
