/*
 * Forwards printer calls for immediate printing, logos, bitmaps, bar codes, page mode, rotation,
 * transactions, firmware comparison, output clearing and device release from the COM-facing
 * IPOSPrinter methods to remoteableService, converting string arguments with binaryConverter on
 * the way. Every method follows one sequence: an entry trace, clearErrorCodes, the remote call
 * inside a try, an exit trace, then an Int32 result that stays 0 unless an exception was caught. A
 * PointOfServiceException copies its ErrorCode and ErrorCodeExtended into the return value and the
 * shared resultCode and resultCodeExtended fields, and in eight of the twelve methods any other
 * exception yields OPOS_E_FAILURE. The three methods that send text first make sure the shared
 * codePage is loaded, guarded by the askForCharacterSet flag.
 */
using System;
using System.Diagnostics;
using ibm.pos;
using ibm.pos.serviceobjects.exceptions;
using ibm.pos.serviceobjects.constants;

namespace COMProxy
{
    public partial class POSPrinterSO : IPOSPrinter
    {

        /// <summary>
        /// Forwards arg1 unchanged and arg2 after two decoding steps to
        /// remoteableService.printImmediate. Only PointOfServiceException is caught, so any other
        /// exception from the decoding or the remote call leaves the method without an exit trace
        /// and without resultCode being set here.
        /// </summary>
        public Int32 PrintImmediate(Int32 arg1, String arg2)

