using System;

namespace ibm.pos.serviceobjects.constants
{
    /* OPOS_MotionSensor.cs */
    public enum OPOS_MotionSensor { PIDX_MOT = 23000,  // Motion Sensor 
        /// <summary>
        /// Shared properties reuse the global numbers from OPOS_Properties, so only the
        /// device-specific ones carry the 23000 base, and a shared index can be passed through
        /// unchanged.
        /// </summary>
        PIDX_Claimed = (int)OPOS_Properties.PIDX_Claimed, // Claimed
			PIDX_DataEventEnabled = (int)OPOS_Properties.PIDX_DataEventEnabled, // DataEventEnabled
			PIDX_DeviceEnabled = (int)OPOS_Properties.PIDX_DeviceEnabled, // DeviceEnabled
			PIDX_FreezeEvents = (int)OPOS_Properties.PIDX_FreezeEvents, // FreezeEvents
			PIDX_OutputID = (int)OPOS_Properties.PIDX_OutputID, // OutputID
			PIDX_ResultCode = (int)OPOS_Properties.PIDX_ResultCode, // ResultCode
			PIDX_ResultCodeExtended = (int)OPOS_Properties.PIDX_ResultCodeExtended, // ResultCodeExtended
			PIDX_ServiceObjectVersion = (int)OPOS_Properties.PIDX_ServiceObjectVersion, // ServiceObjectVersion
			PIDX_State = (int)OPOS_Properties.PIDX_State, // State
			PIDX_AutoDisable = (int)OPOS_Properties.PIDX_AutoDisable, // AutoDisable
			PIDX_BinaryConversion = (int)OPOS_Properties.PIDX_BinaryConversion, // BinaryConversion
			PIDX_DataCount = (int)OPOS_Properties.PIDX_DataCount, // DataCount
			PIDX_PowerNotify = (int)OPOS_Properties.PIDX_PowerNotify, // PowerNotify
			PIDX_PowerState = (int)OPOS_Properties.PIDX_PowerState, // PowerState
			PIDX_CapPowerReporting = (int)OPOS_Properties.PIDX_CapPowerReporting, // CapPowerReporting
			PIDX_CapStatisticsReporting = (int)OPOS_Properties.PIDX_CapStatisticsReporting, // CapStatisticsReporting
			PIDX_CapUpdateStatistics = (int)OPOS_Properties.PIDX_CapUpdateStatistics, // CapUpdateStatistics
			PIDX_CapCompareFirmwareVersion = (int)OPOS_Properties.PIDX_CapCompareFirmwareVersion, // CapCompareFirmwareVersion
			PIDX_CapUpdateFirmware = (int)OPOS_Properties.PIDX_CapUpdateFirmware, // CapUpdateFirmware
			PIDX_CheckHealthText = (int)OPOS_Properties.PIDX_CheckHealthText, // CheckHealthText
			PIDX_DeviceDescription = (int)OPOS_Properties.PIDX_DeviceDescription, // DeviceDescription
			PIDX_DeviceName = (int)OPOS_Properties.PIDX_DeviceName, // DeviceName
			PIDX_ServiceObjectDescription = (int)OPOS_Properties.PIDX_ServiceObjectDescription, // ServiceObjectDescription
            /// <summary>
            /// Device-specific numeric properties count up from the base: 23000 + 1 = 23001 for
            /// Timeout.
            /// </summary>
            PIDX_Timeout = PIDX_MOT + 1,  // Timeout
            PIDX_Motion = PIDX_MOT + 2,  // Motion
            // The names the service objects use
            OPOS_PROP_RESULT_CODE = PIDX_ResultCode,
            OPOS_PROP_RESULT_CODE_EXTENDED = PIDX_ResultCodeExtended,
            OPOS_SPTR_PROP_BINARY_CONVERSION = PIDX_BinaryConversion,
            OPOS_SPTR_PROP_CAP_COMPARE_FIRMWARE_VERSION = PIDX_CapCompareFirmwareVersion,
            OPOS_SPTR_PROP_CAP_POWER_REPORTING = PIDX_CapPowerReporting,
            OPOS_SPTR_PROP_CAP_STATISTICS_REPORTING = PIDX_CapStatisticsReporting,
            OPOS_SPTR_PROP_CAP_UPDATE_FIRMWARE = PIDX_CapUpdateFirmware,
            OPOS_SPTR_PROP_CAP_UPDATE_STATISTICS = PIDX_CapUpdateStatistics,
            OPOS_SPTR_PROP_CHECK_HEALTH_TEXT = PIDX_CheckHealthText,
            OPOS_SPTR_PROP_CLAIMED = PIDX_Claimed,
            OPOS_SPTR_PROP_DEVICE_ENABLED = PIDX_DeviceEnabled,
            OPOS_SPTR_PROP_FREEZE_EVENTS = PIDX_FreezeEvents,
            OPOS_SPTR_PROP_MOTION = PIDX_Motion,
            OPOS_SPTR_PROP_PHYSICAL_DEVICE_DESCRIPTION = PIDX_DeviceDescription,
            OPOS_SPTR_PROP_PHYSICAL_DEVICE_NAME = PIDX_DeviceName,
            OPOS_SPTR_PROP_POWER_NOTIFY = PIDX_PowerNotify,
            OPOS_SPTR_PROP_POWER_STATE = PIDX_PowerState,
            OPOS_SPTR_PROP_SERVICE_DESCRIPTION = PIDX_ServiceObjectDescription,
            OPOS_SPTR_PROP_SERVICE_VERSION = PIDX_ServiceObjectVersion,
            OPOS_SPTR_PROP_STATE = PIDX_State,
            OPOS_SPTR_PROP_TIMEOUT = PIDX_Timeout
    };

