namespace ibm.pos.serviceobjects.constants
{
    /// <summary>
    /// JNI boolean values
    /// </summary>
    public enum Java_JNI_Boolean
    {
        /// <summary>
        /// These match the JNI jboolean values, 0 and 1.
        /// </summary>
        JNI_FALSE = 0,
        JNI_TRUE = 1
    }
}
