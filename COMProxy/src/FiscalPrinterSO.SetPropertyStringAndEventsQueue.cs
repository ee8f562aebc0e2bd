/*
 * Forwards string-valued fiscal printer property writes to a remote service, and provides a queue
 * whose own thread delivers events one at a time. SetPropertyString resets the error codes and
 * maps the numeric index to one of five properties on remoteableService. It turns a
 * PointOfServiceException into resultCode and resultCodeExtended, plus an optional trace entry.
 * GenericEventsQueue lets callers enqueue SendEventToMCS objects, while a background thread
 * started in its constructor removes them in arrival order and calls dispatchEvent on each.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using ibm.pos.serviceobjects;
using ibm.pos.serviceobjects.constants;
using ibm.pos.serviceobjects.exceptions;
using System.Diagnostics;

namespace COMProxy
{

    public partial class FiscalPrinterSO : IFiscalPrinter
    {
        #region IFiscalPrinter Members

        public void SetPropertyString(int PropIndex, string String)
        {
            // Runs before the switch so codes left by an earlier call are reset before this one
            // reports; a successful write changes them no further.
            this.clearErrorCodes();
            // An index matching none of the five cases below reaches default, so only these
            // properties can be written through this method.
            switch ((OPOS_FiscalPrinter)PropIndex)
            {
                case OPOS_FiscalPrinter.PIDXFptr_PostLine:
                try
                {
                    remoteableService.PostLine = String;
                }
                catch (PointOfServiceException pose)
                {
                    // Each case repeats this pattern: the exception's two codes become this call's
                    // result, they are traced only when the logger is active, and the method
                    // returns. Exceptions of other types are not caught and reach the caller.
                    this.resultCode = pose.ErrorCode;
                    this.resultCodeExtended = pose.ErrorCodeExtended;
                    if (traceLogger.isActive())
                    {
                        traceLogger.Write(TraceLevel.Error, "SetPropertyString", "POSException setting remotableService.PostLine(), resultCode = " + this.resultCode + " extended = " + resultCodeExtended);
                    }
                    return;
                }
                break;
                case OPOS_FiscalPrinter.PIDXFptr_AdditionalHeader:
                try
                {
                    remoteableService.AdditionalHeader = String;
                }
                catch (PointOfServiceException pose)
                {
                    this.resultCode = pose.ErrorCode;
                    this.resultCodeExtended = pose.ErrorCodeExtended;
                    if (traceLogger.isActive())
                    {
                        traceLogger.Write(TraceLevel.Error, "SetPropertyString", "POSException setting remotableService.AdditionalHeader(), resultCode = " + this.resultCode + " extended = " + resultCodeExtended);
                    }
                    return;
                }
                break;
                case OPOS_FiscalPrinter.PIDXFptr_AdditionalTrailer:
                try
                {
                    remoteableService.AdditionalTrailer = String;
                }
                catch (PointOfServiceException pose)
                {
                    this.resultCode = pose.ErrorCode;
                    this.resultCodeExtended = pose.ErrorCodeExtended;
                    if (traceLogger.isActive())
                    {
                        traceLogger.Write(TraceLevel.Error, "SetPropertyString", "POSException setting remotableService.AdditionalTrailer(), resultCode = " + this.resultCode + " extended = " + resultCodeExtended);
                    }
                    return;
                }
                break;
                case OPOS_FiscalPrinter.PIDXFptr_PreLine:
                try
                {
                    remoteableService.PreLine = String;
                }
                catch (PointOfServiceException pose)
                {
                    this.resultCode = pose.ErrorCode;
                    this.resultCodeExtended = pose.ErrorCodeExtended;
                    if (traceLogger.isActive())
                    {
                        traceLogger.Write(TraceLevel.Error, "SetPropertyString", "POSException setting remotableService.PreLine(), resultCode = " + this.resultCode + " extended = " + resultCodeExtended);
                    }
                    return;
                }
                break;
                case OPOS_FiscalPrinter.PIDXFptr_ChangeDue:
                try
                {
                    remoteableService.ChangeDue = String;
                }
                catch (PointOfServiceException pose)
                {
                    this.resultCode = pose.ErrorCode;
                    this.resultCodeExtended = pose.ErrorCodeExtended;
                    if (traceLogger.isActive())
                    {
                        traceLogger.Write(TraceLevel.Error, "SetPropertyString", "POSException setting remotableService.ChangeDue(), resultCode = " + this.resultCode + " extended = " + resultCodeExtended);
                    }
                    return;
                }
                break;
                default:
                    // An unknown index sets only resultCode, to 106, and forwards nothing;
                    // resultCodeExtended is not touched here.
                    this.resultCode = 106;
                    return;
            }
        }
        #endregion
    }


    /// <summary>
    /// Decouples whoever raises an event from its delivery: Add returns at once and the event is
    /// sent later on a single dispatcher thread.
    /// </summary>
    public class GenericEventsQueue
    {
        private Queue queue;

        public GenericEventsQueue()
        {
            // Wrapped by Queue.Synchronized so Enqueue from caller threads and Count and Dequeue
            // on the dispatcher thread can run at the same time.
            queue = Queue.Synchronized(new Queue());
            // The thread starts in the constructor, so events added right after construction are
            // picked up. IsBackground lets the process exit without waiting for this endless loop,
            // and any events still queued are then not dispatched.
            Thread t = new Thread(new ThreadStart(this.dispatchDirectIOEventQueue));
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
                // Polls rather than blocks: an event added to an empty queue can wait up to about
                // 250 ms before it is dispatched.
                if (queue.Count == 0)
                {
                    System.Threading.Thread.Sleep(250);
                }
                else
                {
                    // Events dispatch strictly one at a time in FIFO order, so a slow
                    // dispatchEvent delays every event queued behind it.
                    SendEventToMCS dioEvent = (SendEventToMCS)queue.Dequeue();
                    // If dispatchEvent throws, the exception is caught here and the dispatcher
                    // thread goes on with the next event.
                    try
                    {
                        dioEvent.dispatchEvent();
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine("dispatchEvent failed: " + e);
                    }
                }
            }
        }
    }
}