    /* OPOS_OpenResults.cs */
    public enum OPOS_OpenResults { OPOS_ORS_NOPORT = (int)OPOS_Results.OPOSERREXT + 201,  // nenhuma porta atribuindo ao dispositivo
        /// <summary>
        /// Each open result is OPOSERREXT plus an offset, so 200 + 202 = 402 for this value.
        /// </summary>
        OPOS_ORS_NOTSUPPORTED = (int)OPOS_Results.OPOSERREXT + 202,  // o objeto de serviço suporta arquitetura de onze bits apenas
        OPOS_ORS_CONFIG = (int)OPOS_Results.OPOSERREXT + 203,  // problema as informações do dispositivo para o objeto de serviço
        /// <summary>
        /// Specific results occupy 450 through 450 + 0xFF = 705, so a code in that range is read as
        /// ORS_SPECIFIC plus a detail byte.
        /// </summary>
        OPOS_ORS_SPECIFIC = (int)OPOS_Results.OPOSERREXT + 250  // mensagem de erro no ORS_SPECIFIC + [0-0xFF]}
};

    /* OPOS_POSKeyboard.cs*/
    public enum OPOS_POSKeyboard { PIDX_KBD = 12000, // Keyboard
        /// <summary>
        /// Common properties keep their global numbers here; only the keyboard's own entries are
        /// offset from 12000.
        /// </summary>
        PIDX_Claimed = (int)OPOS_Properties.PIDX_Claimed, // Claimed
			PIDX_DataEventEnabled = (int)OPOS_Properties.PIDX_DataEventEnabled, // DataEventEnabled
			PIDX_DeviceEnabled = (int)OPOS_Properties.PIDX_DeviceEnabled, // DeviceEnabled
			PIDX_FreezeEvents = (int)OPOS_Properties.PIDX_FreezeEvents, // FreezeEvents
			PIDX_OutputID = (int)OPOS_Properties.PIDX_OutputID, // OutputID
			PIDX_ResultCode = (int)OPOS_Properties.PIDX_ResultCode, // ResultCode
			PIDX_ResultCodeExtended = (int)OPOS_Properties.PIDX_ResultCodeExtended, // ResultCodeExtended
			PIDX_ServiceObjectVersion = (int)OPOS_Properties.PIDX_ServiceObjectVersion, // ServiceObjectVersion
			PIDX_State = (int)OPOS_Properties.PIDX_State, // State
			PIDX_AutoDisable = (int)OPOS_Properties.PIDX_AutoDisable, // AutoDisable
			PIDX_BinaryConversion = (int)OPOS_Properties.PIDX_BinaryConversion, // BinaryConversion
			PIDX_DataCount = (int)OPOS_Properties.PIDX_DataCount, // DataCount
			PIDX_PowerNotify = (int)OPOS_Properties.PIDX_PowerNotify, // PowerNotify
			PIDX_PowerState = (int)OPOS_Properties.PIDX_PowerState, // PowerState
			PIDX_CapPowerReporting = (int)OPOS_Properties.PIDX_CapPowerReporting, // CapPowerReporting
			PIDX_CapStatisticsReporting = (int)OPOS_Properties.PIDX_CapStatisticsReporting, // CapStatisticsReporting
			PIDX_CapUpdateStatistics = (int)OPOS_Properties.PIDX_CapUpdateStatistics, // CapUpdateStatistics
			PIDX_CapCompareFirmwareVersion = (int)OPOS_Properties.PIDX_CapCompareFirmwareVersion, // CapCompareFirmwareVersion
			PIDX_CapUpdateFirmware = (int)OPOS_Properties.PIDX_CapUpdateFirmware, // CapUpdateFirmware
			PIDX_CheckHealthText = (int)OPOS_Properties.PIDX_CheckHealthText, // CheckHealthText
			PIDX_DeviceDescription = (int)OPOS_Properties.PIDX_DeviceDescription, // DeviceDescription
			PIDX_DeviceName = (int)OPOS_Properties.PIDX_DeviceName, // DeviceName
			PIDX_ServiceObjectDescription = (int)OPOS_Properties.PIDX_ServiceObjectDescription, // ServiceObjectDescription
            PIDX_POSKeyData = PIDX_KBD + 1,  // POSKeyData
            PIDX_EventTypes = PIDX_KBD + 2, // EventTypes
            PIDX_POSKeyEventType = PIDX_KBD + 3, // POSKeyEventType
            /// <summary>
            /// Capability properties start at base + 501, so CapKeyUp is 12501, apart from the
            /// ordinary numeric properties at base + 1 upward.
            /// </summary>
            PIDX_CapKeyUp = PIDX_KBD + 501, // CapKeyUp
            // The names the service objects use
            PIDXStr_CheckHealthText = PIDX_CheckHealthText,
            PIDXStr_DeviceServiceDescription = PIDX_ServiceObjectDescription,
            PIDXStr_PhysicalDeviceDescription = PIDX_DeviceDescription,
            PIDXStr_PhysicalDeviceName = PIDX_DeviceName,
            PIDX_DeviceServiceVersion = PIDX_ServiceObjectVersion
    };

