/*
 * Wraps one worker thread with a run flag and a pause event. Start replaces any running thread,
 * and Stop clears the flag and joins. Suspend and Resume reset and set the event that the worker
 * can wait on.
 */
using System.Linq;
using System.Threading;

namespace ChartForms
{
    class MyThread
    {
        private Thread thread;
        private volatile bool cyclicFlag;
        private ManualResetEvent manualResetEvent;
        public bool CyclicFlag { get { return cyclicFlag; } }
        public ManualResetEvent ManualResetEvent { get { return manualResetEvent; } }
        public ThreadState ThreadState { get { return thread.ThreadState; } }
        public MyThread()
        {
            manualResetEvent = new ManualResetEvent(false);
        }
        public void Start(ThreadStart start)
        {
            // Stopping first means at most one thread is held, so a second Start joins the earlier
            // worker.
            Stop();
            thread = new Thread(start);
            cyclicFlag = true;
            Resume();
            thread.Start();
        }
        public void Stop()
        {
            if (thread != null)
            {
                cyclicFlag = false;
                // Setting the event before Join lets a worker that is blocked on it wake up and
                // see the cleared flag, so Join is not left waiting.
                Resume();
                thread.Join();
                thread = null;
            }
        }
        public void Suspend()
        {
            manualResetEvent.Reset();
        }
        public void Resume()
        {
            manualResetEvent.Set();
        }
    }
}
