namespace ibm.pos.serviceobjects.constants
{
    /// <summary>
    /// OPOS Constants according to DEG "Line Display 1.14"
    /// </summary>
    public enum OPOS_LineDisplay
    {
        /// <summary>
        /// PIDX_DISP is the base. Properties are 5001 to 5025 and capabilities are 5501 to 5515.
        /// </summary>
        PIDX_DISP = 5000,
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
        PIDX_CheckHealthText = 1000001,
        PIDX_DeviceDescription = 1000002,
        PIDX_DeviceName = 1000003,
        PIDX_ServiceObjectDescription = 1000004,
        //Specific for Line Display
        PIDX_CharacterSet = PIDX_DISP + 1, // Code page associated with alphanumeric display
        /// <summary>
        /// Columns and DeviceColumns (5008) are separate codes even though they are synonyms. Both
        /// must be handled.
        /// </summary>
        PIDX_Columns = PIDX_DISP + 2, // Number of columns of the device display (synonym of DeviceColumns)
        PIDX_CurrentWindow = PIDX_DISP + 3, // Specifies the current window for advanced video displays
        PIDX_CursorColumn = PIDX_DISP + 4, // Specifies the current cursor column
        PIDX_CursorRow = PIDX_DISP + 5, // Specifies the cursor device display row
        PIDX_CursorUpdate = PIDX_DISP + 6, // Specifies the cursor display update mode
        PIDX_DeviceBrightness = PIDX_DISP + 7, // Specifies the device display brightness
        PIDX_DeviceColumns = PIDX_DISP + 8, // Number of columns of the device display
        PIDX_DeviceDescriptors = PIDX_DISP + 9, // Number of device display descriptors for alphanumeric device
        PIDX_DeviceRows = PIDX_DISP + 10, // Number of rows of the display device
        PIDX_DeviceWindows = PIDX_DISP + 11, // Number of addressable graphic device display windows for advanced video device
        PIDX_InterCharacterWait = PIDX_DISP + 12, // The intercharacter delay for horizontal marquees
        PIDX_MarqueeRepeatWait = PIDX_DISP + 14, // Marquee repeat wait
        PIDX_MarqueeType = PIDX_DISP + 15, // Specifies the type of marquee display
        PIDX_MarqueeUnitWait = PIDX_DISP + 16, // Marquee scroll rate
        /// <summary>
        /// Rows (5017) and DeviceRows (5010) are separate codes.
        /// </summary>
        PIDX_Rows = PIDX_DISP + 17, // Number of rows of the device display
        PIDX_MarqueeFormat = PIDX_DISP + 13, // Marquee string scroll format
        PIDX_BlinkRate = PIDX_DISP + 18, // Blink frequency, in milliseconds
        PIDX_CursorType = PIDX_DISP + 19, // Cursor type
        PIDX_GlyphHeight = PIDX_DISP + 20, // Number of vertical pixels required to form character
        PIDX_GlyphWidth = PIDX_DISP + 21, // Number of horizontal pixels required to form character
        PIDX_MapCharacterSet = PIDX_DISP + 22, // Enable character set mapping
        PIDX_MaximumX = PIDX_DISP + 23, // Maximum graphic addressability in the X direction
        PIDX_MaximumY = PIDX_DISP + 24, // Maximum graphic addressability in the Y direction
        PIDX_ScreenMode = PIDX_DISP + 25, // Specifies screen resolution and color mode
        // Capabilities
        PIDX_CapBlink = PIDX_DISP + 501,
        PIDX_CapBrightness = PIDX_DISP + 502,
        PIDX_CapCharacterSet = PIDX_DISP + 503,
        PIDX_CapDescriptors = PIDX_DISP + 504,
        PIDX_CapHMarquee = PIDX_DISP + 505,
        PIDX_CapICharWait = PIDX_DISP + 506,
        PIDX_CapVMarquee = PIDX_DISP + 507,
        PIDX_CapBlinkRate = PIDX_DISP + 508,
        PIDX_CapCursorType = PIDX_DISP + 509,
        PIDX_CapCustomGlyph = PIDX_DISP + 510,
        PIDX_CapReadBack = PIDX_DISP + 511,
        PIDX_CapReverse = PIDX_DISP + 512,
        PIDX_CapBitmap = PIDX_DISP + 513,
        PIDX_CapMapCharacterSet = PIDX_DISP + 514,
        /// <summary>
        /// The last capability, 5515.
        /// </summary>
        PIDX_CapScreenMode = PIDX_DISP + 515,
        // String Type Properties
        PIDX_CharacterSetList = 1005001, // Enumerates supported character sets
        PIDX_CustomGlyphList = 1005002, // Enumerates user defined character sets
        PIDX_ScreenModeList = 1005003, // Enumerates character sets which are supported by the device
        // The names the service objects use
        OPOS_PIDXT_CHARACTER_SET_LIST = PIDX_CharacterSetList,
        OPOS_PIDXT_CHECK_HEALTH_TEXT = PIDX_CheckHealthText,
        OPOS_PIDXT_CUSTOM_GLYPH_LIST = PIDX_CustomGlyphList,
        OPOS_PIDXT_DEVICE_SERVICE_DESCRIPTION = PIDX_ServiceObjectDescription,
        OPOS_PIDXT_PHYSICAL_DEVICE_DESCRIPTION = PIDX_DeviceDescription,
        OPOS_PIDXT_PHYSICAL_DEVICE_NAME = PIDX_DeviceName,
        OPOS_PIDXT_SCREEN_MODE_LIST = PIDX_ScreenModeList,
        OPOS_PIDX_BINARY_CONVERSION = PIDX_BinaryConversion,
        OPOS_PIDX_BLINK_RATE = PIDX_BlinkRate,
        OPOS_PIDX_CAP_BITMAP = PIDX_CapBitmap,
        OPOS_PIDX_CAP_BLINK = PIDX_CapBlink,
        OPOS_PIDX_CAP_BLINK_RATE = PIDX_CapBlinkRate,
        OPOS_PIDX_CAP_BRIGHTNESS = PIDX_CapBrightness,
        OPOS_PIDX_CAP_CHARACTER_SET = PIDX_CapCharacterSet,
        OPOS_PIDX_CAP_COMPARE_FIRMWARE_VERSION = PIDX_CapCompareFirmwareVersion,
        OPOS_PIDX_CAP_CURSOR_TYPE = PIDX_CapCursorType,
        OPOS_PIDX_CAP_CUSTOM_GLYPH = PIDX_CapCustomGlyph,
        OPOS_PIDX_CAP_DESCRIPTORS = PIDX_CapDescriptors,
        OPOS_PIDX_CAP_H_MARQUEE = PIDX_CapHMarquee,
        OPOS_PIDX_CAP_I_CHAR_WAIT = PIDX_CapICharWait,
        OPOS_PIDX_CAP_MAP_CHARACTER_SET = PIDX_CapMapCharacterSet,
        OPOS_PIDX_CAP_POWER_REPORTING = PIDX_CapPowerReporting,
        OPOS_PIDX_CAP_READ_BACK = PIDX_CapReadBack,
        OPOS_PIDX_CAP_REVERSE = PIDX_CapReverse,
        OPOS_PIDX_CAP_SCREEN_MODE = PIDX_CapScreenMode,
        OPOS_PIDX_CAP_STATISTICS_REPORTING = PIDX_CapStatisticsReporting,
        OPOS_PIDX_CAP_UPDATE_FIRMWARE = PIDX_CapUpdateFirmware,
        OPOS_PIDX_CAP_UPDATE_STATISTICS = PIDX_CapUpdateStatistics,
        OPOS_PIDX_CAP_V_MARQUEE = PIDX_CapVMarquee,
        OPOS_PIDX_CHARACTER_SET = PIDX_CharacterSet,
        OPOS_PIDX_CLAIMED = PIDX_Claimed,
        OPOS_PIDX_COLUMNS = PIDX_Columns,
        OPOS_PIDX_CURRENT_WINDOW = PIDX_CurrentWindow,
        OPOS_PIDX_CURSOR_COLUMN = PIDX_CursorColumn,
        OPOS_PIDX_CURSOR_ROW = PIDX_CursorRow,
        OPOS_PIDX_CURSOR_TYPE = PIDX_CursorType,
        OPOS_PIDX_CURSOR_UPDATE = PIDX_CursorUpdate,
        OPOS_PIDX_DEVICE_BRIGHTNESS = PIDX_DeviceBrightness,
        OPOS_PIDX_DEVICE_COLUMNS = PIDX_DeviceColumns,
        OPOS_PIDX_DEVICE_DESCRIPTORS = PIDX_DeviceDescriptors,
        OPOS_PIDX_DEVICE_ENABLED = PIDX_DeviceEnabled,
        OPOS_PIDX_DEVICE_ROWS = PIDX_DeviceRows,
        OPOS_PIDX_DEVICE_SERVICE_VERSION = PIDX_ServiceObjectVersion,
        OPOS_PIDX_DEVICE_WINDOWS = PIDX_DeviceWindows,
        OPOS_PIDX_FREEZE_EVENTS = PIDX_FreezeEvents,
        OPOS_PIDX_GLYPH_HEIGHT = PIDX_GlyphHeight,
        OPOS_PIDX_GLYPH_WIDTH = PIDX_GlyphWidth,
        OPOS_PIDX_INTER_CHARACTER_WAIT = PIDX_InterCharacterWait,
        OPOS_PIDX_MAP_CHARACTER_SET = PIDX_MapCharacterSet,
        OPOS_PIDX_MARQUEE_FORMAT = PIDX_MarqueeFormat,
        OPOS_PIDX_MARQUEE_REPEAT_WAIT = PIDX_MarqueeRepeatWait,
        OPOS_PIDX_MARQUEE_TYPE = PIDX_MarqueeType,
        OPOS_PIDX_MARQUEE_UNIT_WAIT = PIDX_MarqueeUnitWait,
        OPOS_PIDX_MAXIMUM_X = PIDX_MaximumX,
        OPOS_PIDX_MAXIMUM_Y = PIDX_MaximumY,
        OPOS_PIDX_POWER_NOTIFY = PIDX_PowerNotify,
        OPOS_PIDX_POWER_STATE = PIDX_PowerState,
        OPOS_PIDX_RESULT_CODE = PIDX_ResultCode,
        OPOS_PIDX_RESULT_CODE_EXTENDED = PIDX_ResultCodeExtended,
        OPOS_PIDX_ROWS = PIDX_Rows,
        OPOS_PIDX_SCREEN_MODE = PIDX_ScreenMode,
        OPOS_PIDX_STATE = PIDX_State
    }
}
