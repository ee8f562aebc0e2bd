/*
 * These methods pass fiscal printer commands from the COM-facing IFiscalPrinter interface to
 * remoteableService and turn the outcome into an integer result code. Each one follows the same
 * path. It writes an entry trace, calls clearErrorCodes, converts the arguments and makes the
 * remote call. On failure it copies the error codes into the shared resultCode and
 * resultCodeExtended fields, then traces and returns the code. String arguments go through
 * binaryConverter.DecodeToString before forwarding. Decimal amounts are multiplied by 10000 and
 * truncated to long.
 */
using System;
using ibm.pos.serviceobjects;
using System.Resources;
using ibm.pos.serviceobjects.exceptions;
using ibm.pos.serviceobjects.constants;

namespace COMProxy
{
    public partial class FiscalPrinterSO:IFiscalPrinter
    {
        #region Public Methods
		#region Service Interface


        /// <summary>
        /// Forwards to remoteableService.endNonFiscal with no arguments. It returns 0 when the call
        /// completes, the exception's ErrorCode for a PointOfServiceException, and OPOS_E_FAILURE
        /// for any other exception.
        /// </summary>
        public int EndNonFiscal()
        {
            // This entry trace is written whether or not traceLogger.isActive() is true. Only the
            // traces inside the try and catch blocks check it first.
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "EndNonFiscal", "() - Entry");
			// posresultcode stays 0 unless one of the catch blocks assigns it, so a remote call
			// that completes always makes this method return 0.
			int posresultcode = 0;
			// clearErrorCodes runs before the remote call, so whatever it does to the error state
			// happens before any code this call sets below.
			clearErrorCodes() ;
			try
			{ 
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "endNonFiscal()", "Calling remotableService.endNonFiscal()");
                }
                // The remote call is the only statement the catch blocks protect. Trace calls
                // outside the try can still throw to the caller.
                remoteableService.endNonFiscal();
            }
            catch (PointOfServiceException e)
            {
                // The device error is both returned and stored in resultCode, so a caller can read
                // it either way. The extended code is stored only in resultCodeExtended.
                posresultcode = e.ErrorCode;
                resultCode = posresultcode;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "endNonFiscal()", "POSException calling remotableService.endNonFiscal(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                }
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "endNonFiscal()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace );
                }
                // Any exception other than PointOfServiceException becomes OPOS_E_FAILURE. Here
                // resultCodeExtended is not assigned, so it keeps whatever value it had after
                // clearErrorCodes.
                posresultcode = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = posresultcode;
            }
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "EndNonFiscal", "() - Returning " + posresultcode.ToString());
			return posresultcode ; 
        }


        /// <summary>
        /// Decodes the text in arg2 with binaryConverter and forwards it with arg1 and arg3
        /// unchanged to remoteableService.setTrailerLine. The error handling matches EndNonFiscal.
        /// </summary>
        public int SetTrailerLine(int arg1, string arg2, bool arg3)
        {
            // arg2.ToString() runs outside the try block. A null arg2 therefore throws
            // NullReferenceException straight to the caller instead of producing OPOS_E_FAILURE.
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "SetTrailerLine", "(" + arg1.ToString() + ", " + arg2.ToString() + ", " + arg3.ToString() +") - Entry");
			int posresultcode = 0;
			clearErrorCodes() ;
			try
			{ 
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setTrailerLine(arg1, binaryConverter.DecodeToString(arg2), arg3)", "Calling remotableService.setTrailerLine(arg1, binaryConverter.DecodeToString(arg2), arg3)");
                }
                // Only the decoded text is sent to the remote service. The raw arg2 appears only
                // in the entry and exit traces.
                remoteableService.setTrailerLine(arg1, binaryConverter.DecodeToString(arg2), arg3);
            }
            catch (PointOfServiceException e)
            {
                posresultcode = e.ErrorCode;
                resultCode = posresultcode;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "setTrailerLine(arg1, binaryConverter.DecodeToString(arg2), arg3)", "POSException calling remotableService.setTrailerLine(arg1, binaryConverter.DecodeToString(arg2), arg3), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                }
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "setTrailerLine(arg1, binaryConverter.DecodeToString(arg2), arg3)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace );
                }
                posresultcode = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = posresultcode;
            }
            // The exit trace logs the raw arg2 again, and it runs after both catch blocks, so it
            // is reached on success and on every handled failure.
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "SetTrailerLine", "(" + arg1.ToString() + ", " + arg2.ToString() + ", " + arg3.ToString() + ") - Returning " + posresultcode.ToString());
            return posresultcode;
        }


        /// <summary>
        /// Forwards the integer arg1 unchanged to remoteableService.setCurrency, with no range
        /// check on this side. Any rejection comes back as a PointOfServiceException code.
        /// </summary>
        public int SetCurrency(int arg1)
        {
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "SetCurrency", "(" + arg1.ToString() + ") - Entry");
			int posresultcode = 0;
			clearErrorCodes() ;
			try
			{ 
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setCurrency(arg1)", "Calling remotableService.setCurrency(arg1)");
                }
                // arg1 goes across as is. The remote side decides whether the value is valid.
                remoteableService.setCurrency(arg1);
            }
            catch (PointOfServiceException e)
            {
                posresultcode = e.ErrorCode;
                resultCode = posresultcode;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "setCurrency(arg1)", "POSException calling remotableService.setCurrency(arg1), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                }
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "setCurrency(arg1)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace );
                }
                posresultcode = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = posresultcode;
            }
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "SetCurrency", "(" + arg1.ToString() + ") - Returning " + posresultcode.ToString());
            return posresultcode;
        }


        /// <summary>
        /// Forwards the bool arg1 unchanged to remoteableService.beginFiscalReceipt. The error
        /// handling and return codes match the other forwarding methods here.
        /// </summary>
        public int BeginFiscalReceipt(bool arg1)
        {
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "BeginFiscalReceipt", "(" + arg1.ToString() + ") - Entry");
			int posresultcode = 0;
			clearErrorCodes() ;
			try
			{ 
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "beginFiscalReceipt(arg1)", "Calling remotableService.beginFiscalReceipt(arg1)");
                }
                // A PointOfServiceException thrown here makes the method return that exception's
                // ErrorCode rather than 0.
                remoteableService.beginFiscalReceipt(arg1);
            }
            catch (PointOfServiceException e)
            {
                posresultcode = e.ErrorCode;
                resultCode = posresultcode;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "beginFiscalReceipt(arg1)", "POSException calling remotableService.beginFiscalReceipt(arg1), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                }
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "beginFiscalReceipt(arg1)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace );
                }
                posresultcode = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = posresultcode;
            }
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "BeginFiscalReceipt", "(" + arg1.ToString() + ") - Returning " + posresultcode.ToString());
            return posresultcode;
        }


        /// <summary>
        /// Decodes the description in arg2 and scales the decimal amount arg3 to a long before
        /// calling remoteableService.printRecSubtotalAdjustment. For example, arg3 = 12.345678
        /// becomes 123456.78, which truncates to 123456.
        /// </summary>
        public int PrintRecSubtotalAdjustment(int arg1, string arg2, decimal arg3)
        {
            // arg3 is a decimal, so its ToString() never sees null. A null arg2 throws here,
            // before the try block.
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PrintRecSubtotalAdjustment", "(" + arg1.ToString() + ", " + arg2.ToString() + ", " + arg3.ToString() +") - Entry");
			int posresultcode = 0;
			clearErrorCodes() ;
			try
			{ 
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "printRecSubtotalAdjustment(arg1, binaryConverter.DecodeToString(arg2), (long)(arg3*10000))", "Calling remotableService.printRecSubtotalAdjustment(arg1, binaryConverter.DecodeToString(arg2), (long)(arg3*10000))");
                }
                // The cast from decimal to long truncates toward zero and throws OverflowException
                // when the scaled value is outside the long range. That exception lands in the
                // general catch and becomes OPOS_E_FAILURE.
                remoteableService.printRecSubtotalAdjustment(arg1, binaryConverter.DecodeToString(arg2), (long)(arg3*10000));
            }
            catch (PointOfServiceException e)
            {
                posresultcode = e.ErrorCode;
                resultCode = posresultcode;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "printRecSubtotalAdjustment(arg1, binaryConverter.DecodeToString(arg2), (long)(arg3*10000))", "POSException calling remotableService.printRecSubtotalAdjustment(arg1, binaryConverter.DecodeToString(arg2), (long)(arg3*10000)), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                }
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "printRecSubtotalAdjustment(arg1, binaryConverter.DecodeToString(arg2), (long)(arg3*10000))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace );
                }
                posresultcode = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = posresultcode;
            }
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PrintRecSubtotalAdjustment", "(" + arg1.ToString() + ", " + arg2.ToString() + ", " + arg3.ToString() + ") - Returning " + posresultcode.ToString());
            return posresultcode;
        }


        /// <summary>
        /// Decodes arg1 with binaryConverter and forwards the result to
        /// remoteableService.printRecMessage. Any failure is reported through the returned code.
        /// </summary>
        public int PrintRecMessage(string arg1)
        {
            // A null arg1 throws NullReferenceException here, outside the try block.
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PrintRecMessage", "(" + arg1.ToString() + ") - Entry");
			int posresultcode = 0;
			clearErrorCodes() ;
			try
			{ 
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "printRecMessage(binaryConverter.DecodeToString(arg1))", "Calling remotableService.printRecMessage(binaryConverter.DecodeToString(arg1))");
                }
                // If DecodeToString throws something other than PointOfServiceException, the
                // general catch turns it into OPOS_E_FAILURE, the same as a failed remote call.
                remoteableService.printRecMessage(binaryConverter.DecodeToString(arg1));
            }
            catch (PointOfServiceException e)
            {
                posresultcode = e.ErrorCode;
                resultCode = posresultcode;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "printRecMessage(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.printRecMessage(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                }
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "printRecMessage(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace );
                }
                posresultcode = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = posresultcode;
            }
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PrintRecMessage", "(" + arg1.ToString() + ") - Returning " + posresultcode.ToString());
            return posresultcode;
        }


        /// <summary>
        /// Decodes both string arguments and forwards them with the integer arg1 to
        /// remoteableService.printRecPackageAdjustment. No amount scaling happens here.
        /// </summary>
        public int PrintRecPackageAdjustment(int arg1, string arg2, string arg3)
        {
            // The entry trace calls ToString() on both arg2 and arg3, so either one being null
            // throws before the try block.
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PrintRecPackageAdjustment", "(" + arg1.ToString() + ", " + arg2.ToString() + ", " + arg3.ToString() +") - Entry");
			int posresultcode = 0;
			clearErrorCodes() ;
			try
			{ 
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "printRecPackageAdjustment(arg1, binaryConverter.DecodeToString(arg2), binaryConverter.DecodeToString(arg3))", "Calling remotableService.printRecPackageAdjustment(arg1, binaryConverter.DecodeToString(arg2), binaryConverter.DecodeToString(arg3))");
                }
                // C# evaluates arguments left to right, so arg2 is decoded before arg3. An
                // exception while decoding arg2 stops the call before arg3 is decoded.
                remoteableService.printRecPackageAdjustment(arg1, binaryConverter.DecodeToString(arg2), binaryConverter.DecodeToString(arg3));
            }
            catch (PointOfServiceException e)
            {
                posresultcode = e.ErrorCode;
                resultCode = posresultcode;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "printRecPackageAdjustment(arg1, binaryConverter.DecodeToString(arg2), binaryConverter.DecodeToString(arg3))", "POSException calling remotableService.printRecPackageAdjustment(arg1, binaryConverter.DecodeToString(arg2), binaryConverter.DecodeToString(arg3)), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                }
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "printRecPackageAdjustment(arg1, binaryConverter.DecodeToString(arg2), binaryConverter.DecodeToString(arg3))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace );
                }
                posresultcode = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = posresultcode;
            }
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PrintRecPackageAdjustment", "(" + arg1.ToString() + ", " + arg2.ToString() + ", " + arg3.ToString() + ") - Returning " + posresultcode.ToString());
            return posresultcode;
        }


        /// <summary>
        /// Decodes arg2 and forwards it with arg1 to remoteableService.printRecPackageAdjustVoid.
        /// The error handling matches the other forwarding methods.
        /// </summary>
        public int PrintRecPackageAdjustVoid(int arg1, string arg2)
        {
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PrintRecPackageAdjustVoid", "(" + arg1.ToString() + ", " + arg2.ToString() +") - Entry");
			int posresultcode = 0;
			clearErrorCodes() ;
			try
			{ 
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "printRecPackageAdjustVoid(arg1, binaryConverter.DecodeToString(arg2))", "Calling remotableService.printRecPackageAdjustVoid(arg1, binaryConverter.DecodeToString(arg2))");
                }
                // The remote call receives only the decoded form of arg2.
                remoteableService.printRecPackageAdjustVoid(arg1, binaryConverter.DecodeToString(arg2));
            }
            catch (PointOfServiceException e)
            {
                posresultcode = e.ErrorCode;
                resultCode = posresultcode;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "printRecPackageAdjustVoid(arg1, binaryConverter.DecodeToString(arg2))", "POSException calling remotableService.printRecPackageAdjustVoid(arg1, binaryConverter.DecodeToString(arg2)), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                }
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "printRecPackageAdjustVoid(arg1, binaryConverter.DecodeToString(arg2))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace );
                }
                posresultcode = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = posresultcode;
            }
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PrintRecPackageAdjustVoid", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Returning " + posresultcode.ToString());
            return posresultcode;
        }


        /// <summary>
        /// Decodes the description arg1, scales the amount arg2 and forwards both with arg3 to
        /// remoteableService.printRecRefund. For example, arg2 = 5.99 becomes 59900.
        /// </summary>
        public int PrintRecRefund(string arg1, decimal arg2, int arg3)
        {
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PrintRecRefund", "(" + arg1.ToString() + ", " + arg2.ToString() + ", " + arg3.ToString() +") - Entry");
			int posresultcode = 0;
			clearErrorCodes() ;
			try
			{ 
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "printRecRefund(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3)", "Calling remotableService.printRecRefund(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3)");
                }
                // Scaling by 10000 keeps four decimal places. Any finer fraction is dropped, so
                // 0.00009 becomes 0.9 and then 0.
                remoteableService.printRecRefund(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3);
            }
            catch (PointOfServiceException e)
            {
                posresultcode = e.ErrorCode;
                resultCode = posresultcode;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "printRecRefund(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3)", "POSException calling remotableService.printRecRefund(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                }
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "printRecRefund(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace );
                }
                // Here the catch for non-device exceptions also handles an OverflowException
                // raised by the amount conversion above.
                posresultcode = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = posresultcode;
            }
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PrintRecRefund", "(" + arg1.ToString() + ", " + arg2.ToString() + ", " + arg3.ToString() + ") - Returning " + posresultcode.ToString());
            return posresultcode;
        }


        /// <summary>
        /// Forwards arg1 to remoteableService.compareFirmwareVersion and passes back its result
        /// through the out parameter arg2. This method catches only PointOfServiceException.
        /// </summary>
        public int CompareFirmwareVersion(string arg1, out int arg2)
        {
            // The out parameter must be assigned before the entry trace reads it. It is also the
            // value the caller sees if the remote call throws before assigning it.
            arg2 = 0;
            if (traceLogger.isActive())
            {
                // Unlike the other methods, this entry trace checks isActive() and joins arg1 with
                // + instead of ToString(). A null arg1 is therefore logged as empty text rather
                // than throwing.
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CompareFirmwareVersion", "(" + arg1 + "," + arg2.ToString() + ") - Entry");
            }
            int posresultcode = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CompareFirmwareVersion", "Calling remotableService.compareFirmwareVersion()");
                }
                // arg2 is passed through as the remote method's own out argument, so whatever the
                // remote side writes reaches the caller directly.
                remoteableService.compareFirmwareVersion(arg1, out arg2);
            }
            catch (PointOfServiceException e)
            {
                // The device error code is returned, and both error fields are filled, the same as
                // in the other methods.
                posresultcode = e.ErrorCode;
                resultCode = posresultcode;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "CompareFirmwareVersion", "POSException calling remotableService.compareFirmwareVersion(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                }
            }
            // No general catch exists here. Any exception other than PointOfServiceException
            // reaches the caller, and this exit trace is skipped.
            if (traceLogger.isActive())
            {
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CompareFirmwareVersion", "(" + arg1 + "," + arg2.ToString() + ") - returning " + posresultcode.ToString());
            }
            return posresultcode;
        }


        /// <summary>
        /// Calls remoteableService.release() to give up the device. This method catches only
        /// PointOfServiceException.
        /// </summary>
        public int ReleaseDevice()
        {
            // Both the entry and exit traces here check isActive() first.
            if (traceLogger.isActive())
            {
            	traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ReleaseDevice", "() - Entry");
            }
            int posresultcode = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                	traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ReleaseDevice", "Calling remotableService.release()");
                }
                // Exceptions other than PointOfServiceException from this call are not caught, so
                // they reach the caller instead of producing OPOS_E_FAILURE.
                remoteableService.release();
            }
            catch (PointOfServiceException e)
            {
                // A device error from release is returned and recorded in resultCode and
                // resultCodeExtended.
                posresultcode = e.ErrorCode;
                resultCode = posresultcode;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ReleaseDevice", "POSException calling remotableService.release(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                }
            }
            if (traceLogger.isActive())
            {
            	// This trace runs only when release succeeded or threw a PointOfServiceException.
            	traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ReleaseDevice", "() - returning " + posresultcode.ToString());
            }
            return posresultcode;
        }


        /// <summary>
        /// Scales the decimal arg2 and forwards it with arg1 to
        /// remoteableService.printRecSubtotalAdjustVoid. Only the amount is converted, since there
        /// is no string argument.
        /// </summary>
        public int PrintRecSubtotalAdjustVoid(int arg1, decimal arg2)
        {
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PrintRecSubtotalAdjustVoid", "(" + arg1.ToString() + ", " + arg2.ToString() +") - Entry");
			int posresultcode = 0;
			clearErrorCodes() ;
			try
			{ 
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "printRecSubtotalAdjustVoid(arg1, (long)(arg2*10000))", "Calling remotableService.printRecSubtotalAdjustVoid(arg1, (long)(arg2*10000))");
                }
                // Truncation works toward zero for negative amounts too. For example, -0.00005
                // gives -0.5, which becomes 0, and -1.25 gives -12500.
                remoteableService.printRecSubtotalAdjustVoid(arg1, (long)(arg2*10000));
            }
            catch (PointOfServiceException e)
            {
                posresultcode = e.ErrorCode;
                resultCode = posresultcode;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "printRecSubtotalAdjustVoid(arg1, (long)(arg2*10000))", "POSException calling remotableService.printRecSubtotalAdjustVoid(arg1, (long)(arg2*10000)), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                }
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "printRecSubtotalAdjustVoid(arg1, (long)(arg2*10000))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace );
                }
                // An OverflowException from the conversion to long reaches this catch and is
                // reported as OPOS_E_FAILURE.
                posresultcode = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = posresultcode;
            }
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PrintRecSubtotalAdjustVoid", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Returning " + posresultcode.ToString());
            return posresultcode;
        }


        /// <summary>
        /// Decodes arg1 with binaryConverter and forwards it to
        /// remoteableService.printFiscalDocumentLine. The return codes follow the pattern of the
        /// other forwarding methods.
        /// </summary>
        public int PrintFiscalDocumentLine(string arg1)
        {
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PrintFiscalDocumentLine", "(" + arg1.ToString() + ") - Entry");
			int posresultcode = 0;
			clearErrorCodes() ;
			try
			{ 
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "printFiscalDocumentLine(binaryConverter.DecodeToString(arg1))", "Calling remotableService.printFiscalDocumentLine(binaryConverter.DecodeToString(arg1))");
                }
                // Decoding happens inside the try, so a decoder failure is caught. A null arg1 has
                // already thrown in the entry trace above.
                remoteableService.printFiscalDocumentLine(binaryConverter.DecodeToString(arg1));
            }
            catch (PointOfServiceException e)
            {
                posresultcode = e.ErrorCode;
                resultCode = posresultcode;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "printFiscalDocumentLine(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.printFiscalDocumentLine(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                }
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "printFiscalDocumentLine(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace );
                }
                // resultCode is set to the same OPOS_E_FAILURE value that the method returns.
                posresultcode = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = posresultcode;
            }
            // The exit trace is unconditional like the entry trace, and it logs the raw rather
            // than the decoded argument.
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PrintFiscalDocumentLine", "(" + arg1.ToString() + ") - Returning " + posresultcode.ToString());
            return posresultcode;
        }

		#endregion Service Interface

        #endregion Public Methods

    }
}
