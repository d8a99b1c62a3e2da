// Stands in for Android's main looper, the UI thread of Xamarin.Forms' Android platform: one queue of
// work and timers, run on the thread that drives the host, and the SynchronizationContext that sends
// awaits there.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace FormsHost
{
    public sealed class UiLoop : SynchronizationContext
    {
        private sealed class LoopTimer
        {
            public DateTime Due;
            public TimeSpan Interval;
            public Func<bool> Callback;
        }

        private readonly object _lock = new object();
        private readonly Queue<Action> _work = new Queue<Action>();
        private readonly List<LoopTimer> _timers = new List<LoopTimer>();
        private readonly AutoResetEvent _wake = new AutoResetEvent(false);
        private int _threadId = -1;
        private long _workStarted;
        private Timer _watchdog;

        /// <summary>Quiet time after the last piece of work before a command's screen is drawn.</summary>
        public TimeSpan Settle { get; set; } = TimeSpan.FromMilliseconds(200);

        /// <summary>Called with what a piece of work threw (on Android the app would stop).</summary>
        public Action<Exception> Crashed { get; set; }

        public bool IsUiThread
        {
            get { return Environment.CurrentManagedThreadId == _threadId; }
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            Enqueue(() => d(state));
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsUiThread)
            {
                d(state);
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                Enqueue(() =>
                {
                    try
                    {
                        d(state);
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
            }
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        public void Enqueue(Action action)
        {
            lock (_lock)
            {
                _work.Enqueue(action);
            }
            _wake.Set();
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            lock (_lock)
            {
                _timers.Add(new LoopTimer { Due = DateTime.UtcNow + interval, Interval = interval, Callback = callback });
            }
            _wake.Set();
        }

        /// <summary>
        /// Runs the loop on the calling thread for at least <paramref name="minimum"/>, then until no
        /// work came for <see cref="Settle"/> while no web request is open, or <paramref name="limit"/>.
        /// </summary>
        public void Run(TimeSpan minimum, TimeSpan limit)
        {
            SynchronizationContext previous = Current;
            SetSynchronizationContext(this);
            _threadId = Environment.CurrentManagedThreadId;
            DateTime start = DateTime.UtcNow;
            DateTime lastwork = start;
            _watchdog = _watchdog ?? new Timer(_ => Watch(), null, 5000, 5000);
            try
            {
                while (true)
                {
                    Action next = Next();
                    if (next != null)
                    {
                        try
                        {
                            Volatile.Write(ref _workStarted, DateTime.UtcNow.Ticks);
                            next();
                        }
                        catch (Exception e)
                        {
                            // The loop goes on with the next piece of work after the handler
                            // returns, where Android would end the process.
                            Crashed?.Invoke(e);
                        }
                        finally
                        {
                            Volatile.Write(ref _workStarted, 0);
                        }
                        lastwork = DateTime.UtcNow;
                        continue;
                    }
                    DateTime now = DateTime.UtcNow;
                    bool quiet = now - lastwork >= Settle && HttpWatch.InFlight == 0;
                    if (now - start >= minimum && (quiet || now - start >= minimum + limit))
                    {
                        return;
                    }
                    _wake.WaitOne(WaitTime(now));
                }
            }
            finally
            {
                SetSynchronizationContext(previous);
            }
        }

        /// <summary>What Android does after a few seconds of a blocked UI thread: says the app isn't responding.</summary>
        private void Watch()
        {
            long started = Volatile.Read(ref _workStarted);
            // Android declares a hung app after 5 seconds without answering input; this stub waits
            // for one piece of work to pass 10 seconds and then only writes a line, never stopping
            // the app.
            if (started != 0 && DateTime.UtcNow.Ticks - started > TimeSpan.FromSeconds(10).Ticks)
            {
                Console.Error.WriteLine("FormsHost: the app isn't responding (its UI thread has been blocked for "
                    + (int)TimeSpan.FromTicks(DateTime.UtcNow.Ticks - started).TotalSeconds + " s)");
            }
        }

        private Action Next()
        {
            lock (_lock)
            {
                // Queued work always runs before any due timer, while Android's looper takes
                // messages in order of their due time, so there a late timer can run ahead of work
                // posted after it fell due.
                if (_work.Count > 0)
                {
                    return _work.Dequeue();
                }
                DateTime now = DateTime.UtcNow;
                LoopTimer due = null;
                foreach (LoopTimer t in _timers)
                {
                    if (t.Due <= now && (due == null || t.Due < due.Due))
                    {
                        due = t;
                    }
                }
                if (due == null)
                {
                    return null;
                }
                _timers.Remove(due);
                return () =>
                {
                    if (due.Callback())
                    {
                        lock (_lock)
                        {
                            due.Due = DateTime.UtcNow + due.Interval;
                            _timers.Add(due);
                        }
                    }
                };
            }
        }

        private TimeSpan WaitTime(DateTime now)
        {
            TimeSpan wait = TimeSpan.FromMilliseconds(20);
            lock (_lock)
            {
                foreach (LoopTimer t in _timers)
                {
                    if (t.Due - now < wait)
                    {
                        wait = t.Due - now;
                    }
                }
            }
            return wait < TimeSpan.Zero ? TimeSpan.Zero : wait;
        }
    }

    /// <summary>Counts the web requests open in this process (from HttpClient's diagnostic events).</summary>
    internal static class HttpWatch
    {
        private static int _inflight;
        private static IDisposable _subscription;

        public static int InFlight
        {
            get { return Volatile.Read(ref _inflight); }
        }

        public static void Begin()
        {
            if (_subscription == null)
            {
                _subscription = DiagnosticListener.AllListeners.Subscribe(new Observer<DiagnosticListener>(listener =>
                {
                    if (listener.Name == "HttpHandlerDiagnosticListener")
                    {
                        listener.Subscribe(new Observer<KeyValuePair<string, object>>(e =>
                        {
                            if (e.Key == "System.Net.Http.HttpRequestOut.Start")
                            {
                                Interlocked.Increment(ref _inflight);
                            }
                            else if (e.Key == "System.Net.Http.HttpRequestOut.Stop")
                            {
                                Interlocked.Decrement(ref _inflight);
                            }
                        }));
                    }
                }));
            }
        }

        private sealed class Observer<T> : IObserver<T>
        {
            private readonly Action<T> _next;

            public Observer(Action<T> next)
            {
                _next = next;
            }

            public void OnNext(T value)
            {
                _next(value);
            }

            public void OnError(Exception error)
            {
            }

            public void OnCompleted()
            {
            }
        }
    }
}
