/*
 * Starts threads as high-priority background threads, optionally waits for them while the Windows
 * Forms message loop keeps running, and aborts threads that are still alive.
 */
#region

using System.Threading;
using System.Windows.Forms;

#endregion

namespace UShared.Runtime
{
    public static class ThreadHandler
    {
        public static void Abort(Thread activeThread)
        {
            if ((activeThread != null) && activeThread.IsAlive)
            {
                activeThread.Abort();
            }
        }

        /// <summary>
        /// A background thread won't keep the process alive once the foreground threads end. A null
        /// thread throws here because nothing checks for it.
        /// </summary>
        public static void Run(Thread activeThread)
        {
            activeThread.IsBackground = true;
            activeThread.Priority = ThreadPriority.Highest;
            activeThread.Start();
        }

        public static void RunAndWait(Thread activeThread)
        {
            activeThread.IsBackground = true;
            activeThread.Priority = ThreadPriority.Highest;
            activeThread.Start();
            // Calls Application.DoEvents until the thread ends, so forms keep painting and
            // responding; other UI events can therefore run before RunAndWait returns.
            do
            {
                Application.DoEvents();
            } while (activeThread.IsAlive);

            if (activeThread.IsAlive)
            {
                activeThread.Abort();
            }
        }

        /// <summary>
        /// Behaves like Abort: a null or finished thread is ignored.
        /// </summary>
        public static void Stop(Thread activeThread)
        {
            if ((activeThread != null) && activeThread.IsAlive)
            {
                activeThread.Abort();
            }
        }
    }
}