    /* OPOS_POSPrinter.cs*/
    public enum OPOS_POSPrinter { PIDX_PTR = 8000, // Printer
        /// <summary>
        /// Common properties are aliased from OPOS_Properties; printer-specific entries are offset
        /// from 8000.
        /// </summary>
        PIDX_Claimed = (int)OPOS_Properties.PIDX_Claimed, // Claimed
			PIDX_DataEventEnabled = (int)OPOS_Properties.PIDX_DataEventEnabled, // DataEventEnabled
			PIDX_DeviceEnabled = (int)OPOS_Properties.PIDX_DeviceEnabled, // DeviceEnabled
			PIDX_FreezeEvents = (int)OPOS_Properties.PIDX_FreezeEvents, // FreezeEvents
			PIDX_OutputID = (int)OPOS_Properties.PIDX_OutputID, // OutputID
			PIDX_ResultCode = (int)OPOS_Properties.PIDX_ResultCode, // ResultCode
			PIDX_ResultCodeExtended = (int)OPOS_Properties.PIDX_ResultCodeExtended, // ResultCodeExtended
			PIDX_ServiceObjectVersion = (int)OPOS_Properties.PIDX_ServiceObjectVersion, // ServiceObjectVersion
			PIDX_State = (int)OPOS_Properties.PIDX_State, // State
			PIDX_AutoDisable = (int)OPOS_Properties.PIDX_AutoDisable, // AutoDisable
			PIDX_BinaryConversion = (int)OPOS_Properties.PIDX_BinaryConversion, // BinaryConversion
			PIDX_DataCount = (int)OPOS_Properties.PIDX_DataCount, // DataCount
			PIDX_PowerNotify = (int)OPOS_Properties.PIDX_PowerNotify, // PowerNotify
			PIDX_PowerState = (int)OPOS_Properties.PIDX_PowerState, // PowerState
			PIDX_CapPowerReporting = (int)OPOS_Properties.PIDX_CapPowerReporting, // CapPowerReporting
			PIDX_CapStatisticsReporting = (int)OPOS_Properties.PIDX_CapStatisticsReporting, // CapStatisticsReporting
			PIDX_CapUpdateStatistics = (int)OPOS_Properties.PIDX_CapUpdateStatistics, // CapUpdateStatistics
			PIDX_CapCompareFirmwareVersion = (int)OPOS_Properties.PIDX_CapCompareFirmwareVersion, // CapCompareFirmwareVersion
			PIDX_CapUpdateFirmware = (int)OPOS_Properties.PIDX_CapUpdateFirmware, // CapUpdateFirmware
			PIDX_CheckHealthText = (int)OPOS_Properties.PIDX_CheckHealthText, // CheckHealthText
			PIDX_DeviceDescription = (int)OPOS_Properties.PIDX_DeviceDescription, // DeviceDescription
			PIDX_DeviceName = (int)OPOS_Properties.PIDX_DeviceName, // DeviceName
			PIDX_ServiceObjectDescription = (int)OPOS_Properties.PIDX_ServiceObjectDescription, // ServiceObjectDescription
            /// <summary>
            /// Numeric printer properties run from 8001 to 8050 in a fixed order; changing an
            /// offset changes the index that is passed for that property.
            /// </summary>
            PIDX_AsyncMode = PIDX_PTR + 1,  // AsyncMode
            PIDX_CharacterSet = PIDX_PTR + 2, // CharacterSet
            PIDX_CoverOpen = PIDX_PTR + 3, // CoverOpen
            PIDX_ErrorStation = PIDX_PTR + 4, // ErrorStation
            PIDX_FlagWhenIdle = PIDX_PTR + 5, // FlagWhenIdle
            PIDX_JrnEmpty = PIDX_PTR + 6, // JrnEmpty
            PIDX_JrnLetterQuality = PIDX_PTR + 7, // JrnLetterQuality
            PIDX_JrnLineChars = PIDX_PTR + 8, // JrnLinChars
            PIDX_JrnLineHeight = PIDX_PTR + 9, // JrnLinHeight
            PIDX_JrnLineSpacing = PIDX_PTR + 10, // JrnLinSpacing
            PIDX_JrnLineWidth = PIDX_PTR + 11, // JrnLinWidth
            PIDX_JrnNearEnd = PIDX_PTR + 12, // JrnNearEnd
            PIDX_MapMode = PIDX_PTR + 13, // MapMode
            PIDX_RecEmpty = PIDX_PTR + 14, // RecEmpty
            PIDX_RecLetterQuality = PIDX_PTR + 15, // RecLetterQuality
            PIDX_RecLineChars = PIDX_PTR + 16, // RecLinChars
            PIDX_RecLineHeight = PIDX_PTR + 17, // RecLinHeight
            PIDX_RecLineSpacing = PIDX_PTR + 18, // RecLinSpacing
            /// <summary>
            /// The enum member name and its number define this property; the trailing text records
            /// both spellings of the property name.
            /// </summary>
            PIDX_RecLinesToPaperCut = PIDX_PTR + 19, // RecLinesNearEndToCut -> RecLinesToPaperCut
            PIDX_RecLineWidth = PIDX_PTR + 20, // RecLinWidth
            PIDX_RecNearEnd = PIDX_PTR + 21, // RecNearEnd
            PIDX_RecSidewaysMaxChars = PIDX_PTR + 22, // RecSidewaysMaxChars
            PIDX_RecSidewaysMaxLines = PIDX_PTR + 23, // RecSidewaysMaxLines
            PIDX_SlpEmpty = PIDX_PTR + 24, // SlpEmpty
            PIDX_SlpLetterQuality = PIDX_PTR + 25, // SlpLetterQuality
            PIDX_SlpLineChars = PIDX_PTR + 26, // SlpLineChars
            PIDX_SlpLineHeight = PIDX_PTR + 27, // SlpLineHeight
            PIDX_SlpLinesNearEndToEnd = PIDX_PTR + 28, // SlpLinesNearEndToEnd
            PIDX_SlpLineSpacing = PIDX_PTR + 29, // SlpLineSpacing
            PIDX_SlpLineWidth = PIDX_PTR + 30, // SlpLineWidth
            PIDX_SlpMaxLines = PIDX_PTR + 31, // SlpMaxLines
            PIDX_SlpNearEnd = PIDX_PTR + 32, // SlpNearEnd
            PIDX_SlpSidewaysMaxChars = PIDX_PTR + 33, // SlpSidewaysMaxChars
            PIDX_SlpSidewaysMaxLines = PIDX_PTR + 34, // SlpSidewaysMaxLines
            PIDX_ErrorLevel = PIDX_PTR + 35, // ErrorLevel
            PIDX_RotateSpecial = PIDX_PTR + 36, // RotateSpecial
            PIDX_CartridgeNotify = PIDX_PTR + 37, // CartridgeNotify
            PIDX_JrnCartridgeState = PIDX_PTR + 38, // JrnCartridgeState
            PIDX_JrnCurrentCartridge = PIDX_PTR + 39, // JrnCurrentCartridge
            PIDX_RecCartridgeState = PIDX_PTR + 40, // RecCartridgeState
            PIDX_RecCurrentCartridge = PIDX_PTR + 41, // RecCurrentCartridge
            PIDX_SlpPrintSide = PIDX_PTR + 42, // SlpPrintSide
            PIDX_SlpCartridgeState = PIDX_PTR + 43, // SlpCartridgeState
            PIDX_SlpCurrentCartridge = PIDX_PTR + 44, // SlpCurrentCartridge
            PIDX_MapCharacterSet = PIDX_PTR + 45, // MapCharacterSet
            PIDX_PageModeDescriptor = PIDX_PTR + 46, // PageModeDescriptor
            PIDX_PageModeHorizontalPosition = PIDX_PTR + 47, // PageModeHorizontalPosition
            PIDX_PageModePrintDirection = PIDX_PTR + 48, // PageModePrintDirection
            PIDX_PageModeStation = PIDX_PTR + 49, // PageModeStation
            PIDX_PageModeVerticalPosition = PIDX_PTR + 50, // PageModeVerticalPosition
            /// <summary>
            /// Printer capabilities use the 501 band, 8501 through 8563, to match the common Cap
            /// entries at 501 and above.
            /// </summary>
            PIDX_CapConcurrentJrnRec = PIDX_PTR + 501, // CapConcurrentJrnRec
            PIDX_CapConcurrentJrnSlp = PIDX_PTR + 502, // CapConcurrentJrnSlp
            PIDX_CapConcurrentRecSlp = PIDX_PTR + 503, // CapConcurrentRecSlp
            PIDX_CapCoverSensor = PIDX_PTR + 504, // CapCoverSensor
            PIDX_CapJrn2Color = PIDX_PTR + 505, // CapJrn2Color
            PIDX_CapJrnBold = PIDX_PTR + 506, // CapJrnBold
            PIDX_CapJrnDhigh = PIDX_PTR + 507, // CapJrnDhigh
            PIDX_CapJrnDwide = PIDX_PTR + 508, // CapJrnDwide
            PIDX_CapJrnDwideDhigh = PIDX_PTR + 509, // CapJrnDwideDhigh
            PIDX_CapJrnEmptySensor = PIDX_PTR + 510, // CapJrnEmptySensor
            PIDX_CapJrnItalic = PIDX_PTR + 511, // CapJrnItalic
            PIDX_CapJrnNearEndSensor = PIDX_PTR + 512, // CapJrnNearEndSensor
            PIDX_CapJrnPresent = PIDX_PTR + 513, // CapJrnPresent
            PIDX_CapJrnUnderline = PIDX_PTR + 514, // CapJrnUnderline
            PIDX_CapRec2Color = PIDX_PTR + 515, // CapRec2Color
            PIDX_CapRecBarCode = PIDX_PTR + 516, // CapRecBarCode
            PIDX_CapRecBitmap = PIDX_PTR + 517, // CapRecBitmap
            PIDX_CapRecBold = PIDX_PTR + 518, // CapRecBold
            PIDX_CapRecDhigh = PIDX_PTR + 519, // CapRecDhigh
            PIDX_CapRecDwide = PIDX_PTR + 520, // CapRecDwide
            PIDX_CapRecDwideDhigh = PIDX_PTR + 521, // CapRecDwideDhigh
            PIDX_CapRecEmptySensor = PIDX_PTR + 522, // CapRecEmptySensor
            PIDX_CapRecItalic = PIDX_PTR + 523, // CapRecItalic
            PIDX_CapRecLeft90 = PIDX_PTR + 524, // CapRecLeft90
            PIDX_CapRecNearEndSensor = PIDX_PTR + 525, // CapRecNearEndSensor
            PIDX_CapRecPapercut = PIDX_PTR + 526, // CapRecPapercut
            PIDX_CapRecPresent = PIDX_PTR + 527, // CapRecPresent
            PIDX_CapRecRight90 = PIDX_PTR + 528, // CapRecRight90
            PIDX_CapRecRotate180 = PIDX_PTR + 529, // CapRecRotate180
            PIDX_CapRecStamp = PIDX_PTR + 530, // CapRecStamp
            PIDX_CapRecUnderline = PIDX_PTR + 531, // CapRecUnderline
            PIDX_CapSlp2Color = PIDX_PTR + 532, // CapSlp2Color
            PIDX_CapSlpBarCode = PIDX_PTR + 533, // CapSlpBarCode
            PIDX_CapSlpBitmap = PIDX_PTR + 534, // CapSlpBitmap
            PIDX_CapSlpBold = PIDX_PTR + 535, // CapSlpBold
            PIDX_CapSlpDhigh = PIDX_PTR + 536, // CapSlpDhigh
            PIDX_CapSlpDwide = PIDX_PTR + 537, // CapSlpDwide
            PIDX_CapSlpDwideDhigh = PIDX_PTR + 538, // CapSlpDwideDhigh
            PIDX_CapSlpEmptySensor = PIDX_PTR + 539, // CapSlpEmptySensor
            PIDX_CapSlpFullslip = PIDX_PTR + 540, // CapSlpFullslip
            PIDX_CapSlpItalic = PIDX_PTR + 541, // CapSlpItalic
            PIDX_CapSlpLeft90 = PIDX_PTR + 542, // CapSlpLeft90
            PIDX_CapSlpNearEndSensor = PIDX_PTR + 543, // CapSlpNearEndSensor
            PIDX_CapSlpPresent = PIDX_PTR + 544, // CapSlpPresent
            PIDX_CapSlpRight90 = PIDX_PTR + 545, // CapSlpRight90
            PIDX_CapSlpRotate180 = PIDX_PTR + 546, // CapSlpRotate180
            PIDX_CapSlpUnderline = PIDX_PTR + 547, // CapSlpUnderline
            PIDX_CapCharacterSet = PIDX_PTR + 548, // CapCharacterSet
            PIDX_CapTransaction = PIDX_PTR + 549, // CapTransaction
            PIDX_CapJrnCartridgeSensor = PIDX_PTR + 550, // CapJrnCartridgeSensor
            PIDX_CapJrnColor = PIDX_PTR + 551, // CapJrnColor
            PIDX_CapRecCartridgeSensor = PIDX_PTR + 552, // CapRecCartridgeSensor
            PIDX_CapRecColor = PIDX_PTR + 553, // CapRecColor
            PIDX_CapRecMarkFeed = PIDX_PTR + 554, // CapRecMarkFeed
            PIDX_CapSlpBothSidesPrint = PIDX_PTR + 555, // CapSlpBothSidesPrint
            PIDX_CapSlpCartridgeSensor = PIDX_PTR + 556, // CapSlpCartridgeSensor
            PIDX_CapSlpColor = PIDX_PTR + 557, // CapSlpColor
            PIDX_CapMapCharacterSet = PIDX_PTR + 558, // CapMapCharacterSet
            PIDX_CapConcurrentPageMode = PIDX_PTR + 559, // CapConcurrentPageMode
            PIDX_CapRecPageMode = PIDX_PTR + 560, // CapRecPageMode
            PIDX_CapSlpPageMode = PIDX_PTR + 561, // CapSlpPageMode
            PIDX_CapRecRuledLine = PIDX_PTR + 562, // CapRecRuledLine
            PIDX_CapSlpRuledLine = PIDX_PTR + 563, // CapSlpRuledLine
            /// <summary>
            /// String properties add PIDX_STRING's 1000000 to the base, so CharacterSetList is 8000
            /// + 1000001 = 1008001, well clear of the numeric and capability bands.
            /// </summary>
            PIDX_CharacterSetList = PIDX_PTR + 1000001, // CharacterSetList
            PIDX_JrnLineCharsList = PIDX_PTR + 1000002, // JrnLineCharsList
            PIDX_RecLineCharsList = PIDX_PTR + 1000003, // RecLineCharsList
            PIDX_SlpLineCharsList = PIDX_PTR + 1000004, // SlpLineCharsList
            PIDX_ErrorString = PIDX_PTR + 1000005, // ErrorString
            PIDX_FontTypefaceList = PIDX_PTR + 1000006, // FontTypefaceList
            PIDX_RecBarCodeRotationList = PIDX_PTR + 1000007, // RecBarCodeRotationList
            PIDX_SlpBarCodeRotationList = PIDX_PTR + 1000008, // SlpBarCodeRotationList
            PIDX_RecBitmapRotationList = PIDX_PTR + 1000009, // RecBitmapRotationList
            PIDX_SlpBitmapRotationList = PIDX_PTR + 1000010, // SlpBitmapRotationList
            /// <summary>
            /// These two follow the same string band rule: 1008011 and 1008012.
            /// </summary>
            PIDX_PageModeArea = PIDX_PTR + 1000011,
            PIDX_PageModePrintArea = PIDX_PTR + 1000012
    };

