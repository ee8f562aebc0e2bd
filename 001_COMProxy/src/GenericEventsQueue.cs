using System.Collections;
using System.Threading;

namespace COMProxy
{

    /// <summary>
    /// Delivers queued events on one background thread, so dispatchEvent calls never overlap and
    /// run in the order they were added.
    /// </summary>
    public class GenericEventsQueue
    {
        private Queue queue;

        public GenericEventsQueue()
        {
            // Add is called from other threads while the dispatcher dequeues, so every queue
            // operation goes through the synchronized wrapper.
            queue = Queue.Synchronized(new Queue());
            Thread t = new Thread(new ThreadStart(this.dispatchDirectIOEventQueue));
            // A background thread does not keep the process alive when the foreground threads
            // exit.
            t.IsBackground = true;
            t.Start();
        }

        public void Add(SendEventToMCS dioevent)
        {
            queue.Enqueue(dioevent);
        }

        public void dispatchDirectIOEventQueue()
        {
            while (true)
            {
                // Only this thread dequeues, so a nonzero count means the Dequeue below has an
                // item to take.
                if (queue.Count == 0)
                {
                    // When the queue is empty the thread polls every 250 ms, so a new event can
                    // wait up to about a quarter second before it is sent.
                    System.Threading.Thread.Sleep(250);
                }
                else
                {
                    SendEventToMCS dioEvent = (SendEventToMCS)queue.Dequeue();
                    // If dispatchEvent throws, the exception is not caught here and the dispatcher
                    // thread ends.
                    dioEvent.dispatchEvent();
                }
            }
        }
    }
}
