/*
 * Exposes a set of fiscal printer operations to COM clients by forwarding each one to
 * remoteableService and turning failures into integer result codes. Every method writes an entry
 * trace, calls clearErrorCodes, makes one forwarded call inside a try, maps a caught exception
 * onto the returned value and the shared resultCode and resultCodeExtended fields, then traces and
 * returns that value. In the later methods, string arguments pass through
 * binaryConverter.DecodeToString and decimal amounts are multiplied by 10000 and cast to long
 * before they are forwarded. ResetStatistics and UpdateFirmware differ: they forward strings
 * unchanged and catch only PointOfServiceException. A client that wants the extended code reads
 * resultCodeExtended after the call that set it, because the next call runs clearErrorCodes first.
 */
using System;
using ibm.pos.serviceobjects.exceptions;
using ibm.pos.serviceobjects.constants;

namespace COMProxy
{
    public partial class FiscalPrinterSO : IFiscalPrinter
    {
        /// <summary>
        /// Every method in this file follows one contract. It clears the stored error codes,
        /// forwards the call to remoteableService and returns 0 when no exception was raised, and
        /// OPOS_E_FAILURE for an exception other than PointOfServiceException. Otherwise it returns that exception's ErrorCode and keeps ErrorCode and
        /// ErrorCodeExtended in resultCode and resultCodeExtended for the client to read. Errors
        /// never reach the COM caller as exceptions through the PointOfServiceException path.
        /// </summary>
        public int BeginInsertion(int arg1)
        {
            // The entry trace is written without the isActive guard that wraps the inner traces,
            // so this message string is built on every call; arg1 is logged exactly as the client
            // passed it.
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "BeginInsertion", "(" + arg1 + ") - Entry");

