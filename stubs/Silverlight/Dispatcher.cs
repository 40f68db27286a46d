// Stand-in for the Silverlight plug-in: the dispatcher of the host's one UI thread.
using System.Collections.Concurrent;
using System.Reflection;
using System.Threading;

namespace System.Windows.Threading
{
    /// <summary>
    /// Queues work for the UI thread. It is that thread's SynchronizationContext too, so WebClient's
    /// completed events arrive on the UI thread.
    /// </summary>
    public class Dispatcher : SynchronizationContext
    {
        internal static readonly Dispatcher UIThread = new Dispatcher();

        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        internal bool InputEnded;

        public void BeginInvoke(Action a)
        {
            queue.Add(a);
        }

        public void BeginInvoke(Delegate d, params object[] args)
        {
            queue.Add(() => d.DynamicInvoke(args));
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            queue.Add(() => d(state));
        }

        /// <summary>
        /// Makes this thread the UI thread and runs the queued work until input has ended and none
        /// has come for three seconds. An exception that escapes the work raises
        /// Application.UnhandledException; left unhandled there, it ends the host.
        /// </summary>
        internal void Run()
        {
            SetSynchronizationContext(this);
            Action work;
            while (queue.TryTake(out work, InputEnded ? 3000 : Timeout.Infinite))
            {
                try
                {
                    work();
                }
                catch (Exception ex)
                {
                    var e = new ApplicationUnhandledExceptionEventArgs(ex is TargetInvocationException ? ex.InnerException : ex);
                    Application.Current.OnUnhandledException(e);
                    if (!e.Handled)
                    {
                        throw;
                    }
                }
            }
        }
    }
}
