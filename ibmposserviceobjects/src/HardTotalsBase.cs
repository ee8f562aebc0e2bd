using Logger = ibm.pos.serviceobjects.SOTraceLogger;
using System;

namespace ibm.pos.serviceobjects
{
	/// <summary>Manages saving and retrieving totals.</summary>
	/// <remarks>
	/// <para> The HardTotals Device allows an Application to save the internal system totals of a retail terminal for later retrieval. </para>
	/// <para> This feature is useful in the event that a terminal becomes disabled.  In this case, using this device, the totals can be quickly retrieved from a configurable storage location.</para>
	/// <para> This device also provides the methods and properties to read, write, create, delete, etc. a file in the storage location. </para>
	/// </remarks>
	public class HardTotalsBase: System.MarshalByRefObject
	{	
		protected nuint					JNIObjectInstance;		// jt4tp.jar Object Instance
		protected nuint					JNIEventInterface;		// GeneralEventListener Object Instance
		protected SOTraceLogger			traceLogger;			// trace logger
		protected int					_proxyprocessid;		// process id for automatically closing the session
		protected System.Threading.Thread		jniHolderThread;		// jni holder thread	
		/// <summary>
		/// The bridge keeps only a raw function pointer, so this field must keep the delegate
		/// reachable until the listener is removed; otherwise the garbage collector could free it
		/// while Java can still call back.
		/// </summary>
		protected ibm.pos.serviceobjects.events.JNI.StatusUpdateEventJNIDelegate	statusUpdateEventJNIDelegate;	// kept alive while registered with the bridge
		/// <summary>
		/// This is held for the same reason as the status delegate: a collected delegate would
		/// leave the bridge calling through a dead pointer.
		/// </summary>
		protected ibm.pos.serviceobjects.events.JNI.DirectIOEventJNIDelegate		directIOEventJNIDelegate;		// kept alive while registered with the bridge
		
