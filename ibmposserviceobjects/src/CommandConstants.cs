namespace ibm.pos.serviceobjects
{
    /// <summary>
    /// DirectIO commands that POSPrinter.directIO handles itself. Where OPOS_DirectIO names the
    /// command the value is taken from there; the others are numbered from 201 on, clear of every
    /// command in OPOS_DirectIO, so that those still pass to the Java service unchanged.
    /// </summary>
    public enum CommandConstants
    {
        PRINT_DOWNLOAD_FONT = 201,
        PRINT_QUERY_FONTSIZE = 202,
        PRINT_DOWNLOAD_DBCS = constants.OPOS_DirectIO.DOWNLOAD_DBCS_FONT_ID,
        // The application asks with the OPOS font information command; the Java service is
        // sent the JavaPOS one instead.
        PRINT_QUERY_FONTINFO = constants.OPOS_DirectIO.OPOSLEGACY_GET_FONT_INFO_ID,
        PRINT_QUERY_FONTINFO_INTERNAL = constants.OPOS_DirectIO.JAVAPOS_GET_FONT_INFO_ID,
        GS_WRITE_INTEGERARRAY = 203,
        MD_GS_READ_STRINGBUFFER = 204,
        MD_GS_READWRITE_STRINGBUFFER = 205,
        DRIVER_SPECIFIC_BYTEARRAY_WRITE = 206,
        DRIVER_SPECIFIC_BYTEARRAY_READ = 207,
        DRIVER_SPECIFIC_INTEGER_SET_PROPERTY = 208,
        DRIVER_SPECIFIC_INTEGER_GET_PROPERTY = 209,
        DRIVER_SPECIFIC_INTEGER_GET_PROPERTY_STATIC = 210,
        DRIVER_SPECIFIC_STRING_SET_PROPERTY = 211,
        DRIVER_SPECIFIC_STRING_GET_PROPERTY = 212
    }

    /// <summary>
    /// The service command values that POSPrinter.directIO sends to the Java service in place of
    /// the DRIVER_SPECIFIC_ commands, numbered from 301 on.
    /// </summary>
    public enum DriverSpecificCommands
    {
        MD_DRIVER_SPECIFIC_BYTEARRAY_WRITE = 301,
        MD_DRIVER_SPECIFIC_BYTEARRAY_READ = 302,
        MD_DRIVER_SPECIFIC_INTEGER_SET_PROPERTY = 303,
        MD_DRIVER_SPECIFIC_INTEGER_GET_PROPERTY = 304,
        MD_DRIVER_SPECIFIC_INTEGER_GET_PROPERTY_STATIC = 305,
        MD_DRIVER_SPECIFIC_STRING_SET_PROPERTY = 306,
        MD_DRIVER_SPECIFIC_STRING_GET_PROPERTY = 307
    }
}
