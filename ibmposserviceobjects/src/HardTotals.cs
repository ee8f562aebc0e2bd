/*
 * Declares a HardTotals device class deriving from HardTotalsBase and gives it private P/Invoke
 * bindings to the native JNIBridge.dll. Through these bindings managed code can start a Java VM,
 * create and inspect Java objects, move strings and arrays across the boundary, and register
 * managed callbacks for device events. Java object, class, method and array handles cross the
 * boundary as opaque UIntPtr values. The constructor and finalizer have empty bodies, so the class
 * adds no state of its own beyond these declarations.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using ibm.pos.serviceobjects.events.JNI;
using ibm.pos.serviceobjects.events;
using ibm.pos.serviceobjects.JNI;
using ibm.pos.serviceobjects;

namespace ibm.pos.serviceobjects
{
    /// <summary>
    /// Every binding added here is private and static, so it can be reached only from inside this
    /// class; the rest of the members come from HardTotalsBase.
    /// </summary>
    public class HardTotals : HardTotalsBase
    {
        #region Dalls Import

        /// <summary>
        /// The VM is started with a class path and a native library path, and success comes back as
        /// a bool rather than as an exception, so callers must check the result themselves.
        /// </summary>
        [DllImport("JNIBridge.dll")]
        private static extern bool InitializeJVM([In]string ClassPath, [In]string LibraryPath);

        [DllImport("JNIBridge.dll")]
        private static extern bool DestroyJavaVM();

        /// <summary>
        /// ClearException, ExceptionCheck and ExceptionOccurred test for and reset a pending Java
        /// exception; under JNI rules most calls may not be made while an exception is pending, so
        /// a check and a clear belong between consecutive bridge calls.
        /// </summary>
        [DllImport("JNIBridge.dll")]
        private static extern void ClearException();

        [DllImport("JNIBridge.dll")]
        private static extern bool ExceptionCheck();

        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr FindClass([In]string szClassName);

        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr GetObjectClass([In]UIntPtr pObject);

        [DllImport("JNIBridge.dll")]
        private static extern bool GetPropertyBool([In]UIntPtr pObject,[In]string szProperty);

        [DllImport("JNIBridge.dll")]
		private static extern void SetPropertyBool([In]UIntPtr pObject, [In]string szProperty, [In]bool bValue);

        [DllImport("JNIBridge.dll")]
        private static extern Byte GetPropertyByte([In]UIntPtr pObject, [In]string szProperty);

        [DllImport("JNIBridge.dll")]
        private static extern Int32 GetPropertyInt([In]UIntPtr pObject, [In]string szProperty);
        
        [DllImport("JNIBridge.dll")]
        private static extern Int64 GetPropertyLong([In]UIntPtr pObject, [In]string szProperty);

        [DllImport("JNIBridge.dll")]
		private static extern void SetPropertyInt([In]UIntPtr pObject, [In]string szProperty, Int32 nValue);

        [DllImport("JNIBridge.dll")]
        private static extern void SetPropertyLong([In]UIntPtr pObject, [In]string szProperty, Int64 nValue);
        
        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr NewDeviceClass([In]string szClassName);

        /// <summary>
        /// Constructor arguments travel as a jvalue array marshaled as a C array pointer; the
        /// signature is a JNI descriptor such as "(I)V" for a constructor taking one int, and the
        /// array order must match it.
        /// </summary>
        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr NewClassInstance([In]string szClassName, [In]string szConstructorSignature,
                                                        [In,MarshalAs(UnmanagedType.LPArray)] jvalue[] args) ;

        /// <summary>
        /// The caller supplies a StringBuilder with capacity for at least nSize characters, and the
        /// marshaler copies the ANSI text back into it; for example, new StringBuilder(256) is
        /// passed with nSize 256.
        /// </summary>
        [DllImport("JNIBridge.dll")]
        private static extern void GetPropertyString([In]UIntPtr pObject,[In]string szProperty,
                                            [Out,MarshalAs(UnmanagedType.LPStr)]StringBuilder szValue,
                                            [In]Int32 nSize);

        [DllImport("JNIBridge.dll")]
		private static extern void SetPropertyString([In]UIntPtr pObject, [In]string szProperty, [In]string szValue);

        [DllImport("JNIBridge.dll")]
        private static extern void CallVoidMethod([In]UIntPtr pObject, [In]UIntPtr mid, [In,MarshalAs(UnmanagedType.LPArray)] jvalue[] jValues);
        
        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr CallToStringMethod([In]UIntPtr pObject);

        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr NewStringUTF([In]string szText);

        /// <summary>
        /// Handles from calls such as NewStringUTF, NewIntArray or GetObjectArrayElement are JNI
        /// local references; deleting them here keeps the VM's local reference table from filling
        /// inside loops.
        /// </summary>
        [DllImport("JNIBridge.dll")]
        private static extern void DeleteLocalReference([In]UIntPtr pObject);

        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr NewIntArray([In]Int32 nSize);

        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr NewByteArray([In]Int32 nSize);

        [DllImport("JNIBridge.dll")]
        private static extern Int32 GetArrayLength([In]UIntPtr pObject);
        
        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr GetMethodID([In]UIntPtr pObject, [In]string szMethod, [In]string szDescriptor);

        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr ExceptionOccurred();

        [DllImport("JNIBridge.dll")]
        private static extern void SetIntArrayRegion([In]UIntPtr pObject , [In] Int32 nStart, [In] Int32 nLength, [In, MarshalAs(UnmanagedType.LPArray)] Int32[] pBuffer);

        [DllImport("JNIBridge.dll")]
        private static extern void SetByteArrayRegion([In]UIntPtr pObject, [In] Int32 nStart, [In] Int32 nLength, [In, MarshalAs(UnmanagedType.LPArray)] Byte[] pBuffer);

        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr NewObjectArray([In]Int32 nSize, [In]UIntPtr pElementType, [In]UIntPtr pInitializedClass);

        [DllImport("JNIBridge.dll")]
        private static extern void SetObjectArrayElement([In] UIntPtr pObjectArray, [In] Int32 nIndex, [In] UIntPtr pObject);

        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr GetObjectArrayElement([In] UIntPtr pObjectArray, [In] Int32 nIndex);

        /// <summary>
        /// Returns a native pointer to modified UTF-8 text, not a managed string; the pointer must
        /// be handed back to ReleaseStringUTFChars with the same string handle, and the ref Int32
        /// is written by the native side.
        /// </summary>
        [DllImport("JNIBridge.dll")]
        private static extern IntPtr GetStringUTFChars([In]UIntPtr pString, ref Int32 mustRelease);

        [DllImport("JNIBridge.dll")]
        private static extern IntPtr GetIntArrayElements([In]UIntPtr pIntArry, ref Int32 mustRelease);

        [DllImport("JNIBridge.dll")]
        private static extern IntPtr GetByteArrayElements([In]UIntPtr pIntArry, ref Int32 mustRelease);

        /// <summary>
        /// nMode follows the JNI release modes: 0 copies back and frees, JNI_COMMIT (1) copies back
        /// without freeing, and JNI_ABORT (2) frees without copying back.
        /// </summary>
        [DllImport("JNIBridge.dll")]
        private static extern void ReleaseIntArrayElements([In] UIntPtr pArray, IntPtr pElements, [In] Int32 nMode);

        [DllImport("JNIBridge.dll")]
        private static extern void ReleaseByteArrayElements([In]UIntPtr pArray, IntPtr pElements, [In]Int32 nMode);

        [DllImport("JNIBridge.dll")]
         private static extern void ReleaseStringUTFChars([In]UIntPtr pString, [In] IntPtr utf);

        /// <summary>
        /// Each managed delegate is marshaled to a raw function pointer that the GC does not track,
        /// so the delegate object must stay referenced from managed code for as long as native code
        /// may call it.
        /// </summary>
        [DllImport("JNIBridge.dll")]
        private static extern void SetDataEventJNIDelegate([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)]DataEventJNIDelegate lpDelegate);

        [DllImport("JNIBridge.dll")]
        private static extern void SetStatusUpdateEventJNIDelegate([In]UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)]StatusUpdateEventJNIDelegate lpDelegate);

        [DllImport("JNIBridge.dll")]
        private static extern void SetErrorEventJNIDelegate([In]UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)]ErrorEventJNIDelegate lpDelegate);

        [DllImport("JNIBridge.dll")]
        private static extern void SetOutputCompleteEventJNIDelegate([In]UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)]OutputCompleteEventJNIDelegate lpDelegate);

        [DllImport("JNIBridge.dll")]
        private static extern void SetDirectIOEventJNIDelegate([In]UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)]DirectIOEventJNIDelegate lpDelegate);

        /// <summary>
        /// Array properties are read in two steps: get the length, allocate a managed array of that
        /// size, then pass the array with the same Size so the native side fills it; for example, a
        /// length of 16 means new Byte[16] and Size 16.
        /// </summary>
        [DllImport("JNIBridge.dll")]
		private static extern Int32 GetPropertyByteArrayLen([In]UIntPtr pObject, [In]string szProperty);

        [DllImport("JNIBridge.dll")]
		private static extern void GetPropertyByteArray([In]UIntPtr pObject, [In]string szProperty, [Out]Byte[] pByte, [In]Int32 Size);
		
		[DllImport("JNIBridge.dll")]
		private static extern Int32 GetPropertyIntArrayLen([In]UIntPtr pObject, [In]string szProperty);
		
		[DllImport("JNIBridge.dll")]
		private static extern void GetPropertyIntArray([In]UIntPtr pObject, [In]string szProperty, [Out]Int32[] pByte, [In]Int32 Size);

		/// <summary>
		/// Formats a Java Throwable's stack trace into a caller-sized ANSI buffer, following the
		/// same StringBuilder and nSize contract as GetPropertyString.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern void GetStackTrace([In]UIntPtr pThrowable,[Out, MarshalAs(UnmanagedType.LPStr)]StringBuilder szValue, [In] int nSize);
        #endregion

        /// <summary>
        /// The constructor body is empty, so any setup comes from the HardTotalsBase constructor,
        /// which runs first.
        /// </summary>
        public HardTotals()
        {
        }

        /// <summary>
        /// Although the body is empty, declaring a finalizer makes every instance finalizable, so
        /// each one survives one extra garbage collection before its memory is reclaimed.
        /// </summary>
        ~HardTotals()
        {
        }

    }
}
