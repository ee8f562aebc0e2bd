/*
 * Exposes a Java magnetic stripe reader control to .NET callers as a remotable object, reached
 * through the native JNIBridge library. A holder thread creates the Java device and listener
 * objects and registers four native callbacks that raise the status, data, direct IO and error
 * events. It then blocks until exitThreadEvent is set, and afterwards removes the listeners and
 * deletes both references. Each forwarding call clears any pending Java exception, looks the
 * member up by name, invokes it and checks ExceptionOccurred before using results. After a
 * successful open, a watcher thread closes the device if the caller's process goes away.
 */
using System;
using System.Threading;
using ibm.pos.serviceobjects.JNI;
using ibm.pos.serviceobjects.events.JNI;
using ibm.pos.serviceobjects.events;
using System.Runtime.InteropServices;

namespace ibm.pos.serviceobjects
{

	/// <summary>
	/// Deriving from MarshalByRefObject lets a caller in another application domain or remoting
	/// context reach the instance through a proxy rather than a copy, so every call and event works
	/// against this one object and its holder thread.
	/// </summary>
	public class MSRBase : MarshalByRefObject 
	{
		// Variable declaration
		protected UIntPtr JNIObjectInstance;
		/// <summary>
		/// Handle of the Java listener object that ThreadMethod creates next to JNIObjectInstance.
		/// The native event delegates are attached to it, and it is the single argument of every
		/// add and remove listener call.
		/// </summary>
		protected UIntPtr JNIEventInterface;

		/// <summary>
		/// Every trace write below is guarded by isActive(), so the concatenated message strings
		/// are only built while tracing is on.
		/// </summary>
		protected SOTraceLogger traceLogger;
		/// <summary>
		/// Starts true so that the finalizer and the watcher thread do nothing for an instance that
		/// was never opened. Only a successful Java open clears it, and close sets it back on both
		/// its success and failure paths.
		/// </summary>
		protected bool deviceIsClosed = true;


		/// <summary>
		/// Id of the process whose end triggers the automatic close. Open stores it before starting
		/// the watcher thread, because that thread reads it on its very first step.
		/// </summary>
		protected int _proxyprocessid;

		//CLR based delegates thrown to an unmanaged world
		protected int SOErrorResponse;

		//JNI Event interface threads
		protected Thread jniHolderThread;
		/// <summary>
		/// Set by ThreadMethod once the Java objects exist and all four listeners are registered.
		/// The constructor waits on it, so no forwarding call can run before JNIObjectInstance is
		/// assigned. As a manual-reset event, once set it stays set and later waits pass at once.
		/// </summary>
		protected ManualResetEvent threadReadyEvent = new ManualResetEvent(false);
		/// <summary>
		/// The holder thread blocks on this event after registration. Setting it, from close or
		/// from the finalizer, starts the delayed listener removal and the deletion of both
		/// references. A second Set on a manual-reset event has no further effect.
		/// </summary>
		protected ManualResetEvent exitThreadEvent  = new ManualResetEvent(false);

		//AutoResetEvents for Synchronization across threads
		protected AutoResetEvent ErrorResponseWaitHandler = new AutoResetEvent(false);

		// JNI methods Declaration
		[DllImport("JNIBridge.dll")]
		private static extern bool InitializeJVM([In] string ClassPath,[In] string LibraryPath );


		[DllImport("JNIBridge.dll")]
		private static extern bool DestroyJavaVM();
        
		/// <summary>
		/// Called before nearly every Java call below, so that an older pending exception is not
		/// picked up by the ExceptionOccurred check that follows and blamed on the current call.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern void ClearException();
        
		[DllImport("JNIBridge.dll")]
		private static extern bool ExceptionCheck();


		[DllImport("JNIBridge.dll")]
		private static extern UIntPtr FindClass( [In] string  szClassName );


		[DllImport("JNIBridge.dll")]
		private static extern UIntPtr GetObjectClass([In] UIntPtr pObject );


		[DllImport("JNIBridge.dll")]
		private static extern bool GetPropertyBool([In] UIntPtr pObject, [In] string szProperty);

		[DllImport("JNIBridge.dll")]
		private static extern void SetPropertyBool([In] UIntPtr pObject, [In] string szProperty, [In] bool bValue );



		[DllImport("JNIBridge.dll")]
		private static extern byte GetPropertyByte([In] UIntPtr pObject, [In] string szProperty);

        
		[DllImport("JNIBridge.dll")]
		private static extern int GetPropertyInt([In] UIntPtr pObject, [In] string szProperty );

		[DllImport("JNIBridge.dll")]
		private static extern long GetPropertyLong([In] UIntPtr pObject, [In] string szProperty );

		[DllImport("JNIBridge.dll")]
		private static extern void SetPropertyInt([In] UIntPtr pObject, [In] string szProperty, int nValue);

		[DllImport("JNIBridge.dll")]
		private static extern void SetPropertyLong([In] UIntPtr pObject, [In] string szProperty, long nValue);

		[DllImport("JNIBridge.dll")]
		private static extern UIntPtr NewDeviceClass( [In] string szClassName);

		[DllImport("JNIBridge.dll")]
		private static extern UIntPtr NewClassInstance([In] string szClassName, [In] string szConstructorSignature, [ In, MarshalAs(UnmanagedType.LPArray)] jvalue[] args );
		/// <summary>
		/// Fills the caller's StringBuilder. The last argument gives the buffer size, and the
		/// property getters below pass the builder's own Capacity for it, 65536 for most text
		/// properties.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern void GetPropertyString([In] UIntPtr pObject , [In] string szProperty , [Out, MarshalAs(UnmanagedType.LPStr)] System.Text.StringBuilder szValue, [In] int nSize );


		[DllImport("JNIBridge.dll")]
		private static extern void SetPropertyString([In] UIntPtr pObject, [In] string szProperty, [In] string szValue);


		[DllImport("JNIBridge.dll")]
		private static extern void CallVoidMethod([In] UIntPtr pObject, [In] UIntPtr mid, [In,MarshalAs(UnmanagedType.LPArray)] jvalue[] jValues );

		/// <summary>
		/// SizeParamIndex is zero based: pObject is 0, mid 1, jValues 2, strArg 3, intPos 4, so
		/// index 5 names intSize as the element count used to marshal strArg.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		protected static extern void CallVoidMethodStringArray([In] UIntPtr pObject, [In] UIntPtr mid, [In, MarshalAs(UnmanagedType.LPArray)] jvalue[] jValues, [In, MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.LPStr, SizeParamIndex=5 )]string[] strArg, [In]int[] intPos, [In]int intSize);


		[DllImport("JNIBridge.dll")]
		private static extern void CallVoidMethodObject( [In] UIntPtr pObject,  [In] UIntPtr mid,  [In] UIntPtr objEventInterface  );

		[DllImport("JNIBridge.dll")]
		private static extern UIntPtr CallToStringMethod( [In] UIntPtr pObject );


		[DllImport("JNIBridge.dll")]
		private static extern UIntPtr  NewStringUTF( [In] string  szText );

		/// <summary>
		/// Frees a local reference created by one of the New or Get calls. Each forwarding method
		/// deletes the string and array handles it made once the Java call and any read-back are
		/// done.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern void DeleteLocalReference( [In] UIntPtr pObject );

		[DllImport("JNIBridge.dll")]
		private static extern UIntPtr NewIntArray( [In] int nSize);

		[DllImport("JNIBridge.dll")]
		private static extern UIntPtr NewByteArray( [In] int nSize);

		[DllImport("JNIBridge.dll")]
		private static extern int GetArrayLength( [In] UIntPtr pObject );

		[DllImport("JNIBridge.dll")]
		private static extern UIntPtr GetMethodID( [In] UIntPtr pObject, [In] string szMethod, [In] string szDescriptor );


		[DllImport("JNIBridge.dll")]
		private static extern UIntPtr ExceptionOccurred();
        
		/// <summary>
		/// Copies nLength managed ints into the Java array starting at nStart. The methods below
		/// use it to fill a new Java array with the caller's values before the Java call.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern void SetIntArrayRegion( [In] UIntPtr pObject , [In] int nStart,[In] int nLength , [In, MarshalAs(UnmanagedType.LPArray)]int[] pBuffer );

		[DllImport("JNIBridge.dll")]
		private static extern void SetByteArrayRegion( [In] UIntPtr pObject , [In] int nStart,[In] int nLength , [In, MarshalAs(UnmanagedType.LPArray)]byte[] pBuffer );


		/// <summary>
		/// By JNI rules the third argument becomes the initial value of every slot.
		/// retrieveStatistics passes an empty string, and retrieveCardProperty passes a zero handle
		/// so that every slot starts null.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern UIntPtr NewObjectArray([In] int nSize, [In] UIntPtr pElementType, [In] UIntPtr pInitializedClass );
		                 
		[DllImport("JNIBridge.dll")]
		private static extern void SetObjectArrayElement([In] UIntPtr pObjectArray, [In] int nIndex, [In] UIntPtr pObject );

		[DllImport("JNIBridge.dll")]
		private static extern UIntPtr GetObjectArrayElement([In] UIntPtr pObjectArray, [In] int nIndex );

		/// <summary>
		/// Returns a pointer to the string's characters and writes mustRelease. Callers release the
		/// pointer only when mustRelease comes back as 1.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern System.IntPtr GetStringUTFChars([In] UIntPtr pString, ref int mustRelease);

		[DllImport("JNIBridge.dll")]
		private static extern System.IntPtr GetIntArrayElements([In] UIntPtr pIntArry, ref int mustRelease);

		[DllImport("JNIBridge.dll")]
		private static extern System.IntPtr GetByteArrayElements( [In] UIntPtr pIntArry, ref int mustRelease );

		/// <summary>
		/// Every caller below passes mode 0. In JNI that copies any changes back into the Java
		/// array and frees the element buffer.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern void ReleaseIntArrayElements([In] UIntPtr pArray, System.IntPtr pElements, [In] int nMode );

		[DllImport("JNIBridge.dll")]
		private static extern void ReleaseByteArrayElements([In] UIntPtr pArray, System.IntPtr pElements, [In] int nMode );


		[DllImport("JNIBridge.dll")]
		private static extern void ReleaseStringUTFChars( [In] UIntPtr pString,[In] System.IntPtr utf  );


        
		/// <summary>
		/// FunctionPtr marshaling hands native code a pointer that calls into the delegate. The
		/// delegate object must stay reachable for as long as native code can call it, which is why
		/// ThreadMethod stores each one in a field.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern void SetDataEventJNIDelegate([In] UIntPtr pObject, [In, MarshalAs (UnmanagedType.FunctionPtr)]DataEventJNIDelegate lpDelegate );

		[DllImport("JNIBridge.dll")]
		private static extern void SetStatusUpdateEventJNIDelegate([In] UIntPtr pObject, [In, MarshalAs (UnmanagedType.FunctionPtr)]StatusUpdateEventJNIDelegate lpDelegate  );


		[DllImport("JNIBridge.dll")]
		private static extern void SetErrorEventJNIDelegate( [In] UIntPtr pObject, [In, MarshalAs (UnmanagedType.FunctionPtr)]ErrorEventJNIDelegate lpDelegate  );


		[DllImport("JNIBridge.dll")]
		private static extern void SetOutputCompleteEventJNIDelegate( [In] UIntPtr pObject, [In, MarshalAs (UnmanagedType.FunctionPtr)]OutputCompleteEventJNIDelegate lpDelegate  );


		[DllImport("JNIBridge.dll")]
		private static extern void SetDirectIOEventJNIDelegate( [In] UIntPtr pObject, [In, MarshalAs (UnmanagedType.FunctionPtr)]DirectIOEventJNIDelegate lpDelegate  );


		/// <summary>
		/// Used together with GetPropertyByteArray as a two-step read: this call returns the array
		/// length, then a managed buffer of exactly that size is filled by the second call.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern int GetPropertyByteArrayLen([In] UIntPtr pObject, [In] string szProperty );

		[DllImport("JNIBridge.dll")]
		private static extern void GetPropertyByteArray([In] UIntPtr pObject, [In] string szProperty, [Out, MarshalAs(UnmanagedType.LPArray)] byte[] pByte, [In] int Size );

		[DllImport("JNIBridge.dll")]
		private static extern int GetPropertyIntArrayLen([In] UIntPtr pObject, [In] string szProperty );

		[DllImport("JNIBridge.dll")]
		private static extern void GetPropertyIntArray([In] UIntPtr pObject, [In] string szProperty, [Out, MarshalAs(UnmanagedType.LPArray)] int[] pByte, [In] int Size );

