namespace ibm.pos.serviceobjects.constants
{
    /// <summary>
    /// OPOS Constants according to ÐEG "Fiscal Printer 1.14"
    /// </summary>
    public enum OPOS_FiscalPrinter
    {
        /// <summary>
        /// PIDX_NUMBER, PIDX_FPTR and PIDX_STRING are bases, not properties.
        /// </summary>
        PIDX_NUMBER = 0,
        PIDX_FPTR = 16000,
        PIDX_STRING = 1000000,
        // Common properties
        PIDX_Claimed = 1,
        PIDX_DataEventEnabled = 2,
        PIDX_DeviceEnabled = 3,
        PIDX_FreezeEvents = 4,
        PIDX_OutputID = 5,
        PIDX_ResultCode = 6,
        PIDX_ResultCodeExtended = 7,
        PIDX_ServiceObjectVersion = 8,
        PIDX_State = 9,
        // Device Dependen properties
        PIDX_AutoDisable = 10,
        PIDX_BinaryConversion = 11,
        PIDX_DataCount = 12,
        PIDX_PowerNotify = 13,
        PIDX_PowerState = 14,
        // Capabilities
        PIDX_CapPowerReporting = 501,
        PIDX_CapStatisticsReporting = 502,
        PIDX_CapUpdateStatistics = 503,
        PIDX_CapCompareFirmwareVersion = 504,
        PIDX_CapUpdateFirmware = 505,
        // String Type Properties
        PIDX_CheckHealthText = PIDX_STRING + 1,
        PIDX_DeviceDescription = PIDX_STRING + 2,
        PIDX_DeviceName = PIDX_STRING + 3,
        PIDX_ServiceObjectDescription = PIDX_STRING + 4,
        //Specific for FP 
        PIDX_AmountDecimalPlace = PIDX_FPTR, // Specifies the location of the decimal place in Total.
        /// <summary>
        /// The obsolete plural form keeps its own code, 16001, so that both names stay readable.
        /// </summary>
        PIDX_AmountDecimalPlaces = PIDX_FPTR + 1, // (OBSOLETE) Specifies the location of the decimal place in Total.
        PIDX_AsyncMode = PIDX_FPTR + 2, // Specifies the mode for asynchronously executed methods.
        PIDX_CheckTotal = PIDX_FPTR + 3, // Indicates that Total reflects the expected tendered turn-in amount.
        PIDX_CountryCode = PIDX_FPTR + 4, // Specifies the code for the country imprinting the fiscal receipt.
        PIDX_CoverOpen = PIDX_FPTR + 5, // Reports whether or not the printer cover is open.
        PIDX_DayOpened = PIDX_FPTR + 6, // Specifies the state of the day.
        PIDX_DescriptionLength = PIDX_FPTR + 7, // Specifies the maximum description length.
        PIDX_DuplicateReceipt = PIDX_FPTR + 8, // Specifies that receipt is a duplicate.
        PIDX_ErrorLevel = PIDX_FPTR + 9, // Specifies the severity of the printer error.
        PIDX_ErrorOutID = PIDX_FPTR + 10, // If ResultCode is OPOS_E_EXTENDED, and ResultCodeExtended is OPOS_EFPTR_WORD_NOT_ALLOWED, this property specifies the value of the OutputID parameter that was passed to printFiscalDocumentLine which specifies the parameter containing the invalid word.
        PIDX_ErrorState = PIDX_FPTR + 11, // Specifies the printer state if an error occurred.
        PIDX_ErrorStation = PIDX_FPTR + 12, // Specifies the printer station where the error occurred.
        PIDX_FlagWhenIdle = PIDX_FPTR + 13, // This property determines whether or not the StatusUpdateEvent is fired when an asynchronous process is idle.
        PIDX_JrnEmpty = PIDX_FPTR + 14, // Reports the state of the journal paper.
        PIDX_JrnNearEnd = PIDX_FPTR + 15, // Reports the near end of journal paper status.
        PIDX_MessageLength = PIDX_FPTR + 16, // Specifies the maximum message length for the MessageType.
        PIDX_NumHeaderLines = PIDX_FPTR + 17, // (OBSOLETE) Specifies the number of header lines currently set.
        PIDX_NumTrailerLines = PIDX_FPTR + 18, // (OBSOLETE) Specifies the number of trailer lines currently set.
        PIDX_NumVatRates = PIDX_FPTR + 19, // Specifies the maximum number of VAT entries that may be set.
        PIDX_PrinterState = PIDX_FPTR + 20, // Specifies the state of the fiscal printer.
        PIDX_QuantityDecimalPlaces = PIDX_FPTR + 21, // Specifies the location of the decimal place in Quantity parameters.
        PIDX_QuantityLength = PIDX_FPTR + 22, // Specifies the maximum Quantity length.
        PIDX_RecEmpty = PIDX_FPTR + 23, // Reports the receipt paper out status.
        PIDX_RecNearEnd = PIDX_FPTR + 24, // Reports the near end of receipt paper status.
        PIDX_RemainingFiscalMemory = PIDX_FPTR + 25, // Specifies the available space remaining in the fiscal memory, in days.
        PIDX_SlpEmpty = PIDX_FPTR + 26, // Reports the slip paper out status.
        PIDX_SlpNearEnd = PIDX_FPTR + 27, // Reports the near end of slip paper status.
        PIDX_SlipSelection = PIDX_FPTR + 28, // Specifies the selected print sheet for output.
        PIDX_TrainingModeActive = PIDX_FPTR + 29, // Reports whether the printer has training mode activated.
        /// <summary>
        /// Entries from here to 16036 come after the older block and must keep their values. Add
        /// new numeric properties after 16036.
        /// </summary>
        PIDX_ActualCurrency = PIDX_FPTR + 30, // The the currency of the total amount.
        PIDX_ContractorId = PIDX_FPTR + 31, // The used role of the contractor - seller or buyer.
        PIDX_DateType = PIDX_FPTR + 32, // The type of a date.
        PIDX_FiscalReceiptStation = PIDX_FPTR + 33, // This property indicates the station for the fiscal receipt.
        PIDX_FiscalReceiptType = PIDX_FPTR + 34, // This property indicates the type for the fiscal receipt.
        PIDX_MessageType = PIDX_FPTR + 35, // Specifes the message type.
        PIDX_TotalizerType = PIDX_FPTR + 36, // Specifes the type of totalizer.
        // Capabilities
        PIDX_CapAdditionalLines = PIDX_FPTR + 501,
        PIDX_CapAmountAdjustment = PIDX_FPTR + 502,
        PIDX_CapAmountNotPaid = PIDX_FPTR + 503,
        PIDX_CapCheckTotal = PIDX_FPTR + 504,
        PIDX_CapCoverSensor = PIDX_FPTR + 505,
        PIDX_CapDoubleWidth = PIDX_FPTR + 506,
        PIDX_CapDuplicateReceipt = PIDX_FPTR + 507,
        PIDX_CapFixedOutput = PIDX_FPTR + 508,
        PIDX_CapHasVatTable = PIDX_FPTR + 509,
        PIDX_CapIndependentHeader = PIDX_FPTR + 510,
        PIDX_CapItemList = PIDX_FPTR + 511,
        PIDX_CapJrnEmptySensor = PIDX_FPTR + 512,
        PIDX_CapJrnNearEndSensor = PIDX_FPTR + 513,
        PIDX_CapJrnPresent = PIDX_FPTR + 514,
        PIDX_CapNonFiscalMode = PIDX_FPTR + 515,
        PIDX_CapOrderAdjustmentFirst = PIDX_FPTR + 516,
        PIDX_CapPercentAdjustment = PIDX_FPTR + 517,
        PIDX_CapPositiveAdjustment = PIDX_FPTR + 518,
        PIDX_CapPowerLossReport = PIDX_FPTR + 519,
        PIDX_CapPredefinedPaymentLines = PIDX_FPTR + 520,
        PIDX_CapReceiptNotPaid = PIDX_FPTR + 521,
        PIDX_CapRecEmptySensor = PIDX_FPTR + 522,
        PIDX_CapRecNearEndSensor = PIDX_FPTR + 523,
        PIDX_CapRecPresent = PIDX_FPTR + 524,
        PIDX_CapRemainingFiscalMemory = PIDX_FPTR + 525,
        PIDX_CapReservedWord = PIDX_FPTR + 526,
        PIDX_CapSetHeader = PIDX_FPTR + 527,
        PIDX_CapSetPOSID = PIDX_FPTR + 528,
        PIDX_CapSetStoreFiscalID = PIDX_FPTR + 529,
        PIDX_CapSetTrailer = PIDX_FPTR + 530,
        PIDX_CapSetVatTable = PIDX_FPTR + 531,
        PIDX_CapSlpEmptySensor = PIDX_FPTR + 532,
        PIDX_CapSlpFiscalDocument = PIDX_FPTR + 533,
        PIDX_CapSlpFullSlip = PIDX_FPTR + 534,
        PIDX_CapSlpNearEndSensor = PIDX_FPTR + 535,
        PIDX_CapSlpPresent = PIDX_FPTR + 536,
        PIDX_CapSlpValidation = PIDX_FPTR + 537,
        PIDX_CapSubAmountAdjustment = PIDX_FPTR + 538,
        PIDX_CapSubPercentAdjustment = PIDX_FPTR + 539,
        PIDX_CapSubtotal = PIDX_FPTR + 540,
        PIDX_CapTrainingMode = PIDX_FPTR + 541,
        PIDX_CapValidateJournal = PIDX_FPTR + 542,
        PIDX_CapXReport = PIDX_FPTR + 543,
        PIDX_CapAdditionalHeader = PIDX_FPTR + 544,
        PIDX_CapAdditionalTrailer = PIDX_FPTR + 545,
        PIDX_CapChangeDue = PIDX_FPTR + 546,
        PIDX_CapEmptyReceiptIsVoidable = PIDX_FPTR + 547,
        PIDX_CapFiscalReceiptStation = PIDX_FPTR + 548,
        PIDX_CapFiscalReceiptType = PIDX_FPTR + 549,
        PIDX_CapMultiContractor = PIDX_FPTR + 550,
        PIDX_CapOnlyVoidLastItem = PIDX_FPTR + 551,
        PIDX_CapPackageAdjustment = PIDX_FPTR + 552,
        PIDX_CapPostPreLine = PIDX_FPTR + 553,
        PIDX_CapSetCurrency = PIDX_FPTR + 554,
        PIDX_CapTotalizerType = PIDX_FPTR + 555,
        /// <summary>
        /// The highest capability, 16556. New capabilities would start at 16557.
        /// </summary>
        PIDX_CapPositiveSubtotalAdjustment=PIDX_FPTR+556,
        // String Type Properties
        PIDX_ErrorString = PIDX_STRING + 16001, // Specifies additional details about the error.
        PIDX_PredefinedPaymentLines = PIDX_STRING + 16002, // (OBSOLETE) Specifies the currently set predefined payment lines.
        PIDX_ReservedWord = PIDX_STRING + 16003, // Specifies reserved word string.
        PIDX_AdditionalHeader = PIDX_STRING + 16004, // Specifies the currently set additional header.
        PIDX_AdditionalTrailer = PIDX_STRING + 16005, // Specifies the currently set additional trailer.
        PIDX_ChangeDue = PIDX_STRING + 16006, // Specifies the change due string.
        PIDX_PostLine = PIDX_STRING + 16007, // Specifies a one-line footer string that is printed after the payment description will be added
        PIDX_PreLine = PIDX_STRING + 16008, // Specifies a one-line header string that is printed before the payment description will be added.
        // The names the service objects use
        OPOS_PROP_ACTUALCURRENCY = PIDX_ActualCurrency,
        OPOS_PROP_AMOUNTDECIMALPLACE = PIDX_AmountDecimalPlace,
        OPOS_PROP_AMOUNTDECIMALPLACES = PIDX_AmountDecimalPlaces,
        OPOS_PROP_ASYNCMODE = PIDX_AsyncMode,
        OPOS_PROP_BINCONVERSION = PIDX_BinaryConversion,
        OPOS_PROP_CAPADDITIONALHEADER = PIDX_CapAdditionalHeader,
        OPOS_PROP_CAPADDITIONALLINES = PIDX_CapAdditionalLines,
        OPOS_PROP_CAPAMOUNTADJUSTMENT = PIDX_CapAmountAdjustment,
        OPOS_PROP_CAPCHANGEDUE = PIDX_CapChangeDue,
        OPOS_PROP_CAPCHECKTOTAL = PIDX_CapCheckTotal,
        OPOS_PROP_CAPCOMPAREFIRMWAREVERSION = PIDX_CapCompareFirmwareVersion,
        OPOS_PROP_CAPDOUBLEWIDTH = PIDX_CapDoubleWidth,
        OPOS_PROP_CAPDUPLICATERECEIPT = PIDX_CapDuplicateReceipt,
        OPOS_PROP_CAPJRNPRESENT = PIDX_CapJrnPresent,
        OPOS_PROP_CAPNONFISCALMODE = PIDX_CapNonFiscalMode,
        OPOS_PROP_CAPPACKAGEADJUSTMENT = PIDX_CapPackageAdjustment,
        OPOS_PROP_CAPPREDEFINEDPAYMENTLINES = PIDX_CapPredefinedPaymentLines,
        OPOS_PROP_CAPRECPRESENT = PIDX_CapRecPresent,
        OPOS_PROP_CAPREMAININGFISCALMEMORY = PIDX_CapRemainingFiscalMemory,
        OPOS_PROP_CAPRESERVEDWORD = PIDX_CapReservedWord,
        OPOS_PROP_CAPSETPOSID = PIDX_CapSetPOSID,
        OPOS_PROP_CAPSETTRAILER = PIDX_CapSetTrailer,
        OPOS_PROP_CAPSLPEMPTYSENSOR = PIDX_CapSlpEmptySensor,
        OPOS_PROP_CAPSLPFULLSLIP = PIDX_CapSlpFullSlip,
        OPOS_PROP_CAPSLPNEAREND = PIDX_CapSlpNearEndSensor,
        OPOS_PROP_CAPSLPPRESENT = PIDX_CapSlpPresent,
        OPOS_PROP_CAPSLPVALIDATION = PIDX_CapSlpValidation,
        OPOS_PROP_CAPTRAININGMODE = PIDX_CapTrainingMode,
        OPOS_PROP_CAP_ADDITIONAL_TRAILER = PIDX_CapAdditionalTrailer,
        OPOS_PROP_CAP_AMOUNT_NOT_PAID = PIDX_CapAmountNotPaid,
        OPOS_PROP_CAP_COVER_SENSOR = PIDX_CapCoverSensor,
        OPOS_PROP_CAP_EMPTY_RECEIPT_IS_VOIDABLE = PIDX_CapEmptyReceiptIsVoidable,
        OPOS_PROP_CAP_FISCAL_RECEIPT_STATION = PIDX_CapFiscalReceiptStation,
        OPOS_PROP_CAP_FISCAL_RECEIPT_TYPE = PIDX_CapFiscalReceiptType,
        OPOS_PROP_CAP_FIXED_OUTPUT = PIDX_CapFixedOutput,
        OPOS_PROP_CAP_HAS_VAT_TABLE = PIDX_CapHasVatTable,
        OPOS_PROP_CAP_INDEPENDENT_HEADER = PIDX_CapIndependentHeader,
        OPOS_PROP_CAP_ITEM_LIST = PIDX_CapItemList,
        OPOS_PROP_CAP_JRN_EMPTY_SENSOR = PIDX_CapJrnEmptySensor,
        OPOS_PROP_CAP_JRN_NEAR_END_SENSOR = PIDX_CapJrnNearEndSensor,
        OPOS_PROP_CAP_MULTI_CONTRACTOR = PIDX_CapMultiContractor,
        OPOS_PROP_CAP_ONLY_VOID_LAST_ITEM = PIDX_CapOnlyVoidLastItem,
        OPOS_PROP_CAP_ORDER_ADJUSTMENT_FIRST = PIDX_CapOrderAdjustmentFirst,
        OPOS_PROP_CAP_PERCENT_ADJUSTMENT = PIDX_CapPercentAdjustment,
        OPOS_PROP_CAP_POSITIVE_ADJUSTMENT = PIDX_CapPositiveAdjustment,
        OPOS_PROP_CAP_POSITIVE_SUBTOTAL_ADJUSTMENT = PIDX_CapPositiveSubtotalAdjustment,
        OPOS_PROP_CAP_POST_PRE_LINE = PIDX_CapPostPreLine,
        OPOS_PROP_CAP_POWER_LOSS_REPORT = PIDX_CapPowerLossReport,
        OPOS_PROP_CAP_POWER_REPORTING = PIDX_CapPowerReporting,
        OPOS_PROP_CAP_RECEIPT_NOT_PAID = PIDX_CapReceiptNotPaid,
        OPOS_PROP_CAP_REC_EMPTY_SENSOR = PIDX_CapRecEmptySensor,
        OPOS_PROP_CAP_REC_NEAR_END_SENSOR = PIDX_CapRecNearEndSensor,
        OPOS_PROP_CAP_SETSTOREFISCALID = PIDX_CapSetStoreFiscalID,
        OPOS_PROP_CAP_SET_CURRENCY = PIDX_CapSetCurrency,
        OPOS_PROP_CAP_SET_HEADER = PIDX_CapSetHeader,
        OPOS_PROP_CAP_SET_VAT_TABLE = PIDX_CapSetVatTable,
        OPOS_PROP_CAP_SLP_FISCAL_DOCUMENT = PIDX_CapSlpFiscalDocument,
        OPOS_PROP_CAP_STATISTICSREPORTING = PIDX_CapStatisticsReporting,
        OPOS_PROP_CAP_SUBTOTAL = PIDX_CapSubtotal,
        OPOS_PROP_CAP_SUBTOTAL_AMOUNT_ADJUSTMENT = PIDX_CapSubAmountAdjustment,
        OPOS_PROP_CAP_SUB_PERCENT_ADJUSTMENT = PIDX_CapSubPercentAdjustment,
        OPOS_PROP_CAP_TOTALIZER_TYPE = PIDX_CapTotalizerType,
        OPOS_PROP_CAP_UPDATE_FIRMWARE = PIDX_CapUpdateFirmware,
        OPOS_PROP_CAP_UPDATE_STATISTICS = PIDX_CapUpdateStatistics,
        OPOS_PROP_CAP_VALIDATE_JOURNAL = PIDX_CapValidateJournal,
        OPOS_PROP_CAP_X_REPORT = PIDX_CapXReport,
        OPOS_PROP_CHECKTOTAL = PIDX_CheckTotal,
        OPOS_PROP_CLAIMED = PIDX_Claimed,
        OPOS_PROP_CONTRACTORID = PIDX_ContractorId,
        OPOS_PROP_COUNTRYCODE = PIDX_CountryCode,
        OPOS_PROP_COVEROPEN = PIDX_CoverOpen,
        OPOS_PROP_DATETYPE = PIDX_DateType,
        OPOS_PROP_DAYOPENED = PIDX_DayOpened,
        OPOS_PROP_DESCRIPTIONLENGTH = PIDX_DescriptionLength,
        OPOS_PROP_DEVICEENABLED = PIDX_DeviceEnabled,
        OPOS_PROP_DEVICESERVICEVERSION = PIDX_ServiceObjectVersion,
        OPOS_PROP_DUPLICATERECEIPT = PIDX_DuplicateReceipt,
        OPOS_PROP_ERRORLEVEL = PIDX_ErrorLevel,
        OPOS_PROP_ERROROUTID = PIDX_ErrorOutID,
        OPOS_PROP_ERRORSTATE = PIDX_ErrorState,
        OPOS_PROP_ERRORSTATION = PIDX_ErrorStation,
        OPOS_PROP_FISCALRECEIPTSTATION = PIDX_FiscalReceiptStation,
        OPOS_PROP_FISCALRECEIPTTYPE = PIDX_FiscalReceiptType,
        OPOS_PROP_FLAGWHENIDLE = PIDX_FlagWhenIdle,
        OPOS_PROP_FREEZEEVENTS = PIDX_FreezeEvents,
        OPOS_PROP_JRNEMPTY = PIDX_JrnEmpty,
        OPOS_PROP_JRNNEAREND = PIDX_JrnNearEnd,
        OPOS_PROP_MESSAGELENGTH = PIDX_MessageLength,
        OPOS_PROP_MESSAGETYPE = PIDX_MessageType,
        OPOS_PROP_NUMHEADERLINES = PIDX_NumHeaderLines,
        OPOS_PROP_NUMTRAILERLINES = PIDX_NumTrailerLines,
        OPOS_PROP_NUMVATRATES = PIDX_NumVatRates,
        OPOS_PROP_OUTPUTID = PIDX_OutputID,
        OPOS_PROP_POWERNOTIFY = PIDX_PowerNotify,
        OPOS_PROP_POWERSTATE = PIDX_PowerState,
        OPOS_PROP_PRINTERSTATE = PIDX_PrinterState,
        OPOS_PROP_QUANTITYDECIMALPLACES = PIDX_QuantityDecimalPlaces,
        OPOS_PROP_QUANTITYLENGTH = PIDX_QuantityLength,
        OPOS_PROP_RECEMPTY = PIDX_RecEmpty,
        OPOS_PROP_RECNEAREND = PIDX_RecNearEnd,
        OPOS_PROP_REMAININGFISCALMEMORY = PIDX_RemainingFiscalMemory,
        OPOS_PROP_RESULTCODE = PIDX_ResultCode,
        OPOS_PROP_RESULTCODEEXTENDED = PIDX_ResultCodeExtended,
        OPOS_PROP_SLIPSELECTION = PIDX_SlipSelection,
        OPOS_PROP_SLPEMPTY = PIDX_SlpEmpty,
        OPOS_PROP_SLPNEAREND = PIDX_SlpNearEnd,
        OPOS_PROP_STATE = PIDX_State,
        OPOS_PROP_TOTALIZERTYPE = PIDX_TotalizerType,
        OPOS_PROP_TRAININGMODEACTIVE = PIDX_TrainingModeActive,
        PIDXFptr_AdditionalHeader = PIDX_AdditionalHeader,
        PIDXFptr_AdditionalTrailer = PIDX_AdditionalTrailer,
        PIDXFptr_ChangeDue = PIDX_ChangeDue,
        PIDXFptr_PostLine = PIDX_PostLine,
        PIDXFptr_PreLine = PIDX_PreLine,
        PIDXS_AdditionalHeader = PIDX_AdditionalHeader,
        PIDXS_AdditionalTrailer = PIDX_AdditionalTrailer,
        PIDXS_ChangeDue = PIDX_ChangeDue,
        PIDXS_CheckHealthText = PIDX_CheckHealthText,
        PIDXS_DeviceServiceDescription = PIDX_ServiceObjectDescription,
        PIDXS_ErrorString = PIDX_ErrorString,
        PIDXS_PhysicalDeviceDescription = PIDX_DeviceDescription,
        PIDXS_PhysicalDeviceName = PIDX_DeviceName,
        PIDXS_PostLine = PIDX_PostLine,
        PIDXS_PreLine = PIDX_PreLine,
        PIDXS_PredefinedPaymentLines = PIDX_PredefinedPaymentLines,
        PIDXS_ReservedWord = PIDX_ReservedWord
    }
}
