/*
 * Marks the whole assembly as CLS-compliant, so the compiler warns about publicly visible members
 * that use non-CLS types, while private externs such as those below are not checked. The Scale
 * service object then declares the same private P/Invoke surface over JNIBridge.dll as the other
 * service objects. That surface covers Java VM start-up and shutdown, object creation, typed
 * property access, string and array transfer, method calls, exception inspection and
 * event-callback registration. No member here calls these entry points, so the class itself adds
 * no behaviour beyond its base.
 */
[assembly: System.CLSCompliant(true)]
namespace ibm.pos.serviceobjects
{
	using System;
	using System.Runtime.InteropServices;
	using System.Text;

	/// <summary>
	/// OPOS Scale Service Object.
	/// </summary>
	public class Scale : ScaleBase
	{

		/// <summary>
		/// Empty, so creating a Scale neither loads JNIBridge.dll nor starts a Java VM.
		/// </summary>
		public Scale()            
		{            
		}

		/// <summary>
		/// Does no cleanup of its own, yet its presence still routes each instance through
		/// finalization.
		/// </summary>
		~Scale()
		{
		}

		#region 
		/// <summary>
		/// Returns a BOOL marshalled to bool, with nonzero meaning true. The two path strings are
		/// sent as ANSI text.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern bool InitializeJVM([In] string ClassPath, [In] string LibraryPath );
		[DllImport("JNIBridge.dll")]
		private static extern bool DestroyJavaVM();
		[DllImport("JNIBridge.dll")]
		private static extern void ClearException();
		[DllImport("JNIBridge.dll")]
		private static extern bool ExceptionCheck();
		[DllImport("JNIBridge.dll")]
		private static extern IntPtr FindClass( [In] string szClassName);
		[DllImport("JNIBridge.dll")]
		private static extern IntPtr GetObjectClass( [In] IntPtr pObject );
		[DllImport("JNIBridge.dll")]
		private static extern bool GetPropertyBool( [In] IntPtr pObject, [In] string szProperty);
		[DllImport("JNIBridge.dll")]
		private static extern void SetPropertyBool( [In] IntPtr pObject, [In] string szProperty, [In] bool bValue);
		[DllImport("JNIBridge.dll")]
		private static extern byte GetPropertyByte( [In] IntPtr pObject, [In] string szProperty);
		[DllImport("JNIBridge.dll")]
		private static extern int GetPropertyInt( [In] IntPtr pObject, [In] string szProperty);
		/// <summary>
		/// Int64 here is the same 64-bit type as long in the MICR imports, so property values
		/// beyond the 32-bit int range must use this pair.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern Int64 GetPropertyLong( [In] IntPtr pObject, [In] string szProperty);
		[DllImport("JNIBridge.dll")]
		private static extern void SetPropertyInt( [In] IntPtr pObject, [In] string szProperty, int nValue);
		[DllImport("JNIBridge.dll")]
		private static extern void SetPropertyLong( [In] IntPtr pObject, [In] string szProperty, Int64 nValue);
		[DllImport("JNIBridge.dll")]
		private static extern IntPtr NewDeviceClass( [In] string szClassName);
		/// <summary>
		/// Each jvalue in args fills one constructor parameter, so a descriptor with two parameters
		/// needs a two-element array.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern IntPtr NewClassInstance([In] string szClassName, [In] string szConstructorSignature, [In, MarshalAs(UnmanagedType.LPArray)] JNI.jvalue [] args);
		/// <summary>
		/// Size the StringBuilder to at least nSize characters before the call, because the
		/// marshaller copies only the native buffer contents back into it.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern void GetPropertyString( [In] IntPtr pObject, [In] string szProperty, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder szValue, [In] int nSize);
		[DllImport("JNIBridge.dll")]
		private static extern void SetPropertyString( [In] IntPtr pObject, [In] string szProperty, [In] string szValue );
		[DllImport("JNIBridge.dll")]
		private static extern void CallVoidMethod([In] IntPtr pObject, [In] IntPtr mid, [In, MarshalAs(UnmanagedType.LPArray)] JNI.jvalue[] jValues);
		[DllImport("JNIBridge.dll")]
		private static extern IntPtr CallToStringMethod([In] IntPtr pObject);
		[DllImport("JNIBridge.dll")]
		private static extern IntPtr NewStringUTF([In] string szText );
		[DllImport("JNIBridge.dll")]
		private static extern void DeleteLocalReference( [In] IntPtr pObject );
		[DllImport("JNIBridge.dll")]
		private static extern IntPtr NewIntArray( [In] int nSize);
		[DllImport("JNIBridge.dll")]
		private static extern IntPtr NewByteArray( [In] int nSize);
		[DllImport("JNIBridge.dll")]
		private static extern int GetArrayLength( [In] IntPtr pObject);
		/// <summary>
		/// Returns a method handle for use with CallVoidMethod. The descriptor must match the Java
		/// method exactly, for example "(Ljava/lang/String;)V" for a void method taking one String.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern IntPtr GetMethodID( [In] IntPtr pObject, [In] string szMethod, [In] string szDescriptor );
		/// <summary>
		/// Returns a handle to the pending Java throwable, which can be passed to GetStackTrace.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern IntPtr ExceptionOccurred();
		[DllImport("JNIBridge.dll")]
		private static extern void SetIntArrayRegion( [In] IntPtr pObject, [In] int nStart, [In] int nLength, [In, MarshalAs(UnmanagedType.LPArray)] int [] pBuffer);
		[DllImport("JNIBridge.dll")]
		private static extern void SetByteArrayRegion( [In] IntPtr pObject, [In] int nStart, [In] int nLength, [In, MarshalAs(UnmanagedType.LPArray)] byte [] pBuffer);
		[DllImport("JNIBridge.dll")]
		private static extern IntPtr NewObjectArray([In] int nSize, [In] IntPtr pElementType, [In] IntPtr pInitializedClass);
		[DllImport("JNIBridge.dll")]
		private static extern void SetObjectArrayElement([In] IntPtr pObjectArray, [In] int nIndex, [In] IntPtr pObject );
		[DllImport("JNIBridge.dll")]
		private static extern IntPtr GetObjectArrayElement( [In] IntPtr pObjectArray, [In] int nIndex );
		/// <summary>
		/// Pair each pointer from GetStringUTFChars with ReleaseStringUTFChars on the same string
		/// handle once the text has been read.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern IntPtr GetStringUTFChars( [In] IntPtr pString, ref int mustRelease);
		[DllImport("JNIBridge.dll")]
		private static extern IntPtr GetIntArrayElements( [In] IntPtr pIntArry, ref int mustRelease);
		[DllImport("JNIBridge.dll")]
		private static extern IntPtr GetByteArrayElements( [In] IntPtr pIntArry, ref int mustRelease);
		[DllImport("JNIBridge.dll")]
		private static extern void ReleaseIntArrayElements( [In] IntPtr pArray, IntPtr pElements, [In] int nMode);
		[DllImport("JNIBridge.dll")]
		private static extern void ReleaseByteArrayElements( [In] IntPtr pArray, IntPtr pElements, [In] int nMode);
		[DllImport("JNIBridge.dll")]
		private static extern void ReleaseStringUTFChars( [In] IntPtr pString, [In] IntPtr utf );
		/// <summary>
		/// Each Set...JNIDelegate call passes a managed delegate as a raw function pointer, so the
		/// delegate instance must stay reachable from managed code while the native side can still
		/// invoke it.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern void SetDataEventJNIDelegate([In] IntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] events.JNI.DataEventJNIDelegate lpDelegate);
		[DllImport("JNIBridge.dll")]
		private static extern void SetStatusUpdateEventJNIDelegate([In] IntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] events.JNI.StatusUpdateEventJNIDelegate lpDelegate);
		[DllImport("JNIBridge.dll")]
		private static extern void SetErrorEventJNIDelegate([In] IntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] events.JNI.ErrorEventJNIDelegate lpDelegate);
		[DllImport("JNIBridge.dll")]
		private static extern void SetOutputCompleteEventJNIDelegate([In] IntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] events.JNI.OutputCompleteEventJNIDelegate lpDelegate);
		[DllImport("JNIBridge.dll")]
		private static extern void SetDirectIOEventJNIDelegate([In] IntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] events.JNI.DirectIOEventJNIDelegate lpDelegate);
		/// <summary>
		/// Query the length first, allocate exactly that many bytes, then pass that array and count
		/// to GetPropertyByteArray.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern int GetPropertyByteArrayLen( [In] IntPtr pObject, [In] string szProperty);
		[DllImport("JNIBridge.dll")]
		private static extern void GetPropertyByteArray( [In] IntPtr pObject, [In] string szProperty, [Out] byte[] pByte, [In] int Size);
		[DllImport("JNIBridge.dll")]
		private static extern int GetPropertyIntArrayLen( [In] IntPtr pObject, [In] string szProperty);
		/// <summary>
		/// The int array is marshalled as an [Out] buffer of Size elements, so it must already be
		/// allocated with at least the length that GetPropertyIntArrayLen reported.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern void GetPropertyIntArray( [In] IntPtr pObject, [In] string szProperty, [Out] int[] pByte, [In] int Size);
		[DllImport("JNIBridge.dll")]
		private static extern void GetStackTrace( [In] IntPtr pThrowable, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder szValue, [In] int nSize);
		#endregion //DLL Imports
	}
}
