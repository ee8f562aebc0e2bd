namespace ibm.pos.serviceobjects
{
using System;
using System.Runtime.InteropServices;
using System.Text;

	/// <summary>
	/// Scanner derives from ScannerBase and declares static entry points into a native library
	/// named JNIBridge.dll. Apart from these declarations it adds only a parameterless constructor
	/// and an empty finalizer, so its instance behaviour comes from the base class. Declarations
	/// without an access modifier are private to this class, while the two in the array region are
	/// protected and so visible to subclasses.
	/// </summary>
	public class Scanner : ScannerBase
	{		
		/// <summary>
		/// The two paths are marshalled by default as ANSI C strings, and the bool result is
		/// marshalled as a 4-byte Win32 BOOL, so the native side must return a value of that width.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		static extern bool InitializeJVM([In] string ClassPath
										,[In] string LibraryPath);

		[DllImport("JNIBridge.dll")]
		static extern bool DestroyJavaVM();

		[DllImport("JNIBridge.dll")]
		static extern void ClearException();

		[DllImport("JNIBridge.dll")]
		static extern bool ExceptionCheck();

		[DllImport("JNIBridge.dll")]
		static extern IntPtr FindClass([In] string szClassName);

		[DllImport("JNIBridge.dll")]
		static extern IntPtr GetObjectClass([In] IntPtr pObject);

		/// <summary>
		/// Each primitive type has its own getter and setter, all keyed by an object handle plus a
		/// property name, so the caller must choose the pair that matches the property's type.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		static extern bool GetPropertyBool([In]IntPtr pObject
										  ,[In]string szProperty);

		[DllImport("JNIBridge.dll")]
		static extern void SetPropertyBool([In]IntPtr pObject
										  ,[In]string szProperty
										  ,[In]bool bValue);

		[DllImport("JNIBridge.dll")]
		static extern byte GetPropertyByte([In]IntPtr pObject
										  ,[In]string szProperty);

		[DllImport("JNIBridge.dll")]
		static extern int GetPropertyInt([In]IntPtr pObject
										,[In]string szProperty);

		[DllImport("JNIBridge.dll")]
		static extern long GetPropertyLong([In]IntPtr pObject
										  ,[In]string szProperty);

		[DllImport("JNIBridge.dll")]
		static extern void SetPropertyInt([In]IntPtr pObject
										 ,[In]string szProperty
										 ,[In]int nValue);

		[DllImport("JNIBridge.dll")]
		static extern void SetPropertyLong([In]IntPtr pObject
										  ,[In]string szProperty
										  ,[In]long nValue);

		[DllImport("JNIBridge.dll")]
		static extern IntPtr NewDeviceClass([In] string szClassName);

        /// <summary>
        /// The jvalue array is passed as a pointer to its first element with no length. Its element
        /// count and order must therefore match the constructor signature string passed beside it.
        /// </summary>
        [DllImport("JNIBridge.dll")]
        static extern IntPtr NewClassInstance([In] string szClassName,
                                              [In] string szConstructorSignature,
                                              [In, MarshalAs(UnmanagedType.LPArray)] JNI.jvalue[] args);

		/// <summary>
		/// The StringBuilder's capacity is the buffer the native side writes into, and nSize tells
		/// it that limit. For example, a StringBuilder created with capacity 256 goes with nSize
		/// 256, and an nSize above the capacity would let the native side write past the buffer.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		static extern void GetPropertyString([In]IntPtr pObject
											,[In]string szProperty
											,[Out, MarshalAs(UnmanagedType.LPStr)]StringBuilder szValue
											,[In]int nSize);

		[DllImport("JNIBridge.dll")]
		static extern void SetPropertyString([In]IntPtr pDevice
											,[In]string szProperty
											,[In]string szValue);		

		/// <summary>
		/// The method ID argument has the same IntPtr type that GetMethodID returns when given a
		/// handle, a method name and a descriptor.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		static extern void CallVoidMethod([In] IntPtr pObject,
										[In] IntPtr mid,
										[In, MarshalAs(UnmanagedType.LPArray)] JNI.jvalue[] jValues);

        [DllImport("JNIBridge.dll")]
        static extern IntPtr CallToStringMethod([In] IntPtr pObject);

        [DllImport("JNIBridge.dll")]
		static extern IntPtr NewStringUTF([In] string szText);

		[DllImport("JNIBridge.dll")]
		static extern void DeleteLocalReference([In] IntPtr pObject);

		[DllImport("JNIBridge.dll")]
		static extern IntPtr NewIntArray([In] int nSize);

		[DllImport("JNIBridge.dll")]
		static extern IntPtr NewByteArray([In] int nSize);

		[DllImport("JNIBridge.dll")]
		static extern int GetArrayLength([In] IntPtr pObject);

		[DllImport("JNIBridge.dll")]
		static extern IntPtr GetMethodID([In] IntPtr pObject,
										[In] string szMethod,
										[In] string szDescriptor);

		[DllImport("JNIBridge.dll")]
		static extern IntPtr ExceptionOccurred();

		[DllImport("JNIBridge.dll")]
		static extern void SetIntArrayRegion([In] IntPtr pObject,
											[In] int nStart,
											[In] int nLength,
											[In, MarshalAs(UnmanagedType.LPArray)] int [] pBuffer);

		[DllImport("JNIBridge.dll")]
		static extern void SetByteArrayRegion([In] IntPtr pObject,
											  [In] int nStart,
											  [In] int nLength,
											  [In, MarshalAs(UnmanagedType.LPArray)] byte[] pBuffer);

		[DllImport("JNIBridge.dll")]
		static extern IntPtr NewObjectArray([In] int nSize,
											[In] IntPtr pElementType,
											[In] IntPtr pInitializedClass);

		[DllImport("JNIBridge.dll")]
		static extern void SetObjectArrayElement([In] IntPtr pObjectArray,
												 [In] int nIndex,
												 [In] IntPtr pObject);

		[DllImport("JNIBridge.dll")]
		static extern IntPtr GetObjectArrayElement([In] IntPtr pObjectArray,
												   [In] int nIndex);

		/// <summary>
		/// mustRelease is passed by reference, so the native side can write a flag back into the
		/// caller's variable. The returned pointer has the same type that ReleaseStringUTFChars
		/// takes, together with the same string handle.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		static extern IntPtr GetStringUTFChars([In] IntPtr pString, ref int mustRelease); 

		[DllImport("JNIBridge.dll")]
		static extern IntPtr GetIntArrayElements([In] IntPtr pIntArry, ref int mustRelease); 

		[DllImport("JNIBridge.dll")]
		static extern IntPtr GetByteArrayElements([In] IntPtr pIntArry, ref int mustRelease); 

		/// <summary>
		/// Each release call takes the array handle, the element pointer obtained for it and an
		/// integer mode.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		static extern void ReleaseIntArrayElements([In] IntPtr pArray
												  ,IntPtr pElements
												  ,[In]int nMode);

		[DllImport("JNIBridge.dll")]
		static extern void ReleaseByteArrayElements([In] IntPtr pArray
												  ,IntPtr pElements
												  ,[In]int nMode);

		[DllImport("JNIBridge.dll")]
		static extern void ReleaseStringUTFChars([In] IntPtr pString
												,[In] IntPtr utf); 


		/// <summary>
		/// Each delegate is marshalled as a native function pointer. The marshaller does not keep
		/// the delegate alive after the call returns, so the caller must hold a managed reference
		/// for as long as the native side may invoke it; otherwise the garbage collector can
		/// reclaim it.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		static extern void SetDataEventJNIDelegate([In] IntPtr pObject
							              		 ,[In, MarshalAs(UnmanagedType.FunctionPtr)] events.JNI.DataEventJNIDelegate lpDelegate);

		[DllImport("JNIBridge.dll")]
		static extern void SetStatusUpdateEventJNIDelegate([In] IntPtr pObject
							              		          ,[In, MarshalAs(UnmanagedType.FunctionPtr)] events.JNI.StatusUpdateEventJNIDelegate lpDelegate);

		[DllImport("JNIBridge.dll")]
		static extern void SetErrorEventJNIDelegate([In] IntPtr pObject
							              		  ,[In, MarshalAs(UnmanagedType.FunctionPtr)] events.JNI.ErrorEventJNIDelegate lpDelegate);

		[DllImport("JNIBridge.dll")]
		static extern void SetOutputCompleteEventJNIDelegate([In] IntPtr pObject
							              					,[In, MarshalAs(UnmanagedType.FunctionPtr)] events.JNI.OutputCompleteEventJNIDelegate lpDelegate);

		[DllImport("JNIBridge.dll")]
		static extern void SetDirectIOEventJNIDelegate([In] IntPtr pObject
							              		      ,[In, MarshalAs(UnmanagedType.FunctionPtr)] events.JNI.DirectIOEventJNIDelegate lpDelegate);


		/// <summary>
		/// Array properties are read in two steps: query the length, allocate a managed array of
		/// that size, then pass the array with the same Size. For example, if the length call
		/// returns 12, a byte[12] is passed with Size 12, and [Out] copies the native writes back
		/// into it.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		static extern int GetPropertyByteArrayLen([In] IntPtr pObject
													  ,[In] string szProperty);

		[DllImport("JNIBridge.dll")]
		static extern void GetPropertyByteArray([In] IntPtr pObject
													  ,[In] string szProperty
													  ,[Out] byte[] pByte
													  ,[In] int Size);

		[DllImport("JNIBridge.dll")]
		static extern int GetPropertyIntArrayLen([In] IntPtr pObject
													  ,[In] string szProperty);

		[DllImport("JNIBridge.dll")]
		static extern void GetPropertyIntArray([In] IntPtr pObject
													  ,[In] string szProperty
													  ,[Out] int[] pByte
													  ,[In] int Size);

        /// <summary>
        /// This uses the same caller-sized StringBuilder buffer as GetPropertyString.
        /// </summary>
        [DllImport("JNIBridge.dll")]
		static extern void GetStackTrace([In] IntPtr pThrowable
										,[Out, MarshalAs(UnmanagedType.LPStr)]StringBuilder szValue
										,[In]int nSize);             

        #region Array Method prototypes

		/// <summary>
		/// SizeParamIndex=5 names the zero-based sixth parameter, intSize, as the count for strArg.
		/// Each string in strArg is marshalled as an ANSI string pointer, while intPos is passed as
		/// a plain int pointer with no count.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		protected static extern void CallVoidMethodStringArray([In] IntPtr pObject,
											 [In] IntPtr mid,
											 [In, MarshalAs(UnmanagedType.LPArray)] JNI.jvalue[] jValues,
											 [In, MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.LPStr, SizeParamIndex=5)] string[] strArg,
											 [In] int [] intPos,
											 [In] int intSize);

        /// <summary>
        /// This takes a single object handle where CallVoidMethod takes a jvalue array.
        /// </summary>
        [DllImport("JNIBridge.dll")]
        static extern void CallVoidMethodObject([In] IntPtr pObject,
                                             [In] IntPtr mid,
                                             [In] IntPtr objEventInterface);
        #endregion
       
		/// <summary>
		/// The constructor chains to the base constructor and adds no setup of its own.
		/// </summary>
		public Scanner():base(){}
		/// <summary>
		/// Declaring a finalizer, even an empty one, makes each instance finalizable, so the
		/// garbage collector queues every Scanner for finalization before its memory is reclaimed.
		/// </summary>
		~Scanner(){}
	}
}
