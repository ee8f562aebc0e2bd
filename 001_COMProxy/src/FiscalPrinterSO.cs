namespace COMProxy
{
    using System;
    using System.Security;
    using System.Diagnostics;
    using ibm.pos.serviceobjects;
    using ibm.pos.serviceobjects.exceptions;
    
    public partial class FiscalPrinterSO : IFiscalPrinter
    {
        /// <summary>
        /// EndFiscalReceipt passes arg1 to the remote service unchanged. It returns the device
        /// error code, or 0 if no PointOfServiceException was raised.
        /// </summary>
        public int EndFiscalReceipt(bool arg1)
        {
            // The entry trace is written without an isActive() check, so the arguments are
            // formatted on every call.
            traceLogger.Write(TraceLevel.Verbose, "EndFiscalReceipt", "(" + arg1.ToString() + ") - Entry");
            // rc starts at 0 and changes only in the PointOfServiceException handler. So 0 is
            // returned both on success and when any other exception occurs.
            int rc = 0;
            // The error codes are cleared before each call, so resultCode and resultCodeExtended
            // only describe the most recent call. If the call succeeds, they stay in the cleared
            // state.
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "endFiscalReceipt(arg1)", "Calling remotableService.endFiscalReceipt(arg1)");
                }
                
                remoteableService.endFiscalReceipt(arg1);
            }
            catch (PointOfServiceException e)
            {
                // The device's error code becomes the return value. It is also stored in
                // resultCode and resultCodeExtended so the caller can read them after the call.
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "endFiscalReceipt(arg1)", "POSException calling remotableService.endFiscalReceipt(arg1), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "endFiscalReceipt(arg1)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
            }
            traceLogger.Write(TraceLevel.Verbose, "EndFiscalReceipt", "(" + arg1.ToString() + ") - Returning " + rc);
            return rc;
        } 
        public int PrintRecVoid(System.String arg1)
        {
            // arg1.ToString() runs before the try block, so a null arg1 throws a
            // NullReferenceException straight to the COM caller. In that case the error codes are
            // not cleared and nothing is logged.
            traceLogger.Write(TraceLevel.Verbose, "PrintRecVoid", "(" + arg1.ToString() + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "printRecVoid(binaryConverter.DecodeToString(arg1))", "Calling remotableService.printRecVoid(binaryConverter.DecodeToString(arg1))");
                }
                
                // The string from COM goes through binaryConverter.DecodeToString before it is
                // sent to the remote service.
                remoteableService.printRecVoid(binaryConverter.DecodeToString(arg1));
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printRecVoid(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.printRecVoid(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printRecVoid(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
            }
            traceLogger.Write(TraceLevel.Verbose, "PrintRecVoid", "(" + arg1.ToString() + ") - Returning " + rc);
            return rc;
        } 
        public int ClearOutput()
        {
            traceLogger.Write(TraceLevel.Verbose, "ClearOutput", "() - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "clearOutput()", "Calling remotableService.clearOutput()");
                }
                
                remoteableService.clearOutput();
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "clearOutput()", "POSException calling remotableService.clearOutput(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "clearOutput()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
            }
            traceLogger.Write(TraceLevel.Verbose, "ClearOutput", "() - Returning " + rc);
            return rc;
        } 
        public int SetDate(string arg1)
        {
            // A null arg1 fails here, outside the try block, the same way as in PrintRecVoid.
            traceLogger.Write(TraceLevel.Verbose, "SetDate", "(" + arg1.ToString() + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "setDate(binaryConverter.DecodeToString(arg1))", "Calling remotableService.setDate(binaryConverter.DecodeToString(arg1))");
                }
                
                // The date string is decoded the same way as the other string arguments before it
                // is sent.
                remoteableService.setDate(binaryConverter.DecodeToString(arg1));
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "setDate(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.setDate(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "setDate(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
            }
            traceLogger.Write(TraceLevel.Verbose, "SetDate", "(" + arg1.ToString() + ") - Returning " + rc);
            return rc;
        } 
        public int PrintDuplicateReceipt()
        {
            traceLogger.Write(TraceLevel.Verbose, "PrintDuplicateReceipt", "() - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "printDuplicateReceipt()", "Calling remotableService.printDuplicateReceipt()");
                }
                
                // Failures from the duplicate receipt request follow the same rules: the device
                // error code when there is one, otherwise 0.
                remoteableService.printDuplicateReceipt();
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printDuplicateReceipt()", "POSException calling remotableService.printDuplicateReceipt(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printDuplicateReceipt()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
            }
            traceLogger.Write(TraceLevel.Verbose, "PrintDuplicateReceipt", "() - Returning " + rc);
            return rc;
        } 
        public int PrintRecItemRefund(System.String arg1, decimal arg2, int arg3, int arg4, decimal arg5, System.String arg6)
        {
            // All six arguments are formatted before the try block. A null arg1 or arg6 throws to
            // the COM caller before any call is made.
            traceLogger.Write(TraceLevel.Verbose, "PrintRecItemRefund", "(" + arg1.ToString() + ", " +  arg2.ToString() + ", " +  arg3.ToString() + ", " +  arg4.ToString() + ", " +  arg5.ToString() + ", " +  arg6.ToString() + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "printRecItemRefund(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6))", "Calling remotableService.printRecItemRefund(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6))");
                }
                
                // Both decimal amounts are scaled by 10000 and truncated toward zero into a long,
                // so 1.2345 becomes 12345 and 1.23456 also becomes 12345. A value whose scaled
                // form exceeds the long range throws an OverflowException before the remote call.
                // The general catch below absorbs it and the method returns 0.
                remoteableService.printRecItemRefund(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6));
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printRecItemRefund(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6))", "POSException calling remotableService.printRecItemRefund(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printRecItemRefund(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
            }
            traceLogger.Write(TraceLevel.Verbose, "PrintRecItemRefund", "(" + arg1.ToString() + ", " +  arg2.ToString() + ", " +  arg3.ToString() + ", " +  arg4.ToString() + ", " +  arg5.ToString() + ", " +  arg6.ToString() + ") - Returning " + rc);
            return rc;
        } 
        public int SetPOSID(System.String arg1, System.String arg2)
        {
            // Both strings must be non-null. The ToString() calls here run outside the try block.
            traceLogger.Write(TraceLevel.Verbose, "SetPOSID", "(" + arg1.ToString() + ", " +  arg2.ToString() + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "setPOSID(binaryConverter.DecodeToString(arg1), binaryConverter.DecodeToString(arg2))", "Calling remotableService.setPOSID(binaryConverter.DecodeToString(arg1), binaryConverter.DecodeToString(arg2))");
                }
                
                // Both IDs are decoded separately and passed in the same order they were received.
                remoteableService.setPOSID(binaryConverter.DecodeToString(arg1), binaryConverter.DecodeToString(arg2));
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "setPOSID(binaryConverter.DecodeToString(arg1), binaryConverter.DecodeToString(arg2))", "POSException calling remotableService.setPOSID(binaryConverter.DecodeToString(arg1), binaryConverter.DecodeToString(arg2)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "setPOSID(binaryConverter.DecodeToString(arg1), binaryConverter.DecodeToString(arg2))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
            }
            traceLogger.Write(TraceLevel.Verbose, "SetPOSID", "(" + arg1.ToString() + ", " +  arg2.ToString() + ") - Returning " + rc);
            return rc;
        } 
        public int PrintZReport()
        {
            traceLogger.Write(TraceLevel.Verbose, "PrintZReport", "() - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "printZReport()", "Calling remotableService.printZReport()");
                }
                
                // Printing the Z report has no local checks. Any refusal from the device shows up
                // only as a PointOfServiceException error code.
                remoteableService.printZReport();
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printZReport()", "POSException calling remotableService.printZReport(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printZReport()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
            }
            traceLogger.Write(TraceLevel.Verbose, "PrintZReport", "() - Returning " + rc);
            return rc;
        } 
        public int BeginItemList(int arg1)
        {
            traceLogger.Write(TraceLevel.Verbose, "BeginItemList", "(" + arg1.ToString() + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "beginItemList(arg1)", "Calling remotableService.beginItemList(arg1)");
                }
                
                // The int argument is passed through without any conversion.
                remoteableService.beginItemList(arg1);
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "beginItemList(arg1)", "POSException calling remotableService.beginItemList(arg1), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "beginItemList(arg1)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
            }
            traceLogger.Write(TraceLevel.Verbose, "BeginItemList", "(" + arg1.ToString() + ") - Returning " + rc);
            return rc;
        } 
        public int PrintPowerLossReport()
        {
            traceLogger.Write(TraceLevel.Verbose, "PrintPowerLossReport", "() - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "printPowerLossReport()", "Calling remotableService.printPowerLossReport()");
                }
                
                remoteableService.printPowerLossReport();
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printPowerLossReport()", "POSException calling remotableService.printPowerLossReport(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printPowerLossReport()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
            }
            traceLogger.Write(TraceLevel.Verbose, "PrintPowerLossReport", "() - Returning " + rc);
            return rc;
        } 
        public int ResetPrinter()
        {
            traceLogger.Write(TraceLevel.Verbose, "ResetPrinter", "() - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "resetPrinter()", "Calling remotableService.resetPrinter()");
                }
                
                // A reset goes through the same error path as every other call. A
                // PointOfServiceException gives its error code, and any other failure returns 0.
                remoteableService.resetPrinter();
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "resetPrinter()", "POSException calling remotableService.resetPrinter(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "resetPrinter()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
            }
            traceLogger.Write(TraceLevel.Verbose, "ResetPrinter", "() - Returning " + rc);
            return rc;
        } 
        public int UpdateStatistics(string arg1)
        {
            // Unlike the other methods, the entry and exit traces here are written only when the
            // trace logger is active. arg1 is concatenated without ToString(), so a null argument
            // still gets traced here.
            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "UpdateStatistics", "(" + arg1 + ") - Entry");
            }
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "UpdateStatistics", "Calling remotableService.updateStatistics()");
                }
                
                // arg1 is passed through as given, without binaryConverter.DecodeToString. The
                // other string arguments in this class are decoded before they are sent.
                remoteableService.updateStatistics(arg1);
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "UpdateStatistics", "POSException calling remotableService.updateStatistics(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            // UpdateStatistics has no general catch, so any exception other than
            // PointOfServiceException reaches the COM caller. The other methods turn such an
            // exception into a return value of 0.
            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "UpdateStatistics", "(" + arg1 + ") - returning " + rc);
            }
            return rc;
        } 
        public int PrintRecVoidItem(System.String arg1, decimal arg2, int arg3, int arg4, decimal arg5, int arg6)
        {
            // A null arg1 throws here, outside the try block, before the error codes are cleared.
            traceLogger.Write(TraceLevel.Verbose, "PrintRecVoidItem", "(" + arg1.ToString() + ", " +  arg2.ToString() + ", " +  arg3.ToString() + ", " +  arg4.ToString() + ", " +  arg5.ToString() + ", " +  arg6.ToString() + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "printRecVoidItem(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), arg6)", "Calling remotableService.printRecVoidItem(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), arg6)");
                }
                
                // The decimal amounts are scaled to long the same way as in PrintRecItemRefund.
                // For example, 19.99 becomes 199900, and any fraction smaller than 0.0001 is
                // dropped. An overflow here is also absorbed by the general catch, and the method
                // still returns 0.
                remoteableService.printRecVoidItem(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), arg6);
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printRecVoidItem(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), arg6)", "POSException calling remotableService.printRecVoidItem(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), arg6), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printRecVoidItem(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), arg6)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
            }
            traceLogger.Write(TraceLevel.Verbose, "PrintRecVoidItem", "(" + arg1.ToString() + ", " +  arg2.ToString() + ", " +  arg3.ToString() + ", " +  arg4.ToString() + ", " +  arg5.ToString() + ", " +  arg6.ToString() + ") - Returning " + rc);
            return rc;
        } 
    }
}
