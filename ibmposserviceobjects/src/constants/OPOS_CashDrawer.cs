/*
 * Property index codes for a cash drawer service object. The common properties, capabilities and
 * string properties use small or 1000000-based codes, and drawer-specific ones are offset from a
 * 1000 base. The trailing members are aliases that reuse existing values under other names.
 */
namespace ibm.pos.serviceobjects.constants
{
    /// <summary>
    /// OPOS Constants according to DEG "Cash Drawer"
    /// </summary>
    public enum OPOS_CashDrawer
    {
        /// <summary>
        /// Base for the drawer-specific block: DrawerOpened is 1001 and the drawer capabilities
        /// start at 1501.
        /// </summary>
        PIDX_CASH = 1000,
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
        // Specific for CashDrawer
        PIDX_DrawerOpened = PIDX_CASH + 1,
        // Capabilities
        PIDX_CapStatus = PIDX_CASH + 501,
        /// <summary>
        /// 1000 + 502 = 1502.
        /// </summary>
        PIDX_CapStatusMultiDrawerDetect = PIDX_CASH + 502,
        // The names the service objects use
        PIDX_DeviceServiceDescription = PIDX_ServiceObjectDescription,
        PIDX_DeviceServiceVersion = PIDX_ServiceObjectVersion,
        PIDX_PhysicalDeviceDescription = PIDX_DeviceDescription,
        PIDX_PhysicalDeviceName = PIDX_DeviceName
    }
}
