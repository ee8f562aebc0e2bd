using System.Threading;

namespace ibm.pos.serviceobjects
{
    /// <summary>
    /// The holder thread of a device object creates its Java references and, once exitThreadEvent
    /// is set by a close, deletes them.
    /// </summary>
    internal static class HolderThread
    {
        /// <summary>
        /// Called at the start of open and close. After a close the holder thread has deleted the
        /// Java references; a new holder thread is started, which creates them again. Returns the
        /// holder thread to keep.
        /// </summary>
        internal static Thread Restart(Thread holder, ManualResetEvent exitThreadEvent, ManualResetEvent threadReadyEvent, ThreadStart threadMethod)
        {
            if (!exitThreadEvent.WaitOne(0, false))
            {
                return holder;
            }
            holder.Join();
            exitThreadEvent.Reset();
            threadReadyEvent.Reset();
            holder = new Thread(threadMethod);
            holder.IsBackground = true;
            holder.Start();
            threadReadyEvent.WaitOne();
            return holder;
        }
    }
}
