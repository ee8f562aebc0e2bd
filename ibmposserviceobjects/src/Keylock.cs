/*
 * Declares the Keylock device service object, derived from KeylockBase, together with native entry
 * points imported from JNIBridge.dll. Through these, managed code can start and stop a Java VM,
 * look up classes and methods, create objects, strings and arrays, get and set typed properties,
 * inspect and clear exceptions, and register managed callbacks for data, status, error,
 * output-complete and direct-IO events. Objects, classes and methods cross the boundary as opaque
 * UIntPtr handles. The constructor and finalizer have empty bodies, so the class itself adds no
 * state or cleanup.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;


namespace ibm.pos.serviceobjects
{
   #region DeviceService
   /// <summary>Keylock Device Service Object</summary>
   public class Keylock : KeylockBase
   {
      /// <summary>
      /// No CharSet is given on any import, so String arguments are marshaled as ANSI strings on
      /// Windows. This one takes a class path and a library path and reports the outcome as a bool.
      /// </summary>
      [DllImport("JNIBridge.dll")]
      static extern bool InitializeJVM([In] String ClassPath,[In] String LibraryPath);
      
      [DllImport("JNIBridge.dll")]
      static extern bool DestroyJavaVM();

      /// <summary>
      /// ClearException and ExceptionCheck are named after the JNI calls that test for and discard
      /// a pending Java exception.
      /// </summary>
      [DllImport("JNIBridge.dll")]
      static extern void ClearException();

      [DllImport("JNIBridge.dll")]
      static extern bool ExceptionCheck();

      /// <summary>
      /// Returns an opaque handle for a named class. The handle is only meaningful when passed back
      /// into other JNIBridge calls.
      /// </summary>
      [DllImport("JNIBridge.dll")]
      static extern UIntPtr FindClass([In] String szClassName);

      [DllImport("JNIBridge.dll")]
      static extern UIntPtr GetObjectClass([In] UIntPtr pObject);

      [DllImport("JNIBridge.dll")]
      static extern bool GetPropertyBool([In] UIntPtr pObject,[In] String szProperty);

      [DllImport("JNIBridge.dll")]
      static extern void SetPropertyBool([In] UIntPtr pObject,[In] String szProperty,[In] bool bValue);

      [DllImport("JNIBridge.dll")]
      static extern byte GetPropertyByte([In] UIntPtr pObject,[In] String szProperty);

      [DllImport("JNIBridge.dll")]
      static extern int GetPropertyInt([In] UIntPtr pObject,[In] String szProperty);

      [DllImport("JNIBridge.dll")]
      static extern long GetPropertyLong([In] UIntPtr pObject,[In] String szProperty);
      
      [DllImport("JNIBridge.dll")]
      static extern void SetPropertyInt([In] UIntPtr pObject,[In] String szProperty, int nValue);

      [DllImport("JNIBridge.dll")]
      static extern void SetPropertyLong([In] UIntPtr pObject,[In] String szProperty, long nValue);

      [DllImport("JNIBridge.dll")]
      static extern UIntPtr NewDeviceClass([In] String szClassName);

      /// <summary>
      /// The jvalue array is marshaled as a C array, so native code receives a pointer to its first
      /// element. The constructor signature string describes how many of those elements are read.
      /// </summary>
      [DllImport("JNIBridge.dll")]
      static extern UIntPtr NewClassInstance([In] String szClassName, [In] String szConstructorSignature, [In, MarshalAs(UnmanagedType.LPArray)]JNI.jvalue[] args);
      
      /// <summary>
      /// The caller allocates the StringBuilder and passes its capacity as nSize. For example, new
      /// StringBuilder(256) is paired with 256, and the result comes back as an ANSI string.
      /// </summary>
      [DllImport("JNIBridge.dll")]
      static extern void GetPropertyString([In] UIntPtr pObject,[In] String szProperty,[Out, MarshalAs(UnmanagedType.LPStr)]StringBuilder szValue, [In] int nSize);

      [DllImport("JNIBridge.dll")]
      static extern void SetPropertyString([In] UIntPtr pObject, [In] String szProperty, [In] String szValue);

      [DllImport("JNIBridge.dll")]
      static extern void CallVoidMethod([In] UIntPtr pObject, [In] UIntPtr mid, [In, MarshalAs(UnmanagedType.LPArray)]JNI.jvalue[] jValues);

      [DllImport("JNIBridge.dll")]
      static extern UIntPtr CallToStringMethod([In] UIntPtr pObject);

      [DllImport("JNIBridge.dll")]
      static extern UIntPtr NewStringUTF([In] String szText);

	  /// <summary>
	  /// Takes a handle returned by earlier calls, named after JNI local references.
	  /// </summary>
	  [DllImport("JNIBridge.dll")]
      static extern void DeleteLocalReference([In] UIntPtr pObject);

	  [DllImport("JNIBridge.dll")]
      static extern UIntPtr NewIntArray([In] int nSize);

	  [DllImport("JNIBridge.dll")]
      static extern UIntPtr NewByteArray([In] int nSize);

	  [DllImport("JNIBridge.dll")]
      static extern int GetArrayLength([In] UIntPtr pObject);

      [DllImport("JNIBridge.dll")]
      static extern UIntPtr GetMethodID([In] UIntPtr pObject, [In] String szMethod, [In] String szDescriptor);

      [DllImport("JNIBridge.dll")]
      static extern UIntPtr ExceptionOccurred();

	  [DllImport("JNIBridge.dll")]
      static extern void SetIntArrayRegion([In] UIntPtr pObject, [In] int nStart, [In] int nLength, [In, MarshalAs(UnmanagedType.LPArray)] int[] pBuffer);

	  [DllImport("JNIBridge.dll")]
      static extern void SetByteArrayRegion([In] UIntPtr pObject, [In] int nStart, [In] int nLength, [In, MarshalAs(UnmanagedType.LPArray)] byte[] pBuffer);

	  [DllImport("JNIBridge.dll")]
      static extern UIntPtr NewObjectArray([In] int nSize, [In] UIntPtr pElementType, [In] UIntPtr pInitializedClass);

	  [DllImport("JNIBridge.dll")]
      static extern void SetObjectArrayElement([In] UIntPtr pObjectArray, [In] int nIndex, [In] UIntPtr pObject);

	  [DllImport("JNIBridge.dll")]
      static extern UIntPtr GetObjectArrayElement([In] UIntPtr pObjectArray, [In] int nIndex);

	  /// <summary>
	  /// Returns a raw pointer to the string's characters and sets mustRelease. The pointer is
	  /// meant to be handed back through ReleaseStringUTFChars.
	  /// </summary>
	  [DllImport("JNIBridge.dll")]
      static extern IntPtr GetStringUTFChars([In] UIntPtr pString, ref int mustRelease);

      /// <summary>
      /// The returned element pointers from the int and byte variants pair with
      /// ReleaseIntArrayElements and ReleaseByteArrayElements, which take the same array handle.
      /// </summary>
      [DllImport("JNIBridge.dll")]
      static extern IntPtr GetIntArrayElements([In] UIntPtr pIntArry, ref int mustRelease);

      [DllImport("JNIBridge.dll")]
      static extern IntPtr GetByteArrayElements([In] UIntPtr pIntArry, ref int mustRelease);

      [DllImport("JNIBridge.dll")]
      static extern void ReleaseIntArrayElements([In] UIntPtr pArray, IntPtr pElements, [In] int nMode);

      [DllImport("JNIBridge.dll")]
      static extern void ReleaseByteArrayElements([In] UIntPtr pArray, IntPtr pElements, [In] int nMode);

	  [DllImport("JNIBridge.dll")]
      static extern void ReleaseStringUTFChars([In] UIntPtr pString, [In] IntPtr utf);

      /// <summary>
      /// Delegates are marshaled as native function pointers. The managed delegate must stay
      /// referenced for as long as native code may call it, or the garbage collector can reclaim it
      /// and leave a dangling pointer.
      /// </summary>
      [DllImport("JNIBridge.dll")]
      static extern void SetDataEventJNIDelegate([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] events.JNI.DataEventJNIDelegate lpDelegate);

      [DllImport("JNIBridge.dll")]
      static extern void SetStatusUpdateEventJNIDelegate([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] events.JNI.StatusUpdateEventJNIDelegate lpDelegate);

      [DllImport("JNIBridge.dll")]
      static extern void SetErrorEventJNIDelegate([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] events.JNI.ErrorEventJNIDelegate lpDelegate);

      [DllImport("JNIBridge.dll")]
      static extern void SetOutputCompleteEventJNIDelegate([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] events.JNI.OutputCompleteEventJNIDelegate lpDelegate);

      [DllImport("JNIBridge.dll")]
      static extern void SetDirectIOEventJNIDelegate([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] events.JNI.DirectIOEventJNIDelegate lpDelegate);

      /// <summary>
      /// Use the length call first, then allocate the buffer. For example, a length of 4 leads to
      /// new byte[4], which is passed to GetPropertyByteArray with Size 4.
      /// </summary>
      [DllImport("JNIBridge.dll")]
      static extern int GetPropertyByteArrayLen([In] UIntPtr pObject, [In] String szProperty);

      [DllImport("JNIBridge.dll")]
      static extern void GetPropertyByteArray([In] UIntPtr pObject, [In] String szProperty, [Out] byte[] pByte, [In] int Size);

      /// <summary>
      /// Follows the same two-step pattern as the byte array calls, but with an int[] buffer.
      /// </summary>
      [DllImport("JNIBridge.dll")]
      static extern int GetPropertyIntArrayLen([In] UIntPtr pObject, [In] String szProperty);

      [DllImport("JNIBridge.dll")]
      static extern void GetPropertyIntArray([In] UIntPtr pObject, [In] String szProperty, [Out] int[] pByte, [In] int Size);

      /// <summary>
      /// Takes a throwable handle, such as one from ExceptionOccurred, and fills a caller-sized
      /// StringBuilder in the same way as GetPropertyString.
      /// </summary>
      [DllImport("JNIBridge.dll")]
      static extern void GetStackTrace([In] UIntPtr pThrowable, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder szValue, [In] int nSize);
      
      /// <summary>Create and initialize a new instance of a Keylock device service object.</summary>
      public Keylock()
		{
		}

		/// <summary>
		/// The finalizer body is empty, so finalization here releases no native handle.
		/// </summary>
		~Keylock()
		{
		}
   }
   #endregion
}
