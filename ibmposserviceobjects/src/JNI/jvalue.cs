using System.Runtime.InteropServices;

namespace ibm.pos.serviceobjects.JNI
{
    /// <summary>
    /// Managed mirror of the JNI jvalue union. Every field shares offset 0, so writing one field
    /// overwrites the others.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct jvalue
    {
        // jvalue is a C union. All of its data elements are at
        // the same offset in memory. The compiler generates warnings
        // indicating that the overlap is intentional, hence the
        // following compiler directives.
        // The sizes of the fields conform to x86-based platforms
        // where sizeof(Object) == sizeof(char*)==sizeof(void*)==sizeof(long) == 4,
        // These sizes may not conform to 64-Bit platforms.
        //
        #pragma warning disable 0169, 0414
  
        [FieldOffset(0)] public byte z;
        /// <summary>
        /// Java char and short are both 16-bit, so both map to ushort. A negative Java short
        /// therefore reads back as a large value here.
        /// </summary>
        [FieldOffset(0)] public ushort c;
        [FieldOffset(0)] public ushort s;
        [FieldOffset(0)] public int i;
        [FieldOffset(0)] public long j;
        [FieldOffset(0)] public float f;
        [FieldOffset(0)] public double d;
        /// <summary>
        /// nuint is pointer-sized. It is 4 bytes on x86 and 8 bytes on x64, and with long and
        /// double the struct is always 8 bytes.
        /// </summary>
        [FieldOffset(0)] public nuint l;
   
        #pragma warning restore 0169, 0414
   
    }
}
