namespace ibm.pos.serviceobjects.constants
{
    /// <summary>
    /// OPOS Constants according to DEG "Electronic Journal 1.14"
    /// </summary>
    public enum OPOS_ElectronicJournal
    {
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
        //Specific for EJ
        PIDX_AsyncMode = 25001, // Specifies the asynchronous execution of method(Boolean).
        PIDX_FlagWhenIdle = 25002, // Indicates when to fire the StatusUpdateEvent(Boolean).
        PIDX_MediumIsAvailable = 25003, // Specifies whether or not a medium is mounted(Boolean).
        PIDX_Station = 25004, // Receipt or Slip(Int).
        PIDX_StorageEnabled = 25005, // Enables data storage in the internal storage(Boolean).
        PIDX_Suspended = 25006, // Suspends current spool mode execution(Boolean).
        PIDX_WaterMark = 25007, // Specifies that the image is output darkly(Boolean).
        // Capabilities
        PIDX_CapAddMarker = 25501,
        PIDX_CapErasableMedium = 25502,
        PIDX_CapInitializeMedium = 25503,
        PIDX_CapMediumIsAvailable = 25504,
        PIDX_CapPrintContent = 25505,
        PIDX_CapPrintContentFile = 25506,
        PIDX_CapRetrieveCurrentMarker = 25507,
        PIDX_CapRetrieveMarker = 25508,
        PIDX_CapRetrieveMarkerByDateTime = 25509,
        PIDX_CapRetrieveMarkersDateTime = 25510,
        PIDX_CapStation = 25511,
        PIDX_CapStorageEnabled = 25512,
        PIDX_CapSuspendPrintContent = 25513,
        PIDX_CapSuspendQueryContent = 25514,
        PIDX_CapWaterMark = 25515,
        // String Type Properties
        PIDX_MediumID = 1025001, // Specifies medium identifier, WORM:only for internal storage
    }
}
