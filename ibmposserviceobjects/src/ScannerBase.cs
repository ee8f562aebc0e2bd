/*
 * Wraps a Java scanner object, reached through native JNIBridge calls, in a remotable .NET class
 * with OPOS-style methods, properties and events. The constructor starts a background holder
 * thread that creates the Java scanner and a listener object, registers four listeners, signals
 * readiness and then blocks until exitThreadEvent is set; after that it removes the listeners and
 * deletes both references. Each public method and property calls into JNIObjectInstance and, on a
 * pending Java exception, calls handleException, which always throws a PointOfServiceException.
 * Native callbacks arrive through four JNI delegate handlers that raise the matching .NET events,
 * and the error callback blocks until ErrorResponseSetSignal is called. open starts a watcher that
 * calls close once the recorded proxy process id stops resolving, and deviceIsClosed records
 * whether a close is still owed.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Threading;

using System.Runtime.InteropServices;
using ibm.pos.serviceobjects;
using ibm.pos.serviceobjects.events;
using ibm.pos.serviceobjects.events.JNI;
using ibm.pos.serviceobjects.JNI;


namespace ibm.pos.serviceobjects
{
    /// <summary>
    /// Deriving from MarshalByRefObject means callers in another application domain or over
    /// remoting reach the instance through a proxy rather than a serialized copy, so events and the
    /// blocking error handshake act on this one object.
    /// </summary>
    public class ScannerBase : MarshalByRefObject
	{
		/// <summary>
		/// Java scanner object created by ThreadMethod on the holder thread. Every method and
		/// property reads it, so it must be set before any of them runs; the constructor's wait on
		/// threadReadyEvent ensures this.
		/// </summary>
		protected UIntPtr	JNIObjectInstance;
		/// <summary>
		/// Java listener object whose four native callback slots are bound to this class's JNI
		/// delegates. The same reference is passed to every add and remove listener call.
		/// </summary>
		protected UIntPtr	JNIEventInterface;
		protected SOTraceLogger						traceLogger;
		/// <summary>
		/// Process id recorded by a successful open, or by the ProxyProcessId setter.
		/// ProxyProcessAutomaticClose polls it and closes the device once no running process has
		/// that id.
		/// </summary>
		protected int _proxyprocessid;
        /// <summary>
        /// Value handed back to Java by ErrorEventJNIDelegate. It is written through the
        /// ErrorResponse property and must be in place before ErrorResponseSetSignal releases the
        /// waiting callback.
        /// </summary>
        protected int SOErrorResponse;

		/// <summary>
		/// Starts true, so the finalizer and the watcher do nothing for an instance that was never
		/// opened. open sets it false only after the Java open succeeds, and close sets it true
		/// again.
		/// </summary>
		protected bool                               deviceIsClosed			= true;
		protected System.Threading.Thread            jniHolderThread			= null;
		/// <summary>
		/// Set by ThreadMethod once the Java objects exist and the listeners are registered; the
		/// constructor blocks on it. As a ManualResetEvent it stays set until something resets it.
		/// </summary>
		protected ManualResetEvent                   threadReadyEvent		= new ManualResetEvent(false);
		/// <summary>
		/// Set by close or by the finalizer. It lets the holder thread leave its wait and tear down
		/// the listeners and references.
		/// </summary>
		protected ManualResetEvent                   exitThreadEvent			= new ManualResetEvent(false);
        /// <summary>
        /// As an AutoResetEvent, each ErrorResponseSetSignal releases one waiting error callback
        /// and then resets itself. A signal given while nothing waits is kept for the next waiter.
        /// </summary>
        protected AutoResetEvent                     ErrorResponseWaitHandler = new AutoResetEvent(false);

		// Private Methods
		[DllImport( "JNIBridge.dll", EntryPoint="InitializeJVM" ) ]
		private static extern bool InitializeJVM( [In] string ClassPath, [In] string LibraryPath );

		[DllImport( "JNIBridge.dll", EntryPoint="DestroyJavaVM" ) ]
		private static extern bool DestroyJavaVM( );

		[DllImport( "JNIBridge.dll", EntryPoint="ClearException" ) ]
		private static extern void ClearException( );

		[DllImport( "JNIBridge.dll", EntryPoint="ExceptionCheck" ) ]
		private static extern bool ExceptionCheck( );

		[DllImport( "JNIBridge.dll", EntryPoint="FindClass" ) ]
		private static extern UIntPtr FindClass ( [In] string szClassName );

		[DllImport( "JNIBridge.dll", EntryPoint="GetObjectClass" ) ]
		private static extern UIntPtr GetObjectClass ( [In] UIntPtr pObject );

		[DllImport( "JNIBridge.dll", EntryPoint="GetPropertyBool" ) ]
		private static extern bool GetPropertyBool( [In] UIntPtr pObject, [In] string szProperty );

		[DllImport( "JNIBridge.dll", EntryPoint="SetPropertyBool" ) ]
		private static extern void SetPropertyBool( [In]UIntPtr pObject, [In] string szProperty, [In] bool bValue );

		[DllImport( "JNIBridge.dll", EntryPoint="GetPropertyByte" ) ]
		private static extern byte GetPropertyByte( [In] UIntPtr pObject, [In] string szProperty );

		[DllImport( "JNIBridge.dll", EntryPoint="GetPropertyInt" ) ]
		private static extern int GetPropertyInt( [In] UIntPtr pObject, [In] string szProperty );

		[DllImport( "JNIBridge.dll", EntryPoint="GetPropertyLong" ) ]
		private static extern long GetPropertyLong( [In] UIntPtr pObject, [In] string szProperty );

		[DllImport( "JNIBridge.dll", EntryPoint="SetPropertyInt" ) ]
		private static extern void SetPropertyInt( [In]UIntPtr pObject, [In] string szProperty, [In] int nValue );

		[DllImport( "JNIBridge.dll", EntryPoint="SetPropertyLong" ) ]
		private static extern void SetPropertyLong( [In]UIntPtr pObject, [In] string szProperty, [In] long nValue );

		[DllImport( "JNIBridge.dll", EntryPoint="NewDeviceClass" ) ]
		private static extern UIntPtr NewDeviceClass ( [In] string szClassName );

		[DllImport( "JNIBridge.dll", EntryPoint="NewClassInstance" ) ]
		private static extern UIntPtr NewClassInstance ( [In] string szClassName, 
															[In] string szConstructorSignature,
															[MarshalAs(UnmanagedType.LPArray), In]jvalue[] args);

		/// <summary>
		/// Fills szValue with the property's text as an ANSI string. Callers pass the builder's
		/// capacity as nSize, the room the bridge is given to write into.
		/// </summary>
		[DllImport( "JNIBridge.dll", EntryPoint="GetPropertyString" ) ]
		private static extern void GetPropertyString( [In] UIntPtr pObject, [In] string szProperty,
															 [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder szValue,
															 [In] int nSize );

		[DllImport( "JNIBridge.dll", EntryPoint="SetPropertyString" ) ]
		private static extern void SetPropertyString( [In] UIntPtr pObject, [In] string szProperty, [In] string szValue );

		[DllImport( "JNIBridge.dll", EntryPoint="CallVoidMethod" ) ]
		private static extern void CallVoidMethod( [In] UIntPtr pObject, [In] UIntPtr mid,
														[MarshalAs(UnmanagedType.LPArray), In]jvalue[] jValues);

		[DllImport( "JNIBridge.dll", EntryPoint="CallToStringMethod" ) ]
		private static extern UIntPtr CallToStringMethod( [In] UIntPtr pObject);

		[DllImport( "JNIBridge.dll", EntryPoint="NewStringUTF" ) ]
		private static extern UIntPtr NewStringUTF ( [In] string szText );

		[DllImport( "JNIBridge.dll", EntryPoint="DeleteLocalReference" ) ]
		private static extern void DeleteLocalReference ( [In] UIntPtr pObject );

		[DllImport( "JNIBridge.dll", EntryPoint="NewIntArray" ) ]
		private static extern UIntPtr NewIntArray( [In] int nSize );

		[DllImport( "JNIBridge.dll", EntryPoint="NewByteArray" ) ]
		private static extern UIntPtr NewByteArray( [In] int nSize );

		[DllImport( "JNIBridge.dll", EntryPoint="GetArrayLength" ) ]
		private static extern int GetArrayLength( [In] UIntPtr pObject );

		[DllImport( "JNIBridge.dll", EntryPoint="GetMethodID" ) ]
		private static extern UIntPtr GetMethodID( [In] UIntPtr pObject, [In] string szMethod, [In] string szDescriptor );

		[DllImport( "JNIBridge.dll", EntryPoint="ExceptionOccurred" ) ]
		private static extern UIntPtr ExceptionOccurred();

		[DllImport( "JNIBridge.dll", EntryPoint="SetIntArrayRegion" ) ]
		private static extern void SetIntArrayRegion( [In] UIntPtr pObject, [In] int nStart, [In] int nLength, [MarshalAs(UnmanagedType.LPArray), In]int[] pBuffer );

		[DllImport( "JNIBridge.dll", EntryPoint="SetByteArrayRegion" ) ]
		private static extern void SetByteArrayRegion( [In] UIntPtr pObject, [In] int nStart, [In] int nLength, [MarshalAs(UnmanagedType.LPArray), In]byte[] pBuffer );

		[DllImport( "JNIBridge.dll", EntryPoint="NewObjectArray" ) ]
		private static extern UIntPtr NewObjectArray( [In] int nSize, [In] UIntPtr pElementType, [In] UIntPtr pInitializedClass );

		[DllImport( "JNIBridge.dll", EntryPoint="SetObjectArrayElement" ) ]
		private static extern void SetObjectArrayElement( [In] UIntPtr pObjectArray, [In] int nIndex, [In] UIntPtr pObject );

		[DllImport( "JNIBridge.dll", EntryPoint="GetObjectArrayElement" ) ]
		private static extern UIntPtr GetObjectArrayElement( [In] UIntPtr pObjectArray, [In] int nIndex );

		/// <summary>
		/// mustRelease is an in/out flag. Callers release the returned characters with
		/// ReleaseStringUTFChars only when it comes back as 1.
		/// </summary>
		[DllImport( "JNIBridge.dll", EntryPoint="GetStringUTFChars" ) ]
		private static extern System.IntPtr GetStringUTFChars( [In] UIntPtr pString, ref int mustRelease );

		[DllImport( "JNIBridge.dll", EntryPoint="GetIntArrayElements" ) ]
		private static extern System.IntPtr GetIntArrayElements( [In] UIntPtr pIntArry, ref int mustRelease );

		[DllImport( "JNIBridge.dll", EntryPoint="GetByteArrayElements" ) ]
		private static extern System.IntPtr GetByteArrayElements( [In] UIntPtr pIntArry, ref int mustRelease );

		/// <summary>
		/// The nMode value is the JNI release mode. Callers in this class pass 0, which copies the
		/// buffer back into the Java array and frees it.
		/// </summary>
		[DllImport( "JNIBridge.dll", EntryPoint="ReleaseIntArrayElements" ) ]
		private static extern void ReleaseIntArrayElements( [In] UIntPtr pArray, IntPtr pElements, [In] int nMode );

		[DllImport( "JNIBridge.dll", EntryPoint="ReleaseByteArrayElements" ) ]
		private static extern void ReleaseByteArrayElements( [In] UIntPtr pArray, IntPtr pElements, [In] int nMode );

		[DllImport( "JNIBridge.dll", EntryPoint="ReleaseStringUTFChars" ) ]
		private static extern void ReleaseStringUTFChars( [In] UIntPtr pString, [In] System.IntPtr utf );

		[DllImport( "JNIBridge.dll", EntryPoint="SetDataEventJNIDelegate" ) ]
		private static extern void SetDataEventJNIDelegate( [In] UIntPtr pObject, [MarshalAs(UnmanagedType.FunctionPtr),In]DataEventJNIDelegate lpDelegate );

		[DllImport( "JNIBridge.dll", EntryPoint="SetStatusUpdateEventJNIDelegate" ) ]
		private static extern void SetStatusUpdateEventJNIDelegate( [In] UIntPtr pObject, [MarshalAs(UnmanagedType.FunctionPtr),In]StatusUpdateEventJNIDelegate lpDelegate );

		[DllImport( "JNIBridge.dll", EntryPoint="SetErrorEventJNIDelegate" ) ]
		private static extern void SetErrorEventJNIDelegate( [In] UIntPtr pObject, [MarshalAs(UnmanagedType.FunctionPtr),In]ErrorEventJNIDelegate lpDelegate );

		[DllImport( "JNIBridge.dll", EntryPoint="SetOutputCompleteEventJNIDelegate" ) ]
		private static extern void SetOutputCompleteEventJNIDelegate( [In] UIntPtr pObject, [MarshalAs(UnmanagedType.FunctionPtr),In]OutputCompleteEventJNIDelegate lpDelegate );

		[DllImport( "JNIBridge.dll", EntryPoint="SetDirectIOEventJNIDelegate" ) ]
		private static extern void SetDirectIOEventJNIDelegate( [In] UIntPtr pObject, [MarshalAs(UnmanagedType.FunctionPtr),In]DirectIOEventJNIDelegate lpDelegate );

		/// <summary>
		/// The length call is paired with the fill call below: a getter first asks for the Java
		/// array's length, allocates a managed array of that size, then has it filled.
		/// </summary>
		[DllImport( "JNIBridge.dll", EntryPoint="GetPropertyByteArrayLen" ) ]
		private static extern int GetPropertyByteArrayLen( [In] UIntPtr pObject, [In] string szProperty );

		[DllImport( "JNIBridge.dll", EntryPoint="GetPropertyByteArray" ) ]
		private static extern void GetPropertyByteArray( [In] UIntPtr pObject, [In] string szProperty, 
															[Out] byte[] pByte, [In] int Size );

		[DllImport( "JNIBridge.dll", EntryPoint="GetPropertyIntArrayLen" ) ]
		private static extern int GetPropertyIntArrayLen( [In] UIntPtr pObject, [In] string szProperty );

		[DllImport( "JNIBridge.dll", EntryPoint="GetPropertyIntArray" ) ]
		private static extern void GetPropertyIntArray( [In] UIntPtr pObject, [In] string szProperty, 
															[Out] int[] pByte, [In] int Size );

		[DllImport( "JNIBridge.dll", EntryPoint="GetStackTrace" ) ]
		private static extern void GetStackTrace( [In] UIntPtr pThrowable, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder szValue, 
															[In] int nSize );
		
		/// <summary>
		/// SizeParamIndex=5 names intSize, the sixth parameter counting from zero, as the element
		/// count the marshaler uses for strArg.
		/// </summary>
		[DllImport( "JNIBridge.dll", EntryPoint="CallVoidMethodStringArray" ) ]
		protected static extern void CallVoidMethodStringArray( [In] UIntPtr pObject, [In] UIntPtr mid,
														[MarshalAs(UnmanagedType.LPArray), In]jvalue[] jValues,
														[MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.LPStr, SizeParamIndex=5), In]string[] strArg,
														[In]int[] intPos, [In]int intSize);

		[DllImport( "JNIBridge.dll", EntryPoint="CallVoidMethodObject" ) ]
		private static extern void CallVoidMethodObject( [In] UIntPtr pObject, [In] UIntPtr mid,
														[In]UIntPtr objEventInterface);

		//Events
		public event StatusUpdateEvent				statusUpdateEvents;
		public event DataEvent						dataEvents;
		public event DirectIOEvent					directIOEvents;
		public event ErrorEvent						errorEvents;

		//Event Delegates
		protected StatusUpdateEventJNIDelegate		statusUpdateEventJNIDelegate;
		/// <summary>
		/// The four delegate fields hold the exact instances handed to the bridge as function
		/// pointers. Keeping them referenced stops the garbage collector from reclaiming a delegate
		/// that native code may still call.
		/// </summary>
		protected DataEventJNIDelegate				dataEventJNIDelegate;
		protected DirectIOEventJNIDelegate			directIOEventJNIDelegate;
		protected ErrorEventJNIDelegate				errorEventJNIDelegate;

		/// <summary>
		/// Body of the holder thread, in two phases around the wait on exitThreadEvent. Before the
		/// wait it creates both Java objects, binds each delegate and adds each listener, then sets
		/// threadReadyEvent. After the wait it sleeps two seconds, removes the four listeners and
		/// deletes both references.
		/// </summary>
		protected virtual void ThreadMethod()
		{
			// Both Java objects are created on this thread. They stay referenced until the deletes
			// at the end of this method.
			JNIObjectInstance					= NewDeviceClass ( "jpos/Scanner" );
			JNIEventInterface					= NewDeviceClass ( "GeneralEventListener" );

			UIntPtr		methodId;
			UIntPtr		ex;

			// args carries only the listener reference. It is reused for all four add calls and
			// all four remove calls below.
			jvalue [] args = new jvalue[1];
			args[0].l = JNIEventInterface;

  			// Tracing starts with an empty logical name here; open initializes it again with the
  			// real one.
  			traceLogger.InitializeTrace("Scanner", string.Empty);
  			
			//Register Status Update Event with the Device's JVM
			statusUpdateEventJNIDelegate = new StatusUpdateEventJNIDelegate(StatusUpdateEventJNIDelegate);
  			// Binds the listener's native status-update slot to the delegate kept in
  			// statusUpdateEventJNIDelegate, so that Java status events reach
  			// StatusUpdateEventJNIDelegate.
  			SetStatusUpdateEventJNIDelegate(JNIEventInterface, statusUpdateEventJNIDelegate);

			// The descriptor must match the Java method's signature exactly: one
			// StatusUpdateListener argument and a void return. Otherwise no method ID is found.
			methodId = GetMethodID(JNIObjectInstance, "addStatusUpdateListener", "(Ljpos/events/StatusUpdateListener;)V");
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling addStatusUpdateListener" );
			}
			CallVoidMethod(JNIObjectInstance, methodId, args);
			// A Java exception here is only logged and cleared. A failed registration therefore
			// stops neither the remaining registrations nor the ready signal.
			ex = ExceptionOccurred();
  			if(ex.ToUInt64() != 0)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addStatusUpdateListener");
				}
				ClearException();
			}

			//Register Data Event with the Device's JVM
			dataEventJNIDelegate = new DataEventJNIDelegate(DataEventJNIDelegate);
			SetDataEventJNIDelegate(JNIEventInterface, dataEventJNIDelegate);

			methodId = GetMethodID(JNIObjectInstance, "addDataListener", "(Ljpos/events/DataListener;)V");
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling addDataListener" );
			}
			CallVoidMethod(JNIObjectInstance, methodId, args);
			ex = ExceptionOccurred();
  			if(ex.ToUInt64() != 0)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addDataListener");
				}
				ClearException();
			}

			//Register DirectIO Event with the Device's JVM
			directIOEventJNIDelegate = new DirectIOEventJNIDelegate(DirectIOEventJNIDelegate);
			SetDirectIOEventJNIDelegate(JNIEventInterface, directIOEventJNIDelegate);

			methodId = GetMethodID(JNIObjectInstance, "addDirectIOListener", "(Ljpos/events/DirectIOListener;)V");
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling addDirectIOListener" );
			}
			CallVoidMethod(JNIObjectInstance, methodId, args);
			ex = ExceptionOccurred();
  			if(ex.ToUInt64() != 0)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addDirectIOListener");
				}
				ClearException();
			}

			//Register Error Event with the Device's JVM
			errorEventJNIDelegate = new ErrorEventJNIDelegate(ErrorEventJNIDelegate);
			SetErrorEventJNIDelegate(JNIEventInterface, errorEventJNIDelegate);

			methodId = GetMethodID(JNIObjectInstance, "addErrorListener", "(Ljpos/events/ErrorListener;)V");
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling addErrorListener" );
			}
			CallVoidMethod(JNIObjectInstance, methodId, args);
			ex = ExceptionOccurred();
  			if(ex.ToUInt64() != 0)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addErrorListener");
				}
				ClearException();
			}

			traceLogger.ReleaseListener();
			// Releases the constructor's wait. JNIObjectInstance and JNIEventInterface are
			// assigned by this point even if some registrations failed.
			threadReadyEvent.Set();

			// The thread stays parked here for the device's whole life, keeping both Java
			// references alive until exitThreadEvent is set.
			exitThreadEvent.WaitOne();

			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Entering..." );
			}

			//All of these delays are needed because of the way
			//DirectIO events come back from the various devices.
			//When a close is called on the device, it may still do a callback
			//to one of the remove methods even after the close.
			//These delays are implemented to give the device
			//a chance to do those callbacks prior to the remove.
			Thread.Sleep(2000);

			if(traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "Waiting 2 Seconds ..." );
			}

			// Removal follows registration order. Each Java exception is logged and cleared, so
			// all four removals are attempted.
			methodId = GetMethodID(JNIObjectInstance, "removeStatusUpdateListener", "(Ljpos/events/StatusUpdateListener;)V");
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling removeStatusUpdateListener" );
			}
			CallVoidMethod(JNIObjectInstance, methodId, args);
			ex = ExceptionOccurred();
			if(ex.ToUInt64() != 0)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeStatusUpdateListener");
				}
				ClearException();
			}

			methodId = GetMethodID(JNIObjectInstance, "removeDataListener", "(Ljpos/events/DataListener;)V");
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling removeDataListener" );
			}
			CallVoidMethod(JNIObjectInstance, methodId, args);
			ex = ExceptionOccurred();
			if(ex.ToUInt64() != 0)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeDataListener");
				}
				ClearException();
			}

			methodId = GetMethodID(JNIObjectInstance, "removeDirectIOListener", "(Ljpos/events/DirectIOListener;)V");
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling removeDirectIOListener" );
			}
			CallVoidMethod(JNIObjectInstance, methodId, args);
			ex = ExceptionOccurred();
			if(ex.ToUInt64() != 0)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeDirectIOListener");
				}
				ClearException();
			}

			methodId = GetMethodID(JNIObjectInstance, "removeErrorListener", "(Ljpos/events/ErrorListener;)V");
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling removeErrorListener" );
			}
			CallVoidMethod(JNIObjectInstance, methodId, args);
			ex = ExceptionOccurred();
			if(ex.ToUInt64() != 0)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeErrorListener");
				}
				ClearException();
			}

			// The listener reference is deleted first, then the scanner reference. This happens
			// after every remove call that needed both has run.
			DeleteLocalReference ( JNIEventInterface );
			DeleteLocalReference ( JNIObjectInstance );

			if(traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Exit " );
			}
		}

		/// <summary>
		/// Creates the trace logger and starts the holder thread, then blocks until the thread sets
		/// threadReadyEvent. Only after that is JNIObjectInstance usable by the caller.
		/// </summary>
		public ScannerBase()
		{
			traceLogger						= new SOTraceLogger();
			jniHolderThread					= new Thread(new ThreadStart(ThreadMethod));
			// As a background thread, the holder does not keep the process running on its own.
			jniHolderThread.IsBackground = true;
			jniHolderThread.Start();
			threadReadyEvent.WaitOne();
		}

		/// <summary>
		/// Runs on the finalizer thread and acts only for a device that was opened and not yet
		/// closed. It tries close, then sets exitThreadEvent itself, and catches and logs every
		/// failure so no exception leaves the finalizer.
		/// </summary>
		~ScannerBase()
		{
			if(deviceIsClosed == false)
			{
				try
				{
					close();
				}
				catch (exceptions.PointOfServiceException)
				{
					// Unlikely to happen here.  Still have to catch it.
				}
				catch (System.Exception e)
				{
					if(traceLogger.isActive())
					{
						traceLogger.Write(TraceLevel.Error, "~Scanner", " - Exception Occurred - " + e.Message + "\n" + e.StackTrace);
					}
				}

				// exitThreadEvent is set here even if close threw before reaching a Set of its
				// own.
				try
				{
					//Signal thread to exit
					exitThreadEvent.Set();
				}
				catch (System.Exception e)
				{
					if(traceLogger.isActive())
					{
						traceLogger.Write(TraceLevel.Error, "~Scanner", " - Exception Occurred - " + e.Message + "\n" + e.StackTrace);
					}
				}
			}
		}

		//Event Handlers
		protected virtual void StatusUpdateEventJNIDelegate( int status )
		{
			// Called from native code with the status value. Invoking the event with no subscriber
			// throws NullReferenceException; the catch below logs that at Verbose level and drops
			// it, as it does any exception from a handler.
			try
			{
				if(traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", "(" + status.ToString() + ")" );
				}

				StatusUpdateEventArgs e = new StatusUpdateEventArgs(status);
				statusUpdateEvents(this, e);
			}
			catch(System.Exception ex)
			{
				if(traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", string.Format( "Exception occured on StatusUpdateEvent {0}\nException Type: {1}\nException Message:{2}",
						status.ToString(),
						ex.GetType().ToString(),
						ex.Message ) );
				}
				return;
			}

			if(traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", string.Format( "StatusUpdateEvent {0} was succesfully sent.",
					status.ToString() ) );
			}
		}

		protected virtual void DataEventJNIDelegate( int status )
		{
			try
			{
				if(traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "DataEventJNIDelegate", "(" + status.ToString() + ")" );
				}

				// Same shape as the status handler: the int from Java is wrapped in DataEventArgs
				// and raised on dataEvents, and any exception is logged and dropped.
				DataEventArgs e = new DataEventArgs(status);
				dataEvents(this, e);
			}
			catch(System.Exception ex)
			{
				if(traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "DataEventJNIDelegate", string.Format( "Exception occured on DataEvent {0}\nException Type: {1}\nException Message:{2}",
						status.ToString(),
						ex.GetType().ToString(),
						ex.Message ) );
				}
				return;
			}

			if(traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "DataEventJNIDelegate", string.Format( "DataEvent {0} was succesfully sent.",
					status.ToString() ) );
			}
		}

		protected virtual void DirectIOEventJNIDelegate ( int eventNumber, int data, string blob )
		{
			try
			{
				if(traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "DirectIOEventJNIDelegate", "(" + eventNumber.ToString() + ", " + data.ToString() + ", string)" );
				}

				// blob is passed through unchanged to the event arguments. The trace lines print
				// the literal word string in its place, not its contents.
				DirectIOEventArgs e = new DirectIOEventArgs(eventNumber, data, blob);
				directIOEvents( this, e );
			}
			catch(System.Exception ex)
			{
				if(traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "DirectIOEventJNIDelegate", string.Format( "Exception occured on DirectIOEvent {0},{1},{2}\nException Type: {3}\nException Message:{4}", 
						eventNumber.ToString(), 
						data.ToString(),
						"string",
						ex.GetType().ToString(),
						ex.Message ) );
				}
				return;
			}

			if(traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "DirectIOEventJNIDelegate", string.Format( "DirectIOEvent {0},{1},{2} was succesfully sent.",
					eventNumber.ToString(), 
					data.ToString(),
					"string" ) );
			}
		}

        /// <summary>
        /// Blocks the thread the bridge calls back on. After raising errorEvents it waits on
        /// ErrorResponseWaitHandler, then writes SOErrorResponse into errorResponse, which goes
        /// back to Java by reference.
        /// </summary>
        protected virtual void ErrorEventJNIDelegate(int errorCode, int errorCodeExtended, int errorLocus, ref int errorResponse)
		{
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "ErrorEventJNIDelegate", "(" + errorCode.ToString() + ", " + errorCodeExtended.ToString() + ", " + errorLocus.ToString() + ", " + errorResponse.ToString() + ") - Entry");
                }

                ErrorEventArgs e = new ErrorEventArgs(errorCode, errorCodeExtended, errorLocus, errorResponse);
                errorEvents(this, e);

                // The consumer must set ErrorResponse before calling ErrorResponseSetSignal. If a
                // handler signals first and sets 11 only afterwards, while SOErrorResponse still
                // holds 12, this callback returns 12.
                ErrorResponseWaitHandler.WaitOne();

                errorResponse = SOErrorResponse;

                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "ErrorEventJNIDelegate", "(" + errorCode.ToString() + ", " + errorCodeExtended.ToString() + ", " + errorLocus.ToString() + ", " + errorResponse.ToString() + ") - Exit");
                }
            }
            catch(System.Exception ex)
            {
				// If raising the event throws, the wait is skipped and errorResponse keeps the
				// value Java passed in.
				if(traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "ErrorEventJNIDelegate", string.Format( "Exception occured on ErrorEvent {0},{1},{2},{3}\nException Type: {4}\nException Message:{5}", 
						errorCode.ToString(), 
						errorCodeExtended.ToString(),
						errorLocus.ToString(),
						errorResponse.ToString(),
						ex.GetType().ToString(),
						ex.Message ) );
				}
				return;
			}

			if(traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ErrorEventJNIDelegate", string.Format( "ErrorEvent {0},{1},{2},{3} was succesfully sent.",
					errorCode.ToString(), 
					errorCodeExtended.ToString(),
					errorLocus.ToString(),
					errorResponse.ToString() ) );
			}
		}

		//Public methods
		public virtual bool retrieveStatistics ( ref string arg1, ref int resultCode, ref int extResultCode)
		{
			// Unlike the other calls, a failure here comes back as false, with the codes in
			// resultCode and extResultCode, instead of an exception. arg1 is replaced by whatever
			// Java left in the array.
			ClearException();

			jvalue[] args = new jvalue[1];
			// Builds a one-element String[] filled with an empty string, then puts arg1 into
			// element 0. Java may replace that element, and it is read back below.
			UIntPtr stringClass = FindClass ("java/lang/String" );
			UIntPtr defaultString = NewStringUTF ("");
			int mustRelease = 0;
			args[0].l = NewObjectArray(1, stringClass, defaultString);
			DeleteLocalReference ( defaultString );
			UIntPtr	q = NewStringUTF ( arg1 );
			SetObjectArrayElement(args[0].l, 0, q);
			UIntPtr methodId = GetMethodID(JNIObjectInstance, "retrieveStatistics", "([Ljava/lang/String;)V");
			CallVoidMethod( JNIObjectInstance, methodId, args);

			// The exception is captured and cleared before the array is read back, because JNI
			// calls other than the exception functions are not allowed while a Java exception is
			// pending.
			UIntPtr ex = ExceptionOccurred();
			ClearException();

			IntPtr utf = IntPtr.Zero;
			string utfString = "";
			UIntPtr rString = GetObjectArrayElement(args[0].l, 0);
			utf = GetStringUTFChars(rString, ref mustRelease);
			// PtrToStringAnsi reads the returned characters up to the first zero byte as ANSI
			// text, and that string becomes the new arg1.
			utfString = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(utf);

			arg1 = utfString;

			if( 1 == mustRelease )
			{
				ReleaseStringUTFChars (rString, utf);
			}

			// All three local references are deleted on both the success and the failure path,
			// because handleException is only reached afterwards.
			DeleteLocalReference ( rString );
			DeleteLocalReference ( q );
			DeleteLocalReference ( args[0].l );
			
			if(ex.ToUInt64() != 0)
			{
				try
				{
					// handleException always throws. Only PointOfServiceException is caught, so
					// its two codes become the out values and the method returns false.
					handleException("retrieveStatistics", ex);
				}
				catch(exceptions.PointOfServiceException p)
				{
					resultCode = p.ErrorCode;
					extResultCode = p.ErrorCodeExtended;
					return false;
				}
			}

			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "retrieveStatistics", "(" + arg1 + ") - Exit " );
			}

			return true;
		}

		/// <summary>
		/// Shows the plain wrapper shape used by most methods: clear any pending Java exception,
		/// look up the method by name and descriptor, call it, and let handleException turn a new
		/// Java exception into a thrown PointOfServiceException.
		/// </summary>
		public virtual void clearInput()
		{
			jvalue[] args = new jvalue[0];

			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "clearInput", "() - Entry " );
			}

			ClearException();
			UIntPtr methodId = GetMethodID(JNIObjectInstance, "clearInput", "()V");
			CallVoidMethod( JNIObjectInstance, methodId, args);

			UIntPtr ex = ExceptionOccurred();
			if(ex.ToUInt64() != 0)
			{
				handleException("clearInput", ex);
			}

			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "clearInput", "() - Exit " );
			}
		}

		/// <summary>
		/// arg2 is copied into a new Java int array of the same length, and the contents are copied
		/// back after the call. Java's results overwrite arg2 element by element; the array object
		/// itself is never replaced, despite ref.
		/// </summary>
		public virtual void compareFirmwareVersion(string arg1, ref int[] arg2)
		{
			jvalue[] args = new jvalue[2];
			
			args[0].l = NewStringUTF ( arg1 );
			args[1].l = NewIntArray( arg2.Length );
			SetIntArrayRegion (args[1].l, 0, arg2.Length, arg2);

			int mustRelease = 0;
			IntPtr pTempIntArray = IntPtr.Zero;

			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "compareFirmwareVersion", "(" + args[0].l.ToString() + ", " + args[1].l.ToString() + ") - Entry " );
			}

			ClearException();
			UIntPtr methodId = GetMethodID(JNIObjectInstance, "compareFirmwareVersion", "(Ljava/lang/String;[I)V");
			CallVoidMethod( JNIObjectInstance, methodId, args);

			UIntPtr ex = ExceptionOccurred();
			// On failure both references are deleted here, because handleException throws and the
			// cleanup further down is not reached.
			if(ex.ToUInt64() != 0)
			{
				DeleteLocalReference ( args[0].l );
				DeleteLocalReference ( args[1].l );
				handleException("compareFirmwareVersion", ex);
			}

			// mustRelease is preset to 1 before GetIntArrayElements. The release below runs only
			// if it is still 1 after that call.
			mustRelease = 1;
			pTempIntArray = GetIntArrayElements (args[1].l, ref mustRelease);
			System.Runtime.InteropServices.Marshal.Copy(pTempIntArray, arg2, 0, arg2.Length);

			if ( 1 == mustRelease )
			{
				// Mode 0 copies any buffer contents back into the Java array before the buffer is
				// freed.
				ReleaseIntArrayElements (args[1].l, pTempIntArray, 0);		
			}

			DeleteLocalReference ( args[0].l );
			DeleteLocalReference ( args[1].l );

			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "compareFirmwareVersion", "(" + args[0].l.ToString() + ", " + args[1].l.ToString() + ") - Exit " );
			}
		}

		/// <summary>
		/// Does not clear a pending exception before the call, unlike the other methods. On a Java
		/// failure, the holder thread is still told to exit before the exception is rethrown, and
		/// deviceIsClosed is set, since the Java references are released either way.
		/// </summary>
		public virtual void close()
		{
			// HolderThread.Restart receives the current holder thread, both events and
			// ThreadMethod, and its result becomes the holder thread from here on.
			jniHolderThread = HolderThread.Restart(jniHolderThread, exitThreadEvent, threadReadyEvent, ThreadMethod);
			jvalue[] args = new jvalue[0];

			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "close", "() - Entry"
);
			}

			UIntPtr methodId = GetMethodID(JNIObjectInstance, "close", "()V");
			CallVoidMethod( JNIObjectInstance, methodId, args);

			UIntPtr ex = ExceptionOccurred();
			if(ex.ToUInt64() != 0)
			{
				if(traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "close", "() - Exception Occurred !!! " );
				}

				ClearException();

  				// The Java stack trace is captured into a 2048-character buffer. It is used only
  				// in the trace log.
  				StringBuilder stackTrace = new StringBuilder(2048);
				GetStackTrace ( ex, stackTrace, stackTrace.Capacity );

				// get exception class
				UIntPtr exceptionClass = GetObjectClass ( ex );
  				StringBuilder className = new StringBuilder(255);

				// The exception's class name is read through the Name property of its class object
				// and compared with jpos.JposException. Only for that class are ErrorCode and
				// ErrorCodeExtended read from the exception.
				GetPropertyString ( exceptionClass, "Name", className, className.Capacity );

				int nErrorCode = 0;
				int nErrorCodeExtended = 0;
				if(className.ToString().CompareTo("jpos.JposException") == 0)
				{
					nErrorCode = GetPropertyInt( ex, "ErrorCode");
					nErrorCodeExtended = GetPropertyInt( ex, "ErrorCodeExtended");

					if(traceLogger.isActive())
					{
						traceLogger.Write(TraceLevel.Verbose, "close", " - POSException(" + nErrorCode.ToString() + ", " + nErrorCodeExtended.ToString() + ") fired\nStack Trace:\n" + stackTrace.ToString() );
					}

					exceptions.PointOfServiceException posException = new exceptions.PointOfServiceException(nErrorCode, nErrorCodeExtended);
					DeleteLocalReference ( exceptionClass );

					//Signal thread to exit
					deviceIsClosed = true;
					exitThreadEvent.Set();
					throw posException;
				}

				if(traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "close", " - Unknown Exception Occurred - Firing OPOS_E_FAILURE POSException\nStack Trace:\n" + stackTrace.ToString() );
				}

				exceptions.PointOfServiceException suppliedException = new exceptions.PointOfServiceException((int)constants.OPOS_Results.OPOS_E_FAILURE, 0);
				DeleteLocalReference ( exceptionClass );

				//Signal thread to exit
				deviceIsClosed = true;
				exitThreadEvent.Set();
				throw suppliedException;
			}

			// After a successful Java close, setting exitThreadEvent lets the holder thread remove
			// the listeners and delete the Java references after its two-second delay.
			try
			{
				//Signal thread to exit
				if(traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "close", "() - Before exitThreadEvent.Set()" );
				}
				exitThreadEvent.Set();
			}
			catch (System.Exception e)
			{
				if(traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "close", " - Exception Occurred - " + e.Message + "\n" + e.StackTrace);
				}
			}

			if(ex.ToUInt64() == 0)
			{
				deviceIsClosed		= true;
			}

			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "close", "() - Exit" );
			}
		}

		/// <summary>
		/// Same pattern as clearInput, calling the Java release method with no arguments.
		/// </summary>
		public virtual void release()
		{
			jvalue[] args = new jvalue[0];

			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "release", "() - Entry " );
			}

			ClearException();
			UIntPtr methodId = GetMethodID(JNIObjectInstance, "release", "()V");
			CallVoidMethod( JNIObjectInstance, methodId, args);

			UIntPtr ex = ExceptionOccurred();
			if(ex.ToUInt64() != 0)
			{
				handleException("release", ex);
			}

			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "release", "() - Exit " );
			}
		}

		/// <summary>
		/// arg1 becomes a Java string local reference. It is deleted on both paths: just before
		/// handleException throws, or after a successful call.
		/// </summary>
		public virtual void resetStatistics(string arg1)
		{
			jvalue[] args = new jvalue[1];
			
			args[0].l = NewStringUTF ( arg1 );
							
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "resetStatistics", "(" + args[0].l.ToString() + ") - Entry " );
			}

			ClearException();
			UIntPtr methodId = GetMethodID(JNIObjectInstance, "resetStatistics", "(Ljava/lang/String;)V");
			CallVoidMethod( JNIObjectInstance, methodId, args);

			UIntPtr ex = ExceptionOccurred();
			if(ex.ToUInt64() != 0)
			{
				// Deleted here because handleException never returns, so the delete after this
				// block runs only on success.
				DeleteLocalReference ( args[0].l );
				handleException("resetStatistics", ex);
			}
			DeleteLocalReference ( args[0].l );

			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "resetStatistics", "(" + args[0].l.ToString() + ") - Exit " );
			}
		}

		/// <summary>
		/// Same string-argument pattern as resetStatistics, calling the Java updateFirmware with
		/// one String.
		/// </summary>
		public virtual void updateFirmware(string arg1)
		{
			jvalue[] args = new jvalue[1];
			
			args[0].l = NewStringUTF ( arg1 );
							
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "updateFirmware", "(" + args[0].l.ToString() + ") - Entry " );
			}

			ClearException();
			UIntPtr methodId = GetMethodID(JNIObjectInstance, "updateFirmware", "(Ljava/lang/String;)V");
			CallVoidMethod( JNIObjectInstance, methodId, args);

			UIntPtr ex = ExceptionOccurred();
			if(ex.ToUInt64() != 0)
			{
				DeleteLocalReference ( args[0].l );
				handleException("updateFirmware", ex);
			}
			DeleteLocalReference ( args[0].l );

			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "updateFirmware", "(" + args[0].l.ToString() + ") - Exit " );
			}
		}

		/// <summary>
		/// Order matters here: replace the holder thread, restart tracing under the logical name,
		/// resolve the registry device name, reload the entry registry, call the Java open, and
		/// only on success mark the device open and start the process watcher.
		/// </summary>
		public virtual void open(string arg1, int OPOSAppProcessId)
		{
			jniHolderThread = HolderThread.Restart(jniHolderThread, exitThreadEvent, threadReadyEvent, ThreadMethod);
			traceLogger.InitializeTrace("Scanner", arg1);

			// Start HKLM/Software/OLEForRetail/ServiceOPOS/<Device Category>/<LogicalName>[/DeviceName]
			string strActualPhysicalDevice	= string.Empty;
			Microsoft.Win32.RegistryKey keyEntry;
			// When the key is absent, OpenSubKey returns null, so GetValue throws and the catch
			// leaves strActualPhysicalDevice empty. A DeviceName value that is not a string fails
			// the cast and ends the same way.
			try
			{
				keyEntry					= Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\OLEForRetail\\ServiceOPOS\\Scanner\\" + arg1);
				strActualPhysicalDevice		= (string)keyEntry.GetValue("DeviceName");
			}
			catch(System.Exception)
			{
				//Do nothing - Mapping is not present
			}
		
			if(traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "open", "DeviceName="+strActualPhysicalDevice);
			}

			// The registry name replaces arg1 only when the two match ignoring case, which adopts
			// the registry's casing. For example, arg1 scanner1 with DeviceName Scanner1 becomes
			// Scanner1, while DeviceName Other leaves arg1 as scanner1.
			if(string.Compare(arg1, strActualPhysicalDevice, true) == 0)
			{
				arg1							= strActualPhysicalDevice;
			}

			//Force a reload of the entry in XML file for Property Values Specified (EDM Devices)
            ibm.pos.serviceobjects.JposEntries.ReloadEntryRegistry(traceLogger);
			// End   HKLM/Software/OLEForRetail/ServiceOPOS/<Device Category>/<LogicalName>


			jvalue[] args = new jvalue[1];

			// The possibly re-cased name is what Java's open receives.
			args[0].l = NewStringUTF ( arg1 );
							
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "open", "(" + args[0].l.ToString() + ") - Entry " );
			}

			ClearException();
			UIntPtr methodId = GetMethodID(JNIObjectInstance, "open", "(Ljava/lang/String;)V");
			CallVoidMethod( JNIObjectInstance, methodId, args);

			UIntPtr ex = ExceptionOccurred();
			if(ex.ToUInt64() != 0)
			{
				DeleteLocalReference ( args[0].l );
				handleException("open", ex);
			}
			DeleteLocalReference ( args[0].l );

			// Reached only when the Java open succeeded, because handleException throws on
			// failure. Only then is the device marked open and the process id recorded.
			if(ex.ToUInt64() == 0)
			{
				deviceIsClosed = false;

				_proxyprocessid = OPOSAppProcessId;

				// A new watcher thread starts on every successful open. As a background thread it
				// does not keep the process running.
				Thread ProxyProcessAutomaticCloseThread = new Thread(new ThreadStart(ProxyProcessAutomaticClose));
				ProxyProcessAutomaticCloseThread.IsBackground = true;
				ProxyProcessAutomaticCloseThread.Start();
				if(traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "open", "Automatic Close Thread is now active for this device"); 
				}
			}

			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "open", "(" + args[0].l.ToString() + ") - Exit " );
			}
		}

		public virtual void updateStatistics( string arg1)
		{
			jvalue[] args = new jvalue[1];
			
			args[0].l = NewStringUTF ( arg1 );
							
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "updateStatistics", "(" + args[0].l.ToString() + ") - Entry " );
			}

			ClearException();
			UIntPtr methodId = GetMethodID(JNIObjectInstance, "updateStatistics", "(Ljava/lang/String;)V");
			CallVoidMethod( JNIObjectInstance, methodId, args);

			UIntPtr ex = ExceptionOccurred();
			if(ex.ToUInt64() != 0)
			{
				DeleteLocalReference ( args[0].l );
				handleException("updateStatistics", ex);
			}
			DeleteLocalReference ( args[0].l );

			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "updateStatistics", "(" + args[0].l.ToString() + ") - Exit " );
			}
		}

		/// <summary>
		/// The int goes into the jvalue i slot, matching descriptor (I)V. No local reference is
		/// created, so nothing has to be deleted.
		/// </summary>
		public virtual void checkHealth( int arg1)
		{
			jvalue[] args = new jvalue[1];
			
			args[0].i = arg1;
							
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "checkHealth", "(" + args[0].i.ToString() + ") - Entry " );
			}

			ClearException();
			UIntPtr methodId = GetMethodID(JNIObjectInstance, "checkHealth", "(I)V");
			CallVoidMethod( JNIObjectInstance, methodId, args);

			UIntPtr ex = ExceptionOccurred();
			if(ex.ToUInt64() != 0)
			{
				handleException("checkHealth", ex);
			}

			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "checkHealth", "(" + args[0].i.ToString() + ") - Exit " );
			}
		}

		/// <summary>
		/// arg2 is sent as an int array, and arg3 as a Java String or as null. arg2 is always
		/// copied back; arg3 only when it was non-null. When arg3 is null, arg3 stays null.
		/// </summary>
		public virtual void directIO(int arg1, ref int[] arg2, ref object arg3)
		{
			// The pending exception is cleared before the Java arguments are created, since
			// building them already makes JNI calls.
			ClearException();

			jvalue[] args = new jvalue[3];
			args[0].i		= arg1;
			args[1].l		= NewIntArray(arg2.Length);
			SetIntArrayRegion(args[1].l, 0, arg2.Length, arg2);
			
			if(arg3 == null)
			{
				args[2].l	= UIntPtr.Zero;
			}
			else
			{
				// A non-null arg3 must be a string; any other type fails this cast with
				// InvalidCastException before Java is called.
				args[2].l	= NewStringUTF((string)arg3);
			}

			
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "directIO", "(" + args[0].i.ToString() + ", " + args[1].l.ToString() + ", " + args[2].l.ToString() + ") - Entry " );
			}

			// The descriptor declares the third parameter as Object, so both a Java String and a
			// null reference match it.
			UIntPtr methodId = GetMethodID(JNIObjectInstance, "directIO", "(I[ILjava/lang/Object;)V");
			CallVoidMethod( JNIObjectInstance, methodId, args);

			UIntPtr ex = ExceptionOccurred();
			if(ex.ToUInt64() != 0)
			{
				// On failure both references are deleted before handleException throws, so the
				// copy-back below is skipped.
				DeleteLocalReference ( args[1].l );
				DeleteLocalReference ( args[2].l );
				handleException("directIO", ex);
			}

			// Java's contents of the int array overwrite arg2 element by element, and arg2 keeps
			// its length.
			int mustRelease = 1;
			IntPtr pTempIntArray = GetIntArrayElements(args[1].l, ref mustRelease);
			System.Runtime.InteropServices.Marshal.Copy(pTempIntArray, arg2, 0, arg2.Length);

			if (1 == mustRelease)
			{
				ReleaseIntArrayElements (args[1].l, pTempIntArray, 0);		
			}
			DeleteLocalReference ( args[1].l );

			// A null arg3 was sent as a null Java reference. Nothing comes back in it.
			if(args[2].l == UIntPtr.Zero)
			{
				arg3			= null;
			}
			else
			{
				// Reads back the text behind the same string reference that was sent. The
				// characters are released only when mustRelease comes back as 1, and the reference
				// is deleted after this block.
				string returnValue	= "";
				IntPtr utf			= GetStringUTFChars ( args[2].l, ref mustRelease );
				returnValue			= System.Runtime.InteropServices.Marshal.PtrToStringAnsi(utf);

				if( 1 == mustRelease )
				{
					ReleaseStringUTFChars (args[2].l, utf);
				}

				arg3				= returnValue;
			}

			DeleteLocalReference ( args[2].l );

			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "directIO", "("+arg1+", "+arg2[0]+", "+ (string)arg3+") - Exit" );
			}
		}

		/// <summary>
		/// arg1 is passed unchanged as the single int argument of the Java claim method.
		/// </summary>
		public virtual void claim(int arg1)
		{
			jvalue[] args = new jvalue[1];
			
			args[0].i = arg1;
							
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "claim", "(" + args[0].i.ToString() + ") - Entry " );
			}

			ClearException();
			UIntPtr methodId = GetMethodID(JNIObjectInstance, "claim", "(I)V");
			CallVoidMethod( JNIObjectInstance, methodId, args);

			UIntPtr ex = ExceptionOccurred();
			if(ex.ToUInt64() != 0)
			{
				handleException("claim", ex);
			}

			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "claim", "(" + args[0].i.ToString() + ") - Exit " );
			}
		}

		/// <summary>
		/// Same no-argument pattern as clearInput, calling the Java clearInputProperties method.
		/// </summary>
		public virtual void clearInputProperties()
		{
			jvalue[] args = new jvalue[0];

			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "clearInputProperties", "() - Entry " );
			}

			ClearException();
			UIntPtr methodId = GetMethodID(JNIObjectInstance, "clearInputProperties", "()V");
			CallVoidMethod( JNIObjectInstance, methodId, args);

			UIntPtr ex = ExceptionOccurred();
			if(ex.ToUInt64() != 0)
			{
				handleException("clearInputProperties", ex);
			}

			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "clearInputProperties", "() - Exit " );
			}
		}

		/// <summary>
		/// Never returns normally: every path ends in a throw. It clears the pending exception
		/// first so the following JNI calls are allowed. It then throws PointOfServiceException
		/// with Java's ErrorCode and ErrorCodeExtended for jpos.JposException, or with
		/// OPOS_E_FAILURE and 0 for any other class.
		/// </summary>
		protected virtual void handleException(string methodName, UIntPtr throwable)
		{
			if(traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Error, methodName, " - Exception Occurred");
			}

			ClearException();

			// get exception class
			UIntPtr exceptionClass = GetObjectClass ( throwable );

			// The stack trace feeds only the trace log. It is not attached to the thrown
			// exception.
			StringBuilder stackTrace = new StringBuilder(2048);
			stackTrace.EnsureCapacity(2048);
			GetStackTrace ( throwable, stackTrace, stackTrace.Capacity );

			// get exception class name
			StringBuilder className = new StringBuilder(255);
			className.EnsureCapacity(255);
			GetPropertyString ( exceptionClass, "Name", className, className.Capacity );

			int nErrorCode			= 0;
			int nErrorCodeExtended	= 0;

			if(className.ToString().CompareTo("jpos.JposException") == 0)
			{
				if(traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, methodName, " - JPOS Exception Occurred");
				}

				nErrorCode				= GetPropertyInt ( throwable, "ErrorCode" );
				nErrorCodeExtended		= GetPropertyInt ( throwable, "ErrorCodeExtended" );
				if(traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, methodName, " - POSException(" + nErrorCode.ToString() + ", " + nErrorCodeExtended.ToString() + ") fired.\nStack Trace:\n" + stackTrace.ToString() );
				}

				exceptions.PointOfServiceException	POSException = new exceptions.PointOfServiceException(nErrorCode, nErrorCodeExtended);
				DeleteLocalReference ( exceptionClass );
				throw POSException;
			}

			if(traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Error, methodName, " - Unknown Exception Occurred - Firing OPOS_E_FAILURE POSException\nStack Trace:\n" + stackTrace.ToString() );
			}
			exceptions.PointOfServiceException suppliedException = new exceptions.PointOfServiceException((int)constants.OPOS_Results.OPOS_E_FAILURE,0);
			DeleteLocalReference ( exceptionClass );
			throw suppliedException;
		}

		/// <summary>
		/// Runs on the watcher thread that open starts, and blocks until the process with
		/// _proxyprocessid can no longer be found. The finally then closes the device if it is
		/// still open.
		/// </summary>
		public virtual void ProxyProcessAutomaticClose()
		{
			try
			{
				try
				{

					if(traceLogger.isActive())
					{
						traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Try get proxy process by id "+ _proxyprocessid);
					}
					// If the id names no running process, GetProcessById throws ArgumentException
					// at once and control goes straight to the catch and then the finally.
					Process _proxyprocess = Process.GetProcessById(_proxyprocessid);
					// GetProcessById never returns null, so this loop ends only when that call
					// throws. It polls once a second while the process runs, and without delay
					// once HasExited is true.
					while (_proxyprocess != null)
					{
						_proxyprocess = Process.GetProcessById(_proxyprocessid);
						Thread.Sleep(_proxyprocess.HasExited ? 0 : 1000);
					}

					if(traceLogger.isActive())
					{
						traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", "The process "+ _proxyprocessid + " is valid.");
					}
				}
				catch (System.Exception ex)
				{
					if(traceLogger.isActive())
					{
						traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", "The process "+ _proxyprocessid + " is not valid. " );
						traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", ex.Message);
					}
				}
			}
			finally
			{
				// The finally runs once the wait ends. close is called only if the device is still
				// open, so a device the application already closed is left alone. Any failure from
				// close is logged and dropped.
				if (deviceIsClosed == false)
				{
					if (traceLogger.isActive())
					{
						traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Calling Automatic Close Feature"); 
					}
					try
					{
						close();
					}
					catch
					{
						if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Automatic Close couldn't be performed"); 
						}

					}
				}
			}
		}

        /// <summary>
        /// Releases one ErrorEventJNIDelegate call blocked on ErrorResponseWaitHandler.
        /// ErrorResponse must already hold the answer.
        /// </summary>
        public void ErrorResponseSetSignal()
        {
            ErrorResponseWaitHandler.Set();
        }

        /// <summary>
        /// Plain store for the value the blocked error callback hands back to Java. Setting it does
        /// not release the callback.
        /// </summary>
        public virtual int ErrorResponse
        {
            get
            {
                return SOErrorResponse;
            }
            set
            {
                SOErrorResponse = value;
            }
        }

		/// <summary>
		/// Write-only. The watcher reads the field again on every poll, so a new value takes effect
		/// at its next iteration.
		/// </summary>
		public virtual int ProxyProcessId
		{
			set
			{
				_proxyprocessid	= value;				
			} 
		}

		/// <summary>
		/// Property pattern: the getter reads through the bridge and then checks for a Java
		/// exception, without clearing one first. The setter clears first, writes, then checks. On
		/// failure handleException throws, so no value is returned.
		/// </summary>
		public virtual bool AutoDisable
		{
			get
			{
				bool retVal = GetPropertyBool ( JNIObjectInstance, "AutoDisable" );
				UIntPtr ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "AutoDisable", ex );
				}

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "AutoDisable", "Getting value of " + retVal.ToString() );
				}

				return retVal;
			}

			// Setter trace and error names carry a set prefix, which tells a failed write from a
			// failed read in the log.
			set
			{
				ClearException();

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "AutoDisable", "Set to " + value.ToString() );
				}

				SetPropertyBool ( JNIObjectInstance, "AutoDisable", value );
				UIntPtr ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "setAutoDisable", ex );
				}
			}
		}

		/// <summary>
		/// Read-only int read with the same exception check as the boolean getters.
		/// </summary>
		public virtual int ScanDataType
		{
			get
			{
				int retVal = GetPropertyInt ( JNIObjectInstance, "ScanDataType" );
				UIntPtr ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "ScanDataType", ex );
				}

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "ScanDataType", "Getting value of " + retVal.ToString() );
				}

				return retVal;
			}
		}

		/// <summary>
		/// Readable and writable boolean, following the same get and set pattern as AutoDisable.
		/// </summary>
		public virtual bool FreezeEvents
		{
			get
			{
				bool retVal = GetPropertyBool ( JNIObjectInstance, "FreezeEvents" );
				UIntPtr ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "FreezeEvents", ex );
				}

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "FreezeEvents", "Getting value of " + retVal.ToString() );
				}

				return retVal;
			}

			set
			{
				ClearException();

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "FreezeEvents", "Set to " + value.ToString() );
				}

				SetPropertyBool ( JNIObjectInstance, "FreezeEvents", value );
				UIntPtr ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "setFreezeEvents", ex );
				}
			}
		}

		/// <summary>
		/// Read-only here; the value is read from the Java object on every access.
		/// </summary>
		public virtual bool Claimed
		{
			get
			{
				bool retVal = GetPropertyBool ( JNIObjectInstance, "Claimed" );
				UIntPtr ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "Claimed", ex );
				}

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "Claimed", "Getting value of " + retVal.ToString() );
				}

				return retVal;
			}
		}

		/// <summary>
		/// Read in two bridge calls: first the Java byte array's length, then a fill of a managed
		/// array of that length. A zero length gives an empty array.
		/// </summary>
		public virtual byte[] ScanData
		{
			get
			{
				int length = GetPropertyByteArrayLen ( JNIObjectInstance, "ScanData" );
				UIntPtr ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "ScanData", ex );
				}

                byte[] retVal = new byte[length];
				GetPropertyByteArray ( JNIObjectInstance, "ScanData", retVal, length );
				ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "ScanData", ex );
				}

				if (traceLogger.isActive())
				{
					// ToString on a byte array yields its type name, so the trace shows
					// System.Byte[] rather than the data.
					traceLogger.Write(TraceLevel.Verbose, "ScanData", "Getting value of " + retVal.ToString() );
				}

				return retVal;
			}
		}

		/// <summary>
		/// Strings are read into a 65536-character builder whose capacity is passed as the size the
		/// bridge may fill.
		/// </summary>
		public virtual string DeviceServiceDescription
		{
			get
			{
				StringBuilder retVal = new StringBuilder(65536);
				GetPropertyString ( JNIObjectInstance, "DeviceServiceDescription", retVal, retVal.Capacity );
				UIntPtr ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "DeviceServiceDescription", ex );
				}

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "DeviceServiceDescription", "Getting value of " + retVal.ToString() );
				}

				return retVal.ToString();
			}
		}

		/// <summary>
		/// Boolean with a setter. Like the others, the setter checks for a Java exception after
		/// SetPropertyBool.
		/// </summary>
		public virtual bool DecodeData
		{
			get
			{
				bool retVal = GetPropertyBool ( JNIObjectInstance, "DecodeData" );
				UIntPtr ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "DecodeData", ex );
				}

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "DecodeData", "Getting value of " + retVal.ToString() );
				}

				return retVal;
			}

			set
			{
				ClearException();

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "DecodeData", "Set to " + value.ToString() );
				}

				SetPropertyBool ( JNIObjectInstance, "DecodeData", value );
				UIntPtr ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "setDecodeData", ex );
				}
			}
		}

		public virtual string DeviceControlDescription
		{
			get
			{
				StringBuilder retVal = new StringBuilder(65536);
				GetPropertyString ( JNIObjectInstance, "DeviceControlDescription", retVal, retVal.Capacity );
				UIntPtr ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "DeviceControlDescription", ex );
				}

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "DeviceControlDescription", "Getting value of " + retVal.ToString() );
				}

				return retVal.ToString();
			}
		}

		/// <summary>
		/// Read-only int, read fresh from the Java object on each access.
		/// </summary>
		public virtual int DeviceControlVersion
		{
			get
			{
				int retVal = GetPropertyInt ( JNIObjectInstance, "DeviceControlVersion" );
				UIntPtr ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "DeviceControlVersion", ex );
				}

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "DeviceControlVersion", "Getting value of " + retVal.ToString() );
				}

				return retVal;
			}
		}

		/// <summary>
		/// Read-only int; each get is a separate bridge call with its own exception check.
		/// </summary>
		public virtual int DataCount
		{
			get
			{
				int retVal = GetPropertyInt ( JNIObjectInstance, "DataCount" );
				UIntPtr ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "DataCount", ex );
				}

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "DataCount", "Getting value of " + retVal.ToString() );
				}

				return retVal;
			}
		}

		/// <summary>
		/// The setter writes straight to the Java property. A Java exception comes back as
		/// PointOfServiceException through handleException under the name setDeviceEnabled.
		/// </summary>
		public virtual bool DeviceEnabled
		{
			get
			{
				bool retVal = GetPropertyBool ( JNIObjectInstance, "DeviceEnabled" );
				UIntPtr ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "DeviceEnabled", ex );
				}

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "DeviceEnabled", "Getting value of " + retVal.ToString() );
				}

				return retVal;
			}

			set
			{
				ClearException();

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "DeviceEnabled", "Set to " + value.ToString() );
				}

				SetPropertyBool ( JNIObjectInstance, "DeviceEnabled", value );
				UIntPtr ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "setDeviceEnabled", ex );
				}
			}
		}

		/// <summary>
		/// Read-only boolean capability read from the Java object with the usual exception check.
		/// </summary>
		public virtual bool CapCompareFirmwareVersion
		{
			get
			{
				bool retVal = GetPropertyBool ( JNIObjectInstance, "CapCompareFirmwareVersion" );
				UIntPtr ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "CapCompareFirmwareVersion", ex );
				}

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "CapCompareFirmwareVersion", "Getting value of " + retVal.ToString() );
				}

				return retVal;
			}
		}

		public virtual bool CapUpdateStatistics
		{
			get
			{
				bool retVal = GetPropertyBool ( JNIObjectInstance, "CapUpdateStatistics" );
				UIntPtr ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "CapUpdateStatistics", ex );
				}

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "CapUpdateStatistics", "Getting value of " + retVal.ToString() );
				}

				return retVal;
			}
		}

		/// <summary>
		/// Boolean with a setter, following the same clear, write, check sequence as the other
		/// setters.
		/// </summary>
		public virtual bool DataEventEnabled
		{
			get
			{
				bool retVal = GetPropertyBool ( JNIObjectInstance, "DataEventEnabled" );
				UIntPtr ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "DataEventEnabled", ex );
				}

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "DataEventEnabled", "Getting value of " + retVal.ToString() );
				}

				return retVal;
			}

			set
			{
				ClearException();

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "DataEventEnabled", "Set to " + value.ToString() );
				}

				SetPropertyBool ( JNIObjectInstance, "DataEventEnabled", value );
				UIntPtr ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "setDataEventEnabled", ex );
				}
			}
		}

		/// <summary>
		/// Read-only int read with the usual exception check.
		/// </summary>
		public virtual int State
		{
			get
			{
				int retVal = GetPropertyInt ( JNIObjectInstance, "State" );
				UIntPtr ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "State", ex );
				}

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "State", "Getting value of " + retVal.ToString() );
				}

				return retVal;
			}
		}

		public virtual string CheckHealthText
		{
			get
			{
				StringBuilder retVal = new StringBuilder(65536);
				GetPropertyString ( JNIObjectInstance, "CheckHealthText", retVal, retVal.Capacity );
				UIntPtr ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "CheckHealthText", ex );
				}

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "CheckHealthText", "Getting value of " + retVal.ToString() );
				}

				return retVal.ToString();
			}
		}

		/// <summary>
		/// The only int property here with a setter. It writes through SetPropertyInt, and failures
		/// are reported under setPowerNotify.
		/// </summary>
		public virtual int PowerNotify
		{
			get
			{
				int retVal = GetPropertyInt ( JNIObjectInstance, "PowerNotify" );
				UIntPtr ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "PowerNotify", ex );
				}

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "PowerNotify", "Getting value of " + retVal.ToString() );
				}

				return retVal;
			}
			
			set
			{
				ClearException();

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "PowerNotify", "Set to " + value.ToString() );
				}

				// SetPropertyInt receives the value unchanged. Any range check is left to the Java
				// side, whose exception becomes PointOfServiceException.
				SetPropertyInt ( JNIObjectInstance, "PowerNotify", value );
				UIntPtr ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "setPowerNotify", ex );
				}
			}
		}

		/// <summary>
		/// Read-only int read with the usual exception check.
		/// </summary>
		public virtual int DeviceServiceVersion
		{
			get
			{
				int retVal = GetPropertyInt ( JNIObjectInstance, "DeviceServiceVersion" );
				UIntPtr ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "DeviceServiceVersion", ex );
				}

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "DeviceServiceVersion", "Getting value of " + retVal.ToString() );
				}

				return retVal;
			}
		}

		public virtual bool CapUpdateFirmware
		{
			get
			{
				bool retVal = GetPropertyBool ( JNIObjectInstance, "CapUpdateFirmware" );
				UIntPtr ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "CapUpdateFirmware", ex );
				}

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "CapUpdateFirmware", "Getting value of " + retVal.ToString() );
				}

				return retVal;
			}
		}

		/// <summary>
		/// Same two-step length-then-fill read as ScanData, using the ScanDataLabel property name
		/// in both calls.
		/// </summary>
		public virtual byte[] ScanDataLabel
		{
			get
			{
				int length = GetPropertyByteArrayLen ( JNIObjectInstance, "ScanDataLabel" );
				UIntPtr ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "ScanDataLabel", ex );
				}

                byte[] retVal = new byte[length];
				GetPropertyByteArray ( JNIObjectInstance, "ScanDataLabel", retVal, length );
				ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "ScanDataLabel", ex );
				}

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "ScanDataLabel", "Getting value of " + retVal.ToString() );
				}

				return retVal;
			}
		}

		/// <summary>
		/// Same 65536-character string read as DeviceServiceDescription.
		/// </summary>
		public virtual string PhysicalDeviceDescription
		{
			get
			{
				StringBuilder retVal = new StringBuilder(65536);
				GetPropertyString ( JNIObjectInstance, "PhysicalDeviceDescription", retVal, retVal.Capacity );
				UIntPtr ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "PhysicalDeviceDescription", ex );
				}

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "PhysicalDeviceDescription", "Getting value of " + retVal.ToString() );
				}

				return retVal.ToString();
			}
		}

		public virtual string PhysicalDeviceName
		{
			get
			{
				StringBuilder retVal = new StringBuilder(65536);
				GetPropertyString ( JNIObjectInstance, "PhysicalDeviceName", retVal, retVal.Capacity );
				UIntPtr ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "PhysicalDeviceName", ex );
				}

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "PhysicalDeviceName", "Getting value of " + retVal.ToString() );
				}

				return retVal.ToString();
			}
		}

		/// <summary>
		/// Read-only int; a Java exception during the read throws through handleException.
		/// </summary>
		public virtual int CapPowerReporting
		{
			get
			{
				int retVal = GetPropertyInt ( JNIObjectInstance, "CapPowerReporting" );
				UIntPtr ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "CapPowerReporting", ex );
				}

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "CapPowerReporting", "Getting value of " + retVal.ToString() );
				}

				return retVal;
			}
		}

		/// <summary>
		/// Read-only int read fresh from the Java object on each access.
		/// </summary>
		public virtual int PowerState
		{
			get
			{
				int retVal = GetPropertyInt ( JNIObjectInstance, "PowerState" );
				UIntPtr ex = ExceptionOccurred();
				if(ex.ToUInt64() != 0)
				{
					handleException ( "PowerState", ex );
				}

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "PowerState", "Getting value of " + retVal.ToString() );
				}

				return retVal;
			}
		}

        /// <summary>
        /// Read-only boolean with the same read-then-check sequence as the other capability
        /// getters.
        /// </summary>
        public virtual bool CapStatisticsReporting
        {
            get
            {
                bool retVal = GetPropertyBool(JNIObjectInstance, "CapStatisticsReporting");
                UIntPtr ex = ExceptionOccurred();
                if (ex.ToUInt64() != 0)
                {
                    handleException("CapStatisticsReporting", ex);
                }

                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "CapStatisticsReporting", "Getting value of " + retVal.ToString());
                }

                return retVal;
            }
        }

	}
}
