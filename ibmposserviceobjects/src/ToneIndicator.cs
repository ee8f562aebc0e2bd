/*
 * Binds a tone indicator class to JNIBridge.dll entry points. These start and stop a Java virtual
 * machine, create Java objects, read and write their properties, copy arrays across the boundary,
 * and register callbacks for device events. Every import is private to this class and returns Java
 * references as pointer-sized UIntPtr handles. Strings declared without MarshalAs pass as ANSI
 * text, because that is the DllImport default character set.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using ibm.pos.serviceobjects.JNI;

namespace ibm.pos.serviceobjects
{
	/// <summary>
	/// The class body holds only native imports and a finalizer.
	/// </summary>
	public class ToneIndicator : ToneIndicatorBase
	{


		/// <summary>
		/// ClassPath and LibraryPath reach the native side as ANSI strings. The bool result is
		/// marshalled as a four-byte Win32 BOOL, the default for bool.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		unsafe static extern private bool InitializeJVM([In] string ClassPath,[In] string LibraryPath);

		[DllImport("JNIBridge.dll")]
		unsafe static extern private bool DestroyJavaVM();

		[DllImport("JNIBridge.dll")]
		unsafe static extern private void ClearException();

        /// <summary>
        /// This returns only a flag, whereas ExceptionOccurred below returns a reference that must
        /// later be passed to DeleteLocalReference.
        /// </summary>
        [DllImport("JNIBridge.dll")]
		unsafe static extern private bool ExceptionCheck();

        [DllImport("JNIBridge.dll")]
        unsafe static extern private UIntPtr FindClass([In] string szClassName);

        [DllImport("JNIBridge.dll")]
        unsafe static extern private UIntPtr GetObjectClass([In] UIntPtr pObject);

        [DllImport("JNIBridge.dll")]
        unsafe static extern private bool GetPropertyBool([In] UIntPtr pObject, [In] string szProperty);
		
		[DllImport("JNIBridge.dll")]
		unsafe static extern private void SetPropertyBool([In] UIntPtr pObject, [In] string szProperty, [In] bool bValue);
		
		[DllImport("JNIBridge.dll")]
		unsafe static extern private byte GetPropertyByte([In] UIntPtr pObject, [In] string szProperty);
		
		[DllImport("JNIBridge.dll")]
		unsafe static extern private Int32 GetPropertyInt([In] UIntPtr pObject, [In] string szProperty);
		
		[DllImport("JNIBridge.dll")]
		unsafe static extern private Int64 GetPropertyLong([In] UIntPtr pObject, [In] string szProperty);

		[DllImport("JNIBridge.dll")]
		unsafe static extern private void SetPropertyInt([In] UIntPtr pObject, [In] string szProperty, Int32 nValue);

        [DllImport("JNIBridge.dll")]
		unsafe static extern private void SetPropertyLong([In] UIntPtr pObject, [In] string szProperty, Int64 nValue);

        [DllImport("JNIBridge.dll")]
        unsafe static extern private UIntPtr NewDeviceClass([In] string szClassName);

		[DllImport("JNIBridge.dll")]
		unsafe static extern private UIntPtr NewClassInstance([In] string szClassName, [In] string szConstructorSignature, [In, MarshalAs(UnmanagedType.LPArray)] jvalue[] args);

        /// <summary>
        /// The caller creates szValue with a capacity of at least nSize. The marshaller passes that
        /// buffer out and copies the ANSI text back into the StringBuilder after the call.
        /// </summary>
        [DllImport("JNIBridge.dll")]
        unsafe static extern private void GetPropertyString([In] UIntPtr pObject, [In] string szProperty, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder szValue, [In] int nSize);

		[DllImport("JNIBridge.dll")]
		unsafe static extern private void SetPropertyString([In] UIntPtr pObject, [In]string szProperty, [In]string szValue);

		[DllImport("JNIBridge.dll")]
		unsafe static extern private void CallVoidMethod([In] UIntPtr pObject, [In] UIntPtr mid, [In, MarshalAs(UnmanagedType.LPArray)] jvalue[] jValues);

		[DllImport("JNIBridge.dll")]
		unsafe static extern private UIntPtr CallToStringMethod([In] UIntPtr pObject );

		[DllImport("JNIBridge.dll")]
		unsafe static extern private UIntPtr NewStringUTF([In] string szText);

		[DllImport("JNIBridge.dll")]
		unsafe static extern private void DeleteLocalReference([In] UIntPtr pObject);

		[DllImport("JNIBridge.dll")]
		unsafe static extern private UIntPtr NewIntArray([In] Int32 nSize);
		
		[DllImport("JNIBridge.dll")]
		unsafe static extern private UIntPtr NewByteArray([In] Int32 nSize);

		[DllImport("JNIBridge.dll")]
		unsafe static extern private Int32 GetArrayLength([In] UIntPtr pObject);

		[DllImport("JNIBridge.dll")]
		unsafe static extern private UIntPtr GetMethodID([In] UIntPtr pObject, [In] string szMethod, [In] string szDescriptor);

		[DllImport("JNIBridge.dll")]
		unsafe static extern private UIntPtr ExceptionOccurred();

		/// <summary>
		/// pBuffer must hold at least nLength values. For example, nStart 0 and nLength 4 copy
		/// pBuffer[0] through pBuffer[3] into the first four Java elements.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		unsafe static extern private void SetIntArrayRegion([In] UIntPtr pObject, [In] Int32 nStart, [In] Int32 nLength, [In, MarshalAs(UnmanagedType.LPArray)] int[] pBuffer);
		
		[DllImport("JNIBridge.dll")]
		unsafe static extern private void SetByteArrayRegion([In] UIntPtr pObject, [In] Int32 nStart, [In] Int32 nLength, [In, MarshalAs(UnmanagedType.LPArray)] byte[] pBuffer);

		[DllImport("JNIBridge.dll")]
		unsafe static extern private UIntPtr NewObjectArray([In] Int32 nSize, [In] UIntPtr pElementType, [In] UIntPtr pInitializedClass);

		/// <summary>
		/// nIndex is zero-based within the array created by NewObjectArray.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		unsafe static extern private void SetObjectArrayElement([In] UIntPtr pObjectArray, [In] Int32 nIndex, [In] UIntPtr pObject);

		[DllImport("JNIBridge.dll")]
		unsafe static extern private UIntPtr GetObjectArrayElement([In] UIntPtr pObjectArray, [In] int nIndex);

		/// <summary>
		/// The returned IntPtr is handed back to ReleaseStringUTFChars together with the same
		/// pString. mustRelease is an in-out Int32 that the native side can write.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		unsafe static extern private System.IntPtr GetStringUTFChars([In] UIntPtr pString, ref Int32 mustRelease);

		[DllImport("JNIBridge.dll")]
		unsafe static extern private System.IntPtr GetIntArrayElements([In] UIntPtr pIntArry, ref Int32 mustRelease);

		[DllImport("JNIBridge.dll")]
		unsafe static extern private System.IntPtr GetByteArrayElements([In] UIntPtr pIntArry, ref Int32 mustRelease);

		/// <summary>
		/// pElements must be the pointer returned by the matching Get...Elements call for the same
		/// pArray. nMode passes through as given.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		unsafe static extern private void ReleaseIntArrayElements([In] UIntPtr pArray, IntPtr pElements, [In]Int32 nMode);

		[DllImport("JNIBridge.dll")]
		unsafe static extern private void ReleaseByteArrayElements([In] UIntPtr pArray, IntPtr pElements, [In]Int32 nMode);

		[DllImport("JNIBridge.dll")]
		unsafe static extern private void ReleaseStringUTFChars([In] UIntPtr pString, [In]System.IntPtr utf);

		/// <summary>
		/// The delegate is marshalled as a native function pointer. The managed delegate must stay
		/// referenced for as long as the native side may call it, because the garbage collector
		/// does not track the pointer.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		unsafe static extern private void SetDataEventJNIDelegate([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] ibm.pos.serviceobjects.events.JNI.DataEventJNIDelegate lpDelegate);
		
		[DllImport("JNIBridge.dll")]
		unsafe static extern private void SetStatusUpdateEventJNIDelegate([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] ibm.pos.serviceobjects.events.JNI.StatusUpdateEventJNIDelegate lpDelegate);
		
		[DllImport("JNIBridge.dll")]
		unsafe static extern private void SetErrorEventJNIDelegate([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] ibm.pos.serviceobjects.events.JNI.ErrorEventJNIDelegate lpDelegate);

        [DllImport("JNIBridge.dll")]
        unsafe static extern private void SetOutputCompleteEventJNIDelegate([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] ibm.pos.serviceobjects.events.JNI.OutputCompleteEventJNIDelegate lpDelegate);

        [DllImport("JNIBridge.dll")]
        unsafe static extern private void SetDirectIOEventJNIDelegate([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] ibm.pos.serviceobjects.events.JNI.DirectIOEventJNIDelegate lpDelegate);

		[DllImport("JNIBridge.dll")]
		unsafe static extern private Int32 GetPropertyByteArrayLen([In] UIntPtr pObject, [In] string szProperty);
		
		/// <summary>
		/// pByte is [Out], so it is allocated before the call with Size elements and filled
		/// afterwards. Size can come from GetPropertyByteArrayLen for the same property.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		unsafe static extern private void GetPropertyByteArray([In] UIntPtr pObject, [In] string szProperty, [Out] byte[] pByte, [In] Int32 Size);

		[DllImport("JNIBridge.dll")]
		unsafe static extern private Int32 GetPropertyIntArrayLen([In] UIntPtr pObject, [In] string szProperty);
		
		/// <summary>
		/// This follows the same two-call pattern as the byte array reader, sized by
		/// GetPropertyIntArrayLen.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		unsafe static extern private void GetPropertyIntArray([In] UIntPtr pObject, [In] string szProperty, [Out] Int32[] pByte, [In] Int32 Size);

        /// <summary>
        /// szValue needs a capacity of at least nSize characters. pThrowable is a throwable handle,
        /// such as one returned by ExceptionOccurred.
        /// </summary>
        [DllImport("JNIBridge.dll")]
        unsafe static extern private void GetStackTrace([In] UIntPtr pThrowable, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder szValue, [In] int nSize);   

		/// <summary>
		/// The finalizer body is empty, so finalization frees no native or Java resources itself.
		/// </summary>
		~ToneIndicator()
		{
		}
	}



}