        {
            // The entry trace array is only built when tracing is active, so the concatenation
            // costs nothing otherwise; String.Concat treats a null arg2 as an empty string.
            if (traceLogger.isActive())
            {
                String[] traceStr = {"(", arg1.ToString(),", ",arg2,") - Entry"};
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PrintImmediate",  String.Concat(traceStr));
            }

            // codePage must hold a value before arg2 is decoded below. It is read through
            // GetPropertyNumber(8002) and the flag is cleared, so later calls reuse the cached
            // value for as long as the flag stays false. Because this runs before clearErrorCodes,
            // any result codes left by the property read are reset before the print call.
            if (askForCharacterSet)
            {
                codePage = GetPropertyNumber(8002);
                askForCharacterSet = false;
            }

            Int32 returnValue = 0;
            // Runs before the remote call on every path, and the catch block below is the only
            // place in this method that sets resultCode afterwards. A call that succeeds therefore
            // leaves these codes exactly as clearErrorCodes set them, not as an earlier failure
            // left them.
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "printImmediate(arg1, binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg2)) )", "Calling remotableService.printImmediate(arg1,binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg2))) ");
                }
                // The inner call runs first: DecodeToString turns the COM string into a plain
                // string, and DecodeSBCSorDBCSToUnicodeString then converts that string to Unicode
                // using codePage. The Unicode result is what reaches the service.
                remoteableService.printImmediate(arg1, binaryConverter.DecodeSBCSorDBCSToUnicodeString(
                        codePage, binaryConverter.DecodeToString(arg2)));
            }
            catch (PointOfServiceException posE)
            {
                // The service's error code becomes the return value and is also stored in the
                // shared resultCode and resultCodeExtended fields, so it outlives this call.
                returnValue = posE.ErrorCode;
                resultCode = returnValue;
                resultCodeExtended = posE.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "printImmediate(arg1,binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg2)))", "POSException calling remotableService.printImmediate(arg1, binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg2))), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                }
            }
            // Like the entry trace, the exit trace logs arg2 as it arrived, not the decoded text.
            if (traceLogger.isActive())
            {
                String[] traceStrOut = {"(", arg1.ToString(),", ",arg2,") - Returning ", returnValue.ToString()};
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PrintImmediate",  String.Concat(traceStrOut));
            }
            // 0 when the remote call returned normally, otherwise the ErrorCode of the caught
            // PointOfServiceException.
            return returnValue;
        }

        /// <summary>
        /// Same flow as PrintImmediate: arg1 is forwarded unchanged and arg2 is decoded to Unicode
        /// with codePage, then both go to remoteableService.setLogo. Only PointOfServiceException
        /// is turned into a return code, and any other exception propagates to the caller.
        /// </summary>
        public Int32 SetLogo(Int32 arg1, String arg2)

        {
            if (traceLogger.isActive())
            {
                String[] traceStr = {"(", arg1.ToString(),", ",arg2,") - Entry"};
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "SetLogo",  String.Concat(traceStr));
            }

            // The flag is shared by PrintImmediate, SetLogo and PrintBarCode, so whichever of them
            // runs first performs the property read and the others reuse codePage.
            if (askForCharacterSet)
            {
                codePage = GetPropertyNumber(8002);
                askForCharacterSet = false;
            }

            Int32 returnValue = 0;
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setLogo(arg1, binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg2)) )", "Calling remotableService.setLogo(arg1,binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg2))) ");
                }
                // The decoding runs inside the try, but only a PointOfServiceException from it or
                // from setLogo is caught below.
                remoteableService.setLogo(arg1, binaryConverter.DecodeSBCSorDBCSToUnicodeString(
                        codePage, binaryConverter.DecodeToString(arg2)));
            }
            catch (PointOfServiceException posE)
            {
                // Both result fields are copied from the exception, so the caller sees the
                // service's primary and extended codes unchanged.
                returnValue = posE.ErrorCode;
                resultCode = returnValue;
                resultCodeExtended = posE.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "setLogo(arg1,binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg2)))", "POSException calling remotableService.setLogo(arg1, binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg2))), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                }
            }
            if (traceLogger.isActive())
            {
                String[] traceStrOut = {"(", arg1.ToString(),", ",arg2,") - Returning ", returnValue.ToString()};
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "SetLogo",  String.Concat(traceStrOut));
            }
            return returnValue;
        }

        /// <summary>
        /// Passes the page mode control value through unchanged. A PointOfServiceException gives
        /// its error code. Any other exception is logged and returned as OPOS_E_FAILURE.
        /// </summary>
        public Int32 PageModePrint(Int32 arg1)

        {
            // Unlike PrintImmediate, the entry and exit traces here are written without checking
            // isActive, while the traces inside the try and catch blocks are still guarded.
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PageModePrint",  "(" + arg1.ToString() + ") - Entry");

            Int32 returnValue = 0;
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "pageModePrint(arg1)", "Calling remotableService.pageModePrint(arg1)");
                }
                // arg1 is forwarded as is, and no string decoding or codePage is involved in this
                // call.
                remoteableService.pageModePrint(arg1);
            }
            catch (PointOfServiceException posE)
            {
                // A service error is returned with its own code, and the catch for
                // System.Exception below is skipped because the first matching catch wins.
                returnValue = posE.ErrorCode;
                resultCode = returnValue;
                resultCodeExtended = posE.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "pageModePrint(arg1)", "POSException calling remotableService.pageModePrint(arg1), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "pageModePrint(arg1)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                // Only resultCode is set on this path, so resultCodeExtended keeps whatever
                // clearErrorCodes gave it at the start of the call.
                returnValue = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = returnValue;
            }
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PageModePrint",  "(" + arg1.ToString() + ") - Returning " + returnValue.ToString());
            return returnValue;
        }

        /// <summary>
        /// arg1 is decoded with DecodeToString only, without the codePage step, so this method
        /// neither reads nor needs the askForCharacterSet flag. The result is handed back through
        /// arg2.
        /// </summary>
        public Int32 CompareFirmwareVersion(String arg1, ref Int32 arg2)

        {
            // The remote method takes its output as a ref Int32 array, so the caller's value is
            // placed in a one-element array that the service can write into or replace.
            Int32[] arg2Array = new Int32[1] { arg2 };
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CompareFirmwareVersion",  "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Entry");

            Int32 returnValue = 0;
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)", "Calling remotableService.compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)");
                }
                // Passing arg2Array by ref lets the service replace the array itself, not only its
                // element, and whatever array is left is read after the catches.
                remoteableService.compareFirmwareVersion(binaryConverter.DecodeToString(
                        arg1), ref arg2Array);
            }
            catch (PointOfServiceException posE)
            {
                // The caller's arg2 is still updated below even on this path, because the
                // copy-back sits after both catch blocks.
                returnValue = posE.ErrorCode;
                resultCode = returnValue;
                resultCodeExtended = posE.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)", "POSException calling remotableService.compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                }
            }
            catch (System.Exception e)
            {
                // A non-service exception is logged and returned as OPOS_E_FAILURE.
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                returnValue = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = returnValue;
            }
            // Runs on every path that reaches it, success or caught failure. If the service did
            // not touch the array, arg2 keeps its input value. For example, with arg2 = 5 on entry
            // and the service storing 1 in arg2Array[0], the caller sees 1 and the exit trace logs
            // 1.
            arg2 = arg2Array[0];
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CompareFirmwareVersion",  "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Returning " + returnValue.ToString());
            return returnValue;
        }

        /// <summary>
        /// Clears output queued on the remote service. A PointOfServiceException becomes the return
        /// code, and any other exception is logged and returned as OPOS_E_FAILURE.
        /// </summary>
        public Int32 ClearOutput()

        {
            // Takes no arguments, so the traces record only entry and the returned code.
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ClearOutput",  "() - Entry");

            Int32 returnValue = 0;
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "clearOutput()", "Calling remotableService.clearOutput()");
                }
                // No data crosses this call, and any failure arrives only as an exception.
                remoteableService.clearOutput();
            }
            catch (PointOfServiceException posE)
            {
                returnValue = posE.ErrorCode;
                resultCode = returnValue;
                resultCodeExtended = posE.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "clearOutput()", "POSException calling remotableService.clearOutput(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "clearOutput()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                // On this path the return value and resultCode both become OPOS_E_FAILURE, and
                // resultCodeExtended is left as clearErrorCodes set it.
                returnValue = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = returnValue;
            }
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ClearOutput",  "() - Returning " + returnValue.ToString());
            return returnValue;
        }

        /// <summary>
        /// Calls remoteableService.release(). The traces here are guarded by isActive, and only
        /// PointOfServiceException is caught, so any other exception from release leaves the method
        /// to the caller.
        /// </summary>
        public Int32 ReleaseDevice()

        {
            if (traceLogger.isActive())
            {
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ReleaseDevice",  "() - Entry");
            }

            Int32 returnValue = 0;
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ReleaseDevice", "Calling remotableService.release()");
                }
                // The method name ReleaseDevice and the service name release differ, and the trace
                // text uses ReleaseDevice for both the entry and the call.
                remoteableService.release();
            }
            catch (PointOfServiceException posE)
            {
                // The service code becomes the return value and fills both shared result fields,
                // as in the other methods.
                returnValue = posE.ErrorCode;
                resultCode = returnValue;
                resultCodeExtended = posE.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ReleaseDevice", "POSException calling remotableService.release(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                }
            }
            if (traceLogger.isActive())
            {
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ReleaseDevice",  "() - returning " + returnValue.ToString());
            }
            return returnValue;
        }

        /// <summary>
        /// Passes the station and the transaction control value through unchanged. Non-service
        /// exceptions are logged and returned as OPOS_E_FAILURE.
        /// </summary>
        public Int32 TransactionPrint(Int32 arg1, Int32 arg2)

        {
            // Both integers are logged at entry and at exit without an isActive check.
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "TransactionPrint",  "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Entry");

            Int32 returnValue = 0;
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "transactionPrint(arg1, arg2)", "Calling remotableService.transactionPrint(arg1, arg2)");
                }
                // Both arguments are forwarded in their original order, and no decoding or
                // codePage is involved.
                remoteableService.transactionPrint(arg1, arg2);
            }
            catch (PointOfServiceException posE)
            {
                returnValue = posE.ErrorCode;
                resultCode = returnValue;
                resultCodeExtended = posE.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "transactionPrint(arg1, arg2)", "POSException calling remotableService.transactionPrint(arg1, arg2), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "transactionPrint(arg1, arg2)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                // Any exception other than PointOfServiceException ends here, so this method never
                // throws to its caller from inside the try.
                returnValue = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = returnValue;
            }
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "TransactionPrint",  "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Returning " + returnValue.ToString());
            return returnValue;
        }

        /// <summary>
        /// arg2 goes through DecodeToString only, without the Unicode conversion used for printed
        /// text, so this method does not read codePage. arg1, arg3 and arg4 are forwarded
        /// unchanged.
        /// </summary>
        public Int32 PrintBitmap(Int32 arg1, String arg2, Int32 arg3, Int32 arg4)

        {
            // This entry trace is built outside the try, so an exception raised while formatting
            // the arguments is not turned into a return code by the catches below.
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PrintBitmap",  "(" + arg1.ToString() + ", " + arg2.ToString() + ", " + arg3.ToString() + ", " + arg4.ToString() + ") - Entry");

            Int32 returnValue = 0;
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "printBitmap(arg1, binaryConverter.DecodeToString(arg2), arg3, arg4)", "Calling remotableService.printBitmap(arg1, binaryConverter.DecodeToString(arg2), arg3, arg4)");
                }
                // The decoded arg2 sits in the second position of the remote call, matching its
                // position in the COM signature.
                remoteableService.printBitmap(arg1, binaryConverter.DecodeToString(
                        arg2), arg3, arg4);
            }
            catch (PointOfServiceException posE)
            {
                returnValue = posE.ErrorCode;
                resultCode = returnValue;
                resultCodeExtended = posE.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "printBitmap(arg1, binaryConverter.DecodeToString(arg2), arg3, arg4)", "POSException calling remotableService.printBitmap(arg1, binaryConverter.DecodeToString(arg2), arg3, arg4), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "printBitmap(arg1, binaryConverter.DecodeToString(arg2), arg3, arg4)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                // A decoding failure in DecodeToString lands here as well, since it is not a
                // PointOfServiceException.
                returnValue = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = returnValue;
            }
            // The exit trace is also built outside the try and logs the undecoded arg2.
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PrintBitmap",  "(" + arg1.ToString() + ", " + arg2.ToString() + ", " + arg3.ToString() + ", " + arg4.ToString() + ") - Returning " + returnValue.ToString());
            return returnValue;
        }

        /// <summary>
        /// arg2 is decoded to Unicode with codePage, and arg3 through arg7 are passed through
        /// unchanged in the same order. Only PointOfServiceException is caught, so other exceptions
        /// propagate to the caller.
        /// </summary>
        public Int32 PrintBarCode(Int32 arg1, String arg2, Int32 arg3, Int32 arg4, Int32 arg5, Int32 arg6, Int32 arg7)

        {
            if (traceLogger.isActive())
            {
                // The seven arguments are interleaved with separators in one array, so a single
                // String.Concat call builds the whole trace line.
                String[] traceStr = {"(", arg1.ToString(),", ",arg2,", ",arg3.ToString(),", ",arg4.ToString(),", ",arg5.ToString(),", ",arg6.ToString(),", ",arg7.ToString(),") - Entry"};
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PrintBarCode",  String.Concat(traceStr));
            }

            // Loads codePage before arg2 is decoded, with the same shared flag used by
            // PrintImmediate and SetLogo.
            if (askForCharacterSet)
            {
                codePage = GetPropertyNumber(8002);
                askForCharacterSet = false;
            }

            Int32 returnValue = 0;
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "printBarCode(arg1, binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg2)), arg3, arg4, arg5, arg6, arg7)", "Calling remotableService.printBarCode(arg1, binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg2)), arg3, arg4, arg5, arg6, arg7)");
                }
                // The same two-step decoding as PrintImmediate is applied, first to a string and
                // then to Unicode with codePage, before printBarCode receives the text.
                remoteableService.printBarCode(arg1, binaryConverter.DecodeSBCSorDBCSToUnicodeString(
                        codePage, binaryConverter.DecodeToString(arg2)), arg3, arg4, arg5, arg6,
                        arg7);
            }
            catch (PointOfServiceException posE)
            {
                // The return value and both shared result fields come from the exception, so the
                // caller can tell service errors apart by their extended code.
                returnValue = posE.ErrorCode;
                resultCode = returnValue;
                resultCodeExtended = posE.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "printBarCode(arg1, binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg2)), arg3, arg4, arg5, arg6, arg7)", "POSException calling remotableService.printBarCode(arg1, binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg2)), arg3, arg4, arg5, arg6, arg7), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                }
            }
            if (traceLogger.isActive())
            {
                // The exit trace repeats the entry arguments, followed by the returned code.
                String[] traceStrOut = {"(", arg1.ToString(),", ",arg2,", ",arg3.ToString(),", ",arg4.ToString(),", ",arg5.ToString(),", ",arg6.ToString(),", ",arg7.ToString(),") - Returning ", returnValue.ToString()};
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PrintBarCode",  String.Concat(traceStrOut));
            }
            return returnValue;
        }

        /// <summary>
        /// arg2 is passed through DecodeToBinary rather than DecodeToString, so its content is
        /// handed on as binary data and gets no codePage conversion. The other four integers are
        /// forwarded unchanged.
        /// </summary>
        public Int32 PrintMemoryBitmap(Int32 arg1, String arg2, Int32 arg3, Int32 arg4, Int32 arg5)

        {
            // This trace array is built on every call, whether or not tracing is active, and
            // outside the try, so an exception while building it escapes the catches.
            String[] traceStr = {"(", arg1.ToString(),", ",arg2.ToString(),", ",arg3.ToString(),", ",arg4.ToString(),", ",arg5.ToString(),") - Entry"};
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PrintMemoryBitmap",  String.Concat(traceStr));

            Int32 returnValue = 0;
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "printMemoryBitmap(arg1, binaryConverter.DecodeToBinary(arg2), arg3, arg4, arg5)", "Calling remotableService.printMemoryBitmap(arg1, binaryConverter.DecodeToBinary(arg2), arg3, arg4, arg5)");
                }
                // The binary conversion runs inside the try, so its failures are handled by the
                // catch blocks below.
                remoteableService.printMemoryBitmap(arg1, binaryConverter.DecodeToBinary(
                        arg2), arg3, arg4, arg5);
            }
            catch (PointOfServiceException posE)
            {
                // Service errors from printMemoryBitmap are reported with their own code and
                // extended code.
                returnValue = posE.ErrorCode;
                resultCode = returnValue;
                resultCodeExtended = posE.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "printMemoryBitmap(arg1, binaryConverter.DecodeToBinary(arg2), arg3, arg4, arg5)", "POSException calling remotableService.printMemoryBitmap(arg1, binaryConverter.DecodeToBinary(arg2), arg3, arg4, arg5), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                }
            }
            catch (System.Exception e)
            {
                // A non-service exception, such as one raised while decoding the bitmap data, is
                // logged and returned as OPOS_E_FAILURE.
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "printMemoryBitmap(arg1, binaryConverter.DecodeToBinary(arg2), arg3, arg4, arg5)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                returnValue = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = returnValue;
            }
            // The exit trace logs the original string form of arg2, not the decoded binary.
            String[] traceStrOut = {"(", arg1.ToString(),", ",arg2.ToString(),", ",arg3.ToString(),", ",arg4.ToString(),", ",arg5.ToString(),") - Returning ", returnValue.ToString()};
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PrintMemoryBitmap",  String.Concat(traceStrOut));
            return returnValue;
        }

        /// <summary>
        /// Clears the page mode print area on the remote service. Service errors become the return
        /// code, and any other exception is logged and returned as OPOS_E_FAILURE.
        /// </summary>
        public Int32 ClearPrintArea()

        {
            // Takes no arguments, so the trace records only entry and exit.
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ClearPrintArea",  "() - Entry");

            Int32 returnValue = 0;
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "clearPrintArea()", "Calling remotableService.clearPrintArea()");
                }
                // No decoding or codePage is needed here, since nothing but the call itself is
                // sent.
                remoteableService.clearPrintArea();
            }
            catch (PointOfServiceException posE)
            {
                returnValue = posE.ErrorCode;
                resultCode = returnValue;
                resultCodeExtended = posE.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "clearPrintArea()", "POSException calling remotableService.clearPrintArea(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "clearPrintArea()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                // resultCode gets OPOS_E_FAILURE, while resultCodeExtended keeps the value left by
                // clearErrorCodes.
                returnValue = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = returnValue;
            }
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ClearPrintArea",  "() - Returning " + returnValue.ToString());
            return returnValue;
        }

        /// <summary>
        /// Passes the station and rotation values through unchanged. A non-service exception is
        /// logged and returned as OPOS_E_FAILURE.
        /// </summary>
        public Int32 RotatePrint(Int32 arg1, Int32 arg2)

        {
            // Both values are logged at entry through String.Concat without an isActive check.
            String[] traceStr = {"(", arg1.ToString(),", ",arg2.ToString(),") - Entry"};
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "RotatePrint",  String.Concat(traceStr));

            Int32 returnValue = 0;
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "rotatePrint(arg1, arg2)", "Calling remotableService.rotatePrint(arg1, arg2)");
                }
                // Both arguments reach the service unchanged and in order, with no conversion.
                remoteableService.rotatePrint(arg1, arg2);
            }
            catch (PointOfServiceException posE)
            {
                returnValue = posE.ErrorCode;
                resultCode = returnValue;
                resultCodeExtended = posE.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "rotatePrint(arg1, arg2)", "POSException calling remotableService.rotatePrint(arg1, arg2), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "rotatePrint(arg1, arg2)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                // Any exception other than PointOfServiceException is reported as OPOS_E_FAILURE,
                // so none escapes from the try to the COM caller.
                returnValue = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = returnValue;
            }
            // The exit trace appends the returned code after the two arguments.
            String[] traceStrOut = {"(", arg1.ToString(),", ",arg2.ToString(),") - Returning ", returnValue.ToString()};
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "RotatePrint",  String.Concat(traceStrOut));
            return returnValue;
        }

	}// end public class POSPrinterSO
}// end namespace COMProxy
