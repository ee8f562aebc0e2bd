/*
 * Declares the LineDisplay service object, which derives from LineDisplayBase, together with a
 * private set of platform-invoke entry points into JNIBridge.dll. These entry points cover
 * starting and destroying a Java VM, class lookup, object creation, reading and writing named
 * properties, method calls, Java strings and arrays, exception inspection, and registration of
 * native callbacks for the Data, StatusUpdate, Error, OutputComplete and DirectIO events. The
 * constructor and finalizer have empty bodies, so creating or collecting an instance makes no
 * bridge calls by itself.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

using ibm.pos.serviceobjects.JNI;
using ibm.pos.serviceobjects.events;
using ibm.pos.serviceobjects.events.JNI;
using ibm.pos.serviceobjects.exceptions;

namespace ibm.pos.serviceobjects
{
	/// <summary>
	///   <para>A class representing the LineDisplay device service object.</para>
	///   <para>This service as defined by IBM POS for .NET is intended to provide basic programming for POS peripherals 
	///        that have a character-oriented line-based display</para>
	/// </summary>
	public class LineDisplay : LineDisplayBase
	{

		/// <summary>
		/// The class path and library path are marshalled as ANSI strings. The bool return uses the
		/// default four-byte Win32 BOOL marshalling.
		/// </summary>
		[DllImport("JNIBridge.dll", CharSet=CharSet.Ansi)]
		private static extern bool InitializeJVM([In] String ClassPath, [In] String LibraryPath);
		[DllImport("JNIBridge.dll")]
		private static extern bool DestroyJavaVM();
		[DllImport("JNIBridge.dll")]
		private static extern void ClearException();
		/// <summary>
		/// ExceptionCheck reports whether a Java exception is pending after a bridge call, and
		/// ClearException above discards it.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern bool ExceptionCheck();
		[DllImport("JNIBridge.dll", CharSet=CharSet.Ansi)]
		private static extern UIntPtr FindClass([In] String szClassName);
		[DllImport("JNIBridge.dll")]
		private static extern UIntPtr GetObjectClass([In] UIntPtr pObject);
		[DllImport("JNIBridge.dll", CharSet=CharSet.Ansi)]
		private static extern bool GetPropertyBool([In] UIntPtr pObject, [In] String szProperty);
		[DllImport("JNIBridge.dll", CharSet=CharSet.Ansi)]
		private static extern void SetPropertyBool([In] UIntPtr pObject, [In] String szProperty, [In] bool bValue);
		[DllImport("JNIBridge.dll", CharSet=CharSet.Ansi)]
		private static extern byte GetPropertyByte([In] UIntPtr pObject, [In] String szProperty);
		[DllImport("JNIBridge.dll", CharSet=CharSet.Ansi)]
		private static extern int GetPropertyInt([In] UIntPtr pObject, [In] String szProperty);
		[DllImport("JNIBridge.dll", CharSet=CharSet.Ansi)]
		private static extern long GetPropertyLong([In] UIntPtr pObject, [In] String szProperty);
		/// <summary>
		/// No CharSet is given here, but the DllImport default is Ansi, so szProperty is marshalled
		/// the same way as in the declarations marked CharSet.Ansi.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern void SetPropertyInt([In] UIntPtr pObject, [In] String szProperty, int nValue);
		[DllImport("JNIBridge.dll")]
		private static extern void SetPropertyLong([In] UIntPtr pObject, [In] String szProperty, long nValue);
		[DllImport("JNIBridge.dll", CharSet=CharSet.Ansi)]
		private static extern UIntPtr NewDeviceClass([In] String szClassName);
		[DllImport("JNIBridge.dll")]
		private static extern UIntPtr NewClassInstance([In] String szClassName, [In] String szConstructorSignature, [In, MarshalAs(UnmanagedType.LPArray)] jvalue[] args);
		/// <summary>
		/// The marshaller sizes the native output buffer from the StringBuilder's capacity, and
		/// nSize tells the native side how much it may write. For example, a StringBuilder of
		/// capacity 256 is passed with nSize 256.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern void GetPropertyString([In] UIntPtr pObject, [In] String szProperty, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder szValue, [In] int nSize);
		[DllImport("JNIBridge.dll", CharSet=CharSet.Ansi)]
		private static extern void SetPropertyString([In] UIntPtr pObject, [In] String szProperty, [In] String szValue);
		/// <summary>
		/// mid is a method ID obtained from GetMethodID. The jvalue arguments are passed as a
		/// native array in declaration order.
		/// </summary>
		[DllImport("JNIBridge.dll", CharSet=CharSet.Ansi)]
		private static extern void CallVoidMethod([In] UIntPtr pObject, [In] UIntPtr mid, [In, MarshalAs(UnmanagedType.LPArray)]  jvalue[] jValues);
		[DllImport("JNIBridge.dll")]
		private static extern UIntPtr CallToStringMethod([In] UIntPtr pObject);
		/// <summary>
		/// NewStringUTF receives the text converted to the ANSI code page.
		/// </summary>
		[DllImport("JNIBridge.dll", CharSet=CharSet.Ansi)]
		private static extern UIntPtr NewStringUTF([In] String szText);
		/// <summary>
		/// NewString receives the text as a UTF-16 BSTR, so the characters arrive as wide
		/// characters rather than as ANSI bytes.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern UIntPtr NewString([In, MarshalAs(UnmanagedType.BStr)] String szText);
		[DllImport("JNIBridge.dll")]
		private static extern void DeleteLocalReference([In] UIntPtr pObject);
		[DllImport("JNIBridge.dll", CharSet=CharSet.Ansi)]
		private static extern UIntPtr NewIntArray([In] int nSize);
		[DllImport("JNIBridge.dll", CharSet=CharSet.Ansi)]
		private static extern UIntPtr NewByteArray([In] int nSize);
		[DllImport("JNIBridge.dll", CharSet=CharSet.Ansi)]
		private static extern int GetArrayLength([In] UIntPtr pObject);
		[DllImport("JNIBridge.dll")]
		private static extern UIntPtr GetMethodID([In] UIntPtr pObject, [In] String szMethod, [In] String szDescriptor);
		[DllImport("JNIBridge.dll")]
		private static extern UIntPtr ExceptionOccurred();
		[DllImport("JNIBridge.dll", CharSet=CharSet.Ansi)]
		private static extern void SetIntArrayRegion([In] UIntPtr pObject, [In] int nStart, [In] int nLength, [In, MarshalAs(UnmanagedType.LPArray)] int[] pBuffer);
		[DllImport("JNIBridge.dll", CharSet=CharSet.Ansi)]
		private static extern void SetByteArrayRegion([In] UIntPtr pObject, [In] int nStart, [In] int nLength, [In, MarshalAs(UnmanagedType.LPArray)] byte[] pBuffer);
		/// <summary>
		/// pElementType supplies the class of the array elements, and pInitializedClass is the
		/// value each slot starts with.
		/// </summary>
		[DllImport("JNIBridge.dll", CharSet=CharSet.Ansi)]
		private static extern UIntPtr NewObjectArray([In] int nSize, [In] UIntPtr pElementType, [In] UIntPtr pInitializedClass);
		[DllImport("JNIBridge.dll")]
		private static extern void SetObjectArrayElement([In] UIntPtr pObjectArray, [In] int nIndex, [In] UIntPtr pObject);
		[DllImport("JNIBridge.dll")]
		private static extern UIntPtr GetObjectArrayElement([In] UIntPtr pObjectArray, [In] int nIndex);
		/// <summary>
		/// The returned pointer refers to native memory. ReleaseStringUTFChars takes the same
		/// string handle and this pointer to hand the memory back, and mustRelease receives a flag
		/// from the bridge.
		/// </summary>
		[DllImport("JNIBridge.dll", CharSet=CharSet.Ansi)]
		private static extern IntPtr GetStringUTFChars([In] UIntPtr pString, ref int mustRelease);
		/// <summary>
		/// Each pointer from GetIntArrayElements or GetByteArrayElements pairs with
		/// ReleaseIntArrayElements or ReleaseByteArrayElements. The release call takes the same
		/// array handle and an nMode value.
		/// </summary>
		[DllImport("JNIBridge.dll", CharSet=CharSet.Ansi)]
		private static extern IntPtr GetIntArrayElements([In] UIntPtr pIntArry, ref int mustRelease);
		[DllImport("JNIBridge.dll", CharSet=CharSet.Ansi)]
		private static extern IntPtr GetByteArrayElements([In] UIntPtr pIntArry, ref int mustRelease);
		[DllImport("JNIBridge.dll")]
		private static extern void ReleaseIntArrayElements([In] UIntPtr pArray, IntPtr pElements, [In] int nMode);
		[DllImport("JNIBridge.dll")]
		private static extern void ReleaseByteArrayElements([In] UIntPtr pArray, IntPtr pElements, [In] int nMode);
		[DllImport("JNIBridge.dll", CharSet=CharSet.Ansi)]
		private static extern void ReleaseStringUTFChars([In] UIntPtr pString, [In] IntPtr utf);
		/// <summary>
		/// The delegate is passed as a raw function pointer. Managed code must keep it reachable
		/// for as long as native code may call it, otherwise the garbage collector can reclaim it.
		/// The same rule holds for the four event registrations that follow.
		/// </summary>
		[DllImport("JNIBridge.dll", CharSet=CharSet.Ansi)]
		private static extern void SetDataEventJNIDelegate([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] DataEventJNIDelegate lpDelegate);
		[DllImport("JNIBridge.dll", CharSet=CharSet.Ansi)]
		private static extern void SetStatusUpdateEventJNIDelegate([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] StatusUpdateEventJNIDelegate lpDelegate);
		[DllImport("JNIBridge.dll", CharSet=CharSet.Ansi)]
		private static extern void SetErrorEventJNIDelegate([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] ErrorEventJNIDelegate lpDelegate);
		[DllImport("JNIBridge.dll", CharSet=CharSet.Ansi)]
		private static extern void SetOutputCompleteEventJNIDelegate([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] OutputCompleteEventJNIDelegate lpDelegate);
		[DllImport("JNIBridge.dll", CharSet=CharSet.Ansi)]
		private static extern void SetDirectIOEventJNIDelegate([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] DirectIOEventJNIDelegate lpDelegate);
		/// <summary>
		/// Call GetPropertyByteArrayLen first to size the buffer for GetPropertyByteArray. For
		/// example, if it returns 8, a byte[8] is passed with Size 8, and the [Out] array is filled
		/// in place.
		/// </summary>
		[DllImport("JNIBridge.dll", CharSet=CharSet.Ansi)]
		private static extern int GetPropertyByteArrayLen([In] UIntPtr pObject, [In] String szProperty);
		[DllImport("JNIBridge.dll", CharSet=CharSet.Ansi)]
		private static extern void GetPropertyByteArray([In] UIntPtr pObject, [In] String szProperty, [Out]  byte[] pByte, [In] int Size);
		/// <summary>
		/// The int array property is read the same way: the length call sizes the int[] that
		/// GetPropertyIntArray fills.
		/// </summary>
		[DllImport("JNIBridge.dll", CharSet=CharSet.Ansi)]
		private static extern int GetPropertyIntArrayLen([In] UIntPtr pObject, [In] String szProperty);
		[DllImport("JNIBridge.dll", CharSet=CharSet.Ansi)]
		private static extern void GetPropertyIntArray([In] UIntPtr pObject, [In] String szProperty, [Out] int[] pByte, [In] int Size);
		/// <summary>
		/// pThrowable is an exception handle such as the one returned by ExceptionOccurred. The
		/// trace text is written into a caller-sized StringBuilder under the same capacity rule as
		/// GetPropertyString.
		/// </summary>
		[DllImport("JNIBridge.dll", CharSet=CharSet.Ansi)]
		private static extern void GetStackTrace([In] UIntPtr pThrowable, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder szValue, [In] int nSize);

		/// <summary>
		///   <para>Constructs a new <see cref="LineDisplay"/>.</para>
		/// </summary>
		public LineDisplay()
		{
		}


		/// <summary>
		/// The finalizer body is empty, so finalizing an instance makes no call into JNIBridge.dll.
		/// </summary>
		~LineDisplay()
		{
		}
	}
}
