// Stand-in for the Silverlight runtime's dispatcher (not on these machines, not served): the one
// thread that runs the app's handlers, and the context that downloads report back to.
using System.Collections.Concurrent;
using System.Threading;

namespace System.Windows
{
    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();

        public Threading.Dispatcher Dispatcher { get; } = new Threading.Dispatcher();
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher : SynchronizationContext
    {
        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        private int operations;

        public void BeginInvoke(Action a)
        {
            queue.Add(a);
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            BeginInvoke(() => d(state));
        }

        public override void OperationStarted()
        {
            Interlocked.Increment(ref operations);
        }

        public override void OperationCompleted()
        {
            Interlocked.Decrement(ref operations);
        }

        /// <summary>
        /// Runs what is queued on this thread until nothing is queued and no download is under
        /// way. An exception that escapes goes to Application.UnhandledException and is thrown
        /// on when no handler marks it handled.
        /// </summary>
        public void Run()
        {
            SynchronizationContext outer = Current;
            SetSynchronizationContext(this);
            try
            {
                for (; ; )
                {
                    Action a;
                    if (queue.TryTake(out a, Volatile.Read(ref operations) > 0 ? 100 : 0))
                    {
                        try
                        {
                            a();
                        }
                        catch (Exception ex)
                        {
                            if (!Application.Current.Report(ex))
                                throw;
                        }
                    }
                    else if (Volatile.Read(ref operations) == 0)
                    {
                        return;
                    }
                }
            }
            finally
            {
                SetSynchronizationContext(outer);
            }
        }
    }
}
