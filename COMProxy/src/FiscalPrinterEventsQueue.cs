using System.Collections;
using System.Xml.Serialization;
using System.Threading;

namespace COMProxy
{
	/// <summary>
	/// Summary description for FiscalPrinterEventsQueue.
	/// </summary>
	 public class FiscalPrinterEventsQueue {

        private Queue queue;
 
        public FiscalPrinterEventsQueue () {
            this.queue = Queue.Synchronized(new Queue());  //Initilazing New Queue     
            Thread iThread = new Thread(new ThreadStart( dispatchDirectIOEventQueue ));
            // Background, so this endless loop does not keep the process alive on exit.
            iThread.IsBackground = true;
            iThread.Start();
        }

        public void Add (SendEventToMCS dioevent)
        {
            this.queue.Enqueue (dioevent);//Adding Event into Queue
        }

        public void dispatchDirectIOEventQueue() {

            while(true){

                //Dispatch an event from the event queue if there is 1 or
                //more event in the queue.
                if (queue.Count==0)
                { 
                    // An empty queue is polled every 250 ms, so a new event may wait up to that
                    // long.
                    Thread.Sleep (250);
                }          
                else {
                    // Only this worker dequeues, so a nonzero Count means Dequeue cannot find the
                    // queue empty; events go out one at a time in the order Add queued them.
                    SendEventToMCS dioevent = (SendEventToMCS) queue.Dequeue();     //Getting Event from Queue
                    // This runs on the worker thread; an exception is caught here so the loop
                    // keeps dispatching later events.
                    try {
                        dioevent.dispatchEvent();
                    }
                    catch (System.Exception ex) {
                        System.Diagnostics.Trace.WriteLine("Event dispatch failed: " + ex);
                    }

                }//else 
            }//while
        }//dispatchDirectIOEventQueue
    }
}
