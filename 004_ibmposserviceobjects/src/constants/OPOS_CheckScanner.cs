namespace ibm.pos.serviceobjects.constants
{
    /// <summary>
    /// OPOS Constants according to Device Control Extension "Check Scanner"
    /// </summary>
    public enum OPOS_CheckScanner
    {
        /// <summary>
        /// PIDX_NUMBER and PIDX_STRING are range bases, not properties. PIDX_NUMBER is 0, so it
        /// falls outside the 1-based common codes.
        /// </summary>
        PIDX_NUMBER = 0,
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
        // Specific for our object
        PIDX_CHK = 22000, // "CHK" displays the bit image of the checkon the screen. Type: Int
        PIDX_Color = 22001, // Specifies the type of front encap image. Type: Int
        PIDX_ConcurrentMICR = 22002, // This instructs the scanner/printer to concurrently print.Type: Boolean
        PIDX_CropAreaCount = 22003, // The number of crop areas.Type: Int
        PIDX_DocumentHeight = 22004, // The image vertical height, in units.Type: Int
        PIDX_DocumentWidth = 22005, // The image horizontal width, in units.Type: Int
        PIDX_FileIndex = 22006, // The file ID stored in the datavalue of the data event.Type: Int
        PIDX_ImageFormat = 22007, // Specifies the format of the image.Type: Int
        PIDX_ImageMemoryStatus = 22008, // This is the amount of memory used, as a percentage.Type: Int
        PIDX_MapMode = 22009, // Unit of measure specification for XTop, XLeft, OriginBottom, OriginRight.Type: Int
        PIDX_MaxCropAreas = 22010, // The maximum number of crop areas allowed.Type: Int
        PIDX_Quality = 22011, // Specifies the image output quality in a range of 1 to 10.Type: Int
        PIDX_RemainingImagesEstimate = 22012, // Specifies the amount of free memory available.Type: Int
        PIDX_Contrast = 22013, // The ContrastFactor property determines the image lightness/darkness.Type: Int
        // Capabilities
        PIDX_CapAutoGenerateFileID = 22501,
        PIDX_CapAutoGenerateImageTagData = 22502,
        PIDX_CapAutoSize = 22503,
        PIDX_CapColor = 22504,
        PIDX_CapConcurrentMICR = 22505,
        PIDX_CapDefineCropArea = 22506,
        PIDX_CapImageFormat = 22507,
        PIDX_CapImageTagData = 22508,
        PIDX_CapMICRDevice = 22509,
        PIDX_CapStoreImageFiles = 22510,
        PIDX_CapValidationDevice = 22511,
        PIDX_CapAutoContrast = 22512,
        PIDX_CapContrast = 22513,
        // String Type Properties
        PIDX_FileID = PIDX_STRING + 22001, // Specifies the image file identifer.Type: String
        PIDX_ImageData = PIDX_STRING + 22002, // Points to the memory location of the image data.Type: String
        PIDX_ImageTagData = PIDX_STRING + 22003, // User defined information.Type: String
        PIDX_QualityList = PIDX_STRING + 22004, // A list of the available image quality settings.Type: String
    }
}
