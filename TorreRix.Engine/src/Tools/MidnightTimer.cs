/*
 * Sends a day-changed notification to WorkflowManager at each UTC midnight using a one-shot timer
 * that re-arms itself. Start records today's UTC date and sets the interval to the time left until
 * the next UTC midnight. The elapsed handler notifies on a task only if the UTC date has moved
 * past the recorded date, then calls Start again.
 */
namespace TorreRix.Engine.Tools
{
	using System;
	using System.Timers;

	public class MidnightTimer : IDisposable
	{
		private readonly Timer timer;
		private DateTime dayStartTime;

		public MidnightTimer()
		{
			// With AutoReset false, the timer fires once per Start, so every interval is computed
			// fresh from the current time.
			this.timer = new Timer { AutoReset = false };
			this.timer.Elapsed += this.OnTimerElapsedHandler;
		}

		public void Start()
		{
			this.dayStartTime = DateTime.UtcNow.Date;

			// 다음 자정을 구한다.
			DateTime nextMidnight = GetNextMidnight();

			// 다음 자정까지 잰다.
			TimeSpan timeRemaining = nextMidnight.Subtract(DateTime.UtcNow);

			this.timer.Interval = timeRemaining.TotalMilliseconds;
			this.timer.Start();
		}

		// this method is called when a midnight time is reached.
		private void OnTimerElapsedHandler(object sender, ElapsedEventArgs e)
		{
			try
			{
				// If the timer fires just before the date rolls over, there is no notification,
				// and Start re-arms for the short time that remains.
				if (this.dayStartTime != DateTime.UtcNow.Date)
				{
					MiscTools.RunTask(() => WorkflowManager.NotifyDayChanged(), nameof(OnTimerElapsedHandler));
				}

				this.timer.Stop();

				// 다음번 타이머를 설정한다.
				this.Start();
			}
			catch (Exception ex)
			{
				// Errors are logged rather than thrown; an error before Start completes leaves the
				// timer unarmed.
				WorkflowEngine.PlatformSpecific.LogError(null, $"MidnightTimer callback exception. {ex.GetDetailedMessage()}", ex);
			}
		}

		private static DateTime GetNextMidnight()
		{
			var now = DateTime.UtcNow;
			now = now.Date;
			return now.AddDays(1);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The handler is detached before stopping, so a late firing does not re-arm a
				// disposed timer.
				this.timer.Elapsed -= this.OnTimerElapsedHandler;
				this.timer.Stop();
				this.timer.SafeDispose();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
