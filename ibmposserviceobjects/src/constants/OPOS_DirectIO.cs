/*
 * Command codes, argument values and Java class names for DirectIO calls. The constants are
 * grouped by purpose, and several groups reuse the same small numbers, so a value is only
 * meaningful together with the command or group it belongs to. The class name strings name Java
 * types in slash-separated form.
 */
namespace ibm.pos.serviceobjects.constants
{
    /// <summary>
    /// DirectIO command codes and related values
    /// </summary>
    public class OPOS_DirectIO
    {
        /// <summary>
        /// General command ids, numbered 0 to 25 in sequence.
        /// </summary>
        public const int FLIP_CHECK_ID = 0;
        public const int DOWNLOAD_BITMAP_ID = 1;
        public const int PRINT_DOWNLOADED_BITMAP_ID = 2;
        public const int DOWNLOAD_MESSAGE_ID = 3;
        public const int PRINT_DOWNLOADED_MESSAGE_ID = 4;
        public const int RESET_PRINTER_ID = 5;
        public const int SET_CHASE_MODE_ID = 6;
        public const int PRINT_UNVALIDATED_ID = 7;
        public const int DOWNLOAD_PROP_FONT_ID = 8;
        public const int DOWNLOAD_NON_PROP_FONT_ID = 9;
        public const int HEAD_MOVEMENT_ID = 10;
        public const int SELECT_RESIDENT_CHARACTER_SET = 11;
        public const int SELECT_USER_DEFINED_CHARACTER_SET = 12;
        public const int SELECT_CODE_PAGE = 13;
        public const int ERASE_USER_DEFINED_CHARACTER_SET = 14;
        public const int PRINT_IN_RAW_MODE = 15;
        public const int PRINTER_READ = 16;
        public const int MICR_PRESENT = 17;
        public const int ERASE_DOWNLOADED_BITMAP_ID = 18;
        public const int FISCAL_ID = 19;
        public const int SET_STAMP_ID = 20;
        public const int READ_MCT_ID = 21;
        public const int JAVAPOS_GET_FONT_INFO_ID = 22;
        public const int ERASE_FLASH_MEMORY_SECTOR_ID = 23;
        public const int MICR_READ_ID = 24;
        public const int DOWNLOAD_DBCS_FONT_ID = 25;

        // Legacy OPOS flash memory commands
        public const int OPOSLEGACY_WRITE_FLASH_MEMORY_ID = 16;
        /// <summary>
        /// These reuse 17 to 23, which are MICR_PRESENT through ERASE_FLASH_MEMORY_SECTOR_ID above,
        /// so a legacy flash command cannot be told apart from a general one by its number alone.
        /// </summary>
        public const int OPOSLEGACY_READ_FLASH_MEMORY_ID = 17;
        public const int OPOSLEGACY_QUERY_FLASH_SIZE_ID = 18;
        public const int OPOSLEGACY_QUERY_MAXIMUM_RECORDS_ID = 19;
        public const int OPOSLEGACY_SET_RECORD_LENGTH_ID = 20;
        public const int OPOSLEGACY_ERASE_FLASH_MEMORY_ID = 21;
        public const int OPOSLEGACY_GET_RECORD_LENGTH_ID = 22;
        public const int OPOSLEGACY_GET_FONT_INFO_ID = 23;

        // JavaPOS flash memory commands
        public const int JAVAPOS_WRITE_FLASH_MEMORY_ID = 34;
        /// <summary>
        /// The JavaPOS flash ids fill 28 to 34 but not in name order: erase is 28, read 33 and
        /// write 34.
        /// </summary>
        public const int JAVAPOS_READ_FLASH_MEMORY_ID = 33;
        public const int JAVAPOS_ERASE_FLASH_MEMORY_ID = 28;
        public const int JAVAPOS_GET_RECORD_LENGTH_ID = 29;
        public const int JAVAPOS_QUERY_FLASH_SIZE_ID = 30;
        public const int JAVAPOS_QUERY_MAXIMUM_RECORDS_ID = 31;
        public const int JAVAPOS_SET_RECORD_LENGTH_ID = 32;

        // Page mode commands
        public const int CLEARPRINTAREA = 101;
        /// <summary>
        /// Page mode commands sit at 101 to 108, clear of the general command range.
        /// </summary>
        public const int PAGEMODEPRINT = 102;
        public const int HORIZONTALPOSITION = 103;
        public const int VERTICALPOSITION = 104;
        public const int PAGEAREA = 105;
        public const int PAGEMODESTATION = 106;
        public const int PRINTAREA = 107;
        public const int PRINTDIRECTION = 108;

        /// <summary>
        /// Mode values 1 to 4, likely passed as arguments rather than commands; they overlap the
        /// direction and fiscal numbers.
        /// </summary>
        public const int PTR_PM_PAGEMODE = 1;
        public const int PTR_PM_PRINTSAVE = 2;
        public const int PTR_PM_NORMAL = 3;
        public const int PTR_PM_CANCEL = 4;

        /// <summary>
        /// Print direction values, again 1 to 4.
        /// </summary>
        public const int PTR_PD_LEFTTORIGHT = 1;
        public const int PTR_PD_BOTTOMTOTOP = 2;
        public const int PTR_PD_RIGHTTOLEFT = 3;
        public const int PTR_PD_TOPTOBOTTOM = 4;

        // Fiscal commands
        public const int FISCAL_INITIALIZE = 1;
        /// <summary>
        /// Fiscal sub-commands 1 to 13; these overlap the general ids, so they only make sense
        /// alongside the fiscal command.
        /// </summary>
        public const int FISCAL_WRITE = 2;
        public const int FISCAL_READ = 3;
        public const int FISCAL_INFORMATION = 4;
        public const int FISCAL_NOTIFY = 5;
        public const int FISCAL_NOTIFY_OFF = 6;
        public const int FISCAL_NOTIFY_ON = 7;
        public const int FISCAL_ERROR = 8;
        public const int FISCAL_STATUS = 9;
        public const int FISCAL_DATA_AVAIL = 10;
        public const int FISCAL_RAW_STATUS = 11;
        public const int FISCAL_IPL_END_STATUS = 12;
        public const int FISCAL_BARCODE = 13;

        /// <summary>
        /// Same value as FLIP_CHECK_ID; the meaning comes from the context in which it is passed.
        /// </summary>
        public const int GET_FONT_INFO = 0;

        // Java class names
        public const string FISCALINFORMATION_CLASS = "com/ibm/jpos/services/FiscalInformation";
        /// <summary>
        /// Slash-separated Java class names, the form JNI class lookup takes, not dotted package
        /// names.
        /// </summary>
        public const string DIRECTIOFONTINFO_CLASS = "com/ibm/jpos/services/sdiibmprinter/DirectIOFontInfo";
        public const string DBCSFONTINFO_CLASS = "com/ibm/jpos/services/sdiibmprinter/DBCSFontInfo";
        public const string PRINTGETDIRECTFONTINFO_CLASS = "com/ibm/jpos/services/sdiibmprinter/PrintGetDirectIOFontInfo";
    }
}
