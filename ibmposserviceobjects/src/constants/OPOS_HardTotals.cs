namespace ibm.pos.serviceobjects.constants
{
    /// <summary>
    /// OPOS Constants according to DEG "Hard Totals 1.14"
    /// </summary>
    public enum OPOS_HardTotals
    {
        /// <summary>
        /// PIDX_TOT is the base for hard totals codes: 3001 to 3004 for properties and 3501 to 3503
        /// for capabilities.
        /// </summary>
        PIDX_TOT = 3000,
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
        // Specific for Hard Totals
        PIDX_FreeData = PIDX_TOT + 1, // Specifies the amount of free data storage space available, in bytes.
        PIDX_NumberOfFiles = PIDX_TOT + 2, // Specifies the number of Hard Totals files in the database.
        PIDX_TotalsSize = PIDX_TOT + 3, // Specifies the storage size of a Totals file in bytes.
        /// <summary>
        /// 3004 is the last numeric property.
        /// </summary>
        PIDX_TransactionInProgress = PIDX_TOT + 4, // Specifies the current status of tran saction processing.
        //Capabilities
        PIDX_CapErrorDetection = PIDX_TOT + 501,
        PIDX_CapSingleFile = PIDX_TOT + 502,
        PIDX_CapTransactions = PIDX_TOT + 503,
        // The names the service objects use
        PIDX_DeviceServiceDescription = PIDX_ServiceObjectDescription,
        PIDX_DeviceServiceVersion = PIDX_ServiceObjectVersion,
        PIDX_PhysicalDeviceDescription = PIDX_DeviceDescription,
        PIDX_PhysicalDeviceName = PIDX_DeviceName
    }
}