		/// <summary>
		/// Writes the Java throwable's stack trace into the builder, up to nSize. The error paths
		/// use the result only in trace output.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern void GetStackTrace([In] UIntPtr pThrowable, [Out, MarshalAs(UnmanagedType.LPStr)] System.Text.StringBuilder szValue, [In] int nSize );

		/// <summary>
		/// These four fields keep the delegates passed to native code referenced by this object, so
		/// the garbage collector does not reclaim a delegate whose function pointer the native
		/// listener still calls.
		/// </summary>
		protected events.JNI.StatusUpdateEventJNIDelegate statusUpdateEventJNIDelegate;

		protected events.JNI.DataEventJNIDelegate dataEventJNIDelegate;

		protected events.JNI.DirectIOEventJNIDelegate directIOEventJNIDelegate;

		/// <summary>
		/// The error callback takes a ref int, so the response the application picks goes back to
		/// the native side through that parameter when the callback returns.
		/// </summary>
		protected events.JNI.ErrorEventJNIDelegate errorEventJNIDelegate;
    
		/// <summary>
		/// Construction does not return until the holder thread has created the Java objects and
		/// registered the four callbacks. After that, the caller may use the forwarding methods and
		/// properties.
		/// </summary>
		public MSRBase ()
		{
			// The logger must exist before the holder thread starts, because ThreadMethod writes
			// to it during registration.
			traceLogger = new SOTraceLogger();

			//Starting the thread to hold JVM 
			jniHolderThread = new Thread(new ThreadStart(ThreadMethod));
			// As a background thread, the holder does not keep the host process alive on its own.
			jniHolderThread.IsBackground = true;
			// The thread starts ThreadMethod, which assigns JNIObjectInstance and
			// JNIEventInterface on that thread, not on the constructing one.
			jniHolderThread.Start();
			// Blocks until ThreadMethod signals readiness after its fourth listener registration,
			// so both handles and the delegate fields are set when the constructor returns.
			threadReadyEvent.WaitOne();
		}

		/// <summary>
		/// Runs on the finalizer thread, and only when the device is still marked open. A
		/// PointOfServiceException from close is dropped silently, and any other exception is only
		/// traced, so nothing escapes the finalizer.
		/// </summary>
		~MSRBase()
		{
			if(!deviceIsClosed)
			{
				try
				{
					// Close sets exitThreadEvent on every path that gets past the Java call. The
					// separate Set below still releases the holder thread when close threw before
					// reaching its own Set.
					close ();
				}
				catch(ibm.pos.serviceobjects.exceptions.PointOfServiceException)
				{
				}
				catch(System.Exception e)
				{
					if(traceLogger.isActive())
					{
						traceLogger.Write(System.Diagnostics.TraceLevel.Error, "~MSR"," - Exception Occurred - " + e.Message + "\n" + e.StackTrace);
					}
				}
				try
				{
					// Releases the holder thread so that it removes the four listeners and deletes
					// both Java references.
					exitThreadEvent.Set();
				}
				catch(System.Exception e)
				{
					if(traceLogger.isActive())
					{
						traceLogger.Write(System.Diagnostics.TraceLevel.Error, "~MSR"," - Exception Occurred - " + e.Message + "\n" + e.StackTrace);
					}
				}
			}
		}
		/*
		* void ThreadMethod()
		*
		* Thread to sync JVM lifetime and JNI call duration
		*/
		protected virtual void  ThreadMethod()
		{
			// Creates the Java device object that every method and property of this class forwards
			// to. The listener object follows. This thread makes both, and this same thread
			// deletes both at the end.
			JNIObjectInstance = NewDeviceClass("jpos/MSR");

			//Start Event Interface Class
			JNIEventInterface = NewDeviceClass("GeneralEventListener");


			// Reused for each GetMethodID result. Each add and remove call looks its method up by
			// name and JNI signature, for example "(Ljpos/events/DataListener;)V" for one
			// DataListener argument and a void result.
			UIntPtr mid;
			System.UIntPtr check;
			// One-element argument array whose object slot holds the listener handle. The same
			// array serves all eight add and remove calls, so every listener type is added and
			// removed with one and the same listener.
			JNI.jvalue[] args = new JNI.jvalue[1];

			args[0].l = JNIEventInterface;

			// Starts tracing with an empty device name for the registration phase. open calls
			// InitializeTrace again later with the name it was given.
			traceLogger.InitializeTrace("MSR","");
			/*
			* Register Callback methods
			*/

			//Register StatusUpdateEvent Callback
			statusUpdateEventJNIDelegate = new StatusUpdateEventJNIDelegate( this.StatusUpdateEventJNIDelegate );
			// The native callback is attached to the listener object before the Java add call, so
			// the first status update the Java side sends already has a delegate to reach.
			SetStatusUpdateEventJNIDelegate(JNIEventInterface, statusUpdateEventJNIDelegate);

			// A method ID is valid for the class it came from, so it is looked up from the device
			// object before each add call.
			mid = GetMethodID(JNIObjectInstance, "addStatusUpdateListener", "(Ljpos/events/StatusUpdateListener;)V");
			if(traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling addStatusUpdateListener");
			}
			CallVoidMethod(JNIObjectInstance, mid, args);
			// A failed registration is only traced and cleared. Construction goes on with that one
			// event type not registered, and the constructor is not told.
			check = ExceptionOccurred();
			if(check.ToUInt64() != 0)
			{
				if(traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addStatusUpdateListener");
				}
				// The exception must be cleared here, because the next GetMethodID is a JNI call
				// that must not run while a Java exception is pending.
				ClearException();
			}
			//Register DataEvent Callback
			dataEventJNIDelegate = new DataEventJNIDelegate (this.DataEventJNIDelegate);
			// Same order as for status updates: attach the data delegate to the listener, then
			// call addDataListener with the shared listener handle.
			SetDataEventJNIDelegate(JNIEventInterface, dataEventJNIDelegate);

			mid = GetMethodID(JNIObjectInstance, "addDataListener", "(Ljpos/events/DataListener;)V");
			if(traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling addDataListener");
			}
			CallVoidMethod(JNIObjectInstance, mid, args);
			check = ExceptionOccurred();
			if(check.ToUInt64() != 0)
			{
				if(traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addDataListener");
				}
				ClearException();
			}
			//Register DirectIOEvent Callback

			directIOEventJNIDelegate = new DirectIOEventJNIDelegate (this.DirectIOEventJNIDelegate);
			// The direct IO delegate is attached the same way. Its callback gets an event number,
			// an int and a string from the native side.
			SetDirectIOEventJNIDelegate(JNIEventInterface, directIOEventJNIDelegate);

			mid = GetMethodID(JNIObjectInstance, "addDirectIOListener", "(Ljpos/events/DirectIOListener;)V");
			if(traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling addDirectIOListener");
			}
			CallVoidMethod(JNIObjectInstance, mid, args);
			check = ExceptionOccurred();
			if(check.ToUInt64() != 0)
			{
				if(traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addDirectIOListener");
				}
				ClearException();
			}

			//Register ErrorEvent Callback
			errorEventJNIDelegate = new ErrorEventJNIDelegate (this.ErrorEventJNIDelegate);
			// The error delegate is registered last. After this block all four delegate fields are
			// set and threadReadyEvent can be signalled.
			SetErrorEventJNIDelegate(JNIEventInterface, errorEventJNIDelegate);

			mid = GetMethodID(JNIObjectInstance, "addErrorListener", "(Ljpos/events/ErrorListener;)V");
			if(traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling addErrorListener");
			}
			CallVoidMethod(JNIObjectInstance, mid, args);

			check = ExceptionOccurred();
			if(check.ToUInt64() != 0)
			{
				if(traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addErrorListener");
				}
				ClearException();
			}

			// Called once, after all four registrations and before readiness is signalled, so the
			// constructor's caller sees tracing already switched from the registration phase.
			traceLogger.ReleaseListener();

			/*
			* Done registering Callbacks
			*/            

			/*
			* Release Jave Attach Thread to allow Callers to make JNI calls
			*/
			threadReadyEvent.Set();
			/*
			* Hold JVM for Java MSR Class Lifetime  
			*/
			exitThreadEvent.WaitOne();
			// Everything from here on runs only after exitThreadEvent is set, by close or by the
			// finalizer. Until then this thread stays blocked and keeps both Java objects alive.
			if(traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Entering...");
			}
			// A 2000 ms pause between the release and the first removal. The listeners are still
			// registered and the delegates still referenced during this pause.
			System.Threading.Thread.Sleep(2000);
			if(traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "Waiting 2 Seconds ...");
			}


			//Hold to unassign from global reference here
			mid = GetMethodID(JNIObjectInstance, "removeStatusUpdateListener", "(Ljpos/events/StatusUpdateListener;)V");
			if(traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling removeStatusUpdateListener");
			}
			// Removal reuses args, so it passes the same listener handle that was added. The four
			// removals run in the same order as the registrations.
			CallVoidMethod(JNIObjectInstance, mid, args);
			check = ExceptionOccurred();
			if(check.ToUInt64() != 0)
			{
				if(traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeStatusUpdateListener");
				}
				// As in registration, a failed removal is only traced and cleared, and the
				// remaining removals and the reference deletion still run.
				ClearException();
			}


			//Hold to unassign from global reference here
			mid = GetMethodID(JNIObjectInstance, "removeDataListener", "(Ljpos/events/DataListener;)V");
			if(traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling removeDataListener");
			}
			CallVoidMethod(JNIObjectInstance, mid, args);
			check = ExceptionOccurred();
			if(check.ToUInt64() != 0)
			{
				if(traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeDataListener");
				}
				ClearException();
			}

			//Hold to unassign from global reference here
			mid = GetMethodID(JNIObjectInstance, "removeDirectIOListener", "(Ljpos/events/DirectIOListener;)V");
			if(traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling removeDirectIOListener");
			}
			CallVoidMethod(JNIObjectInstance, mid, args);

			check = ExceptionOccurred();
			if(check.ToUInt64() != 0)
			{
				if(traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeDirectIOListener");
				}
				ClearException();
			}
			//Hold to unassign from global reference here
			mid = GetMethodID(JNIObjectInstance, "removeErrorListener", "(Ljpos/events/ErrorListener;)V");
			if(traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling removeErrorListener");
			}
			CallVoidMethod(JNIObjectInstance, mid, args);
			check = ExceptionOccurred();
			if(check.ToUInt64() != 0)
			{
				if(traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeErrorListener");
				}
				ClearException();
			}
			


			// Dismantle Callback and Instance reference here.
			DeleteLocalReference(JNIEventInterface);
			// The references are deleted only after all four removals, because those removals
			// still need both handles.
			DeleteLocalReference(JNIObjectInstance);
			if(traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Exit ");
			}
    
		}// ThreadMethod()

		#region Events
			// Events object declaration
		public event events.StatusUpdateEvent	statusUpdateEvents;
		/// <summary>
		/// An event with no subscribers is a null field, and invoking it throws
		/// NullReferenceException. The callbacks below catch it and trace it, so nothing propagates
		/// back into native code.
		/// </summary>
		public event events.DataEvent			dataEvents;
		public event events.DirectIOEvent		directIOEvents;
		public event events.ErrorEvent			errorEvents;

