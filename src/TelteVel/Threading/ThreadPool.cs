/*
 * Runs queued actions on the framework thread pool while capping how many run at once.
 * QueueUserWorkItem adds an action to a shared FIFO queue and starts a new worker only when fewer
 * than the cap are active. Each worker dequeues under the lock, runs actions outside it and exits
 * once the queue is empty. Exceptions from actions are traced and do not stop the worker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace TelteVel.Threading
{
    public sealed class ThreadPool
    {
        private static ThreadPool _singleThreadPool = null;

        private object syncRoot = new object();

        private Queue<Action> tasks = new Queue<Action>();
        private int runningcnt = 0;

        private int maxcnt = 2;

        /// <summary>
        /// threadCount is the cap. With 1, actions run one after another in queue order; with 0 or
        /// less no worker starts and queued actions never run.
        /// </summary>
        public ThreadPool(int threadCount)
        {
            this.maxcnt = threadCount;
        }

        public static ThreadPool SingleThreadPool
        {
            get
            {
                // Created on first access with a cap of one.
                if (_singleThreadPool == null)
                {
                    _singleThreadPool = new ThreadPool(1);
                }
                return _singleThreadPool;
            }
        }

        public void QueueUserWorkItem(Action action)
        {
            lock (syncRoot)
            {
                tasks.Enqueue(action);
                // Workers start only here, so an action queued while the cap is reached waits for
                // a running worker to pick it up.
                if (runningcnt < maxcnt)
                {
                    runningcnt++;
                    var rez = System.Threading.ThreadPool.QueueUserWorkItem(
                        (state) =>
                        {
                            try
                            {
                                while (true)
                                {
                                    Action action2 = null;
                                    lock (syncRoot)
                                    {
                                        // The empty check and the decrement share the lock with
                                        // enqueueing. An action added just as a worker leaves is
                                        // therefore either dequeued by that worker or finds
                                        // runningcnt below the cap and starts a new worker.
                                        if (tasks.Count <= 0)
                                        {
                                            runningcnt--;
                                            return;
                                        }
                                        action2 = tasks.Dequeue();
                                    }
                                    try
                                    {
                                        action2();
                                    }
                                    catch (Exception ex2)
                                    {
                                        System.Diagnostics.Trace.Write(ex2.ToString());
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                System.Diagnostics.Trace.Write(ex.ToString());
                                lock (syncRoot)
                                {
                                    runningcnt--;
                                }
                            }
                        }
                        );
                    // If the framework refuses the work item, the count is rolled back and the
                    // action stays queued for the next worker.
                    if (!rez)
                    {
                        //排队不成功
                        runningcnt--;
                    }
                }
            }
        }
    }
}
