using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Obsalin
{
    /// <summary>
    /// Runs async delegates on dedicated threads. A thread starts while runningThread.Count is
    /// below MaxThread; otherwise the delegate is queued.
    /// </summary>
    public class ObsalinThreads
    {
        int MaxThread = 10;
        public ObsalinThreads(int maxThread = 10)
        {
            this.MaxThread = maxThread;
        }

        /// <summary>
        /// _lock is static, so all instances share one lock, even though each instance has its own
        /// lists.
        /// </summary>
        public static object _lock = new object();
        private List<Thread> runningThread = new();
        private List<Func<Task>> queueThread = new();

        public string Add(Func<Task> function)
        {
            // The GUID makes each name unique, and Stop looks threads up by that name.
            string name = $"thread-{Guid.NewGuid()}";
            Thread thread;
            lock (_lock)
            {
                if (runningThread.Count < MaxThread)
                {
                    // When the delegate finishes, or fails and is logged, the thread leaves the
                    // running list, so that its place counts as free, and takes the first queued
                    // delegate off the queue, both in one lock so that no two threads take the same
                    // one; it passes that delegate to Add and then ends through Stop.
                    thread = new Thread(async () =>
                    {
                        try
                        {
                            await function.Invoke();
                        }
                        catch (Exception ex)
                        {
                            App.Debug($"ObsalinThreads {name} : {ex.Message}", "Error");
                        }
                        Func<Task> nextThread;
                        lock (_lock)
                        {
                            runningThread.RemoveAll(o => o.Name == name);
                            nextThread = queueThread.FirstOrDefault();
                            if (nextThread != null) queueThread.Remove(nextThread);
                        }
                        if (nextThread != null)
                            Add(nextThread);
                        Stop(name);
                    });
                    thread.Name = name;
                    runningThread.Add(thread);
                    thread.Start();
                }
                else
                {
                    queueThread.Add(function);
                }
            }
            // The returned name is returned whether the delegate started or was queued. A queued
            // delegate later runs under a new name produced by its own Add call.
            return name;
        }

        /// <summary>
        /// Removes the named thread and aborts it. An unknown name does nothing.
        /// </summary>
        public void Stop(string name)
        {
            lock (_lock)
            {
                var thread = runningThread.FirstOrDefault(o => o.Name == name);
                if (thread != null)
                {
                    runningThread.Remove(thread);
                    thread.Abort();
                }
            }
        }

        /// <summary>
        /// Aborts every thread in runningThread, under the lock, but leaves both lists as they are.
        /// </summary>
        public void Stop()
        {
            lock (_lock)
            {
                runningThread.ForEach(o => o.Abort());
            }
        }
    }
}
