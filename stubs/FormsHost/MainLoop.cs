// Stands in for the UI thread of a platform head (Android's main looper): one thread runs queued work,
// Device.StartTimer callbacks and the animation ticker; await continuations come back to it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace FormsHost
{
    public class MainLoop : SynchronizationContext
    {
        class LoopTimer
        {
            public long Due;
            public TimeSpan Interval;
            public Func<bool> Callback;
        }

        readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        readonly List<LoopTimer> _timers = new List<LoopTimer>();
        readonly Stopwatch _clock = Stopwatch.StartNew();

        public Thread MainThread { get; private set; }

        /// <summary>
        /// an exception of a queued action or timer, as the platform would report a crash
        /// </summary>
        public Action<Exception> OnError { get; set; }

        public MainLoop()
        {
            MainThread = Thread.CurrentThread;
            SetSynchronizationContext(this);
        }

        public bool IsMainThread { get { return Thread.CurrentThread == MainThread; } }

        public void BeginInvoke(Action action)
        {
            _queue.Add(action);
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            _queue.Add(() => d(state));
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsMainThread)
            {
                d(state);
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                _queue.Add(() => { try { d(state); } finally { done.Set(); } });
                done.Wait();
            }
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            var t = new LoopTimer { Interval = interval, Callback = callback };
            BeginInvoke(() =>
            {
                t.Due = _clock.ElapsedMilliseconds + (long)interval.TotalMilliseconds;
                _timers.Add(t);
            });
        }

        void Run(Action a)
        {
            try
            {
                a();
            }
            catch (Exception ex)
            {
                if (OnError == null)
                {
                    throw;
                }
                OnError(ex);
            }
        }

        /// <summary>
        /// runs due timers and the queued work, waits up to waitms for new work; true when something ran
        /// </summary>
        public bool RunOnce(int waitms)
        {
            bool ran = false;
            long now = _clock.ElapsedMilliseconds;
            foreach (var t in _timers.ToArray())
            {
                if (t.Due > now)
                {
                    continue;
                }
                _timers.Remove(t);
                bool again = false;
                Run(() => again = t.Callback());
                if (again)
                {
                    t.Due = _clock.ElapsedMilliseconds + (long)t.Interval.TotalMilliseconds;
                    _timers.Add(t);
                }
                ran = true;
            }

            Action action;
            while (_queue.TryTake(out action))
            {
                Run(action);
                ran = true;
            }
            if (ran)
            {
                return true;
            }

            long wait = waitms;
            foreach (var t in _timers)
            {
                wait = Math.Min(wait, Math.Max(0, t.Due - _clock.ElapsedMilliseconds));
            }
            if (_queue.TryTake(out action, (int)wait))
            {
                Run(action);
                return true;
            }
            return false;
        }

        /// <summary>
        /// runs work until nothing was queued for settlems and the thread pool has nothing waiting, or maxms passed
        /// </summary>
        public void RunUntilIdle(int settlems = 200, int maxms = 60000)
        {
            long start = _clock.ElapsedMilliseconds;
            long last = start;
            while (_clock.ElapsedMilliseconds - start < maxms)
            {
                if (RunOnce(20) || ThreadPool.PendingWorkItemCount > 0)
                {
                    last = _clock.ElapsedMilliseconds;
                }
                else if (_clock.ElapsedMilliseconds - last >= settlems)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// runs work for the given time
        /// </summary>
        public void RunFor(int ms)
        {
            long end = _clock.ElapsedMilliseconds + ms;
            while (_clock.ElapsedMilliseconds < end)
            {
                RunOnce((int)Math.Max(1, Math.Min(20, end - _clock.ElapsedMilliseconds)));
            }
        }
    }
}
