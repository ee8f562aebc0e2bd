/*
 * Answers integer property reads for a POS printer by numeric index. Indexes 6 and 7 return the
 * result codes kept on this object, and index 11 returns a local binary conversion setting. Every
 * other known index is read from the remote service object through getRemoteProperty, which turns
 * booleans into 1 or 0 and, on a PointOfServiceException, stores the service's error codes and
 * returns 0. Unknown indexes set resultCode and return 0. The fields resultCode and
 * resultCodeExtended are shared by both methods, so a caller reads a property first and then reads
 * index 6 or 7 to learn whether that read worked.
 */
namespace COMProxy
{
    using ibm.pos.serviceobjects;
    using ibm.pos.serviceobjects.constants;
    using ibm.pos.serviceobjects.exceptions;
    using System;
    using System.Diagnostics;

    public partial class POSPrinterSO : IPOSPrinter
    {
        /// <summary>
        /// Returns one int for any index, so boolean properties come back as 1 or 0 and failures
        /// come back as 0. The stored result codes are the only way a caller can tell a failed read
        /// from a real zero.
        /// </summary>
        public int GetPropertyNumber(int PropIndex)
        {
            // Reading index 6 or 7 must not reset the codes, or a caller checking the status of
            // its previous read would only ever see the value clearErrorCodes leaves behind.
            if ((PropIndex != 6) && (PropIndex != 7))
            {
                // This runs before the switch, so the default branch and the failure path in
                // getRemoteProperty both write their codes after it, and those codes are what the
                // next read of 6 or 7 returns.
                this.clearErrorCodes();
            }
            if (this.traceLogger.isActive())
            {
                // The entry trace is written before dispatch, so unknown indexes are logged as
                // well. Casting the int to OPOS_POSPrinter only changes how the index is printed;
                // for an index with no enum member, the enum prints as the plain number.
                this.traceLogger.Write(TraceLevel.Verbose, "GetPropertyNumber", "(" + PropIndex + " - " + ((OPOS_POSPrinter) PropIndex) + ") - Entry");
            }
            // Each case returns at once, so the order of the cases does not affect the result.
            // Looking up an index only means finding its case label.
            switch (PropIndex)
            {
                case 6:
                    // These two reads come from local fields and never reach the remote service,
                    // so they cannot fail and cannot change the stored codes.
                    return this.resultCode;

                case 7:
                    return this.resultCodeExtended;

                case 11:
                    // This is a local setting that is cast straight to int. It does not go through
                    // getRemoteProperty, so no PointOfServiceException handling applies to it.
                    return (int) this.binaryConverter.BinaryConversion;

                case 1:
                    // The string names the property only in the error trace, while the lambda does
                    // the real read. A boolean maps to 1 for true and 0 for false, so a claimed
                    // device returns 1. The same pattern repeats in every remote case below.
                    return this.getRemoteProperty("Claimed", s => s.Claimed ? 1 : 0);

                case 3:
                    return this.getRemoteProperty("DeviceEnabled", s => s.DeviceEnabled ? 1 : 0);

                case 4:
                    return this.getRemoteProperty("FreezeEvents", s => s.FreezeEvents ? 1 : 0);

                case 5:
                    // Int-valued service properties pass through unchanged, so their whole range,
                    // including negative values, reaches the caller as it is.
                    return this.getRemoteProperty("OutputID", s => s.OutputID);

                case 8:
                    return this.getRemoteProperty("DeviceServiceVersion", s => s.DeviceServiceVersion);

                case 9:
                    // The value is read from the service on every call and nothing is cached here,
                    // so two reads in a row can differ if the service's state changes between
                    // them.
                    return this.getRemoteProperty("State", s => s.State);

                case 13:
                    return this.getRemoteProperty("PowerNotify", s => s.PowerNotify);

                case 14:
                    return this.getRemoteProperty("PowerState", s => s.PowerState);

                // The 501 to 505 group mixes types: CapPowerReporting below is an int and passes
                // through as it is, while the other capabilities in this group are booleans turned
                // into 1 or 0.
                case 502:
                    return this.getRemoteProperty("CapStatisticsReporting", s => s.CapStatisticsReporting ? 1 : 0);

                case 505:
                    return this.getRemoteProperty("CapUpdateFirmware", s => s.CapUpdateFirmware ? 1 : 0);

                case 501:
                    return this.getRemoteProperty("CapPowerReporting", s => s.CapPowerReporting);

                case 503:
                    return this.getRemoteProperty("CapUpdateStatistics", s => s.CapUpdateStatistics ? 1 : 0);

                case 504:
                    return this.getRemoteProperty("CapCompareFirmwareVersion", s => s.CapCompareFirmwareVersion ? 1 : 0);

                case 8015:
                    // Indexes from 8001 upward are printer-specific properties. They are listed
                    // out of numeric order, which is harmless because a switch matches by value.
                    return this.getRemoteProperty("RecLetterQuality", s => s.RecLetterQuality ? 1 : 0);

                case 8016:
                    return this.getRemoteProperty("RecLineChars", s => s.RecLineChars);

                case 8017:
                    return this.getRemoteProperty("RecLineHeight", s => s.RecLineHeight);

                case 8018:
                    return this.getRemoteProperty("RecLineSpacing", s => s.RecLineSpacing);

                case 8019:
                    return this.getRemoteProperty("RecLinesToPaperCut", s => s.RecLinesToPaperCut);

                case 8020:
                    return this.getRemoteProperty("RecLineWidth", s => s.RecLineWidth);

                case 8021:
                    return this.getRemoteProperty("RecNearEnd", s => s.RecNearEnd ? 1 : 0);

                case 8022:
                    return this.getRemoteProperty("RecSidewaysMaxChars", s => s.RecSidewaysMaxChars);

                case 8023:
                    return this.getRemoteProperty("RecSidewaysMaxLines", s => s.RecSidewaysMaxLines);

                case 8014:
                    return this.getRemoteProperty("RecEmpty", s => s.RecEmpty ? 1 : 0);

                case 8037:
                    // CartridgeNotify and the cartridge state and current-cartridge values are
                    // ints, so they are passed on without the boolean mapping.
                    return this.getRemoteProperty("CartridgeNotify", s => s.CartridgeNotify);

                case 8040:
                    return this.getRemoteProperty("RecCartridgeState", s => s.RecCartridgeState);

                case 8041:
                    return this.getRemoteProperty("RecCurrentCartridge", s => s.RecCurrentCartridge);

                case 8042:
                    return this.getRemoteProperty("SlpPrintSide", s => s.SlpPrintSide);

                case 8024:
                    return this.getRemoteProperty("SlpEmpty", s => s.SlpEmpty ? 1 : 0);

                case 8025:
                    return this.getRemoteProperty("SlpLetterQuality", s => s.SlpLetterQuality ? 1 : 0);

                case 8026:
                    return this.getRemoteProperty("SlpLineChars", s => s.SlpLineChars);

                case 8027:
                    return this.getRemoteProperty("SlpLineHeight", s => s.SlpLineHeight);

                case 8028:
                    return this.getRemoteProperty("SlpLinesNearEndToEnd", s => s.SlpLinesNearEndToEnd);

                case 8029:
                    return this.getRemoteProperty("SlpLineSpacing", s => s.SlpLineSpacing);

                case 8030:
                    return this.getRemoteProperty("SlpLineWidth", s => s.SlpLineWidth);

                case 8031:
                    return this.getRemoteProperty("SlpMaxLines", s => s.SlpMaxLines);

                case 8032:
                    return this.getRemoteProperty("SlpNearEnd", s => s.SlpNearEnd ? 1 : 0);

                case 8033:
                    return this.getRemoteProperty("SlpSidewaysMaxChars", s => s.SlpSidewaysMaxChars);

                case 8034:
                    return this.getRemoteProperty("SlpSidewaysMaxLines", s => s.SlpSidewaysMaxLines);

                case 8044:
                    return this.getRemoteProperty("SlpCurrentCartridge", s => s.SlpCurrentCartridge);

                case 8043:
                    return this.getRemoteProperty("SlpCartridgeState", s => s.SlpCartridgeState);

                case 8548:
                    // In the 85xx range some capabilities are ints (such as CapCharacterSet, the
                    // cartridge sensors, the colors, the mark feed and the ruled lines) and the
                    // rest are booleans, so each lambda's conversion has to match the type the
                    // service exposes.
                    return this.getRemoteProperty("CapCharacterSet", s => s.CapCharacterSet);

                case 8549:
                    return this.getRemoteProperty("CapTransaction", s => s.CapTransaction ? 1 : 0);

                case 8550:
                    return this.getRemoteProperty("CapJrnCartridgeSensor", s => s.CapJrnCartridgeSensor);

                case 8551:
                    return this.getRemoteProperty("CapJrnColor", s => s.CapJrnColor);

                case 8554:
                    return this.getRemoteProperty("CapRecMarkFeed", s => s.CapRecMarkFeed);

                case 8555:
                    return this.getRemoteProperty("CapSlpBothSidesPrint", s => s.CapSlpBothSidesPrint ? 1 : 0);

                case 8556:
                    return this.getRemoteProperty("CapSlpCartridgeSensor", s => s.CapSlpCartridgeSensor);

                case 8557:
                    return this.getRemoteProperty("CapSlpColor", s => s.CapSlpColor);

                case 8558:
                    return this.getRemoteProperty("CapMapCharacterSet", s => s.CapMapCharacterSet ? 1 : 0);

                case 8559:
                    return this.getRemoteProperty("CapConcurrentPageMode", s => s.CapConcurrentPageMode ? 1 : 0);

                case 8560:
                    return this.getRemoteProperty("CapRecPageMode", s => s.CapRecPageMode ? 1 : 0);

                case 8561:
                    return this.getRemoteProperty("CapSlpPageMode", s => s.CapSlpPageMode ? 1 : 0);

                case 8562:
                    return this.getRemoteProperty("CapRecRuledLine", s => s.CapRecRuledLine);

                case 8563:
                    return this.getRemoteProperty("CapSlpRuledLine", s => s.CapSlpRuledLine);

                case 8538:
                    return this.getRemoteProperty("CapSlpDwideDhigh", s => s.CapSlpDwideDhigh ? 1 : 0);

                case 8529:
                    return this.getRemoteProperty("CapRecRotate180", s => s.CapRecRotate180 ? 1 : 0);

                case 8546:
                    return this.getRemoteProperty("CapSlpRotate180", s => s.CapSlpRotate180 ? 1 : 0);

                case 8545:
                    return this.getRemoteProperty("CapSlpRight90", s => s.CapSlpRight90 ? 1 : 0);

                case 8524:
                    return this.getRemoteProperty("CapRecLeft90", s => s.CapRecLeft90 ? 1 : 0);

                case 8542:
                    return this.getRemoteProperty("CapSlpLeft90", s => s.CapSlpLeft90 ? 1 : 0);

                case 8528:
                    return this.getRemoteProperty("CapRecRight90", s => s.CapRecRight90 ? 1 : 0);

                case 8553:
                    return this.getRemoteProperty("CapRecColor", s => s.CapRecColor);

                case 8532:
                    return this.getRemoteProperty("CapSlp2Color", s => s.CapSlp2Color ? 1 : 0);

                case 8515:
                    return this.getRemoteProperty("CapRec2Color", s => s.CapRec2Color ? 1 : 0);

                case 8047:
                    return this.getRemoteProperty("PageModeHorizontalPosition", s => s.PageModeHorizontalPosition);

                case 8048:
                    return this.getRemoteProperty("PageModePrintDirection", s => s.PageModePrintDirection);

                case 8036:
                    return this.getRemoteProperty("RotateSpecial", s => s.RotateSpecial);

                case 8535:
                    return this.getRemoteProperty("CapSlpBold", s => s.CapSlpBold ? 1 : 0);

                case 8518:
                    return this.getRemoteProperty("CapRecBold", s => s.CapRecBold ? 1 : 0);

                case 8552:
                    return this.getRemoteProperty("CapRecCartridgeSensor", s => s.CapRecCartridgeSensor);

                case 8046:
                    return this.getRemoteProperty("PageModeDescriptor", s => s.PageModeDescriptor);

                case 8003:
                    return this.getRemoteProperty("CoverOpen", s => s.CoverOpen ? 1 : 0);

                case 8004:
                    // ErrorStation and ErrorLevel are read from the service like any other
                    // property. Reading them clears the stored result codes first, just as any
                    // index other than 6 or 7 does.
                    return this.getRemoteProperty("ErrorStation", s => s.ErrorStation);

                case 8035:
                    return this.getRemoteProperty("ErrorLevel", s => s.ErrorLevel);

                case 8049:
                    return this.getRemoteProperty("PageModeStation", s => s.PageModeStation);

                case 8522:
                    return this.getRemoteProperty("CapRecEmptySensor", s => s.CapRecEmptySensor ? 1 : 0);

                case 8525:
                    return this.getRemoteProperty("CapRecNearEndSensor", s => s.CapRecNearEndSensor ? 1 : 0);

                case 8543:
                    return this.getRemoteProperty("CapSlpNearEndSensor", s => s.CapSlpNearEndSensor ? 1 : 0);

                case 8504:
                    return this.getRemoteProperty("CapCoverSensor", s => s.CapCoverSensor ? 1 : 0);

                case 8510:
                    return this.getRemoteProperty("CapJrnEmptySensor", s => s.CapJrnEmptySensor ? 1 : 0);

                case 8512:
                    return this.getRemoteProperty("CapJrnNearEndSensor", s => s.CapJrnNearEndSensor ? 1 : 0);

                case 8006:
                    return this.getRemoteProperty("JrnEmpty", s => s.JrnEmpty ? 1 : 0);

                case 8038:
                    return this.getRemoteProperty("JrnCartridgeState", s => s.JrnCartridgeState);

                case 8039:
                    return this.getRemoteProperty("JrnCurrentCartridge", s => s.JrnCurrentCartridge);

                case 8008:
                    return this.getRemoteProperty("JrnLineChars", s => s.JrnLineChars);

                case 8009:
                    return this.getRemoteProperty("JrnLineHeight", s => s.JrnLineHeight);

                case 8010:
                    return this.getRemoteProperty("JrnLineSpacing", s => s.JrnLineSpacing);

                case 8011:
                    return this.getRemoteProperty("JrnLineWidth", s => s.JrnLineWidth);

                case 8012:
                    return this.getRemoteProperty("JrnNearEnd", s => s.JrnNearEnd ? 1 : 0);

                case 8517:
                    return this.getRemoteProperty("CapRecBitmap", s => s.CapRecBitmap ? 1 : 0);

                case 8519:
                    return this.getRemoteProperty("CapRecDhigh", s => s.CapRecDhigh ? 1 : 0);

                case 8533:
                    return this.getRemoteProperty("CapSlpBarCode", s => s.CapSlpBarCode ? 1 : 0);

                case 8534:
                    return this.getRemoteProperty("CapSlpBitmap", s => s.CapSlpBitmap ? 1 : 0);

                case 8516:
                    return this.getRemoteProperty("CapRecBarCode", s => s.CapRecBarCode ? 1 : 0);

                case 8539:
                    return this.getRemoteProperty("CapSlpEmptySensor", s => s.CapSlpEmptySensor ? 1 : 0);

                case 8540:
                    return this.getRemoteProperty("CapSlpFullslip", s => s.CapSlpFullslip ? 1 : 0);

                case 8520:
                    return this.getRemoteProperty("CapRecDwide", s => s.CapRecDwide ? 1 : 0);

                case 8521:
                    return this.getRemoteProperty("CapRecDwideDhigh", s => s.CapRecDwideDhigh ? 1 : 0);

                case 8536:
                    return this.getRemoteProperty("CapSlpDhigh", s => s.CapSlpDhigh ? 1 : 0);

                case 8537:
                    return this.getRemoteProperty("CapSlpDwide", s => s.CapSlpDwide ? 1 : 0);

                case 8506:
                    return this.getRemoteProperty("CapJrnBold", s => s.CapJrnBold ? 1 : 0);

                case 8501:
                    return this.getRemoteProperty("CapConcurrentJrnRec", s => s.CapConcurrentJrnRec ? 1 : 0);

                case 8502:
                    return this.getRemoteProperty("CapConcurrentJrnSlp", s => s.CapConcurrentJrnSlp ? 1 : 0);

                case 8503:
                    return this.getRemoteProperty("CapConcurrentRecSlp", s => s.CapConcurrentRecSlp ? 1 : 0);

                case 8544:
                    return this.getRemoteProperty("CapSlpPresent", s => s.CapSlpPresent ? 1 : 0);

                case 8513:
                    return this.getRemoteProperty("CapJrnPresent", s => s.CapJrnPresent ? 1 : 0);

                case 8505:
                    return this.getRemoteProperty("CapJrn2Color", s => s.CapJrn2Color ? 1 : 0);

                case 8508:
                    return this.getRemoteProperty("CapJrnDwide", s => s.CapJrnDwide ? 1 : 0);

                case 8509:
                    return this.getRemoteProperty("CapJrnDwideDhigh", s => s.CapJrnDwideDhigh ? 1 : 0);

                case 8001:
                    // AsyncMode is returned as 1 or 0 like the other booleans. This method only
                    // reads values; writes to these properties are not handled here.
                    return this.getRemoteProperty("AsyncMode", s => s.AsyncMode ? 1 : 0);

                case 8002:
                    return this.getRemoteProperty("CharacterSet", s => s.CharacterSet);

                case 8005:
                    return this.getRemoteProperty("FlagWhenIdle", s => s.FlagWhenIdle ? 1 : 0);

                case 8045:
                    return this.getRemoteProperty("MapCharacterSet", s => s.MapCharacterSet ? 1 : 0);

                case 8013:
                    return this.getRemoteProperty("MapMode", s => s.MapMode);

                case 8050:
                    return this.getRemoteProperty("PageModeVerticalPosition", s => s.PageModeVerticalPosition);

                case 8507:
                    return this.getRemoteProperty("CapJrnDhigh", s => s.CapJrnDhigh ? 1 : 0);

                case 8007:
                    return this.getRemoteProperty("JrnLetterQuality", s => s.JrnLetterQuality ? 1 : 0);

                case 8527:
                    return this.getRemoteProperty("CapRecPresent", s => s.CapRecPresent ? 1 : 0);

                case 8526:
                    return this.getRemoteProperty("CapRecPapercut", s => s.CapRecPapercut ? 1 : 0);

                case 8511:
                    return this.getRemoteProperty("CapJrnItalic", s => s.CapJrnItalic ? 1 : 0);

                case 8523:
                    return this.getRemoteProperty("CapRecItalic", s => s.CapRecItalic ? 1 : 0);

                case 8531:
                    return this.getRemoteProperty("CapRecUnderline", s => s.CapRecUnderline ? 1 : 0);

                case 8514:
                    return this.getRemoteProperty("CapJrnUnderline", s => s.CapJrnUnderline ? 1 : 0);

                case 8547:
                    return this.getRemoteProperty("CapSlpUnderline", s => s.CapSlpUnderline ? 1 : 0);

                case 8541:
                    return this.getRemoteProperty("CapSlpItalic", s => s.CapSlpItalic ? 1 : 0);

                case 8530:
                    return this.getRemoteProperty("CapRecStamp", s => s.CapRecStamp ? 1 : 0);

                default:
                    // Any index with no case, for example 2, 10 or 12, ends here. The code 0x6a is
                    // stored in resultCode and 0 is returned, while resultCodeExtended is left as
                    // it was.
                    this.resultCode = 0x6a;
                    return 0;
            }
        }

