/*
 * A managed proxy for a magnetic stripe reader that forwards work to a Java device object through
 * native entry points in JNIBridge.dll. The class adds no state of its own and relies on the
 * JNIObjectInstance handle, traceLogger and handleException it inherits. writeTracks packs up to
 * four managed track buffers into a Java byte[][] and invokes the Java writeTracks method with the
 * int argument. It then checks for a pending Java exception and copies each Java array's bytes
 * back into the caller's buffers. Finally it releases the outer array reference.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Diagnostics;
using ibm.pos.serviceobjects.JNI;
using ibm.pos.serviceobjects.events.JNI;


namespace ibm.pos.serviceobjects
{
    /// <summary>
    /// A proxy for the magnetic stripe reader object.
    /// </summary>
    public class MSR : MSRBase
    {
        #region Native Bridge

        /// <summary>
        /// Each extern below is bound to JNIBridge.dll when it is first called, not when the class
        /// loads. A missing DLL or entry point therefore surfaces as DllNotFoundException or
        /// EntryPointNotFoundException only at the first call that uses it.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "InitializeJVM")]
        private static extern bool InitializeJVM([In] string ClassPath, [In] string LibraryPath);

        [DllImport("JNIBridge.dll", EntryPoint = "DestroyJavaVM")]
        private static extern bool DestroyJavaVM();

        [DllImport("JNIBridge.dll", EntryPoint = "ClearException")]
        private static extern void ClearException();

        [DllImport("JNIBridge.dll", EntryPoint = "ExceptionCheck")]
        private static extern bool ExceptionCheck();

        [DllImport("JNIBridge.dll", EntryPoint = "FindClass")]
        private static extern UIntPtr FindClass([In] string szClassName);

        [DllImport("JNIBridge.dll", EntryPoint = "GetObjectClass")]
        private static extern UIntPtr GetObjectClass([In] UIntPtr pObject);

        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyBool")]
        private static extern bool GetPropertyBool([In] UIntPtr pObject, [In] string szProperty);

        [DllImport("JNIBridge.dll", EntryPoint = "SetPropertyBool")]
        private static extern void SetPropertyBool([In] UIntPtr pObject, [In] string szProperty, [In] bool bValue);

        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyByte")]
        private static extern byte GetPropertyByte([In] UIntPtr pObject, [In] string szProperty);

        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyInt")]
        private static extern int GetPropertyInt([In] UIntPtr pObject, [In] string szProperty);

        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyLong")]
        private static extern long GetPropertyLong([In] UIntPtr pObject, [In] string szProperty);

        [DllImport("JNIBridge.dll", EntryPoint = "SetPropertyInt")]
        private static extern void SetPropertyInt([In] UIntPtr pObject, [In] string szProperty, int nValue);

        [DllImport("JNIBridge.dll", EntryPoint = "SetPropertyLong")]
        private static extern void SetPropertyLong([In] UIntPtr pObject, [In] string szProperty, long nValue);

        [DllImport("JNIBridge.dll", EntryPoint = "NewDeviceClass")]
        private static extern UIntPtr NewDeviceClass([In] string szClassName);

        /// <summary>
        /// The jvalue array is marshaled as a pointer to its first element, matching the
        /// jvalue-array form JNI uses to pass constructor arguments.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "NewClassInstance")]
        private static extern UIntPtr NewClassInstance([In] string szClassName, [In] string szConstructorSignature, [In][MarshalAs(UnmanagedType.LPArray)] jvalue[] args);

        /// <summary>
        /// The marshaler sizes the native ANSI buffer from the StringBuilder's capacity, so nSize
        /// is meaningful only up to that capacity. The text comes back converted into the builder.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyString")]
        private static extern void GetPropertyString([In] UIntPtr pObject, [In] string szProperty, [Out][MarshalAs(UnmanagedType.LPStr)] StringBuilder szValue, [In] int nSize);

        [DllImport("JNIBridge.dll", EntryPoint = "SetPropertyString")]
        private static extern void SetPropertyString([In] UIntPtr pObject, [In] string szProperty, [In] string szValue);

        /// <summary>
        /// The mid handle comes from GetMethodID, and jValues must hold one entry per parameter in
        /// that method's descriptor, in order.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "CallVoidMethod")]
        private static extern void CallVoidMethod([In] UIntPtr pObject, [In] UIntPtr mid, [In][MarshalAs(UnmanagedType.LPArray)] jvalue[] jValues);

        [DllImport("JNIBridge.dll", EntryPoint = "CallToStringMethod")]
        private static extern UIntPtr CallToStringMethod([In] UIntPtr pObject);

        [DllImport("JNIBridge.dll", EntryPoint = "NewStringUTF")]
        private static extern UIntPtr NewStringUTF([In] string szText);

        [DllImport("JNIBridge.dll", EntryPoint = "DeleteLocalReference")]
        private static extern void DeleteLocalReference([In] UIntPtr pObject);

        [DllImport("JNIBridge.dll", EntryPoint = "NewIntArray")]
        private static extern UIntPtr NewIntArray([In] int nSize);

        [DllImport("JNIBridge.dll", EntryPoint = "NewByteArray")]
        private static extern UIntPtr NewByteArray([In] int nSize);

        [DllImport("JNIBridge.dll", EntryPoint = "GetArrayLength")]
        private static extern int GetArrayLength([In] UIntPtr pObject);

        [DllImport("JNIBridge.dll", EntryPoint = "GetMethodID")]
        private static extern UIntPtr GetMethodID([In] UIntPtr pObject, [In] string szMethod, [In] string szDescriptor);

        [DllImport("JNIBridge.dll", EntryPoint = "ExceptionOccurred")]
        private static extern UIntPtr ExceptionOccurred();

        [DllImport("JNIBridge.dll", EntryPoint = "SetIntArrayRegion")]
        private static extern void SetIntArrayRegion([In] UIntPtr pObject, [In] int nStart, [In] int nLength, [In][MarshalAs(UnmanagedType.LPArray)] int[] pBuffer);

        [DllImport("JNIBridge.dll", EntryPoint = "SetByteArrayRegion")]
        private static extern void SetByteArrayRegion([In] UIntPtr pObject, [In] int nStart, [In] int nLength, [In][MarshalAs(UnmanagedType.LPArray)] byte[] pBuffer);

        [DllImport("JNIBridge.dll", EntryPoint = "NewObjectArray")]
        private static extern UIntPtr NewObjectArray([In] int nSize, [In] UIntPtr pElementType, [In] UIntPtr pInitializedClass);

        [DllImport("JNIBridge.dll", EntryPoint = "SetObjectArrayElement")]
        private static extern void SetObjectArrayElement([In] UIntPtr pObjectArray, [In] int nIndex, [In] UIntPtr pObject);

        [DllImport("JNIBridge.dll", EntryPoint = "GetObjectArrayElement")]
        private static extern UIntPtr GetObjectArrayElement([In] UIntPtr pObjectArray, [In] int nIndex);

        /// <summary>
        /// The int passed by ref receives a flag from the native side. writeTracks uses the same
        /// pattern with GetByteArrayElements and releases the buffer only when the flag is 1.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "GetStringUTFChars")]
        private static extern IntPtr GetStringUTFChars([In] UIntPtr pString, ref int mustRelease);

        [DllImport("JNIBridge.dll", EntryPoint = "GetIntArrayElements")]
        private static extern IntPtr GetIntArrayElements([In] UIntPtr pIntArry, ref int mustRelease);

        [DllImport("JNIBridge.dll", EntryPoint = "GetByteArrayElements")]
        private static extern IntPtr GetByteArrayElements([In] UIntPtr pIntArry, ref int mustRelease);

        [DllImport("JNIBridge.dll", EntryPoint = "ReleaseIntArrayElements")]
        private static extern void ReleaseIntArrayElements([In] UIntPtr pArray, IntPtr pElements, [In] int nMode);

        [DllImport("JNIBridge.dll", EntryPoint = "ReleaseByteArrayElements")]
        private static extern void ReleaseByteArrayElements([In] UIntPtr pArray, IntPtr pElements, [In] int nMode);

        [DllImport("JNIBridge.dll", EntryPoint = "ReleaseStringUTFChars")]
        private static extern void ReleaseStringUTFChars([In] UIntPtr pString, [In] IntPtr utf);

        /// <summary>
        /// The delegate is marshaled as a raw function pointer, which stays callable only while the
        /// managed delegate is still referenced somewhere. Once the garbage collector reclaims it,
        /// native callbacks through that pointer are invalid.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "SetDataEventJNIDelegate")]
        private static extern void SetDataEventJNIDelegate([In] UIntPtr pObject, [In][MarshalAs(UnmanagedType.FunctionPtr)] DataEventJNIDelegate lpDelegate);

        [DllImport("JNIBridge.dll", EntryPoint = "SetStatusUpdateEventJNIDelegate")]
        private static extern void SetStatusUpdateEventJNIDelegate([In] UIntPtr pObject, [In][MarshalAs(UnmanagedType.FunctionPtr)] StatusUpdateEventJNIDelegate lpDelegate);

        [DllImport("JNIBridge.dll", EntryPoint = "SetErrorEventJNIDelegate")]
        private static extern void SetErrorEventJNIDelegate([In] UIntPtr pObject, [In][MarshalAs(UnmanagedType.FunctionPtr)] ErrorEventJNIDelegate lpDelegate);

        [DllImport("JNIBridge.dll", EntryPoint = "SetOutputCompleteEventJNIDelegate")]
        private static extern void SetOutputCompleteEventJNIDelegate([In] UIntPtr pObject, [In][MarshalAs(UnmanagedType.FunctionPtr)] OutputCompleteEventJNIDelegate lpDelegate);

        [DllImport("JNIBridge.dll", EntryPoint = "SetDirectIOEventJNIDelegate")]
        private static extern void SetDirectIOEventJNIDelegate([In] UIntPtr pObject, [In][MarshalAs(UnmanagedType.FunctionPtr)] DirectIOEventJNIDelegate lpDelegate);

        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyByteArrayLen")]
        private static extern int GetPropertyByteArrayLen([In] UIntPtr pObject, [In] string szProperty);

        /// <summary>
        /// A managed array crosses as a pointer to its first element and carries no length, so Size
        /// tells the native side how many elements it may write.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyByteArray")]
        private static extern void GetPropertyByteArray([In] UIntPtr pObject, [In] string szProperty, [Out] byte[] pByte, [In] int Size);

        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyIntArrayLen")]
        private static extern int GetPropertyIntArrayLen([In] UIntPtr pObject, [In] string szProperty);

        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyIntArray")]
        private static extern void GetPropertyIntArray([In] UIntPtr pObject, [In] string szProperty, [Out] int[] pByte, [In] int Size);

        [DllImport("JNIBridge.dll", EntryPoint = "GetStackTrace")]
        private static extern void GetStackTrace([In] UIntPtr pThrowable, [Out][MarshalAs(UnmanagedType.LPStr)] StringBuilder szValue, [In] int nSize);

        /// <summary>
        /// SizeParamIndex = 5 points at intSize, the sixth parameter counting from zero, which
        /// gives the marshaler the element count of strArg.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "CallVoidMethodStringArray")]
        protected static extern void CallVoidMethodStringArray([In] UIntPtr pObject, [In] UIntPtr mid, [In][MarshalAs(UnmanagedType.LPArray)] jvalue[] jValues, [In][MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr, SizeParamIndex = 5)] string[] strArg, [In] int[] intPos, [In] int intSize);

        [DllImport("JNIBridge.dll", EntryPoint = "CallVoidMethodObject")]
        private static extern void CallVoidMethodObject([In] UIntPtr pObject, [In] UIntPtr mid, [In] UIntPtr objEventInterface);

        #endregion

        #region Constructor

        /// <summary>
        /// Invokes the default constructor for the MSR class.
        /// </summary>
        public MSR()
            : base()
        {
        }

        /// <summary>
        /// The class destructor.
        /// </summary>
        ~MSR()
        {
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Calls writeTracks
        /// </summary>
        /// <param name="varArg1">The data to writeTracks.</param>
        /// <param name="varArg2">The integer argument.</param>
        /// <returns>Void</returns>
        public override void writeTracks(byte[][] varArg1, int varArg2)
        {
            // Zero marks a track with no Java array. It stays zero for any null entry in varArg1.
            UIntPtr pWriteData1 = UIntPtr.Zero;
            UIntPtr pWriteData2 = UIntPtr.Zero;
            UIntPtr pWriteData3 = UIntPtr.Zero;
            UIntPtr pWriteData4 = UIntPtr.Zero;
            // Two slots match the two parameters of the Java method, a byte[][] and an int.
            jvalue[] args = new jvalue[2];
            
            // Indices 0 to 3 are read unconditionally, so varArg1 must be non-null and hold at
            // least four entries. Otherwise this throws NullReferenceException or
            // IndexOutOfRangeException before any native call.
            if (null!=varArg1[0])
            {
                // Each present track is copied into a new Java byte array of the same length. For
                // example, a 40-byte track becomes a Java byte[40] holding the same bytes.
                pWriteData1 = NewByteArray(varArg1[0].Length);
                SetByteArrayRegion(pWriteData1, 0, varArg1[0].Length, varArg1[0]);
            }
            if (null != varArg1[1])
            {
                pWriteData2 = NewByteArray(varArg1[1].Length);
                SetByteArrayRegion(pWriteData2, 0, varArg1[1].Length, varArg1[1]);
            }
            if (null != varArg1[2])
            {
                pWriteData3 = NewByteArray(varArg1[2].Length);
                SetByteArrayRegion(pWriteData3, 0, varArg1[2].Length, varArg1[2]);
            }
            if (null != varArg1[3])
            {
                pWriteData4 = NewByteArray(varArg1[3].Length);
                SetByteArrayRegion(pWriteData4, 0, varArg1[3].Length, varArg1[3]);
            }

            // The element class is looked up by its byte[] descriptor, so it does not depend on
            // any one track being present.
            UIntPtr pByteArrayClass = FindClass("[B");
            // The outer array always has four slots. Entries of varArg1 beyond index 3 are never
            // sent or copied back.
            UIntPtr pByteArrayArray = NewObjectArray(4, pByteArrayClass, UIntPtr.Zero);

            // A slot whose track was null receives the zero handle left from initialisation.
            SetObjectArrayElement(pByteArrayArray, 0, pWriteData1);
            SetObjectArrayElement(pByteArrayArray, 1, pWriteData2);
            SetObjectArrayElement(pByteArrayArray, 2, pWriteData3);
            SetObjectArrayElement(pByteArrayArray, 3, pWriteData4);

            // Field l carries the object reference and field i the int, following the JNI jvalue
            // union.
            args[0].l = pByteArrayArray;
            args[1].i = varArg2;
            // GetByteArrayElements sets this flag for each track, and it decides below whether
            // that track's buffer is released.
            int isCopy = 0;            
            IntPtr pWriteDataReturnArray = IntPtr.Zero;
            UIntPtr pWriteDataReturnElement = UIntPtr.Zero;
            
            if(traceLogger.isActive())
            { 
                 // The entry trace prints the numeric handle of the outer array, not the track
                 // bytes.
                 traceLogger.Write(TraceLevel.Verbose, "writeTracks", "(" + args[0].l + ", " + args[1].i + ") - Entry ");
            }
            
            // Clearing first ensures that ExceptionOccurred below reports only an exception raised
            // by this call, not one left over from an earlier bridge call.
            ClearException();
            // The descriptor "([[BI)V" reads as a byte[][] parameter, then an int parameter,
            // returning void. It must match the Java method exactly or no method is found.
            UIntPtr pMid = GetMethodID(JNIObjectInstance, "writeTracks", "([[BI)V");
            CallVoidMethod(JNIObjectInstance, pMid, args);
            UIntPtr exc = ExceptionOccurred();
            // A non-zero handle means the Java call threw. The outer array reference is released
            // before the exception is handed to handleException.
            if(exc.ToUInt64() != 0)
            {
                DeleteLocalReference(args[0].l);
                handleException("writeTracks", exc);
            }
            // The Java method may change the track contents, so each present track is copied back
            // into the caller's own array. Null tracks are skipped because they have no Java
            // counterpart.
            for (int index = 0; index < 4; index++)
            {
                if (null == varArg1[index])
                {
                    continue;
                }
                // Reading the element back from the outer array yields a Java array reference for
                // that track's slot.
                pWriteDataReturnElement = GetObjectArrayElement(args[0].l, index);
                pWriteDataReturnArray = GetByteArrayElements(pWriteDataReturnElement, ref isCopy);
                // Exactly varArg1[index].Length bytes are copied. A 40-byte caller buffer receives
                // the first 40 bytes of the Java array and never grows or shrinks.
                Marshal.Copy(pWriteDataReturnArray, varArg1[index], 0, varArg1[index].Length);
                // The release uses JNI mode 0, which copies back and frees a duplicated buffer. It
                // is called only when the flag reports 1, meaning the runtime handed out a copy.
                if (1 == isCopy)
                {
                    ReleaseByteArrayElements(pWriteDataReturnElement, pWriteDataReturnArray, 0);
                }
            }
            // Deleting the outer array's local reference ends this method's hold on it. Without
            // this, each call would leave a reference behind.
            DeleteLocalReference(args[0].l);
            if (traceLogger.isActive())
            {
                // The exit trace prints the same numeric handle as the entry trace. After the
                // deletion above it is only a number and is not dereferenced.
                traceLogger.Write(TraceLevel.Verbose, "writeTracks", "(" + args[0].l + ", " + args[1].i + ") - Exit ");
            }
        }
        #endregion
    }
}
