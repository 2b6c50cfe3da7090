/*
 * Runs jobs on one long-lived background task, so all rendering happens on the same thread.
 * RunLoop starts the task, which calls InitLoop once, then waits for a signal and calls RenderJob
 * each time it wakes, and calls CancelLoop on exit. A caller's ReportNewJob wakes the loop and
 * blocks until ReportJobDone is called. StopLoop requests cancellation and wakes the loop, and a
 * continuation then disposes the handles of that run.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace LanraVia
{
	public class SameThreadLoopJobs<TReturn> : IDisposable where TReturn : class
	{
		CancellationTokenSource _cancelTokenSource;
		AutoResetEvent _signalLoop;
		AutoResetEvent _signalJob;

		public void Dispose()
		{
			StopLoop();
		}

		/// <summary>
		/// The base version returns null; subclasses override it to do their work.
		/// </summary>
		public virtual TReturn DoJob(params object[] parameter)
		{
			return null;
		}
		protected virtual void InitLoop()
		{
		}
		protected virtual void CancelLoop()
		{
		}
		protected virtual void RenderJob()
		{
		}

		/// <summary>
		/// Blocks the calling thread until ReportJobDone is called. RunLoop must have run first,
		/// otherwise _signalLoop is null.
		/// </summary>
		protected void ReportNewJob()
		{
			_signalLoop.Set();
			_signalJob.WaitOne();
		}
		protected void ReportJobDone()
		{
			_signalJob.Set();
		}
		protected void RunLoop()
		{
			_cancelTokenSource = new CancellationTokenSource();
			CancellationToken canceltoken = _cancelTokenSource.Token;
			_signalLoop = new AutoResetEvent(false);
			_signalJob = new AutoResetEvent(false);
			// Local copies let the continuation dispose exactly this run's objects, even if a
			// later RunLoop has replaced the fields.
			CancellationTokenSource cancelTokenSource = _cancelTokenSource;
			AutoResetEvent signalLoop = _signalLoop;
			AutoResetEvent signalJob = _signalJob;

			Task.Run(() =>
			{
				InitLoop();
				do
				{
					_signalLoop.WaitOne(); // Block the current thread until the current WaitHandle receives a signal.
					RenderJob();
				} while (!(canceltoken.IsCancellationRequested));
				CancelLoop();
			}, canceltoken)
			.ContinueWith((t) =>
			{
				// CompareExchange clears each field only if it still holds this run's instance, so
				// handles created by a newer RunLoop are not nulled.
				Interlocked.CompareExchange(ref _cancelTokenSource, null, cancelTokenSource);
				Interlocked.CompareExchange(ref _signalLoop, null, signalLoop);
				Interlocked.CompareExchange(ref _signalJob, null, signalJob);
				signalLoop.Dispose();
				signalJob.Dispose();
				cancelTokenSource.Dispose();
			});
		}
		protected void StopLoop()
		{
			// Setting the signal wakes the blocked loop so it can see the cancellation. The null
			// checks make this a no-op before RunLoop or after cleanup.
			_cancelTokenSource?.Cancel();
			_signalLoop?.Set();
		}
	}

}
