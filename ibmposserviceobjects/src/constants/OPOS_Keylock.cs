namespace ibm.pos.serviceobjects.constants
{
    /// <summary>
    /// OPOS Constants according to DEG "Keylock 1.14"
    /// </summary>
    public enum OPOS_Keylock
    {
        /// <summary>
        /// PIDX_LOCK is the base, so key properties are 4001 and 4002.
        /// </summary>
        PIDX_LOCK = 4000,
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
        /// <summary>
        /// 4501, the first entry of the keylock capability block (4501 and up).
        /// </summary>
        PIDX_CapKeylockType = PIDX_LOCK + 501,
        // String Type Properties
        PIDX_CheckHealthText = 1000001,
        PIDX_DeviceDescription = 1000002,
        PIDX_DeviceName = 1000003,
        PIDX_ServiceObjectDescription = 1000004,
        //Specific for Keylock
        PIDX_ElectronicKeyValue = 1000005, // This is the data value returned from the device when a data eventis delivered
        // Device Specific Properties
        PIDX_KeyPosition = PIDX_LOCK + 1, // This is the current position of the key in the lock
        /// <summary>
        /// 4002.
        /// </summary>
        PIDX_PositionCount = PIDX_LOCK + 2, // This is the Number of distinct positions that the lock has
        // The names the service objects use
        PIDXGen_CheckHealthText = PIDX_CheckHealthText,
        PIDXGen_DeviceServiceDescription = PIDX_ServiceObjectDescription,
        PIDXGen_PhysicalDeviceName = PIDX_DeviceName,
        PIDXKeylock_ElectronicKeyValue = PIDX_ElectronicKeyValue,
        PIDX_DeviceServiceVersion = PIDX_ServiceObjectVersion,
        PIDX_PhysicalDeviceDescription = PIDX_DeviceDescription
    }
}
