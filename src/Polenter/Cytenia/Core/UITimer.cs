/*
 * Raises SecondElapsed roughly once per second from a Windows Forms timer that starts in the
 * constructor. Its ticks arrive through the UI thread's message loop, so the event only fires
 * while that loop runs. Dispose releases the timer.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Licensing6;
using Timer = System.Windows.Forms.Timer;
namespace Polenter.Cytenia.Core
{
	[LicenseProvider(typeof(CipherLicenseProvider))]
	public class UITimer : ITimer, IDisposable
	{
		private readonly Timer timer;
		/// <summary>
		/// Backing delegate for SecondElapsed, updated by the same compare-and-swap retry loop as
		/// the accessors.
		/// </summary>
		private EventHandler secondElapsed;
		public event EventHandler SecondElapsed
		{
			add
			{
				EventHandler handler = this.secondElapsed;
				EventHandler assumed;
				do
				{
					assumed = handler;
					EventHandler newValue = (EventHandler)Delegate.Combine(assumed, value);
					handler = Interlocked.CompareExchange<EventHandler>(ref this.secondElapsed, newValue, assumed);
				}
				while (handler != assumed);
			}
			remove
			{
				EventHandler handler = this.secondElapsed;
				EventHandler assumed;
				do
				{
					assumed = handler;
					EventHandler newValue = (EventHandler)Delegate.Remove(assumed, value);
					handler = Interlocked.CompareExchange<EventHandler>(ref this.secondElapsed, newValue, assumed);
				}
				while (handler != assumed);
			}
		}
		public UITimer()
		{
			this.timer = new Timer();
			// Interval is in milliseconds, so 1000 gives one tick per second.
			this.timer.Interval = 1000;
			this.timer.Tick += new EventHandler(this.Timer_Tick);
			// Starts immediately; there is no separate start method, so ticks begin as soon as the
			// object exists.
			this.timer.Start();
		}
		private void Timer_Tick(object sender, EventArgs e)
		{
			this.OnSecondElapsed();
		}
		protected virtual void OnSecondElapsed()
		{
			// Local copy guards against a handler being removed between the check and the call.
			EventHandler eventHandler = this.secondElapsed;
			if (eventHandler != null)
			{
				eventHandler(this, EventArgs.Empty);
			}
		}
		public void Dispose()
		{
			// Disposing the timer stops further ticks; subscribed handlers stay attached.
			this.timer.Dispose();
		}
	}
}
