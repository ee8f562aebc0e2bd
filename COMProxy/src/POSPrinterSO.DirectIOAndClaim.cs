/*
 * Forwards OPOS printer calls from the COM side to a remote service object and turns the outcome
 * into OPOS integer return codes. Each forwarding method first calls clearErrorCodes, then calls
 * remoteableService inside a try block. When a PointOfServiceException is thrown, it supplies both
 * resultCode and resultCodeExtended; in most methods any other exception becomes OPOS_E_FAILURE.
 * String arguments pass through binaryConverter: they are decoded before the remote call and, in
 * DirectIO, encoded again afterward. The class holds resultCode, resultCodeExtended, freezeEvents
 * and openResult between calls.
 */
namespace COMProxy
{
    using System;
    using System.Diagnostics;
    using System.Timers;
    using ibm.pos.serviceobjects;
    using ibm.pos.serviceobjects.exceptions;
    using ibm.pos.serviceobjects.constants;

    public partial class POSPrinterSO : IPOSPrinter
    {
        /// <summary>
        /// Returns 0 on success or the failing error code, and leaves the same code in resultCode
        /// so the COM caller can read it after the call.
        /// </summary>
        public int UpdateStatistics(string arg1) {
            traceLogger.Write(TraceLevel.Verbose, "UpdateStatistics", "(" + arg1.ToString() + ") - Entry");

            int returnCode = 0;
            clearErrorCodes();

            try {
                if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "updateStatistics(binaryConverter.DecodeToString(arg1))", "Calling remotableService.updateStatistics(binaryConverter.DecodeToString(arg1))");
                // The remote service receives the result of DecodeToString, not the caller's
                // argument as passed.
                remoteableService.updateStatistics(binaryConverter.DecodeToString(arg1));
            }
            catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException pe) {
                // The extended code is set only in this branch; in the generic branch below it
                // keeps the 0 written by clearErrorCodes.
                returnCode = pe.ErrorCode;
                resultCode = returnCode;
                resultCodeExtended = pe.ErrorCodeExtended;
                if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error, "updateStatistics(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.updateStatistics(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
            }
            catch (Exception e) {
                if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error, "updateStatistics(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                returnCode = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = returnCode;
            }

            traceLogger.Write(TraceLevel.Verbose, "UpdateStatistics", "(" + arg1.ToString() + ") - Returning " + returnCode.ToString());
            return returnCode;
        }

        public int DirectIO(int Command, ref int Data, ref string directIOString) {
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "DirectIO", "DirectIO entry - directIOString = " + directIOString);

            // The remote directIO takes the data as a ref int array and the string as a ref
            // object. Data is therefore wrapped in a one-element array and the decoded text is
            // held as object. Both are copied back to the caller's ref parameters after the call.
            int[] dataArray = { Data };
            object decodedString = binaryConverter.DecodeToString(directIOString);
            int returnCode = 0;
            clearErrorCodes();

            try {
                if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "directIO(Command, ref dataArray, ref decodedString)", "Calling remotableService.directIO(Command, ref dataArray, ref decodedString)");
                remoteableService.directIO(Command, ref dataArray, ref decodedString);
            }
            catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException pe) {
                returnCode = pe.ErrorCode;
                resultCode = returnCode;
                resultCodeExtended = pe.ErrorCodeExtended;
                if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error, "directIO(Command, ref dataArray, ref decodedString)", "POSException calling remotableService.directIO(Command, ref dataArray, ref decodedString), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
            }
            catch (Exception e) {
                if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error, "directIO(Command, ref dataArray, ref decodedString)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                returnCode = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = returnCode;
            }

            // A null from the remote side is passed back as null instead of being encoded.
            if (decodedString == null) {
                // Don't try to encode a null string
                directIOString = null;
            }
            else {
                string unencodedString = (string)decodedString;
                if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "DirectIO(Command, Data, decodedString)", "directIOString BEFORE binaryConverter.Encode=" + unencodedString);
                // The returned string is turned into bytes with Encoding.Default and passed
                // through binaryConverter.Encode, mirroring the DecodeToString applied on entry.
                byte[] inBuf = System.Text.Encoding.Default.GetBytes(unencodedString);
                directIOString = binaryConverter.Encode(inBuf);
                if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "DirectIO(Command, Data, decodedString)", "directIOString AFTER binaryConverter.Encode=" + directIOString);
            }

            // This runs even when the call threw, so Data then holds whatever the array contains,
            // which is the original value unless the remote side changed it.
            Data = dataArray[0];
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "DirectIO(Command, Data, decodedString)", "Data=" + Data);

            return returnCode;
        }

        /// <summary>
        /// Only PointOfServiceException is caught here, so any other exception from claim
        /// propagates to the COM caller instead of becoming OPOS_E_FAILURE.
        /// </summary>
        public int ClaimDevice(int timeout) {
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "ClaimDevice", "(" + timeout.ToString() + ") - Entry");

            int returnCode = 0;
            clearErrorCodes();

            try {
                if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "ClaimDevice", "Calling remotableService.claim()");
                remoteableService.claim(timeout);
            }
            catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException pe) {
                returnCode = pe.ErrorCode;
                resultCode = returnCode;
                resultCodeExtended = pe.ErrorCodeExtended;
                if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error, "ClaimDevice", "POSException calling remotableService.claim(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
            }

            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "ClaimDevice", "(" + timeout.ToString() + ") - returning " + returnCode.ToString());
            return returnCode;
        }

        /// <summary>
        /// Follows the same pattern as UpdateStatistics, with no argument to convert.
        /// </summary>
        public int EndRemoval() {
            traceLogger.Write(TraceLevel.Verbose, "EndRemoval", "() - Entry");

            int returnCode = 0;
            clearErrorCodes();

            try {
                if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "endRemoval()", "Calling remotableService.endRemoval()");
                remoteableService.endRemoval();
            }
            catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException pe) {
                returnCode = pe.ErrorCode;
                resultCode = returnCode;
                resultCodeExtended = pe.ErrorCodeExtended;
                if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error, "endRemoval()", "POSException calling remotableService.endRemoval(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
            }
            catch (Exception e) {
                if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error, "endRemoval()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                returnCode = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = returnCode;
            }
            traceLogger.Write(TraceLevel.Verbose, "EndRemoval", "() - Returning " + returnCode.ToString());
            return returnCode;
        }

        public int COFreezeEvents(bool Freeze) {
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "COFreezeEvents", "(" + Freeze.ToString() + ")");
            const int POS_SUCCESS_INT = 0;      // Return success

            // The remote service stays frozen while either flag is set. For example, with Freeze
            // false but freezeEvents true, FreezeEvents stays true, so unfreezing from this side
            // does not release events frozen by the other.
            coFreezeEvents = Freeze;
            remoteableService.FreezeEvents = coFreezeEvents || freezeEvents;

            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "COFreezeEvents", string.Format("opened = {0}", opened));

            // This always reports success, whatever the remote assignment above did.
            return POS_SUCCESS_INT;
        }

        /// <summary>
        /// Returns openResult as stored, without calling the remote service.
        /// </summary>
        public int GetOpenResult() {
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "GetOpenResult", "Returning = " + openResult.ToString());
            return openResult;
        }

        /// <summary>
        /// Called at the start of each forwarding method so that resultCode and resultCodeExtended
        /// describe only the latest call, not an earlier failure.
        /// </summary>
        private void clearErrorCodes() {
            resultCode = 0;
            resultCodeExtended = 0;
        }
    }
}
