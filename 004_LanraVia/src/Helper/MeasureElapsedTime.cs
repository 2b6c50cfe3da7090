/*
 * Provides a stopwatch that starts when constructed and formats its elapsed time, and a repeating
 * timer built on a cancellation token source.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace LanraVia.Helper
{
    public class MeasureElapsedTime : Stopwatch
    {
        string _title;

        public MeasureElapsedTime()
        {
            _title = "-------------- ";
            Start();
        }
        public MeasureElapsedTime(string title)
        {
            _title = title;
            Start();
        }

        public void StartIfNotRunning()
        {
            if (!IsRunning)
                Start();
        }

        public string ElapsedTimeToString
        {
            get { 
                // Above one second it shows seconds with one decimal, so 1.234 s gives time=1.2s;
                // otherwise whole milliseconds, so 0.85 s gives time=850ms.
                if (this.Elapsed.TotalSeconds> 1.0)
                    return $"time={this.Elapsed.TotalSeconds.ToString("0.0")}s"; 
                else
                    return $"time={this.Elapsed.TotalMilliseconds.ToString("0")}ms"; 
            }
        }

        public void PrintElapsed(string mess)
        {
        }
    }

    /// <summary>
    /// Waits dueTime, then runs the callback on the thread pool every period milliseconds until
    /// cancelled. Calls are not awaited, so a callback slower than the period overlaps the next
    /// one.
    /// </summary>
    public sealed class Timer : CancellationTokenSource, IDisposable
    {
        public Timer(TimerCallback callback, object state, int dueTime, int period)
        {
            // If cancelled during the first delay, that delay ends as cancelled and
            // OnlyOnRanToCompletion keeps the loop from ever starting.
            Task.Delay(dueTime, Token).ContinueWith(async (t, s) =>
            {
                var tuple = (Tuple<TimerCallback, object>)s;
                while (true)
                {
                    if (IsCancellationRequested) break;
                    Task.Run(() => tuple.Item1(tuple.Item2));
                    // The wait between calls is not tied to the token, so after Cancel the loop
                    // stops at its next check, up to one period later, without another call.
                    await Task.Delay(period);
                }
            },
            Tuple.Create(callback, state), CancellationToken.None,
            TaskContinuationOptions.ExecuteSynchronously | TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.Default);
        }

        /// <summary>
        /// Hides the base Dispose; because the class restates IDisposable, a using block also lands
        /// here and only cancels the loop.
        /// </summary>
        public new void Dispose()
        {
            Cancel();
        }
    }
}
