using System.Diagnostics;
using System.Threading;
using System;

public class SYMEDORNet_Timer : IDisposable
{


	private int _timerID;
	private int _intervalInMilliseconds;
	private SYMEDORNet_ITimerEvent _timerEvent;
	private bool _timerRunning;
	private bool _isTimerProcRunning;
	private long _startingTime;

	// constructor
	public SYMEDORNet_Timer()
	{
		this.DoInit();
	}

	// private
	private void Terminate()
	{
		this._timerRunning = false;
	}

	//public
	public void Start(int timerID, int intervalInMilliseconds, SYMEDORNet_ITimerEvent timerEvent)
	{
		this._timerID = timerID;
		this._intervalInMilliseconds = intervalInMilliseconds;
		this._timerEvent = timerEvent;
		this._timerRunning = true;
		this._isTimerProcRunning = false;
		this._startingTime = Stopwatch.GetTimestamp();
		// Each Start creates a new thread; calling it again while running leaves the earlier
		// thread polling too.
		Thread thread = new Thread(this.ThreadProc);
		// Below-normal priority keeps the polling loop from competing with the caller's work.
		thread.Priority = ThreadPriority.BelowNormal;
		thread.Start();
	}

	public void Stop()
	{
		this._timerRunning = false;
	}

	//privat
	private void DoInit()
	{
		this._timerID = 0;
		this._timerEvent = null;
		this._timerRunning = false;
		this._isTimerProcRunning = false;
	}

	//private
	private void ThreadProc(object data)
	{
		if (this._timerRunning)
		{
			do
			{
				// A tick is checked only while no callback is running, so callbacks never overlap
				// and ticks missed during a long callback are not queued.
				if (!this._isTimerProcRunning && this.IsNextTickPending() && this._timerEvent != null)
				{
					Monitor.Enter(this);
					this._isTimerProcRunning = true;
					Monitor.Exit(this);
					// The callback runs on the timer thread, not the thread that called Start.
					this._timerEvent.OnTimer(this._timerID);
					Monitor.Enter(this);
					this._isTimerProcRunning = false;
					Monitor.Exit(this);
				}
				if (!this._timerRunning)
					break;
				// The 20 ms poll means a tick can fire up to about 20 ms late, so intervals below
				// that are not met exactly.
				Thread.Sleep(20);
			}
			while (this._timerRunning);
		}
	}

	private bool IsNextTickPending()
	{
		// Ticks are converted to milliseconds, e.g. with a frequency of 10,000,000, 5,000,000
		// ticks give 500 ms.
		if ((long)(1000d / Stopwatch.Frequency * (Stopwatch.GetTimestamp() - this._startingTime)) >= this._intervalInMilliseconds)
		{
			// The start time is reset on each tick, so time spent in the callback does not shorten
			// the next interval.
			this._startingTime = Stopwatch.GetTimestamp();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Releases the resources used by the <see cref="SYMEDORNet_Timer"/> and stops the timer.
	/// </summary>
	/// <param name="disposing">
	/// True if the method has been called directly or indirectly by a user's code
	/// to release the resources. </param>
	protected virtual void Dispose(bool disposing)
	{
		// Disposing only clears the running flag; the thread ends at its next poll and a callback
		// already running is not interrupted.
		if (disposing)
			this.Terminate();
	}

	// ACHTUNG : Dieser Code wurde hinzugefügt, der das korrekte Implementieren des verwerfbaren Musters unterstützt.
	/// <summary>
	/// Releases the unmanaged resources used by the <see cref="SYMEDORNet_Timer"/>.
	/// </summary>
	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}
}