    /* OPOS_Properties.cs */
    public enum OPOS_Properties { PIDX_NUMBER = 0,     //BASE = 0
        /// <summary>
        /// Numeric properties are indexed from 0 and string properties from 1000000; the index
        /// alone shows which kind of value a property carries.
        /// </summary>
        PIDX_STRING = 0 + 1000000,
        /// <summary>
        /// Common numeric properties take 1 to 14, and the device enums alias these exact values.
        /// </summary>
        PIDX_Claimed = 1, // Claimed
			PIDX_DataEventEnabled = 2, // DataEventEnabled
			PIDX_DeviceEnabled = 3, // DeviceEnabled
			PIDX_FreezeEvents = 4, // FreezeEvents
			PIDX_OutputID = 5, // OutputID
			PIDX_ResultCode = 6, // ResultCode
			PIDX_ResultCodeExtended = 7, // ResultCodeExtended
			PIDX_ServiceObjectVersion = 8, // ServiceObjectVersion
			PIDX_State = 9, // State
			PIDX_AutoDisable = 10, // AutoDisable
			PIDX_BinaryConversion = 11, // BinaryConversion
			PIDX_DataCount = 12, // DataCount
			PIDX_PowerNotify = 13, // PowerNotify
			PIDX_PowerState = 14, // PowerState
			/// <summary>
			/// Common capabilities begin at 501, the same offset that device capabilities add to
			/// their base.
			/// </summary>
			PIDX_CapPowerReporting = 501, // CapPowerReporting
			PIDX_CapStatisticsReporting = 502, // CapStatisticsReporting
			PIDX_CapUpdateStatistics = 503, // CapUpdateStatistics
			PIDX_CapCompareFirmwareVersion = 504, // CapCompareFirmwareVersion
			PIDX_CapUpdateFirmware = 505, // CapUpdateFirmware
			/// <summary>
			/// Common string properties sit just past PIDX_STRING, from 1000001 upward.
			/// </summary>
			PIDX_CheckHealthText = 1000001, // CheckHealthText
			PIDX_DeviceDescription = 1000002, // DeviceDescription
			PIDX_DeviceName = 1000003, // DeviceName
			PIDX_ServiceObjectDescription = 1000004, // ServiceObjectDescription
            /// <summary>
            /// Base numbers for other device classes, spaced in steps of 1000, so a class-specific
            /// property is its base plus an offset.
            /// </summary>
            PIDX_COIN = 2000,
            PIDX_SIG = 11000,
            PIDX_CHAN = 13000,
            PIDX_BB = 15000,
            PIDX_FPTR = 16000,
            PIDX_PPAD = 17000,
            PIDX_ROD = 18000,
            PIDX_CAT = 19000,
            PIDX_PCRW = 20000,
            PIDX_PWR = 21000,
            PIDX_SCRW = 24000,
            PIDX_EJ = 25000
    };

