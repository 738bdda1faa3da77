/*
 * Runs one session's work items one at a time, in order, on a dedicated background thread that
 * drains a blocking queue. An exception from an item is logged and swallowed, so later items still
 * run. Dispose stops new items from being added; items already queued still run, and the thread
 * exits after the last one.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using Serilog;

namespace CaldaTra.Engine;

/// <summary>
/// A single-owner worker thread for one session. The work queue runs the session's
/// work items one at a time, in the order they were enqueued.
/// </summary>
public sealed class SessionWorker : IDisposable
{
    private readonly BlockingCollection<System.Action> _queue = new();
    private readonly Thread _thread;
    /// <summary>
    /// Volatile so other threads can read the current state without locks.
    /// </summary>
    private volatile bool _busy;
    private volatile bool _disposed;

    public SessionWorker(string sessionId)
    {
        _thread = new Thread(Loop)
        {
            IsBackground = true,
            Name = "XfaSession-" + sessionId
        };
        _thread.Start();
    }

    /// <summary>Diagnostics only.</summary>
    public bool IsBusy => _busy;

    public void Enqueue(System.Action work)
    {
        if (_disposed)
            throw new ObjectDisposedException(nameof(SessionWorker));

        // Dispose can run between the check above and this Add. Add then throws
        // InvalidOperationException, which is mapped to the same ObjectDisposedException.
        try
        {
            _queue.Add(work);
        }
        catch (InvalidOperationException e)
        {
            throw new ObjectDisposedException(
                "Cannot enqueue work: SessionWorker has been disposed.",
                e);
        }
    }

    private void Loop()
    {
        foreach (System.Action work in _queue.GetConsumingEnumerable())
        {
            _busy = true;
            try
            {
                work();
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Unhandled exception on {Thread}", Thread.CurrentThread.Name);
            }
            finally
            {
                _busy = false;
            }
        }
    }

    public void Dispose()
    {
        if (_disposed)
            return;
        _disposed = true;
        // The thread is not joined, so Dispose returns while queued work may still be running.
        _queue.CompleteAdding();
    }
}
