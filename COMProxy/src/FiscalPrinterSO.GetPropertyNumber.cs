/*
 * Maps an integer OPOS fiscal-printer property index to an integer answer for a COM caller,
 * reading most values live from remoteableService. GetPropertyNumber first runs clearErrorCodes,
 * except when the caller is asking for the result codes, then traces entry when the trace logger
 * is active, then switches on the index. Two cases return the proxy's own resultCode and
 * resultCodeExtended fields, one reads binaryConverter, and the rest each read one remote
 * property, turning flags into 1 or 0 and passing numbers through. A PointOfServiceException is
 * traced, its codes are stored in those same fields and 0 is returned, and an unknown index sets
 * the ILLEGAL result code and also returns 0.
 */
using System.Diagnostics;

using ibm.pos;
using ibm.pos.serviceobjects;
using ibm.pos.serviceobjects.constants;
using ibm.pos.serviceobjects.exceptions;

namespace COMProxy
{
    /// <summary>
    /// FiscalPrinterSO COM Proxy Class
    /// </summary>
    public partial class FiscalPrinterSO : COMProxy.IFiscalPrinter
    {
        /// <summary>
        /// Gets the number value of the specified property.
        /// </summary>
        /// <param name="PropIndex">
        /// Property index of the desired property.
        /// </param>
        /// <returns>
        /// Value of the desired property.
        /// </returns>
        public int GetPropertyNumber(int PropIndex)
        {
            // clearErrorCodes runs for every index except ResultCode and ResultCodeExtended, so
            // those two reads return resultCode and resultCodeExtended exactly as the previous
            // call left them. Example: a FreezeEvents read that throws stores the exception's
            // codes and returns 0; a following call with the ResultCode index skips this block and
            // returns that stored code, while a call with any other index passes through
            // clearErrorCodes first.
            if (PropIndex != (int)OPOS_FiscalPrinter.OPOS_PROP_RESULTCODE &&
                PropIndex != (int)OPOS_FiscalPrinter.OPOS_PROP_RESULTCODEEXTENDED)
            {
                // It runs before the trace and the switch, so anything a catch block or the
                // default case writes into the result fields below is written after it, and that
                // is what this call leaves for the next result-code read.
                clearErrorCodes();
            }

            // The entry message is only concatenated when the logger is active, so an inactive
            // logger costs one check per call. It records the raw index next to its
            // OPOS_FiscalPrinter member name, which lets a trace show which index reached which
            // case, including one that ends in default.
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "GetPropertyNumber", "(" + PropIndex + " - " + ((OPOS_FiscalPrinter)PropIndex).ToString() + ") - Entry");