    /* OPOS_Results.cs */
    public enum OPOS_Results { OPOS_SUCCESS = 0,     //no failures have been detected.
        OPOS_E_CLOSED = 101,    //the device is not open
        OPOS_E_CLAIMED = 102,    //Open delivers this error if you specify exclusive access and the device is already claimed. For OPOS_E_CLAIMED with other methods, see the specific method descriptions.
        OPOS_E_NOTCLAIMED = 103,    //access to a device requires that the device is open and claimed; this error results when the device is not claimed. For OPOS_E_CLAIMED with specific methods, see the specific method descriptions.
        OPOS_E_NOSERVICE = 104,    //the Control object is not connected to a device/service, but some functionality is still available. OPOSERREXT (200) (200) The extended error is calculated by adding the constant OPOSERREXT (200) with an OPOS-defined value from the list that follows.
        OPOS_E_DISABLED = 105,    //an operation requiring that the device is enabled has failed because the device is disabled
        OPOS_E_ILLEGAL = 106,    //an invalid parameter or property value or an invalid combination of a device state is a failure condition.
        OPOS_E_NOHARDWARE = 107,    //the Service Object cannot communicate with the device.
        OPOS_E_OFFLINE = 108,    //the device is turned off, unplugged, or not operational.
        OPOS_E_NOEXIST = 109,    //the specified file not found.
        OPOS_E_EXISTS = 110,    //the specified file already exists.
        OPOS_E_FAILURE = 111,    //the device detects a fault.
        OPOS_E_TIMEOUT = 112,    //the operation does not complete during the time period specified by the Timeout property.
        OPOS_E_BUSY = 113,    //another process is waiting for an operation to complete and the device cannot accept a new request.
        OPOS_E_EXTENDED = 114,    //the Service Object defines an extended error
        /// <summary>
        /// OPOSERR is the base of the standard error codes, which are 101 to 114.
        /// </summary>
        OPOSERR = 100,    //OPOSERR signals an error occurred.
        /// <summary>
        /// Extended codes are OPOSERREXT plus an offset; the open results above use 200 + 201 and
        /// upward.
        /// </summary>
        OPOSERREXT = 200     //The extended error is calculated by adding the constant OPOSERREXT (200) with an OPOS-defined value from the list that follows, or it may be an ADDITIONAL UPOS-defined nonzero value that is greater than or equal to 200. ">=200"
    };

