namespace ibm.pos.serviceobjects.constants
{
    /// <summary>
    /// OPOS Constants according to DEG "MSR 1.14"
    /// </summary>
    public enum OPOS_MSR
    {
        /// <summary>
        /// PIDX_MSR is the base. Numeric properties are 7001 to 7015 and capabilities are 7501 to
        /// 7508.
        /// </summary>
        PIDX_MSR = 7000,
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
        //Specific for MSR 
        PIDX_DecodeData = PIDX_MSR + 1, // Determines weather or not to decode the card data
        /// <summary>
        /// Same value as PIDX_ParseDecodedData (7002); both names map to one code. Enum.GetName or
        /// ToString can return either name for 7002.
        /// </summary>
        PIDX_ParseDecodeData = PIDX_MSR + 2, // Refer to deprecated ParseDecodedData property
        PIDX_TracksToRead = PIDX_MSR + 3, // Selects the tracks to be read and generate data events for successful reads.
        /// <summary>
        /// This duplicate is deliberate. Giving it a new value would break callers that use 7002
        /// under either name.
        /// </summary>
        PIDX_ParseDecodedData = PIDX_MSR + 2, // Formats the Track 1 data read from the device.Deprecated 1.4
        /// <summary>
        /// 7004, continuing after the shared 7002 and PIDX_TracksToRead (7003).
        /// </summary>
        PIDX_ErrorReportingType = PIDX_MSR + 4, // Specifies how to report parity errors.
        PIDX_TransmitSentinels = PIDX_MSR + 5, // Determines if start and end sentinels should be returned with the card data.
        PIDX_EncodingMaxLength = PIDX_MSR + 6, // Returns the maximum number of characters allowed per track when encoding a data card.
        PIDX_TracksToWrite = PIDX_MSR + 7, //  Selects the tracks to be written.
        PIDX_CardAuthenticationDataLength = PIDX_MSR + 8, // Specifies the data length ofCardAuthenticationData.
        PIDX_DataEncryptionAlgorithm = PIDX_MSR + 9, // Specifies the encryption algorithm used by theDeviceAuthenticationProtocol.
        PIDX_DeviceAuthenticated = PIDX_MSR + 10, // Specifies whether the device has been authenticated
        PIDX_DeviceAuthenticationProtocol = PIDX_MSR + 11, // Specifies the protocol the device supports forDevice Authentication.
        PIDX_Track1EncryptedDataLength = PIDX_MSR + 12, // Specifies the data length of Track1EncryptedData.
        PIDX_Track2EncryptedDataLength = PIDX_MSR + 13, // Specifies the data length of Track2EncryptedData.
        PIDX_Track3EncryptedDataLength = PIDX_MSR + 14, // Specifies the data length of Track3EncryptedData.
        /// <summary>
        /// 7015, the last numeric MSR property.
        /// </summary>
        PIDX_Track4EncryptedDataLength = PIDX_MSR + 15, // Specifies the data length of Track4EncryptedData
        // Capabilities
        PIDX_CapISO = PIDX_MSR + 501, // Track 1 & 3 data format
        PIDX_CapJISOne = PIDX_MSR + 502, // Track 1 format
        PIDX_CapJISTwo = PIDX_MSR + 503, // Track 2 format
        PIDX_CapTransmitSentinels = PIDX_MSR + 504, // Device returns start and end sentinels
        PIDX_CapWritableTracks = PIDX_MSR + 505, // Bit field specifying tracks which can be written
        PIDX_CapDataEncryption = PIDX_MSR + 506, // Specifies whether the Service Object supports the getting ofTrack NEncryptedData. The encryption algorithm depends on the latest successfulDeviceAuthenticationProtocol.
        PIDX_CapDeviceAuthentication = PIDX_MSR + 507, // Specifies whether the Service Object supports thesending of data via theDeviceAuthenticationData, allowing access to theCardAuthenticationData.
        /// <summary>
        /// The last capability, 7508.
        /// </summary>
        PIDX_CapTrackDataMasking = PIDX_MSR + 508, // Specifies whether the Service Object returns maskedTrack. Masked trackData indicates that all the digits from the cardtrack data are replaced with ‘X’ except the first 6 and last 4 digits.
        // String Type Properties
        PIDX_AccountNumber = 1007001, // The Primary Account Number on the card
        PIDX_ExpirationDate = 1007002, // Suggested date when the card becomes invalid
        PIDX_FirstName = 1007003, // Embossed Card holder name
        PIDX_MiddleInitial = 1007004, // Embossed Card holder middle initial
        PIDX_ServiceCode = 1007005, // Bank Card acceptance and authorization policy
        PIDX_Suffix = 1007006, // Embossed Card holder suffix name
        PIDX_Surname = 1007007, // Embossed Card holder surname
        PIDX_Title = 1007008, // Embossed Card holder title
        PIDX_Track1Data = 1007009, // The raw, decrypted ISO format 1 data as read from a card
        PIDX_Track1DiscretionaryData = 1007010, // The non-standard data from ISO format 1 card data
        PIDX_Track2Data = 1007011, // The raw, decrypted ISO format 2 data as read from a card
        PIDX_Track2DiscretionaryData = 1007012, // The non-standard data from ISO format 2 card data
        PIDX_Track3Data = 1007013, // ISO format 3 card data supplied by the track reader
        PIDX_Track4Data = 1007014, // ISO format 4 card data supplied by the track reader
        PIDX_AdditionalSecurityInformation = 1007015, // Specifies the state of or the additional information about data protection used by the system at card read/write time.
        /// <summary>
        /// This capability is coded in the string range at 1007016, not in 7501 to 7508.
        /// Range-based dispatch will treat it as a string property.
        /// </summary>
        PIDX_CapCardAuthentication = 1007016, // Specifies whether the Service Object supports authenticating individual encoded cards via theCardAuthenticationData and the AuthenticateCard method.
        PIDX_CardAuthenticationData = 1007017, // Specifies the data as proof that the card was read by an authenticated device.
        PIDX_CardPropertyList = 1007018, // Specifies the list of properties (or capabilities) a card can have.
        PIDX_CardType = 1007019, // Specifies individual card's property (or capability).
        PIDX_CardTypeList = 1007020, // Lists the card types a device can process.
        PIDX_Track1EncryptedData = 1007021, // Specifies the track 1 data encrypted using theDataEncryptionAlgorithm.
        PIDX_Track2EncryptedData = 1007022, // Specifies the track 2 data encrypted using theDataEncryptionAlgorithm.
        PIDX_Track3EncryptedData = 1007023, // Specifies the track 3 data encrypted using theDataEncryptionAlgorithm.
        PIDX_Track4EncryptedData = 1007024, // Specifies the track 4 data encrypted using theDataEncryptionAlgorithm.
        /// <summary>
        /// 1007025 is the highest MSR code; new string properties would start at 1007026.
        /// </summary>
        PIDX_WriteCardType = 1007025, //  Specifies the type of card to write by supplying the card type name.
        // The names the service objects use
        PIDXImpl_AccountNumber = PIDX_AccountNumber,
        PIDXImpl_AdditionalSecurityInformation = PIDX_AdditionalSecurityInformation,
        PIDXImpl_CapCardAuthentication = PIDX_CapCardAuthentication,
        PIDXImpl_CapCompareFirmwareVersion = PIDX_CapCompareFirmwareVersion,
        PIDXImpl_CapDataEncryption = PIDX_CapDataEncryption,
        PIDXImpl_CapDeviceAuthentication = PIDX_CapDeviceAuthentication,
        PIDXImpl_CapISO = PIDX_CapISO,
        PIDXImpl_CapJISOne = PIDX_CapJISOne,
        PIDXImpl_CapJISTwo = PIDX_CapJISTwo,
        PIDXImpl_CapPowerReporting = PIDX_CapPowerReporting,
        PIDXImpl_CapStatisticsReporting = PIDX_CapStatisticsReporting,
        PIDXImpl_CapTrackDataMasking = PIDX_CapTrackDataMasking,
        PIDXImpl_CapTransmitSentinels = PIDX_CapTransmitSentinels,
        PIDXImpl_CapUpdateFirmware = PIDX_CapUpdateFirmware,
        PIDXImpl_CapUpdateStatistics = PIDX_CapUpdateStatistics,
        PIDXImpl_CapWritableTracks = PIDX_CapWritableTracks,
        PIDXImpl_CardAuthenticationData = PIDX_CardAuthenticationData,
        PIDXImpl_CardAuthenticationDataLength = PIDX_CardAuthenticationDataLength,
        PIDXImpl_CardPropertyList = PIDX_CardPropertyList,
        PIDXImpl_CardType = PIDX_CardType,
        PIDXImpl_CardTypeList = PIDX_CardTypeList,
        PIDXImpl_CheckHealthText = PIDX_CheckHealthText,
        PIDXImpl_DataEncryptionAlgorithm = PIDX_DataEncryptionAlgorithm,
        PIDXImpl_DecodeData = PIDX_DecodeData,
        PIDXImpl_DeviceAuthenticated = PIDX_DeviceAuthenticated,
        PIDXImpl_DeviceAuthenticationProtocol = PIDX_DeviceAuthenticationProtocol,
        PIDXImpl_DeviceServiceDescription = PIDX_ServiceObjectDescription,
        PIDXImpl_DeviceServiceVersion = PIDX_ServiceObjectVersion,
        PIDXImpl_EncodingMaxLength = PIDX_EncodingMaxLength,
        PIDXImpl_ErrorReportingType = PIDX_ErrorReportingType,
        PIDXImpl_ExpirationDate = PIDX_ExpirationDate,
        PIDXImpl_FirstName = PIDX_FirstName,
        PIDXImpl_FreezeEvents = PIDX_FreezeEvents,
        PIDXImpl_MiddleInitial = PIDX_MiddleInitial,
        PIDXImpl_ParseDecodeData = PIDX_ParseDecodeData,
        PIDXImpl_PhysicalDeviceDescription = PIDX_DeviceDescription,
        PIDXImpl_PhysicalDeviceName = PIDX_DeviceName,
        PIDXImpl_ServiceCode = PIDX_ServiceCode,
        PIDXImpl_Suffix = PIDX_Suffix,
        PIDXImpl_Surname = PIDX_Surname,
        PIDXImpl_Title = PIDX_Title,
        PIDXImpl_Track1Data = PIDX_Track1Data,
        PIDXImpl_Track1DiscretionaryData = PIDX_Track1DiscretionaryData,
        PIDXImpl_Track1EncryptedData = PIDX_Track1EncryptedData,
        PIDXImpl_Track1EncryptedDataLength = PIDX_Track1EncryptedDataLength,
        PIDXImpl_Track2Data = PIDX_Track2Data,
        PIDXImpl_Track2DiscretionaryData = PIDX_Track2DiscretionaryData,
        PIDXImpl_Track2EncryptedData = PIDX_Track2EncryptedData,
        PIDXImpl_Track2EncryptedDataLength = PIDX_Track2EncryptedDataLength,
        PIDXImpl_Track3Data = PIDX_Track3Data,
        PIDXImpl_Track3EncryptedData = PIDX_Track3EncryptedData,
        PIDXImpl_Track3EncryptedDataLength = PIDX_Track3EncryptedDataLength,
        PIDXImpl_Track4Data = PIDX_Track4Data,
        PIDXImpl_Track4EncryptedData = PIDX_Track4EncryptedData,
        PIDXImpl_Track4EncryptedDataLength = PIDX_Track4EncryptedDataLength,
        PIDXImpl_TracksToRead = PIDX_TracksToRead,
        PIDXImpl_TracksToWrite = PIDX_TracksToWrite,
        PIDXImpl_TransmitSentinels = PIDX_TransmitSentinels,
        PIDXImpl_WriteCardType = PIDX_WriteCardType
    }
}
