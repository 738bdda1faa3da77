/*
 * Grants a lock to threads in the order they asked for it. Each Enter draws an increasing ticket
 * and waits on the monitor until ticketToRide reaches it. Exit moves ticketToRide on by one, wakes
 * every waiter so each can recheck its ticket, then releases the monitor. GetLock wraps this in a
 * disposable that calls Exit at most once.
 */
using System;
using System.Threading;

namespace CaldaTra
{
	public class FIFOLock
	{
		private volatile int ticketsCount = 0;
		private class SyncObject : IDisposable
		{
			private Action action;
			private readonly object locker = new object();

			public SyncObject(Action action)
			{
				this.action = action;
			}

			public void Dispose()
			{
				lock (locker)
				{
					var temp = action;
					action = null;
					temp?.Invoke();
				}
			}
		}

		private readonly object innerLock = new object();
		private volatile int ticketToRide = 1;

		public bool Enter()
		{
			// A thread that already holds the monitor gets false without taking a ticket, and
			// GetLock then returns a disposable that does nothing.
			if (Monitor.IsEntered(innerLock))
			{
				return false;
			}
			var ticketNumber = Interlocked.Increment(ref ticketsCount);
			Monitor.Enter(innerLock);
			while (true)
			{
				if (ticketNumber == ticketToRide)
				{
					return true;
				}
				Monitor.Wait(innerLock);
			}
		}

		public void Exit()
		{
			Interlocked.Increment(ref ticketToRide);
			Monitor.PulseAll(innerLock);
			Monitor.Exit(innerLock);
		}
		public IDisposable GetLock()
		{
			if (Enter())
			{
				return new SyncObject(Exit);
			}
			return new SyncObject(null);
		}
	}
}
