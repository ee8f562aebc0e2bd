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
        // The names the service objects use
        OPOS_PROP_AUTODISABLE = PIDX_AutoDisable,
        OPOS_PROP_BINARYCONVERSION = PIDX_BinaryConversion,
        OPOS_PROP_CAPAUTOCONTRAST = PIDX_CapAutoContrast,
        OPOS_PROP_CAPAUTOGENERATEFILEID = PIDX_CapAutoGenerateFileID,
        OPOS_PROP_CAPAUTOGENERATEIMAGETAGDATA = PIDX_CapAutoGenerateImageTagData,
        OPOS_PROP_CAPAUTOSIZE = PIDX_CapAutoSize,
        OPOS_PROP_CAPCOLOR = PIDX_CapColor,
        OPOS_PROP_CAPCOMPAREFIRMWAREVERSION = PIDX_CapCompareFirmwareVersion,
        OPOS_PROP_CAPCONCURRENTMICR = PIDX_CapConcurrentMICR,
        OPOS_PROP_CAPCONTRAST = PIDX_CapContrast,
        OPOS_PROP_CAPDEFINECROPAREA = PIDX_CapDefineCropArea,
        OPOS_PROP_CAPIMAGEFORMAT = PIDX_CapImageFormat,
        OPOS_PROP_CAPIMAGETAGDATA = PIDX_CapImageTagData,
        OPOS_PROP_CAPMICRDEVICE = PIDX_CapMICRDevice,
        OPOS_PROP_CAPPOWERREPORTING = PIDX_CapPowerReporting,
        OPOS_PROP_CAPSTATISTICSREPORTING = PIDX_CapStatisticsReporting,
        OPOS_PROP_CAPSTOREIMAGEFILES = PIDX_CapStoreImageFiles,
        OPOS_PROP_CAPUPDATEFIRMWARE = PIDX_CapUpdateFirmware,
        OPOS_PROP_CAPUPDATESTATISTICS = PIDX_CapUpdateStatistics,
        OPOS_PROP_CAPVALIDATIONDEVICE = PIDX_CapValidationDevice,
        OPOS_PROP_CHECKHEALTHTEXT = PIDX_CheckHealthText,
        OPOS_PROP_CLAIMED = PIDX_Claimed,
        OPOS_PROP_COLOR = PIDX_Color,
        OPOS_PROP_CONCURRENTMICR = PIDX_ConcurrentMICR,
        OPOS_PROP_CONTRAST = PIDX_Contrast,
        OPOS_PROP_CROPAREACOUNT = PIDX_CropAreaCount,
        OPOS_PROP_DATACOUNT = PIDX_DataCount,
        OPOS_PROP_DATAEVENTENABLED = PIDX_DataEventEnabled,
        OPOS_PROP_DEVICEENABLED = PIDX_DeviceEnabled,
        OPOS_PROP_DEVICESERVICEDESCRIPTION = PIDX_ServiceObjectDescription,
        OPOS_PROP_DEVICESERVICEVERSION = PIDX_ServiceObjectVersion,
        OPOS_PROP_DOCUMENTHEIGHT = PIDX_DocumentHeight,
        OPOS_PROP_DOCUMENTWIDTH = PIDX_DocumentWidth,
        OPOS_PROP_FILEID = PIDX_FileID,
        OPOS_PROP_FILEINDEX = PIDX_FileIndex,
        OPOS_PROP_FREEZEEVENTS = PIDX_FreezeEvents,
        OPOS_PROP_IMAGEDATA = PIDX_ImageData,
        OPOS_PROP_IMAGEFORMAT = PIDX_ImageFormat,
        OPOS_PROP_IMAGEMEMORYSTATUS = PIDX_ImageMemoryStatus,
        OPOS_PROP_IMAGETAGDATA = PIDX_ImageTagData,
        OPOS_PROP_MAPMODE = PIDX_MapMode,
        OPOS_PROP_MAXCROPAREAS = PIDX_MaxCropAreas,
        OPOS_PROP_PHYSICALDEVICEDESCRIPTION = PIDX_DeviceDescription,
        OPOS_PROP_PHYSICALDEVICENAME = PIDX_DeviceName,
        OPOS_PROP_POWERNOTIFY = PIDX_PowerNotify,
        OPOS_PROP_POWERSTATE = PIDX_PowerState,
        OPOS_PROP_QUALITY = PIDX_Quality,
        OPOS_PROP_QUALITYLIST = PIDX_QualityList,
        OPOS_PROP_REMAININGIMAGESESTIMATE = PIDX_RemainingImagesEstimate,
        OPOS_PROP_RESULTCODE = PIDX_ResultCode,
        OPOS_PROP_RESULTCODEEXTENDED = PIDX_ResultCodeExtended,
        OPOS_PROP_STATE = PIDX_State
    }
}
