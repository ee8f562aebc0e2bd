/*
 * Routes a numeric property write, identified by an integer index, to the matching setting on the
 * printer's remoteable service object. The index is cast to the OPOS_POSPrinter enum and switched
 * on. Most cases pass Number through unchanged, or turn it into a bool by treating any nonzero
 * value as true. Binary conversion is the one setting kept locally: it goes to binaryConverter,
 * and only after a CheckHealth call returns an accepted value. Failures are never returned; they
 * are written into the shared resultCode and resultCodeExtended fields, which the caller reads
 * after the call.
 */
using System;
using System.Diagnostics;

using ibm.pos.serviceobjects.constants;

namespace COMProxy
{
    /// <summary>
    /// Service Object:  POSPrinter.
    /// Service Object Version Info:  Release 1.14.
    /// Control Object to which it binds:  POSPrinter Control 1.14.
    /// WHQL requirements: https://msdn.microsoft.com/windows/hardware/drivers/devtest/retail-pos-engine-category-requirements
    /// </summary>
    public partial class POSPrinterSO : IPOSPrinter
    {
        /// <summary>
        /// Sets one numeric or boolean printer property and reports the outcome only through
        /// resultCode and resultCodeExtended. Any PropIndex with no case below ends in
        /// OPOS_E_NOEXIST rather than an exception.
        /// </summary>
        public void SetPropertyNumber(int PropIndex, int Number)
        {

            // Runs before any case can write the result fields. Most successful cases never assign
            // resultCode or resultCodeExtended, so on success the caller sees whatever this call
            // has left in them.
            clearErrorCodes();
            // Only the BinaryConversion case assigns and reads this value; it is declared here
            // because it sits outside the switch scope.
            int CheckHealthReturnValue;
            if (traceLogger.isActive())
            {
                // The enum cast puts the property name next to the raw index, so entry and exit
                // lines can be matched to a property without a lookup table.
                traceLogger.Write(TraceLevel.Info, "SetPropertyNumber", "(" + PropIndex + " - " + (OPOS_POSPrinter)PropIndex + ", " + Number + ") - Entry");
            }

            // Casting an int to an enum never throws, so any PropIndex reaches the switch. Values
            // with no case fall to default.
            switch ((OPOS_POSPrinter)PropIndex)
            {
                // This is the one property held in this class instead of being forwarded to
                // remoteableService. A health check gates the change.
                case OPOS_POSPrinter.PIDX_BinaryConversion:
                {
                    try
                    {

                        // The result of this health check decides whether the new conversion mode
                        // is applied. The argument 1 is passed as is.
                        CheckHealthReturnValue = CheckHealth(1);



                        // The single '|' is the non-short-circuit OR; with three plain int
                        // comparisons it gives the same result as '||'. Only the values 0, 103 and
                        // 105 let the mode change. Any other value is copied into resultCode and
                        // the mode stays as it was. For example, a return of 106 leaves resultCode
                        // at 106, and resultCodeExtended is not assigned on that path.
                        if (CheckHealthReturnValue == 0 | CheckHealthReturnValue == 103 | CheckHealthReturnValue == 105)

                        {

                            // In this branch both codes are set to 0 explicitly after CheckHealth
                            // has run. So a value that CheckHealth may have stored does not
                            // survive a successful conversion change.
                            resultCode = 0;

                            resultCodeExtended = 0;

                            // The int goes straight into an OPOS_BinaryConversion cast. The
                            // converter's setter is the only step on this path that can refuse it,
                            // by raising the BinaryConverterException handled below.
                            binaryConverter.BinaryConversion = (OPOS_BinaryConversion)Number;

                        }



                        else resultCode = CheckHealthReturnValue;

                    }
                    catch (BinaryConverterException e)
                    {
                        // The converter's own error and extended codes become the method's result.
                        // The mode keeps whatever value the setter left.
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "SetPropertyNumber", "BinaryConverterException, resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;
                }
                // Unlike every other case, this one keeps its own copy of the setting and has no
                // catch around the forward.
                case OPOS_POSPrinter.PIDX_FreezeEvents:
                {
                    // Any nonzero Number means freeze. For example, 1, 2 and -1 all set the flag
                    // true, and only 0 clears it.
                    if (Number != 0)
                    {
                        freezeEvents = true;
                    }
                    else
                    {
                        freezeEvents = false;
                    }
                    // The local field is assigned first, so freezeEvents already holds the new
                    // value when the remote setter runs. Nothing here turns an exception from this
                    // setter into a result code.
                    remoteableService.FreezeEvents = freezeEvents;
                    break;
                }
                case OPOS_POSPrinter.PIDX_SlpLineHeight:
                {
                    try
                    {

                        // The value is forwarded unchanged; range checks are left to
                        // remoteableService. Only PointOfServiceException is caught, so any other
                        // exception type leaves this method without reaching the exit trace.
                        remoteableService.SlpLineHeight = Number;
                    }
                    catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                    {
                        // This catch pattern repeats in every forwarding case below. The
                        // exception's two codes become the method's result, and the trace label is
                        // the property name rather than SetPropertyNumber, so error lines are
                        // found by property.
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "SlpLineHeight", "POSException calling remotableService.SlpLineHeight(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;
                }
                case OPOS_POSPrinter.PIDX_PowerNotify:
                {
                    try
                    {

                        // The number is passed through as given; any mapping of its values is left
                        // to the remote side.
                        remoteableService.PowerNotify = Number;
                    }
                    catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                    {
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "PowerNotify", "POSException calling remotableService.PowerNotify(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;
                }
                case OPOS_POSPrinter.PIDX_PageModeHorizontalPosition:
                {
                    try
                    {

                        // The position is forwarded as a raw int with no unit conversion here. If
                        // the setter refuses it, the failure comes back as codes, not as an
                        // exception.
                        remoteableService.PageModeHorizontalPosition = Number;
                    }
                    catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                    {
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "PageModeHorizontalPosition", "POSException calling remotableService.PageModeHorizontalPosition(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;
                }
                case OPOS_POSPrinter.PIDX_RotateSpecial:
                {
                    try
                    {

                        // Forwarded unchanged; a refusal by the remote setter is recorded in the
                        // result fields by the catch below.
                        remoteableService.RotateSpecial = Number;
                    }
                    catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                    {
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "RotateSpecial", "POSException calling remotableService.RotateSpecial(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;
                }
                case OPOS_POSPrinter.PIDX_CartridgeNotify:
                {
                    try
                    {

                        // Forwarded unchanged, so the remote service alone decides which values it
                        // accepts.
                        remoteableService.CartridgeNotify = Number;
                    }
                    catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                    {
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CartridgeNotify", "POSException calling remotableService.CartridgeNotify(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;
                }
                case OPOS_POSPrinter.PIDX_MapCharacterSet:
                {
                    try
                    {

                        // The boolean conversion follows the same rule as FreezeEvents: nonzero
                        // maps to true, and zero maps to false.
                        if (Number != 0)
                        {
                            remoteableService.MapCharacterSet = true;
                        }
                        else
                        {
                            remoteableService.MapCharacterSet = false;
                        }
                    }
                    catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                    {
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "MapCharacterSet", "POSException calling remotableService.MapCharacterSet(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;
                }
                case OPOS_POSPrinter.PIDX_FlagWhenIdle:
                {
                    try
                    {

                        // Nonzero sets the flag and zero clears it. No local copy is kept, unlike
                        // freezeEvents.
                        if (Number != 0)
                        {
                            remoteableService.FlagWhenIdle = true;
                        }
                        else
                        {
                            remoteableService.FlagWhenIdle = false;
                        }
                    }
                    catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                    {
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "FlagWhenIdle", "POSException calling remotableService.FlagWhenIdle(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;
                }
                case OPOS_POSPrinter.PIDX_RecLineChars:
                {
                    try
                    {

                        // The receipt line width in characters is forwarded as given. A value the
                        // service rejects shows up as resultCode and resultCodeExtended from the
                        // exception.
                        remoteableService.RecLineChars = Number;
                    }
                    catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                    {
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "RecLineChars", "POSException calling remotableService.RecLineChars(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;
                }
                case OPOS_POSPrinter.PIDX_JrnLineHeight:
                {
                    try
                    {

                        // Forwarded unchanged to the remote service's journal setting.
                        remoteableService.JrnLineHeight = Number;
                    }
                    catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                    {
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "JrnLineHeight", "POSException calling remotableService.JrnLineHeight(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;
                }
                case OPOS_POSPrinter.PIDX_JrnLineSpacing:
                {
                    try
                    {

                        // Forwarded unchanged. When the setter fails, the property keeps whatever
                        // value the remote side holds.
                        remoteableService.JrnLineSpacing = Number;
                    }
                    catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                    {
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "JrnLineSpacing", "POSException calling remotableService.JrnLineSpacing(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;
                }
                case OPOS_POSPrinter.PIDX_AsyncMode:
                {
                    try
                    {

                        // Any nonzero Number turns asynchronous mode on. Only 0 selects
                        // synchronous mode.
                        if (Number != 0)
                        {
                            remoteableService.AsyncMode = true;
                        }
                        else
                        {
                            remoteableService.AsyncMode = false;
                        }
                    }
                    catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                    {
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "AsyncMode", "POSException calling remotableService.AsyncMode(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;
                }
                case OPOS_POSPrinter.PIDX_SlpLineChars:
                {
                    try
                    {

                        // Slip line width, forwarded as given. Validation happens in the remote
                        // setter, not here.
                        remoteableService.SlpLineChars = Number;
                    }
                    catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                    {
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "SlpLineChars", "POSException calling remotableService.SlpLineChars(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;
                }
                case OPOS_POSPrinter.PIDX_JrnLineChars:
                {
                    try
                    {

                        // Journal line width, forwarded as given. The same catch pattern as the
                        // other pass-through cases applies.
                        remoteableService.JrnLineChars = Number;
                    }
                    catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                    {
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "JrnLineChars", "POSException calling remotableService.JrnLineChars(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;
                }
                case OPOS_POSPrinter.PIDX_PageModeVerticalPosition:
                {
                    try
                    {

                        // Forwarded unchanged, alongside the horizontal position set in its own
                        // case above.
                        remoteableService.PageModeVerticalPosition = Number;
                    }
                    catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                    {
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "PageModeVerticalPosition", "POSException calling remotableService.PageModeVerticalPosition(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;
                }
                case OPOS_POSPrinter.PIDX_JrnLetterQuality:
                {
                    try
                    {

                        // Nonzero selects letter quality for the journal, and zero clears it.
                        if (Number != 0)
                        {
                            remoteableService.JrnLetterQuality = true;
                        }
                        else
                        {
                            remoteableService.JrnLetterQuality = false;
                        }
                    }
                    catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                    {
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "JrnLetterQuality", "POSException calling remotableService.JrnLetterQuality(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;
                }
                case OPOS_POSPrinter.PIDX_SlpLineSpacing:
                {
                    try
                    {

                        // Forwarded unchanged to the slip setting.
                        remoteableService.SlpLineSpacing = Number;
                    }
                    catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                    {
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "SlpLineSpacing", "POSException calling remotableService.SlpLineSpacing(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;
                }
                case OPOS_POSPrinter.PIDX_CharacterSet:
                {
                    try
                    {
                        // The flag is set before the remote assignment. It therefore becomes true
                        // even when the setter throws and the catch records an error.
                        askForCharacterSet = true;
                        remoteableService.CharacterSet = Number;
                    }
                    catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                    {
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CharacterSet", "POSException calling remotableService.CharacterSet(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;
                }
                case OPOS_POSPrinter.PIDX_PageModeStation:
                {
                    try
                    {

                        // Forwarded unchanged. The remote service decides whether the station
                        // value is valid.
                        remoteableService.PageModeStation = Number;
                    }
                    catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                    {
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "PageModeStation", "POSException calling remotableService.PageModeStation(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;
                }
                case OPOS_POSPrinter.PIDX_DeviceEnabled:
                {
                    try
                    {

                        // Nonzero enables the device and zero disables it. A failure to change
                        // state comes back as result codes rather than as an exception from this
                        // method.
                        if (Number != 0)
                        {
                            remoteableService.DeviceEnabled = true;
                        }
                        else
                        {
                            remoteableService.DeviceEnabled = false;
                        }
                    }
                    catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                    {
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "DeviceEnabled", "POSException calling remotableService.DeviceEnabled(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;
                }
                case OPOS_POSPrinter.PIDX_RecLineHeight:
                {
                    try
                    {

                        // Receipt line height, forwarded as given.
                        remoteableService.RecLineHeight = Number;
                    }
                    catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                    {
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "RecLineHeight", "POSException calling remotableService.RecLineHeight(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;
                }
                case OPOS_POSPrinter.PIDX_RecLineSpacing:
                {
                    try
                    {

                        // Receipt line spacing, forwarded as given. A rejected value is reported
                        // through the catch below.
                        remoteableService.RecLineSpacing = Number;
                    }
                    catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                    {
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "RecLineSpacing", "POSException calling remotableService.RecLineSpacing(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;
                }
                case OPOS_POSPrinter.PIDX_RecLetterQuality:
                {
                    try
                    {

                        // Nonzero selects letter quality for the receipt station, and zero clears
                        // it.
                        if (Number != 0)
                        {
                            remoteableService.RecLetterQuality = true;
                        }
                        else
                        {
                            remoteableService.RecLetterQuality = false;
                        }
                    }
                    catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                    {
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "RecLetterQuality", "POSException calling remotableService.RecLetterQuality(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;
                }
                case OPOS_POSPrinter.PIDX_MapMode:
                {
                    try
                    {

                        // The mapping mode is forwarded as a raw int with no conversion here.
                        remoteableService.MapMode = Number;
                    }
                    catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                    {
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "MapMode", "POSException calling remotableService.MapMode(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;
                }
                case OPOS_POSPrinter.PIDX_RecCurrentCartridge:
                {
                    try
                    {

                        // Forwarded unchanged; the remote service checks which cartridge numbers
                        // are valid.
                        remoteableService.RecCurrentCartridge = Number;
                    }
                    catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                    {
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "RecCurrentCartridge", "POSException calling remotableService.RecCurrentCartridge(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;
                }
                case OPOS_POSPrinter.PIDX_SlpCurrentCartridge:
                {
                    try
                    {

                        // Slip cartridge selection, forwarded unchanged with the same error
                        // mapping.
                        remoteableService.SlpCurrentCartridge = Number;
                    }
                    catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                    {
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "SlpCurrentCartridge", "POSException calling remotableService.SlpCurrentCartridge(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;
                }
                case OPOS_POSPrinter.PIDX_PageModePrintDirection:
                {
                    try
                    {

                        // Forwarded unchanged. The remote service interprets the direction value.
                        remoteableService.PageModePrintDirection = Number;
                    }
                    catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                    {
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "PageModePrintDirection", "POSException calling remotableService.PageModePrintDirection(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;
                }
                case OPOS_POSPrinter.PIDX_SlpLetterQuality:
                {
                    try
                    {

                        // Nonzero selects letter quality for the slip station, and zero clears it.
                        if (Number != 0)
                        {
                            remoteableService.SlpLetterQuality = true;
                        }
                        else
                        {
                            remoteableService.SlpLetterQuality = false;
                        }
                    }
                    catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                    {
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "SlpLetterQuality", "POSException calling remotableService.SlpLetterQuality(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;
                }
                case OPOS_POSPrinter.PIDX_JrnCurrentCartridge:
                {
                    try
                    {

                        // Journal cartridge selection, forwarded unchanged. It is the last
                        // forwarding case before the fallback.
                        remoteableService.JrnCurrentCartridge = Number;
                    }
                    catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                    {
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "JrnCurrentCartridge", "POSException calling remotableService.JrnCurrentCartridge(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;
                }
                default:
                    // Reached by any index without a case, whether or not the enum defines a
                    // member for it. Only resultCode is assigned here; resultCodeExtended keeps
                    // the value it had when the switch started.
                    resultCode = OPOS_Constants.OPOS_E_NOEXIST;
                    break;
            }
            if (traceLogger.isActive())
            {
                // This exit trace runs after every case that finishes normally, including those
                // whose errors were caught. An exception that no catch handles skips it, so that
                // call's entry line has no matching exit.
                traceLogger.Write(TraceLevel.Info, "SetPropertyNumber", "(" + PropIndex + " - " + (OPOS_POSPrinter)PropIndex + ", " + Number + ") - Exit");
            }
        }

    }
}
