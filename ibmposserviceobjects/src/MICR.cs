/*
 * Declares the MICR service object's access to a native bridge library through P/Invoke, exposing
 * calls that start and stop a Java VM, create Java objects, read and write their properties, move
 * strings and arrays across, invoke methods, check exceptions, and register callbacks for data,
 * status, error, output-complete and direct-IO events. Every entry point is private and static, so
 * only code inside this class can reach the bridge. Each call resolves against JNIBridge.dll the
 * first time it runs, so a missing DLL or entry point surfaces as an exception at that call rather
 * than at load time.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ibm.pos.serviceobjects
{
	/// <summary>
	/// Declares no fields of its own, so any state the service object keeps comes from MICRBase.
	/// </summary>
	public class MICR : MICRBase
	{
		/// <summary>
		/// Performs no setup, so constructing a MICR does not touch the bridge or start a Java VM.
		/// </summary>
		public MICR()
		{
		}

		/// <summary>
		/// The finalizer's body is empty, but declaring it still makes each instance pass through
		/// the finalization queue before its memory is reclaimed.
		/// </summary>
		~MICR()
		{
		}
        #region

        /// <summary>
        /// Strings in these imports use the default ANSI marshalling, so class paths and property
        /// names are converted from UTF-16 to the system code page before the native call.
        /// </summary>
        [DllImport("JNIBridge.dll")]
        private static extern bool InitializeJVM([In] string ClassPath, [In] string LibraryPath);
        [DllImport("JNIBridge.dll")]
        private static extern bool DestroyJavaVM();
        [DllImport("JNIBridge.dll")]
        private static extern void ClearException();
        [DllImport("JNIBridge.dll")]
        private static extern bool ExceptionCheck();
        [DllImport("JNIBridge.dll")]
        private static extern IntPtr FindClass([In] string szClassName);
        [DllImport("JNIBridge.dll")]
        private static extern IntPtr GetObjectClass([In] IntPtr pObject);
        /// <summary>
        /// A C# bool return or parameter here is marshalled by default as a 4-byte Win32 BOOL,
        /// where any nonzero value reads as true.
        /// </summary>
        [DllImport("JNIBridge.dll")]
        private static extern bool GetPropertyBool([In] IntPtr pObject, [In] string szProperty);
        [DllImport("JNIBridge.dll")]
        private static extern void SetPropertyBool([In] IntPtr pObject, [In] string szProperty, [In] bool bValue);
        [DllImport("JNIBridge.dll")]
        private static extern byte GetPropertyByte([In] IntPtr pObject, [In] string szProperty);
        [DllImport("JNIBridge.dll")]
        private static extern int GetPropertyInt([In] IntPtr pObject, [In] string szProperty);
        /// <summary>
        /// The long overloads carry 64-bit values, the same width as a Java long, while the int
        /// overloads carry 32 bits.
        /// </summary>
        [DllImport("JNIBridge.dll")]
        private static extern long GetPropertyLong([In] IntPtr pObject, [In] string szProperty);
        [DllImport("JNIBridge.dll")]
        private static extern void SetPropertyInt([In] IntPtr pObject, [In] string szProperty, int nValue);
        [DllImport("JNIBridge.dll")]
        private static extern void SetPropertyLong([In] IntPtr pObject, [In] string szProperty, long nValue);
        [DllImport("JNIBridge.dll")]
        private static extern IntPtr NewDeviceClass([In] string szClassName);
        /// <summary>
        /// The constructor signature is a JNI method descriptor such as "(I)V" for a constructor
        /// taking one int, and args must supply one jvalue per parameter in that order.
        /// </summary>
        [DllImport("JNIBridge.dll")]
        private static extern IntPtr NewClassInstance([In] string szClassName, [In] string szConstructorSignature, [In, MarshalAs(UnmanagedType.LPArray)] JNI.jvalue[] args);
        /// <summary>
        /// The caller must create the StringBuilder with a capacity of at least nSize, because the
        /// native side writes into that buffer and the text is copied back into the builder after
        /// the call returns.
        /// </summary>
        [DllImport("JNIBridge.dll")]
        private static extern void GetPropertyString([In] IntPtr pObject, [In] string szProperty, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder szValue, [In] int nSize);
        [DllImport("JNIBridge.dll")]
        private static extern void SetPropertyString([In] IntPtr pObject, [In] string szProperty, [In] string szValue);
        [DllImport("JNIBridge.dll")]
        private static extern void CallVoidMethod([In] IntPtr pObject, [In] IntPtr mid, [In, MarshalAs(UnmanagedType.LPArray)] JNI.jvalue[] jValues);
        [DllImport("JNIBridge.dll")]
        private static extern IntPtr CallToStringMethod([In] IntPtr pObject);
        [DllImport("JNIBridge.dll")]
        private static extern IntPtr NewStringUTF([In] string szText);
        /// <summary>
        /// Handles returned by the New..., Find... and Get...Element calls can be passed here once
        /// the caller has finished with them, so that local references do not pile up while the
        /// bridge is in use.
        /// </summary>
        [DllImport("JNIBridge.dll")]
        private static extern void DeleteLocalReference([In] IntPtr pObject);
        [DllImport("JNIBridge.dll")]
        private static extern IntPtr NewIntArray([In] int nSize);
        [DllImport("JNIBridge.dll")]
        private static extern IntPtr NewByteArray([In] int nSize);
        [DllImport("JNIBridge.dll")]
        private static extern int GetArrayLength([In] IntPtr pObject);
        [DllImport("JNIBridge.dll")]
        private static extern IntPtr GetMethodID([In] IntPtr pObject, [In] string szMethod, [In] string szDescriptor);
        [DllImport("JNIBridge.dll")]
        private static extern IntPtr ExceptionOccurred();
        [DllImport("JNIBridge.dll")]
        private static extern void SetIntArrayRegion([In] IntPtr pObject, [In] int nStart, [In] int nLength, [In, MarshalAs(UnmanagedType.LPArray)] int[] pBuffer);
        [DllImport("JNIBridge.dll")]
        private static extern void SetByteArrayRegion([In] IntPtr pObject, [In] int nStart, [In] int nLength, [In, MarshalAs(UnmanagedType.LPArray)] byte[] pBuffer);
        [DllImport("JNIBridge.dll")]
        private static extern IntPtr NewObjectArray([In] int nSize, [In] IntPtr pElementType, [In] IntPtr pInitializedClass);
        [DllImport("JNIBridge.dll")]
        private static extern void SetObjectArrayElement([In] IntPtr pObjectArray, [In] int nIndex, [In] IntPtr pObject);
        [DllImport("JNIBridge.dll")]
        private static extern IntPtr GetObjectArrayElement([In] IntPtr pObjectArray, [In] int nIndex);
        /// <summary>
        /// The pointer returned here, and by the Get...ArrayElements calls below, is meant to be
        /// passed back to the matching Release call together with the same string or array handle.
        /// The ref int gives the native side a slot to write a flag into.
        /// </summary>
        [DllImport("JNIBridge.dll")]
        private static extern IntPtr GetStringUTFChars([In] IntPtr pString, ref int mustRelease);
        [DllImport("JNIBridge.dll")]
        private static extern IntPtr GetIntArrayElements([In] IntPtr pIntArry, ref int mustRelease);
        [DllImport("JNIBridge.dll")]
        private static extern IntPtr GetByteArrayElements([In] IntPtr pIntArry, ref int mustRelease);
        /// <summary>
        /// nMode is passed through to the native release call, where it chooses what happens to the
        /// element buffer when it is released.
        /// </summary>
        [DllImport("JNIBridge.dll")]
        private static extern void ReleaseIntArrayElements([In] IntPtr pArray, IntPtr pElements, [In] int nMode);
        [DllImport("JNIBridge.dll")]
        private static extern void ReleaseByteArrayElements([In] IntPtr pArray, IntPtr pElements, [In] int nMode);
        [DllImport("JNIBridge.dll")]
        private static extern void ReleaseStringUTFChars([In] IntPtr pString, [In] IntPtr utf);
        /// <summary>
        /// Marshalling a delegate as a function pointer hands the native side only a raw pointer,
        /// so the caller must keep the delegate object referenced for as long as the native side
        /// may call it, or the GC can collect it and the callback will fail.
        /// </summary>
        [DllImport("JNIBridge.dll")]
        private static extern void SetDataEventJNIDelegate([In] IntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)]events.JNI.DataEventJNIDelegate lpDelegate);
        [DllImport("JNIBridge.dll")]
        private static extern void SetStatusUpdateEventJNIDelegate([In] IntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)]events.JNI.StatusUpdateEventJNIDelegate lpDelegate);
        [DllImport("JNIBridge.dll")]
        private static extern void SetErrorEventJNIDelegate([In] IntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)]events.JNI.ErrorEventJNIDelegate lpDelegate);
        [DllImport("JNIBridge.dll")]
        private static extern void SetOutputCompleteEventJNIDelegate([In] IntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)]events.JNI.OutputCompleteEventJNIDelegate lpDelegate);
        [DllImport("JNIBridge.dll")]
        private static extern void SetDirectIOEventJNIDelegate([In] IntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)]events.JNI.DirectIOEventJNIDelegate lpDelegate);
        /// <summary>
        /// Call the ...Len function first and allocate an array of that length, then pass the array
        /// and the same length to the matching fetch call. For example, a length of 12 means a new
        /// byte[12] and Size 12.
        /// </summary>
        [DllImport("JNIBridge.dll")]
        private static extern int GetPropertyByteArrayLen([In] IntPtr pObject, [In] string szProperty);
        [DllImport("JNIBridge.dll")]
        private static extern void GetPropertyByteArray([In] IntPtr pObject, [In] string szProperty, [Out] byte[] pByte, [In] int Size);
        [DllImport("JNIBridge.dll")]
        private static extern int GetPropertyIntArrayLen([In] IntPtr pObject, [In] string szProperty);
        [DllImport("JNIBridge.dll")]
        private static extern void GetPropertyIntArray([In] IntPtr pObject, [In] string szProperty, [Out] int[] pByte, [In] int Size);
        /// <summary>
        /// Writes the text of a Java throwable's stack trace into the caller's buffer, for example
        /// one obtained from ExceptionOccurred, with nSize bounding the number of characters
        /// written.
        /// </summary>
        [DllImport("JNIBridge.dll")]
        private static extern void GetStackTrace([In] IntPtr pThrowable, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder szValue, [In] int nSize);
        #endregion //DLL Imports
	}
}