		/// <summary>
		/// Called by native code through statusUpdateEventJNIDelegate with the Java status value.
		/// It raises statusUpdateEvents with this object as sender. Any exception, including the
		/// one for having no subscribers, is traced, and the method returns before the success
		/// trace.
		/// </summary>
		protected virtual void StatusUpdateEventJNIDelegate(int status)
		{
			try			
			{
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", "(" + status.ToString() + ")");
				}

				events.StatusUpdateEventArgs e = new events.StatusUpdateEventArgs(status);

				// Subscribers run synchronously on the native caller's thread, so the callback
				// does not return to Java until every handler has finished.
				statusUpdateEvents(this, e);
			}
			catch (System.Exception ex)
			{
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", String.Format("Exception occured on StatusUpdateEvent {0}\nException Type: {1}\nException Message:{2}", status.ToString(), ex.GetType().ToString(), ex.Message));
				}
				// The early return skips the success trace, so an exception is logged once and no
				// "succesfully sent" line follows it.
				return;
			}
			if(traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", String.Format("StatusUpdateEvent {0} was succesfully sent.", status.ToString()));
			}

		}

		/// <summary>
		/// Works like the status callback: the int, here named status, is wrapped in DataEventArgs
		/// and dataEvents is raised synchronously. Exceptions are traced and never returned to
		/// native code.
		/// </summary>
		protected virtual void DataEventJNIDelegate(int status)
		{
			try			
			{
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DataEventJNIDelegate", "(" + status.ToString() + ")");
				}
				events.DataEventArgs e = new events.DataEventArgs(status);

				// Invoking all Registered events with the JavaPOSForCSharp  objects as the event
				// sender.
				dataEvents(this, e);
			}
			catch (System.Exception ex)
			{					
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DataEventJNIDelegate", String.Format("Exception occured on DataEvent {0}\nException Type: {1}\nException Message:{2}", status.ToString(), ex.GetType().ToString(), ex.Message));
				}
				return;
			}
			if(traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DataEventJNIDelegate", String.Format("DataEvent {0} was succesfully sent.", status.ToString()));
			}
		}

		/// <summary>
		/// Wraps eventNumber, data and blob, unchanged, in DirectIOEventArgs and raises
		/// directIOEvents synchronously. The trace writes the literal word "string" in place of
		/// blob's text.
		/// </summary>
		protected virtual void DirectIOEventJNIDelegate(int eventNumber, int data, string blob)
		{

			try			
			{
				if (traceLogger.isActive()) 
				{
					// Only the two ints appear in the trace, so the blob text is never written to
					// the log.
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DirectIOEventJNIDelegate", "(" + eventNumber.ToString() + ", " + data.ToString() + ", " + "string" + ")");
				}

				events.DirectIOEventArgs e = new events.DirectIOEventArgs (eventNumber, data, blob); 
				directIOEvents(this, e);
			}
			catch (System.Exception ex)
			{							
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DirectIOEventJNIDelegate", String.Format("Exception occured on DirectIOEvent {0},{1},{2}\nException Type: {3}\nException Message:{4}", eventNumber.ToString(), data.ToString(), "string", ex.GetType().ToString(), ex.Message));
				}
				return;
			}
			if(traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DirectIOEventJNIDelegate", String.Format("DirectIOEvent {0},{1},{2} was succesfully sent.", eventNumber.ToString(), data.ToString(), "string"));
			}

		}

		/// <summary>
		/// Raises errorEvents, then blocks this native thread until the application calls
		/// ErrorResponseSetSignal, and hands the chosen response back through the ref parameter.
		/// For example, a handler that sets ErrorResponse to 5 and then signals makes errorResponse
		/// 5 when Java regains control.
		/// </summary>
		protected virtual void ErrorEventJNIDelegate(int errorCode, int errorCodeExtended, int errorLocus, ref int errorResponse)
		{
			try			
			{
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ErrorEventJNIDelegate", "(" + errorCode.ToString() + ", " + errorCodeExtended.ToString() + ", " + errorLocus.ToString() + ", " + errorResponse.ToString() + ") - Entry");
				}
				// The event arguments carry the incoming errorResponse, so handlers see the value
				// Java proposed before picking their own.
				events.ErrorEventArgs e = new events.ErrorEventArgs(errorCode, errorCodeExtended, errorLocus, errorResponse);

				// Invoking all Registered events with the JavaPOSForCSharp  objects as the event
				// sender.
				errorEvents(this, e);

				// Wait for the application's error response
				ErrorResponseWaitHandler.WaitOne();
				// SOErrorResponse is read only after the signal, so whatever ErrorResponse holds
				// at that moment goes back. An AutoResetEvent lets one wait through per Set, and a
				// Set made before the wait lets the next wait pass at once. If errorEvents throws,
				// for example with no subscribers, the wait and this assignment are skipped and
				// errorResponse keeps its incoming value.
				errorResponse = SOErrorResponse;
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ErrorEventJNIDelegate", "(" + errorCode.ToString() + ", " + errorCodeExtended.ToString() + ", " + errorLocus.ToString() + ", " + errorResponse.ToString() + ") - Exit");
				}
			}    
			catch (System.Exception ex)
			{
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ErrorEventJNIDelegate", String.Format("Exception occured on ErrorEvent {0},{1},{2},{3}\nException Type: {4}\nException Message:{5}", errorCode.ToString(), errorCodeExtended.ToString(), errorLocus.ToString(), errorResponse.ToString(), ex.GetType().ToString(), ex.Message));
				}
				return;
			}
			if(traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ErrorEventJNIDelegate", String.Format("ErrorEvent {0},{1},{2},{3} was succesfully sent.", errorCode.ToString(), errorCodeExtended.ToString(), errorLocus.ToString(), errorResponse.ToString()));
			}
		}
		#endregion Events

		#region Methods & Properties
		// Method implementation
		public virtual bool retrieveStatistics(ref string arg1, ref int resultCode, ref int extResultCode ) 
		{
			// Unlike the other methods, this one reports a Java JposException through resultCode
			// and extResultCode and returns false instead of throwing. It returns true when the
			// Java call raised nothing, and arg1 then holds the text read back from the Java
			// array.
			UIntPtr check = new UIntPtr ();
			ClearException();
			jvalue[] args  = new jvalue[1];

			//Java String Array Creation
			UIntPtr type = FindClass("java/lang/String");
			// The empty Java string only serves as the initial fill of the one-element String[]
			// and is deleted right after the array exists.
			UIntPtr inter = NewStringUTF("");
			int release = 0;

			//Java String Array declaration
			args[0].l = NewObjectArray(1, type, inter);
			DeleteLocalReference(inter);

			// arg1 goes into slot 0 of the array. The Java method receives the array, not the
			// string, so it can put a different string into that slot, which is read back below.
			UIntPtr jString = NewStringUTF(arg1);
			SetObjectArrayElement(args[0].l, 0, jString);

			//Java Method Invocation
			UIntPtr mid = GetMethodID(JNIObjectInstance, "retrieveStatistics", "([Ljava/lang/String;)V");
			CallVoidMethod(JNIObjectInstance, mid, args); 

			// The exception is captured and then cleared at once, because the read-back below
			// makes more JNI calls, which must not run while an exception is pending. The captured
			// handle is only examined at the end.
			check = ExceptionOccurred();
			ClearException();

			IntPtr utfString ;
			utfString = default(IntPtr);
			string s = "" ;

			// Slot 0 is read back even when the call failed, so arg1 is overwritten either way,
			// with whatever string the slot then holds.
			UIntPtr obj = GetObjectArrayElement(args[0].l, 0);

			utfString = GetStringUTFChars(obj,ref release );
			// PtrToStringAnsi reads the bytes up to the first zero byte as ANSI text to build the
			// .NET string.
			s = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(utfString);
			

			arg1 = s;

			// The character buffer is released only when GetStringUTFChars reported 1 through
			// release. Otherwise only the element reference is deleted.
			if ( 1 == release)
			{
				ReleaseStringUTFChars(obj, utfString);
			}
			DeleteLocalReference(obj);
			DeleteLocalReference(jString);

			DeleteLocalReference(args[0].l);
            
			// handleException throws in both of its branches. The catch turns its
			// PointOfServiceException into the two codes and the false result. Any other exception
			// type leaves this method.
			if (check.ToUInt64() != 0) 
			{   				
				try 
				{
					handleException ( "retrieveStatistics" , check);
				}
				catch (exceptions.PointOfServiceException posException)
				{
					// For a Java JposException, resultCode gets its ErrorCode and extResultCode
					// its ErrorCodeExtended. For any other Java exception they become
					// OPOS_E_FAILURE and 0.
					resultCode = posException.ErrorCode;
					extResultCode = posException.ErrorCodeExtended;
					return false;
				}
			}
			if (traceLogger.isActive()) 
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "retrieveStatistics", "(" + arg1 + ") - Exit ");
			}
			return true;
		}// retrieveStatistics(String arg1) 

		/// <summary>
		/// Copies arg1 into a new Java byte[] of the same length, calls the Java method, then
		/// copies the Java array back over arg1 in place. The caller's array length fixes how many
		/// bytes come back: a 16-byte arg1 receives exactly the first 16 bytes of the Java array
		/// after the call.
		/// </summary>
		public virtual void retrieveDeviceAuthenticationData( ref byte[] arg1 ) 
		{
			jvalue[] args  = new jvalue[1];
			args[0].l = NewByteArray(arg1.Length);

			// The Java array is filled from the whole of arg1 before the call, so the Java method
			// sees the caller's current bytes.
			SetByteArrayRegion(args[0].l, 0, arg1.Length, arg1); 

			int release = 0;
			IntPtr temporary ;
			temporary = default(IntPtr);

			if (traceLogger.isActive()) 
			{
				// args[0].l.ToString() writes the numeric handle value, not the array contents, so
				// no buffer bytes reach the trace.
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "retrieveDeviceAuthenticationData", "(" + args[0].l.ToString() + ") - Entry "  );
			}
			ClearException();
			
			UIntPtr mid = GetMethodID(JNIObjectInstance, "retrieveDeviceAuthenticationData", "([B)V");
			CallVoidMethod(JNIObjectInstance, mid, args);

			UIntPtr check = ExceptionOccurred();

			// On a Java exception the array reference is deleted first, then handleException
			// throws, so the read-back below runs only after a successful call.
			if ( check.ToUInt64() != 0 )
			{
				DeleteLocalReference(args[0].l);
				handleException("retrieveDeviceAuthenticationData" , check);
			}

			// Returns a pointer to the Java array's elements and writes release, which decides
			// below whether the buffer is released.
			temporary = GetByteArrayElements(args[0].l,ref release );

			// Marshal.Copy copies arg1.Length bytes from the native buffer into the existing arg1
			// array. The ref parameter itself is not reassigned.
			System.Runtime.InteropServices.Marshal.Copy(temporary , arg1, 0, arg1.Length);

			if ( 1 == release)
			{
				// Mode 0 copies any changes back to the Java array and frees the element buffer.
				// This runs only when release came back as 1.
				ReleaseByteArrayElements(args[0].l, temporary, 0);
			}
			DeleteLocalReference(args[0].l);
			if (traceLogger.isActive()) 
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "retrieveDeviceAuthenticationData", "(" + args[0].l.ToString() + ") - Exit "  );
			}
		}// retrieveDeviceAuthenticationData(byte[] arg1) 

		/// <summary>
		/// An empty jvalue array still has to be passed, because CallVoidMethod always marshals an
		/// argument array, even for a method without parameters.
		/// </summary>
		public virtual void clearInput() 
		{
			// Java method has no arguments so we will create a dummy array
			jvalue[] args  = new jvalue[0];
			if ( traceLogger.isActive() )
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "clearInput", "() - Entry "  );

			ClearException();
			// "()V" selects the Java clearInput that takes no arguments and returns nothing.
			UIntPtr mid = GetMethodID(JNIObjectInstance, "clearInput",  "()V"); 
			CallVoidMethod(JNIObjectInstance, mid ,  args);
			System.UIntPtr check = ExceptionOccurred();
			if (check.ToUInt64() != 0) 
			{
				handleException("clearInput" , check); 
			}      
			if (traceLogger.isActive()) 
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "clearInput", "() - Exit "  );
			}

		}// clearInput() 

		/// <summary>
		/// Asks the Java object to close and releases the holder thread. On a Java exception it
		/// still marks the device closed and sets exitThreadEvent before throwing the mapped
		/// PointOfServiceException.
		/// </summary>
		public virtual void close() 
		{
			// HolderThread.Restart gets the current holder thread, both events and ThreadMethod,
			// and its result replaces jniHolderThread before the Java close is invoked.
			jniHolderThread = HolderThread.Restart(jniHolderThread, exitThreadEvent, threadReadyEvent, ThreadMethod);
			jvalue[] args  = new jvalue[0];
			if ( traceLogger.isActive() )
			{	
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "close", "() - Entry");
			}

			UIntPtr mid = GetMethodID(JNIObjectInstance, "close",  "()V"); 
			CallVoidMethod(JNIObjectInstance, mid , args);
			// The outcome decides the path: a nonzero handle leads into the error block, which
			// always ends in a throw, and zero leads to the normal release below.
			System.UIntPtr check = ExceptionOccurred();
			if (check.ToUInt64() != 0) 
			{	
				if ( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "close", "() - Exception Occurred !!! "  );
				}
				// Applies the same mapping as handleException inline, and adds the deviceIsClosed
				// and exitThreadEvent steps before each throw.
				ClearException();

				//Get Exception Stack Trace
				System.Text.StringBuilder stackTrace = new System.Text.StringBuilder( 2048 );
				// Clearing the exception ends its pending state but leaves the throwable handle in
				// check usable, so its stack trace and class can still be read.
				GetStackTrace(check, stackTrace, stackTrace.Capacity);

				//Get Exception Type
				UIntPtr exceptionClass = GetObjectClass(check);
				System.Text.StringBuilder exceptionType = new System.Text.StringBuilder(255);
				// The class Name is read into a 255-character buffer. Only an exact match with
				// "jpos.JposException" keeps the Java error codes. For example, a
				// java.lang.NullPointerException takes the else branch and becomes OPOS_E_FAILURE
				// with extended code 0.
				GetPropertyString(exceptionClass, "Name", exceptionType, exceptionType.Capacity);
				if(exceptionType.ToString().CompareTo("jpos.JposException")==0)
				{
					int erroCode, extError;

					//Get Exception ErrorCode and ErrorCodeExtended
					erroCode = GetPropertyInt(check, "ErrorCode");
					extError = GetPropertyInt(check, "ErrorCodeExtended");

					if ( traceLogger.isActive() )
					{
						traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "close", " - POSException(" + erroCode.ToString()+ ", " + extError.ToString()+ ") fired\nStack Trace:\n" + stackTrace.ToString());
					}

					//Create an fire OPOS Exception
					exceptions.PointOfServiceException JPOSException = new ibm.pos.serviceobjects.exceptions.PointOfServiceException (erroCode, extError);
					DeleteLocalReference(exceptionClass);
					// The holder thread is released even when the Java close fails. The listeners
					// are removed either way, and deviceIsClosed is set.
					deviceIsClosed = true;
					// Releasing the holder thread before throwing means the listeners are removed
					// even though the caller only sees the exception.
					exitThreadEvent.Set();
					throw JPOSException;  
				}
				else
				{
					if ( traceLogger.isActive() )
					{
						traceLogger.Write(System.Diagnostics.TraceLevel.Error, "close", " - Unknown Exception Occurred - Firing OPOS_E_FAILURE POSException\nStack Trace:\n" + stackTrace.ToString());
					}

					// Any non-JposException collapses to OPOS_E_FAILURE with an extended code of
					// 0, so the Java type shows up only in the trace.
					exceptions.PointOfServiceException JPOSException = new exceptions.PointOfServiceException(constants.OPOS_Constants.OPOS_E_FAILURE, 0);
					DeleteLocalReference(exceptionClass);
					deviceIsClosed = true;
					exitThreadEvent.Set();
					throw JPOSException;  
				}
                
			} 
			try
			{
				if ( traceLogger.isActive() )
				{	
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "close", "() - Before exitThreadEvent.Set()"); 
				}
				// On the success path this is the only Set. The holder thread then waits 2000 ms,
				// removes the listeners and deletes both references on its own thread.
				exitThreadEvent.Set();
			}
			catch (System.Exception e)
			{
				if(traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, "close", " - Exception Occurred - " + e.Message + "\n" + e.StackTrace);
				}
			}
			// A clean close marks the device closed here; a failed close did so above. Because of
			// this flag, neither the finalizer nor the automatic-close thread repeats the close.
			if (check.ToUInt64() == 0)
			{
				deviceIsClosed = true;
			}
			if (traceLogger.isActive()) 
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "close", "() - Exit");
			}
		}// close() 

		/// <summary>
		/// arg1 goes to Java as a String. arg2 is copied into a Java String[] of the same length,
		/// and after the call each slot is copied back into arg2 in place. For example, a
		/// one-element arg2 holding "" comes back holding whatever string Java left in slot 0.
		/// </summary>
		public virtual void retrieveCardProperty( string arg1, ref System.String[] arg2 ) 
		{
			jvalue[] args  = new jvalue[2];
			args[0].l = NewStringUTF(arg1);

			UIntPtr type = FindClass("java/lang/String");
			// The zero initial element makes every slot null until the loop below stores the
			// caller's strings.
			args[1].l = NewObjectArray(arg2.Length, type, new UIntPtr(0));

			int indx;
			UIntPtr jString;
			// Slot indx gets the Java string made from arg2[indx], so the Java method sees the
			// caller's values in their original order.
			for ( indx = 0; indx < arg2.Length; indx++)
			{
				jString = NewStringUTF(arg2[indx]);
				SetObjectArrayElement(args[1].l, indx, jString);
			}

			int release = 0;
			IntPtr utfString ;
			utfString = default(IntPtr);
			string s = "";

			if (traceLogger.isActive()) 
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "retrieveCardProperty", "(" + args[0].l.ToString() + ", " + args[1].l.ToString() + ") - Entry "  );
			}
			ClearException();
			UIntPtr mid = GetMethodID(JNIObjectInstance, "retrieveCardProperty",  "(Ljava/lang/String;[Ljava/lang/String;)V"); 
			CallVoidMethod(JNIObjectInstance, mid , args);

			UIntPtr check = ExceptionOccurred();

			// On a Java exception both argument references are deleted before handleException
			// throws, and arg2 is left as the caller passed it.
			if (check.ToUInt64() != 0) 
			{
				DeleteLocalReference(args[0].l);
				DeleteLocalReference(args[1].l);
				handleException("retrieveCardProperty" , check);
			}
			for ( indx = 0 ; indx < arg2.Length; indx++)
			{

				// Each element reference is fetched, turned into a .NET string through its UTF
				// characters and deleted within the same loop step.
				UIntPtr obj = GetObjectArrayElement(args[1].l, indx);

				utfString = GetStringUTFChars(obj,ref release );
				s = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(utfString);

				if ( 1 == release)
				{
					ReleaseStringUTFChars(obj, utfString);
				}
				DeleteLocalReference(obj);
				// The replacement strings go back to the caller through the ref parameter.
				arg2[indx] = s;

			}

			DeleteLocalReference(args[0].l);
			DeleteLocalReference(args[1].l);
			if (traceLogger.isActive()) 
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "retrieveCardProperty", "(" + args[0].l.ToString() + ", " + args[1].l.ToString() + ") - Exit "  );

			}
		}// retrieveCardProperty(string arg1, string[] arg2) 

		/// <summary>
		/// arg1 goes to Java as a String and arg2 as a Java int[] of the same length. After the
		/// call the Java array is copied back over arg2 element by element, so the result comes
		/// back in the caller's own array.
		/// </summary>
		public virtual void compareFirmwareVersion( System.String arg1, ref int[] arg2 ) 
		{
			jvalue[] args  = new jvalue[2];
			args[0].l = NewStringUTF(arg1);
			args[1].l = NewIntArray(arg2.Length);

			// The Java array starts with a copy of all arg2 values.
			SetIntArrayRegion(args[1].l, 0, arg2.Length, arg2); 

			// Intialize these to dummy values
			int release = 0;
			IntPtr temporary ;
			temporary = default(IntPtr);

			if (traceLogger.isActive()) 
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "compareFirmwareVersion", "(" + args[0].l.ToString() + ", " + args[1].l.ToString() + ") - Entry "  );
			}
			ClearException();
			UIntPtr mid = GetMethodID(JNIObjectInstance, "compareFirmwareVersion",  "(Ljava/lang/String;[I)V"); 
			CallVoidMethod(JNIObjectInstance, mid , args);

			UIntPtr check = ExceptionOccurred();
			if (check.ToUInt64() != 0) 
			{
				DeleteLocalReference(args[0].l);
				DeleteLocalReference(args[1].l);
				handleException("compareFirmwareVersion" , check);
			}

			// Here release is set to 1 before GetIntArrayElements, which takes it by reference and
			// may change it. The check that follows uses the value left after that call.
			release = 1;
			temporary = GetIntArrayElements(args[1].l,ref release );

			// With an int[] target, Marshal.Copy copies arg2.Length ints from the native buffer.
			System.Runtime.InteropServices.Marshal.Copy(temporary , arg2, 0, arg2.Length);

			if ( 1 == release)
			{
				ReleaseIntArrayElements(args[1].l, temporary, 0);
			}
			DeleteLocalReference(args[0].l);
			DeleteLocalReference(args[1].l);
			if (traceLogger.isActive()) 
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "compareFirmwareVersion", "(" + args[0].l.ToString() + ", " + args[1].l.ToString() + ") - Exit "  );
			}
		}// compareFirmwareVersion(string arg1, int[] arg2) 

		/// <summary>
		/// Takes no arguments. A Java exception is mapped by handleException, so the caller gets a
		/// PointOfServiceException.
		/// </summary>
		public virtual void release() 
		{
			jvalue[] args  = new jvalue[0];
			if (traceLogger.isActive()) 
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "release", "() - Entry "  );
			}
			ClearException();
			UIntPtr mid = GetMethodID(JNIObjectInstance, "release",  "()V"); 
			CallVoidMethod(JNIObjectInstance, mid , args);
			System.UIntPtr check = ExceptionOccurred();
			if (check.ToUInt64() != 0) 
			{
				handleException("release" , check);       
			}
			if (traceLogger.isActive()) 
			{								
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "release", "() - Exit "  );										
			}
		}// release() 

		/// <summary>
		/// Although arg1 is not passed by ref, its contents are overwritten: the Java array is
		/// copied back into the caller's own array object after a successful call.
		/// </summary>
		public virtual void authenticateDevice( byte[] arg1 ) 
		{
			jvalue[] args  = new jvalue[1];

			args[0].l = NewByteArray(arg1.Length);

			SetByteArrayRegion(args[0].l, 0, arg1.Length, arg1); 

			int release = 0;
			IntPtr temporary ;
			temporary = default(IntPtr);

			if (traceLogger.isActive()) 
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "authenticateDevice", "(" + args[0].l.ToString() + ") - Entry "  );
			}
			ClearException();
			UIntPtr mid = GetMethodID(JNIObjectInstance, "authenticateDevice",  "([B)V"); 
			CallVoidMethod(JNIObjectInstance, mid , args);

			UIntPtr check = ExceptionOccurred();
			if (check.ToUInt64() != 0) 
			{
				DeleteLocalReference(args[0].l);
				handleException("authenticateDevice" , check);
			}
		

			temporary = GetByteArrayElements(args[0].l,ref release );

			// Copies exactly arg1.Length bytes back, the same count that was sent.
			System.Runtime.InteropServices.Marshal.Copy(temporary ,arg1, 0, arg1.Length);

			if ( 1 == release)
			{
				ReleaseByteArrayElements(args[0].l, temporary, 0);
			}
			DeleteLocalReference(args[0].l);
			if (traceLogger.isActive()) 
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "authenticateDevice", "(" + args[0].l.ToString() + ") - Exit "  );
			}
		}//authenticateDevice(byte[] args) 

		/// <summary>
		/// Same round trip as authenticateDevice: arg1 is sent as a new Java byte[], and after
		/// success its bytes are overwritten in place from that array.
		/// </summary>
		public virtual void deauthenticateDevice( byte[] arg1 ) 
		{
			jvalue[] args  = new jvalue[1];

			args[0].l = NewByteArray(arg1.Length);

			SetByteArrayRegion(args[0].l, 0, arg1.Length, arg1); 


			int release = 0;
			IntPtr temporary ;
			temporary = default(IntPtr);

			if (traceLogger.isActive()) 
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "deauthenticateDevice", "(" + args[0].l.ToString() + ") - Entry "  );
			}
			ClearException();
			UIntPtr mid = GetMethodID(JNIObjectInstance, "deauthenticateDevice",  "([B)V"); 
			CallVoidMethod(JNIObjectInstance, mid , args);

			UIntPtr check = ExceptionOccurred();
			if (check.ToUInt64() != 0) 
			{
				DeleteLocalReference(args[0].l);
				handleException("deauthenticateDevice" , check);
			}

			temporary = GetByteArrayElements(args[0].l,ref release );

			System.Runtime.InteropServices.Marshal.Copy(temporary , arg1, 0, arg1.Length);

			if ( 1 == release)
			{
				ReleaseByteArrayElements(args[0].l, temporary, 0);
			}
			DeleteLocalReference(args[0].l);
			if (traceLogger.isActive()) 
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "deauthenticateDevice", "(" + args[0].l.ToString() + ") - Exit "  );
			}
		}// deauthenticateDevice(byte[] arg1) 

		/// <summary>
		/// arg1 becomes a Java String. Its reference is deleted on the error path before
		/// handleException throws, and on the success path after the call.
		/// </summary>
		public virtual void resetStatistics( System.String arg1 ) 
		{
			jvalue[] args  = new jvalue[1];
			args[0].l = NewStringUTF(arg1);

			if (traceLogger.isActive()) 
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "resetStatistics", "(" + args[0].l.ToString() + ") - Entry "  );
			}
			ClearException();
			UIntPtr mid = GetMethodID(JNIObjectInstance, "resetStatistics",  "(Ljava/lang/String;)V"); 
			CallVoidMethod(JNIObjectInstance, mid , args);

			UIntPtr check = ExceptionOccurred();
			if (check.ToUInt64() != 0) 
			{
				DeleteLocalReference(args[0].l);
				handleException("resetStatistics",check);
			}
			DeleteLocalReference(args[0].l);
			if (traceLogger.isActive()) 
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "resetStatistics", "(" + args[0].l.ToString() + ") - Exit "  );
			}
		}// resetStatistics(String arg1)

		/// <summary>
		/// Same single-string pattern as resetStatistics, with signature "(Ljava/lang/String;)V".
		/// </summary>
		public virtual void updateFirmware( System.String arg1 ) 
		{
			jvalue[] args  = new jvalue[1];
			args[0].l = NewStringUTF(arg1);

			if (traceLogger.isActive()) 
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "updateFirmware", "(" + args[0].l.ToString() + ") - Entry "  );
			}
			ClearException();
			UIntPtr mid = GetMethodID(JNIObjectInstance, "updateFirmware",  "(Ljava/lang/String;)V"); 
			CallVoidMethod(JNIObjectInstance, mid , args);
			UIntPtr check = ExceptionOccurred();
			if (check.ToUInt64() != 0) 
			{
				DeleteLocalReference(args[0].l);
				handleException("updateFirmware", check);
			} 
			DeleteLocalReference(args[0].l);
			if (traceLogger.isActive()) 
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "updateFirmware", "(" + args[0].l.ToString() + ") - Exit "  );
			}
		}// updateFirmware(String arg1) 

		/// <summary>
		/// Before calling Java, open renews the holder thread, sets up tracing, may correct the
		/// case of the device name from the Windows registry and runs the two registry helpers.
		/// Only when the Java open raises nothing does it mark the device open and start the
		/// watcher for OPOSAppProcessId.
		/// </summary>
		public virtual void open( System.String arg1 , int OPOSAppProcessId )
		{
			jniHolderThread = HolderThread.Restart(jniHolderThread, exitThreadEvent, threadReadyEvent, ThreadMethod);
			// Tracing is initialized with arg1 as the caller passed it, before any case correction
			// below.
			traceLogger.InitializeTrace("MSR",arg1);

			string deviceNameInRegistry=string.Empty;
			try
			{
				// OpenSubKey returns null when the key is missing, and GetValue then throws
				// NullReferenceException. A non-string value makes the cast throw. Both are
				// caught, leaving the name empty. A missing DeviceName value makes the cast yield
				// null, which never matches a non-null arg1.
				Microsoft.Win32.RegistryKey regKeyMSR = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\OLEForRetail\\ServiceOPOS\\MSR\\" + arg1);
				deviceNameInRegistry = (string)regKeyMSR.GetValue("DeviceName");
			}
			catch(Exception){
				//No Action Required
			}
			if(traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "open", "DeviceName=" +  deviceNameInRegistry);	
			}
			// The compare ignores case. On a match arg1 takes the registry spelling, so "msr1"
			// becomes "MSR1" when the registry holds "MSR1". Otherwise arg1 goes on unchanged.
			if(string.Compare(arg1 , deviceNameInRegistry , true )==0)
			{
				arg1 = deviceNameInRegistry;
			}

			// Both helpers receive the trace logger and run before the Java open. The second is
			// given "MSR" and the possibly corrected arg1.
			JposEntries.ReloadEntryRegistry(traceLogger);
			OPOSRegistryEntries.WindowsRegistryToJCLRegistry("MSR" , arg1 , traceLogger );

			jvalue[] args  = new jvalue[1];
			args[0].l = NewStringUTF(arg1);
			if (traceLogger.isActive()) 
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "open", "(" + args[0].l.ToString() + ") - Entry "  );
			}
			ClearException();			
			UIntPtr mid = GetMethodID(JNIObjectInstance, "open",  "(Ljava/lang/String;)V"); 
			CallVoidMethod(JNIObjectInstance, mid , args);
			System.UIntPtr check = ExceptionOccurred();
			if (check.ToUInt64() != 0) 
			{				
				DeleteLocalReference(args[0].l);
				handleException("open", check);
			}
			DeleteLocalReference(args[0].l);
			if (check.ToUInt64() == 0)
			{
				// Reached only without a Java exception, since handleException throws on the other
				// path. This is the only place where deviceIsClosed becomes false.
				deviceIsClosed = false;
				// Stored before the thread starts, because ProxyProcessAutomaticClose reads
				// _proxyprocessid immediately.
				_proxyprocessid = OPOSAppProcessId;
				Thread automaticClose = new Thread(new ThreadStart(ProxyProcessAutomaticClose));
				// As a background thread, the watcher does not keep the host process running on
				// its own.
				automaticClose.IsBackground=true;
				automaticClose.Start();

				if(traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "open", "Automatic Close Thread is now active for this device");
				}
			}
			if (traceLogger.isActive()) 
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "open", "(" + args[0].l.ToString() + ") - Exit "  );			
			}
        
		}// open(String arg1) 

		public virtual void writeTracks( byte[][] arg1, int arg2 ) 
		{
			// jvalue has one slot per JNI type. Integers go into its i field, and object handles
			// such as strings and arrays go into its l field.
			jvalue[] args  = new jvalue[2];
			//Integer params don't need to be converted
			args[1].i = arg2;
			
			
			if (traceLogger.isActive()) 
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "writeTracks", "(" + args[0].l.ToString() + ", " + args[1].i.ToString() + ") - Entry "  );
			}
			ClearException();
			UIntPtr mid = GetMethodID(JNIObjectInstance, "writeTracks",  "([[BI)V"); 
			CallVoidMethod(JNIObjectInstance, mid , args);

			UIntPtr check = ExceptionOccurred();
			if (check.ToUInt64() != 0) 
			{
				handleException("writeTracks", check);
			}      
			if (traceLogger.isActive()) 
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "writeTracks", "(" + args[0].l.ToString() + ", " + args[1].i.ToString() + ") - Exit "  );
			}

                
		}// writeTracks(byte[][] arg1, int arg2) 

		/// <summary>
		/// Both strings become Java Strings in argument order. Their references are deleted on the
		/// error path before the throw, or after a successful call.
		/// </summary>
		public virtual void updateKey( System.String arg1, System.String arg2 ) 
		{
			jvalue[] args  = new jvalue[2];
			args[0].l = NewStringUTF(arg1);
			args[1].l = NewStringUTF(arg2);
			if ( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "updateKey", "(" + args[0].l.ToString() + ", " + args[1].l.ToString() + ") - Entry "  );
			}
			ClearException();
			UIntPtr mid = GetMethodID(JNIObjectInstance, "updateKey",  "(Ljava/lang/String;Ljava/lang/String;)V"); 
			CallVoidMethod(JNIObjectInstance, mid , args);
			System.UIntPtr check = ExceptionOccurred();

			if (check.ToUInt64() != 0) 
			{
				DeleteLocalReference(args[0].l);
				DeleteLocalReference(args[1].l);
				handleException("updateKey" , check);
			}
			DeleteLocalReference(args[0].l);
			DeleteLocalReference(args[1].l);            
			if (traceLogger.isActive()) 
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "updateKey", "(" + args[0].l.ToString() + ", " + args[1].l.ToString() + ") - Exit "  );
			}
		}// updateKey(string arg1, string arg2) 

		/// <summary>
		/// Same single-string pattern as resetStatistics: convert, clear, invoke, check, delete.
		/// </summary>
		public virtual void updateStatistics( System.String arg1 ) 
		{
			jvalue[] args  = new jvalue[1];
			args[0].l = NewStringUTF(arg1);
			if ( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "updateStatistics", "(" + args[0].l.ToString() + ") - Entry "  );
			}
			ClearException();
			UIntPtr mid = GetMethodID(JNIObjectInstance, "updateStatistics",  "(Ljava/lang/String;)V"); 
			CallVoidMethod(JNIObjectInstance, mid , args); 
			System.UIntPtr check = ExceptionOccurred();
			if (check.ToUInt64() != 0) 
			{
				DeleteLocalReference(args[0].l);
				handleException("updateStatistics", check);
			}
			DeleteLocalReference(args[0].l);
			if (traceLogger.isActive()) 
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "updateStatistics", "(" + args[0].l.ToString() + ") - Exit "  );
			}
		}// updateStatistics(String arg1) 

		/// <summary>
		/// directIO passes a command number, an int array and an optional string to Java. Afterward
		/// the array is always read back into arg2, and the string into arg3 when arg3 is non-null.
		/// </summary>
		public virtual void directIO( int arg1, ref int[] arg2, ref object arg3 ) 
		{
			// Here the pending exception is cleared first, before the Java arguments are built.
			ClearException();
			jvalue[] args  = new jvalue[3];

			args[0].i = arg1;

			args[1].l = NewIntArray(arg2.Length);

			SetIntArrayRegion(args[1].l, 0, arg2.Length, arg2); 


			// A null arg3 is sent as a zero handle, which Java sees as null. Any other arg3 is
			// cast to string, so a non-string object makes the cast throw InvalidCastException
			// before Java is called.
			if ( arg3 == null )
				args[2].l = UIntPtr.Zero;
			else
				args[2].l = NewStringUTF((string) arg3);

			if ( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "directIO", "(" + args[0].i.ToString() + ", " + args[1].l.ToString() + ", " + args[2].l.ToString() + ") - Entry "  );
			}
			// The Java parameter is declared as Object, so a String handle or a null fits that
			// slot.
			UIntPtr mid = GetMethodID(JNIObjectInstance, "directIO",  "(I[ILjava/lang/Object;)V"); 
			CallVoidMethod(JNIObjectInstance, mid , args);

			UIntPtr check = ExceptionOccurred();



			// On a Java exception both references are deleted before handleException throws. arg2
			// and arg3 then keep the caller's values.
			if (check.ToUInt64() != 0) 
			{
				DeleteLocalReference(args[1].l);
				DeleteLocalReference(args[2].l);
				handleException("directIO", check);
			}

			// The int array is always read back into arg2.
			int release = 1;
			IntPtr temporary;
			// The Java array's elements are copied back over arg2, arg2.Length ints, after a
			// successful call.
			temporary = GetIntArrayElements(args[1].l,ref release );
			System.Runtime.InteropServices.Marshal.Copy(temporary, arg2, 0, arg2.Length );

			if ( 1 == release)
			{
				ReleaseIntArrayElements(args[1].l, temporary, 0);
			}
			DeleteLocalReference(args[1].l);

			// When arg3 was null, the string is not read back and arg3 stays null.
			if(args[2].l == UIntPtr.Zero)
				arg3 = null;
			else
			{
				string s = "";
				IntPtr utfString;
				// The same release variable is passed by reference again and decides whether the
				// character buffer is released.
				utfString = GetStringUTFChars(args[2].l, ref release );
				s = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(utfString);

				if ( 1 == release)
				{
					ReleaseStringUTFChars(args[2].l, utfString);
				}
				
				// arg3 is replaced by a new .NET string built from the Java string's characters.
				arg3 = s;
			}
			DeleteLocalReference(args[2].l);
			if (traceLogger.isActive()) 
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "directIO", "(" + arg1 + ", " + arg2[0] + ", " + (string) arg3 + ") - Exit");
			}
		}// directIO(int arg1, int[] arg2, object arg3) 

		/// <summary>
		/// arg1 goes in the int slot, matching the "(I)V" signature. A Java exception becomes a
		/// PointOfServiceException through handleException.
		/// </summary>
		public virtual void checkHealth( int arg1 ) 
		{
			jvalue[] args  = new jvalue[1];
			args[0].i = arg1;
			if ( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "checkHealth", "(" + args[0].i.ToString() + ") - Entry "  );
			}
			ClearException();
			UIntPtr mid = GetMethodID(JNIObjectInstance, "checkHealth", "(I)V"); 
			CallVoidMethod(JNIObjectInstance, mid , args);
			System.UIntPtr check = ExceptionOccurred();
			if (check.ToUInt64() != 0) 
			{
				handleException("checkHealth" , check);
			}		
			if (traceLogger.isActive()) 
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "checkHealth", "(" + args[0].i.ToString() + ") - Exit "  );
			}
		}// checkHealth(int arg1) 

		/// <summary>
		/// Same int-only pattern as checkHealth: one int argument, a void result, and
		/// handleException on a Java exception.
		/// </summary>
		public virtual void claim( int arg1 ) 
		{
			jvalue[] args  = new jvalue[1];
			args[0].i = arg1;

			if (traceLogger.isActive()) 
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "claim", "(" + args[0].i.ToString() + ") - Entry "  );
			}
			ClearException();
			UIntPtr mid = GetMethodID(JNIObjectInstance, "claim",  "(I)V"); 
			CallVoidMethod(JNIObjectInstance, mid , args);
			System.UIntPtr check = ExceptionOccurred();
			if (check.ToUInt64() != 0) 
			{
				handleException("claim", check);
			}   
			if (traceLogger.isActive()) 
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "claim", "(" + args[0].i.ToString() + ") - Exit "  );
			}                    
		}// claim(int arg1) 

		/// <summary>
		/// An empty argument array and the "()V" signature, as in clearInput.
		/// </summary>
		public virtual void clearInputProperties() 
		{
			// Java method has no arguments so we will create a dummy array
			jvalue[] args  = new jvalue[0];
			if ( traceLogger.isActive() )
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "clearInputProperties", "() - Entry "  );
			ClearException();
			UIntPtr mid = GetMethodID(JNIObjectInstance, "clearInputProperties",  "()V"); 
			CallVoidMethod(JNIObjectInstance, mid ,  args);
			System.UIntPtr check = ExceptionOccurred();
			if (check.ToUInt64() != 0) 
			{
				handleException("clearInputProperties" , check); 
			}      
			if (traceLogger.isActive()) 
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "clearInputProperties", "() - Exit "  );
			}       
		}// clearInputProperties() 

		/// <summary>
		/// Throws on every path: a Java JposException becomes PointOfServiceException(ErrorCode,
		/// ErrorCodeExtended), and any other throwable becomes
		/// PointOfServiceException(OPOS_E_FAILURE, 0). Callers rely on this: code after their
		/// handleException call runs only when no exception occurred.
		/// </summary>
		protected virtual void handleException( string methodName , UIntPtr throwable)
		{
			if ( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Error, methodName , " - Exception Occurred" );
			}   
			// The exception must be cleared first, because GetObjectClass, GetStackTrace and the
			// property reads are JNI calls that must not run while an exception is pending.
			ClearException();
			// The class object is needed to read the Java type name that picks the branch below.
			// It is deleted before each throw.
			UIntPtr throwableClass = GetObjectClass(throwable);

			System.Text.StringBuilder stackTrace = new System.Text.StringBuilder(2048);
			stackTrace.EnsureCapacity(2048);
			GetStackTrace(throwable, stackTrace, stackTrace.Capacity);

			System.Text.StringBuilder exceptionType = new System.Text.StringBuilder(255);
			exceptionType.EnsureCapacity(255);
			// "Name" is read from the class object, so exceptionType holds the fully qualified
			// Java class name.
			GetPropertyString(throwableClass, "Name", exceptionType, exceptionType.Capacity);
            

			// The match is exact, so a subclass with a different name takes the failure branch.
			if(exceptionType.ToString().CompareTo("jpos.JposException")==0)
			{
				if ( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, methodName , " - JPOS Exception Occurred");
				}
				int erroCode, extError;

				// Example: a JposException carrying ErrorCode 111 and ErrorCodeExtended 0 surfaces
				// as PointOfServiceException(111, 0).
				erroCode = GetPropertyInt(throwable, "ErrorCode");
				extError = GetPropertyInt(throwable, "ErrorCodeExtended");

				if ( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, methodName, " - POSException(" + erroCode.ToString()+ ", " + extError.ToString()+ ") fired.\nStack Trace:\n" + stackTrace.ToString());
				}
				exceptions.PointOfServiceException JPOSException = new ibm.pos.serviceobjects.exceptions.PointOfServiceException (erroCode, extError);
				DeleteLocalReference(throwableClass);
				throw JPOSException;  
			}
			else
			{
				if ( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, methodName, " - Unknown Exception Occurred - Firing OPOS_E_FAILURE POSException\nStack Trace:\n" + stackTrace.ToString());
				}
				// Only the trace keeps the stack trace of the unknown exception. The thrown
				// exception carries just the two codes.
				ibm.pos.serviceobjects.exceptions.PointOfServiceException JPOSException = new ibm.pos.serviceobjects.exceptions.PointOfServiceException(constants.OPOS_Constants.OPOS_E_FAILURE, 0);
				DeleteLocalReference(throwableClass);
				throw JPOSException;  
			}

		}// handleException() 

		/// <summary>
		/// Polls the process with id _proxyprocessid once a second. When it is gone, and the device
		/// is still marked open, it calls close and swallows any failure.
		/// </summary>
		public virtual void ProxyProcessAutomaticClose()
		{
			try
			{
				if(traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Try get proxy process by id " + _proxyprocessid);
				}

				// Process.GetProcessById returns a Process or throws ArgumentException when no
				// process with that id is running. The loop below therefore ends through that
				// exception, which leads into the catch and then the finally.
				System.Diagnostics.Process proxyProcessToCheck = System.Diagnostics.Process.GetProcessById(_proxyprocessid);
				// GetProcessById does not return null, so the loop keeps running until the lookup
				// throws.
				while(proxyProcessToCheck != null)
				{
					proxyProcessToCheck = System.Diagnostics.Process.GetProcessById(_proxyprocessid);
					// Sleeps 1000 ms while the process runs. Once HasExited is true it does not
					// pause, so the next lookup follows at once.
					Thread.Sleep(proxyProcessToCheck.HasExited ? 0 : 1000);
				}

				if(traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose", "The process " + _proxyprocessid + " is valid.");
				}      
			}
			catch(System.Exception e)
			{
				if ( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose", "The process " + _proxyprocessid + " is not valid. ");
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose", e.Message);
				}
			}
			finally
			{
				// The finally runs however the monitoring ended. It closes only when
				// deviceIsClosed is still false, so an application that already closed the device
				// is not closed again.
				if (!deviceIsClosed)
				{
					if (traceLogger.isActive())
					{
						traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Calling Automatic Close Feature");
					}
					try
					{
						// Any exception from close, including PointOfServiceException, is caught
						// and only traced, so the watcher thread ends quietly.
						close();
					}
					catch
					{
						if(traceLogger.isActive())
						{
							traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Automatic Close couldn't be performed");
						}
					}
				}
			}
		}
		/// <summary>
		/// Releases one ErrorEventJNIDelegate call blocked on the wait handle. Set ErrorResponse
		/// before calling this, because the callback reads SOErrorResponse right after the wait
		/// returns.
		/// </summary>
		public void ErrorResponseSetSignal()
		{
			ErrorResponseWaitHandler.Set();
		}
		#region Properties
		/// <summary>
		/// Holds the response that the blocked error callback returns to Java. The getter returns
		/// the last value set, whether or not it has been handed over yet.
		/// </summary>
		public virtual int ErrorResponse
		{
			set
			{
				SOErrorResponse = value;
			}
			get
			{
				return SOErrorResponse;
			}
		}
		/// <summary>
		/// Write-only. A successful open overwrites the value with its second argument before
		/// starting the watcher.
		/// </summary>
		public virtual int ProxyProcessId
		{
			set
			{
				_proxyprocessid = value;
			}
		}
		//		OPENED
		public virtual bool FreezeEvents
		{
			// Getters do not clear before the read. A nonzero ExceptionOccurred result goes to
			// handleException, which throws, so the read value is returned only without a pending
			// exception.
			get
			{
				bool propertyReturn;
				propertyReturn = GetPropertyBool(JNIObjectInstance, "FreezeEvents" );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("FreezeEvents" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "FreezeEvents", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
			// Setters clear first, trace the new value, then write it. A Java rejection comes back
			// as a PointOfServiceException, traced under the method name "setFreezeEvents".
			set
			{
				ClearException();
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "FreezeEvents", "Set to " + value.ToString() );
				}
				SetPropertyBool(JNIObjectInstance, "FreezeEvents", value );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("setFreezeEvents" , check);
				}
			}
		} 

		//		OPENED
		public virtual string Surname
		{
			get
			{
				// Reads into a 65536-character buffer whose capacity is passed as the size. The
				// trace records only the length, so the text itself stays out of the log.
				System.Text.StringBuilder propertyReturn = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "Surname", propertyReturn , propertyReturn.Capacity );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("Surname" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Surname", "Getting Value Length of " + propertyReturn.ToString().Length);
				}
				return propertyReturn.ToString() ;
			}
		} 
		//		OPENED
		public virtual int CapWritableTracks
		{
			get
			{
				int propertyReturn;
				// The int comes straight from the Java property. Nothing on this side checks its
				// range.
				propertyReturn = GetPropertyInt(JNIObjectInstance, "CapWritableTracks" );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("CapWritableTracks" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapWritableTracks", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
		} 
		//		OPENED
		public virtual bool ParseDecodeData
		{
			get
			{
				// Same boolean read as FreezeEvents. The setter below follows the same clear, set,
				// check order.
				bool propertyReturn;
				propertyReturn = GetPropertyBool(JNIObjectInstance, "ParseDecodeData" );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("ParseDecodeData" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ParseDecodeData", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
			set
			{
				ClearException();
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ParseDecodeData", "Set to " + value.ToString() );
				}
				SetPropertyBool(JNIObjectInstance, "ParseDecodeData", value );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("setParseDecodeData" , check);
				}
			}
		} 
		//		OPENED
		public virtual bool Claimed
		{
			get
			{
				bool propertyReturn;
				// Read-only here. The value reflects the Java object's state at the moment of the
				// call and is not cached.
				propertyReturn = GetPropertyBool(JNIObjectInstance, "Claimed" );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("Claimed" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Claimed", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
		} 
		//		OPENED
		public virtual bool CapISO
		{
			get
			{
				bool propertyReturn;
				// Read-only boolean. A Java exception is traced under "CapISO" and thrown as a
				// PointOfServiceException.
				propertyReturn = GetPropertyBool(JNIObjectInstance, "CapISO" );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("CapISO" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapISO", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
		} 
		//		OPENED
		public virtual string CardPropertyList
		{
			get
			{
				// Unlike the cardholder text properties, this getter writes the full returned text
				// into the trace.
				System.Text.StringBuilder propertyReturn = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "CardPropertyList", propertyReturn, propertyReturn.Capacity );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("CardPropertyList" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CardPropertyList", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn.ToString() ;
			}
		} 
		//		OPENED
		public virtual int Track3EncryptedDataLength
		{
			get
			{
				int propertyReturn;
				// Read-only int. Each access is a new JNI call, so repeated reads may differ if
				// the Java object changes.
				propertyReturn = GetPropertyInt(JNIObjectInstance, "Track3EncryptedDataLength" );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("Track3EncryptedDataLength" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Track3EncryptedDataLength", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
		} 
		//		OPENED
		public virtual string Suffix
		{
			get
			{
				// Only the length is traced, like Surname.
				System.Text.StringBuilder propertyReturn = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "Suffix", propertyReturn , propertyReturn.Capacity );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("Suffix" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Suffix", "Getting Value Length of " + propertyReturn.ToString().Length);
				}
				return propertyReturn.ToString() ;
			}
		} 
		//		OPENED
		public virtual string DeviceServiceDescription
		{
			get
			{
				// The full description text is traced.
				System.Text.StringBuilder propertyReturn = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "DeviceServiceDescription", propertyReturn, propertyReturn.Capacity );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("DeviceServiceDescription" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DeviceServiceDescription", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn.ToString() ;
			}
		} 
		//		OPENED
		public virtual bool CapJISOne
		{
			get
			{
				bool propertyReturn;
				propertyReturn = GetPropertyBool(JNIObjectInstance, "CapJISOne" );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("CapJISOne" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapJISOne", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
		} 
		//		OPENED
		public virtual string ServiceCode
		{
			get
			{
				// Logs only the text's length, not its characters.
				System.Text.StringBuilder propertyReturn = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "ServiceCode" , propertyReturn , propertyReturn.Capacity );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("ServiceCode" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ServiceCode", "Getting Value Length of " + propertyReturn.ToString().Length);
				}
				return propertyReturn.ToString() ;
			}
		}  
		//		OPENED
		public virtual int DataCount
		{
			get
			{
				int propertyReturn;
				// Read fresh from Java on every access. There is no local counter.
				propertyReturn = GetPropertyInt(JNIObjectInstance, "DataCount");
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("DataCount" , check);
				}

				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DataCount" , "Getting value of " + propertyReturn.ToString() );
				}
				return propertyReturn;
			}
		} 
		//		OPENED
		public virtual string FirstName
		{
			get
			{
				// Logs only the length of the returned text.
				System.Text.StringBuilder propertyReturn = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "FirstName" , propertyReturn , propertyReturn.Capacity );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("FirstName" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "FirstName", "Getting Value Length of " + propertyReturn.ToString().Length);
				}
				return propertyReturn.ToString() ;
			}
		}  
		//		OPENED
		public virtual bool DeviceEnabled
		{
			get
			{
				bool propertyReturn;
				// The setter below sends the value unchanged. Java decides whether the change is
				// allowed, and a refusal arrives as an exception.
				propertyReturn = GetPropertyBool(JNIObjectInstance, "DeviceEnabled");
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("DeviceEnabled" , check);
				}

				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DeviceEnabled" , "Getting value of " + propertyReturn.ToString() );
				}
				return propertyReturn;
			}
			set
			{
				ClearException();
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DeviceEnabled", "Set to " + value.ToString() );
				}
				SetPropertyBool(JNIObjectInstance , "DeviceEnabled" , value);
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("setDeviceEnabled" , check);
				}
			}
		} 
		//		OPENED
		public virtual bool CapCompareFirmwareVersion
		{
			get
			{
				bool propertyReturn;
				propertyReturn = GetPropertyBool(JNIObjectInstance, "CapCompareFirmwareVersion" );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("CapCompareFirmwareVersion" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapCompareFirmwareVersion", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
		}
		//		OPENED
		public virtual string AccountNumber
		{
			get
			{
				// Only the length of the returned text is traced, so the digits themselves are not
				// logged.
				System.Text.StringBuilder propertyReturn = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "AccountNumber" , propertyReturn, propertyReturn.Capacity );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("AccountNumber" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "AccountNumber", "Getting Value Length of " + propertyReturn.ToString().Length);
				}
				return propertyReturn.ToString() ;
			}
		} 
		//		OPENED
		public virtual byte[] Track3EncryptedData
		{
			get
			{
				// A two-step read: the length first, then a new array of exactly that size filled
				// by GetPropertyByteArray. A length of 0 gives an empty array. The trace shows
				// "System.Byte[]", the array's type name, not its bytes.
				int propertyLen = GetPropertyByteArrayLen(JNIObjectInstance, "Track3EncryptedData");
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("Track3EncryptedData" , check);
				}
				byte[] propertyReturn = new byte[propertyLen];
				GetPropertyByteArray(JNIObjectInstance, "Track3EncryptedData", propertyReturn, propertyLen);
				check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("Track3EncryptedData" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Track3EncryptedData", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
		}
		//		OPENED
		public virtual byte[] AdditionalSecurityInformation
		{
			get
			{
				// Same two-step byte read. If the length step raises a Java exception,
				// handleException throws before any buffer is allocated.
				int propertyLen = GetPropertyByteArrayLen(JNIObjectInstance, "AdditionalSecurityInformation");
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("AdditionalSecurityInformation" , check);
				}
				byte[] propertyReturn = new byte[propertyLen];
				GetPropertyByteArray(JNIObjectInstance, "AdditionalSecurityInformation", propertyReturn, propertyLen);
				check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("AdditionalSecurityInformation" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "AdditionalSecurityInformation", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
		} 
		//		OPENED
		public virtual int State
		{
			get
			{
				int propertyReturn;
				// Read-only int, fetched on each access. No value is cached on this side.
				propertyReturn = GetPropertyInt(JNIObjectInstance, "State");
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("State" , check);
				}

				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "State" , "Getting value of " + propertyReturn.ToString() );
				}
				return propertyReturn;
			}
		} 
		//		OPENED
		public virtual string WriteCardType
		{
			get
			{
				// Full text is traced. The setter below passes value straight to
				// SetPropertyString, and value.ToString() in its trace throws
				// NullReferenceException for a null value while tracing is active.
				System.Text.StringBuilder propertyReturn = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "WriteCardType", propertyReturn, propertyReturn.Capacity );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("WriteCardType" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "WriteCardType", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn.ToString() ;
			}
			set
			{
				ClearException();
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "WriteCardType", "Set to " + value.ToString() );
				}
				SetPropertyString(JNIObjectInstance, "WriteCardType", value );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("setWriteCardType" , check);
				}
			}
		} 
		//		OPENED
		public virtual int Track4EncryptedDataLength
		{
			get
			{
				int propertyReturn;
				// Read-only int, read the same way as Track3EncryptedDataLength.
				propertyReturn = GetPropertyInt(JNIObjectInstance, "Track4EncryptedDataLength");
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("Track4EncryptedDataLength" , check);
				}

				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Track4EncryptedDataLength" , "Getting value of " + propertyReturn.ToString() );
				}
				return propertyReturn;
			}
		} 
		//		OPENED
		public virtual byte[] Track2Data
		{
			get
			{
				// Each access allocates a new array, so two reads return two separate arrays even
				// when the Java data is the same.
				int propertyLen = GetPropertyByteArrayLen(JNIObjectInstance, "Track2Data");
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("Track2Data" , check);
				}
				byte[] propertyReturn = new byte[propertyLen];
				GetPropertyByteArray(JNIObjectInstance, "Track2Data", propertyReturn, propertyLen);
				check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("Track2Data" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Track2Data", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
		} 
		//		OPENED
		public virtual byte[] Track1DiscretionaryData
		{
			get
			{
				// Two-step byte read. The second ExceptionOccurred check covers a failure while
				// filling the buffer.
				int propertyLen = GetPropertyByteArrayLen(JNIObjectInstance, "Track1DiscretionaryData");
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("Track1DiscretionaryData" , check);
				}
				byte[] propertyReturn = new byte[propertyLen];
				GetPropertyByteArray(JNIObjectInstance, "Track1DiscretionaryData", propertyReturn, propertyLen);
				check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("Track1DiscretionaryData" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Track1DiscretionaryData", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
		} 
		//		OPENED
		public virtual int Track2EncryptedDataLength
		{
			get
			{
				int propertyReturn;
				// Read-only int from the Java property of the same name.
				propertyReturn = GetPropertyInt(JNIObjectInstance, "Track2EncryptedDataLength");
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("Track2EncryptedDataLength" , check);
				}

				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Track2EncryptedDataLength" , "Getting value of " + propertyReturn.ToString() );
				}
				return propertyReturn;
			}
		}
		//		OPENED
		public virtual int PowerNotify
		{
			get
			{
				int propertyReturn;
				// Settable int. The setter traces the new value, writes it and maps a Java refusal
				// through handleException under "setPowerNotify".
				propertyReturn = GetPropertyInt(JNIObjectInstance, "PowerNotify");
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("PowerNotify" , check);
				}

				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PowerNotify" , "Getting value of " + propertyReturn.ToString() );
				}
				return propertyReturn;
			}
			set
			{
				ClearException();
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PowerNotify", "Set to " + value.ToString() );
				}
				SetPropertyInt(JNIObjectInstance , "PowerNotify" , value);
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("setPowerNotify" , check);
				}
			}
		} 
		//		OPENED
		public virtual byte[] Track4EncryptedData
		{
			get
			{
				// Same two-step byte read as the other track properties. Only the type name
				// reaches the trace.
				int propertyLen = GetPropertyByteArrayLen(JNIObjectInstance, "Track4EncryptedData");
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("Track4EncryptedData" , check);
				}
				byte[] propertyReturn = new byte[propertyLen];
				GetPropertyByteArray(JNIObjectInstance, "Track4EncryptedData", propertyReturn, propertyLen);
				check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("Track4EncryptedData" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Track4EncryptedData", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
		} 
		//		OPENED
		public virtual byte[] Track4Data
		{
			get
			{
				// Same two-step byte read. The buffer length comes from the first call, not from
				// any fixed track size.
				int propertyLen = GetPropertyByteArrayLen(JNIObjectInstance, "Track4Data");
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("Track4Data" , check);
				}
				byte[] propertyReturn = new byte[propertyLen];
				GetPropertyByteArray(JNIObjectInstance, "Track4Data", propertyReturn, propertyLen);
				check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("Track4Data" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Track4Data", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
		} 
		//		OPENED
		public virtual string CardType
		{
			get
			{
				// The full card type text is traced.
				System.Text.StringBuilder propertyReturn = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "CardType", propertyReturn, propertyReturn.Capacity );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("CardType" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CardType", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn.ToString() ;
			}
		} 
		//		OPENED
		public virtual bool CapTrackDataMasking
		{
			get
			{
				bool propertyReturn;
				// Read-only boolean, fetched through GetPropertyBool on every access.
				propertyReturn = GetPropertyBool(JNIObjectInstance, "CapTrackDataMasking" );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("CapTrackDataMasking" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapTrackDataMasking", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
		}
		//		OPENED
		public virtual string CardTypeList
		{
			get
			{
				// The full returned list text is traced.
				System.Text.StringBuilder propertyReturn = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "CardTypeList", propertyReturn, propertyReturn.Capacity );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("CardTypeList" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CardTypeList", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn.ToString() ;
			}
		} 
		//		OPENED
		public virtual bool DeviceAuthenticated
		{
			get
			{
				bool propertyReturn;
				// Read-only boolean. It reflects the Java object's current authentication state on
				// each call.
				propertyReturn = GetPropertyBool(JNIObjectInstance, "DeviceAuthenticated" );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("DeviceAuthenticated" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DeviceAuthenticated", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
		} 
		//		OPENED
		public virtual int Track1EncryptedDataLength
		{
			get
			{
				int propertyReturn;
				// Read-only int.
				propertyReturn = GetPropertyInt(JNIObjectInstance, "Track1EncryptedDataLength");
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("Track1EncryptedDataLength" , check);
				}

				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Track1EncryptedDataLength" , "Getting value of " + propertyReturn.ToString() );
				}
				return propertyReturn;
			}
		} 
		//		OPENED
		public virtual int CapPowerReporting
		{
			get
			{
				int propertyReturn;
				// Read-only int from the Java property.
				propertyReturn = GetPropertyInt(JNIObjectInstance, "CapPowerReporting" );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("CapPowerReporting" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapPowerReporting", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
		} 
		//		OPENED
		public virtual int PowerState
		{
			get
			{
				int propertyReturn;
				// Read fresh on every access.
				propertyReturn = GetPropertyInt(JNIObjectInstance, "PowerState");
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("PowerState" , check);
				}

				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PowerState" , "Getting value of " + propertyReturn.ToString() );
				}
				return propertyReturn;
			}
		} 
		//		OPENED
		public virtual string Title
		{
			get
			{
				// Logs only the length of the returned text.
				System.Text.StringBuilder propertyReturn = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "Title", propertyReturn , propertyReturn.Capacity );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("Title" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Title", "Getting Value Length of " + propertyReturn.ToString().Length);
				}
				return propertyReturn.ToString() ;
			}
		}  
		//		OPENED
		public virtual int CapDeviceAuthentication
		{
			get
			{
				int propertyReturn;
				// Read-only int capability value.
				propertyReturn = GetPropertyInt(JNIObjectInstance, "CapDeviceAuthentication" );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("CapDeviceAuthentication" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapDeviceAuthentication", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
		} 
		//		OPENED
		public virtual bool CapStatisticsReporting
		{
			get
			{
				bool propertyReturn;
				// Read-only boolean.
				propertyReturn = GetPropertyBool(JNIObjectInstance, "CapStatisticsReporting" );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("CapStatisticsReporting" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapStatisticsReporting", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
		} 
		//		OPENED
		public virtual bool AutoDisable
		{
			get
			{
				bool propertyReturn;
				// Settable boolean. A Java exception from the setter is traced under
				// "setAutoDisable".
				propertyReturn = GetPropertyBool(JNIObjectInstance, "AutoDisable" );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("AutoDisable" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "AutoDisable", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
			set
			{
				ClearException();
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "AutoDisable", "Set to " + value.ToString() );
				}
				SetPropertyBool(JNIObjectInstance, "AutoDisable", value );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("setAutoDisable" , check);
				}
			}
		} 
		//		OPENED
		public virtual byte[] Track1Data
		{
			get
			{
				// Two-step byte read. A zero length from Java yields an empty array rather than
				// null.
				int propertyLen = GetPropertyByteArrayLen(JNIObjectInstance, "Track1Data");
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("Track1Data" , check);
				}
				byte[] propertyReturn = new byte[propertyLen];
				GetPropertyByteArray(JNIObjectInstance, "Track1Data", propertyReturn, propertyLen);
				check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("Track1Data" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Track1Data", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
		} 
		//		OPENED
		public virtual byte[] Track3Data
		{
			get
			{
				// Same two-step byte read as Track1Data.
				int propertyLen = GetPropertyByteArrayLen(JNIObjectInstance, "Track3Data");
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("Track3Data" , check);
				}
				byte[] propertyReturn = new byte[propertyLen];
				GetPropertyByteArray(JNIObjectInstance, "Track3Data", propertyReturn, propertyLen);
				check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("Track3Data" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Track3Data", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
		} 
		//		OPENED
		public virtual int TracksToWrite
		{
			get
			{
				// Settable int. The setter writes the value as given, so any validation happens on
				// the Java side.
				int propertyReturn;
				propertyReturn = GetPropertyInt(JNIObjectInstance, "TracksToWrite");
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("TracksToWrite" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "TracksToWrite", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ; 
			}
			set
			{
				ClearException();
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "TracksToWrite", "Set to " + value.ToString() );
				}
				SetPropertyInt(JNIObjectInstance, "TracksToWrite", value );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("setTracksToWrite" , check);
				}
			}
		} 
		//		OPENED
		public virtual byte[] Track2EncryptedData
		{
			get
			{
				// Two-step byte read. The trace writes only the array's type name.
				int propertyLen = GetPropertyByteArrayLen(JNIObjectInstance, "Track2EncryptedData");
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("Track2EncryptedData" , check);
				}
				byte[] propertyReturn = new byte[propertyLen];
				GetPropertyByteArray(JNIObjectInstance, "Track2EncryptedData", propertyReturn, propertyLen);
				check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("Track2EncryptedData" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Track2EncryptedData", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
		} 
		//		OPENED
		public virtual int TracksToRead
		{
			get
			{
				// Settable int, handled like TracksToWrite.
				int propertyReturn;
				propertyReturn = GetPropertyInt(JNIObjectInstance, "TracksToRead");
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("TracksToRead" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "TracksToRead", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ; 
			}
			set
			{
				ClearException();
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "TracksToRead", "Set to " + value.ToString() );
				}
				SetPropertyInt(JNIObjectInstance, "TracksToRead", value );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("setTracksToRead" , check);
				}
			}
		} 
		//		OPENED
		public virtual int DeviceControlVersion
		{
			get
			{
				int propertyReturn;
				// Read-only int.
				propertyReturn = GetPropertyInt(JNIObjectInstance, "DeviceControlVersion");
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("DeviceControlVersion" , check);
				}

				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DeviceControlVersion" , "Getting value of " + propertyReturn.ToString() );
				}
				return propertyReturn;
			}
		} 
		//		OPENED
		public virtual string DeviceControlDescription
		{
			get
			{
				// Full text is traced.
				System.Text.StringBuilder propertyReturn = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "DeviceControlDescription", propertyReturn, propertyReturn.Capacity );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("DeviceControlDescription" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DeviceControlDescription", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn.ToString() ;
			}
		} 
		//		OPENED
		public virtual bool DecodeData
		{
			get
			{
				bool propertyReturn;
				// Settable boolean. The setter clears any pending exception before writing.
				propertyReturn = GetPropertyBool(JNIObjectInstance, "DecodeData" );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("DecodeData" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DecodeData", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
			set
			{
				ClearException();
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DecodeData", "Set to " + value.ToString() );
				}
				SetPropertyBool(JNIObjectInstance, "DecodeData", value );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("setDecodeData" , check);
				}
			}
		} 
		//		OPENED
		public virtual string MiddleInitial
		{
			get
			{
				// Only the text length is traced.
				System.Text.StringBuilder propertyReturn = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "MiddleInitial", propertyReturn, propertyReturn.Capacity );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("MiddleInitial" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "MiddleInitial", "Getting Value Length of " + propertyReturn.ToString().Length);
				}
				return propertyReturn.ToString() ;
			}
		}  
		//		OPENED
		public virtual bool CapUpdateStatistics
		{
			get
			{
				bool propertyReturn;
				// Read-only boolean.
				propertyReturn = GetPropertyBool(JNIObjectInstance, "CapUpdateStatistics" );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("CapUpdateStatistics" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapUpdateStatistics", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
		} 
		//		OPENED
		public virtual bool DataEventEnabled
		{
			get
			{
				bool propertyReturn;
				// Settable boolean. A refusal by Java is traced under "setDataEventEnabled" and
				// thrown.
				propertyReturn = GetPropertyBool(JNIObjectInstance, "DataEventEnabled");
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("DataEventEnabled" , check);
				}

				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DataEventEnabled" , "Getting value of " + propertyReturn.ToString() );
				}
				return propertyReturn;
			}
			set
			{
				ClearException();
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DataEventEnabled", "Set to " + value.ToString() );
				}
				SetPropertyBool(JNIObjectInstance , "DataEventEnabled" , value);
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("setDataEventEnabled" , check);
				}
			}
		} 
		//		OPENED
		public virtual byte[] Track2DiscretionaryData
		{
			get
			{
				// Two-step byte read, with a new array on each access.
				int propertyLen = GetPropertyByteArrayLen(JNIObjectInstance, "Track2DiscretionaryData");
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("Track2DiscretionaryData" , check);
				}
				byte[] propertyReturn = new byte[propertyLen];
				GetPropertyByteArray(JNIObjectInstance, "Track2DiscretionaryData", propertyReturn, propertyLen);
				check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("Track2DiscretionaryData" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Track2DiscretionaryData", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
		}
		//		OPENED
		public virtual bool CapTransmitSentinels
		{
			get
			{
				bool propertyReturn;
				// Read-only boolean.
				propertyReturn = GetPropertyBool(JNIObjectInstance, "CapTransmitSentinels" );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("CapTransmitSentinels" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapTransmitSentinels", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
		} 
		//		OPENED
		public virtual string CheckHealthText
		{
			get
			{
				// Full health text is traced.
				System.Text.StringBuilder propertyReturn = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "CheckHealthText", propertyReturn , propertyReturn.Capacity );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("CheckHealthText" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CheckHealthText", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn.ToString() ;
			}
		}
		//		OPENED
		public virtual byte[] CardAuthenticationData
		{
			get
			{
				// Two-step byte read. The array length comes from Java.
				int propertyLen = GetPropertyByteArrayLen(JNIObjectInstance, "CardAuthenticationData");
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("CardAuthenticationData" , check);
				}
				byte[] propertyReturn = new byte[propertyLen];
				GetPropertyByteArray(JNIObjectInstance, "CardAuthenticationData", propertyReturn, propertyLen);
				check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("CardAuthenticationData" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CardAuthenticationData", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
		} 
		//		OPENED
		public virtual int ErrorReportingType
		{
			get
			{
				int propertyReturn;
				// Settable int. The getter and setter map Java exceptions the same way.
				propertyReturn = GetPropertyInt(JNIObjectInstance, "ErrorReportingType" );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("ErrorReportingType" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ErrorReportingType", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
			set
			{
				ClearException();
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ErrorReportingType", "Set to " + value.ToString() );
				}
				SetPropertyInt(JNIObjectInstance, "ErrorReportingType", value );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("setErrorReportingType" , check);
				}
			}
		} 
		//		OPENED
		public virtual int DeviceServiceVersion
		{
			get
			{
				int propertyReturn;
				// Read-only int.
				propertyReturn = GetPropertyInt(JNIObjectInstance, "DeviceServiceVersion");
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("DeviceServiceVersion" , check);
				}

				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DeviceServiceVersion" , "Getting value of " + propertyReturn.ToString() );
				}
				return propertyReturn;
			}
		} 
		//		OPENED
		public virtual int CardAuthenticationDataLength
		{
			get
			{
				int propertyReturn;
				// Read-only int, independent of the byte read in CardAuthenticationData.
				propertyReturn = GetPropertyInt(JNIObjectInstance, "CardAuthenticationDataLength" );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("CardAuthenticationDataLength" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CardAuthenticationDataLength", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
		} 
		//		OPENED
		public virtual bool CapUpdateFirmware
		{
			get
			{
				bool propertyReturn;
				// Read-only boolean.
				propertyReturn = GetPropertyBool(JNIObjectInstance, "CapUpdateFirmware" );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("CapUpdateFirmware" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapUpdateFirmware", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
		} 
		//		OPENED
		public virtual bool TransmitSentinels
		{
			get
			{
				bool propertyReturn;
				// Settable boolean with the usual clear, set and check order.
				propertyReturn = GetPropertyBool(JNIObjectInstance, "TransmitSentinels" );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("TransmitSentinels" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "TransmitSentinels", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
			set
			{
				ClearException();
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "TransmitSentinels", "Set to " + value.ToString() );
				}
				SetPropertyBool(JNIObjectInstance, "TransmitSentinels", value );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("setTransmitSentinels" , check);
				}
			}
		} 
		//		OPENED
		public virtual string ExpirationDate
		{
			get
			{
				// Only the length of the returned text is traced.
				System.Text.StringBuilder propertyReturn = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "ExpirationDate", propertyReturn , propertyReturn.Capacity ); 
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("ExpirationDate" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ExpirationDate", "Getting Value Length of " + propertyReturn.ToString().Length);
				}
				return propertyReturn.ToString() ;
			}
		}
		//		OPENED
		public virtual int CapDataEncryption
		{
			get
			{
				int propertyReturn;
				// Read-only int.
				propertyReturn = GetPropertyInt(JNIObjectInstance, "CapDataEncryption" );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("CapDataEncryption" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapDataEncryption", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
		} 
		//		OPENED
		public virtual string CapCardAuthentication
		{
			get
			{
				// Although it is a capability, this one is read as text through the
				// 65536-character buffer, and the full text is traced.
				System.Text.StringBuilder propertyReturn = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "CapCardAuthentication", propertyReturn, propertyReturn.Capacity );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("CapCardAuthentication" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapCardAuthentication", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn.ToString() ;
			}
		}
		//		OPENED
		public virtual string PhysicalDeviceName
		{
			get
			{
				// Full name text is traced.
				System.Text.StringBuilder propertyReturn = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "PhysicalDeviceName", propertyReturn , propertyReturn.Capacity );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("PhysicalDeviceName" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PhysicalDeviceName", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn.ToString() ;
			}
		} 
		//		OPENED
		public virtual string PhysicalDeviceDescription
		{
			get
			{
				// Full description text is traced.
				System.Text.StringBuilder propertyReturn = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "PhysicalDeviceDescription", propertyReturn, propertyReturn.Capacity );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("PhysicalDeviceDescription" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PhysicalDeviceDescription", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn.ToString() ;
			}
		} 
		//		OPENED
		public virtual int EncodingMaxLength
		{
			get
			{
				int propertyReturn;
				// Read-only int.
				propertyReturn = GetPropertyInt(JNIObjectInstance, "EncodingMaxLength" );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("EncodingMaxLength" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "EncodingMaxLength", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
		}
		//		OPENED
		public virtual byte[] Track1EncryptedData
		{
			get
			{
				// Two-step byte read, like the other encrypted track properties.
				int propertyLen = GetPropertyByteArrayLen(JNIObjectInstance, "Track1EncryptedData");
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("Track1EncryptedData" , check);
				}
				byte[] propertyReturn = new byte[propertyLen];
				GetPropertyByteArray(JNIObjectInstance, "Track1EncryptedData", propertyReturn, propertyLen);
				check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("Track1EncryptedData" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Track1EncryptedData", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
		} 
		//		OPENED
		public virtual int DataEncryptionAlgorithm
		{
			get
			{
				// Settable int. The setter traces and writes the value, then checks for a Java
				// exception.
				int propertyReturn;
				propertyReturn = GetPropertyInt(JNIObjectInstance, "DataEncryptionAlgorithm" );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("DataEncryptionAlgorithm" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DataEncryptionAlgorithm", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
			set
			{
				ClearException();
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DataEncryptionAlgorithm", "Set to " + value.ToString() );
				}
				SetPropertyInt(JNIObjectInstance, "DataEncryptionAlgorithm", value );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("setDataEncryptionAlgorithm" , check);
				}
			}
		} 
		//		OPENED
		public virtual int DeviceAuthenticationProtocol
		{
			get
			{
				// Read-only int.
				int propertyReturn;
				propertyReturn = GetPropertyInt(JNIObjectInstance, "DeviceAuthenticationProtocol" );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("DeviceAuthenticationProtocol" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DeviceAuthenticationProtocol", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
		} 
		//		OPENED
		public virtual bool CapJISTwo
		{
			get
			{
				// Read-only boolean, the last of the forwarded properties.
				bool propertyReturn;
				propertyReturn = GetPropertyBool(JNIObjectInstance, "CapJISTwo" );
				UIntPtr check = ExceptionOccurred();
				if (check.ToUInt64() != 0) 
				{					       
					handleException("CapJISTwo" , check);
				}
				if (traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapJISTwo", "Getting value of " + propertyReturn.ToString());
				}
				return propertyReturn ;
			}
		}
		#endregion Properties
		#endregion Methods & Properties
	}
}
