using System;
using System.Windows.Threading;
using QuabeNix.Diagnostics;

namespace QuabeNix.General;

/// <summary>
/// A dispatcher timer whose handlers' exceptions are logged, not thrown.
/// </summary>
public sealed class SafeDispatcherTimer
{
	/// <summary>
	/// Ticks on the dispatcher of the thread that constructs this object.
	/// </summary>
	private readonly DispatcherTimer Timer = new DispatcherTimer();

	public SafeDispatcherTimer()
	{
		Timer.Tick += Timer_Tick;
	}

	public TimeSpan Interval
	{
		get { return Timer.Interval; }
		set { Timer.Interval = value; }
	}

	public SafeEvent Tick { get; } = new SafeEvent();

	/// <summary>
	/// Stop after one tick.
	/// </summary>
	public bool TickOnce { get; set; }

	public void Restart()
	{
		// Stop first so the full interval counts again from now.
		Timer.Stop();
		Timer.Start();
	}

	private void Timer_Tick(object sender, EventArgs e)
	{
		// Stops before publishing, so a handler that calls Restart keeps the timer running.
		if (TickOnce)
		{
			Timer.Stop();
		}

		Tick.Publish(this, e);
	}
}

/// <summary>
/// An event whose handlers' exceptions are logged, not thrown.
/// </summary>
public sealed class SafeEvent
{
	public event EventHandler Published;

	public void Publish(object sender, EventArgs e)
	{
		try
		{
			// A throwing handler stops the handlers after it from running.
			Published?.Invoke(sender, e);
		}
		catch (Exception ex)
		{
			Log.Current.Error(ex);
		}
	}
}