    /* OPOS_Scale.cs*/
    public enum OPOS_Scale
    {
        /// <summary>
        /// Common properties are aliased from OPOS_Properties; scale-specific entries are offset
        /// from 9000.
        /// </summary>
        PIDX_SCAL = 9000, // Scale
        PIDX_Claimed = (int)OPOS_Properties.PIDX_Claimed, // Claimed
			PIDX_DataEventEnabled = (int)OPOS_Properties.PIDX_DataEventEnabled, // DataEventEnabled
			PIDX_DeviceEnabled = (int)OPOS_Properties.PIDX_DeviceEnabled, // DeviceEnabled
			PIDX_FreezeEvents = (int)OPOS_Properties.PIDX_FreezeEvents, // FreezeEvents
			PIDX_OutputID = (int)OPOS_Properties.PIDX_OutputID, // OutputID
			PIDX_ResultCode = (int)OPOS_Properties.PIDX_ResultCode, // ResultCode
			PIDX_ResultCodeExtended = (int)OPOS_Properties.PIDX_ResultCodeExtended, // ResultCodeExtended
			PIDX_ServiceObjectVersion = (int)OPOS_Properties.PIDX_ServiceObjectVersion, // ServiceObjectVersion
			PIDX_State = (int)OPOS_Properties.PIDX_State, // State
			PIDX_AutoDisable = (int)OPOS_Properties.PIDX_AutoDisable, // AutoDisable
			PIDX_BinaryConversion = (int)OPOS_Properties.PIDX_BinaryConversion, // BinaryConversion
			PIDX_DataCount = (int)OPOS_Properties.PIDX_DataCount, // DataCount
			PIDX_PowerNotify = (int)OPOS_Properties.PIDX_PowerNotify, // PowerNotify
			PIDX_PowerState = (int)OPOS_Properties.PIDX_PowerState, // PowerState
			PIDX_CapPowerReporting = (int)OPOS_Properties.PIDX_CapPowerReporting, // CapPowerReporting
			PIDX_CapStatisticsReporting = (int)OPOS_Properties.PIDX_CapStatisticsReporting, // CapStatisticsReporting
			PIDX_CapUpdateStatistics = (int)OPOS_Properties.PIDX_CapUpdateStatistics, // CapUpdateStatistics
			PIDX_CapCompareFirmwareVersion = (int)OPOS_Properties.PIDX_CapCompareFirmwareVersion, // CapCompareFirmwareVersion
			PIDX_CapUpdateFirmware = (int)OPOS_Properties.PIDX_CapUpdateFirmware, // CapUpdateFirmware
			PIDX_CheckHealthText = (int)OPOS_Properties.PIDX_CheckHealthText, // CheckHealthText
			PIDX_DeviceDescription = (int)OPOS_Properties.PIDX_DeviceDescription, // DeviceDescription
			PIDX_DeviceName = (int)OPOS_Properties.PIDX_DeviceName, // DeviceName
			PIDX_ServiceObjectDescription = (int)OPOS_Properties.PIDX_ServiceObjectDescription, // ServiceObjectDescription
        PIDX_MaximumWeight = PIDX_SCAL + 1, // MaximumWeight
        PIDX_WeightUnits = PIDX_SCAL + 2, // WeightUnits
        /// <summary>
        /// WeightUnit and WeightUnits share 9002, so either name resolves to the same property
        /// index and the two cannot be told apart by value.
        /// </summary>
        PIDX_WeightUnit = PIDX_SCAL + 2, // WeightUnit
        PIDX_AsyncMode = PIDX_SCAL + 3, // AsyncMode
        PIDX_MaxDisplayTextChars = PIDX_SCAL + 4, // MaxDisplayTextChars
        PIDX_TareWeight = PIDX_SCAL + 5, // TareWeight
        PIDX_ScaleLiveWeight = PIDX_SCAL + 6, // ScaleLiveWeight
        PIDX_StatusNotify = PIDX_SCAL + 7, // StatusNotify
        PIDX_ZeroValid = PIDX_SCAL + 8, // ZeroValid
        /// <summary>
        /// Scale capabilities take 9501 through 9506 under the shared 501 capability offset.
        /// </summary>
        PIDX_CapDisplay = PIDX_SCAL + 501, // CapDisplay
        PIDX_CapDisplayText = PIDX_SCAL + 502, // CapDisplayText
        PIDX_CapPriceCalculating = PIDX_SCAL + 503, // CapPriceCalculating
        PIDX_CapTareWeight = PIDX_SCAL + 504, // CapTareWeight
        PIDX_CapZeroScale = PIDX_SCAL + 505, // CapZeroScale
        PIDX_CapStatusUpdate = PIDX_SCAL + 506  // CapStatusUpdate
    };

