namespace ibm.pos.serviceobjects.constants
{
    /// <summary>
    /// OPOS BinaryConversion property values
    /// </summary>
    public enum OPOS_BinaryConversion
    {
        /// <summary>
        /// These values go in the BinaryConversion property (PIDX_BinaryConversion = 11).
        /// </summary>
        OPOS_BC_NONE = 0,
        OPOS_BC_NIBBLE = 1,
        OPOS_BC_DECIMAL = 2,
        // The names the service objects use
        None = OPOS_BC_NONE,
        Nibble = OPOS_BC_NIBBLE,
        BCD = OPOS_BC_DECIMAL
    }
}
