/*
 * Declares a motion sensor service object that derives from MotionSensorBase and binds, through
 * P/Invoke, the functions exported by the native JNIBridge.dll for starting and stopping a Java
 * VM, reading and writing properties on Java objects, building Java strings and arrays, calling
 * Java methods and registering event callbacks. Java objects, classes, method IDs, strings and
 * arrays all cross this boundary as opaque UIntPtr handles. The constructor and finalizer have
 * empty bodies and call none of these functions.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using ibm.pos.serviceobjects.events;

namespace ibm.pos.serviceobjects
{
    public class MotionSensor : MotionSensorBase
    {
        #region DllImport

        /// <summary>
        /// Both paths are passed as plain strings, and the bool result is marshalled by default as
        /// a 4-byte Win32 BOOL, where any nonzero value reads as true.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "InitializeJVM")]
        static extern bool InitializeJVM([In] string ClassPath, [In] string LibraryPath);

        [DllImport("JNIBridge.dll", EntryPoint = "DestroyJavaVM")]
        static extern bool DestroyJavaVM();

        [DllImport("JNIBridge.dll", EntryPoint = "ClearException")]
        static extern void ClearException();

        /// <summary>
        /// Returns a bool rather than a handle; ExceptionOccurred returns the pending throwable
        /// itself, which GetStackTrace can then turn into text.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "ExceptionCheck")]
        static extern bool ExceptionCheck();

        /// <summary>
        /// UIntPtr follows the process pointer size, so these handles are 4 bytes in a 32-bit
        /// process and 8 bytes in a 64-bit one.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "FindClass")]
        static extern UIntPtr FindClass([In] string szClassName);

        [DllImport("JNIBridge.dll", EntryPoint = "GetObjectClass")]
        static extern UIntPtr GetObjectClass([In] UIntPtr pObject);

        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyBool")]
        static extern bool GetPropertyBool([In] UIntPtr pObject, [In] string szProperty);

        /// <summary>
        /// The bool argument is also marshalled as a 4-byte BOOL, so the native side receives 0 for
        /// false and nonzero for true.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "SetPropertyBool")]
        static extern void SetPropertyBool([In] UIntPtr pObject, [In] string szProperty, [In] bool bValue);

        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyByte")]
        static extern byte GetPropertyByte([In] UIntPtr pObject, [In] string szProperty);

        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyInt")]
        static extern int GetPropertyInt([In] UIntPtr pObject, [In] string szProperty);

        /// <summary>
        /// C# long is always 64 bits, matching the width of a Java long.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyLong")]
        static extern long GetPropertyLong([In] UIntPtr pObject, [In] string szProperty);

        [DllImport("JNIBridge.dll", EntryPoint = "SetPropertyInt")]
        static extern void SetPropertyInt([In] UIntPtr pObject, [In] string szProperty, int nValue);

        [DllImport("JNIBridge.dll", EntryPoint = "SetPropertyLong")]
        static extern void SetPropertyLong([In] UIntPtr pObject, [In] string szProperty, long nValue);

        [DllImport("JNIBridge.dll", EntryPoint = "NewDeviceClass")]
        static extern UIntPtr NewDeviceClass([In] string szClassName);
        
        /// <summary>
        /// args is passed as a pointer to the first jvalue, and no element count goes with it.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "NewClassInstance")]
        static extern UIntPtr NewClassInstance([In] string szClassName, [In] string szConstructorSignature, [In][MarshalAs(UnmanagedType.LPArray)] JNI.jvalue[] args);

        /// <summary>
        /// The marshaller sizes the native buffer from the StringBuilder's capacity, so that
        /// capacity should be at least nSize; for example new StringBuilder(256) with nSize 256.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyString")]
        static extern void GetPropertyString([In] UIntPtr pObject, [In] string szProperty, [Out][MarshalAs(UnmanagedType.LPStr)] StringBuilder szValue, [In] int nSize);

        [DllImport("JNIBridge.dll", EntryPoint = "SetPropertyString")]
        static extern void SetPropertyString([In] UIntPtr pObject, [In] string szProperty, [In] string szValue);

        [DllImport("JNIBridge.dll", EntryPoint = "CallVoidMethod")]
        static extern void CallVoidMethod([In] UIntPtr pObject, [In] UIntPtr mid, [In][MarshalAs(UnmanagedType.LPArray)]JNI.jvalue[] jValues);

        [DllImport("JNIBridge.dll", EntryPoint = "CallToStringMethod")]
        static extern UIntPtr CallToStringMethod([In] UIntPtr pObject);

        /// <summary>
        /// Returns a handle to a new Java string built from szText.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "NewStringUTF")]
        static extern UIntPtr NewStringUTF([In] string szText);

        [DllImport("JNIBridge.dll", EntryPoint = "DeleteLocalReference")]
        static extern void DeleteLocalReference([In] UIntPtr pObject);

        [DllImport("JNIBridge.dll", EntryPoint = "NewIntArray")]
        static extern UIntPtr NewIntArray([In] int nSize);

        [DllImport("JNIBridge.dll", EntryPoint = "NewByteArray")]
        static extern UIntPtr NewByteArray([In] int nSize);

        [DllImport("JNIBridge.dll", EntryPoint = "GetArrayLength")]
        static extern int GetArrayLength([In] UIntPtr pObject);

        [DllImport("JNIBridge.dll", EntryPoint = "GetMethodID")]
        static extern UIntPtr GetMethodID([In] UIntPtr pObject, [In] string szMethod, [In] string szDescriptor);

        [DllImport("JNIBridge.dll", EntryPoint = "ExceptionOccurred")]
        static extern UIntPtr ExceptionOccurred();

        /// <summary>
        /// Copies nLength ints from pBuffer into the Java array starting at index nStart; with
        /// nStart 2 and nLength 3, buffer[0..2] lands at indices 2, 3 and 4.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "SetIntArrayRegion")]
        static extern void SetIntArrayRegion([In] UIntPtr pObject, [In] int nStart, [In] int nLength, [MarshalAs(UnmanagedType.LPArray)][In] int[] pBuffer);

        [DllImport("JNIBridge.dll", EntryPoint = "SetByteArrayRegion")]
        static extern void SetByteArrayRegion([In] UIntPtr pObject, [In] int nStart, [In] int nLength, [MarshalAs(UnmanagedType.LPArray)][In] byte[] pBuffer);

        /// <summary>
        /// nSize sets the element count, pElementType the element class, and pInitializedClass the
        /// object each slot starts out holding.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "NewObjectArray")]
        static extern UIntPtr NewObjectArray([In] Int32 nSize, [In] UIntPtr pElementType, [In] UIntPtr pInitializedClass);

        [DllImport("JNIBridge.dll", EntryPoint = "SetObjectArrayElement")]
        static extern void SetObjectArrayElement([In] UIntPtr pObjectArray, [In] Int32 nIndex, [In] UIntPtr pObject);

        [DllImport("JNIBridge.dll", EntryPoint = "GetObjectArrayElement")]
        static extern UIntPtr GetObjectArrayElement([In] UIntPtr pObjectArray, [In] Int32 nIndex);

        /// <summary>
        /// The returned pointer refers to native memory and stays valid until it is handed back to
        /// ReleaseStringUTFChars together with the same string handle; mustRelease is written by
        /// the callee.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "GetStringUTFChars")]
        static extern IntPtr GetStringUTFChars([In] UIntPtr pString, ref Int32 mustRelease);

        [DllImport("JNIBridge.dll", EntryPoint = "GetIntArrayElements")]
        static extern IntPtr GetIntArrayElements([In] UIntPtr pIntArry, ref Int32 mustRelease);

        [DllImport("JNIBridge.dll", EntryPoint = "GetByteArrayElements")]
        static extern IntPtr GetByteArrayElements([In] UIntPtr pIntArry, ref Int32 mustRelease);

        /// <summary>
        /// nMode follows the JNI release modes: 0 copies changes back and frees the buffer, 1
        /// copies back without freeing, and 2 frees without copying back.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "ReleaseIntArrayElements")]
        static extern void ReleaseIntArrayElements([In] UIntPtr pArray, IntPtr pElements, [In]int nMode);

        [DllImport("JNIBridge.dll", EntryPoint = "ReleaseByteArrayElements")]
        static extern void ReleaseByteArrayElements([In] UIntPtr pArray, IntPtr pElements, [In]int nMode);

        [DllImport("JNIBridge.dll", EntryPoint = "ReleaseStringUTFChars")]
        static extern void ReleaseStringUTFChars([In] UIntPtr pString, [In]IntPtr utf);

        /// <summary>
        /// A delegate passed as a function pointer does not keep itself alive for native code, so
        /// the caller must hold a reference to it for as long as the bridge may invoke it, or the
        /// garbage collector can reclaim it.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "SetDataEventJNIDelegate")]
        static extern void SetDataEventJNIDelegate([In] UIntPtr pObject, [MarshalAs(UnmanagedType.FunctionPtr)][In] events.JNI.DataEventJNIDelegate lpDelegate);

        [DllImport("JNIBridge.dll", EntryPoint = "SetStatusUpdateEventJNIDelegate")]
        static extern void SetStatusUpdateEventJNIDelegate([In] UIntPtr pObject, [MarshalAs(UnmanagedType.FunctionPtr)][In] events.JNI.StatusUpdateEventJNIDelegate lpDelegate);

        [DllImport("JNIBridge.dll", EntryPoint = "SetErrorEventJNIDelegate")]
        static extern void SetErrorEventJNIDelegate([In] UIntPtr pObject, [MarshalAs(UnmanagedType.FunctionPtr)][In] events.JNI.ErrorEventJNIDelegate lpDelegate);

        [DllImport("JNIBridge.dll", EntryPoint = "SetOutputCompleteEventJNIDelegate")]
        static extern void SetOutputCompleteEventJNIDelegate([In] UIntPtr pObject, [MarshalAs(UnmanagedType.FunctionPtr)][In] events.JNI.OutputCompleteEventJNIDelegate lpDelegate);

        [DllImport("JNIBridge.dll", EntryPoint = "SetDirectIOEventJNIDelegate")]
        static extern void SetDirectIOEventJNIDelegate([In] UIntPtr pObject, [MarshalAs(UnmanagedType.FunctionPtr)][In] events.JNI.DirectIOEventJNIDelegate lpDelegate);

        /// <summary>
        /// Meant to be used with GetPropertyByteArray: read the length first, allocate a byte array
        /// of that size, then pass it with Size equal to that length, e.g. a length of 16 gives new
        /// byte[16] and Size 16.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyByteArrayLen")]
        static extern int GetPropertyByteArrayLen([In] UIntPtr pObject, [In] string szProperty);

        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyByteArray")]
        static extern void GetPropertyByteArray([In] UIntPtr pObject, [In] string szProperty, [Out]byte[] pByte, [In] int Size);

        /// <summary>
        /// Same two-step pattern as the byte array pair, but the buffer is an int array.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyIntArrayLen")]
        static extern int GetPropertyIntArrayLen([In] UIntPtr pObject, [In] string szProperty);

        [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyIntArray")]
        static extern void GetPropertyIntArray([In] UIntPtr pObject, [In] string szProperty, [Out]int[] pByte, [In] int Size);

        /// <summary>
        /// Fills szValue in the same way as GetPropertyString, so the StringBuilder capacity should
        /// cover nSize.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "GetStackTrace")]
        static extern void GetStackTrace([In] UIntPtr pThrowable, [Out][MarshalAs(UnmanagedType.LPStr)] StringBuilder szValue, [In] int nSize);
		
        /// <summary>
        /// Unlike the other imports this one is protected, so derived classes can call it.
        /// SizeParamIndex is zero-based, so 5 points at intSize, which tells the marshaller how
        /// many entries of strArg to convert to ANSI char pointers; it should therefore equal
        /// strArg.Length.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "CallVoidMethodStringArray")]
        protected static extern void CallVoidMethodStringArray([In] UIntPtr pObject,
                                                             [In] UIntPtr mid,
                                                             [In][MarshalAs(UnmanagedType.LPArray)]JNI.jvalue[] jValues,
                                                             [In][MarshalAs(UnmanagedType.LPArray,
                                                                            ArraySubType = UnmanagedType.LPStr,
                                                                            SizeParamIndex = 5)]string[] strArg,
                                                             [In] int[] intPos,
                                                             [In] Int32 intSize);

        /// <summary>
        /// Passes a single object handle as the only argument of the Java method identified by mid.
        /// </summary>
        [DllImport("JNIBridge.dll", EntryPoint = "CallVoidMethodObject")]
        static extern void CallVoidMethodObject([In] UIntPtr pObject, [In] UIntPtr mid, [In] UIntPtr objEventInterface);

        #endregion

        /// <summary>
        /// Creates the object without touching the bridge: no VM is started and no Java instance is
        /// created here.
        /// </summary>
        public MotionSensor()
        {
            
        }

        /// <summary>
        /// Runs on the finalizer thread when the object is collected; its body calls none of the
        /// bridge functions.
        /// </summary>
        ~MotionSensor()
        {
           
        }
    }
}
