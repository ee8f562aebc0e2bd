/*
 * Exposes a Java Keylock device object to .NET callers by forwarding each property and method
 * through native JNIBridge functions, and derives from MarshalByRefObject so callers in another
 * application domain use it by reference. A holder thread runs ThreadMethod: it creates the Java
 * Keylock and a listener, wires the status-update and direct-IO callbacks to the .NET events and
 * signals threadReadyEvent. It then waits on exitThreadEvent before removing the listeners and
 * freeing both references; the constructor starts it, and open and close pass it through
 * HolderThread.Restart. Most calls clear any pending Java exception, invoke the Java method by
 * name and JNI signature, then hand a raised throwable to handleException, which rethrows it as
 * PointOfServiceException. open resolves the device name through the registry, opens the Java
 * device and starts a watcher that closes it once the calling process is gone; deviceIsClosed is
 * the flag shared by close, the finalizer and that watcher.
 */
using ibm.pos.serviceobjects;
using ibm.pos.serviceobjects.JNI;
using ibm.pos.serviceobjects.events.JNI;
using ibm.pos.serviceobjects.exceptions;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace ibm.pos.serviceobjects
{
	/// <summary>
	/// Summary description for KeylockBase.
	/// </summary>
	public class KeylockBase : System.MarshalByRefObject
	{

		#region DLLImports

		/// <summary>
		/// Every import below binds to the JNIBridge native library with the Cdecl convention;
		/// UIntPtr arguments and results are JNI references or IDs produced by that library, and a
		/// zero result from ExceptionOccurred is read everywhere as meaning no exception is
		/// pending.
		/// </summary>
		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern bool InitializeJVM([In] string ClassPath, [In] string LibraryPath);

		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern bool DestroyJavaVM();

		/// <summary>
		/// ClearException is called before most Java calls so that the ExceptionOccurred check
		/// after the call reports only what that call raised.
		/// </summary>
		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern void ClearException();

		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern bool ExceptionCheck();

		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern UIntPtr FindClass([In] string szClassName);

		/// <summary>
		/// Used on a throwable so that its class name can be read through the "Name" property and
		/// compared with "jpos.JposException".
		/// </summary>
		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern UIntPtr GetObjectClass([In] UIntPtr pObject);

		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern bool GetPropertyBool([In] UIntPtr pObject, [In] string szProperty);

		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern void SetPropertyBool([In] UIntPtr pObject, [In] string szProperty, [In] bool bValue);

		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern byte GetPropertyByte([In] UIntPtr pObject, [In] string szProperty);

		/// <summary>
		/// Int properties come back as Int32 and the getters return them unchanged; no range checks
		/// are done on this side.
		/// </summary>
		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern Int32 GetPropertyInt([In] UIntPtr pObject, [In] string szProperty);

		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern Int64 GetPropertyLong([In] UIntPtr pObject, [In] string szProperty);

		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern void SetPropertyInt([In] UIntPtr pObject, [In] string szProperty, [In] Int32 nValue);

		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern void SetPropertyLong([In] UIntPtr pObject, [In] string szProperty, [In] Int64 nValue);

		/// <summary>
		/// Takes a slash-separated class name such as "jpos/Keylock" and returns the instance
		/// reference that the holder thread stores in JNIObjectInstance.
		/// </summary>
		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern UIntPtr NewDeviceClass([In] string szClassName);

		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern UIntPtr NewClassInstance([In] string szClassName, [In] string szConstructorSignature, [In] [MarshalAs(UnmanagedType.LPArray)] jvalue[] args);


		/// <summary>
		/// The native side writes into a caller-allocated StringBuilder and is told its room
		/// through nSize; callers here pass the builder's Capacity, 65536 for device strings and
		/// 255 for class names.
		/// </summary>
		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern void GetPropertyString( [In] UIntPtr pObject, [In] string szProperty, [Out] [MarshalAs(UnmanagedType.LPStr)] StringBuilder szValue, [In] Int32 nSize );

		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern void SetPropertyString( [In] UIntPtr pObject, [In] string szProperty, [In] string szValue );

		/// <summary>
		/// Takes a method ID from GetMethodID and a jvalue array laid out in the order of the Java
		/// signature; callers pass an empty array for no-argument methods.
		/// </summary>
		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern void CallVoidMethod([In] UIntPtr pObject, [In] UIntPtr mid, [In] [MarshalAs(UnmanagedType.LPArray)] jvalue[] jValues);

		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern UIntPtr CallToStringMethod([In] UIntPtr pObject);

		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern UIntPtr NewStringUTF([In] string szText);

		/// <summary>
		/// Frees a JNI local reference; once freed, that UIntPtr value must not be used in further
		/// JNI calls.
		/// </summary>
		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern void DeleteLocalReference([In] UIntPtr pObject);

		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern UIntPtr NewIntArray([In] Int32 nSize);

		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern UIntPtr NewByteArray([In] Int32 nSize);

		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern Int32 GetArrayLength([In] UIntPtr pObject);

		/// <summary>
		/// Resolves a method on the object's class by name and JNI descriptor, for example "(I)V"
		/// for one int argument returning void, or "(II)V" for two.
		/// </summary>
		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern UIntPtr GetMethodID([In] UIntPtr pObject, [In] string szMethod, [In] string szDescriptor);

		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern UIntPtr ExceptionOccurred();

		
		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern void SetIntArrayRegion([In] UIntPtr pObject, [In] Int32 nStart, [In] Int32 nLength, [In] [MarshalAs(UnmanagedType.LPArray)] Int32[] pBuffer);

		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern void SetByteArrayRegion([In] UIntPtr pObject, [In] Int32 nStart, [In] Int32 nLength, [In] [MarshalAs(UnmanagedType.LPArray)] Byte[] pBuffer);

		/// <summary>
		/// Creates a Java array of nSize elements of pElementType with each element set to
		/// pInitializedClass; retrieveStatistics uses it to build a one-element String array.
		/// </summary>
		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern UIntPtr NewObjectArray([In] Int32 nSize, [In] UIntPtr pElementType, [In] UIntPtr pInitializedClass);

		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern void SetObjectArrayElement([In] UIntPtr pObjectArray, [In] Int32 nIndex, [In] UIntPtr pObject);

		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern UIntPtr GetObjectArrayElement([In] UIntPtr pObjectArray, [In] Int32 nIndex);

		/// <summary>
		/// Returns a pointer to the string's UTF-8 bytes and sets mustRelease; callers release the
		/// chars only when it comes back as 1.
		/// </summary>
		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern System.IntPtr GetStringUTFChars([In] UIntPtr pString, ref Int32 mustRelease);


		/// <summary>
		/// Returns a pointer to the array's ints and reports through mustRelease whether a release
		/// call is needed, in the same way as the string version.
		/// </summary>
		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern System.IntPtr GetIntArrayElements([In] UIntPtr pIntArry, ref Int32 mustRelease);

		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern System.IntPtr GetByteArrayElements([In] UIntPtr pIntArry, ref Int32 mustRelease );
	
		/// <summary>
		/// With nMode 0, as passed everywhere here, JNI copies any buffer changes back to the Java
		/// array and frees the buffer.
		/// </summary>
		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern void ReleaseIntArrayElements([In] UIntPtr pArray, IntPtr pElements, [In] Int32 nMode);

		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern void ReleaseByteArrayElements( [In] UIntPtr pArray, IntPtr pElements, [In] Int32 nMode );

		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern void ReleaseStringUTFChars([In] UIntPtr pString, [In] System.IntPtr utf);

		/// <summary>
		/// The delegate is marshalled as a native function pointer, so the managed delegate must
		/// stay referenced for as long as Java may call it; the class keeps the ones it registers
		/// in fields, which holds them.
		/// </summary>
		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern void SetDataEventJNIDelegate( [In] UIntPtr pObject, [In] [MarshalAs(UnmanagedType.FunctionPtr)] DataEventJNIDelegate lpDelegate );

		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern void SetStatusUpdateEventJNIDelegate( [In] UIntPtr pObject, [In] [MarshalAs(UnmanagedType.FunctionPtr)] StatusUpdateEventJNIDelegate lpDelegate );

		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern void SetErrorEventJNIDelegate( [In] UIntPtr pObject, [In] [MarshalAs(UnmanagedType.FunctionPtr)] ErrorEventJNIDelegate lpDelegate );

		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern void SetOutputCompleteEventJNIDelegate( [In] UIntPtr pObject, [In] [MarshalAs(UnmanagedType.FunctionPtr)] OutputCompleteEventJNIDelegate lpDelegate );

		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern void SetDirectIOEventJNIDelegate( [In] UIntPtr pObject, [In] [MarshalAs(UnmanagedType.FunctionPtr)] DirectIOEventJNIDelegate lpDelegate );

		/// <summary>
		/// Byte-array properties are read in two steps: this returns the length, the caller
		/// allocates that many bytes and GetPropertyByteArray fills them.
		/// </summary>
		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern Int32 GetPropertyByteArrayLen( [In] UIntPtr pObject, [In] string szProperty );

		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern void GetPropertyByteArray( [In] UIntPtr pObject, [In] string szProperty, [Out] byte[] pByte, [In] Int32 Size );

		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern Int32 GetPropertyIntArrayLen( [In] UIntPtr pObject, [In] string szProperty );

		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern void GetPropertyIntArray( [In] UIntPtr pObject, [In] string szProperty, [Out] Int32[] pByte, [In] Int32 Size );

		/// <summary>
		/// Writes the throwable's stack trace text into the builder within nSize characters;
		/// callers pass a 2048-character builder.
		/// </summary>
		[DllImport("JNIBridge", CallingConvention=CallingConvention.Cdecl)]
		private static extern void GetStackTrace( [In] UIntPtr pThrowable, [Out] [MarshalAs(UnmanagedType.LPStr)] StringBuilder szValue, [In] Int32 nSize);
		#endregion

		#region Properties

		/// <summary>
		/// The getter reads the Java property and checks for an exception straight after; when one
		/// is pending, handleException throws PointOfServiceException, so the trace and the return
		/// are skipped. The setter clears stale exceptions and traces before writing, so the log
		/// shows the attempted value even when the Java setter then throws.
		/// </summary>
		public virtual bool FreezeEvents
		{
			get
			{
				bool bRetVal = GetPropertyBool( JNIObjectInstance, "FreezeEvents" );

				UIntPtr ex = ExceptionOccurred();
				if ( ex.ToUInt64() != 0 )
					handleException( "FreezeEvents", ex);
				
				if ( this.traceLogger.isActive() )
					this.traceLogger.Write( TraceLevel.Verbose, 
                        "FreezeEvents", 
                        "Getting value of " + bRetVal.ToString() );
				
				return bRetVal;
			}
			set
			{
				// Clearing first means an exception seen by ExceptionOccurred below can only come
				// from this SetPropertyBool.
				ClearException();
				if ( this.traceLogger.isActive() )
					this.traceLogger.Write( TraceLevel.Verbose, 
                        "FreezeEvents", 
                        "Set to " + value.ToString() );
				
				SetPropertyBool( JNIObjectInstance, "FreezeEvents", value );
				UIntPtr ex = ExceptionOccurred();
				// The "setFreezeEvents" label is what handleException writes to the trace, so
				// getter and setter failures can be told apart in the log.
				if ( ex.ToUInt64() != 0 )
					handleException( "setFreezeEvents", ex );
			}
		}
		/// <summary>
		/// Read-only, with the same read, exception check, trace and return steps as the
		/// FreezeEvents getter.
		/// </summary>
		public virtual int State
		{
			get
			{
				int nRetVal = GetPropertyInt( JNIObjectInstance, "State" );
				
				UIntPtr ex = ExceptionOccurred();
				if ( ex.ToUInt64() != 0 )
					handleException( "State", ex);
				
				if ( this.traceLogger.isActive() )
					this.traceLogger.Write( TraceLevel.Verbose, "State", "Getting value of " + nRetVal.ToString() );
				
				return nRetVal;
			}
		}
		/// <summary>
		/// Read-only capability value; a Java exception becomes PointOfServiceException before any
		/// trace line is written.
		/// </summary>
		public virtual int CapKeylockType
		{
			get
			{
				int nRetVal = GetPropertyInt( JNIObjectInstance, "CapKeylockType" );
				
				UIntPtr ex = ExceptionOccurred();
				if ( ex.ToUInt64() != 0 )
					handleException( "CapKeylockType", ex);
				
				if ( this.traceLogger.isActive() )
					this.traceLogger.Write( TraceLevel.Verbose, "CapKeylockType", "Getting value of " + nRetVal.ToString() );
				
				return nRetVal;
			}
		}
		public virtual string CheckHealthText
		{
			get
			{
				// Each string getter allocates a 65536-character builder and passes its capacity,
				// so the native side knows how much room it has for the text.
				System.Text.StringBuilder szValue = new System.Text.StringBuilder(65536);
				
				GetPropertyString( JNIObjectInstance, "CheckHealthText", szValue, szValue.Capacity );
				
				UIntPtr ex = ExceptionOccurred();
				if ( ex.ToUInt64() != 0 )
					handleException( "CheckHealthText", ex);
				
				if ( this.traceLogger.isActive() )
					this.traceLogger.Write( TraceLevel.Verbose, "CheckHealthText", "Getting value of " + szValue.ToString() );
				
				return szValue.ToString();
			}
		}
		public virtual bool Claimed
		{
			get
			{
				bool bRetVal = GetPropertyBool( JNIObjectInstance, "Claimed" );
				
				UIntPtr ex = ExceptionOccurred();
				if ( ex.ToUInt64() != 0 )
					handleException( "Claimed", ex);
				
				if ( this.traceLogger.isActive() )
					this.traceLogger.Write( TraceLevel.Verbose, "Claimed", "Getting value of " + bRetVal.ToString() );
				
				return bRetVal;
	}
		}
		public virtual int DeviceServiceVersion
		{
			get
			{
				int nRetVal = GetPropertyInt( JNIObjectInstance, "DeviceServiceVersion" );
				
				UIntPtr ex = ExceptionOccurred();
				if ( ex.ToUInt64() != 0 )
					handleException( "DeviceServiceVersion", ex);
				
				if ( this.traceLogger.isActive() )
					this.traceLogger.Write( TraceLevel.Verbose, "DeviceServiceVersion", "Getting value of " + nRetVal.ToString() );
				
				return nRetVal;
			}
		}
		/// <summary>
		/// Read-write; the setter follows the FreezeEvents setter steps using SetPropertyInt and
		/// reports failures under "setPowerNotify".
		/// </summary>
		public virtual int PowerNotify
		{
			get
			{
				int nRetVal = GetPropertyInt( JNIObjectInstance, "PowerNotify" );
				
				UIntPtr ex = ExceptionOccurred();
				if ( ex.ToUInt64() != 0 )
					handleException( "PowerNotify", ex);
				
				if ( this.traceLogger.isActive() )
					this.traceLogger.Write( TraceLevel.Verbose, "PowerNotify", "Getting value of " + nRetVal.ToString() );
				
				return nRetVal;
			}
			set
			{
				ClearException();
				if ( this.traceLogger.isActive() )
					this.traceLogger.Write( TraceLevel.Verbose, "PowerNotify", "Set to " + value.ToString() );
				
				SetPropertyInt( JNIObjectInstance, "PowerNotify", value );
				UIntPtr ex = ExceptionOccurred();
				if ( ex.ToUInt64() != 0 )
					handleException( "setPowerNotify", ex );
			}
		}
		public virtual bool CapUpdateFirmware
		{
			get
			{
				bool bRetVal = GetPropertyBool( JNIObjectInstance, "CapUpdateFirmware" );
				
				UIntPtr ex = ExceptionOccurred();
				if ( ex.ToUInt64() != 0 )
					handleException( "CapUpdateFirmware", ex);
				
				if ( this.traceLogger.isActive() )
					this.traceLogger.Write( TraceLevel.Verbose, "CapUpdateFirmware", "Getting value of " + bRetVal.ToString() );
				
				return bRetVal;
	}
		}
		public virtual int KeyPosition
		{
			get
			{
				int nRetVal = GetPropertyInt( JNIObjectInstance, "KeyPosition" );
				
				UIntPtr ex = ExceptionOccurred();
				if ( ex.ToUInt64() != 0 )
					handleException( "KeyPosition", ex);
				
				if ( this.traceLogger.isActive() )
					this.traceLogger.Write( TraceLevel.Verbose, "KeyPosition", "Getting value of " + nRetVal.ToString() );
				
				return nRetVal;
			}
		}
		public virtual string DeviceServiceDescription
		{
			get
			{
				System.Text.StringBuilder szValue = new System.Text.StringBuilder(65536);
				
				GetPropertyString( JNIObjectInstance, "DeviceServiceDescription", szValue, szValue.Capacity );
				
				UIntPtr ex = ExceptionOccurred();
				if ( ex.ToUInt64() != 0 )
					handleException( "DeviceServiceDescription", ex);
				
				if ( this.traceLogger.isActive() )
					this.traceLogger.Write( TraceLevel.Verbose, "DeviceServiceDescription", "Getting value of " + szValue.ToString() );
				
				return szValue.ToString();
			}
		}
		public virtual int DeviceControlVersion
		{
			get
			{
				int nRetVal = GetPropertyInt( JNIObjectInstance, "DeviceControlVersion" );
				
				UIntPtr ex = ExceptionOccurred();
				if ( ex.ToUInt64() != 0 )
					handleException( "DeviceControlVersion", ex);
				
				if ( this.traceLogger.isActive() )
					this.traceLogger.Write( TraceLevel.Verbose, "DeviceControlVersion", "Getting value of " + nRetVal.ToString() );
				
				return nRetVal;
			}
		}
		public virtual string DeviceControlDescription
		{
			get
			{
				System.Text.StringBuilder szValue = new System.Text.StringBuilder(65536);
				
				GetPropertyString( JNIObjectInstance, "DeviceControlDescription", szValue, szValue.Capacity );
				
				UIntPtr ex = ExceptionOccurred();
				if ( ex.ToUInt64() != 0 )
					handleException( "DeviceControlDescription", ex);
				
				if ( this.traceLogger.isActive() )
					this.traceLogger.Write( TraceLevel.Verbose, "DeviceControlDescription", "Getting value of " + szValue.ToString() );
				
				return szValue.ToString();
			}
		}
		/// <summary>
		/// Two-step read: the reported length fixes the array size, so a length of 0 gives an empty
		/// array, and a Java exception on either step throws before anything is returned.
		/// </summary>
		public virtual byte[] ElectronicKeyValue
		{
			get
			{
				int bufSize = GetPropertyByteArrayLen( JNIObjectInstance, "ElectronicKeyValue" );
				
				UIntPtr ex = ExceptionOccurred();
				if ( ex.ToUInt64() != 0 )
					handleException( "ElectronicKeyValue", ex);
				
				// handleException has already thrown if the length call raised, so bufSize is used
				// here only after a successful length call.
				byte[] rVal = new byte[bufSize];
				
				
				GetPropertyByteArray( JNIObjectInstance, "ElectronicKeyValue", rVal, bufSize );
				
				ex = ExceptionOccurred();
				if ( ex.ToUInt64() != 0 )
					handleException( "ElectronicKeyValue", ex);
				
				// The trace concatenates the array object itself, so it records the .NET type name
				// rather than the byte values.
				if ( this.traceLogger.isActive() )
					this.traceLogger.Write( TraceLevel.Verbose, "ElectronicKeyValue", "Getting value of " + rVal.ToString() );
				
				return rVal;
			}
		}
		public virtual string PhysicalDeviceName
		{
			get
			{
				System.Text.StringBuilder szValue = new System.Text.StringBuilder(65536);
				
				GetPropertyString( JNIObjectInstance, "PhysicalDeviceName", szValue, szValue.Capacity );
				
				UIntPtr ex = ExceptionOccurred();
				if ( ex.ToUInt64() != 0 )
					handleException( "PhysicalDeviceName", ex);
				
				if ( this.traceLogger.isActive() )
					this.traceLogger.Write( TraceLevel.Verbose, "PhysicalDeviceName", "Getting value of " + szValue.ToString() );
				
				return szValue.ToString();
			}
		}
		public virtual string PhysicalDeviceDescription
		{
			get
			{
				System.Text.StringBuilder szValue = new System.Text.StringBuilder(65536);
				
				GetPropertyString( JNIObjectInstance, "PhysicalDeviceDescription", szValue, szValue.Capacity );
				
				UIntPtr ex = ExceptionOccurred();
				if ( ex.ToUInt64() != 0 )
					handleException( "PhysicalDeviceDescription", ex);
				
				if ( this.traceLogger.isActive() )
					this.traceLogger.Write( TraceLevel.Verbose, "PhysicalDeviceDescription", "Getting value of " + szValue.ToString() );
				
				return szValue.ToString();
			}
		}
		/// <summary>
		/// Read-write with the same steps as FreezeEvents; setter failures are reported under
		/// "setDeviceEnabled".
		/// </summary>
		public virtual bool DeviceEnabled
		{
			get
			{
				bool bRetVal = GetPropertyBool( JNIObjectInstance, "DeviceEnabled" );
				
				UIntPtr ex = ExceptionOccurred();
				if ( ex.ToUInt64() != 0 )
					handleException( "DeviceEnabled", ex);
				
				if ( this.traceLogger.isActive() )
					this.traceLogger.Write( TraceLevel.Verbose, "DeviceEnabled", "Getting value of " + bRetVal.ToString() );
				
				return bRetVal;
			}
			set
			{
				ClearException();
				if ( this.traceLogger.isActive() )
					this.traceLogger.Write( TraceLevel.Verbose, "DeviceEnabled", "Set to " + value.ToString() );
				
				SetPropertyBool( JNIObjectInstance, "DeviceEnabled", value );
				UIntPtr ex = ExceptionOccurred();
				if ( ex.ToUInt64() != 0 )
					handleException( "setDeviceEnabled", ex );
			}
		}
		public virtual int CapPowerReporting
		{
			get
			{
				int nRetVal = GetPropertyInt( JNIObjectInstance, "CapPowerReporting" );
				
				UIntPtr ex = ExceptionOccurred();
				if ( ex.ToUInt64() != 0 )
					handleException( "CapPowerReporting", ex);
				
				if ( this.traceLogger.isActive() )
					this.traceLogger.Write( TraceLevel.Verbose, "CapPowerReporting", "Getting value of " + nRetVal.ToString() );
				
				return nRetVal;
			}
		}
		public virtual int PowerState
		{
			get
			{
				int nRetVal = GetPropertyInt( JNIObjectInstance, "PowerState" );
				
				UIntPtr ex = ExceptionOccurred();
				if ( ex.ToUInt64() != 0 )
					handleException( "PowerState", ex);
				
				if ( this.traceLogger.isActive() )
					this.traceLogger.Write( TraceLevel.Verbose, "PowerState", "Getting value of " + nRetVal.ToString() );
				
				return nRetVal;
			}
		}
		public virtual bool CapCompareFirmwareVersion
		{
			get
			{
				bool bRetVal = GetPropertyBool( JNIObjectInstance, "CapCompareFirmwareVersion" );
				
				UIntPtr ex = ExceptionOccurred();
				if ( ex.ToUInt64() != 0 )
					handleException( "CapCompareFirmwareVersion", ex);
				
				if ( this.traceLogger.isActive() )
					this.traceLogger.Write( TraceLevel.Verbose, "CapCompareFirmwareVersion", "Getting value of " + bRetVal.ToString() );
				
				return bRetVal;
			}
		}
		public virtual int PositionCount
		{
			get
			{
				int nRetVal = GetPropertyInt( JNIObjectInstance, "PositionCount" );
				
				UIntPtr ex = ExceptionOccurred();
				if ( ex.ToUInt64() != 0 )
					handleException( "PositionCount", ex);
				
				if ( this.traceLogger.isActive() )
					this.traceLogger.Write( TraceLevel.Verbose, "PositionCount", "Getting value of " + nRetVal.ToString() );
				
				return nRetVal;
			}
		}
		public virtual bool CapStatisticsReporting
		{
			get
			{
				bool bRetVal = GetPropertyBool( JNIObjectInstance, "CapStatisticsReporting" );
				
				UIntPtr ex = ExceptionOccurred();
				if ( ex.ToUInt64() != 0 )
					handleException( "CapStatisticsReporting", ex);
				
				if ( this.traceLogger.isActive() )
					this.traceLogger.Write( TraceLevel.Verbose, "CapStatisticsReporting", "Getting value of " + bRetVal.ToString() );
				
				return bRetVal;
			}
		}
		public virtual bool CapUpdateStatistics
		{
			get
			{
				bool bRetVal = GetPropertyBool( JNIObjectInstance, "CapUpdateStatistics" );
				
				UIntPtr ex = ExceptionOccurred();
				if ( ex.ToUInt64() != 0 )
					handleException( "CapUpdateStatistics", ex);
				
				if ( this.traceLogger.isActive() )
					this.traceLogger.Write( TraceLevel.Verbose, "CapUpdateStatistics", "Getting value of " + bRetVal.ToString() );
				
				return bRetVal;
			}
		}
		#endregion

		#region Members

		/// <summary>
		/// This stays true until open succeeds, and it becomes true again when close runs, even if the Java close fails.
		/// The finalizer and the automatic-close watcher check it before calling close.
		/// </summary>
		protected bool deviceIsClosed = true;

		/// <summary>
		/// Manual-reset event set by the holder thread once the Java object and listeners exist;
		/// the constructor blocks on it, and it stays set until something resets it.
		/// </summary>
		protected ManualResetEvent threadReadyEvent = new ManualResetEvent( false );
		/// <summary>
		/// Manual-reset event that ends the holder thread's wait; close, its failure branches and
		/// the finalizer set it, and since it does not reset itself every waiter sees it once set.
		/// </summary>
		protected ManualResetEvent exitThreadEvent = new ManualResetEvent( false );
		/// <summary>
		/// Auto-reset event set by ErrorResponseSetSignal; each Set releases one waiting thread and
		/// then reverts to unsignalled.
		/// </summary>
		protected AutoResetEvent ErrorResponseWaitHandler = new AutoResetEvent(false);
		/// <summary>
		/// JNI reference to the Java Keylock, created on the holder thread; after that thread frees
		/// it at shutdown the field still holds the old value.
		/// </summary>
		protected UIntPtr JNIObjectInstance;
		/// <summary>
		/// Listener object created by the holder thread and passed to both the add and the remove
		/// listener calls, so the same object is registered and later removed.
		/// </summary>
		protected UIntPtr JNIEventInterface;
		/// <summary>
		/// Trace logger; every Write call in the class is guarded by isActive().
		/// </summary>
		protected SOTraceLogger traceLogger;
		/// <summary>
		/// Holder thread; open and close replace it with whatever HolderThread.Restart returns.
		/// </summary>
		protected Thread jniHolderThread;
		/// <summary>
		/// Process id of the calling application; open sets it from OPOSAppProcessId just before
		/// starting the watcher that polls it.
		/// </summary>
		protected int _proxyprocessid;
		/// <summary>
		/// Stored so the delegate handed to native code stays reachable while Java can still call
		/// it.
		/// </summary>
		protected StatusUpdateEventJNIDelegate statusUpdateEventJNIDelegate;
		protected DirectIOEventJNIDelegate directIOEventJNIDelegate;
		#endregion

		/// <summary>
		/// Starts the holder thread and blocks until it has created the Java Keylock and registered
		/// the listeners, so JNIObjectInstance is set when the constructor returns. The thread is a
		/// background thread, so it does not keep the process alive on its own.
		/// </summary>
		public KeylockBase()
		{
			this.traceLogger = new SOTraceLogger();

			this.jniHolderThread = new Thread(new ThreadStart(ThreadMethod));
			this.jniHolderThread.IsBackground = true;
			this.jniHolderThread.Start();
			this.threadReadyEvent.WaitOne();
		}
		/// <summary>
		/// Runs only when the device was left open. A close failure reported as
		/// PointOfServiceException is ignored and any other exception is traced; exitThreadEvent is
		/// then set, which is harmless if close already set it, as it is a manual-reset event.
		/// </summary>
		~KeylockBase()
		{
			if (!deviceIsClosed) 
			{
				try
				{
					close();
				}
				catch (PointOfServiceException)
				{
				}
				catch (System.Exception e)
				{
					if( this.traceLogger.isActive() ) 
						this.traceLogger.Write( TraceLevel.Error, "~Keylock", " - Exception Occurred - " + e.Message + "\n" + e.StackTrace);
				}
				try
				{
					exitThreadEvent.Set();
				}
				catch (System.Exception e)
				{
					if( this.traceLogger.isActive() ) 
						this.traceLogger.Write( TraceLevel.Error, "~Keylock", " - Exception Occurred - " + e.Message + "\n" + e.StackTrace);
				}
			}
			
		}
		/// <summary>
		/// Runs on its own thread from construction or open until a close. It creates the Java Keylock and
		/// the event bridge, registers both listeners, and then signals the constructor. After that
		/// it blocks until exitThreadEvent is set, removes the listeners and frees both references.
		/// The Java object and the listener are created and freed on this one thread.
		/// </summary>
		protected virtual void ThreadMethod()
		{

			// instantiate JNI device class
			JNIObjectInstance = NewDeviceClass("jpos/Keylock");
			// Listener object; the Set...JNIDelegate calls below attach the .NET callbacks to it
			// before it is registered with the Keylock.
			JNIEventInterface = NewDeviceClass("GeneralEventListener");
			// One-element argument array holding the listener, reused for all four add and remove
			// listener calls.
			JNI.jvalue[] eventInterfaceValues = new JNI.jvalue[1];
			eventInterfaceValues[0].l = JNIEventInterface;
            // Tracing starts with an empty device name here; open calls InitializeTrace again with
            // the real name.
            this.traceLogger.InitializeTrace("Keylock", string.Empty);

			// add event listeners
			statusUpdateEventJNIDelegate = new StatusUpdateEventJNIDelegate( this.StatusUpdateEventJNIDelegate );
			SetStatusUpdateEventJNIDelegate( this.JNIEventInterface, this.statusUpdateEventJNIDelegate );
			// The descriptor must match the Java listener parameter type exactly for the method to
			// be found on the Keylock class.
			UIntPtr addStatusUpdateEventListenerMID = GetMethodID( this.JNIObjectInstance, "addStatusUpdateListener", "(Ljpos/events/StatusUpdateListener;)V" );
			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Verbose, "ThreadMethod", "() - Calling addStatusUpdateListener");
			CallVoidMethod( this.JNIObjectInstance, addStatusUpdateEventListenerMID, eventInterfaceValues );
			// A registration failure is traced and cleared but not thrown: the thread still
			// signals ready and the constructor returns normally without that listener.
			UIntPtr errorCode = ExceptionOccurred();
			if ( errorCode.ToUInt64() != 0 )
			{
				if( this.traceLogger.isActive() ) 
					this.traceLogger.Write( TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addStatusUpdateListener");
				ClearException();
			}

			// Same registration steps for direct-IO events, using the same listener object and
			// argument array.
			directIOEventJNIDelegate = new DirectIOEventJNIDelegate( this.DirectIOEventJNIDelegate );
			SetDirectIOEventJNIDelegate( this.JNIEventInterface, this.directIOEventJNIDelegate );
			UIntPtr addDirectIOEventListenerMID = GetMethodID( this.JNIObjectInstance, "addDirectIOListener", "(Ljpos/events/DirectIOListener;)V" );
			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Verbose, "ThreadMethod", "() - Calling addDirectIOListener");
			CallVoidMethod( this.JNIObjectInstance, addDirectIOEventListenerMID, eventInterfaceValues );
			errorCode = ExceptionOccurred();
			if ( errorCode.ToUInt64() != 0 )
			{
				if( this.traceLogger.isActive() ) 
					this.traceLogger.Write( TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addDirectIOListener");
				ClearException();
			}
			this.traceLogger.ReleaseListener();

			// Releases the constructor's WaitOne; open and close also pass this event to
			// HolderThread.Restart.
			threadReadyEvent.Set();

			// Blocks until close, one of close's failure branches or the finalizer sets
			// exitThreadEvent.
			exitThreadEvent.WaitOne();
			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Verbose, "ThreadMethod", "() - Entering...");
			// remove event listeners
			Thread.Sleep( 2000 ); // FIX FOR THIS DEVICE (In JAVA, if we are sending a command to the device and remove event listener at the same time we can get an JAVA exception. Workaround: The SleepCall seems to be fix it)
			// This trace line is written after the pause it describes has already ended.
			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Verbose, "ThreadMethod", "Waiting 2 Seconds ...");


			// Listeners are removed in the order they were added, with the same listener argument,
			// and each error is cleared so that both removals are attempted.
			UIntPtr removeStatusUpdateEventListenerMID = GetMethodID( this.JNIObjectInstance, "removeStatusUpdateListener", "(Ljpos/events/StatusUpdateListener;)V" );
			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Verbose, "ThreadMethod", "() - Calling removeStatusUpdateListener");
			CallVoidMethod( this.JNIObjectInstance, removeStatusUpdateEventListenerMID, eventInterfaceValues );
			errorCode = ExceptionOccurred();
			if ( errorCode.ToUInt64() != 0 )
			{
				if( this.traceLogger.isActive() ) 
					this.traceLogger.Write( TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeStatusUpdateListener");
				ClearException();
			}

			UIntPtr removeDirectIOEventListenerMID = GetMethodID( this.JNIObjectInstance, "removeDirectIOListener", "(Ljpos/events/DirectIOListener;)V" );
			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Verbose, "ThreadMethod", "() - Calling removeDirectIOListener");
			CallVoidMethod( this.JNIObjectInstance, removeDirectIOEventListenerMID, eventInterfaceValues );
			errorCode = ExceptionOccurred();
			if ( errorCode.ToUInt64() != 0 )
			{
				if( this.traceLogger.isActive() ) 
					this.traceLogger.Write( TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeDirectIOListener");
				ClearException();
			}

			// Both references are freed on this thread, the one that created them, since JNI local
			// references belong to the thread that made them.
			DeleteLocalReference( this.JNIEventInterface );
			DeleteLocalReference( this.JNIObjectInstance );
			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Verbose, "ThreadMethod", "() - Exit ");
		}

		#region event code

        /// <summary>
        /// Raised from the native callbacks below; subscribers run on whatever thread the native
        /// side uses for the callback.
        /// </summary>
        public event ibm.pos.serviceobjects.events.StatusUpdateEvent statusUpdateEvents;
        public event ibm.pos.serviceobjects.events.DirectIOEvent directIOEvents;
		/// <summary>
		/// Called from native code when the Java device reports a status change. Every exception,
		/// including the one thrown when no handler is attached to statusUpdateEvents, is caught
		/// and traced so none propagates back into the native caller.
		/// </summary>
		protected virtual void StatusUpdateEventJNIDelegate( int status )
		{
			try
			{
				if( this.traceLogger.isActive() ) 
					this.traceLogger.Write( TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", "(" + status + ")");
				ibm.pos.serviceobjects.events.StatusUpdateEventArgs e = new ibm.pos.serviceobjects.events.StatusUpdateEventArgs( status );
                
				statusUpdateEvents(this,e);
			}
			catch (System.Exception e)
			{
				if (this.traceLogger.isActive() )
					this.traceLogger.Write( TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", "Exception occured on StatusUpdateEvent " + status + "\nException Type: " + e.GetType().ToString()+"\n" +"Exception Message:" + e.Message);
				// The early return skips the success trace, so each event logs either the
				// exception line or the "succesfully sent" line, never both.
				return;
			}
			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", "StatusUpdateEvent " + status  + " was succesfully sent.");
		}

		/// <summary>
		/// Direct-IO counterpart of the status callback: eventNumber, data and blob go unchanged
		/// into DirectIOEventArgs and are raised through directIOEvents, with the same catch-all
		/// tracing.
		/// </summary>
		protected virtual void DirectIOEventJNIDelegate( int eventNumber, int data, string blob )
		{
			try
			{
				if( this.traceLogger.isActive() ) 
					this.traceLogger.Write( TraceLevel.Verbose, "DirectIOEventJNIDelegate", "(" + eventNumber + ", " + data + ", string)");
				ibm.pos.serviceobjects.events.DirectIOEventArgs e = new ibm.pos.serviceobjects.events.DirectIOEventArgs(eventNumber, data, blob);
				directIOEvents(this,e);
			}
			catch (System.Exception e)
			{
				if( this.traceLogger.isActive() ) 
					this.traceLogger.Write( TraceLevel.Verbose, "DirectIOEventJNIDelegate", "Exception occured on DirectIOEvent "+eventNumber+ ","+data+",string" +"\nException Type: "+ e.GetType().ToString()+"\n" +"Exception Message:" + e.Message);
				return;
			}
			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Verbose, "DirectIOEventJNIDelegate", "DirectIOEvent " + eventNumber + "," + data +",string" + " was succesfully sent.");
		}

		#endregion event code
		// *START OF FORCED RELEASE OF DEVICE CONSTRUCTS*

		public virtual bool retrieveStatistics(ref string arg1, ref int resultCode, ref int extResultCode)
		{
			// Statistics travel through a one-element Java String array: element 0 starts as arg1,
			// the Java method may replace it, and it is read back into arg1. A Java exception does
			// not throw here; for example a JposException with error codes 5 and 7 makes the
			// method return false with resultCode 5 and extResultCode 7, and arg1 is still
			// overwritten from the array.
			ClearException();
			JNI.jvalue[] jargs = new JNI.jvalue[1];
			UIntPtr stringClass = FindClass("java/lang/String");
			UIntPtr initStr = NewStringUTF("");
			int copy = 0;
			// The array is created with its element set to an empty string, then element 0 is
			// overwritten with arg1.
			jargs[0].l = NewObjectArray( 1, stringClass, initStr );
			UIntPtr str = NewStringUTF(arg1);
			SetObjectArrayElement( jargs[0].l, 0, str );


			UIntPtr mid = GetMethodID( this.JNIObjectInstance, "retrieveStatistics", "([Ljava/lang/String;)V" );
			CallVoidMethod( this.JNIObjectInstance, mid, jargs);
			// The throwable is captured and cleared at once so that the array and string JNI calls
			// below can run; it is acted on only after the result has been copied back.
			UIntPtr throwable = ExceptionOccurred();
			ClearException();
			
			IntPtr cArr = new IntPtr();
			string strVal = "";
			UIntPtr obj = GetObjectArrayElement(jargs[0].l, 0);
			// copy starts at 0 and the native call sets it; the UTF-8 chars are released only when
			// it reports 1.
			cArr = GetStringUTFChars( obj, ref copy );
			strVal = Marshal.PtrToStringAnsi(cArr);
			arg1 = strVal;
			if ( copy == 1 )
				ReleaseStringUTFChars( obj, cArr );
			DeleteLocalReference( obj );

			DeleteLocalReference( str );
			DeleteLocalReference( jargs[0].l );
			// handleException ends by throwing PointOfServiceException on both its paths, so the
			// catch is the way out of this block: it copies the codes and returns false.
			if ( throwable.ToUInt64() != 0 )
			{
				try
				{
					handleException("retrieveStatistics", throwable);
				}
				catch ( PointOfServiceException e )
				{
					resultCode = e.ErrorCode;
					extResultCode = e.ErrorCodeExtended;
					return false;
				}
			}
			// On success the trace shows the statistics text read back, and the method returns
			// true.
			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Verbose, "retrieveStatistics", "(" + arg1 + ") - Exit ");
			return true;
		}
		/// <summary>
		/// Opens the Java device under the name arg1 after syncing the registry entries, and on
		/// success records OPOSAppProcessId and starts the automatic-close watcher. A Java failure
		/// throws PointOfServiceException out of handleException, leaving deviceIsClosed as it was
		/// and starting no watcher.
		/// </summary>
		public virtual void open(string arg1 ,int OPOSAppProcessId)
		{
			// Before any Java call the holder thread is passed through HolderThread.Restart with
			// both events and ThreadMethod, and the returned thread replaces the field.
			jniHolderThread = HolderThread.Restart(jniHolderThread, exitThreadEvent, threadReadyEvent, ThreadMethod);
			//initialize the trace logger.
			this.traceLogger.InitializeTrace("Keylock", arg1);
			


			// check to see if the arg1 was a port name, if it was then change it to the device name that corresponds to the actual port name

			//Get the device name, if the port is not in the registry the resulting string will be ""
			string deviceName = string.Empty;
			RegistryKey mySubKey;
			try
			{
				// When the key is absent OpenSubKey returns null and the GetValue call then
				// throws; the empty catch leaves deviceName empty, and any other read failure,
				// such as a non-string value, ends the same way.
				mySubKey = Registry.LocalMachine.OpenSubKey(@"Software\OLEForRetail\ServiceOPOS\Keylock\" + arg1);
				deviceName = (string)mySubKey.GetValue("DeviceName");
			}
			catch( Exception )
			{
			}
			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Verbose, "open", "DeviceName=" + deviceName);

			// The swap runs only when arg1 already equals deviceName ignoring case, so its effect
			// is to take the registry's letter case; e.g. arg1 "keylock" with DeviceName "KEYLOCK"
			// becomes "KEYLOCK", while an empty deviceName never matches a non-empty arg1.
			if( String.Compare( arg1, deviceName , true) == 0)
			{//arg1 was PortName, change it to DeviceName
				arg1 = deviceName;
			}

			

			// Reload the entries
			JposEntries.ReloadEntryRegistry(this.traceLogger);

			//convert the Registry entry to the correct form to be used by the JCL layer.
			OPOSRegistryEntries.WindowsRegistryToJCLRegistry("Keylock", arg1, this.traceLogger);

			// The name goes to Java as a new String local reference, which is freed on both the
			// failure and the success path.
			JNI.jvalue[] jargs = new JNI.jvalue[1];
			jargs[0].l = NewStringUTF(arg1);

			// The trace prints the JNI reference value, not the name itself.
			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Verbose, "open", "(" + jargs[0].l.ToString() + ") - Entry ");

			// Cleared just before the call so ExceptionOccurred reflects only the Java open.
			ClearException();
			UIntPtr mid = GetMethodID( this.JNIObjectInstance, "open", "(Ljava/lang/String;)V" );
			CallVoidMethod( this.JNIObjectInstance, mid, jargs);
			UIntPtr throwable = ExceptionOccurred();
			if ( throwable.ToUInt64() != 0 )
			{
				// The reference is deleted before handleException because that call throws and the
				// later delete would be skipped.
				DeleteLocalReference( jargs[0].l );
				handleException("open", throwable);
			}
			DeleteLocalReference( jargs[0].l );

			// handleException has thrown on any failure, so this block is reached only after a
			// successful open.
			if (throwable.ToUInt64() == 0 )//succesfully opened) then we set some control variables and start the thread that will monitor the calling process
			{
				// deviceIsClosed turns false only here, which is what lets the finalizer and the
				// watcher call close.
				this.deviceIsClosed = false;
				this._proxyprocessid = OPOSAppProcessId;

				// Background watcher; it does not keep the host process alive and runs until
				// ProxyProcessAutomaticClose returns.
				Thread AutoCloseThread = new Thread(new ThreadStart( ProxyProcessAutomaticClose ));
				AutoCloseThread.IsBackground = true;
				AutoCloseThread.Start();

				if( this.traceLogger.isActive() ) 
					this.traceLogger.Write( TraceLevel.Verbose, "open", "Automatic Close Thread is now active for this device" );
			}
			
			
			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Verbose, "open", "(" + jargs[0].l.ToString() + ") - Exit ");
		}
		/// <summary>
		/// Closes the Java device and always signals the holder thread to remove the listeners and
		/// free the Java object, even when the Java close fails. Because of that, any later call on
		/// this instance works on freed references. deviceIsClosed becomes true in either case.
		/// </summary>
		public virtual void close()
		{
			// As in open, the holder thread is passed through HolderThread.Restart first, and the
			// Java close below uses JNIObjectInstance as it stands after that.
			jniHolderThread = HolderThread.Restart(jniHolderThread, exitThreadEvent, threadReadyEvent, ThreadMethod);
			JNI.jvalue[] jargs = new JNI.jvalue[0];
			
			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Verbose, "close", "() - Entry");

			// No-argument "()V" close; the empty jvalue array matches it.
			UIntPtr mid = GetMethodID( this.JNIObjectInstance, "close", "()V" );

			// call method
			// method may throw exception
			CallVoidMethod( this.JNIObjectInstance, mid, jargs);
			UIntPtr throwable = ExceptionOccurred();

			// if exception was thrown
			if ( throwable.ToUInt64() != 0 )	// if an exception was thrown 
			{
				// get exception information
				
				if( this.traceLogger.isActive() ) 
					this.traceLogger.Write( TraceLevel.Verbose, "close", "() - Exception Occurred !!! ");
				
				// Clearing first lets the following JNI calls run; this branch repeats
				// handleException's mapping but also marks the device closed and stops the holder
				// thread before throwing.
				ClearException();
				
				StringBuilder exStackTrace = new StringBuilder(2048);
				GetStackTrace(throwable, exStackTrace, exStackTrace.Capacity);

				// get exception object class
				UIntPtr cls = GetObjectClass( throwable );

				// get the Name field of the exception class
				System.Text.StringBuilder classNameBuf = new System.Text.StringBuilder(255);
				// The class name is compared exactly with "jpos.JposException"; any other name
				// takes the else branch and maps to OPOS_E_FAILURE with extended code 0.
				GetPropertyString( cls, "Name", classNameBuf, classNameBuf.Capacity );

				// is this exception a POSException?
				if ( classNameBuf.ToString().CompareTo("jpos.JposException") == 0)
				{
					// get error code values
					Int32 errorCode = GetPropertyInt( throwable, "ErrorCode" );
					// Both codes are read from the throwable's fields and passed unchanged into
					// PointOfServiceException.
					Int32 errorCodeExtended = GetPropertyInt( throwable, "ErrorCodeExtended" );
	
					if( this.traceLogger.isActive() ) 
						this.traceLogger.Write( TraceLevel.Verbose, "close", " - POSException(" + errorCode + ", " + errorCodeExtended + ") fired\nStack Trace:\n" + exStackTrace.ToString());
	
					// create POSException using error codes
					PointOfServiceException POSException = new PointOfServiceException( errorCode, errorCodeExtended);

					// release local reference for exception object
					DeleteLocalReference( cls );

					// The flag and the exit signal are set before throwing, so the holder thread
					// removes the listeners and frees the Java object even though close failed.
					this.deviceIsClosed = true;
					exitThreadEvent.Set();
					// now lets send this exception back out
					throw POSException;

				} 
				else 
				{
					if( this.traceLogger.isActive() ) 
						this.traceLogger.Write( TraceLevel.Error, "close", " - Unknown Exception Occurred - Firing OPOS_E_FAILURE POSException\nStack Trace:\n" + exStackTrace.ToString());

					//if we cant get a valid error code
					// create and throw a generic POSException using OPOS_E_FAILURE
					PointOfServiceException POSException = new PointOfServiceException(constants.OPOS_Constants.OPOS_E_FAILURE, 0);

					// release local reference for exception object
					DeleteLocalReference( cls );
		
					// Same teardown for an exception of any other class, before the generic
					// failure is thrown.
					this.deviceIsClosed = true;
					exitThreadEvent.Set();
					throw POSException;
				}
			}		

			try
			{
				if( this.traceLogger.isActive() ) 
					this.traceLogger.Write( TraceLevel.Verbose, "close", "() - Before exitThreadEvent.Set()");
				// Normal path: wake the holder thread to tear down; an exception from Set is only
				// traced so that close still completes.
				exitThreadEvent.Set();
			}
			catch (Exception e)
			{
				if( this.traceLogger.isActive() ) 
					this.traceLogger.Write( TraceLevel.Error, "close", " - Exception Occurred - " + e.Message + "\n" + e.StackTrace);
			}

			// throwable is always zero here, since both error branches throw; the flag is set here
			// for a clean close.
			if (throwable.ToUInt64() == 0)
			{
				this.deviceIsClosed = true;
			}
			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Verbose, "close", "() - Exit");
		}

		/// <summary>
		/// Passes arg1 as a Java String and arg2 as a Java int array of the same length, then
		/// copies the whole array back into arg2 after the call. A Java exception frees both
		/// references and throws through handleException before any copy-back, leaving arg2
		/// unchanged.
		/// </summary>
		public virtual void compareFirmwareVersion(string arg1, ref int[] arg2)
		{
			JNI.jvalue[] jargs = new JNI.jvalue[2];
			jargs[0].l = NewStringUTF(arg1);
			// arg2 must not be null: its Length is read before any JNI call is made.
			jargs[1].l = NewIntArray(arg2.Length);
			SetIntArrayRegion(jargs[1].l, 0, arg2.Length, arg2);

			int copy = 0;
			IntPtr buffPtr = new IntPtr();

			if( this.traceLogger.isActive() ) 
			{
				traceLogger.Write( TraceLevel.Verbose, "compareFirmwareVersion", "(" + jargs[0].l.ToString() + ", " + jargs[1].l.ToString() + ") - Entry " );
			}

			ClearException();

			
			UIntPtr mid = GetMethodID( this.JNIObjectInstance, "compareFirmwareVersion", "(Ljava/lang/String;[I)V" );
			CallVoidMethod( this.JNIObjectInstance, mid, jargs);
			UIntPtr throwable = ExceptionOccurred();
			if ( throwable.ToUInt64() != 0 )
			{
				DeleteLocalReference( jargs[0].l );
				DeleteLocalReference( jargs[1].l );
				handleException("compareFirmwareVersion", throwable);
			}

			// copy is preset to 1 and the native call may change it; the buffer is released only
			// when it ends as 1.
			copy = 1;
			buffPtr = GetIntArrayElements( jargs[1].l, ref copy );
			// Copies arg2.Length ints from the JNI buffer into the caller's array in place, so the
			// caller sees any values the Java method wrote.
			Marshal.Copy(buffPtr, arg2, 0, arg2.Length);
			if ( copy == 1 )
			{
				ReleaseIntArrayElements( jargs[1].l, buffPtr, 0);
			}
			

			DeleteLocalReference( jargs[0].l );
			DeleteLocalReference( jargs[1].l );


			if( this.traceLogger.isActive() ) 
			{
				// As at entry, the trace shows JNI reference values rather than the argument
				// contents.
				traceLogger.Write( TraceLevel.Verbose, "compareFirmwareVersion", "(" + jargs[0].l.ToString() + ", " + jargs[1].l.ToString() + ") - Exit " );
			}
		}
		/// <summary>
		/// No-argument call; a Java exception becomes PointOfServiceException and nothing else
		/// changes on this side.
		/// </summary>
		public virtual void release()
		{
			JNI.jvalue[] jargs = new JNI.jvalue[0];

			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Verbose, "release", "() - Entry ");

			ClearException();
			UIntPtr mid = GetMethodID( this.JNIObjectInstance, "release", "()V" );
			CallVoidMethod( this.JNIObjectInstance, mid, jargs);
			UIntPtr throwable = ExceptionOccurred();
			if ( throwable.ToUInt64() != 0 )
			{
				handleException("release", throwable);
			}

			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Verbose, "release", "() - Exit ");
		}
		/// <summary>
		/// Sends arg1 as a Java String and frees the local reference on both outcomes; on failure
		/// it is freed first because handleException throws.
		/// </summary>
		public virtual void updateStatistics(string arg1)
		{
			JNI.jvalue[] jargs = new JNI.jvalue[1];
			jargs[0].l = NewStringUTF(arg1);

			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Verbose, "updateStatistics", "(" + jargs[0].l.ToString() + ") - Entry ");

			ClearException();
			UIntPtr mid = GetMethodID( this.JNIObjectInstance, "updateStatistics", "(Ljava/lang/String;)V" );
			CallVoidMethod( this.JNIObjectInstance, mid, jargs);
			UIntPtr throwable = ExceptionOccurred();
			if ( throwable.ToUInt64() != 0 )
			{
				DeleteLocalReference( jargs[0].l );
				handleException("updateStatistics", throwable);
			}
			DeleteLocalReference( jargs[0].l );
			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Verbose, "updateStatistics", "(" + jargs[0].l.ToString() + ") - Exit ");
		}
		/// <summary>
		/// Sends a direct-IO command. arg2 goes out as a Java int array and arg3 as a Java String,
		/// or as null when arg3 is null. arg2 is always copied back; arg3 only when it was not null.
		/// arg3 must hold a string, because of the cast.
		/// </summary>
		public virtual void directIO( int arg1, ref int[] arg2, ref object arg3)
		{
				
			// Cleared before building arguments so the check after the Java call sees only that
			// call's exception.
			ClearException();
			JNI.jvalue[] jargs = new JNI.jvalue[3];
			// The command number goes in the int slot and the array and string in the reference
			// slots, matching "(I[ILjava/lang/Object;)V".
			jargs[0].i = arg1;
			// The Java array has arg2.Length elements, matching the copy-in and copy-back.
			jargs[1].l = NewIntArray( arg2.Length );
			SetIntArrayRegion( jargs[1].l, 0, arg2.Length, arg2 );

			//if arg3 was null, then put a null pointer into the call function.
			if( arg3 == null)
			{
				// A zero reference reaches Java as null for the Object parameter.
				jargs[2].l = UIntPtr.Zero;
			}
			else
			{
				jargs[2].l = NewStringUTF((string)arg3);
			}

			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Verbose, "directIO", "(" + jargs[0].i.ToString() + ", " + jargs[1].l.ToString() + ", " + jargs[2].l.ToString() + ") - Entry ");
		
			UIntPtr mid = GetMethodID( this.JNIObjectInstance, "directIO", "(I[ILjava/lang/Object;)V" );
			CallVoidMethod( this.JNIObjectInstance, mid, jargs);
			
			UIntPtr throwable = ExceptionOccurred();
			if ( throwable.ToUInt64() != 0 )
			{
				// Both references are freed before handleException throws, since the frees below
				// would otherwise be skipped.
				DeleteLocalReference( jargs[1].l );
				DeleteLocalReference( jargs[2].l );
				handleException("directIO", throwable);
			}
			
			//copy back the int array first, whether or not arg3 is null
			int copy = 1;
			// copy is set to 1 just before and the native call may change it; the int buffer is
			// released only when it ends as 1.
			IntPtr buffPtr = GetIntArrayElements( jargs[1].l, ref copy );
			// Copies arg2.Length ints back into the caller's array in place.
			Marshal.Copy(buffPtr, arg2, 0, arg2.Length);

			if ( copy == 1 )
				ReleaseIntArrayElements( jargs[1].l, buffPtr, 0);
			DeleteLocalReference( jargs[1].l );

			//if arg3 == null, do not attempt to copy the string back
			if( jargs[2].l == (UIntPtr)0)
			{
				arg3 = null;
			}
			else
			{
				string strValue;
				strValue = "";
				IntPtr cArr;
				// The same copy variable is reused for the string; its chars are released only
				// when this call leaves it at 1.
				cArr = GetStringUTFChars( jargs[2].l, ref copy );
				strValue = Marshal.PtrToStringAnsi(cArr);
				if ( copy == 1 )
					ReleaseStringUTFChars( jargs[2].l, cArr );
				arg3 = strValue;
			}
			// Frees the string reference after the copy-back, or the zero reference when arg3 was
			// null.
			DeleteLocalReference( jargs[2].l );
			
			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Verbose, "directIO", "(" + arg1 + ", " + arg2[0] + ", "+((string)arg3) + ") - Exit");
		}
		/// <summary>
		/// The level arg1 goes in the int slot of a single-argument "(I)V" call; no local
		/// references are created, so nothing needs freeing on either path.
		/// </summary>
		public virtual void checkHealth(int arg1)
		{
			JNI.jvalue[] jargs = new JNI.jvalue[1];
			jargs[0].i = arg1;

			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Verbose, "checkHealth", "(" + jargs[0].i.ToString() + ") - Entry ");

			ClearException();
			UIntPtr mid = GetMethodID( this.JNIObjectInstance, "checkHealth", "(I)V" );
			CallVoidMethod( this.JNIObjectInstance, mid, jargs);
			UIntPtr throwable = ExceptionOccurred();
			if ( throwable.ToUInt64() != 0 )
			{
				handleException("checkHealth", throwable);
			}
			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Verbose, "checkHealth", "(" + jargs[0].i.ToString() + ") - Exit ");
		}
		/// <summary>
		/// arg1 is passed to the Java claim method unchanged as an int; a Java exception becomes
		/// PointOfServiceException.
		/// </summary>
		public virtual void claim(int arg1)
		{

			JNI.jvalue[] jargs = new JNI.jvalue[1];
			jargs[0].i = arg1;
			
			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Verbose, "claim", "(" + jargs[0].i.ToString() + ") - Entry ");
			ClearException();
			UIntPtr mid = GetMethodID( this.JNIObjectInstance, "claim", "(I)V" );
			CallVoidMethod( this.JNIObjectInstance, mid, jargs);
			UIntPtr throwable = ExceptionOccurred();
			if ( throwable.ToUInt64() != 0 )
			{
				handleException("claim", throwable);
			}
			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Verbose, "claim", "(" + jargs[0].i.ToString() + ") - Exit ");
		}
		/// <summary>
		/// Same pattern as updateStatistics: one String reference, freed before handleException on
		/// failure and after the call on success.
		/// </summary>
		public virtual void resetStatistics(string arg1)
		{
			JNI.jvalue[] jargs = new JNI.jvalue[1];
			jargs[0].l = NewStringUTF(arg1);

			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Verbose, "resetStatistics", "(" + jargs[0].l.ToString() + ") - Entry ");

			ClearException();
			UIntPtr mid = GetMethodID( this.JNIObjectInstance, "resetStatistics", "(Ljava/lang/String;)V" );
			CallVoidMethod( this.JNIObjectInstance, mid, jargs);
			UIntPtr throwable = ExceptionOccurred();
			if ( throwable.ToUInt64() != 0 )
			{
				DeleteLocalReference( jargs[0].l );
				handleException("resetStatistics", throwable);
			}
			DeleteLocalReference( jargs[0].l );
			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Verbose, "resetStatistics", "(" + jargs[0].l.ToString() + ") - Exit ");
		}
		/// <summary>
		/// Both ints are passed in the order of "(II)V"; the call returns only when the Java method
		/// returns, so the calling thread blocks for as long as Java waits.
		/// </summary>
		public virtual void waitForKeylockChange( int arg1, int arg2)
		{
			JNI.jvalue[] jargs = new JNI.jvalue[2];
			jargs[0].i = arg1;
			jargs[1].i = arg2;

			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Verbose, "waitForKeylockChange", "(" + jargs[0].i.ToString() + ", " + jargs[1].i.ToString() + ") - Entry ");

			ClearException();
			UIntPtr mid = GetMethodID( this.JNIObjectInstance, "waitForKeylockChange", "(II)V" );
			CallVoidMethod( this.JNIObjectInstance, mid, jargs);
			UIntPtr throwable = ExceptionOccurred();
			if ( throwable.ToUInt64() != 0 )
			{
				handleException("waitForKeylockChange", throwable);
			}
			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Verbose, "waitForKeylockChange", "(" + jargs[0].i.ToString() + ", " + jargs[1].i.ToString() + ") - Exit ");
		}
		/// <summary>
		/// Same single-String pattern as updateStatistics, with the reference freed on both
		/// outcomes.
		/// </summary>
		public virtual void updateFirmware(string arg1)
		{
			JNI.jvalue[] jargs = new JNI.jvalue[1];
			jargs[0].l = NewStringUTF(arg1);
			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Verbose, "updateFirmware", "(" + jargs[0].l.ToString() + ") - Entry ");
			ClearException();
			UIntPtr mid = GetMethodID( this.JNIObjectInstance, "updateFirmware", "(Ljava/lang/String;)V" );
			CallVoidMethod( this.JNIObjectInstance, mid, jargs);
			UIntPtr throwable = ExceptionOccurred();
			if ( throwable.ToUInt64() != 0 )
			{
				DeleteLocalReference( jargs[0].l );
				handleException("updateFirmware", throwable);
			}
			DeleteLocalReference( jargs[0].l );
			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Verbose, "updateFirmware", "(" + jargs[0].l.ToString() + ") - Exit ");
		}

		/// <summary>
		/// Converts a Java throwable into a PointOfServiceException and throws it; it never returns
		/// normally, and callers rely on that to skip their remaining work. The exception is
		/// cleared first because JNI disallows most calls while one is pending. A class named
		/// exactly "jpos.JposException" keeps its codes, so codes 5 and 7 become ErrorCode 5 and
		/// ErrorCodeExtended 7; any other class gives OPOS_E_FAILURE with extended code 0.
		/// </summary>
		protected virtual void handleException( string methodName, UIntPtr throwable)
		{

			if( this.traceLogger.isActive() ) 
				this.traceLogger.Write( TraceLevel.Error, methodName, " - Exception Occurred");

			ClearException();


			// get exception object class
			UIntPtr cls = GetObjectClass( throwable );
			// 2048 characters are reserved for the stack trace and 255 for the class name; these
			// capacities are the limits passed to the native fills.
			StringBuilder exStackTrace = new StringBuilder(2048);
			exStackTrace.EnsureCapacity(2048);
			GetStackTrace(throwable, exStackTrace, exStackTrace.Capacity);

			// get the Name field of the exception class
			StringBuilder classNameBuf = new StringBuilder(255);
			classNameBuf.EnsureCapacity(255);
			GetPropertyString( cls, "Name", classNameBuf, classNameBuf.Capacity );


			// is this exception a POSException?
			if ( classNameBuf.ToString().CompareTo("jpos.JposException") == 0)
			{
				if( this.traceLogger.isActive() ) 
					this.traceLogger.Write( TraceLevel.Error, methodName, " - JPOS Exception Occurred");
				// get error code values
				Int32 errorCode = GetPropertyInt( throwable, "ErrorCode" );
				Int32 errorCodeExtended = GetPropertyInt( throwable, "ErrorCodeExtended" );


					if( this.traceLogger.isActive() ) 
						this.traceLogger.Write( TraceLevel.Error, methodName, " - POSException(" + errorCode + ", " + errorCodeExtended + ") fired.\nStack Trace:\n" + exStackTrace.ToString());

				// create POSException using error codes
				PointOfServiceException POSException = new PointOfServiceException( errorCode, errorCodeExtended );

				// release local reference for exception object
				DeleteLocalReference( cls );

				// now lets send this exception back out
				throw POSException;

			} 
			else 
			{
				if( this.traceLogger.isActive() ) 
					this.traceLogger.Write( TraceLevel.Error, methodName, " - Unknown Exception Occurred - Firing OPOS_E_FAILURE POSException\nStack Trace:\n" + exStackTrace.ToString());
				
				//if we cant get a valid error code
				// create and throw a generic POSException using OPOS_E_FAILURE
				PointOfServiceException POSException = new PointOfServiceException(constants.OPOS_Constants.OPOS_E_FAILURE, 0);

				// release local reference for exception object
				DeleteLocalReference( cls );

				// Throws the generic failure once the class reference has been freed.
				throw POSException;
			}
		}

		// *END OF FORCED RELEASE OF DEVICE CONSTRUCTS*

		public virtual void ProxyProcessAutomaticClose()
		{
			// Polls the calling process once a second. GetProcessById throws ArgumentException
			// once no process has that id, so the loop ends through the catch, which only traces;
			// the finally block then closes the device if it is still open, swallowing any close
			// failure. If the id is already invalid on the first lookup, the close happens at
			// once.
			try
			{	
				if( this.traceLogger.isActive() )
				{
					this.traceLogger.Write( TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Try get proxy process by id " + this._proxyprocessid );
				}
				System.Diagnostics.Process aProcess = System.Diagnostics.Process.GetProcessById( this._proxyprocessid );
				while( aProcess != null )
				{
					aProcess = System.Diagnostics.Process.GetProcessById( this._proxyprocessid );
					// When HasExited is true the sleep is 0, and the next GetProcessById lookup
					// decides whether the loop ends.
					Thread.Sleep( aProcess.HasExited ? 0 : 1000 );
				}

				if( this.traceLogger.isActive() )
				{
					this.traceLogger.Write( TraceLevel.Verbose, "ProxyProcessAutomaticClose", "The process " + this._proxyprocessid + " is valid." );
				}
			}
			catch( System.Exception e )
			{
				if( this.traceLogger.isActive() )
				{
					this.traceLogger.Write( TraceLevel.Verbose, "ProxyProcessAutomaticClose", "The process " + this._proxyprocessid + " is not valid. " );
					this.traceLogger.Write( TraceLevel.Verbose, "ProxyProcessAutomaticClose", e.Message );
				}
			}
			finally
			{
				// Checked here so a device the application already closed is not closed a second
				// time.
				if (!this.deviceIsClosed)
				{
					if( this.traceLogger.isActive() )
					{
						this.traceLogger.Write( TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Calling Automatic Close Feature" );
					}
					try
					{
						close();
					}
					catch
					{
						if( this.traceLogger.isActive() )
						{
							this.traceLogger.Write( TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Automatic Close couldn't be performed" );
						}
					}
				}
			}

		}

		/// <summary>
		/// open overwrites the field from OPOSAppProcessId when it succeeds; setting it afterwards
		/// changes the id that the running watcher looks up on its next pass.
		/// </summary>
		public virtual int ProxyProcessId
		{
			set
			{
				this._proxyprocessid = value;
			}
		}
		
		// ***START OF HAND MODS***

		public void ErrorResponseSetSignal()
		{
			// Sets the auto-reset event; with no thread waiting it stays signalled until one wait
			// consumes it.
			this.ErrorResponseWaitHandler.Set();
		}
		// ***END OF HAND MODS***
	}
}
