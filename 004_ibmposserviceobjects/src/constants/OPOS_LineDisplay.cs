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
        PIDX_MarqueeRepeatWait = PIDX_DISP + 13, // Marquee repeat wait
        PIDX_MarqueeType = PIDX_DISP + 14, // Specifies the type of marquee display
        PIDX_MarqueeUnitWait = PIDX_DISP + 15, // Marquee scroll rate
        /// <summary>
        /// Rows (5016) and DeviceRows (5010) are separate codes.
        /// </summary>
        PIDX_Rows = PIDX_DISP + 16, // Number of rows of the device display
        PIDX_MarqueeFormat = PIDX_DISP + 17, // Marquee string scroll format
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
    }
}
