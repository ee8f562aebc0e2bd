/*
 * Holds one pending call to a control object's SO... method and makes it later through late
 * binding, so event delivery can run apart from the code that raised the event. It is built with
 * the target, the method name and the arguments, and it does nothing until dispatchEvent is
 * called.
 */
using System;
using System.Reflection;
using System.Diagnostics;
using ibm.pos.serviceobjects;

namespace COMProxy
{
    /// <summary>
    /// One event for the control object: the SO... method to call on it and its arguments. The
    /// events queue calls dispatchEvent on its own thread.
    /// </summary>
    public class SendEventToMCS
    {
        private TraceLogger traceLogger;
        /// <summary>
        /// Used only to tag the Entry and Exit trace lines, so the two lines from one dispatch can
        /// be matched.
        /// </summary>
        private uint sequenceNumber;
        private string methodName;
        private object coInterface;
        private object[] args;

        public SendEventToMCS(TraceLogger traceLogger, uint sequenceNumber, string methodName, object coInterface, object[] args)
        {
            this.traceLogger = traceLogger;
            this.sequenceNumber = sequenceNumber;
            this.methodName = methodName;
            this.coInterface = coInterface;
            this.args = args;
        }

        public void dispatchEvent()
        {
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "dispatchEvent", String.Format("{0} - Entry - Sequence:{1}", methodName, sequenceNumber));

            // SODirectIO passes Data and String, SOError its ErrorResponse, by reference.
            ParameterModifier modifier = new ParameterModifier(args.Length);
            // Any other method gets the modifier with every flag false, so all of its arguments go
            // by value.
            if (methodName == "SODirectIO")
            {
                modifier[1] = true;
                modifier[2] = true;
            }
            else if (methodName == "SOError")
            {
                modifier[3] = true;
            }

            try
            {
                // Looks up and calls the method by name at run time. Results of by-reference
                // arguments are written back into args.
                coInterface.GetType().InvokeMember(methodName, BindingFlags.InvokeMethod, null, coInterface, args, new ParameterModifier[] { modifier }, null, null);
            }
            catch (Exception e)
            {
                // Failures are only traced and never rethrown, so one bad event does not stop
                // whatever dispatches the rest.
                if (traceLogger.isActive())
                    traceLogger.WriteException(TraceLevel.Error, "dispatchEvent", e);
            }

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "dispatchEvent", String.Format("{0} - Exit - Sequence:{1}", methodName, sequenceNumber));
        }
    }
}
