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

        /// <summary>
        /// Maps an OPOS property index to the matching remote fiscal printer text property. Error
        /// codes are cleared first, so after this call they describe only this write: unchanged on
        /// success, the device's codes on failure.
        /// </summary>
        public void SetPropertyString(int PropIndex, string String)
        {
            this.clearErrorCodes();
            switch ((OPOS_FiscalPrinter)PropIndex)
            {
                case OPOS_FiscalPrinter.PIDXFptr_PostLine:
                try
                {
                    remoteableService.PostLine = String;
                }
                catch (PointOfServiceException pose)
                {
                    // A failed write is reported through the stored result codes, not rethrown,
                    // because the COM caller reads the codes after the call. Only
                    // PointOfServiceException is caught, so any other exception leaves this
                    // method.
                    this.resultCode = pose.ErrorCode;
                    this.resultCodeExtended = pose.ErrorCodeExtended;
                    if (traceLogger.isActive())
                    {
                        traceLogger.Write(TraceLevel.Error, "SetPropertyString", "POSException setting remotableService.PostLine(), resultCode = " + this.resultCode + " extended = " + resultCodeExtended);
                    }
                    // Returning here leaves the failure codes in place for the caller.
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
                    // Any index without a case here gets result code 106 and no extended code, and
                    // nothing is written to the device.
                    this.resultCode = 106;
                    return;
            }
        }
        #endregion
    }
}