            // Starts at 0 so that a call that raises nothing returns success; only the catch
            // blocks below change it.
            int returnValueToClient = 0;
            // Called before the try so it runs on every path, including success, where nothing
            // below writes resultCode or resultCodeExtended again; the client therefore sees what
            // this call left rather than codes from an earlier failed call.
            clearErrorCodes();
            try
            {
                // The guard means the message is only concatenated when tracing is active; the
                // text names the remote call and does not include argument values.
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "beginInsertion(arg1)", "Calling remotableService.beginInsertion(arg1)");
                }
                // This is the only statement in the try, so whatever it throws decides the return
                // value.
                remoteableService.beginInsertion(arg1);
            }
            catch (PointOfServiceException e)
            {
                // ErrorCode becomes both the return value and resultCode, so the value the client
                // gets back and the value it can read later are the same.
                returnValueToClient = e.ErrorCode;
                resultCode = returnValueToClient;
                // Only this catch path writes resultCodeExtended; the generic catch below leaves
                // it at whatever clearErrorCodes set.
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    // The message is written after the fields are assigned, so it reports the same
                    // codes the client will see.
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "beginInsertion(arg1)", "POSException calling remotableService.beginInsertion(arg1), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (Exception e)
            {
                // Any exception other than PointOfServiceException lands here; its message and
                // stack trace go only to the trace log and never reach the client.
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "beginInsertion(arg1)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                // The client gets only the generic failure constant; no extended code is recorded
                // for this case.
                returnValueToClient = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = returnValueToClient;
            }

            // Both catch blocks handle the exception and fall through, so this exit trace is
            // written on every path and records the value that is returned.
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "BeginInsertion", "(" + arg1 + ") - Returning " + returnValueToClient);

            return returnValueToClient;
        }

        /// <summary>
        /// Nothing here checks that BeginInsertion ran first; any ordering rule would have to come
        /// from remoteableService, and its refusal would return here as a PointOfServiceException
        /// code.
        /// </summary>
        public int EndInsertion()
        {
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "EndInsertion", "() - Entry");

            int returnValueToClient = 0;
            // Clears the codes before the forwarded call, as BeginInsertion does, so that a
            // success is not reported alongside stale codes.
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "endInsertion()", "Calling remotableService.endInsertion()");
                }
                // Takes no arguments, so the only thing in the try that can throw is the remote
                // call itself.
                remoteableService.endInsertion();
            }
            catch (PointOfServiceException e)
            {
                returnValueToClient = e.ErrorCode;
                resultCode = returnValueToClient;
                // ErrorCodeExtended is kept for the client to read; the method returns only
                // ErrorCode.
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "endInsertion()", "POSException calling remotableService.endInsertion(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "endInsertion()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                // Any exception that is not a PointOfServiceException is reduced to
                // OPOS_E_FAILURE, and its details stay in the trace log.
                returnValueToClient = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = returnValueToClient;
            }

            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "EndInsertion", "() - Returning " + returnValueToClient);

            return returnValueToClient;
        }

        /// <summary>
        /// Unlike its neighbours, this method has no general Exception catch, so any other
        /// exception leaves it uncaught: the exit trace is skipped, the caller gets no return
        /// value, and resultCode keeps what clearErrorCodes left.
        /// </summary>
        public int ResetStatistics(string arg1)
        {
            // Here the entry trace is guarded by isActive, unlike in BeginInsertion, so no message
            // is built when tracing is off.
            if (traceLogger.isActive())
            {
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ResetStatistics", "(" + arg1 + ") - Entry");
            }
            int returnValueToClient = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ResetStatistics", "Calling remotableService.resetStatistics()");
                }
                // arg1 is forwarded as received; no binaryConverter decoding is applied, unlike
                // SetStoreFiscalID and the later string methods.
                remoteableService.resetStatistics(arg1);
            }
            catch (PointOfServiceException e)
            {
                // Only PointOfServiceException is turned into a return code in this method.
                returnValueToClient = e.ErrorCode;
                resultCode = returnValueToClient;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ResetStatistics", "POSException calling remotableService.resetStatistics(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            // This point is reached only after success or after a PointOfServiceException, so the
            // logged value is either 0 or that exception's ErrorCode.
            if (traceLogger.isActive())
            {
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ResetStatistics", "(" + arg1 + ") - returning " + returnValueToClient);
            }
            return returnValueToClient;
        }

        /// <summary>
        /// Follows the same shape as ResetStatistics: the string is forwarded undecoded, and only
        /// PointOfServiceException is caught, so other exceptions propagate to the caller.
        /// </summary>
        public int UpdateFirmware(string arg1)
        {
            if (traceLogger.isActive())
            {
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "UpdateFirmware", "(" + arg1 + ") - Entry");
            }
            int returnValueToClient = 0;
            // Clears the codes before the call, so a successful update leaves no result code from
            // an earlier operation.
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "UpdateFirmware", "Calling remotableService.UpdateFirmware()");
                }
                // arg1 is passed unchanged to updateFirmware; any exception other than
                // PointOfServiceException leaves the method here.
                remoteableService.updateFirmware(arg1);
            }
            catch (PointOfServiceException e)
            {
                returnValueToClient = e.ErrorCode;
                resultCode = returnValueToClient;
                // The extended code is kept for later reading; the return value carries only
                // ErrorCode.
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "UpdateFirmware", "POSException calling remotableService.updateFirmware(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            // This trace is skipped when an unhandled exception propagates out of the try.
            if (traceLogger.isActive())
            {
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "UpdateFirmware", "(" + arg1 + ") - returning " + returnValueToClient);
            }
            return returnValueToClient;
        }

        #region rev1.14 methods

        /// <summary>
        /// Ends fixed output
        /// </summary>
        /// <returns>0 denotes success; Not 0 denotes the error code of the PointOfServiceException</returns>
        public int EndFixedOutput()
        {
            // The return contract in the summary above covers only the PointOfServiceException
            // path; the generic catch below also returns a nonzero OPOS_E_FAILURE.
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "EndFixedOutput", "() - Entry");

            int returnValueToClient = 0;
            // Runs before the try, so the codes are reset even when endFixedOutput then succeeds.
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "endFixedOutput()", "Calling remotableService.endFixedOutput()");
                }
                // Takes no arguments, so no conversion can fail before the remote call.
                remoteableService.endFixedOutput();
            }
            catch (PointOfServiceException e)
            {
                returnValueToClient = e.ErrorCode;
                resultCode = returnValueToClient;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "endFixedOutput()", "POSException calling remotableService.endFixedOutput(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "endFixedOutput()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                // OPOS_E_FAILURE replaces the unknown exception; resultCodeExtended is not set on
                // this path.
                returnValueToClient = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = returnValueToClient;
            }

            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "EndFixedOutput", "() - Returning " + returnValueToClient);

            return returnValueToClient;
        }


        /// <summary>
        /// Sets the store fiscal ID
        /// </summary>
        /// <returns>0 denotes success; Not 0 denotes the error code of the PointOfServiceException</returns>
        public int SetStoreFiscalID(String arg1)
        {
            // The entry trace logs arg1 before decoding, so it shows the string as the client sent
            // it, not the form passed to the remote service.
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "SetStoreFiscalID", "(" + arg1 + ") - Entry");

            int returnValueToClient = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    // The trace text is the literal expression, so it does not show the decoded
                    // value.
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setStoreFiscalID(binaryConverter.DecodeToString(arg1))", "Calling remotableService.setStoreFiscalID(binaryConverter.DecodeToString(arg1))");
                }
                // DecodeToString runs inside the try, so if decoding throws, setStoreFiscalID is
                // never called and the generic catch returns OPOS_E_FAILURE.
                remoteableService.setStoreFiscalID(binaryConverter.DecodeToString(arg1));
            }
            catch (PointOfServiceException e)
            {
                returnValueToClient = e.ErrorCode;
                resultCode = returnValueToClient;
                // The exception's extended code is stored for the client; only ErrorCode is
                // returned.
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "setStoreFiscalID(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.setStoreFiscalID(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "setStoreFiscalID(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                // This path also covers a failure inside DecodeToString, which cannot be told
                // apart from a remote failure of another kind by the return value.
                returnValueToClient = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = returnValueToClient;
            }

            // The exit trace repeats the raw arg1 alongside the returned code, so the log entries
            // for a single call can be matched up.
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "SetStoreFiscalID", "(" + arg1 + ") - Returning " + returnValueToClient);

            return returnValueToClient;
        }


        /// <summary>
        /// Sets the header line
        /// </summary>
        /// <returns>0 denotes success; Not 0 denotes the error code of the PointOfServiceException</returns>
        public int SetHeaderLine(int arg1, String arg2, Boolean arg3)
        {
            // A Boolean concatenated into a string prints as True or False, so arg3 appears in the
            // trace in that form.
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "SetHeaderLine", "(" + arg1 + ", " + arg2 + ", " + arg3 + ") - Entry");

            int returnValueToClient = 0;
            // Clears the codes before the try, as in every method here.
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setHeaderLine(arg1, binaryConverter.DecodeToString(arg2), arg3)", "Calling remotableService.setHeaderLine(arg1, binaryConverter.DecodeToString(arg2), arg3)");
                }
                // Only arg2 is decoded; arg1 and arg3 pass straight through. C# evaluates
                // arguments left to right, so decoding finishes before setHeaderLine is entered,
                // and a decoding failure means the header line is never sent.
                remoteableService.setHeaderLine(arg1, binaryConverter.DecodeToString(arg2), arg3);
            }
            catch (PointOfServiceException e)
            {
                returnValueToClient = e.ErrorCode;
                resultCode = returnValueToClient;
                // Keeps the extended code for the client; the return value is ErrorCode alone.
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "setHeaderLine(arg1, binaryConverter.DecodeToString(arg2), arg3)", "POSException calling remotableService.setHeaderLine(arg1, binaryConverter.DecodeToString(arg2), arg3), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "setHeaderLine(arg1, binaryConverter.DecodeToString(arg2), arg3)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                // A decoding failure and any other non-PointOfServiceException both end up as this
                // single failure code.
                returnValueToClient = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = returnValueToClient;
            }

            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "SetHeaderLine", "(" + arg1 + ", " + arg2 + ", " + arg3 + ") - Returning " + returnValueToClient);

            return returnValueToClient;
        }


        /// <summary>
        /// Prints the receipt subtotal
        /// </summary>
        /// <returns>0 denotes success; Not 0 denotes the error code of the PointOfServiceException</returns>
        public int PrintRecSubtotal(decimal arg1)
        {
            // arg1 is logged as the decimal amount before scaling, so the trace shows 12.34, not
            // 123400.
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PrintRecSubtotal", "(" + arg1 + ") - Entry");

            int returnValueToClient = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "printRecSubtotal((long)(arg1*10000))", "Calling remotableService.printRecSubtotal((long)(arg1*10000))");
                }
                // The amount is scaled to a long with four implied decimals, and the cast
                // truncates toward zero: 12.34 becomes 123400, and 1.23456 becomes 12345.6, which
                // becomes 12345, so digits past the fourth decimal place are lost. A decimal
                // outside the long range (about 9.22e14 currency units before scaling) makes the
                // conversion throw an OverflowException; the generic catch turns it into
                // OPOS_E_FAILURE without calling printRecSubtotal.
                remoteableService.printRecSubtotal((long)(arg1 * 10000));
            }
            catch (PointOfServiceException e)
            {
                returnValueToClient = e.ErrorCode;
                resultCode = returnValueToClient;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    // The logged text is the expression, not the scaled number that was sent.
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "printRecSubtotal((long)(arg1*10000))", "POSException calling remotableService.printRecSubtotal((long)(arg1*10000)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "printRecSubtotal((long)(arg1*10000))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                // This covers an overflow in the scaling step as well as failures of the remote
                // call that are not PointOfServiceException.
                returnValueToClient = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = returnValueToClient;
            }

            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PrintRecSubtotal", "(" + arg1 + ") - Returning " + returnValueToClient);

            return returnValueToClient;
        }


        /// <summary>
        /// Ends training
        /// </summary>
        /// <returns>0 denotes success; Not 0 denotes the error code of the PointOfServiceException</returns>
        public int EndTraining()
        {
            // The entry trace is unconditional, as in the other methods in this region.
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "EndTraining", "() - Entry");

            int returnValueToClient = 0;
            // Clearing happens first, so after a successful call the client does not see an error
            // from an earlier operation.
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "endTraining()", "Calling remotableService.endTraining()");
                }
                // Takes no arguments; the remote call is the only thing that can fail inside the
                // try.
                remoteableService.endTraining();
            }
            catch (PointOfServiceException e)
            {
                returnValueToClient = e.ErrorCode;
                resultCode = returnValueToClient;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "endTraining()", "POSException calling remotableService.endTraining(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "endTraining()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                // Other exceptions map to OPOS_E_FAILURE, and resultCodeExtended stays at its
                // cleared value.
                returnValueToClient = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = returnValueToClient;
            }

            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "EndTraining", "() - Returning " + returnValueToClient);

            return returnValueToClient;
        }


        /// <summary>
        /// Prints fixed output
        /// </summary>
        /// <returns>0 denotes success; Not 0 denotes the error code of the PointOfServiceException</returns>
        public int PrintFixedOutput(int arg1, int arg2, String arg3)
        {
            // arg3 is logged raw; its decoded form appears in no trace.
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PrintFixedOutput", "(" + arg1 + ", " + arg2 + ", " + arg3 + ") - Entry");

            int returnValueToClient = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "printFixedOutput(arg1, arg2, binaryConverter.DecodeToString(arg3))", "Calling remotableService.printFixedOutput(arg1, arg2, binaryConverter.DecodeToString(arg3))");
                }
                // arg1 and arg2 are forwarded as they are and only arg3 is decoded; decoding
                // completes before printFixedOutput is entered.
                remoteableService.printFixedOutput(arg1, arg2, binaryConverter.DecodeToString(arg3));
            }
            catch (PointOfServiceException e)
            {
                returnValueToClient = e.ErrorCode;
                resultCode = returnValueToClient;
                // The extended code is kept for the client to read after the call.
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "printFixedOutput(arg1, arg2, binaryConverter.DecodeToString(arg3))", "POSException calling remotableService.printFixedOutput(arg1, arg2, binaryConverter.DecodeToString(arg3)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "printFixedOutput(arg1, arg2, binaryConverter.DecodeToString(arg3))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                // A failure while decoding arg3 also ends here, and the remote call is never made.
                returnValueToClient = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = returnValueToClient;
            }

            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PrintFixedOutput", "(" + arg1 + ", " + arg2 + ", " + arg3 + ") - Returning " + returnValueToClient);

            return returnValueToClient;
        }


        /// <summary>
        /// Prints receipt item adjustment
        /// </summary>
        /// <returns>0 denotes success; Not 0 denotes the error code of the PointOfServiceException</returns>
        public int PrintRecItemAdjustment(int arg1, String arg2, decimal arg3, int arg4)
        {
            // The amount arg3 is logged unscaled here; the scaled value sent to the remote service
            // is not traced.
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PrintRecItemAdjustment", "(" + arg1 + ", " + arg2 + ", " + arg3 + ", " + arg4 + ") - Entry");

            int returnValueToClient = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "printRecItemAdjustment(arg1, binaryConverter.DecodeToString(arg2), (long)(arg3*10000), arg4)", "Calling remotableService.printRecItemAdjustment(arg1, binaryConverter.DecodeToString(arg2), (long)(arg3*10000), arg4)");
                }
                // arg3 is scaled as in PrintRecSubtotal, and truncation toward zero also applies
                // to negative amounts: -2.5 becomes -25000, while -0.00009 becomes -0.9, which
                // becomes 0. Arguments are evaluated left to right, so the arg2 decode runs before
                // the arg3 scaling, and either can throw before the remote call.
                remoteableService.printRecItemAdjustment(arg1, binaryConverter.DecodeToString(arg2), (long)(arg3 * 10000), arg4);
            }
            catch (PointOfServiceException e)
            {
                returnValueToClient = e.ErrorCode;
                resultCode = returnValueToClient;
                // Only PointOfServiceException supplies an extended code.
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "printRecItemAdjustment(arg1, binaryConverter.DecodeToString(arg2), (long)(arg3*10000), arg4)", "POSException calling remotableService.printRecItemAdjustment(arg1, binaryConverter.DecodeToString(arg2), (long)(arg3*10000), arg4), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "printRecItemAdjustment(arg1, binaryConverter.DecodeToString(arg2), (long)(arg3*10000), arg4)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                // A decode failure, a scaling overflow and a remote failure of another kind all
                // return this same value.
                returnValueToClient = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = returnValueToClient;
            }

            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PrintRecItemAdjustment", "(" + arg1 + ", " + arg2 + ", " + arg3 + ", " + arg4 + ") - Returning " + returnValueToClient);

            return returnValueToClient;
        }


        /// <summary>
        /// Verifies item
        /// </summary>
        /// <returns>0 denotes success; Not 0 denotes the error code of the PointOfServiceException</returns>
        public int VerifyItem(String arg1, int arg2)
        {
            // arg1 is logged before decoding; arg2 is an int and is logged as is.
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "VerifyItem", "(" + arg1 + ", " + arg2 + ") - Entry");

            int returnValueToClient = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "verifyItem(binaryConverter.DecodeToString(arg1), arg2)", "Calling remotableService.verifyItem(binaryConverter.DecodeToString(arg1), arg2)");
                }
                // Only arg1 is decoded; arg2 is forwarded unchanged.
                remoteableService.verifyItem(binaryConverter.DecodeToString(arg1), arg2);
            }
            catch (PointOfServiceException e)
            {
                returnValueToClient = e.ErrorCode;
                resultCode = returnValueToClient;
                // Keeps the extended code for the client; the return value is ErrorCode alone.
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "verifyItem(binaryConverter.DecodeToString(arg1), arg2)", "POSException calling remotableService.verifyItem(binaryConverter.DecodeToString(arg1), arg2), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "verifyItem(binaryConverter.DecodeToString(arg1), arg2)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                // This path records no extended code, so resultCodeExtended keeps the value set by
                // clearErrorCodes.
                returnValueToClient = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = returnValueToClient;
            }

            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "VerifyItem", "(" + arg1 + ", " + arg2 + ") - Returning " + returnValueToClient);

            return returnValueToClient;
        }


        /// <summary>
        /// Prints receipt item fuel
        /// </summary>
        /// <returns>0 denotes success; Not 0 denotes the error code of the PointOfServiceException</returns>
        public int PrintRecItemFuel(String arg1, decimal arg2, int arg3, int arg4, decimal arg5, String arg6, decimal arg7, String arg8)
        {
            // The entry trace logs all eight arguments raw: three strings before decoding and
            // three decimals before scaling.
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PrintRecItemFuel", "(" + arg1 + ", " + arg2 + ", " + arg3 + ", " + arg4 + ", " + arg5 + ", " + arg6 + ", " + arg7 + ", " + arg8 + ") - Entry");

            int returnValueToClient = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "printRecItemFuel(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6), (long)(arg7*10000), binaryConverter.DecodeToString(arg8))", "Calling remotableService.printRecItemFuel(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6), (long)(arg7*10000), binaryConverter.DecodeToString(arg8))");
                }
                // Arguments are evaluated left to right: arg1 is decoded, then arg2 is scaled,
                // then arg5, arg6, arg7 and arg8 in turn, so the first conversion that throws
                // stops the rest and printRecItemFuel is not called. Scaling examples: arg2 = 1.5
                // becomes 15000, and arg5 = 0.99999 becomes 9999.9, which becomes 9999; arg3 and
                // arg4 pass through unchanged.
                remoteableService.printRecItemFuel(binaryConverter.DecodeToString(arg1), (long)(arg2 * 10000), arg3, arg4, (long)(arg5 * 10000), binaryConverter.DecodeToString(arg6), (long)(arg7 * 10000), binaryConverter.DecodeToString(arg8));
            }
            catch (PointOfServiceException e)
            {
                returnValueToClient = e.ErrorCode;
                resultCode = returnValueToClient;
                // The extended code from the remote exception is kept for the client.
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "printRecItemFuel(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6), (long)(arg7*10000), binaryConverter.DecodeToString(arg8))", "POSException calling remotableService.printRecItemFuel(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6), (long)(arg7*10000), binaryConverter.DecodeToString(arg8)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "printRecItemFuel(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6), (long)(arg7*10000), binaryConverter.DecodeToString(arg8))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                // Any conversion failure among the six converted arguments arrives here as well,
                // and the return value cannot show which argument caused it.
                returnValueToClient = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = returnValueToClient;
            }

            // The exit trace repeats the raw arguments with the return code, so a failing call can
            // be matched with its inputs in the log.
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PrintRecItemFuel", "(" + arg1 + ", " + arg2 + ", " + arg3 + ", " + arg4 + ", " + arg5 + ", " + arg6 + ", " + arg7 + ", " + arg8 + ") - Returning " + returnValueToClient);

            return returnValueToClient;
        }

        #endregion

    }
}