            // The cast to OPOS_FiscalPrinter accepts any int without checking that it names a
            // member, so an index with no matching label ends in default. Case labels must be
            // unique, so the compiler rejects a second case for an index already handled here, and
            // the order of the cases has no effect on which one runs.
            switch ((OPOS_FiscalPrinter)PropIndex)
            {
                // The two result-code cases return proxy fields and never touch remoteableService,
                // so they answer even while the remote reads are throwing.
                case OPOS_FiscalPrinter.OPOS_PROP_RESULTCODE:
                    {
                        // Because clearErrorCodes was skipped for this index, the value is
                        // whatever last wrote resultCode, for example a catch block below storing
                        // pose.ErrorCode or the default case storing the ILLEGAL code.
                        return resultCode;
                    }

                case OPOS_FiscalPrinter.OPOS_PROP_RESULTCODEEXTENDED:
                    {
                        // The default case at the end writes only resultCode, so after an unknown
                        // index this read returns whatever resultCodeExtended held once that
                        // earlier call had run clearErrorCodes.
                        return resultCodeExtended;
                    }

                // BinaryConversion comes from the proxy's own binaryConverter, not from
                // remoteableService, and is cast to int for the return.
                case OPOS_FiscalPrinter.OPOS_PROP_BINCONVERSION:
                    {
                        // This case has no try/catch, so an exception raised by this read goes
                        // straight to the caller instead of being stored in resultCode with a 0
                        // returned.
                        return (int)binaryConverter.BinaryConversion;
                    }


                // FiscalReceiptStation is a number, not a flag, so it is returned as read, without
                // the 1/0 mapping the flag cases use; a remote value of 2 comes back as 2.
                case OPOS_FiscalPrinter.OPOS_PROP_FISCALRECEIPTSTATION:
                    {
                        // Only PointOfServiceException is caught by this try and by every try
                        // below; an exception of any other type from a remote read leaves
                        // GetPropertyNumber without returning a value and without writing the
                        // result fields.
                        try
                        {
                            return remoteableService.FiscalReceiptStation;
                        }
                        catch (PointOfServiceException pose)
                        {

                            // As in every catch in this switch, the error trace is tagged with the
                            // property name and carries both exception codes, and is only built
                            // while the logger is active.
                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "FiscalReceiptStation", "POSException calling remotableService.FiscalReceiptStation(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            // On failure the catch block logs, stores the error codes so the
                            // caller can tell a failed read from a genuine zero, and returns 0.
                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // FreezeEvents is the first of many flag cases: the remote value is compared with
                // true, so true returns 1 and false, or any other value, returns 0.
                case OPOS_FiscalPrinter.OPOS_PROP_FREEZEEVENTS:
                    {
                        try
                        {
                            return (remoteableService.FreezeEvents == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "FreezeEvents", "POSException calling remotableService.FreezeEvents(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            // A FreezeEvents failure returns 0, the same number as a false flag;
                            // after a 0 the ResultCode index is what tells the two apart, because
                            // the caught codes are stored here.
                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapItemList follows the same pattern: a read of true yields 1, false yields 0,
                // and a PointOfServiceException yields 0 with the exception's codes stored.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_ITEM_LIST:
                    {
                        try
                        {
                            return (remoteableService.CapItemList == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapItemList", "POSException calling remotableService.CapItemList(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            // Each catch overwrites both result fields together, so resultCode and
                            // resultCodeExtended afterwards always describe the same exception
                            // rather than a mix of two failures.
                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapPostPreLine maps to 1 only when the remote value equals true; the catch below
                // stores the codes under the CapPostPreLine trace tag.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_POST_PRE_LINE:
                    {
                        try
                        {
                            return (remoteableService.CapPostPreLine == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapPostPreLine", "POSException calling remotableService.CapPostPreLine(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // SlpEmpty gives 1 for true. On failure the 0 returned matches a false SlpEmpty,
                // so the two outcomes differ only in what is stored in resultCode.
                case OPOS_FiscalPrinter.OPOS_PROP_SLPEMPTY:
                    {
                        try
                        {
                            return (remoteableService.SlpEmpty == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "SlpEmpty", "POSException calling remotableService.SlpEmpty(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapRecPresent is read from remoteableService on each call; this method keeps no
                // copy of it, so two calls return whatever the remote property reports at the time
                // of each.
                case OPOS_FiscalPrinter.OPOS_PROP_CAPRECPRESENT:
                    {
                        try
                        {
                            return (remoteableService.CapRecPresent == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapRecPresent", "POSException calling remotableService.CapRecPresent(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // TotalizerType is passed through unchanged: a remote value of 3 is returned as 3.
                // The catch still returns 0, a number that can also be a real TotalizerType.
                case OPOS_FiscalPrinter.OPOS_PROP_TOTALIZERTYPE:
                    {
                        try
                        {
                            return remoteableService.TotalizerType;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "TotalizerType", "POSException calling remotableService.TotalizerType(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapEmptyReceiptIsVoidable becomes 1 or 0; here the case label and the property
                // name match, unlike the next case.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_EMPTY_RECEIPT_IS_VOIDABLE:
                    {
                        try
                        {
                            return (remoteableService.CapEmptyReceiptIsVoidable == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapEmptyReceiptIsVoidable", "POSException calling remotableService.CapEmptyReceiptIsVoidable(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // The index is named CAP_SUBTOTAL_AMOUNT_ADJUSTMENT but the value read is
                // CapSubAmountAdjustment, and the trace tag uses the property name, so a failure
                // through this index shows up in the log as CapSubAmountAdjustment.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_SUBTOTAL_AMOUNT_ADJUSTMENT:
                    {
                        try
                        {
                            return (remoteableService.CapSubAmountAdjustment == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapSubAmountAdjustment", "POSException calling remotableService.CapSubAmountAdjustment(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // MessageType is numeric and returned directly; a 0 from a failed read cannot be
                // told from a remote value of 0 by the return alone.
                case OPOS_FiscalPrinter.OPOS_PROP_MESSAGETYPE:
                    {
                        try
                        {
                            return remoteableService.MessageType;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "MessageType", "POSException calling remotableService.MessageType(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapFiscalReceiptStation is the flag counterpart of the FiscalReceiptStation
                // number read earlier; each has its own index and its own remote read, and only
                // this one is mapped to 1 or 0.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_FISCAL_RECEIPT_STATION:
                    {
                        try
                        {
                            return (remoteableService.CapFiscalReceiptStation == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapFiscalReceiptStation", "POSException calling remotableService.CapFiscalReceiptStation(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapIndependentHeader returns 1 for a true remote value, and any
                // PointOfServiceException is reduced to 0 plus the stored codes.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_INDEPENDENT_HEADER:
                    {
                        try
                        {
                            return (remoteableService.CapIndependentHeader == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapIndependentHeader", "POSException calling remotableService.CapIndependentHeader(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapDuplicateReceipt and DuplicateReceipt below are separate indexes; this one
                // reads the Cap property and maps it to 1 or 0.
                case OPOS_FiscalPrinter.OPOS_PROP_CAPDUPLICATERECEIPT:
                    {
                        try
                        {
                            return (remoteableService.CapDuplicateReceipt == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapDuplicateReceipt", "POSException calling remotableService.CapDuplicateReceipt(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // DuplicateReceipt is read the same way as CapDuplicateReceipt, so a caller
                // querying both makes two separate remote reads, each of which can fail on its own
                // and store its own codes.
                case OPOS_FiscalPrinter.OPOS_PROP_DUPLICATERECEIPT:
                    {
                        try
                        {
                            return (remoteableService.DuplicateReceipt == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "DuplicateReceipt", "POSException calling remotableService.DuplicateReceipt(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapPackageAdjustment uses the same flag mapping; its trace tag and property name
                // match, so a failure is logged under CapPackageAdjustment.
                case OPOS_FiscalPrinter.OPOS_PROP_CAPPACKAGEADJUSTMENT:
                    {
                        try
                        {
                            return (remoteableService.CapPackageAdjustment == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapPackageAdjustment", "POSException calling remotableService.CapPackageAdjustment(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // NumVatRates is a count passed through unchanged, so a remote 4 returns 4. A
                // failed read returns 0, which looks like a count of zero, so a 0 here is only
                // meaningful once ResultCode has been checked.
                case OPOS_FiscalPrinter.OPOS_PROP_NUMVATRATES:
                    {
                        try
                        {
                            return remoteableService.NumVatRates;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "NumVatRates", "POSException calling remotableService.NumVatRates(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            // The codes stored here are what a following ResultCode read returns,
                            // because that read skips clearErrorCodes at the top of the method.
                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapDoubleWidth becomes 1 when the remote flag is true and 0 otherwise.
                case OPOS_FiscalPrinter.OPOS_PROP_CAPDOUBLEWIDTH:
                    {
                        try
                        {
                            return (remoteableService.CapDoubleWidth == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapDoubleWidth", "POSException calling remotableService.CapDoubleWidth(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapCompareFirmwareVersion is only read and mapped to 1 or 0 here; this method
                // compares nothing itself.
                case OPOS_FiscalPrinter.OPOS_PROP_CAPCOMPAREFIRMWAREVERSION:
                    {
                        try
                        {
                            return (remoteableService.CapCompareFirmwareVersion == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapCompareFirmwareVersion", "POSException calling remotableService.CapCompareFirmwareVersion(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapJrnPresent is compared with true, giving 1 or 0, with a failed read also
                // giving 0.
                case OPOS_FiscalPrinter.OPOS_PROP_CAPJRNPRESENT:
                    {
                        try
                        {
                            return (remoteableService.CapJrnPresent == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapJrnPresent", "POSException calling remotableService.CapJrnPresent(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapSlpEmptySensor and SlpEmpty above are separate indexes with separate remote
                // reads; both map true to 1.
                case OPOS_FiscalPrinter.OPOS_PROP_CAPSLPEMPTYSENSOR:
                    {
                        try
                        {
                            return (remoteableService.CapSlpEmptySensor == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapSlpEmptySensor", "POSException calling remotableService.CapSlpEmptySensor(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // DayOpened gives 1 when the remote flag is true. A failure gives 0, the same
                // answer as a DayOpened of false.
                case OPOS_FiscalPrinter.OPOS_PROP_DAYOPENED:
                    {
                        try
                        {
                            return (remoteableService.DayOpened == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "DayOpened", "POSException calling remotableService.DayOpened(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // ErrorState is passed through as the remote number; it is a separate value from
                // the proxy's resultCode, which this case only writes when the read throws.
                case OPOS_FiscalPrinter.OPOS_PROP_ERRORSTATE:
                    {
                        try
                        {
                            return remoteableService.ErrorState;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "ErrorState", "POSException calling remotableService.ErrorState(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // State is passed through unchanged. When the read throws, the 0 returned is a
                // number a caller could take for a real State, so the stored resultCode is the
                // only sign that the read failed.
                case OPOS_FiscalPrinter.OPOS_PROP_STATE:
                    {
                        try
                        {
                            return remoteableService.State;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "State", "POSException calling remotableService.State(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            // The trace tag for this catch is State, the same word as the
                            // property, which is worth keeping in mind when searching a log for
                            // it.
                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapSlpPresent gives 1 for true and 0 for false or for a failed read.
                case OPOS_FiscalPrinter.OPOS_PROP_CAPSLPPRESENT:
                    {
                        try
                        {
                            return (remoteableService.CapSlpPresent == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapSlpPresent", "POSException calling remotableService.CapSlpPresent(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapPercentAdjustment is mapped to 1 or 0; CapSubPercentAdjustment further down
                // is a different index with its own read.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_PERCENT_ADJUSTMENT:
                    {
                        try
                        {
                            return (remoteableService.CapPercentAdjustment == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapPercentAdjustment", "POSException calling remotableService.CapPercentAdjustment(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // PowerNotify, PowerState and CapPowerReporting are all numeric reads passed
                // through unchanged, unlike CapPowerLossReport, which is a flag.
                case OPOS_FiscalPrinter.OPOS_PROP_POWERNOTIFY:
                    {
                        try
                        {
                            return remoteableService.PowerNotify;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "PowerNotify", "POSException calling remotableService.PowerNotify(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);


                            resultCode = pose.ErrorCode;
                            // A PowerNotify failure leaves 0 as the return and the exception's
                            // codes in the result fields, the same handling as every other remote
                            // case.
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapReservedWord is compared with true and returned as 1 or 0.
                case OPOS_FiscalPrinter.OPOS_PROP_CAPRESERVEDWORD:
                    {
                        try
                        {
                            return (remoteableService.CapReservedWord == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapReservedWord", "POSException calling remotableService.CapReservedWord(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapPowerLossReport is a flag, so it goes through the 1/0 mapping even though its
                // neighbours PowerNotify and PowerState are plain numbers.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_POWER_LOSS_REPORT:
                    {
                        try
                        {
                            return (remoteableService.CapPowerLossReport == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapPowerLossReport", "POSException calling remotableService.CapPowerLossReport(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // The CAPSLPNEAREND index reads CapSlpNearEndSensor, and the trace tag uses that
                // property name; SlpNearEnd further down is a different index with its own read.
                case OPOS_FiscalPrinter.OPOS_PROP_CAPSLPNEAREND:
                    {
                        try
                        {
                            return (remoteableService.CapSlpNearEndSensor == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapSlpNearEndSensor", "POSException calling remotableService.CapSlpNearEndSensor(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapTotalizerType is the flag counterpart of the numeric TotalizerType above;
                // true returns 1, anything else 0.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_TOTALIZER_TYPE:
                    {
                        try
                        {
                            return (remoteableService.CapTotalizerType == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapTotalizerType", "POSException calling remotableService.CapTotalizerType(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // RecEmpty gives 1 when the remote flag is true, 0 otherwise or when the read
                // throws.
                case OPOS_FiscalPrinter.OPOS_PROP_RECEMPTY:
                    {
                        try
                        {
                            return (remoteableService.RecEmpty == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "RecEmpty", "POSException calling remotableService.RecEmpty(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // PowerState is passed through as a number; a failed read returns 0 with the
                // exception's codes stored.
                case OPOS_FiscalPrinter.OPOS_PROP_POWERSTATE:
                    {
                        try
                        {
                            return remoteableService.PowerState;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "PowerState", "POSException calling remotableService.PowerState(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // FlagWhenIdle is mapped to 1 or 0, and a PointOfServiceException here is traced
                // under the FlagWhenIdle tag.
                case OPOS_FiscalPrinter.OPOS_PROP_FLAGWHENIDLE:
                    {
                        try
                        {
                            return (remoteableService.FlagWhenIdle == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "FlagWhenIdle", "POSException calling remotableService.FlagWhenIdle(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapStatisticsReporting is mapped to 1 or 0; CapUpdateStatistics further down is
                // its own index.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_STATISTICSREPORTING:
                    {
                        try
                        {
                            return (remoteableService.CapStatisticsReporting == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapStatisticsReporting", "POSException calling remotableService.CapStatisticsReporting(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // ErrorStation is returned as read, without any mapping.
                case OPOS_FiscalPrinter.OPOS_PROP_ERRORSTATION:
                    {
                        try
                        {
                            return remoteableService.ErrorStation;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "ErrorStation", "POSException calling remotableService.ErrorStation(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // OutputID is passed through unchanged; ErrorOutID further down is a separate
                // index with its own remote read.
                case OPOS_FiscalPrinter.OPOS_PROP_OUTPUTID:
                    {
                        try
                        {
                            return remoteableService.OutputID;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "OutputID", "POSException calling remotableService.OutputID(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);


                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapAdditionalHeader gives 1 for true and 0 for false or a failure.
                case OPOS_FiscalPrinter.OPOS_PROP_CAPADDITIONALHEADER:
                    {
                        try
                        {
                            return (remoteableService.CapAdditionalHeader == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapAdditionalHeader", "POSException calling remotableService.CapAdditionalHeader(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // SlpNearEnd reads its own flag; the CAPSLPNEAREND index above reads
                // CapSlpNearEndSensor instead, so the two indexes never share a read.
                case OPOS_FiscalPrinter.OPOS_PROP_SLPNEAREND:
                    {
                        try
                        {
                            return (remoteableService.SlpNearEnd == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "SlpNearEnd", "POSException calling remotableService.SlpNearEnd(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapXReport is compared with true and returned as 1 or 0.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_X_REPORT:
                    {
                        try
                        {
                            return (remoteableService.CapXReport == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapXReport", "POSException calling remotableService.CapXReport(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CoverOpen returns 1 for true; a 0 can mean either false or a failed read.
                case OPOS_FiscalPrinter.OPOS_PROP_COVEROPEN:
                    {
                        try
                        {
                            return (remoteableService.CoverOpen == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CoverOpen", "POSException calling remotableService.CoverOpen(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                case OPOS_FiscalPrinter.OPOS_PROP_CAP_SLP_FISCAL_DOCUMENT:
                    {
                        try
                        {
                            // Here the value is used directly as the condition instead of being
                            // compared with true; for a bool value the outcome matches the other
                            // flag cases, true giving 1 and false 0.
                            return (remoteableService.CapSlpFiscalDocument) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapSlpFiscalDocument", "POSException calling remotableService.CapSlpFiscalDocument(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapRecEmptySensor is mapped to 1 or 0; RecEmpty above is a separate index with
                // its own read.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_REC_EMPTY_SENSOR:
                    {
                        try
                        {
                            return (remoteableService.CapRecEmptySensor == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapRecEmptySensor", "POSException calling remotableService.CapRecEmptySensor(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapSetVatTable is mapped to 1 or 0; CapHasVatTable near the end is another
                // index.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_SET_VAT_TABLE:
                    {
                        try
                        {
                            return (remoteableService.CapSetVatTable == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapSetVatTable", "POSException calling remotableService.CapSetVatTable(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapAmountAdjustment is mapped to 1 or 0; CapPositiveAdjustment,
                // CapPercentAdjustment and CapPackageAdjustment each have their own index and
                // read.
                case OPOS_FiscalPrinter.OPOS_PROP_CAPAMOUNTADJUSTMENT:
                    {
                        try
                        {
                            return (remoteableService.CapAmountAdjustment == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapAmountAdjustment", "POSException calling remotableService.CapAmountAdjustment(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // JrnEmpty gives 1 for true and 0 for false or failure.
                case OPOS_FiscalPrinter.OPOS_PROP_JRNEMPTY:
                    {
                        try
                        {
                            return (remoteableService.JrnEmpty == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "JrnEmpty", "POSException calling remotableService.JrnEmpty(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // DescriptionLength is passed through unchanged: a remote 40 returns 40, while a
                // failed read returns 0 rather than any length.
                case OPOS_FiscalPrinter.OPOS_PROP_DESCRIPTIONLENGTH:
                    {
                        try
                        {
                            return remoteableService.DescriptionLength;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "DescriptionLength", "POSException calling remotableService.DescriptionLength(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // AmountDecimalPlace is returned unchanged, so a remote value of 2 returns 2; the
                // catch's 0 is also a value that a successful read could return.
                case OPOS_FiscalPrinter.OPOS_PROP_AMOUNTDECIMALPLACE:
                    {
                        try
                        {
                            // AmountDecimalPlace here and AmountDecimalPlaces further down are
                            // separate indexes that both read the service's AmountDecimalPlace.
                            // Keep both cases.
                            return remoteableService.AmountDecimalPlace;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "AmountDecimalPlace", "POSException calling remotableService.AmountDecimalPlace(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // QuantityDecimalPlaces is passed through unchanged, with 0 returned and the codes
                // stored when the read throws.
                case OPOS_FiscalPrinter.OPOS_PROP_QUANTITYDECIMALPLACES:
                    {
                        try
                        {
                            return remoteableService.QuantityDecimalPlaces;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "QuantityDecimalPlaces", "POSException calling remotableService.QuantityDecimalPlaces(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapFiscalReceiptType is mapped to 1 or 0; FiscalReceiptType further down is the
                // numeric counterpart with its own index.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_FISCAL_RECEIPT_TYPE:
                    {
                        try
                        {
                            return (remoteableService.CapFiscalReceiptType == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapFiscalReceiptType", "POSException calling remotableService.CapFiscalReceiptType(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapUpdateStatistics is compared with true and returned as 1 or 0.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_UPDATE_STATISTICS:
                    {
                        try
                        {
                            return (remoteableService.CapUpdateStatistics == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapUpdateStatistics", "POSException calling remotableService.CapUpdateStatistics(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapOnlyVoidLastItem gives 1 for true and 0 otherwise.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_ONLY_VOID_LAST_ITEM:
                    {
                        try
                        {
                            return (remoteableService.CapOnlyVoidLastItem == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapOnlyVoidLastItem", "POSException calling remotableService.CapOnlyVoidLastItem(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // ActualCurrency is passed through as a number, with 0 returned on a failed read.
                case OPOS_FiscalPrinter.OPOS_PROP_ACTUALCURRENCY:
                    {
                        try
                        {
                            return remoteableService.ActualCurrency;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "ActualCurrency", "POSException calling remotableService.ActualCurrency(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // AsyncMode is a flag, so true returns 1 and false 0.
                case OPOS_FiscalPrinter.OPOS_PROP_ASYNCMODE:
                    {
                        try
                        {
                            return (remoteableService.AsyncMode == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "AsyncMode", "POSException calling remotableService.AsyncMode(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);


                            resultCode = pose.ErrorCode;
                            // As elsewhere, both fields are taken from the same exception so a
                            // later ResultCodeExtended read matches the ResultCode read.
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapSetStoreFiscalID is mapped to 1 or 0, and its trace tag is spelled exactly
                // like the property.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_SETSTOREFISCALID:
                    {
                        try
                        {
                            return (remoteableService.CapSetStoreFiscalID == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapSetStoreFiscalID", "POSException calling remotableService.CapSetStoreFiscalID(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapTrainingMode is mapped to 1 or 0; TrainingModeActive further down is a
                // separate index.
                case OPOS_FiscalPrinter.OPOS_PROP_CAPTRAININGMODE:
                    {
                        try
                        {
                            return (remoteableService.CapTrainingMode == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapTrainingMode", "POSException calling remotableService.CapTrainingMode(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapFixedOutput is compared with true and returned as 1 or 0.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_FIXED_OUTPUT:
                    {
                        try
                        {
                            return (remoteableService.CapFixedOutput == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapFixedOutput", "POSException calling remotableService.CapFixedOutput(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapSetPOSID gives 1 for true and 0 for false or failure.
                case OPOS_FiscalPrinter.OPOS_PROP_CAPSETPOSID:
                    {
                        try
                        {
                            return (remoteableService.CapSetPOSID == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapSetPOSID", "POSException calling remotableService.CapSetPOSID(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // ErrorLevel is passed through unchanged; like ErrorState and ErrorStation it is
                // the remote value, not the proxy's resultCode.
                case OPOS_FiscalPrinter.OPOS_PROP_ERRORLEVEL:
                    {
                        try
                        {
                            return remoteableService.ErrorLevel;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "ErrorLevel", "POSException calling remotableService.ErrorLevel(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapAdditionalTrailer is mapped to 1 or 0; CapSetTrailer and NumTrailerLines are
                // separate indexes.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_ADDITIONAL_TRAILER:
                    {
                        try
                        {
                            return (remoteableService.CapAdditionalTrailer == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapAdditionalTrailer", "POSException calling remotableService.CapAdditionalTrailer(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // MessageLength is passed through, with 0 on a failed read.
                case OPOS_FiscalPrinter.OPOS_PROP_MESSAGELENGTH:
                    {
                        try
                        {
                            return remoteableService.MessageLength;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "MessageLength", "POSException calling remotableService.MessageLength(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // Claimed gives 1 when true. A failure also gives 0, the same answer as Claimed
                // being false.
                case OPOS_FiscalPrinter.OPOS_PROP_CLAIMED:
                    {
                        try
                        {
                            return (remoteableService.Claimed == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "Claimed", "POSException calling remotableService.Claimed(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            // The codes stored here let a caller that got 0 from Claimed check
                            // whether the read itself failed.
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // ErrorOutID is passed through as a number, unchanged.
                case OPOS_FiscalPrinter.OPOS_PROP_ERROROUTID:
                    {
                        try
                        {
                            return remoteableService.ErrorOutID;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "ErrorOutID", "POSException calling remotableService.ErrorOutID(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);


                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapCoverSensor is mapped to 1 or 0; CoverOpen above is a separate index.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_COVER_SENSOR:
                    {
                        try
                        {
                            return (remoteableService.CapCoverSensor == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapCoverSensor", "POSException calling remotableService.CapCoverSensor(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapValidateJournal is compared with true and returned as 1 or 0.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_VALIDATE_JOURNAL:
                    {
                        try
                        {
                            return (remoteableService.CapValidateJournal == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapValidateJournal", "POSException calling remotableService.CapValidateJournal(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // DeviceEnabled returns 1 when true; a failed read returns 0 just like a false
                // DeviceEnabled, so only resultCode separates the two.
                case OPOS_FiscalPrinter.OPOS_PROP_DEVICEENABLED:
                    {
                        try
                        {
                            return (remoteableService.DeviceEnabled == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "DeviceEnabled", "POSException calling remotableService.DeviceEnabled(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            // Storing the codes here means a caller seeing 0 can look at
                            // ResultCode to tell a failed read from a false DeviceEnabled.
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CountryCode is passed through as a number, unchanged.
                case OPOS_FiscalPrinter.OPOS_PROP_COUNTRYCODE:
                    {
                        try
                        {
                            return remoteableService.CountryCode;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CountryCode", "POSException calling remotableService.CountryCode(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // TrainingModeActive is mapped to 1 or 0.
                case OPOS_FiscalPrinter.OPOS_PROP_TRAININGMODEACTIVE:
                    {
                        try
                        {
                            return (remoteableService.TrainingModeActive == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "TrainingModeActive", "POSException calling remotableService.TrainingModeActive(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapOrderAdjustmentFirst gives 1 for true and 0 otherwise.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_ORDER_ADJUSTMENT_FIRST:
                    {
                        try
                        {
                            return (remoteableService.CapOrderAdjustmentFirst == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapOrderAdjustmentFirst", "POSException calling remotableService.CapOrderAdjustmentFirst(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapCheckTotal is mapped to 1 or 0; CheckTotal further down is its own index.
                case OPOS_FiscalPrinter.OPOS_PROP_CAPCHECKTOTAL:
                    {
                        try
                        {
                            return (remoteableService.CapCheckTotal == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapCheckTotal", "POSException calling remotableService.CapCheckTotal(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapRecNearEndSensor is mapped to 1 or 0; RecNearEnd near the end of the switch
                // is separate.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_REC_NEAR_END_SENSOR:
                    {
                        try
                        {
                            return (remoteableService.CapRecNearEndSensor == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapRecNearEndSensor", "POSException calling remotableService.CapRecNearEndSensor(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // JrnNearEnd is compared with true and returned as 1 or 0.
                case OPOS_FiscalPrinter.OPOS_PROP_JRNNEAREND:
                    {
                        try
                        {
                            return (remoteableService.JrnNearEnd == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "JrnNearEnd", "POSException calling remotableService.JrnNearEnd(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // PrinterState is passed through as a number; it is read separately from State
                // above.
                case OPOS_FiscalPrinter.OPOS_PROP_PRINTERSTATE:
                    {
                        try
                        {
                            return remoteableService.PrinterState;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "PrinterState", "POSException calling remotableService.PrinterState(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // NumTrailerLines is a count passed through; a 0 from a failed read looks the same
                // as a count of zero.
                case OPOS_FiscalPrinter.OPOS_PROP_NUMTRAILERLINES:
                    {
                        try
                        {
                            return remoteableService.NumTrailerLines;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "NumTrailerLines", "POSException calling remotableService.NumTrailerLines(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapJrnNearEndSensor is mapped to 1 or 0.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_JRN_NEAR_END_SENSOR:
                    {
                        try
                        {
                            return (remoteableService.CapJrnNearEndSensor == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapJrnNearEndSensor", "POSException calling remotableService.CapJrnNearEndSensor(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapAmountNotPaid is mapped to 1 or 0; CapReceiptNotPaid further down is another
                // index.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_AMOUNT_NOT_PAID:
                    {
                        try
                        {
                            return (remoteableService.CapAmountNotPaid == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapAmountNotPaid", "POSException calling remotableService.CapAmountNotPaid(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // This index reads the same AmountDecimalPlace property as the earlier case, so
                // both return the same number, but its trace tag is AmountDecimalPlaces, which
                // shows in the log which of the two indexes was used when the read failed.
                case OPOS_FiscalPrinter.OPOS_PROP_AMOUNTDECIMALPLACES:
                    {
                        try
                        {
                            return remoteableService.AmountDecimalPlace;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "AmountDecimalPlaces", "POSException calling remotableService.AmountDecimalPlaces(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // Despite the Cap prefix, CapPowerReporting is returned as a number without the
                // 1/0 mapping, so whatever value the remote property holds reaches the caller
                // unchanged.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_POWER_REPORTING:
                    {
                        try
                        {
                            return remoteableService.CapPowerReporting;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapPowerReporting", "POSException calling remotableService.CapPowerReporting(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // RemainingFiscalMemory is passed through unchanged; a failure returns 0, the same
                // as a remote 0.
                case OPOS_FiscalPrinter.OPOS_PROP_REMAININGFISCALMEMORY:
                    {
                        try
                        {
                            return remoteableService.RemainingFiscalMemory;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "RemainingFiscalMemory", "POSException calling remotableService.RemainingFiscalMemory(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);


                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            // For RemainingFiscalMemory a 0 can be a real reading, so the codes
                            // stored here are what tells a caller the number came from a failure.
                            return 0;
                        }
                    }

                // SlipSelection is passed through as a number.
                case OPOS_FiscalPrinter.OPOS_PROP_SLIPSELECTION:
                    {
                        try
                        {
                            return remoteableService.SlipSelection;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "SlipSelection", "POSException calling remotableService.SlipSelection(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapSetCurrency is mapped to 1 or 0; ActualCurrency above is the numeric read.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_SET_CURRENCY:
                    {
                        try
                        {
                            return (remoteableService.CapSetCurrency == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapSetCurrency", "POSException calling remotableService.CapSetCurrency(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CheckTotal is mapped to 1 or 0 and read separately from CapCheckTotal.
                case OPOS_FiscalPrinter.OPOS_PROP_CHECKTOTAL:
                    {
                        try
                        {
                            return (remoteableService.CheckTotal == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CheckTotal", "POSException calling remotableService.CheckTotal(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapPredefinedPaymentLines gives 1 for true and 0 for false or failure.
                case OPOS_FiscalPrinter.OPOS_PROP_CAPPREDEFINEDPAYMENTLINES:
                    {
                        try
                        {
                            return (remoteableService.CapPredefinedPaymentLines == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapPredefinedPaymentLines", "POSException calling remotableService.CapPredefinedPaymentLines(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);


                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapPositiveSubtotalAdjustment is compared with true and returned as 1 or 0.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_POSITIVE_SUBTOTAL_ADJUSTMENT:
                    {
                        try
                        {
                            return (remoteableService.CapPositiveSubtotalAdjustment == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapPositiveSubtotalAdjustment", "POSException calling remotableService.CapPositiveSubtotalAdjustment(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapSubtotal is mapped to 1 or 0.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_SUBTOTAL:
                    {
                        try
                        {
                            return (remoteableService.CapSubtotal == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapSubtotal", "POSException calling remotableService.CapSubtotal(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // QuantityLength is passed through unchanged, with 0 on a failed read.
                case OPOS_FiscalPrinter.OPOS_PROP_QUANTITYLENGTH:
                    {
                        try
                        {
                            return remoteableService.QuantityLength;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "QuantityLength", "POSException calling remotableService.QuantityLength(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapSetHeader is mapped to 1 or 0; NumHeaderLines further down is the numeric
                // index.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_SET_HEADER:
                    {
                        try
                        {
                            return (remoteableService.CapSetHeader == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapSetHeader", "POSException calling remotableService.CapSetHeader(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapSlpFullSlip gives 1 for true and 0 otherwise.
                case OPOS_FiscalPrinter.OPOS_PROP_CAPSLPFULLSLIP:
                    {
                        try
                        {
                            return (remoteableService.CapSlpFullSlip == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapSlpFullSlip", "POSException calling remotableService.CapSlpFullSlip(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // ContractorId is passed through as a number; CapMultiContractor near the end is a
                // separate flag index.
                case OPOS_FiscalPrinter.OPOS_PROP_CONTRACTORID:
                    {
                        try
                        {
                            return remoteableService.ContractorId;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "ContractorId", "POSException calling remotableService.ContractorId(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapSubPercentAdjustment is mapped to 1 or 0.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_SUB_PERCENT_ADJUSTMENT:
                    {
                        try
                        {
                            return (remoteableService.CapSubPercentAdjustment == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapSubPercentAdjustment", "POSException calling remotableService.CapSubPercentAdjustment(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // NumHeaderLines is a count passed through unchanged.
                case OPOS_FiscalPrinter.OPOS_PROP_NUMHEADERLINES:
                    {
                        try
                        {
                            return remoteableService.NumHeaderLines;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "NumHeaderLines", "POSException calling remotableService.NumHeaderLines(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // FiscalReceiptType is passed through as a number, read separately from
                // CapFiscalReceiptType.
                case OPOS_FiscalPrinter.OPOS_PROP_FISCALRECEIPTTYPE:
                    {
                        try
                        {
                            return remoteableService.FiscalReceiptType;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "FiscalReceiptType", "POSException calling remotableService.FiscalReceiptType(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapJrnEmptySensor is mapped to 1 or 0.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_JRN_EMPTY_SENSOR:
                    {
                        try
                        {
                            return (remoteableService.CapJrnEmptySensor == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapJrnEmptySensor", "POSException calling remotableService.CapJrnEmptySensor(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapSlpValidation is compared with true and returned as 1 or 0.
                case OPOS_FiscalPrinter.OPOS_PROP_CAPSLPVALIDATION:
                    {
                        try
                        {
                            return (remoteableService.CapSlpValidation == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapSlpValidation", "POSException calling remotableService.CapSlpValidation(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // DeviceServiceVersion is returned as the remote number, with no conversion in
                // this method.
                case OPOS_FiscalPrinter.OPOS_PROP_DEVICESERVICEVERSION:
                    {
                        try
                        {
                            return remoteableService.DeviceServiceVersion;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "DeviceServiceVersion", "POSException calling remotableService.DeviceServiceVersion(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // DateType is passed through unchanged.
                case OPOS_FiscalPrinter.OPOS_PROP_DATETYPE:
                    {
                        try
                        {
                            return remoteableService.DateType;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "DateType", "POSException calling remotableService.DateType(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapUpdateFirmware is mapped to 1 or 0.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_UPDATE_FIRMWARE:
                    {
                        try
                        {
                            return (remoteableService.CapUpdateFirmware == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapUpdateFirmware", "POSException calling remotableService.CapUpdateFirmware(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapReceiptNotPaid gives 1 for true and 0 otherwise.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_RECEIPT_NOT_PAID:
                    {
                        try
                        {
                            return (remoteableService.CapReceiptNotPaid == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapReceiptNotPaid", "POSException calling remotableService.CapReceiptNotPaid(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapSetTrailer is mapped to 1 or 0.
                case OPOS_FiscalPrinter.OPOS_PROP_CAPSETTRAILER:
                    {
                        try
                        {
                            return (remoteableService.CapSetTrailer == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapSetTrailer", "POSException calling remotableService.CapSetTrailer(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // RecNearEnd returns 1 when true and 0 otherwise.
                case OPOS_FiscalPrinter.OPOS_PROP_RECNEAREND:
                    {
                        try
                        {
                            return (remoteableService.RecNearEnd == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "RecNearEnd", "POSException calling remotableService.RecNearEnd(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapHasVatTable is mapped to 1 or 0; CapSetVatTable above is a different index.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_HAS_VAT_TABLE:
                    {
                        try
                        {
                            return (remoteableService.CapHasVatTable == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapHasVatTable", "POSException calling remotableService.CapHasVatTable(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapRemainingFiscalMemory is mapped to 1 or 0; RemainingFiscalMemory above is the
                // number.
                case OPOS_FiscalPrinter.OPOS_PROP_CAPREMAININGFISCALMEMORY:
                    {
                        try
                        {
                            return (remoteableService.CapRemainingFiscalMemory == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapRemainingFiscalMemory", "POSException calling remotableService.CapRemainingFiscalMemory(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapMultiContractor is compared with true and returned as 1 or 0.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_MULTI_CONTRACTOR:
                    {
                        try
                        {
                            return (remoteableService.CapMultiContractor == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapMultiContractor", "POSException calling remotableService.CapMultiContractor(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapPositiveAdjustment is mapped to 1 or 0.
                case OPOS_FiscalPrinter.OPOS_PROP_CAP_POSITIVE_ADJUSTMENT:
                    {
                        try
                        {
                            return (remoteableService.CapPositiveAdjustment == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapPositiveAdjustment", "POSException calling remotableService.CapPositiveAdjustment(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapNonFiscalMode gives 1 for true and 0 otherwise.
                case OPOS_FiscalPrinter.OPOS_PROP_CAPNONFISCALMODE:
                    {
                        try
                        {
                            return (remoteableService.CapNonFiscalMode == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapNonFiscalMode", "POSException calling remotableService.CapNonFiscalMode(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapAdditionalLines is mapped to 1 or 0.
                case OPOS_FiscalPrinter.OPOS_PROP_CAPADDITIONALLINES:
                    {
                        try
                        {
                            return (remoteableService.CapAdditionalLines == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapAdditionalLines", "POSException calling remotableService.CapAdditionalLines(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // CapChangeDue is the last remote read, with the same 1/0 mapping and the same
                // catch handling as the others.
                case OPOS_FiscalPrinter.OPOS_PROP_CAPCHANGEDUE:
                    {
                        try
                        {
                            return (remoteableService.CapChangeDue == true) ? 1 : 0;
                        }
                        catch (PointOfServiceException pose)
                        {

                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CapChangeDue", "POSException calling remotableService.CapChangeDue(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);

                            resultCode = pose.ErrorCode;
                            resultCodeExtended = pose.ErrorCodeExtended;
                            return 0;
                        }
                    }

                // Reached for any index without a case above, including values that are not
                // OPOS_FiscalPrinter members at all.
                default:
                    // Only resultCode is set here, to OPOS_E_ILLEGAL; no error trace is written,
                    // and resultCodeExtended keeps whatever it held after clearErrorCodes ran at
                    // the top.
                    resultCode = (int)OPOS_Results.OPOS_E_ILLEGAL;
                    // The 0 returned matches the failure value of every catch above, so an unknown
                    // index looks like a failed read and is told apart only by the ILLEGAL
                    // resultCode.
                    return 0;

            }
        }
    }
}