    /* OPOS_Scanner.cs */
    public enum OPOS_Scanner
    {
        /// <summary>
        /// Common properties are aliased from OPOS_Properties; scanner-specific entries are offset
        /// from 10000.
        /// </summary>
        PIDX_SCAN = 10000, // Scanner
        PIDX_Claimed = (int)OPOS_Properties.PIDX_Claimed, // Claimed
			PIDX_DataEventEnabled = (int)OPOS_Properties.PIDX_DataEventEnabled, // DataEventEnabled
			PIDX_DeviceEnabled = (int)OPOS_Properties.PIDX_DeviceEnabled, // DeviceEnabled
			PIDX_FreezeEvents = (int)OPOS_Properties.PIDX_FreezeEvents, // FreezeEvents
			PIDX_OutputID = (int)OPOS_Properties.PIDX_OutputID, // OutputID
			PIDX_ResultCode = (int)OPOS_Properties.PIDX_ResultCode, // ResultCode
			PIDX_ResultCodeExtended = (int)OPOS_Properties.PIDX_ResultCodeExtended, // ResultCodeExtended
			PIDX_ServiceObjectVersion = (int)OPOS_Properties.PIDX_ServiceObjectVersion, // ServiceObjectVersion
			PIDX_State = (int)OPOS_Properties.PIDX_State, // State
			PIDX_AutoDisable = (int)OPOS_Properties.PIDX_AutoDisable, // AutoDisable
			PIDX_BinaryConversion = (int)OPOS_Properties.PIDX_BinaryConversion, // BinaryConversion
			PIDX_DataCount = (int)OPOS_Properties.PIDX_DataCount, // DataCount
			PIDX_PowerNotify = (int)OPOS_Properties.PIDX_PowerNotify, // PowerNotify
			PIDX_PowerState = (int)OPOS_Properties.PIDX_PowerState, // PowerState
			PIDX_CapPowerReporting = (int)OPOS_Properties.PIDX_CapPowerReporting, // CapPowerReporting
			PIDX_CapStatisticsReporting = (int)OPOS_Properties.PIDX_CapStatisticsReporting, // CapStatisticsReporting
			PIDX_CapUpdateStatistics = (int)OPOS_Properties.PIDX_CapUpdateStatistics, // CapUpdateStatistics
			PIDX_CapCompareFirmwareVersion = (int)OPOS_Properties.PIDX_CapCompareFirmwareVersion, // CapCompareFirmwareVersion
			PIDX_CapUpdateFirmware = (int)OPOS_Properties.PIDX_CapUpdateFirmware, // CapUpdateFirmware
			PIDX_CheckHealthText = (int)OPOS_Properties.PIDX_CheckHealthText, // CheckHealthText
			PIDX_DeviceDescription = (int)OPOS_Properties.PIDX_DeviceDescription, // DeviceDescription
			PIDX_DeviceName = (int)OPOS_Properties.PIDX_DeviceName, // DeviceName
			PIDX_ServiceObjectDescription = (int)OPOS_Properties.PIDX_ServiceObjectDescription, // ServiceObjectDescription
        PIDX_DecodeData = PIDX_SCAN + 1, // DecodeData
        PIDX_ScanDataType = PIDX_SCAN + 2, // ScanDataType
        /// <summary>
        /// ScanData and ScanDataLabel are string properties, at 10000 + 1000001 = 1010001 and
        /// 1010002.
        /// </summary>
        PIDX_ScanData = PIDX_SCAN + 1000001, // ScanData
        PIDX_ScanDataLabel = PIDX_SCAN + 1000002  //ScanDataLabel

    };

