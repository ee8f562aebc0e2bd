namespace ibm.pos.serviceobjects.constants
{
    /// <summary>
    /// OPOS Constants according to DEG "MICR 1.14"
    /// </summary>
    public enum OPOS_MICR
    {
        /// <summary>
        /// PIDX_MICR is the base, so the numeric properties are 6001 and 6002.
        /// </summary>
        PIDX_MICR = 6000,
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
        //Specific for MICR 
        PIDX_CheckType = PIDX_MICR + 1, // Type of check device
        /// <summary>
        /// MICR CountryCode is 6002, different from the fiscal printer CountryCode (16004). Codes
        /// are only unique within one enum.
        /// </summary>
        PIDX_CountryCode = PIDX_MICR + 2, // Reporting Country Code
        // Capabilities
        PIDX_CapValidationDevice = 6501, // Strip device is INSERTION or SWIPE
        // String Type Properties
        PIDX_AccountNumber = 1006001, // Check Account Number
        PIDX_Amount = 1006002, // Amount
        PIDX_BankNumber = 1006003, // Bank Number
        PIDX_EPC = 1006004, // External Processing Code
        PIDX_RawData = 1006005, // Raw check data
        PIDX_SerialNumber = 1006006, // Check serial number
        PIDX_TransitNumber = 1006007, // Check transit number
    }
}