        /// <summary>
        /// Applies a caller-supplied read to the remote service and shields the caller from
        /// PointOfServiceException. Only that exception type is caught, so any other exception
        /// raised by the getter or by the cast reaches the caller unchanged, and the stored result
        /// codes stay as they were.
        /// </summary>
        private int getRemoteProperty(string propertyName, Func<POSPrinterBase, int> getter)
        {
            try
            {
                // The cast to POSPrinterBase is done on every call instead of once, so the getter
                // always sees the current remoteableService object.
                return getter((POSPrinterBase) this.remoteableService);
            }
            catch (PointOfServiceException exception)
            {
                if (this.traceLogger.isActive())
                {
                    // propertyName is used as the method label of the trace entry, and both codes
                    // are logged before they are copied into the fields below.
                    this.traceLogger.Write(TraceLevel.Error, propertyName, string.Concat(new object[] { "POSException calling remotableService.", propertyName, "(), ErrorCode = ", exception.ErrorCode, " ErrorCodeExtended = ", exception.ErrorCodeExtended }));
                }
                // The failure is copied into resultCode and resultCodeExtended, so a caller that
                // checks index 6 or 7 after a failed read sees the service's error codes rather
                // than taking this 0 return as a valid value.
                this.resultCode = exception.ErrorCode;
                this.resultCodeExtended = exception.ErrorCodeExtended;
                return 0;
            }
        }
    }
}