    /* OPOS_ToneIndicator.cs */
    public enum OPOS_ToneIndicator
    {
        /// <summary>
        /// Common properties are aliased from OPOS_Properties; tone-indicator entries are offset
        /// from 14000.
        /// </summary>
        PIDX_TONE = 14000, // ToneIndicator
        PIDX_Claimed = (int)OPOS_Properties.PIDX_Claimed, // Claimed
			PIDX_DataEventEnabled = (int)OPOS_Properties.PIDX_DataEventEnabled, // DataEventEnabled
			PIDX_DeviceEnabled = (int)OPOS_Properties.PIDX_DeviceEnabled, // DeviceEnabled
			PIDX_FreezeEvents = (int)OPOS_Properties.PIDX_FreezeEvents, // FreezeEvents
			PIDX_OutputID = (int)OPOS_Properties.PIDX_OutputID, // OutputID
			PIDX_ResultCode = (int)OPOS_Properties.PIDX_ResultCode, // ResultCode
			PIDX_ResultCodeExtended = (int)OPOS_Properties.PIDX_ResultCodeExtended, // ResultCodeExtended
			PIDX_ServiceObjectVersion = (int)OPOS_Properties.PIDX_ServiceObjectVersion, // ServiceObjectVersion
			PIDX_State = (int)OPOS_Properties.PIDX_State, // State
			PIDX_AutoDisable = (int)OPOS_Properties.PIDX_AutoDisable, // AutoDisable
			PIDX_BinaryConversion = (int)OPOS_Properties.PIDX_BinaryConversion, // BinaryConversion
			PIDX_DataCount = (int)OPOS_Properties.PIDX_DataCount, // DataCount
			PIDX_PowerNotify = (int)OPOS_Properties.PIDX_PowerNotify, // PowerNotify
			PIDX_PowerState = (int)OPOS_Properties.PIDX_PowerState, // PowerState
			PIDX_CapPowerReporting = (int)OPOS_Properties.PIDX_CapPowerReporting, // CapPowerReporting
			PIDX_CapStatisticsReporting = (int)OPOS_Properties.PIDX_CapStatisticsReporting, // CapStatisticsReporting
			PIDX_CapUpdateStatistics = (int)OPOS_Properties.PIDX_CapUpdateStatistics, // CapUpdateStatistics
			PIDX_CapCompareFirmwareVersion = (int)OPOS_Properties.PIDX_CapCompareFirmwareVersion, // CapCompareFirmwareVersion
			PIDX_CapUpdateFirmware = (int)OPOS_Properties.PIDX_CapUpdateFirmware, // CapUpdateFirmware
			PIDX_CheckHealthText = (int)OPOS_Properties.PIDX_CheckHealthText, // CheckHealthText
			PIDX_DeviceDescription = (int)OPOS_Properties.PIDX_DeviceDescription, // DeviceDescription
			PIDX_DeviceName = (int)OPOS_Properties.PIDX_DeviceName, // DeviceName
			PIDX_ServiceObjectDescription = (int)OPOS_Properties.PIDX_ServiceObjectDescription, // ServiceObjectDescription
        PIDX_AsyncMode = PIDX_TONE + 1, // AsyncMode
        PIDX_Tone1Pitch = PIDX_TONE + 2, // Tone1Pitch
        PIDX_Tone1Volume = PIDX_TONE + 3, // Tone1Volume
        PIDX_Tone1Duration = PIDX_TONE + 4, // Tone1Duration
        PIDX_Tone2Pitch = PIDX_TONE + 5, // Tone2Pitch
        PIDX_Tone2Volume = PIDX_TONE + 6, // Tone2Volume
        PIDX_Tone2Duration = PIDX_TONE + 7, // Tone2Duration
        PIDX_InterToneWait = PIDX_TONE + 8, // InterToneWait
        PIDX_MelodyType = PIDX_TONE + 9, // MelodyType
        PIDX_MelodyVolume = PIDX_TONE + 10, // MelodyVolume
        /// <summary>
        /// Tone capabilities take 14501 through 14503 under the shared 501 capability offset.
        /// </summary>
        PIDX_CapPitch = PIDX_TONE + 501, // CapPitch
        PIDX_CapVolume = PIDX_TONE + 502, // CapVolume
        PIDX_CapMelody = PIDX_TONE + 503  // CapMelody

    };
}