		//=====================================
		//Native Interface Delegate Declarations Start
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern bool InitializeJVM([System.Runtime.InteropServices.In] string  ClassPath,[System.Runtime.InteropServices.In] string  LibraryPath);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern bool DestroyJavaVM();
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern void ClearException();
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern bool ExceptionCheck();
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern nuint FindClass ([System.Runtime.InteropServices.In] string szClassName);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern nuint GetObjectClass([System.Runtime.InteropServices.In] nuint pObject);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern bool GetPropertyBool ( [System.Runtime.InteropServices.In] nuint pObject,  [System.Runtime.InteropServices.In] string szProperty );
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern void SetPropertyBool([System.Runtime.InteropServices.In] nuint pObject, [System.Runtime.InteropServices.In] string szProperty, [System.Runtime.InteropServices.In] bool bValue );
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern byte GetPropertyByte ( [System.Runtime.InteropServices.In] nuint pObject,  [System.Runtime.InteropServices.In] string szProperty );
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern int GetPropertyInt ( [System.Runtime.InteropServices.In] nuint pObject,  [System.Runtime.InteropServices.In] string szProperty );
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern long GetPropertyLong ( [System.Runtime.InteropServices.In] nuint pObject,  [System.Runtime.InteropServices.In] string szProperty );
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern void SetPropertyInt([System.Runtime.InteropServices.In] nuint pObject, [System.Runtime.InteropServices.In] string szProperty, [System.Runtime.InteropServices.In] int nValue );
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern void SetPropertyLong([System.Runtime.InteropServices.In] nuint pObject, [System.Runtime.InteropServices.In] string szProperty, [System.Runtime.InteropServices.In] long nValue );		
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern nuint NewDeviceClass ( [System.Runtime.InteropServices.In] string szClassName );
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern nuint NewClassInstance ( [System.Runtime.InteropServices.In] string szClassName, [System.Runtime.InteropServices.In] string szConstructorSignature, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] ibm.pos.serviceobjects.JNI.jvalue[]  args );
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern void GetPropertyString ( [System.Runtime.InteropServices.In] nuint pObject, [System.Runtime.InteropServices.In] string szProperty, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] System.Text.StringBuilder szValue, [System.Runtime.InteropServices.In] int nSize );
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern void SetPropertyString ( [System.Runtime.InteropServices.In] nuint pObject, [System.Runtime.InteropServices.In] string szProperty, [System.Runtime.InteropServices.In] string szValue );
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern void CallVoidMethod ( [System.Runtime.InteropServices.In] nuint pObject, [System.Runtime.InteropServices.In] nuint mid, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] ibm.pos.serviceobjects.JNI.jvalue[] jValues ); 
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern nuint CallToStringMethod ( [System.Runtime.InteropServices.In] nuint pObject ); 
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern nuint NewStringUTF ( [System.Runtime.InteropServices.In] string szText );
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern void DeleteLocalReference ( [System.Runtime.InteropServices.In] nuint pObject );
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern nuint NewIntArray ( [System.Runtime.InteropServices.In] int nSize );
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern nuint NewByteArray ( [System.Runtime.InteropServices.In] int nSize );
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern int GetArrayLength ( [System.Runtime.InteropServices.In] nuint pObject );
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern nuint GetMethodID ( [System.Runtime.InteropServices.In] nuint pObject, [System.Runtime.InteropServices.In] string szMethod, [System.Runtime.InteropServices.In] string szDescriptor ); 	
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern nuint ExceptionOccurred ();
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern void SetIntArrayRegion([System.Runtime.InteropServices.In] nuint pObject, [System.Runtime.InteropServices.In] int nStart, [System.Runtime.InteropServices.In] int nLength, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] int[] pBuffer );
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern void SetByteArrayRegion([System.Runtime.InteropServices.In] nuint pObject, [System.Runtime.InteropServices.In] int nStart, [System.Runtime.InteropServices.In] int nLength, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] byte[] pBuffer );
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern nuint NewObjectArray ( [System.Runtime.InteropServices.In] int nSize, [System.Runtime.InteropServices.In] nuint pElementType, [System.Runtime.InteropServices.In] nuint pInitializedClass );
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern void SetObjectArrayElement ( [System.Runtime.InteropServices.In] nuint pObjectArray, [System.Runtime.InteropServices.In] int nIndex, [System.Runtime.InteropServices.In] nuint pObject );
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern nuint GetObjectArrayElement ( [System.Runtime.InteropServices.In] nuint pObjectArray, [System.Runtime.InteropServices.In] int nIndex );
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern nint GetStringUTFChars([System.Runtime.InteropServices.In] nuint pString, ref int mustRelease);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern nint GetIntArrayElements([System.Runtime.InteropServices.In] nuint pIntArry, ref int mustRelease);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern nint GetByteArrayElements([System.Runtime.InteropServices.In] nuint pIntArry, ref int mustRelease);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern void ReleaseIntArrayElements([System.Runtime.InteropServices.In] nuint pArray, nint pElements, [System.Runtime.InteropServices.In] int nMode);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern void ReleaseByteArrayElements([System.Runtime.InteropServices.In] nuint pArray, nint pElements, [System.Runtime.InteropServices.In] int nMode);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern void ReleaseStringUTFChars([System.Runtime.InteropServices.In] nuint pString, [System.Runtime.InteropServices.In] nint utf);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern void SetDataEventJNIDelegate ( [System.Runtime.InteropServices.In] nuint pObject, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] ibm.pos.serviceobjects.events.JNI.DataEventJNIDelegate        lpDelegate );
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern void SetStatusUpdateEventJNIDelegate ( [System.Runtime.InteropServices.In] nuint pObject, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] ibm.pos.serviceobjects.events.JNI.StatusUpdateEventJNIDelegate  lpDelegate );
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern void SetErrorEventJNIDelegate ( [System.Runtime.InteropServices.In] nuint pObject, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] ibm.pos.serviceobjects.events.JNI.ErrorEventJNIDelegate         lpDelegate );
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern void SetOutputCompleteEventJNIDelegate ( [System.Runtime.InteropServices.In] nuint pObject, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] ibm.pos.serviceobjects.events.JNI.OutputCompleteEventJNIDelegate lpDelegate );
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern void SetDirectIOEventJNIDelegate ( [System.Runtime.InteropServices.In] nuint pObject, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] ibm.pos.serviceobjects.events.JNI.DirectIOEventJNIDelegate       lpDelegate );
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern int GetPropertyByteArrayLen ( [System.Runtime.InteropServices.In] nuint pObject, [System.Runtime.InteropServices.In] string szProperty );
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern void GetPropertyByteArray ( [System.Runtime.InteropServices.In] nuint pObject, [System.Runtime.InteropServices.In] string szProperty, [System.Runtime.InteropServices.Out] byte[] pByte, [System.Runtime.InteropServices.In] int Size );
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern int GetPropertyIntArrayLen ( [System.Runtime.InteropServices.In] nuint pObject, [System.Runtime.InteropServices.In] string szProperty );
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern void GetPropertyIntArray ( [System.Runtime.InteropServices.In] nuint pObject, [System.Runtime.InteropServices.In] string szProperty, [System.Runtime.InteropServices.Out] int[] pByte, [System.Runtime.InteropServices.In] int Size );
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] static extern void GetStackTrace ( [System.Runtime.InteropServices.In] nuint pThrowable, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] System.Text.StringBuilder szValue, [System.Runtime.InteropServices.In] int nSize );	
		//Native Interface Delegate Declarations End
		//=====================================
		
		/// <summary>
		/// Generic Constructor for the device
		/// </summary>
		public HardTotalsBase()
		{
			// The logger is created before the thread starts because ThreadMethod writes to it
			// straight away.
			traceLogger  = new SOTraceLogger();
			
			// Create Thread to store JNI Instances simulated-static
			jniHolderThread = new System.Threading.Thread(new System.Threading.ThreadStart(ThreadMethod));
			// A background thread does not keep the process alive when the device is never closed.
			jniHolderThread.IsBackground = true;
			// Every JNI object used by this instance is created on this thread, so it must be
			// running before any member touches JNIObjectInstance.
			jniHolderThread.Start();

			// Wait until the thread has completed its initialization
			threadReadyEvent.WaitOne(); 
		}
		
		/// <summary>
		///	Function that executes on the jniHolder thread. It serves the purpose of creating and storing all 
		///	JNI objects. This is done because all calls to jni must be made from a single thread context.
		/// </summary>
		protected virtual void ThreadMethod()
		{	
				//=====================================
				//Object Instance Declaration Start
				JNIObjectInstance				= NewDeviceClass( "jpos/HardTotals" );
				// This is the Java listener object that forwards events into the two delegates set
				// below. Both are registered on it before it is handed to the device.
				JNIEventInterface				= NewDeviceClass( "GeneralEventListener" );
				//Object Instance Declaration End
				//=====================================
				
				// Get the device proxy base and generate unique id token for tracelogger.
				((Logger) traceLogger).InitializeTrace("HardTotals", string.Empty);
				
				// This single-slot array is reused for all four add and remove calls, so slot 0
				// must still hold JNIEventInterface when the remove calls run.
				ibm.pos.serviceobjects.JNI.jvalue[] ThreadMethodLocalArgs = new ibm.pos.serviceobjects.JNI.jvalue[1];

				//=====================================
				//Set Event Delegate Start
				
				//=====================================
				//Initialize delegates
				statusUpdateEventJNIDelegate = new ibm.pos.serviceobjects.events.JNI.StatusUpdateEventJNIDelegate(StatusUpdateEventJNIDelegate);
				//SetStatusUpdateEvent Start
				SetStatusUpdateEventJNIDelegate ( JNIEventInterface, statusUpdateEventJNIDelegate );
				
				// The listener object is passed as the one reference argument that matches the
				// descriptor "(Ljpos/events/StatusUpdateListener;)V".
				ThreadMethodLocalArgs[0].l = JNIEventInterface;
				// This receives the pending Java throwable, or zero when the call completed
				// cleanly.
				System.UIntPtr ThreadMethodLocalResult;

				// The method ID is looked up by name and descriptor each time. A change to the
				// Java signature makes this lookup fail rather than the call.
				System.UIntPtr	ThreadMethodLocalMethodID = GetMethodID(JNIObjectInstance,"addStatusUpdateListener", "(Ljpos/events/StatusUpdateListener;)V");
						
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling addStatusUpdateListener");
				}
	
				//Call JNI Method
				CallVoidMethod(JNIObjectInstance,ThreadMethodLocalMethodID,ThreadMethodLocalArgs );

				//Check For Exception
				ThreadMethodLocalResult = ExceptionOccurred ();
				// A failed registration is only traced, never thrown, so the constructor still
				// completes and the device simply delivers no status events.
				if( ThreadMethodLocalResult.ToUInt64() != (0) )
				{
					if( traceLogger.isActive() )
					{
						traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addStatusUpdateListener");
					}
					ClearException();
				}

				//Initialize delegates
				directIOEventJNIDelegate = new ibm.pos.serviceobjects.events.JNI.DirectIOEventJNIDelegate(DirectIOEventJNIDelegate);
				//SetDirectIOEvent Start
				SetDirectIOEventJNIDelegate ( JNIEventInterface, directIOEventJNIDelegate );
				
				// Slot 0 is set again to the same listener. The remove calls later rely on this
				// value staying in place.
				ThreadMethodLocalArgs[0].l = JNIEventInterface;

				// The DirectIO listener uses the same Java object as the status listener, so one
				// removal does not detach the other.
				ThreadMethodLocalMethodID = GetMethodID(JNIObjectInstance,"addDirectIOListener", "(Ljpos/events/DirectIOListener;)V");
						
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling addDirectIOListener");
				}
	
				//Call JNI Method
				CallVoidMethod(JNIObjectInstance,ThreadMethodLocalMethodID,ThreadMethodLocalArgs );

				//Check For Exception
				ThreadMethodLocalResult = ExceptionOccurred ();
				// As with the status listener, a failure here is only logged and construction
				// carries on.
				if( ThreadMethodLocalResult.ToUInt64() != (0) )
				{
					if( traceLogger.isActive() )
					{
						traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addDirectIOListener");
					}
					ClearException();
				}

				//Release our hold on the FileIO Mutex File
				((Logger) traceLogger).ReleaseListener();			

				// Unlock the Waiting Thread
				threadReadyEvent.Set();
				
				// Wait to be notified to exit
				exitThreadEvent.WaitOne();
				
				// Execution reaches this point only after close() or the finalizer has set
				// exitThreadEvent.
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Entering...");
				}
				
				//=====================================
				//Finalize Event Start
				System.Threading.Thread.Sleep(2000);

				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "Waiting 2 Seconds ...");
				}
				//removeStatusUpdateListener
				ThreadMethodLocalMethodID = GetMethodID(JNIObjectInstance,"removeStatusUpdateListener", "(Ljpos/events/StatusUpdateListener;)V");
				
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling removeStatusUpdateListener");
				}

				//Call JNI Method
				CallVoidMethod(JNIObjectInstance,ThreadMethodLocalMethodID,ThreadMethodLocalArgs );

				//Check For Exception
				ThreadMethodLocalResult = ExceptionOccurred ();
				// Removal failures are logged only; teardown continues so that the references are
				// still released.
				if( ThreadMethodLocalResult.ToUInt64() != (0) )
				{
					if( traceLogger.isActive() )
					{
						traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeStatusUpdateListener");
					}
					ClearException();
				}
				
				//removeDirectIOListener
				ThreadMethodLocalMethodID = GetMethodID(JNIObjectInstance,"removeDirectIOListener", "(Ljpos/events/DirectIOListener;)V");
				
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling removeDirectIOListener");
				}

				//Call JNI Method
				CallVoidMethod(JNIObjectInstance,ThreadMethodLocalMethodID,ThreadMethodLocalArgs );

				//Check For Exception
				ThreadMethodLocalResult = ExceptionOccurred ();
				// This failure is logged only, so the reference cleanup after it still runs.
				if( ThreadMethodLocalResult.ToUInt64() != (0) )
				{
					if( traceLogger.isActive() )
					{
						traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeDirectIOListener");
					}
					ClearException();
				}

				//==============================

				//=====================================
				//Delete Local Reference Start
				DeleteLocalReference( JNIEventInterface );
				// After this call JNIObjectInstance is a dangling handle until open or close starts
				// a new holder thread.
				DeleteLocalReference( JNIObjectInstance );
				//Delete Local Reference End
				//=====================================
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Exit ");
				}
		} //End Thread Function

		/// <summary> 
		/// True if the device is not connected
		/// </summary>
		protected bool	deviceIsClosed	= true;

		/// <summary> 
		/// A flag indicating the started thread is ready to acceptor interact with
		/// </summary>
		protected System.Threading.ManualResetEvent threadReadyEvent = new System.Threading.ManualResetEvent(false);
		
		/// <summary>
		/// A flag indicating the started thread should be stopped
		/// </summary>
		protected System.Threading.ManualResetEvent exitThreadEvent = new System.Threading.ManualResetEvent(false);
		
		/// <summary> 
		/// A Handler to allow the client Application to respond to Error Events and possibly Re-enable the DataEventEnabled Property. 
		/// </summary>
		protected System.Threading.AutoResetEvent ErrorResponseWaitHandler = new System.Threading.AutoResetEvent(false);
		
		/// <summary>
		/// Destructor for the device
		/// </summary>
		~HardTotalsBase()
		{	
			// The finalizer closes the device only if it is still open. This stops an instance
			// that the application dropped from leaving the device open.
			if (!deviceIsClosed)
			{
				// A POS failure during close in the finalizer is swallowed, because throwing from
				// a finalizer would take down the process.
				try
				{
					// Try to close Physical Device
					close();
				}
				catch(ibm.pos.serviceobjects.exceptions.PointOfServiceException)
				{
				}
				catch(Exception e)
				{					
					if( traceLogger.isActive() )
					{
						traceLogger.Write(System.Diagnostics.TraceLevel.Error, "~HardTotals", " - Exception Occurred - " + e.Message + "\n" + e.StackTrace);
					}
				}
				// This is set even when close() threw, so the holder thread is never left waiting
				// for ever.
				try
				{
					// Unlock the Waiting Thread
					exitThreadEvent.Set();					
				}
				catch(Exception e)
				{					
					if( traceLogger.isActive() )
					{
						traceLogger.Write(System.Diagnostics.TraceLevel.Error, "~HardTotals", " - Exception Occurred - " + e.Message + "\n" + e.StackTrace);
					}
				}
			}
		}
		

		/// <summary>
		/// Raised when the power of the device changes. 
		/// </summary>
		public event ibm.pos.serviceobjects.events.StatusUpdateEvent	statusUpdateEvents;
		/// <summary>
		/// Occurs when a DirectIO event from the device is received by the Control. 
		/// </summary>
		public event ibm.pos.serviceobjects.events.DirectIOEvent	directIOEvents;
		//========================================================
		//	Event Delegates Start
		//========================================================
		protected virtual void StatusUpdateEventJNIDelegate( System.Int32 status )
		{
			// The callback arrives from native code, so nothing may escape it. Every exception is
			// traced and dropped here.
			try
			{
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", "(" + status.ToString() + ")");
				}
			
				
				ibm.pos.serviceobjects.events.StatusUpdateEventArgs Args = new ibm.pos.serviceobjects.events.StatusUpdateEventArgs(status);
			
				// With no subscriber the event field is null and this call throws. The catch below
				// turns that into a trace line and the event is lost.
				statusUpdateEvents(this, Args);
			}
			catch(System.Exception e)
			{
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", 
						String.Format("Exception occured on StatusUpdateEvent {0}\nException Type: {1}\nException Message:{2}",
						status.ToString(),e.GetType().ToString(),e.Message)); 
				}
				// Returning here skips the "successfully sent" trace, so that line appears only
				// when every handler ran without throwing.
				return;
			}   
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", 
					String.Format("StatusUpdateEvent {0} was succesfully sent.",
					status.ToString())); 
			}

		}
		/// <summary>
		/// This runs on the bridge's callback thread. Its arguments follow the DirectIO event
		/// layout of event number, data and a string.
		/// </summary>
		protected virtual void DirectIOEventJNIDelegate( System.Int32 eventNumber, System.Int32 data, System.String blob )
		{
			try
			{
				if( traceLogger.isActive() )
				{
					// The string content is left out of the trace on purpose; only the two numbers
					// are logged.
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DirectIOEventJNIDelegate", "(" + eventNumber.ToString() + ", " + data.ToString()  + ", string)");
				}
			
				
				ibm.pos.serviceobjects.events.DirectIOEventArgs Args = new ibm.pos.serviceobjects.events.DirectIOEventArgs(eventNumber, data, blob);
			
				// With no subscriber this throws, and the exception is caught and traced like any
				// handler failure.
				directIOEvents(this, Args);
			}
			catch(System.Exception e)
			{
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DirectIOEventJNIDelegate", 
						String.Format("Exception occured on DirectIOEvent {0},{1},{2}\nException Type: {3}\nException Message:{4}",
						eventNumber.ToString(),data.ToString(),"string",e.GetType().ToString(),e.Message)); 
				}
				// An exception from any handler stops later handlers from running and skips the
				// success trace.
				return;
			}   
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DirectIOEventJNIDelegate", 
					String.Format("DirectIOEvent {0},{1},{2} was succesfully sent.",
					eventNumber.ToString(),data.ToString(),"string")); 
			}

		}
		//========================================================
		//	Event Delegates End
		//========================================================
		

		//========================================================
		//	HardTotals Methods/Properties Start
		//========================================================
		/// <summary>
		///	This method returns device statistics.
		/// </summary>
		/// 
		/// <param name="arg1">   
		/// A list of device statistics of interest, specified as named fields delimited by blanks. 
		/// Statistics will be returned in the same format as UpdateStatistics statistics parameter. 
		/// An empty string will result in retrieving all of the device statistics.
		/// </param>
		///
		/// <param name="resultCode">   The returned result code for the operation. </param>
		///
		/// <param name="extResultCode">   
		/// The returned extended result code for the operation. When resultCode is JPOS_E_EXTENDED, 
		/// extResultCode is set to a vendor-specific extended result code.
		/// </param>
		///
		/// <return> 
		/// true if the returning information has succeeded otherwise it is false
		/// </return>
		///
		/// <exception cref="ibm.pos.serviceobjects.exceptions.PointOfServiceException">				
		/// This exception exposes result codes which may be the result of the following cases:
		///
		/// E_ILLEGAL, 
		/// E_DISABLED, 
		/// E_FAILURE, 
		/// E_FAILURE, 
		/// E_NOEXIST, 
		/// E_OFFLINE, 
		/// E_FAILURE, 
		/// E_EXTENDED, 
		/// E_BUSY 
		/// </exception>

		public virtual bool retrieveStatistics ( ref System.String arg1, ref System.Int32 resultCode, ref System.Int32 extResultCode )
		{
			// This clears any pending Java exception first, so the ExceptionOccurred check after
			// the call reports only this call's failure.
			ClearException(); //clear any pending exceptions. This has been added because certain JNI exceptions can cause the internal state of the JVM to be invalid.
			ibm.pos.serviceobjects.JNI.jvalue[] ThreadMethodLocalArgs = new ibm.pos.serviceobjects.JNI.jvalue[1];
			
			// A one-element String[] is used as an in/out holder, because Java cannot hand back a
			// new String through a plain argument.
			System.UIntPtr	ThreadMethodLocalStringClass = FindClass("java/lang/String");
			// The empty string only fills the array's initial element; line 421 replaces it with
			// the caller's text.
			System.UIntPtr	ThreadMethodLocalInitialElement = NewStringUTF("");
			System.Int32 ThreadMethodLocalIsCopy = (int) 0;
			// This array is both the argument and the place where the Java side writes its result
			// into element 0.
			ThreadMethodLocalArgs[0].l = NewObjectArray(1, ThreadMethodLocalStringClass, ThreadMethodLocalInitialElement);
			DeleteLocalReference(ThreadMethodLocalInitialElement);
			System.UIntPtr	ThreadMethodLocalargs1 = NewStringUTF(arg1);
			// Element 0 is overwritten with the caller's query. The empty initial string stays as
			// its own local reference and is not deleted below.
			SetObjectArrayElement(ThreadMethodLocalArgs[0].l, 0, ThreadMethodLocalargs1);

			System.UIntPtr	ThreadMethodLocalmethodID  = GetMethodID(JNIObjectInstance,"retrieveStatistics", "([Ljava/lang/String;)V");

			// Call the device to perform the method
			CallVoidMethod(JNIObjectInstance,ThreadMethodLocalmethodID,ThreadMethodLocalArgs );

			// Check for exceptions that may have been thrown
			System.UIntPtr ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
			ClearException ();

			// The result is read back before the exception check, so arg1 is overwritten even when
			// the call failed.
			System.UIntPtr	ThreadMethodLocalobject8 = GetObjectArrayElement(ThreadMethodLocalArgs[0].l, 0);
			// Passing the flag by ref lets the bridge report whether it returned a copy, which
			// decides whether a release is needed.
			System.IntPtr ThreadMethodLocalrArrayPtr1result = GetStringUTFChars(ThreadMethodLocalobject8,ref ThreadMethodLocalIsCopy);
			// The bytes are decoded as ANSI. Characters outside ASCII may come back changed.
			System.String ThreadMethodLocalresultString1result = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ThreadMethodLocalrArrayPtr1result);
			arg1 			= ThreadMethodLocalresultString1result;
			// The chars are released only when the bridge reported a copy, as the flag-setting
			// rule above requires.
			if( 1 == ThreadMethodLocalIsCopy) { ReleaseStringUTFChars(ThreadMethodLocalobject8,ThreadMethodLocalrArrayPtr1result); }
			DeleteLocalReference(ThreadMethodLocalobject8);
			DeleteLocalReference(ThreadMethodLocalargs1);
			// The array reference is deleted last, because element 0 was read from it above.
			DeleteLocalReference(ThreadMethodLocalArgs[0].l);

			// Unlike the other methods, this one reports failure through its return value and ref
			// codes instead of letting the exception leave.
			if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0) )
			{
				// handleException always throws. The catch turns that throw into the error code
				// pair, for example (ErrorCode, ErrorCodeExtended) into resultCode and
				// extResultCode.
				try
				{
					handleException("retrieveStatistics",ThreadMethodLocalCheckForExceptions);
				}
				catch(ibm.pos.serviceobjects.exceptions.PointOfServiceException POSExceptionInstance)
				{
					resultCode			= POSExceptionInstance.ErrorCode;
					extResultCode		= POSExceptionInstance.ErrorCodeExtended;
					// On failure the method returns false and the exit trace is skipped.
					return false;
				}
			}
			
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "retrieveStatistics", "(" + arg1 + ") - Exit ");
			}

			//Success Return
			return true; 
		}
		/// <summary>
		///	This method writes a block of data to a file starting at the current file pointer position.
		/// </summary>
		/// 
		/// <param name="arg1">   
		/// The handle of the open file, obtained in a previous call to Create or Open. 
		/// </param>
		/// 
		/// <param name="arg2">   The buffer containing the record or block of data to be written. </param>
		/// 
		/// <param name="arg3">   The offset of the start of the data block in the buffer array. </param>
		/// 
		/// <param name="arg4">   The number of Bytes in the block that is to be written. </param>
		///
		/// <return> 
		/// void None
		/// </return>
		///
		/// <exception cref="ibm.pos.serviceobjects.exceptions.PointOfServiceException">				
		/// This exception exposes result codes which may be the result of the following cases:
		///
		/// E_ILLEGAL, 
		/// E_DISABLED, 
		/// E_FAILURE 
		/// E_FAILURE, 
		/// E_NOEXIST, 
		/// E_OFFLINE, 
		/// E_FAILURE, 
		/// E_EXTENDED, 
		/// E_BUSY 
		/// </exception>

		public virtual void write ( System.Int32 arg1, System.Byte[] arg2, System.Int32 arg3, System.Int32 arg4 )
		{
			// There are four slots in the order of "(I[BII)V": handle, byte array, offset and
			// count.
			ibm.pos.serviceobjects.JNI.jvalue[] ThreadMethodLocalArgs = new ibm.pos.serviceobjects.JNI.jvalue[4];
			
			System.UIntPtr	ThreadMethodLocalargs2;
			// The whole caller buffer is copied to Java, not just the arg3..arg3+arg4 slice. The
			// offset and count are passed through for the Java side to apply.
			ThreadMethodLocalargs2 = NewByteArray(arg2.Length);
			// An empty arg2 produces a zero-length Java array; a null arg2 throws before any JNI
			// call is made.
			SetByteArrayRegion( ThreadMethodLocalargs2, 0, arg2.Length, arg2 );
			System.Int32 ThreadMethodLocalIsCopy = (int) 0;
			System.IntPtr ThreadMethodLocalrArrayPtr2 = new System.IntPtr();
			// In this method the clear comes after the array is built, so only exceptions raised
			// from here on are seen by the check below.
			ClearException(); //clear any pending exceptions. This has been added because certain JNI exceptions can cause the internal state of the JVM to be invalid.
			System.UIntPtr	ThreadMethodLocalmethodID  = GetMethodID(JNIObjectInstance,"write", "(I[BII)V");
			System.UIntPtr ThreadMethodLocalCheckForExceptions;

			ThreadMethodLocalArgs[0].i = arg1;
			ThreadMethodLocalArgs[1].l = ThreadMethodLocalargs2;
			ThreadMethodLocalArgs[2].i = arg3;
			ThreadMethodLocalArgs[3].i = arg4;

				
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "write", "(" + ThreadMethodLocalArgs[0].i.ToString() +  ", " + ThreadMethodLocalArgs[1].l.ToString() +  ", " + ThreadMethodLocalArgs[2].i.ToString() +  ", " + ThreadMethodLocalArgs[3].i.ToString()+ ") - Entry ");
			}

			// Call the device to perform the method
			CallVoidMethod(JNIObjectInstance,ThreadMethodLocalmethodID,ThreadMethodLocalArgs );

			// Check for exceptions that may have been thrown
			ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
			// handleException always throws. The local array is deleted first because nothing
			// after the throw would release it.
			if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
			{
				DeleteLocalReference( ThreadMethodLocalargs2);
				handleException("write",ThreadMethodLocalCheckForExceptions);
			}

			// The flag is reset before the call because the bridge writes it to report whether a
			// copy was made.
			ThreadMethodLocalIsCopy = 0;
			ThreadMethodLocalrArrayPtr2 = GetByteArrayElements(ThreadMethodLocalargs2,ref ThreadMethodLocalIsCopy);
			// The full Java array is copied back over arg2, so the caller sees any change the
			// device made to the buffer.
			System.Runtime.InteropServices.Marshal.Copy(ThreadMethodLocalrArrayPtr2,arg2,0,arg2.Length );
			// Mode 0 copies back and frees the copy. It is used only when the bridge reported one.
			if( 1 == ThreadMethodLocalIsCopy) { ReleaseByteArrayElements(ThreadMethodLocalargs2,ThreadMethodLocalrArrayPtr2,0); }

			DeleteLocalReference(ThreadMethodLocalargs2);
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "write", "(" + ThreadMethodLocalArgs[0].i.ToString() +  ", " + ThreadMethodLocalArgs[1].l.ToString() +  ", " + ThreadMethodLocalArgs[2].i.ToString() +  ", " + ThreadMethodLocalArgs[3].i.ToString()+ ") - Exit ");
			}

			return ;
			
		}
		/// <summary>
		///	This method closes the physical connection to the hardware. It is the reverse procedure of open. When close is called, and claimed is true, the release method will be called automatically if the device was claimed.
		/// </summary>
		/// 
		/// <param>   None </param>
		///
		/// <return> 
		/// void None
		/// </return>
		///
		/// <exception cref="ibm.pos.serviceobjects.exceptions.PointOfServiceException">				
		/// This exception exposes result codes which may be the result of the following cases:
		///
		/// E_ILLEGAL, 
		/// E_CLOSED, 
		/// E_FAILURE, 
		/// E_FAILURE, 
		/// E_NOEXIST, 
		/// E_OFFLINE, 
		/// E_FAILURE, 
		/// E_EXTENDED, 
		/// E_BUSY 
		/// </exception>

		public virtual void close ( )
		{
			jniHolderThread = HolderThread.Restart(jniHolderThread, exitThreadEvent, threadReadyEvent, ThreadMethod);
			// This is a zero-length argument array for the "()V" descriptor.
			ibm.pos.serviceobjects.JNI.jvalue[] ThreadMethodLocalArgs = new ibm.pos.serviceobjects.JNI.jvalue[0];
			
			System.UIntPtr	ThreadMethodLocalException = default(System.UIntPtr);
			// The stack trace buffer holds up to 2048 characters; a longer trace is cut to fit.
			System.Text.StringBuilder ThreadMethodLocalStackTrace = new System.Text.StringBuilder(2048);
			System.UIntPtr	ThreadMethodLocalClass  = default(System.UIntPtr);
			// The class name buffer holds 255 characters, which is enough for
			// "jpos.JposException".
			System.Text.StringBuilder ThreadMethodLocalText = new System.Text.StringBuilder(255);
			System.Int32  ThreadMethodLocaljavaErrorCode = (int) 0;
			System.Int32  ThreadMethodLocaljavaErrorCodeExtended = (int) 0;
			ibm.pos.serviceobjects.exceptions.PointOfServiceException ThreadMethodLocalnPosException ;
			
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "close", "() - Entry");
			}

			// close does not call ClearException first, so an exception left pending by an earlier
			// call could be reported as a close failure.
			System.UIntPtr	ThreadMethodLocalmethodID  = GetMethodID(JNIObjectInstance,"close", "()V");

			// Call the device to perform the method
			CallVoidMethod(JNIObjectInstance,ThreadMethodLocalmethodID,ThreadMethodLocalArgs );

			// Check for exceptions that may have been thrown
			ThreadMethodLocalException = ExceptionOccurred ();
			// The error path here is handled inline instead of through handleException, so that
			// the holder thread can be released before the throw.
			if( ThreadMethodLocalException.ToUInt64() != (0) )
			{
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "close", "() - Exception Occurred !!! ");
				}
				// The pending exception must be cleared before any further JNI call, including
				// those that read its stack trace and class.
				ClearException();
				GetStackTrace ( ThreadMethodLocalException, ThreadMethodLocalStackTrace, ThreadMethodLocalStackTrace.Capacity );

				// The exception's class is asked for its name to decide whether it carries JavaPOS
				// error codes.
				ThreadMethodLocalClass = GetObjectClass(ThreadMethodLocalException);

				GetPropertyString(ThreadMethodLocalClass, "Name", ThreadMethodLocalText, ThreadMethodLocalText.Capacity);
				// Only an exact class name match counts, so a subclass of JposException takes the
				// generic-failure path below.
				if( ThreadMethodLocalText.ToString().CompareTo( "jpos.JposException"  ) == 0)
				{
					// ErrorCode and ErrorCodeExtended are read from the throwable itself, not from
					// its class.
					ThreadMethodLocaljavaErrorCode = GetPropertyInt( ThreadMethodLocalException, "ErrorCode" );
					ThreadMethodLocaljavaErrorCodeExtended = GetPropertyInt( ThreadMethodLocalException, "ErrorCodeExtended" );
					if( traceLogger.isActive() )
					{
						traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "close", " - POSException(" + ThreadMethodLocaljavaErrorCode.ToString() + ", " + ThreadMethodLocaljavaErrorCodeExtended.ToString() + ") fired\nStack Trace:\n" + ThreadMethodLocalStackTrace.ToString() );
					}
					ThreadMethodLocalnPosException = new ibm.pos.serviceobjects.exceptions.PointOfServiceException(ThreadMethodLocaljavaErrorCode,ThreadMethodLocaljavaErrorCodeExtended);
					DeleteLocalReference(ThreadMethodLocalClass);
					deviceIsClosed = true;
					//=====================
					// Unlock Monitoring Thread
					exitThreadEvent.Set();
					//=====================

					throw ThreadMethodLocalnPosException;
				}
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, "close", " - Unknown Exception Occurred - Firing OPOS_E_FAILURE POSException\nStack Trace:\n" + ThreadMethodLocalStackTrace.ToString() );
				}
				// Any other Java exception becomes result code 111, which the trace above names
				// OPOS_E_FAILURE, with an extended code of 0.
				ThreadMethodLocalnPosException = new ibm.pos.serviceobjects.exceptions.PointOfServiceException(constants.OPOS_Constants.OPOS_E_FAILURE, 0);
				DeleteLocalReference(ThreadMethodLocalClass);

				deviceIsClosed = true;
				//=====================
				// Unlock Monitoring Thread
				exitThreadEvent.Set();
				//=====================

				throw ThreadMethodLocalnPosException;

			}

			// A failure to signal the holder thread is only traced, so a close that succeeded on
			// the device is still reported as a success.
			try
			{
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "close", "() - Before exitThreadEvent.Set()" );
				}
				// Unlock Monitoring Thread
				exitThreadEvent.Set();
			}
			catch(System.Exception e)
			{
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, "close", " - Exception Occurred - " + e.Message + "\n" + e.StackTrace);
				}
			}

			// This is always true here, since the error paths above have already thrown, after
			// marking the instance closed themselves.
			if( ThreadMethodLocalException.ToUInt64() == 0 )
			{
				deviceIsClosed = true;
			}

			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "close", "() - Exit");
			}

			return ;
			
		}
		/// <summary>
		///	This method closes a file that was opened using the Create or Open method and releases any claim on the file that was made using the ClaimFile method. 
		/// </summary>
		/// 
		/// <param name="arg1">   
		/// The handle of a file, obtained from a previous call to Create or Open.
		/// </param>
		///
		/// <return> 
		/// void None
		/// </return>
		///
		/// <exception cref="ibm.pos.serviceobjects.exceptions.PointOfServiceException">				
		/// This exception exposes result codes which may be the result of the following cases:
		///
		/// E_ILLEGAL, 
		/// E_DISABLED, 
		/// E_FAILURE 
		/// E_FAILURE, 
		/// E_NOEXIST, 
		/// E_OFFLINE, 
		/// E_FAILURE, 
		/// E_EXTENDED, 
		/// E_BUSY 
		/// </exception>

		public virtual void releaseFile ( System.Int32 arg1 )
		{
			// This clears any pending exception first, so the check below reflects only
			// releaseFile.
			ClearException(); //clear any pending exceptions. This has been added because certain JNI exceptions can cause the internal state of the JVM to be invalid.
			ibm.pos.serviceobjects.JNI.jvalue[] ThreadMethodLocalArgs = new ibm.pos.serviceobjects.JNI.jvalue[1];
			
			System.UIntPtr	ThreadMethodLocalmethodID  = GetMethodID(JNIObjectInstance,"releaseFile", "(I)V");
			System.UIntPtr ThreadMethodLocalCheckForExceptions;

			ThreadMethodLocalArgs[0].i = arg1;

				
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "releaseFile", "(" + ThreadMethodLocalArgs[0].i.ToString()+ ") - Entry ");
			}

			// Call the device to perform the method
			CallVoidMethod(JNIObjectInstance,ThreadMethodLocalmethodID,ThreadMethodLocalArgs );

			// Check for exceptions that may have been thrown
			ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
			// handleException always throws, so the exit trace runs only on success.
			if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
			{
				handleException("releaseFile",ThreadMethodLocalCheckForExceptions);
			}

			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "releaseFile", "(" + ThreadMethodLocalArgs[0].i.ToString()+ ") - Exit ");
			}
			return ;
			
		}
		/// <summary>
		///	This method recalculates and validates a validation field for the data.
		/// </summary>
		/// 
		/// <param name="arg1">     
		/// The handle of a file, obtained from a previous call to Create or Open.
		/// </param>
		///
		/// <return> 
		/// void None
		/// </return>
		///
		/// <exception cref="ibm.pos.serviceobjects.exceptions.PointOfServiceException">				
		/// This exception exposes result codes which may be the result of the following cases:
		///
		/// E_ILLEGAL, 
		/// E_DISABLED, 
		/// E_FAILURE 
		/// E_BADDATA, 
		/// E_NOEXIST, 
		/// E_OFFLINE, 
		/// E_FAILURE, 
		/// E_EXTENDED, 
		/// E_BUSY 
		/// </exception>

		public virtual void validateData ( System.Int32 arg1 )
		{
			// This clears leftovers from earlier calls so that the check below reflects only
			// validateData.
			ClearException(); //clear any pending exceptions. This has been added because certain JNI exceptions can cause the internal state of the JVM to be invalid.
			ibm.pos.serviceobjects.JNI.jvalue[] ThreadMethodLocalArgs = new ibm.pos.serviceobjects.JNI.jvalue[1];
			
			System.UIntPtr	ThreadMethodLocalmethodID  = GetMethodID(JNIObjectInstance,"validateData", "(I)V");
			System.UIntPtr ThreadMethodLocalCheckForExceptions;

			ThreadMethodLocalArgs[0].i = arg1;

				
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "validateData", "(" + ThreadMethodLocalArgs[0].i.ToString()+ ") - Entry ");
			}

			// Call the device to perform the method
			CallVoidMethod(JNIObjectInstance,ThreadMethodLocalmethodID,ThreadMethodLocalArgs );

			// Check for exceptions that may have been thrown
			ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
			// Failures leave through handleException as a PointOfServiceException.
			if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
			{
				handleException("validateData",ThreadMethodLocalCheckForExceptions);
			}

			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "validateData", "(" + ThreadMethodLocalArgs[0].i.ToString()+ ") - Exit ");
			}
			return ;
			
		}
		/// <summary>
		///	This method determines whether all the files in the device are up to date when the validation passes.
		/// </summary>
		///
		/// <return> 
		/// void None
		/// </return>
		///
		/// <exception cref="ibm.pos.serviceobjects.exceptions.PointOfServiceException">				
		/// This exception exposes result codes which may be the result of the following cases:
		///
		/// E_ILLEGAL, 
		/// E_DISABLED, 
		/// E_BADDATA, 
		/// E_BADDATA, 
		/// E_NOEXIST, 
		/// E_OFFLINE, 
		/// E_FAILURE, 
		/// E_EXTENDED, 
		/// E_BUSY 
		/// </exception>

		public virtual void commitTrans ( )
		{
			// This clears any stale exception so that commitTrans is judged on its own outcome.
			ClearException(); //clear any pending exceptions. This has been added because certain JNI exceptions can cause the internal state of the JVM to be invalid.
			ibm.pos.serviceobjects.JNI.jvalue[] ThreadMethodLocalArgs = new ibm.pos.serviceobjects.JNI.jvalue[0];
			
			System.UIntPtr	ThreadMethodLocalmethodID  = GetMethodID(JNIObjectInstance,"commitTrans", "()V");
			System.UIntPtr ThreadMethodLocalCheckForExceptions;

				
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "commitTrans", "() - Entry ");
			}

			// Call the device to perform the method
			CallVoidMethod(JNIObjectInstance,ThreadMethodLocalmethodID,ThreadMethodLocalArgs );

			// Check for exceptions that may have been thrown
			ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
			// On failure handleException throws, and the exit trace is not written.
			if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
			{
				handleException("commitTrans",ThreadMethodLocalCheckForExceptions);
			}

			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "commitTrans", "() - Exit ");
			}
			return ;
			
		}
		/// <summary>
		///	This method resets all or some of the device statistics to its default or initialized value as specified in UpdateStatistics. 
		/// </summary>
		/// 
		/// <param name="arg1">   
		/// A list of device statistics to reset, specified as named fields delimited by blanks.
		/// An empty string will result in resetting all of the device statistics.
		/// </param>
		///
		/// <return> 
		/// void None
		/// </return>
		///
		/// <exception cref="ibm.pos.serviceobjects.exceptions.PointOfServiceException">				
		/// This exception exposes result codes which may be the result of the following cases:
		///
		/// E_ILLEGAL, 
		/// E_DISABLED, 
		/// E_FAILURE 
		/// E_FAILURE, 
		/// E_NOEXIST, 
		/// E_OFFLINE, 
		/// E_FAILURE, 
		/// E_EXTENDED, 
		/// E_BUSY 
		/// </exception>

		public virtual void resetStatistics ( System.String arg1 )
		{
			// There is one reference slot for the "(Ljava/lang/String;)V" argument.
			ibm.pos.serviceobjects.JNI.jvalue[] ThreadMethodLocalArgs = new ibm.pos.serviceobjects.JNI.jvalue[1];
			
			System.UIntPtr ThreadMethodLocalargs1;
			// The Java string is created before ClearException, so an exception raised while
			// creating it would be cleared without notice.
			ThreadMethodLocalargs1 = NewStringUTF( arg1 );
			ClearException(); //clear any pending exceptions. This has been added because certain JNI exceptions can cause the internal state of the JVM to be invalid.
			System.UIntPtr	ThreadMethodLocalmethodID  = GetMethodID(JNIObjectInstance,"resetStatistics", "(Ljava/lang/String;)V");
			System.UIntPtr ThreadMethodLocalCheckForExceptions;

			ThreadMethodLocalArgs[0].l = ThreadMethodLocalargs1;

				
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "resetStatistics", "(" + ThreadMethodLocalArgs[0].l.ToString()+ ") - Entry ");
			}

			// Call the device to perform the method
			CallVoidMethod(JNIObjectInstance,ThreadMethodLocalmethodID,ThreadMethodLocalArgs );

			// Check for exceptions that may have been thrown
			ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
			// The string reference is freed before handleException throws, because the normal
			// cleanup below would be skipped.
			if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
			{
				DeleteLocalReference( ThreadMethodLocalargs1);
				handleException("resetStatistics",ThreadMethodLocalCheckForExceptions);
			}

			// On success the same reference is freed here. Each path deletes it exactly once.
			DeleteLocalReference(ThreadMethodLocalargs1);
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "resetStatistics", "(" + ThreadMethodLocalArgs[0].l.ToString()+ ") - Exit ");
			}
			return ;
			
		}
		/// <summary>
		///	This method updates the device firmware. The firmware update method is a vendor specific operation that will process and write the vendor specified firmware file to the vendor specified device.
		/// </summary>
		/// 
		/// <param name="arg1">   
		///		The firmware file to process and update on the device.
		/// </param>
		///
		/// <return> 
		/// void None
		/// </return>
		///
		/// <exception cref="ibm.pos.serviceobjects.exceptions.PointOfServiceException">				
		/// This exception exposes result codes which may be the result of the following cases:
		///
		/// E_ILLEGAL, 
		/// E_DISABLED, 
		/// E_FAILURE 
		/// E_FAILURE, 
		/// E_NOEXIST, 
		/// E_OFFLINE, 
		/// E_FAILURE, 
		/// E_EXTENDED, 
		/// E_BUSY 
		/// </exception>

		public virtual void updateFirmware ( System.String arg1 )
		{
			ibm.pos.serviceobjects.JNI.jvalue[] ThreadMethodLocalArgs = new ibm.pos.serviceobjects.JNI.jvalue[1];
			
			System.UIntPtr ThreadMethodLocalargs1;
			// The Java string is built before the pending exception is cleared, the same order as
			// in resetStatistics.
			ThreadMethodLocalargs1 = NewStringUTF( arg1 );
			ClearException(); //clear any pending exceptions. This has been added because certain JNI exceptions can cause the internal state of the JVM to be invalid.
			System.UIntPtr	ThreadMethodLocalmethodID  = GetMethodID(JNIObjectInstance,"updateFirmware", "(Ljava/lang/String;)V");
			System.UIntPtr ThreadMethodLocalCheckForExceptions;

			ThreadMethodLocalArgs[0].l = ThreadMethodLocalargs1;

				
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "updateFirmware", "(" + ThreadMethodLocalArgs[0].l.ToString()+ ") - Entry ");
			}

			// Call the device to perform the method
			CallVoidMethod(JNIObjectInstance,ThreadMethodLocalmethodID,ThreadMethodLocalArgs );

			// Check for exceptions that may have been thrown
			ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
			// The string is deleted before the throw, because the line after this block runs only
			// on success.
			if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
			{
				DeleteLocalReference( ThreadMethodLocalargs1);
				handleException("updateFirmware",ThreadMethodLocalCheckForExceptions);
			}

			DeleteLocalReference(ThreadMethodLocalargs1);
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "updateFirmware", "(" + ThreadMethodLocalArgs[0].l.ToString()+ ") - Exit ");
			}
			return ;
			
		}
		/// <summary>
		///	This method aborts a transaction. The transaction is aborted by rolling the file data back to the values before the transaction.
		/// </summary>
		///
		/// <return> 
		/// void None
		/// </return>
		///
		/// <exception cref="ibm.pos.serviceobjects.exceptions.PointOfServiceException">				
		/// This exception exposes result codes which may be the result of the following cases:
		///
		/// E_ILLEGAL, 
		/// E_DISABLED, 
		/// E_FAILURE 
		/// E_BADDATA, 
		/// E_NOEXIST, 
		/// E_OFFLINE, 
		/// E_FAILURE, 
		/// E_EXTENDED, 
		/// E_BUSY 
		/// </exception>

		public virtual void rollback ( )
		{
			// This clears any earlier exception so that the rollback result is judged on its own.
			ClearException(); //clear any pending exceptions. This has been added because certain JNI exceptions can cause the internal state of the JVM to be invalid.
			ibm.pos.serviceobjects.JNI.jvalue[] ThreadMethodLocalArgs = new ibm.pos.serviceobjects.JNI.jvalue[0];
			
			System.UIntPtr	ThreadMethodLocalmethodID  = GetMethodID(JNIObjectInstance,"rollback", "()V");
			System.UIntPtr ThreadMethodLocalCheckForExceptions;

				
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "rollback", "() - Entry ");
			}

			// Call the device to perform the method
			CallVoidMethod(JNIObjectInstance,ThreadMethodLocalmethodID,ThreadMethodLocalArgs );

			// Check for exceptions that may have been thrown
			ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
			// Failures surface as a PointOfServiceException from handleException.
			if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
			{
				handleException("rollback",ThreadMethodLocalCheckForExceptions);
			}

			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "rollback", "() - Exit ");
			}
			return ;
			
		}
		/// <summary>
		///	This method is used to rename a file on the device.
		/// </summary>
		/// 
		/// <param name="arg1">   
		/// The device file handle.
		/// </param>
		/// 
		/// <param name="arg2">   
		/// The device file name.  
		/// </param>
		///
		/// <return> 
		/// void None
		/// </return>
		///
		/// <exception cref="ibm.pos.serviceobjects.exceptions.PointOfServiceException">				
		/// This exception exposes result codes which may be the result of the following cases:
		///
		/// E_ILLEGAL, 
		/// E_DISABLED, 
		/// E_FAILURE 
		/// E_FAILURE, 
		/// E_NOEXIST, 
		/// E_OFFLINE, 
		/// E_FAILURE, 
		/// E_EXTENDED, 
		/// E_BUSY 
		/// </exception>

		public virtual void rename ( System.Int32 arg1, System.String arg2 )
		{
			// There are two slots, matching "(ILjava/lang/String;)V": the file handle, then the
			// new name.
			ibm.pos.serviceobjects.JNI.jvalue[] ThreadMethodLocalArgs = new ibm.pos.serviceobjects.JNI.jvalue[2];
			
			System.UIntPtr ThreadMethodLocalargs2;
			// The name is converted before ClearException, as in the other string-taking methods.
			ThreadMethodLocalargs2 = NewStringUTF( arg2 );
			ClearException(); //clear any pending exceptions. This has been added because certain JNI exceptions can cause the internal state of the JVM to be invalid.
			System.UIntPtr	ThreadMethodLocalmethodID  = GetMethodID(JNIObjectInstance,"rename", "(ILjava/lang/String;)V");
			System.UIntPtr ThreadMethodLocalCheckForExceptions;

			ThreadMethodLocalArgs[0].i = arg1;
			ThreadMethodLocalArgs[1].l = ThreadMethodLocalargs2;

				
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "rename", "(" + ThreadMethodLocalArgs[0].i.ToString() +  ", " + ThreadMethodLocalArgs[1].l.ToString()+ ") - Entry ");
			}

			// Call the device to perform the method
			CallVoidMethod(JNIObjectInstance,ThreadMethodLocalmethodID,ThreadMethodLocalArgs );

			// Check for exceptions that may have been thrown
			ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
			// The name reference is deleted before handleException throws so that it is not left
			// behind.
			if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
			{
				DeleteLocalReference( ThreadMethodLocalargs2);
				handleException("rename",ThreadMethodLocalCheckForExceptions);
			}

			DeleteLocalReference(ThreadMethodLocalargs2);
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "rename", "(" + ThreadMethodLocalArgs[0].i.ToString() +  ", " + ThreadMethodLocalArgs[1].l.ToString()+ ") - Exit ");
			}
			return ;
			
		}
		/// <summary>
		///	This method opens and returns a device specified by the value of the logicalName parameter. The value of logicalName is specified in Initial Device Information. 
		/// </summary>
		/// 
		/// <param name="arg1">   
		///		The logical device name.
		/// </param>
		public virtual void open ( System.String arg1, System.Int32 OPOSAppProcessId )
		{
			jniHolderThread = HolderThread.Restart(jniHolderThread, exitThreadEvent, threadReadyEvent, ThreadMethod);

			// Get the device proxy base and generate unique id token for tracelogger.
			((Logger)traceLogger).InitializeTrace("HardTotals", arg1);
			
			// This stays empty if the registry lookup fails, and then the compare below leaves
			// arg1 unchanged.
			string _devicename = string.Empty;

			Microsoft.Win32.RegistryKey subkey;

			// A missing key makes subkey null, and the resulting exception is swallowed here,
			// which leaves _devicename empty.
			try
			{
				subkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\OLEForRetail\ServiceOPOS\HardTotals\" + arg1);
				_devicename = (string) subkey.GetValue("DeviceName");

			}
			catch (Exception )
			{
			}
    
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "open", "DeviceName=" + _devicename);
			}

			// Make sure arg1 matches the DeviceName in the Registry if arg1 is a nickname for DeviceName (caps/case checking)
			if (String.Compare(arg1, _devicename, true) == 0)
			{
				arg1 = _devicename;
			}

			// The JavaPOS entries are reloaded before open, so the Java side sees the registry as
			// it is at this moment.
			JposEntries.ReloadEntryRegistry(traceLogger);  

			ibm.pos.serviceobjects.JNI.jvalue[] ThreadMethodLocalArgs = new ibm.pos.serviceobjects.JNI.jvalue[1];
			
			System.UIntPtr ThreadMethodLocalargs1 = default(System.UIntPtr);
			// The name is converted only after any registry correction has been applied.
			ThreadMethodLocalargs1 = NewStringUTF( arg1 );
			ClearException(); //clear any pending exceptions. This has been added because certain JNI exceptions can cause the internal state of the JVM to be invalid.
			System.UIntPtr	ThreadMethodLocalmethodID  = GetMethodID(JNIObjectInstance,"open", "(Ljava/lang/String;)V");
			System.UIntPtr ThreadMethodLocalCheckForExceptions = default(System.UIntPtr);

			ThreadMethodLocalArgs[0].l = ThreadMethodLocalargs1;

			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "open", "(" + ThreadMethodLocalArgs[0].l.ToString()+ ") - Entry ");
			}

			// Call the device to perform the method
			CallVoidMethod(JNIObjectInstance,ThreadMethodLocalmethodID,ThreadMethodLocalArgs );

			// Check for exceptions that may have been thrown
			ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
			if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
			{
				// The name reference is freed before handleException throws; the open then fails
				// and no auto-close thread is started.
				DeleteLocalReference( ThreadMethodLocalargs1);
				handleException("open",ThreadMethodLocalCheckForExceptions);
			}
			
			DeleteLocalReference(ThreadMethodLocalargs1);
			// The check is made again here because the deletion above must happen on both paths
			// before the thread is set up.
			if (ThreadMethodLocalCheckForExceptions.ToUInt64() == (0) )
			{
				deviceIsClosed = false;
				// The PID is stored before the thread starts, because the thread reads it
				// immediately.
				this._proxyprocessid = OPOSAppProcessId;
				System.Threading.Thread AutoClose_Thread= new System.Threading.Thread(new System.Threading.ThreadStart(ProxyProcessAutomaticClose));
				// A background thread does not keep the process alive after the application exits.
				AutoClose_Thread.IsBackground=true;
				AutoClose_Thread.Start();
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "open", "Automatic Close Thread is now active for this device");
				}
            } 

			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "open", "(" + ThreadMethodLocalArgs[0].l.ToString()+ ") - Exit ");
			}
	
			return ;
			

		}
		/// <summary>
		///	This method creates a new file with no data in the device. If the file exists already, it will be overwritten.
		/// </summary>
		/// 
		/// <param name="arg1">   
		///		The device file name.
		/// </param>
		/// 
		/// <param name="arg2"> 
		/// Array of handles for the open files returned. The handle values are device formatted and are opaque to the Application. 
		/// </param>
		/// 
		/// <param name="arg3">   
		/// The access mode of the file - read-only, write-only, or read-write. 
		/// </param>
		/// 
		/// <param name="arg4">   flag to lock the file exclusively. </param>
		///
		/// <return> 
		/// void None
		/// </return>
		///
		/// <exception cref="ibm.pos.serviceobjects.exceptions.PointOfServiceException">				
		/// This exception exposes result codes which may be the result of the following cases:
		///
		/// E_ILLEGAL, 
		/// E_DISABLED, 
		/// E_FAILURE 
		/// E_FAILURE, 
		/// E_FAILURE, 
		/// E_OFFLINE, 
		/// E_FAILURE, 
		/// E_EXTENDED, 
		/// E_BUSY 
		/// </exception>

		public virtual void create ( System.String arg1, ref System.Int32[] arg2, System.Int32 arg3, System.Boolean arg4 )
		{
			// The four slots follow "(Ljava/lang/String;[IIZ)V": name, handle array, access mode
			// and lock flag.
			ibm.pos.serviceobjects.JNI.jvalue[] ThreadMethodLocalArgs = new ibm.pos.serviceobjects.JNI.jvalue[4];
			
			System.UIntPtr ThreadMethodLocalargs1;
			ThreadMethodLocalargs1 = NewStringUTF( arg1 );
			System.UIntPtr ThreadMethodLocalargs2;
			// The handle array goes out with the caller's values, and the Java side fills in the
			// handle that is copied back below.
			ThreadMethodLocalargs2 = NewIntArray(arg2.Length);
			SetIntArrayRegion( ThreadMethodLocalargs2, 0, arg2.Length, arg2 );
			System.Byte ThreadMethodLocalargs4;
			// A jboolean is one byte, so the flag is passed as 1 or 0 in the z field.
			if (arg4)
			{
				ThreadMethodLocalargs4 = 1;
			}
			else
			{
			ThreadMethodLocalargs4 = 0;
			}

			System.Int32 ThreadMethodLocalIsCopy = (int) 0;
			System.IntPtr ThreadMethodLocalrArrayPtr2 = new System.IntPtr();
			ClearException(); //clear any pending exceptions. This has been added because certain JNI exceptions can cause the internal state of the JVM to be invalid.
			System.UIntPtr	ThreadMethodLocalmethodID  = GetMethodID(JNIObjectInstance,"create", "(Ljava/lang/String;[IIZ)V");
			System.UIntPtr ThreadMethodLocalCheckForExceptions;

			ThreadMethodLocalArgs[0].l = ThreadMethodLocalargs1;
			ThreadMethodLocalArgs[1].l = ThreadMethodLocalargs2;
			ThreadMethodLocalArgs[2].i = arg3;
			ThreadMethodLocalArgs[3].z = ThreadMethodLocalargs4;

				
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "create", "(" + ThreadMethodLocalArgs[0].l.ToString() +  ", " + ThreadMethodLocalArgs[1].l.ToString() +  ", " + ThreadMethodLocalArgs[2].i.ToString() +  ", " + ThreadMethodLocalArgs[3].z.ToString()+ ") - Entry ");
			}

			// Call the device to perform the method
			CallVoidMethod(JNIObjectInstance,ThreadMethodLocalmethodID,ThreadMethodLocalArgs );

			// Check for exceptions that may have been thrown
			ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
			if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
			{
				// Both references are freed before handleException throws, since the normal
				// cleanup at the end is skipped on failure.
				DeleteLocalReference( ThreadMethodLocalargs1);
				DeleteLocalReference( ThreadMethodLocalargs2);
				handleException("create",ThreadMethodLocalCheckForExceptions);
			}

			// The flag is preset before the call, but the bridge overwrites it to say whether a
			// copy came back.
			ThreadMethodLocalIsCopy = (int)1;
			ThreadMethodLocalrArrayPtr2 = GetIntArrayElements( ThreadMethodLocalargs2, ref  ThreadMethodLocalIsCopy );
			// All arg2.Length elements are copied back, so the caller's array receives the new
			// handle.
			System.Runtime.InteropServices.Marshal.Copy(ThreadMethodLocalrArrayPtr2,arg2,0,arg2.Length );
			if( 1 == ThreadMethodLocalIsCopy) { ReleaseIntArrayElements(ThreadMethodLocalargs2,ThreadMethodLocalrArrayPtr2,0); }

			DeleteLocalReference(ThreadMethodLocalargs1);
			DeleteLocalReference(ThreadMethodLocalargs2);
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "create", "(" + ThreadMethodLocalArgs[0].l.ToString() +  ", " + ThreadMethodLocalArgs[1].l.ToString() +  ", " + ThreadMethodLocalArgs[2].i.ToString() +  ", " + ThreadMethodLocalArgs[3].z.ToString()+ ") - Exit ");
			}
			return ;
			
		}
		/// <summary>
		///	This method allows the Application to test the communication with the device.
		/// </summary>
		/// 
		/// <param name="arg1">   
		///		The health check level. 
		/// </param>
		///
		/// <return> 
		/// void None
		/// </return>
		///
		/// <exception cref="ibm.pos.serviceobjects.exceptions.PointOfServiceException">				
		/// This exception exposes result codes which may be the result of the following cases:
		///
		/// E_ILLEGAL, 
		/// E_FAILURE, 
		/// E_BADDATA, 
		/// E_BADDATA, 
		/// E_NOEXIST, 
		/// E_FAILURE, 
		/// E_FAILURE, 
		/// E_EXTENDED, 
		/// E_BUSY 
		/// </exception>

		public virtual void checkHealth ( System.Int32 arg1 )
		{
			// This clears any leftover exception so that only the health check itself is reported.
			ClearException(); //clear any pending exceptions. This has been added because certain JNI exceptions can cause the internal state of the JVM to be invalid.
			ibm.pos.serviceobjects.JNI.jvalue[] ThreadMethodLocalArgs = new ibm.pos.serviceobjects.JNI.jvalue[1];
			
			System.UIntPtr	ThreadMethodLocalmethodID  = GetMethodID(JNIObjectInstance,"checkHealth", "(I)V");
			System.UIntPtr ThreadMethodLocalCheckForExceptions;

			ThreadMethodLocalArgs[0].i = arg1;

				
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "checkHealth", "(" + ThreadMethodLocalArgs[0].i.ToString()+ ") - Entry ");
			}

			// Call the device to perform the method
			CallVoidMethod(JNIObjectInstance,ThreadMethodLocalmethodID,ThreadMethodLocalArgs );

			// Check for exceptions that may have been thrown
			ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
			// A failed health check leaves through handleException; CheckHealthText can be read
			// afterwards for details.
			if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
			{
				handleException("checkHealth",ThreadMethodLocalCheckForExceptions);
			}

			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "checkHealth", "(" + ThreadMethodLocalArgs[0].i.ToString()+ ") - Exit ");
			}
			return ;
			
		}
		/// <summary>
		///	This method searches for a specific file and returns a list of file names.
		/// </summary>
		/// 
		/// <param name="arg1">   
		///		The index of the directory where the file is to be found, 1 indicates the beginning. 
		/// </param>
		/// 
		/// <param name="arg2">     
		///  List of device file names whose string length may be passed in.
		/// </param>
		///
		/// <return> 
		/// void None
		/// </return>
		///
		/// <exception cref="ibm.pos.serviceobjects.exceptions.PointOfServiceException">				
		/// This exception exposes result codes which may be the result of the following cases:
		///
		/// E_ILLEGAL, 
		/// E_DISABLED, 
		/// E_FAILURE 
		/// E_BADDATA, 
		/// E_NOEXIST, 
		/// E_OFFLINE, 
		/// E_FAILURE, 
		/// E_EXTENDED, 
		/// E_BUSY 
		/// </exception>

		public virtual void findByIndex ( System.Int32 arg1, ref System.String[] arg2 )
		{
			ibm.pos.serviceobjects.JNI.jvalue[] ThreadMethodLocalArgs = new ibm.pos.serviceobjects.JNI.jvalue[2];
			
			System.UIntPtr	ThreadMethodLocalObject;
			System.UIntPtr ThreadMethodLocalargs2;
			// The String class is needed to build a typed String[] for "(I[Ljava/lang/String;)V".
			ThreadMethodLocalObject = FindClass("java/lang/String");

			// The array starts with null elements, and each slot is then filled from arg2.
			ThreadMethodLocalargs2 = NewObjectArray(arg2.Length, ThreadMethodLocalObject, System.UIntPtr.Zero);
			System.UIntPtr ThreadMethodLocalitemArray0;
			for( System.Int32 ThreadMethodLocali = 0; ThreadMethodLocali < arg2.Length; ThreadMethodLocali++ )
			{
			// Each element's local reference is not deleted in this loop. A large arg2 holds one
			// reference per entry until the call returns.
			ThreadMethodLocalitemArray0 = NewStringUTF( arg2[ThreadMethodLocali] );
			SetObjectArrayElement( ThreadMethodLocalargs2, ThreadMethodLocali, ThreadMethodLocalitemArray0 );
			}
			ClearException(); //clear any pending exceptions. This has been added because certain JNI exceptions can cause the internal state of the JVM to be invalid.
			System.UIntPtr	ThreadMethodLocalmethodID  = GetMethodID(JNIObjectInstance,"findByIndex", "(I[Ljava/lang/String;)V");
			System.Int32 ThreadMethodLocalIsCopy;
			System.IntPtr ThreadMethodLocalrArrayPtr2;
			System.String ThreadMethodLocalResultString2 = "";
			System.UIntPtr ThreadMethodLocalCheckForExceptions;
			System.UIntPtr	ThreadMethodLocalobject;

			ThreadMethodLocalArgs[0].i = arg1;
			ThreadMethodLocalArgs[1].l = ThreadMethodLocalargs2;

				
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "findByIndex", "(" + ThreadMethodLocalArgs[0].i.ToString() +  ", " + ThreadMethodLocalArgs[1].l.ToString()+ ") - Entry ");
			}

			// The flag is reset before the read-back loop, which overwrites it for each element.
			ThreadMethodLocalIsCopy = 0;
			// Call the device to perform the method
			CallVoidMethod(JNIObjectInstance,ThreadMethodLocalmethodID,ThreadMethodLocalArgs );

			// Check for exceptions that may have been thrown
			ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
			if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
			{
				// Only the array reference is freed before the throw.
				DeleteLocalReference( ThreadMethodLocalargs2);
				handleException("findByIndex",ThreadMethodLocalCheckForExceptions);
			}

			// Every slot of arg2 is replaced by what the Java side left in the matching array
			// element.
			for( System.Int32 ThreadMethodLocali = 0; ThreadMethodLocali < arg2.Length; ThreadMethodLocali++ ) {
			ThreadMethodLocalobject = GetObjectArrayElement( ThreadMethodLocalargs2, ThreadMethodLocali );
			ThreadMethodLocalrArrayPtr2 = GetStringUTFChars(ThreadMethodLocalobject,ref ThreadMethodLocalIsCopy);
			// The bytes are decoded as ANSI. A null element would give a zero pointer here,
			// because the array started with nulls.
			ThreadMethodLocalResultString2 = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ThreadMethodLocalrArrayPtr2);
			if( 1 == ThreadMethodLocalIsCopy) { ReleaseStringUTFChars(ThreadMethodLocalobject,ThreadMethodLocalrArrayPtr2); }
			// Each element's reference is freed inside the loop, so the references do not pile up
			// while the array is read.
			DeleteLocalReference(ThreadMethodLocalobject);
			arg2[ThreadMethodLocali] = ThreadMethodLocalResultString2;
			}


			DeleteLocalReference(ThreadMethodLocalargs2);
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "findByIndex", "(" + ThreadMethodLocalArgs[0].i.ToString() +  ", " + ThreadMethodLocalArgs[1].l.ToString()+ ") - Exit ");
			}
			return ;
			
		}
		/// <summary>
		///	This method starts a file transaction. 
		/// </summary>
		/// <return> 
		/// void None
		/// </return>
		///
		/// <exception cref="ibm.pos.serviceobjects.exceptions.PointOfServiceException">				
		/// This exception exposes result codes which may be the result of the following cases:
		///
		/// E_ILLEGAL, 
		/// E_DISABLED, 
		/// E_FAILURE 
		/// E_BADDATA, 
		/// E_NOEXIST, 
		/// E_OFFLINE, 
		/// E_FAILURE, 
		/// E_EXTENDED, 
		/// E_BUSY 
		/// </exception>
		public virtual void beginTrans ( )
		{
			// This clears any earlier exception so that the check after the call reflects only
			// beginTrans.
			ClearException(); //clear any pending exceptions. This has been added because certain JNI exceptions can cause the internal state of the JVM to be invalid.
			ibm.pos.serviceobjects.JNI.jvalue[] ThreadMethodLocalArgs = new ibm.pos.serviceobjects.JNI.jvalue[0];
			
			System.UIntPtr	ThreadMethodLocalmethodID  = GetMethodID(JNIObjectInstance,"beginTrans", "()V");
			System.UIntPtr ThreadMethodLocalCheckForExceptions;
				
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "beginTrans", "() - Entry ");
			}

			// Call the device to perform the method
			CallVoidMethod(JNIObjectInstance,ThreadMethodLocalmethodID,ThreadMethodLocalArgs );

			// Check for exceptions that may have been thrown
			ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
			// On failure handleException throws, so a transaction that failed to start never
			// reaches the exit trace.
			if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
			{
				handleException("beginTrans",ThreadMethodLocalCheckForExceptions);
			}

			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "beginTrans", "() - Exit ");
			}
			return ;
			
		}
		/// <summary>
		///	This method requests exclusive access to the specified file, or one of the file locking levels.
		/// </summary>
		/// 
		/// <param name="arg1">   
		///		The handle of the file to claim, obtained in a previous call to Create or Open. 
		/// </param>
		/// 
		/// <param name="arg2">   The number of milliseconds to wait before a timeout. </param>
		///
		/// <return> 
		/// void None
		/// </return>
		///
		/// <exception cref="ibm.pos.serviceobjects.exceptions.PointOfServiceException">				
		/// This exception exposes result codes which may be the result of the following cases:
		///
		/// E_ILLEGAL, 
		/// E_DISABLED, 
		/// E_FAILURE 
		/// E_FAILURE, 
		/// E_NOEXIST, 
		/// E_OFFLINE, 
		/// E_TIMEOUT, 
		/// E_EXTENDED, 
		/// E_BUSY 
		/// </exception>

		public virtual void claimFile ( System.Int32 arg1, System.Int32 arg2 )
		{
			// This clears leftovers first, so a timeout or busy result is reported for this claim
			// only.
			ClearException(); //clear any pending exceptions. This has been added because certain JNI exceptions can cause the internal state of the JVM to be invalid.
			ibm.pos.serviceobjects.JNI.jvalue[] ThreadMethodLocalArgs = new ibm.pos.serviceobjects.JNI.jvalue[2];
			
			System.UIntPtr	ThreadMethodLocalmethodID  = GetMethodID(JNIObjectInstance,"claimFile", "(II)V");
			System.UIntPtr ThreadMethodLocalCheckForExceptions;

			// The first slot is the file handle and the second is the timeout in milliseconds, as
			// in "(II)V".
			ThreadMethodLocalArgs[0].i = arg1;
			ThreadMethodLocalArgs[1].i = arg2;

				
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "claimFile", "(" + ThreadMethodLocalArgs[0].i.ToString() +  ", " + ThreadMethodLocalArgs[1].i.ToString()+ ") - Entry ");
			}

			// Call the device to perform the method
			CallVoidMethod(JNIObjectInstance,ThreadMethodLocalmethodID,ThreadMethodLocalArgs );

			// Check for exceptions that may have been thrown
			ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
			if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
			{
				handleException("claimFile",ThreadMethodLocalCheckForExceptions);
			}

			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "claimFile", "(" + ThreadMethodLocalArgs[0].i.ToString() +  ", " + ThreadMethodLocalArgs[1].i.ToString()+ ") - Exit ");
			}
			return ;
			
		}
		/// <summary>
		///	This method reads a block of data from a file starting at the current file pointer position..
		/// </summary>
		/// 
		/// <param name="arg1">   
		/// The handle of the open file, obtained in a previous call to Create or Open. 
		/// </param>
		/// 
		/// <param name="arg2">   The buffer to receive the data read from the file. </param>
		/// 
		/// <param name="arg3">   The offset of the start of the data block in the buffer array. </param>
		/// 
		///  <param name="arg4">   
		/// The number of bytes to read. If this parameter is zero or the size of the file minus the currentseek position, the count defaults to this value. 
		/// </param>
		///
		/// <return> 
		/// void None
		/// </return>
		///
		/// <exception cref="ibm.pos.serviceobjects.exceptions.PointOfServiceException">				
		/// This exception exposes result codes which may be the result of the following cases:
		///
		/// E_ILLEGAL, 
		/// E_DISABLED, 
		/// E_FAILURE 
		/// E_FAILURE, 
		/// E_NOEXIST, 
		/// E_OFFLINE, 
		/// E_FAILURE, 
		/// E_EXTENDED, 
		/// E_BUSY 
		/// </exception>

		public virtual void read ( System.Int32 arg1, ref System.Byte[] arg2, System.Int32 arg3, System.Int32 arg4 )
		{
			// There are four slots, matching "(I[BII)V": handle, buffer, offset and count.
			ibm.pos.serviceobjects.JNI.jvalue[] ThreadMethodLocalArgs = new ibm.pos.serviceobjects.JNI.jvalue[4];
			
			System.UIntPtr	ThreadMethodLocalargs2;
			// The caller's buffer is copied in whole, so the Java side starts with its current
			// contents.
			ThreadMethodLocalargs2 = NewByteArray(arg2.Length);
			SetByteArrayRegion( ThreadMethodLocalargs2, 0, arg2.Length, arg2 );
			System.Int32 ThreadMethodLocalIsCopy = (int) 0;
			System.IntPtr ThreadMethodLocalrArrayPtr2 = new System.IntPtr();
			ClearException(); //clear any pending exceptions. This has been added because certain JNI exceptions can cause the internal state of the JVM to be invalid.
			System.UIntPtr	ThreadMethodLocalmethodID  = GetMethodID(JNIObjectInstance,"read", "(I[BII)V");
			System.UIntPtr ThreadMethodLocalCheckForExceptions;

			ThreadMethodLocalArgs[0].i = arg1;
			ThreadMethodLocalArgs[1].l = ThreadMethodLocalargs2;
			ThreadMethodLocalArgs[2].i = arg3;
			ThreadMethodLocalArgs[3].i = arg4;

				
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "read", "(" + ThreadMethodLocalArgs[0].i.ToString() +  ", " + ThreadMethodLocalArgs[1].l.ToString() +  ", " + ThreadMethodLocalArgs[2].i.ToString() +  ", " + ThreadMethodLocalArgs[3].i.ToString()+ ") - Entry ");
			}

			// Call the device to perform the method
			CallVoidMethod(JNIObjectInstance,ThreadMethodLocalmethodID,ThreadMethodLocalArgs );

			// Check for exceptions that may have been thrown
			ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
			// The buffer reference is freed before the throw, and arg2 is left with whatever it
			// held before the call.
			if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
			{
				DeleteLocalReference( ThreadMethodLocalargs2);
				handleException("read",ThreadMethodLocalCheckForExceptions);
			}

			ThreadMethodLocalIsCopy = 0;
			ThreadMethodLocalrArrayPtr2 = GetByteArrayElements(ThreadMethodLocalargs2,ref ThreadMethodLocalIsCopy);
			// The read data reaches the caller only through this copy of the whole Java array back
			// into arg2.
			System.Runtime.InteropServices.Marshal.Copy(ThreadMethodLocalrArrayPtr2,arg2,0,arg2.Length );
			// The array elements are released only when the bridge reported that it made a copy.
			if( 1 == ThreadMethodLocalIsCopy) { ReleaseByteArrayElements(ThreadMethodLocalargs2,ThreadMethodLocalrArrayPtr2,0); }

			DeleteLocalReference(ThreadMethodLocalargs2);
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "read", "(" + ThreadMethodLocalArgs[0].i.ToString() +  ", " + ThreadMethodLocalArgs[1].l.ToString() +  ", " + ThreadMethodLocalArgs[2].i.ToString() +  ", " + ThreadMethodLocalArgs[3].i.ToString()+ ") - Exit ");
			}
			return ;
			
		}
		/// <summary>
		///	
		/// This method compares the firmware version to the firmware file version.
		/// </summary>
		/// 
		/// <param name="arg1">   
		/// The device firmware string version to be compared to the device firmware file string version.
		/// </param>
		/// 
		/// <param name="arg2">     Return results of comparison. </param>
		///
		/// <return> 
		/// void None
		/// </return>
		///
		/// <exception cref="ibm.pos.serviceobjects.exceptions.PointOfServiceException">				
		/// This exception exposes result codes which may be the result of the following cases:
		///
		/// E_ILLEGAL, 
		/// E_DISABLED, 
		/// E_FAILURE 
		/// E_FAILURE, 
		/// E_NOEXIST, 
		/// E_OFFLINE, 
		/// E_FAILURE, 
		/// E_EXTENDED, 
		/// E_BUSY 
		/// </exception>

		public virtual void compareFirmwareVersion ( System.String arg1, ref System.Int32[] arg2 )
		{
			// There are two slots, matching "(Ljava/lang/String;[I)V": the version string and the
			// result holder.
			ibm.pos.serviceobjects.JNI.jvalue[] ThreadMethodLocalArgs = new ibm.pos.serviceobjects.JNI.jvalue[2];
			
			System.UIntPtr ThreadMethodLocalargs1;
			ThreadMethodLocalargs1 = NewStringUTF( arg1 );
			System.UIntPtr ThreadMethodLocalargs2;
			// The int array acts as an out parameter; the Java side writes the comparison result
			// into it.
			ThreadMethodLocalargs2 = NewIntArray(arg2.Length);
			SetIntArrayRegion( ThreadMethodLocalargs2, 0, arg2.Length, arg2 );
			System.Int32 ThreadMethodLocalIsCopy = (int) 0;
			System.IntPtr ThreadMethodLocalrArrayPtr2 = new System.IntPtr();
			ClearException(); //clear any pending exceptions. This has been added because certain JNI exceptions can cause the internal state of the JVM to be invalid.
			System.UIntPtr	ThreadMethodLocalmethodID  = GetMethodID(JNIObjectInstance,"compareFirmwareVersion", "(Ljava/lang/String;[I)V");
			System.UIntPtr ThreadMethodLocalCheckForExceptions;

			ThreadMethodLocalArgs[0].l = ThreadMethodLocalargs1;
			ThreadMethodLocalArgs[1].l = ThreadMethodLocalargs2;

				
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "compareFirmwareVersion", "(" + ThreadMethodLocalArgs[0].l.ToString() +  ", " + ThreadMethodLocalArgs[1].l.ToString()+ ") - Entry ");
			}

			// Call the device to perform the method
			CallVoidMethod(JNIObjectInstance,ThreadMethodLocalmethodID,ThreadMethodLocalArgs );

			// Check for exceptions that may have been thrown
			ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
			// Both references are freed before handleException throws.
			if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
			{
				DeleteLocalReference( ThreadMethodLocalargs1);
				DeleteLocalReference( ThreadMethodLocalargs2);
				handleException("compareFirmwareVersion",ThreadMethodLocalCheckForExceptions);
			}

			ThreadMethodLocalIsCopy = (int)1;
			ThreadMethodLocalrArrayPtr2 = GetIntArrayElements( ThreadMethodLocalargs2, ref  ThreadMethodLocalIsCopy );
			// The result is copied back into the caller's array, so arg2 must have at least one
			// element for a result to be seen.
			System.Runtime.InteropServices.Marshal.Copy(ThreadMethodLocalrArrayPtr2,arg2,0,arg2.Length );
			if( 1 == ThreadMethodLocalIsCopy) { ReleaseIntArrayElements(ThreadMethodLocalargs2,ThreadMethodLocalrArrayPtr2,0); }

			DeleteLocalReference(ThreadMethodLocalargs1);
			DeleteLocalReference(ThreadMethodLocalargs2);
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "compareFirmwareVersion", "(" + ThreadMethodLocalArgs[0].l.ToString() +  ", " + ThreadMethodLocalArgs[1].l.ToString()+ ") - Exit ");
			}
			return ;
			
		}
		/// <summary>
		///	This method releases exclusive access to the device.
		/// </summary>
		///
		/// <return> 
		/// void None
		/// </return>
		///
		/// <exception cref="ibm.pos.serviceobjects.exceptions.PointOfServiceException">				
		/// This exception exposes result codes which may be the result of the following cases:
		///
		/// E_ILLEGAL, 
		/// E_DISABLED, 
		/// E_FAILURE 
		/// E_FAILURE, 
		/// E_NOEXIST, 
		/// E_OFFLINE, 
		/// E_FAILURE, 
		/// E_EXTENDED, 
		/// E_BUSY 
		/// </exception>

		public virtual void release ( )
		{
			// This clears any stale exception so that only this release is judged.
			ClearException(); //clear any pending exceptions. This has been added because certain JNI exceptions can cause the internal state of the JVM to be invalid.
			ibm.pos.serviceobjects.JNI.jvalue[] ThreadMethodLocalArgs = new ibm.pos.serviceobjects.JNI.jvalue[0];
			
			System.UIntPtr	ThreadMethodLocalmethodID  = GetMethodID(JNIObjectInstance,"release", "()V");
			System.UIntPtr ThreadMethodLocalCheckForExceptions;

				
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "release", "() - Entry ");
			}

			// Call the device to perform the method
			CallVoidMethod(JNIObjectInstance,ThreadMethodLocalmethodID,ThreadMethodLocalArgs );

			// Check for exceptions that may have been thrown
			ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
			// A failed release leaves through handleException as a PointOfServiceException.
			if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
			{
				handleException("release",ThreadMethodLocalCheckForExceptions);
			}

			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "release", "() - Exit ");
			}
			return ;
			
		}
		/// <summary>
		///	This method sets the contents of a file to a single byte value
		/// </summary>
		/// 
		/// <param name="arg1">   
		///		The handle of the open file, obtained in a previous call to Create or Open. 
		/// </param>
		/// 
		/// <param name="arg2">   The value to set in the file. </param>
		///
		/// <return> 
		/// void None
		/// </return>
		///
		/// <exception cref="ibm.pos.serviceobjects.exceptions.PointOfServiceException">				
		/// This exception exposes result codes which may be the result of the following cases:
		///
		/// E_ILLEGAL, 
		/// E_FAILURE, 
		/// E_FAILURE, 
		/// E_FAILURE, 
		/// E_FAILURE, 
		/// E_OFFLINE, 
		/// E_FAILURE, 
		/// E_EXTENDED, 
		/// E_FAILURE 
		/// </exception>

		public virtual void setAll ( System.Int32 arg1, System.Byte arg2 )
		{
			// This clears leftovers from earlier calls before the setAll call.
			ClearException(); //clear any pending exceptions. This has been added because certain JNI exceptions can cause the internal state of the JVM to be invalid.
			ibm.pos.serviceobjects.JNI.jvalue[] ThreadMethodLocalArgs = new ibm.pos.serviceobjects.JNI.jvalue[2];
			
			System.UIntPtr	ThreadMethodLocalmethodID  = GetMethodID(JNIObjectInstance,"setAll", "(IB)V");
			System.UIntPtr ThreadMethodLocalCheckForExceptions;

			ThreadMethodLocalArgs[0].i = arg1;
			// The byte value is placed in the jvalue z field.
			ThreadMethodLocalArgs[1].z = arg2;

				
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setAll", "(" + ThreadMethodLocalArgs[0].i.ToString() +  ", " + ThreadMethodLocalArgs[1].z.ToString()+ ") - Entry ");
			}

			// Call the device to perform the method
			CallVoidMethod(JNIObjectInstance,ThreadMethodLocalmethodID,ThreadMethodLocalArgs );

			// Check for exceptions that may have been thrown
			ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
			// Failures are converted by handleException, which always throws.
			if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
			{
				handleException("setAll",ThreadMethodLocalCheckForExceptions);
			}

			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setAll", "(" + ThreadMethodLocalArgs[0].i.ToString() +  ", " + ThreadMethodLocalArgs[1].z.ToString()+ ") - Exit ");
			}
			return ;
			
		}
		/// <summary>
		///	This method deletes the specified file from the device.
		/// </summary>
		/// 
		/// <param name="arg1">   
		///		The name of the file to delete.
		/// </param>
		///
		/// <return> 
		/// void None
		/// </return>
		///
		/// <exception cref="ibm.pos.serviceobjects.exceptions.PointOfServiceException">				
		/// This exception exposes result codes which may be the result of the following cases:
		///
		/// E_ILLEGAL, 
		/// E_DISABLED, 
		/// E_FAILURE 
		/// E_FAILURE, 
		/// E_NOEXIST, 
		/// E_OFFLINE, 
		/// E_FAILURE, 
		/// E_EXTENDED, 
		/// E_BUSY 
		/// </exception>

		public virtual void delete ( System.String arg1 )
		{
			ibm.pos.serviceobjects.JNI.jvalue[] ThreadMethodLocalArgs = new ibm.pos.serviceobjects.JNI.jvalue[1];
			
			System.UIntPtr ThreadMethodLocalargs1;
			// The file name is converted before ClearException, the same order as in the other
			// string-taking methods.
			ThreadMethodLocalargs1 = NewStringUTF( arg1 );
			ClearException(); //clear any pending exceptions. This has been added because certain JNI exceptions can cause the internal state of the JVM to be invalid.
			System.UIntPtr	ThreadMethodLocalmethodID  = GetMethodID(JNIObjectInstance,"delete", "(Ljava/lang/String;)V");
			System.UIntPtr ThreadMethodLocalCheckForExceptions;

			ThreadMethodLocalArgs[0].l = ThreadMethodLocalargs1;

				
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "delete", "(" + ThreadMethodLocalArgs[0].l.ToString()+ ") - Entry ");
			}

			// Call the device to perform the method
			CallVoidMethod(JNIObjectInstance,ThreadMethodLocalmethodID,ThreadMethodLocalArgs );

			// Check for exceptions that may have been thrown
			ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
			// The name reference is freed on this path because the throw skips the cleanup below.
			if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
			{
				DeleteLocalReference( ThreadMethodLocalargs1);
				handleException("delete",ThreadMethodLocalCheckForExceptions);
			}

			DeleteLocalReference(ThreadMethodLocalargs1);
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "delete", "(" + ThreadMethodLocalArgs[0].l.ToString()+ ") - Exit ");
			}
			return ;
			
		}
		/// <summary>
		///	This method updates the device statistics. 
		/// </summary>
		/// 
		/// <param name="arg1">   
		///		A list of device statistics to update, specified as named fields delimited by blanks.
		/// </param>
		///
		/// <return> 
		/// void None
		/// </return>
		///
		/// <exception cref="ibm.pos.serviceobjects.exceptions.PointOfServiceException">				
		/// This exception exposes result codes which may be the result of the following cases:
		///
		/// E_ILLEGAL, 
		/// E_FAILURE, 
		/// E_FAILURE, 
		/// E_FAILURE, 
		/// E_NOEXIST, 
		/// E_OFFLINE, 
		/// E_FAILURE, 
		/// E_EXTENDED, 
		/// E_BUSY 
		/// </exception>

		public virtual void updateStatistics ( System.String arg1 )
		{
			ibm.pos.serviceobjects.JNI.jvalue[] ThreadMethodLocalArgs = new ibm.pos.serviceobjects.JNI.jvalue[1];
			
			System.UIntPtr ThreadMethodLocalargs1;
			// The statistics list is converted before the pending exception is cleared.
			ThreadMethodLocalargs1 = NewStringUTF( arg1 );
			ClearException(); //clear any pending exceptions. This has been added because certain JNI exceptions can cause the internal state of the JVM to be invalid.
			System.UIntPtr	ThreadMethodLocalmethodID  = GetMethodID(JNIObjectInstance,"updateStatistics", "(Ljava/lang/String;)V");
			System.UIntPtr ThreadMethodLocalCheckForExceptions;

			ThreadMethodLocalArgs[0].l = ThreadMethodLocalargs1;

				
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "updateStatistics", "(" + ThreadMethodLocalArgs[0].l.ToString()+ ") - Entry ");
			}

			// Call the device to perform the method
			CallVoidMethod(JNIObjectInstance,ThreadMethodLocalmethodID,ThreadMethodLocalArgs );

			// Check for exceptions that may have been thrown
			ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
			// The reference is freed before the throw, matching the success path below.
			if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
			{
				DeleteLocalReference( ThreadMethodLocalargs1);
				handleException("updateStatistics",ThreadMethodLocalCheckForExceptions);
			}

			DeleteLocalReference(ThreadMethodLocalargs1);
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "updateStatistics", "(" + ThreadMethodLocalArgs[0].l.ToString()+ ") - Exit ");
			}
			return ;
			
		}
		/// <summary>
		///	This method allows an Application to perform device specific operations, which are not supported by the Control.
		///	This method performs a synchronous output to the Control/Device.
		/// </summary>
		/// 
		/// <param name="arg1">   
		///  A vendor-specific integer indicating the command being sent to the device.
		///	</param>
		/// <param name="arg2"> 
		/// An integer array containing any data sent or received. 
		/// In the case where no data is sent, this parameter will still need to be
		/// declared as follows:
		///		int[] pInt = { 0 };
		/// or dataArray[0] = (int)0;
		/// Any data returned from the service will be placed in this array..
		/// </param>
		/// <param name="arg3">   
		/// A data object containing any additional data sent to the device.
		/// Arrays of data will also be specified here in the case that DIO_METHOD_SHARE_MEMORY is
		/// not supported or used in Directio.
		/// In the case where no data is sent, this parameter should be set to <code>null</code>
		/// This data value is unused in JavaPOS.
		/// </param>
		///
		/// <return> 
		/// none 
		/// </return>
		///
		/// <exception cref="ibm.pos.serviceobjects.exceptions.PointOfServiceException">				
		/// This exception exposes result codes which may be the result of the following cases:
		/// E_ILLEGAL
		/// E_CLOSED
		/// E_CLAIMED
		/// E_BUSY
		/// E_EXTENDED
		/// E_NOHARDWARE - Control cannot communicate with device
		/// E_OFFLINE
		/// E_FAILURE - communications or hardware error. 
		/// </exception>
		
		public virtual void directIO ( System.Int32 arg1, ref System.Int32[] arg2, ref System.Object arg3 )
		{
			ClearException(); //clear any pending exceptions. This has been added because certain JNI exceptions can cause the internal state of the JVM to be invalid.
			ibm.pos.serviceobjects.JNI.jvalue[] ThreadMethodLocalArgs = new ibm.pos.serviceobjects.JNI.jvalue[3];
			
			// The command number is copied into a local only so it can be placed in the first
			// slot.
			System.Int32 ThreadMethodLocalargs1;
			ThreadMethodLocalargs1  = arg1;
			System.UIntPtr ThreadMethodLocalargs2;

			// arg2 must not be null, and it should have at least one element, because the exit
			// trace reads arg2[0].
			ThreadMethodLocalargs2 = NewIntArray(arg2.Length);
			SetIntArrayRegion( ThreadMethodLocalargs2, 0, arg2.Length, arg2 );

			System.UIntPtr ThreadMethodLocalargs3;

			// A null arg3 is passed to Java as a null Object reference.
			if (null == arg3)
			{
				ThreadMethodLocalargs3 = System.UIntPtr.Zero;
			}
			else
			{
				// Any non-null arg3 must be a string; any other type throws InvalidCastException
				// before the device is called.
				ThreadMethodLocalargs3 = NewStringUTF((String) arg3);
			}

			System.Int32 ThreadMethodLocalIsCopy = (int) 0;
			System.IntPtr ThreadMethodLocalrArrayPtr2 = new System.IntPtr();
			
			System.Int32 ThreadMethodLocalIsCopy3 = (int) 0;
			System.IntPtr ThreadMethodLocalrArrayPtr3 = new System.IntPtr();
			System.String ThreadMethodLocalresultString3 = "";
			System.UIntPtr	ThreadMethodLocalmethodID  = GetMethodID(JNIObjectInstance,"directIO", "(I[ILjava/lang/Object;)V");
			System.UIntPtr ThreadMethodLocalCheckForExceptions;

			ThreadMethodLocalArgs[0].i = ThreadMethodLocalargs1;
			ThreadMethodLocalArgs[1].l = ThreadMethodLocalargs2;
			ThreadMethodLocalArgs[2].l = ThreadMethodLocalargs3;

				
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "directIO", 
					"(" + ThreadMethodLocalArgs[0].i.ToString() +  ", " + ThreadMethodLocalArgs[1].l.ToString() +  ", " + ThreadMethodLocalArgs[2].l.ToString() +  ") - Entry ");
			}

			// Call the device to perform the method
			CallVoidMethod(JNIObjectInstance,ThreadMethodLocalmethodID,ThreadMethodLocalArgs );

			// Check for exceptions that may have been thrown
			ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
			// Both references are freed before the throw. Deleting a zero handle when arg3 was
			// null is passed straight to the bridge.
			if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
			{
				DeleteLocalReference( ThreadMethodLocalargs2);
				DeleteLocalReference( ThreadMethodLocalargs3);
				handleException("directIO",ThreadMethodLocalCheckForExceptions);
			}

			// The flag is preset, and the bridge overwrites it to report whether a copy was made.
			ThreadMethodLocalIsCopy = (int)1;
			ThreadMethodLocalrArrayPtr2 = GetIntArrayElements( ThreadMethodLocalargs2, ref  ThreadMethodLocalIsCopy );
			// Data returned by the device in the int array reaches the caller only through this
			// copy.
			System.Runtime.InteropServices.Marshal.Copy(ThreadMethodLocalrArrayPtr2,arg2,0,arg2.Length );
			if( 1 == ThreadMethodLocalIsCopy) { ReleaseIntArrayElements(ThreadMethodLocalargs2,ThreadMethodLocalrArrayPtr2,0); }

			DeleteLocalReference(ThreadMethodLocalargs2);

			// A null input gives a null output. Otherwise arg3 is read back from the same string
			// object that was passed in.
			if (ThreadMethodLocalargs3 == System.UIntPtr.Zero)
			{
				arg3  			= null;
			}
			else
			{
				// The content of that string is read back here. A Java String cannot be changed in
				// place, so this yields the text the caller passed.
				ThreadMethodLocalrArrayPtr3 = GetStringUTFChars(ThreadMethodLocalargs3,ref ThreadMethodLocalIsCopy3);
				ThreadMethodLocalresultString3 = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ThreadMethodLocalrArrayPtr3);
				if( 1 == ThreadMethodLocalIsCopy3) { ReleaseStringUTFChars(ThreadMethodLocalargs3,ThreadMethodLocalrArrayPtr3); }

				arg3  			= ThreadMethodLocalresultString3;
			}
			// This runs on both branches, so a zero handle is also passed to the delete when arg3
			// was null.
			DeleteLocalReference( ThreadMethodLocalargs3);
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "directIO", 
					"(" + arg1 +  ", " + arg2[0] +  ", " + ((System.String) arg3) +  ") - Exit");
			}
			return ;
		}
		/// <summary>
		/// 
		///	This method recalculates and validates a validation field for the data.
		/// </summary>
		///
		/// <return> 
		/// void None
		/// </return>
		///
		/// <exception cref="ibm.pos.serviceobjects.exceptions.PointOfServiceException">				
		/// This exception exposes result codes which may be the result of the following cases:
		///
		/// E_ILLEGAL, 
		/// E_DISABLED, 
		/// E_FAILURE 
		/// E_BADDATA, 
		/// E_NOEXIST, 
		/// E_OFFLINE, 
		/// E_FAILURE, 
		/// E_EXTENDED, 
		/// E_BUSY 
		/// </exception>

		public virtual void recalculateValidationData ( System.Int32 arg1 )
		{
			// This clears any earlier exception so that the check below reflects only this
			// recalculation.
			ClearException(); //clear any pending exceptions. This has been added because certain JNI exceptions can cause the internal state of the JVM to be invalid.
			ibm.pos.serviceobjects.JNI.jvalue[] ThreadMethodLocalArgs = new ibm.pos.serviceobjects.JNI.jvalue[1];
			
			System.UIntPtr	ThreadMethodLocalmethodID  = GetMethodID(JNIObjectInstance,"recalculateValidationData", "(I)V");
			System.UIntPtr ThreadMethodLocalCheckForExceptions;

			ThreadMethodLocalArgs[0].i = arg1;

				
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "recalculateValidationData", "(" + ThreadMethodLocalArgs[0].i.ToString()+ ") - Entry ");
			}

			// Call the device to perform the method
			CallVoidMethod(JNIObjectInstance,ThreadMethodLocalmethodID,ThreadMethodLocalArgs );

			// Check for exceptions that may have been thrown
			ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
			// A validation failure surfaces as a PointOfServiceException.
			if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
			{
				handleException("recalculateValidationData",ThreadMethodLocalCheckForExceptions);
			}

			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "recalculateValidationData", "(" + ThreadMethodLocalArgs[0].i.ToString()+ ") - Exit ");
			}
			return ;
			
		}
		/// <summary>
		///	This method requests exclusive access to the device.
		/// </summary>
		public virtual void claim ( System.Int32 arg1 )
		{
			// This clears leftovers so that a timeout or busy result comes from this claim.
			ClearException(); //clear any pending exceptions. This has been added because certain JNI exceptions can cause the internal state of the JVM to be invalid.
			ibm.pos.serviceobjects.JNI.jvalue[] ThreadMethodLocalArgs = new ibm.pos.serviceobjects.JNI.jvalue[1];
			
			System.UIntPtr	ThreadMethodLocalmethodID  = GetMethodID(JNIObjectInstance,"claim", "(I)V");
			System.UIntPtr ThreadMethodLocalCheckForExceptions;

			// The argument is the claim timeout, passed to "(I)V".
			ThreadMethodLocalArgs[0].i = arg1;
				
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "claim", "(" + ThreadMethodLocalArgs[0].i.ToString()+ ") - Entry ");
			}

			// Call the device to perform the method
			CallVoidMethod(JNIObjectInstance,ThreadMethodLocalmethodID,ThreadMethodLocalArgs );

			// Check for exceptions that may have been thrown
			ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
			if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
			{
				handleException("claim",ThreadMethodLocalCheckForExceptions);
			}

			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "claim", "(" + ThreadMethodLocalArgs[0].i.ToString()+ ") - Exit ");
			}
			return ;
			
		}
		/// <summary>
		///	This method searches for a specific file and returns a list of file names.
		/// </summary>
		/// 
		/// <param name="arg1">   
		///		The device file name. 
		/// </param>
		/// 
		/// <param name="arg2">   
		/// Array of handles for the open files that are to be searched for. The handle values are device formatted and are opaque to the Application.
		/// </param>
		/// 
		/// <param name="arg3">   
		/// Array containing handles for the matched file names. The handle values are device formatted and are opaque to the Application.
		/// </param>
		///
		/// <return> 
		/// void None
		/// </return>
		///
		/// <exception cref="ibm.pos.serviceobjects.exceptions.PointOfServiceException">				
		/// This exception exposes result codes which may be the result of the following cases:
		///
		/// E_ILLEGAL, 
		/// E_DISABLED, 
		/// E_FAILURE 
		/// E_BADDATA, 
		/// E_NOEXIST, 
		/// E_OFFLINE, 
		/// E_FAILURE, 
		/// E_EXTENDED, 
		/// E_BUSY 
		/// </exception>
		public virtual void find ( System.String arg1, ref System.Int32[] arg2, ref System.Int32[] arg3 )
		{
			// There are three slots, matching "(Ljava/lang/String;[I[I)V": the name, the handles
			// to search, and the matched handles.
			ibm.pos.serviceobjects.JNI.jvalue[] ThreadMethodLocalArgs = new ibm.pos.serviceobjects.JNI.jvalue[3];
			
			System.UIntPtr ThreadMethodLocalargs1;
			ThreadMethodLocalargs1 = NewStringUTF( arg1 );
			System.UIntPtr ThreadMethodLocalargs2;
			// Both int arrays are copied in whole and copied back in whole after the call.
			ThreadMethodLocalargs2 = NewIntArray(arg2.Length);
			SetIntArrayRegion( ThreadMethodLocalargs2, 0, arg2.Length, arg2 );
			System.UIntPtr ThreadMethodLocalargs3;
			ThreadMethodLocalargs3 = NewIntArray(arg3.Length);
			SetIntArrayRegion( ThreadMethodLocalargs3, 0, arg3.Length, arg3 );
			System.Int32 ThreadMethodLocalIsCopy = (int) 0;
			System.IntPtr ThreadMethodLocalrArrayPtr2 = new System.IntPtr();
			System.Int32 ThreadMethodLocalIsCopy2 = (int) 0;
			System.IntPtr ThreadMethodLocalrArrayPtr3 = new System.IntPtr();
			ClearException(); //clear any pending exceptions. This has been added because certain JNI exceptions can cause the internal state of the JVM to be invalid.
			System.UIntPtr	ThreadMethodLocalmethodID  = GetMethodID(JNIObjectInstance,"find", "(Ljava/lang/String;[I[I)V");
			System.UIntPtr ThreadMethodLocalCheckForExceptions;

			ThreadMethodLocalArgs[0].l = ThreadMethodLocalargs1;
			ThreadMethodLocalArgs[1].l = ThreadMethodLocalargs2;
			ThreadMethodLocalArgs[2].l = ThreadMethodLocalargs3;

				
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "find", "(" + ThreadMethodLocalArgs[0].l.ToString() +  ", " + ThreadMethodLocalArgs[1].l.ToString() +  ", " + ThreadMethodLocalArgs[2].l.ToString()+ ") - Entry ");
			}

			// Call the device to perform the method
			CallVoidMethod(JNIObjectInstance,ThreadMethodLocalmethodID,ThreadMethodLocalArgs );

			// Check for exceptions that may have been thrown
			ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
			// All three references are freed before handleException throws.
			if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
			{
				DeleteLocalReference( ThreadMethodLocalargs1);
				DeleteLocalReference( ThreadMethodLocalargs2);
				DeleteLocalReference( ThreadMethodLocalargs3);
				handleException("find",ThreadMethodLocalCheckForExceptions);
			}

			// Each array has its own copy flag, so one copy's release never depends on the other.
			ThreadMethodLocalIsCopy = (int)1;
			ThreadMethodLocalrArrayPtr2 = GetIntArrayElements( ThreadMethodLocalargs2, ref  ThreadMethodLocalIsCopy );
			System.Runtime.InteropServices.Marshal.Copy(ThreadMethodLocalrArrayPtr2,arg2,0,arg2.Length );
			if( 1 == ThreadMethodLocalIsCopy) { ReleaseIntArrayElements(ThreadMethodLocalargs2,ThreadMethodLocalrArrayPtr2,0); }
			ThreadMethodLocalIsCopy2 = (int)1;
			ThreadMethodLocalrArrayPtr3 = GetIntArrayElements( ThreadMethodLocalargs3, ref  ThreadMethodLocalIsCopy2 );
			// arg3 receives the matched handles only through this copy.
			System.Runtime.InteropServices.Marshal.Copy(ThreadMethodLocalrArrayPtr3,arg3,0,arg3.Length );
			if( 1 == ThreadMethodLocalIsCopy2) { ReleaseIntArrayElements(ThreadMethodLocalargs3,ThreadMethodLocalrArrayPtr3,0); }

			DeleteLocalReference(ThreadMethodLocalargs1);
			DeleteLocalReference(ThreadMethodLocalargs2);
			DeleteLocalReference(ThreadMethodLocalargs3);
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "find", "(" + ThreadMethodLocalArgs[0].l.ToString() +  ", " + ThreadMethodLocalArgs[1].l.ToString() +  ", " + ThreadMethodLocalArgs[2].l.ToString()+ ") - Exit ");
			}
			return ;
			
		}
		/// <summary>
		/// This method never returns normally. Every path throws a PointOfServiceException, so
		/// callers must free their own references before calling it.
		/// </summary>
		protected virtual void handleException ( System.String methodName, System.UIntPtr throwable )
		{
			if( traceLogger.isActive() )
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Error, methodName, " - Exception Occurred");
			}

			// The pending exception must be cleared before further JNI calls, including those that
			// inspect the throwable.
			ClearException();
			System.UIntPtr	javaException  = GetObjectClass (throwable);
			System.Text.StringBuilder	stackTrace = new System.Text.StringBuilder(2048);
			// This fixes the buffer at 2048 characters, and that capacity is passed to the bridge
			// as the limit.
			stackTrace.EnsureCapacity(2048);
			GetStackTrace(throwable, stackTrace, stackTrace.Capacity );
			System.Text.StringBuilder	text = new System.Text.StringBuilder(255);
			text.EnsureCapacity(255);
			GetPropertyString(javaException,"Name",text,text.Capacity );

			// Only an exact "jpos.JposException" keeps the Java error codes. Any other class,
			// subclasses included, becomes a generic failure.
			if (text.ToString().CompareTo("jpos.JposException") == 0)
			{
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, methodName, " - JPOS Exception Occurred");
				}
				System.Int32 javaErrorCode = GetPropertyInt( throwable, "ErrorCode" );
				System.Int32 javaErrorCodeExtended = GetPropertyInt( throwable, "ErrorCodeExtended" );
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, methodName, " - POSException(" + javaErrorCode.ToString() + ", " + javaErrorCodeExtended.ToString() + ") fired.\nStack Trace:\n" + stackTrace.ToString() );
				}
				ibm.pos.serviceobjects.exceptions.PointOfServiceException POSException = new ibm.pos.serviceobjects.exceptions.PointOfServiceException(javaErrorCode, javaErrorCodeExtended);
				// The class reference is freed here; the throwable itself is not deleted on this
				// path.
				DeleteLocalReference( javaException );

				throw POSException;
			}
			else
			{
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, methodName, " - Unknown Exception Occurred - Firing OPOS_E_FAILURE POSException\nStack Trace:\n" + stackTrace.ToString() );
				}
				// An unrecognised Java exception maps to code 111 with extended code 0, the value
				// the trace line calls OPOS_E_FAILURE.
				ibm.pos.serviceobjects.exceptions.PointOfServiceException POSException = new ibm.pos.serviceobjects.exceptions.PointOfServiceException(constants.OPOS_Constants.OPOS_E_FAILURE, 0);
				DeleteLocalReference( javaException );

				throw POSException;
			}
			
		}
		/// <summary>
		/// This method performs an automatic close for this device if the POS for .NET application
		/// is aborted without closing the device.  This prevents any deadlocks when a device is
		/// claimed in that application.
		/// </summary>
		public virtual void ProxyProcessAutomaticClose()
		{
			try
			{
				//Wait for our parent process to exit.  This is to prevent
				//parent process termination without us knowing about it .
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Try get proxy process by id " + _proxyprocessid.ToString());
				}
				// GetProcessById throws once the PID no longer names a running process. That
				// exception, not a null result, is what ends this wait.
				System.Diagnostics.Process process = System.Diagnostics.Process.GetProcessById(this._proxyprocessid);
				// The loop polls every 1000 ms, so the close comes up to about a second after the
				// application ends.
				while (process != null)
				{
					process = System.Diagnostics.Process.GetProcessById(this._proxyprocessid);
					System.Threading.Thread.Sleep(process.HasExited ? 0 : 1000);
				}
				// This trace is reached only if the loop ends without an exception.
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose", "The process " + this._proxyprocessid.ToString() + " is valid.");
				}

			}
			catch (Exception e)
			{
				// An exception here usually means the application has exited, or that the PID was
				// never valid, and cleanup follows in finally.
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose", "The process " + this._proxyprocessid.ToString() + " is not valid. ");
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose", e.Message);
				}
			}
			finally
			{
				// The device is closed only if it is still open, so a close already made by the
				// application is not repeated.
				if (this.deviceIsClosed == false)
				{
					if( traceLogger.isActive() )
					{
						traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Calling Automatic Close Feature");
					}

					try
					{
						// A close failure is traced and dropped, because nothing is left to report
						// it to.
						this.close();
					}
					catch (Exception)
					{
						if( traceLogger.isActive() )
						{
							traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Automatic Close couldn't be performed");
						}
					}
				}
			}
		}// ProxyProcessAutomaticClose


		/// <summary>
		/// Writable property used in conjunction with the ProxyProcessAutomaticClose
		/// method.
		/// </summary>
		/// <value>PID of the calling application</value>
		public virtual Int32 ProxyProcessId
		{
			set 
			{ 
				// This replaces the PID stored by open(), but a wait thread that is already
				// running keeps reading this field on every poll.
				this._proxyprocessid = value;
			}
		}

		/// <summary>
		/// A Handler to allow the client Application to respond to Error Events and possibly Re-enable the DataEventEnabled Property. 
		/// </summary>
		public void ErrorResponseSetSignal()
		{
			// Each call releases at most one waiter, because the handler is an auto-reset event.
			this.ErrorResponseWaitHandler.Set();
		} 

		/// <summary>
		/// FreezeEvents property
		/// 
		/// True if the delivery of outstanding events is to be disabled, otherwise false. 
		/// </summary>
		public virtual bool FreezeEvents
		{
			get
			{
				// Getters do not clear a pending exception first, so one left by an earlier call
				// can be reported here.
				bool propertyValue = GetPropertyBool( JNIObjectInstance, "FreezeEvents" );
				System.UIntPtr ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
				if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
				{
					handleException("FreezeEvents",ThreadMethodLocalCheckForExceptions);
				}
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "FreezeEvents", "Getting value of " + propertyValue.ToString());
				}
				return propertyValue;
			}
			set
			{
				// Setters clear stale exceptions first, so the check after the set reflects only
				// the set.
				ClearException();
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "FreezeEvents", "Set to " + value.ToString());
				}
				SetPropertyBool( JNIObjectInstance, "FreezeEvents", value );
				System.UIntPtr ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
				if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
				{
					// The method name is given a "set" prefix so that setter failures can be told
					// apart from getter failures in the trace.
					handleException("setFreezeEvents",ThreadMethodLocalCheckForExceptions);
				}
			}
		}
		/// <summary>
		/// FreeData property
		/// 
		/// The number of bytes of data area in the current file that remain unused. 
		/// </summary>
		public virtual System.Int32 FreeData
		{
			get
			{
				// If the call fails, the value read is discarded, because handleException throws.
				System.Int32 propertyValue = GetPropertyInt( JNIObjectInstance, "FreeData" );
				System.UIntPtr ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
				if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
				{
					handleException("FreeData",ThreadMethodLocalCheckForExceptions);
				}
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "FreeData", "Getting value of " + propertyValue.ToString());
				}
				return propertyValue;
			}
		}
		/// <summary>
		/// TransactionInProgress property
		/// 
		/// True if a transaction is in progress, otherwise false. 
		/// </summary>
		public virtual bool TransactionInProgress
		{
			get
			{
				bool propertyValue = GetPropertyBool( JNIObjectInstance, "TransactionInProgress" );
				System.UIntPtr ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
				if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
				{
					handleException("TransactionInProgress",ThreadMethodLocalCheckForExceptions);
				}
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "TransactionInProgress", "Getting value of " + propertyValue.ToString());
				}
				return propertyValue;
			}
		}
		/// <summary>
		/// Claimed property
		/// 
		/// True if the device has been claimed exclusively, otherwise false 
		/// </summary>
		public virtual bool Claimed
		{
			get
			{
				bool propertyValue = GetPropertyBool( JNIObjectInstance, "Claimed" );
				System.UIntPtr ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
				if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
				{
					handleException("Claimed",ThreadMethodLocalCheckForExceptions);
				}
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Claimed", "Getting value of " + propertyValue.ToString());
				}
				return propertyValue;
			}
		}
		/// <summary>
		/// DeviceServiceDescription property
		/// 
		/// A vendor supplied description of the device. 
		/// </summary>
		public virtual System.String DeviceServiceDescription
		{
			get
			{
				// This reserves a 65536-character buffer for the string; a longer value is cut to
				// fit.
				System.Text.StringBuilder propertyValue = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "DeviceServiceDescription", propertyValue, propertyValue.Capacity);
				System.UIntPtr ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
				if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
				{
					handleException("DeviceServiceDescription",ThreadMethodLocalCheckForExceptions);
				}
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DeviceServiceDescription", "Getting value of " + propertyValue.ToString());
				}
				return propertyValue.ToString();
			}
		}
		/// <summary>
		/// DeviceControlDescription property
		/// 
		/// A description of the device Control Object implementation, producing vendor and version. 
		/// </summary>
		public virtual System.String DeviceControlDescription
		{
			get
			{
				System.Text.StringBuilder propertyValue = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "DeviceControlDescription", propertyValue, propertyValue.Capacity);
				System.UIntPtr ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
				if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
				{
					handleException("DeviceControlDescription",ThreadMethodLocalCheckForExceptions);
				}
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DeviceControlDescription", "Getting value of " + propertyValue.ToString());
				}
				return propertyValue.ToString();
			}
		}
		/// <summary>
		/// DeviceControlVersion property
		/// 
		/// The version number of the device Control Object implementation. Version numbers shall be encoded as MMmmbbbb 
		/// in hexadecimal where MM is the major version, mm is the minor version and bbbb is the build number. 
		/// </summary>
		public virtual System.Int32 DeviceControlVersion
		{
			get
			{
				// The value uses the MMmmbbbb hex layout. For example, 0x0114000F means major 1,
				// minor 0x14 = 20 and build 15.
				System.Int32 propertyValue = GetPropertyInt( JNIObjectInstance, "DeviceControlVersion" );
				System.UIntPtr ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
				if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
				{
					handleException("DeviceControlVersion",ThreadMethodLocalCheckForExceptions);
				}
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DeviceControlVersion", "Getting value of " + propertyValue.ToString());
				}
				return propertyValue;
			}
		}
		/// <summary>
		/// NumberOfFiles property
		/// 
		/// Number of files opened by the device. 
		/// </summary>
		public virtual System.Int32 NumberOfFiles
		{
			get
			{
				// This counts the files the device has open, not the files stored on it.
				System.Int32 propertyValue = GetPropertyInt( JNIObjectInstance, "NumberOfFiles" );
				System.UIntPtr ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
				if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
				{
					handleException("NumberOfFiles",ThreadMethodLocalCheckForExceptions);
				}
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "NumberOfFiles", "Getting value of " + propertyValue.ToString());
				}
				return propertyValue;
			}
		}
		/// <summary>
		/// DeviceEnabled property
		/// 
		/// Whether the device is enabled. 
		/// </summary>
		public virtual bool DeviceEnabled
		{
			get
			{
				bool propertyValue = GetPropertyBool( JNIObjectInstance, "DeviceEnabled" );
				System.UIntPtr ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
				if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
				{
					handleException("DeviceEnabled",ThreadMethodLocalCheckForExceptions);
				}
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DeviceEnabled", "Getting value of " + propertyValue.ToString());
				}
				return propertyValue;
			}
			set
			{
				ClearException();
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DeviceEnabled", "Set to " + value.ToString());
				}
				// Enabling or disabling goes straight to the Java control, and any JavaPOS error
				// becomes a PointOfServiceException.
				SetPropertyBool( JNIObjectInstance, "DeviceEnabled", value );
				System.UIntPtr ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
				if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
				{
					handleException("setDeviceEnabled",ThreadMethodLocalCheckForExceptions);
				}
			}
		}
		/// <summary>
		/// TotalsSize property
		/// 
		/// The number of bytes needed to store the device's fiscal totals, including any transaction buffering. 
		/// </summary>
		public virtual System.Int32 TotalsSize
		{
			get
			{
				System.Int32 propertyValue = GetPropertyInt( JNIObjectInstance, "TotalsSize" );
				System.UIntPtr ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
				if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
				{
					handleException("TotalsSize",ThreadMethodLocalCheckForExceptions);
				}
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "TotalsSize", "Getting value of " + propertyValue.ToString());
				}
				return propertyValue;
			}
		}
		/// <summary>
		/// CapSingleFile property
		/// 
		/// Whether the device supports reading and writing of a single file. 
		/// </summary>
		public virtual System.Boolean CapSingleFile
		{
			get
			{
				System.Boolean propertyValue = GetPropertyBool( JNIObjectInstance, "CapSingleFile" );
				System.UIntPtr ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
				if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
				{
					handleException("CapSingleFile",ThreadMethodLocalCheckForExceptions);
				}
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapSingleFile", "Getting value of " + propertyValue.ToString());
				}
				return propertyValue;
			}
		}
		/// <summary>
		/// CapCompareFirmwareVersion property
		/// 
		/// Whether the device supports firmware version comparison. 
		/// </summary>
		public virtual System.Boolean CapCompareFirmwareVersion
		{
			get
			{
				System.Boolean propertyValue = GetPropertyBool( JNIObjectInstance, "CapCompareFirmwareVersion" );
				System.UIntPtr ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
				if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
				{
					handleException("CapCompareFirmwareVersion",ThreadMethodLocalCheckForExceptions);
				}
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapCompareFirmwareVersion", "Getting value of " + propertyValue.ToString());
				}
				return propertyValue;
			}
		}
		/// <summary>
		/// CapUpdateStatistics property
		/// 
		/// Whether the device supports updating statistics. 
		/// </summary>
		public virtual System.Boolean CapUpdateStatistics
		{
			get
			{
				System.Boolean propertyValue = GetPropertyBool( JNIObjectInstance, "CapUpdateStatistics" );
				System.UIntPtr ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
				if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
				{
					handleException("CapUpdateStatistics",ThreadMethodLocalCheckForExceptions);
				}
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapUpdateStatistics", "Getting value of " + propertyValue.ToString());
				}
				return propertyValue;
			}
		}
		/// <summary>
		/// State property
		/// 
		/// The state of the Control. 
		/// </summary>
		public virtual System.Int32 State
		{
			get
			{
				System.Int32 propertyValue = GetPropertyInt( JNIObjectInstance, "State" );
				System.UIntPtr ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
				if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
				{
					handleException("State",ThreadMethodLocalCheckForExceptions);
				}
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "State", "Getting value of " + propertyValue.ToString());
				}
				return propertyValue;
			}
		}
		/// <summary>
		/// CapErrorDetection property
		/// 
		/// True if the device is capable of controlling an error detection algorithm for in the case where the ErrorDetectionType property has a value of DET_VALIDATE. 
		/// </summary>
		public virtual System.Boolean CapErrorDetection
		{
			get
			{
				System.Boolean propertyValue = GetPropertyBool( JNIObjectInstance, "CapErrorDetection" );
				System.UIntPtr ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
				if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
				{
					handleException("CapErrorDetection",ThreadMethodLocalCheckForExceptions);
				}
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapErrorDetection", "Getting value of " + propertyValue.ToString());
				}
				return propertyValue;
			}
		}
		/// <summary>
		/// CheckHealthText property
		/// 
		/// Detailed results of the most recent health check. 
		/// </summary>
		public virtual System.String CheckHealthText
		{
			get
			{
				// The health text is read through the same 65536-character buffer as the other
				// string properties.
				System.Text.StringBuilder propertyValue = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "CheckHealthText", propertyValue, propertyValue.Capacity);
				System.UIntPtr ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
				if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
				{
					handleException("CheckHealthText",ThreadMethodLocalCheckForExceptions);
				}
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CheckHealthText", "Getting value of " + propertyValue.ToString());
				}
				return propertyValue.ToString();
			}
		}
		/// <summary>
		/// PowerNotify property
		/// 
		/// Whether the power reporting is enabled. 
		/// </summary>
		public virtual System.Int32 PowerNotify
		{
			get
			{
				System.Int32 propertyValue = GetPropertyInt( JNIObjectInstance, "PowerNotify" );
				System.UIntPtr ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
				if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
				{
					handleException("PowerNotify",ThreadMethodLocalCheckForExceptions);
				}
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PowerNotify", "Getting value of " + propertyValue.ToString());
				}
				return propertyValue;
			}
			set
			{
				ClearException();
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PowerNotify", "Set to " + value.ToString());
				}
				// The value is passed through unchanged, and the Java control decides whether it
				// is allowed.
				SetPropertyInt( JNIObjectInstance, "PowerNotify", value );
				System.UIntPtr ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
				if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
				{
					handleException("setPowerNotify",ThreadMethodLocalCheckForExceptions);
				}
			}
		}
		/// <summary>
		/// DeviceServiceVersion property
		/// 
		/// The Service Object version number. Values will be in the range of VendorMajorVersion***VendorMinorVersion. 
		/// </summary>
		public virtual System.Int32 DeviceServiceVersion
		{
			get
			{
				// This returns the raw integer from the Java control, with no conversion here.
				System.Int32 propertyValue = GetPropertyInt( JNIObjectInstance, "DeviceServiceVersion" );
				System.UIntPtr ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
				if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
				{
					handleException("DeviceServiceVersion",ThreadMethodLocalCheckForExceptions);
				}
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DeviceServiceVersion", "Getting value of " + propertyValue.ToString());
				}
				return propertyValue;
			}
		}
		/// <summary>
		/// CapTransactions property
		/// 
		/// Whether the device supports transaction functionality with data security enhancements. 
		/// </summary>
		public virtual System.Boolean CapTransactions
		{
			get
			{
				System.Boolean propertyValue = GetPropertyBool( JNIObjectInstance, "CapTransactions" );
				System.UIntPtr ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
				if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
				{
					handleException("CapTransactions",ThreadMethodLocalCheckForExceptions);
				}
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapTransactions", "Getting value of " + propertyValue.ToString());
				}
				return propertyValue;
			}
		}
		/// <summary>
		/// CapUpdateFirmware property
		/// 
		/// True if the device is capable of updating device firmware through the Control, otherwise false. 
		/// </summary>
		public virtual System.Boolean CapUpdateFirmware
		{
			get
			{
				System.Boolean propertyValue = GetPropertyBool( JNIObjectInstance, "CapUpdateFirmware" );
				System.UIntPtr ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
				if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
				{
					handleException("CapUpdateFirmware",ThreadMethodLocalCheckForExceptions);
				}
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapUpdateFirmware", "Getting value of " + propertyValue.ToString());
				}
				return propertyValue;
			}
		}
		/// <summary>
		/// PhysicalDeviceDescription property
		/// 
		/// A vendor supplied description of the device. 
		/// </summary>
		public virtual System.String PhysicalDeviceDescription
		{
			get
			{
				System.Text.StringBuilder propertyValue = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "PhysicalDeviceDescription", propertyValue, propertyValue.Capacity);
				System.UIntPtr ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
				if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
				{
					handleException("PhysicalDeviceDescription",ThreadMethodLocalCheckForExceptions);
				}
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PhysicalDeviceDescription", "Getting value of " + propertyValue.ToString());
				}
				return propertyValue.ToString();
			}
		}
		/// <summary>
		/// PhysicalDeviceName property
		/// 
		/// A vendor-supplied identification of the physical device. 
		/// </summary>
		public virtual System.String PhysicalDeviceName
		{
			get
			{
				System.Text.StringBuilder propertyValue = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "PhysicalDeviceName", propertyValue, propertyValue.Capacity);
				System.UIntPtr ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
				if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
				{
					handleException("PhysicalDeviceName",ThreadMethodLocalCheckForExceptions);
				}
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PhysicalDeviceName", "Getting value of " + propertyValue.ToString());
				}
				return propertyValue.ToString();
			}
		}
		/// <summary>
		/// CapPowerReporting property
		/// 
		/// Whether the device supports power state notification. 
		/// </summary>
		public virtual System.Int32 CapPowerReporting
		{
			get
			{
				System.Int32 propertyValue = GetPropertyInt( JNIObjectInstance, "CapPowerReporting" );
				System.UIntPtr ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
				if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
				{
					handleException("CapPowerReporting",ThreadMethodLocalCheckForExceptions);
				}
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapPowerReporting", "Getting value of " + propertyValue.ToString());
				}
				return propertyValue;
			}
		}
		/// <summary>
		/// PowerState property
		/// 
		/// The power state of the device. 
		/// </summary>
		public virtual System.Int32 PowerState
		{
			get
			{
				System.Int32 propertyValue = GetPropertyInt( JNIObjectInstance, "PowerState" );
				System.UIntPtr ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
				if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
				{
					handleException("PowerState",ThreadMethodLocalCheckForExceptions);
				}
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PowerState", "Getting value of " + propertyValue.ToString());
				}
				return propertyValue;
			}
		}
		/// <summary>
		/// CapStatisticsReporting property
		/// 
		/// Whether the device supports statistics reporting. 
		/// </summary>
		public virtual System.Boolean CapStatisticsReporting
		{
			get
			{
				System.Boolean propertyValue = GetPropertyBool( JNIObjectInstance, "CapStatisticsReporting" );
				System.UIntPtr ThreadMethodLocalCheckForExceptions = ExceptionOccurred ();
				if( ThreadMethodLocalCheckForExceptions.ToUInt64() != (0 ) )
				{
					handleException("CapStatisticsReporting",ThreadMethodLocalCheckForExceptions);
				}
				if( traceLogger.isActive() )
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapStatisticsReporting", "Getting value of " + propertyValue.ToString());
				}
				return propertyValue;
			}
		}
		//========================================================
		//	HardTotals Methods/Properties End
		//========================================================
	}
}
