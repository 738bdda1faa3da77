/*
 * Deletes queued file paths on a background thread. If deletion throws an I/O or access error, the
 * path goes back into the queue so it is tried again after the others. Callers and the worker loop
 * both lock on the queue itself. The loop polls every 500 ms while the queue is empty and ends
 * once RequestStop sets the volatile flag, which is checked once per pass.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Welvitor.OfficeAddin.Net.Utils
{
    /// <summary>
    /// Deletes files that another program may still hold, retrying until they go or the thread is stopped.
    /// </summary>
    public class WorkerThread
    {
        private readonly Queue<string> pending = new Queue<string>();
        private readonly Thread thread;
        private volatile bool stop;

        public WorkerThread(bool start)
        {
            // IsBackground keeps this thread from holding the process open on exit.
            thread = new Thread(Run) { IsBackground = true, Name = "WelvitorDelayedDeletion" };
            if (start)
                thread.Start();
        }

        public void EnqueueForDelayedDeletion(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return;
            lock (pending)
            {
                pending.Enqueue(fileName);
            }
        }

        public void RequestStop()
        {
            stop = true;
        }

        private void Run()
        {
            while (!stop)
            {
                string fileName = null;
                lock (pending)
                {
                    if (pending.Count > 0)
                        fileName = pending.Dequeue();
                }
                if (fileName == null)
                {
                    Thread.Sleep(500);
                    continue;
                }
                try
                {
                    if (File.Exists(fileName))
                        File.Delete(fileName);
                }
                catch (IOException)
                {
                    // The path is requeued at the tail and the loop then pauses, so a file that
                    // stays locked does not make the loop spin.
                    EnqueueForDelayedDeletion(fileName);
                    Thread.Sleep(500);
                }
                catch (UnauthorizedAccessException)
                {
                    EnqueueForDelayedDeletion(fileName);
                    Thread.Sleep(500);
                }
            }
        }
    }
}
