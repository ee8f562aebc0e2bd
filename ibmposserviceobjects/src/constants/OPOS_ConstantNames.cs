/*
 * Re-exports OPOS result values under the class and member names that different callers read, as
 * int constants. Most of them are casts of OPOS_Results members, and one is a cast of an
 * OPOS_OpenResults member, so every alias of a name holds the same number as its enum member.
 * OPOS_FALSE (0) and OPOS_CH_INTERNAL (1) are the only literals; OPOSConst, OPOS_CHECK_HEALTH and
 * ErrorCodeConstants take them from OPOSConstants, so a change made there reaches those classes.
 * Because these are const, their values are compiled into the callers, which must be rebuilt after
 * any change.
 */
namespace ibm.pos.serviceobjects.constants
{
    /// <summary>
    /// The names under which the service objects read the OPOS values of OPOS_Results and
    /// OPOS_OpenResults, as constants, with the two OPOS values those enums lack.
    /// </summary>
    public static class OPOSConstants
    {
        /// <summary>
        /// A const int can take an enum member only through an explicit cast.
        /// </summary>
        public const int OPOS_SUCCESS = (int)OPOS_Results.OPOS_SUCCESS;
        public const int OPOS_E_ILLEGAL = (int)OPOS_Results.OPOS_E_ILLEGAL;
        public const int OPOS_FALSE = 0;
        public const int OPOS_CH_INTERNAL = 1;
    }

    public static class OPOSConst
    {
        public const int OPOS_FALSE = OPOSConstants.OPOS_FALSE;
    }

    public static class OPOS_CHECK_HEALTH
    {
        public const int OPOS_CH_INTERNAL = OPOSConstants.OPOS_CH_INTERNAL;
    }

    public static class POSConst
    {
        public const int OPOS_SUCCESS = (int)OPOS_Results.OPOS_SUCCESS;
    }

    public static class OPOS_Constants
    {
        public const int OPOS_SUCCESS = (int)OPOS_Results.OPOS_SUCCESS;
        public const int OPOS_E_NOEXIST = (int)OPOS_Results.OPOS_E_NOEXIST;
        public const int OPOS_E_FAILURE = (int)OPOS_Results.OPOS_E_FAILURE;
    }

    /// <summary>
    /// OPOS_CH_INTERNAL here is a CheckHealth level, kept beside the result codes.
    /// </summary>
    public static class ErrorCodeConstants
    {
        public const int OPOS_SUCCESS = (int)OPOS_Results.OPOS_SUCCESS;
        public const int OPOS_E_ILLEGAL = (int)OPOS_Results.OPOS_E_ILLEGAL;
        public const int OPOS_E_FAILURE = (int)OPOS_Results.OPOS_E_FAILURE;
        public const int OPOS_CH_INTERNAL = OPOSConstants.OPOS_CH_INTERNAL;
    }

    public static class OPOSErrorCodes
    {
        public const int OPOS_SUCCESS = (int)OPOS_Results.OPOS_SUCCESS;
        public const int OPOS_E_CLAIMED = (int)OPOS_Results.OPOS_E_CLAIMED;
        public const int OPOS_E_DISABLED = (int)OPOS_Results.OPOS_E_DISABLED;
        public const int OPOS_E_ILLEGAL = (int)OPOS_Results.OPOS_E_ILLEGAL;
        public const int OPOS_E_FAILURE = (int)OPOS_Results.OPOS_E_FAILURE;
    }

    public static class JposConst
    {
        /// <summary>
        /// These JPOS_ names hold the OPOS_Results numbers, not separate JavaPOS values.
        /// </summary>
        public const int JPOS_SUCCESS = (int)OPOS_Results.OPOS_SUCCESS;
        public const int JPOS_E_ILLEGAL = (int)OPOS_Results.OPOS_E_ILLEGAL;
        public const int JPOS_E_FAILURE = (int)OPOS_Results.OPOS_E_FAILURE;
    }

    public static class OposResultCode
    {
        public const int ORS_0 = (int)OPOS_Results.OPOS_SUCCESS;
        public const int ORS_103 = (int)OPOS_Results.OPOS_E_NOTCLAIMED;
        public const int ORS_105 = (int)OPOS_Results.OPOS_E_DISABLED;
        /// <summary>
        /// ORS_450 alone comes from OPOS_OpenResults; every other member here comes from
        /// OPOS_Results.
        /// </summary>
        public const int ORS_450 = (int)OPOS_OpenResults.OPOS_ORS_SPECIFIC;
        public const int E_NOEXIST = (int)OPOS_Results.OPOS_E_NOEXIST;
        public const int E_FAILURE = (int)OPOS_Results.OPOS_E_FAILURE;
    }
}
