/*
 * Wraps a Java POSKeyboard device in a MarshalByRefObject, driving it through JNI calls into
 * JNIBridge.dll. The constructor starts a background thread that creates the Java device and a
 * listener, registers four callbacks, then parks until exitThreadEvent is set, when it removes the
 * listeners and frees both handles. Public methods and properties pack arguments into jvalue
 * slots, call the Java member by name and signature, copy out-data back and hand any pending Java
 * exception to handleException, which throws a PointOfServiceException. Java callbacks are
 * re-raised as .NET events, and a successful open also starts a process watcher that closes the
 * device.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Text;
using System.Threading;
using Microsoft.Win32;

using ibm.pos.serviceobjects;
using ibm.pos.serviceobjects.exceptions;
using ibm.pos.serviceobjects.events;
using ibm.pos.serviceobjects.events.JNI;
using ibm.pos.serviceobjects.JNI;

/**
 * This is the class for POSKeyboard.
 * 
 * This object utilizes a Managed DLL written with C++ that shadows the Java
 * methods defined in the JCL.  For each supported device a GeneralEventListener
 * is registered to ensure proper forwarding of events.
 */
namespace ibm.pos.serviceobjects
{
	/// <summary>POSKeyboardBase</summary>
	public class POSKeyboardBase : MarshalByRefObject
	{
		#region locals

		/// handle of the Java device object
		protected UIntPtr JNIObjectInstance ;

		/// handle of the Java event listener
		protected UIntPtr JNIEventInterface ;

		/// trace logger
		protected SOTraceLogger traceLogger;

        /// <summary>
        /// Id of the client process watched by ProxyProcessAutomaticClose. open stores it only
        /// after the Java open succeeds, and the ProxyProcessId setter can overwrite it at any
        /// time.
        /// </summary>
        protected int _proxyprocessid;

		/// <summary>
		/// Response handed back to the Java side by ErrorEventJNIDelegate once
		/// ErrorResponseWaitHandler is signaled. Clients write it through the ErrorResponse
		/// property before calling ErrorResponseSetSignal.
		/// </summary>
		protected int SOErrorResponse;

		/// <summary>
		/// Starts true and becomes false only after the Java open call returns with no pending
		/// exception; close sets it back to true on success and on both of its failure paths. The
		/// finalizer and ProxyProcessAutomaticClose call close only while it is false.
		/// </summary>
		protected bool deviceIsClosed = true;

		/// <summary>
		/// Set by ThreadMethod after all four listener registrations have been attempted, and the
		/// constructor blocks on it. As a manual-reset event it stays signaled once set, so later
		/// waits on it return at once until something resets it.
		/// </summary>
		protected ManualResetEvent threadReadyEvent = new ManualResetEvent(false);

		/// <summary>
		/// Set by close and by the finalizer; ThreadMethod waits on it before removing the
		/// listeners and deleting the Java handles. Being manual-reset, a second Set after the
		/// first has no further effect.
		/// </summary>
		protected ManualResetEvent exitThreadEvent = new ManualResetEvent(false);

		/// <summary>
		/// Auto-reset, so each Set releases one wait in ErrorEventJNIDelegate. A Set made when no
		/// callback is waiting stays pending and lets the next error callback continue without
		/// waiting.
		/// </summary>
		protected AutoResetEvent ErrorResponseWaitHandler = new AutoResetEvent(false);

		/// <summary>
		/// Thread running ThreadMethod; open and close replace it with the thread returned by
		/// HolderThread.Restart.
		/// </summary>
		protected Thread jniHolderThread ;

		/// <summary>
		/// The four callback delegates are held in fields so they stay reachable while native code
		/// keeps their function pointers; a delegate referenced only by a local could be garbage
		/// collected once managed code stops using it, leaving the native side calling into freed
		/// code.
		/// </summary>
		protected StatusUpdateEventJNIDelegate statusUpdateEventJNIDelegate;

		protected DataEventJNIDelegate dataEventJNIDelegate;

		protected DirectIOEventJNIDelegate directIOEventJNIDelegate;

		protected ErrorEventJNIDelegate errorEventJNIDelegate;
		#endregion

		#region JNIInterface   

		/// <summary>
		/// Every import targets JNIBridge.dll with no CharSet, so string parameters are marshaled
		/// as ANSI strings. Java objects come back as UIntPtr handles, and the code treats a zero
		/// handle from ExceptionOccurred as no pending exception.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern bool InitializeJVM([In]string ClassPath, [In]string LibraryPath);

		[DllImport("JNIBridge.dll")]
		private static extern bool DestroyJavaVM();

		[DllImport("JNIBridge.dll")]
		private static extern void ClearException();

		[DllImport("JNIBridge.dll")]
		private static extern bool ExceptionCheck();

		/// <summary>
		/// Used by retrieveStatistics to obtain the java/lang/String class, which becomes the
		/// element type of the one-slot array passed to Java.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern UIntPtr FindClass([In]string szClassName);

		[DllImport("JNIBridge.dll")]
		private static extern UIntPtr GetObjectClass([In]UIntPtr pObject);

		/// <summary>
		/// Property accessors take the Java object handle and a property name; after each one the
		/// code checks ExceptionOccurred to detect a failed Java getter or setter.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern bool GetPropertyBool([In]UIntPtr pObject,[In]string szProperty);
		
		[DllImport("JNIBridge.dll")]
		private static extern void SetPropertyBool([In]UIntPtr pObject,[In]string szProperty,[In]bool bValue);

		[DllImport("JNIBridge.dll")]
		private static extern byte GetPropertyByte([In]UIntPtr pObject,[In]string szProperty);

		[DllImport("JNIBridge.dll")]
		private static extern int GetPropertyInt([In]UIntPtr pObject,[In]string szProperty);

		[DllImport("JNIBridge.dll")]
		private static extern Int64 GetPropertyLong([In]UIntPtr pObject,[In]string szProperty);
		
		[DllImport("JNIBridge.dll")]
		private static extern void SetPropertyInt([In]UIntPtr pObject,[In]string szProperty,[In]int nValue);

		[DllImport("JNIBridge.dll")]
		private static extern void SetPropertyLong([In]UIntPtr pObject,[In]string szProperty,[In]Int64 nValue);

		[DllImport("JNIBridge.dll")]
		private static extern UIntPtr NewDeviceClass([In]string szClassName);

		[DllImport("JNIBridge.dll")]
		private static extern UIntPtr NewClassInstance([In]string szClassName,[In]string szConstructorSignature,[In, MarshalAs(UnmanagedType.LPArray)]jvalue[] args);

		/// <summary>
		/// Callers size the StringBuilder first and pass its Capacity as nSize: 65536 for device
		/// strings and 255 for throwable class names.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern void GetPropertyString([In]UIntPtr pObject,[In]string szProperty,[Out, MarshalAs(UnmanagedType.LPStr)]StringBuilder szValue,[In]int nSize);
		
		[DllImport("JNIBridge.dll")]
		private static extern void SetPropertyString([In]UIntPtr pObject,[In]string szProperty,[In]string szValue);

		/// <summary>
		/// Calls a void Java method through an id from GetMethodID; the jvalue array supplies the
		/// arguments in declared order, and under JNI a Java exception stays pending afterwards
		/// until ExceptionOccurred reports it and ClearException clears it.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern void CallVoidMethod([In]UIntPtr pObject,[In]UIntPtr mid,[In,MarshalAs(UnmanagedType.LPArray)]jvalue[] jValues);

		[DllImport("JNIBridge.dll")]
		private static extern UIntPtr CallToStringMethod([In]UIntPtr pObject);

		[DllImport("JNIBridge.dll")]
		private static extern UIntPtr NewStringUTF([In]string szText);

		/// <summary>
		/// Releases a JNI local reference; each string, array or class object created in the
		/// methods below is passed here once its data has been read back.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern void DeleteLocalReference([In]UIntPtr pObject);

		[DllImport("JNIBridge.dll")]
		private static extern UIntPtr NewIntArray([In]int nSize);

		[DllImport("JNIBridge.dll")]
		private static extern UIntPtr NewByteArray([In]int nSize);

		[DllImport("JNIBridge.dll")]
		private static extern int GetArrayLength([In]UIntPtr pObject);

		[DllImport("JNIBridge.dll")]
		private static extern UIntPtr GetMethodID([In]UIntPtr pObject,[In]string szMethod,[In]string szDescriptor);

		[DllImport("JNIBridge.dll")]
		private static extern UIntPtr ExceptionOccurred();

		[DllImport("JNIBridge.dll")]
		private static extern void SetIntArrayRegion([In]UIntPtr pObject, [In]int nStart, [In]int nLength, [In, MarshalAs(UnmanagedType.LPArray)]int[] pBuffer );

		[DllImport("JNIBridge.dll")]
		private static extern void SetByteArrayRegion([In]UIntPtr pObject, [In]int nStart, [In]int nLength, [In, MarshalAs(UnmanagedType.LPArray)]byte[] pBuffer );
		
		[DllImport("JNIBridge.dll")]
		private static extern UIntPtr NewObjectArray([In]int nSize,[In]UIntPtr pElementType,[In]UIntPtr pInitializedClass); 
		
		[DllImport("JNIBridge.dll")]
		private static extern void SetObjectArrayElement([In]UIntPtr pObjectArray, [In]int nIndex, [In]UIntPtr pObject);

		[DllImport("JNIBridge.dll")]
		private static extern UIntPtr GetObjectArrayElement([In]UIntPtr pObjectArray, [In]int nIndex);

		/// <summary>
		/// Returns a pointer to the string's characters and reports through mustRelease whether a
		/// copy was made; callers here call ReleaseStringUTFChars only when that flag comes back as
		/// 1.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern IntPtr GetStringUTFChars([In]UIntPtr pString, ref int mustRelease);

		[DllImport("JNIBridge.dll")]
		private static extern IntPtr GetIntArrayElements([In]UIntPtr pIntArry, ref int mustRelease);

		[DllImport("JNIBridge.dll")]
		private static extern IntPtr GetByteArrayElements([In]UIntPtr pIntArry, ref int mustRelease);
		
		/// <summary>
		/// Called with mode 0, which under JNI copies the elements back into the Java array and
		/// frees the native buffer.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern void ReleaseIntArrayElements([In]UIntPtr pArray, IntPtr pElements, [In]int nMode);

		[DllImport("JNIBridge.dll")]
		private static extern void ReleaseByteArrayElements([In]UIntPtr pArray, IntPtr pElements, [In]int nMode);

		[DllImport("JNIBridge.dll")]
		private static extern void ReleaseStringUTFChars([In]UIntPtr pString, [In]IntPtr utf);

		//Event Interface

		[DllImport("JNIBridge.dll")]
		private static extern void SetDataEventJNIDelegate([In]UIntPtr pObject,[In, MarshalAs(UnmanagedType.FunctionPtr)]DataEventJNIDelegate lpDelegate);

		/// <summary>
		/// The Set*JNIDelegate imports attach a managed callback to the listener handle;
		/// ThreadMethod calls each one before the matching add*Listener so the listener can forward
		/// events as soon as it is registered.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern void SetStatusUpdateEventJNIDelegate([In]UIntPtr pObject,[In, MarshalAs(UnmanagedType.FunctionPtr)]StatusUpdateEventJNIDelegate lpDelegate);
		
		[DllImport("JNIBridge.dll")]
		private static extern void SetErrorEventJNIDelegate([In]UIntPtr pObject,[In, MarshalAs(UnmanagedType.FunctionPtr)]ErrorEventJNIDelegate lpDelegate);

		[DllImport("JNIBridge.dll")]
		private static extern void SetOutputCompleteEventJNIDelegate([In]UIntPtr pObject,[In, MarshalAs(UnmanagedType.FunctionPtr)]OutputCompleteEventJNIDelegate lpDelegate);

		[DllImport("JNIBridge.dll")]
		private static extern void SetDirectIOEventJNIDelegate([In]UIntPtr pObject,[In, MarshalAs(UnmanagedType.FunctionPtr)]DirectIOEventJNIDelegate lpDelegate);
		
		[DllImport("JNIBridge.dll")]
		private static extern int GetPropertyByteArrayLen([In]UIntPtr pObject, [In]string szProperty);

		[DllImport("JNIBridge.dll")]
		private static extern void GetPropertyByteArray([In]UIntPtr pObject, [In]string szProperty, [Out]byte[] pByte, [In]int Size);

		[DllImport("JNIBridge.dll")]
		private static extern int GetPropertyIntArrayLen([In]UIntPtr pObject, [In]string szProperty);

		[DllImport("JNIBridge.dll")]
		private static extern void GetPropertyIntArray([In]UIntPtr pObject, [In]string szProperty, [Out]int[] pByte, [In]int Size);

		/// <summary>
		/// Writes the Java stack trace of the throwable into szValue; handleException and close
		/// pass a 2048-capacity builder and use the text only for trace output.
		/// </summary>
		[DllImport("JNIBridge.dll")]
		private static extern void GetStackTrace([In]UIntPtr pThrowable, [Out, MarshalAs(UnmanagedType.LPStr)]StringBuilder szValue, [In]int nSize);
		
		#endregion

		#region Constructor/Destructor

		/// <summary>This method is the default constructor</summary>
		public POSKeyboardBase() : base()
		{
            // Created before the thread starts because ThreadMethod uses the logger at once.
            traceLogger = new SOTraceLogger();

			// All listener setup happens on this dedicated thread; IsBackground lets the process
			// end even while the thread is parked on exitThreadEvent.
			jniHolderThread = new Thread(new ThreadStart(this.ThreadMethod));
			jniHolderThread.IsBackground = true;
			jniHolderThread.Start();
			// Blocks until ThreadMethod has created the Java objects and attempted the
			// registrations, so JNIObjectInstance is assigned before any other member of a new
			// instance can run.
			threadReadyEvent.WaitOne();			
		}

        /// <summary>
        /// Runs on the finalizer thread; while the device is still open it calls close and then
        /// sets exitThreadEvent, logging instead of rethrowing because an exception escaping a
        /// finalizer ends the process.
        /// </summary>
        ~POSKeyboardBase()
		{
			if( ! deviceIsClosed )
			{
				try
				{
					// close replaces the holder thread through HolderThread.Restart before calling
					// Java, and it also sets exitThreadEvent itself on success and failure, so the
					// Set below repeats a signal that is usually already given.
					this.close();	 
				}
				catch(PointOfServiceException  ) {
					// Ignore PointOfServiceException
				}
				catch( Exception e )
				{
					if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error, "~POSKeyboard", " - Exception Occurred - " + e.Message + "\n" + e.StackTrace);
				}

				try
				{
					exitThreadEvent.Set();	
				}
				catch( Exception e )
				{
					if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error, "~POSKeyboard", " - Exception Occurred - " + e.Message + "\n" + e.StackTrace);
				}
			}
		}
		#endregion

		/// <summary>    statusUpdateEvent    </summary>
		public event StatusUpdateEvent statusUpdateEvents;
		/// <summary>    dataEvent    </summary>
		public event DataEvent dataEvents;
		/// <summary>    directIOEvent    </summary>
		public event DirectIOEvent directIOEvents;
		/// <summary>    errorEvent    </summary>
		public event ErrorEvent errorEvents;

        /// <summary>thread method deals with the JNI communication</summary>
	    protected virtual void ThreadMethod()
		{
            // Both Java handles are created on this thread. Each of the four registrations below
            // follows the same order: store the delegate in its field, attach it to the listener,
            // look up add*Listener by JNI signature, call it with the listener, then check and
            // clear any pending exception.
            JNIObjectInstance = NewDeviceClass("jpos/POSKeyboard");
			JNIEventInterface = NewDeviceClass("GeneralEventListener");

			UIntPtr methodId;
			UIntPtr exception;
			// One jvalue slot holding the listener handle serves as the argument for all four add
			// calls and all four remove calls, because each takes the same listener object.
			jvalue[] addListenerArgs = new jvalue[1];
			addListenerArgs[0].l 	= JNIEventInterface;            

			// The trace starts with an empty device name here; open initializes it again with the
			// caller's logical name.
			this.traceLogger.InitializeTrace("POSKeyboard", string.Empty);

			// instantiate the StatusUpdateEventJNIDelegate
			statusUpdateEventJNIDelegate = new StatusUpdateEventJNIDelegate(this.StatusUpdateEventJNIDelegate);
			SetStatusUpdateEventJNIDelegate(JNIEventInterface,statusUpdateEventJNIDelegate); 
			methodId = GetMethodID(JNIObjectInstance,"addStatusUpdateListener","(Ljpos/events/StatusUpdateListener;)V");
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling addStatusUpdateListener");
			CallVoidMethod(JNIObjectInstance,methodId,addListenerArgs);
			// A failed registration is logged and cleared, not thrown, so the remaining listeners
			// are still registered and threadReadyEvent is still set; the constructor never learns
			// of the failure.
			exception = ExceptionOccurred();
			if( exception.ToUInt64() != 0 )
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addStatusUpdateListener");
				ClearException();
			}

			// instantiate the DataEventJNIDelegate
			dataEventJNIDelegate = new DataEventJNIDelegate(this.DataEventJNIDelegate);
			SetDataEventJNIDelegate(JNIEventInterface,dataEventJNIDelegate); 
			methodId = GetMethodID(JNIObjectInstance,"addDataListener","(Ljpos/events/DataListener;)V");
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling addDataListener");
			CallVoidMethod(JNIObjectInstance, methodId, addListenerArgs);
			exception = ExceptionOccurred();
			if( exception.ToUInt64() != 0 )
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addDataListener");
				ClearException();
			}

			// instantiate the DirectIOEventJNIDelegate
			directIOEventJNIDelegate = new DirectIOEventJNIDelegate(this.DirectIOEventJNIDelegate);
			SetDirectIOEventJNIDelegate(JNIEventInterface,directIOEventJNIDelegate); 
			methodId = GetMethodID(JNIObjectInstance,"addDirectIOListener","(Ljpos/events/DirectIOListener;)V");
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling addDirectIOListener");
			CallVoidMethod(JNIObjectInstance, methodId, addListenerArgs);
			exception = ExceptionOccurred();
			if( exception.ToUInt64() != 0 )
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addDirectIOListener");
				ClearException();
			}

			// instantiate the ErrorEventJNIDelegate
			errorEventJNIDelegate = new ErrorEventJNIDelegate(this.ErrorEventJNIDelegate);
			SetErrorEventJNIDelegate(JNIEventInterface,errorEventJNIDelegate); 
			methodId = GetMethodID(JNIObjectInstance,"addErrorListener","(Ljpos/events/ErrorListener;)V"); 
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling addErrorListener");
			CallVoidMethod(JNIObjectInstance, methodId, addListenerArgs);
			exception = ExceptionOccurred();
			if( exception.ToUInt64() != 0 )
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addErrorListener");
				ClearException();
			}

			// release the logger
			traceLogger.ReleaseListener();
			
			// notify the class this thread's work is final
			threadReadyEvent.Set();

			// Parks here for the rest of the device's life; close or the finalizer sets the event
			// to continue into teardown.
			exitThreadEvent.WaitOne();
			
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Entering...");
			// A fixed two-second pause separates the exit signal from the first remove call.
			Thread.Sleep(2000);
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "Waiting 2 Seconds ...");
			
			// remove listeners
			methodId = GetMethodID(JNIObjectInstance,"removeStatusUpdateListener","(Ljpos/events/StatusUpdateListener;)V"); 
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling removeStatusUpdateListener");
			// Removal passes the same one-slot array, so the listener removed is the object added
			// above; a failure is logged and cleared just like a registration failure, and the
			// next removal still runs.
			CallVoidMethod(JNIObjectInstance, methodId, addListenerArgs);
			exception = ExceptionOccurred();
			if( exception.ToUInt64() != 0 )
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeStatusUpdateListener");
				ClearException();
			}
			methodId = GetMethodID(JNIObjectInstance,"removeDataListener","(Ljpos/events/DataListener;)V"); 
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling removeDataListener")
				;
			CallVoidMethod(JNIObjectInstance, methodId, addListenerArgs);
			exception = ExceptionOccurred();
			if( exception.ToUInt64() != 0 )
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeDataListener");
				ClearException();
			}
			methodId = GetMethodID(JNIObjectInstance,"removeDirectIOListener","(Ljpos/events/DirectIOListener;)V"); 
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling removeDirectIOListener");
			CallVoidMethod(JNIObjectInstance, methodId, addListenerArgs);
			exception = ExceptionOccurred();
			if( exception.ToUInt64() != 0 )
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeDirectIOListener");
				ClearException();
			}
			methodId = GetMethodID(JNIObjectInstance,"removeErrorListener","(Ljpos/events/ErrorListener;)V"); 
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling removeErrorListener");
			CallVoidMethod(JNIObjectInstance, methodId, addListenerArgs);
			exception = ExceptionOccurred();
			if( exception.ToUInt64() != 0 )
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeErrorListener");
				ClearException();
			}
			// Both handles are freed only after all four remove calls, since every remove call
			// uses the device handle and the listener handle.
			DeleteLocalReference(JNIEventInterface);
			DeleteLocalReference(JNIObjectInstance);  
			
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Exit ");			
		}
		/// <summary>status update event method</summary>
		protected virtual void StatusUpdateEventJNIDelegate( int status )
		{
      		// Builds StatusUpdateEventArgs from the status and raises statusUpdateEvents
      		// synchronously on the thread that delivered the callback. Any exception, including
      		// the NullReferenceException from raising an event with no handler attached, is logged
      		// at Verbose and swallowed, so nothing propagates back into native code.
      		try
			{
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", "(" + status.ToString() + ")");
				StatusUpdateEventArgs e = new StatusUpdateEventArgs(status);
				statusUpdateEvents(this, e);
			}
			catch(Exception ex)
			{
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", string.Format("Exception occured on StatusUpdateEvent {0}"
					+ "\nException Type: {1}"
					+ "\nException Message:{2}"
					, status.ToString(), ex.GetType().ToString(), ex.Message));
				return;
			}
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", string.Format("StatusUpdateEvent {0} was succesfully sent."
				, status.ToString()));
		}
		/// <summary>data event method</summary>
		protected virtual void DataEventJNIDelegate( int status )
		{
			// Same pattern as the status callback: the int is wrapped in DataEventArgs and raised
			// on dataEvents, and a handler exception or a missing subscriber ends in a Verbose log
			// entry instead of an exception into native code.
			try
			{
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "DataEventJNIDelegate", "(" + status.ToString() + ")");
				DataEventArgs e = new DataEventArgs(status);
				dataEvents(this, e);
			}
			catch(Exception ex)
			{
				if (traceLogger.isActive())	traceLogger.Write(TraceLevel.Verbose, "DataEventJNIDelegate", string.Format("Exception occured on DataEvent {0}"
					+ "\nException Type: {1}"
					+ "\nException Message:{2}"
					, status.ToString(), ex.GetType().ToString(), ex.Message));
				return;
			}
			if (traceLogger.isActive())	traceLogger.Write(TraceLevel.Verbose, "DataEventJNIDelegate", string.Format("DataEvent {0} was succesfully sent."
				, status.ToString()));
		}
		/// <summary>directio event method</summary>
		protected virtual void DirectIOEventJNIDelegate(int eventNumber, int data, string blob)
		{
			try
			{
				// Only eventNumber and data are traced; the blob contents are not written to the
				// log on entry, failure or success.
				if (traceLogger.isActive())	traceLogger.Write(TraceLevel.Verbose, "DirectIOEventJNIDelegate" , "(" + eventNumber.ToString() + ", " + data.ToString() + ", string)");
				// The three values reach directIOEvents handlers through DirectIOEventArgs;
				// nothing here copies changes from the args back to the native caller.
				DirectIOEventArgs e = new DirectIOEventArgs(eventNumber, data, blob);
				directIOEvents(this,e);	
			}
			catch( Exception ex )
			{
				if (traceLogger.isActive())	traceLogger.Write(TraceLevel.Verbose, "DirectIOEventJNIDelegate", string.Format("Exception occured on DirectIOEvent {0},{1},{2}" +
					"\nException Type: {3}" +
					"\nException Message:{4}"
					, eventNumber.ToString(), data.ToString(), "string", ex.GetType().ToString(), ex.Message));
				return;
			}
			if (traceLogger.isActive())	traceLogger.Write(TraceLevel.Verbose, "DirectIOEventJNIDelegate", string.Format("DirectIOEvent {0},{1},{2} was succesfully sent."
				, eventNumber.ToString(), data.ToString(), "string"));
		}
		/// <summary>error event method</summary>
		protected virtual void ErrorEventJNIDelegate(int errorCode, int errorCodeExtended, int errorLocus, ref int errorResponse)
		{
			try
			{
				if (traceLogger.isActive())	traceLogger.Write(TraceLevel.Verbose, "ErrorEventJNIDelegate",  "(" +
					errorCode.ToString() + ", " + errorCodeExtended.ToString() + ", " + errorLocus.ToString() + ", " + errorResponse.ToString()
					+ ") - Entry");

				// Handlers receive the incoming errorResponse as the starting response value.
				ErrorEventArgs e = new ErrorEventArgs(errorCode, errorCodeExtended, errorLocus, errorResponse);
				errorEvents(this, e);

				// Blocks the callback thread until ErrorResponseSetSignal is called. The client
				// sets ErrorResponse first and then signals, so the value read next is the new
				// one; there is no timeout, so without a signal this thread waits indefinitely.
				ErrorResponseWaitHandler.WaitOne();
				// Writing the ref parameter hands the response back through the native delegate.
				// Example: the event arrives with errorResponse 11, a handler sets ErrorResponse
				// to 12 and calls ErrorResponseSetSignal, and the native side receives 12.
				errorResponse = SOErrorResponse;

				if (traceLogger.isActive())	traceLogger.Write(TraceLevel.Verbose, "ErrorEventJNIDelegate",  "(" +
					errorCode.ToString() + ", " + errorCodeExtended.ToString() + ", " + errorLocus.ToString() + ", " + errorResponse.ToString()
					+ ") - Exit");
			}
			catch( Exception ex )
			{
				// If a handler throws before the wait, the wait is skipped and errorResponse keeps
				// its incoming value.
				if (traceLogger.isActive())	traceLogger.Write(TraceLevel.Verbose, "ErrorEventJNIDelegate", string.Format("Exception occured on ErrorEvent {0},{1},{2},{3}" +
					"\nException Type: {4}" +
					"\nException Message:{5}"
					, errorCode.ToString(), errorCodeExtended.ToString(), errorLocus.ToString(), errorResponse.ToString(), ex.GetType().ToString(), ex.Message));
				return;
			}
			if (traceLogger.isActive())	traceLogger.Write(TraceLevel.Verbose, "ErrorEventJNIDelegate", string.Format("ErrorEvent {0},{1},{2},{3} was succesfully sent."
				, errorCode.ToString(), errorCodeExtended.ToString(), errorLocus.ToString(), errorResponse.ToString()));
		}

		/// <summary>Method retrieveStatistics</summary>
		public virtual bool retrieveStatistics( ref String arg1 ,ref int resultCode, ref int extResultCode )
		{
			// Unlike the other methods, this one reports Java failures through resultCode,
			// extResultCode and a false return instead of throwing, and passes arg1 in and out
			// through a one-element Java String array.
			ClearException();

			jvalue[] args = new jvalue[1];
		
			UIntPtr jstringClass = FindClass("java/lang/String");
			UIntPtr emptyJString = NewStringUTF("");
			int isCopy = 0;

			// The array is created with the empty string as its initial element and slot 0 is then
			// replaced with arg1; the empty string's reference is freed at once because the array
			// keeps its own reference.
			args[0].l = NewObjectArray(1, jstringClass, emptyJString );
			DeleteLocalReference( emptyJString );
			UIntPtr jArg1 = NewStringUTF(arg1);
			SetObjectArrayElement(args[0].l, 0, jArg1);

			UIntPtr methodID  = GetMethodID(JNIObjectInstance,"retrieveStatistics","([Ljava/lang/String;)V");
		
			CallVoidMethod(JNIObjectInstance, methodID, args);

			// The exception is captured and cleared before the array is read, because JNI calls
			// such as GetObjectArrayElement are not to be made while an exception is pending;
			// handling is deferred until after cleanup.
			UIntPtr exception = ExceptionOccurred();
			ClearException();

			IntPtr pChar;
			pChar = IntPtr.Zero;
			String strArg_1 = "";
			// Slot 0 is read back whether or not Java failed; if the Java side did not replace the
			// element, arg1 comes back with its own text.
			UIntPtr jArg_1 = GetObjectArrayElement( args[0].l, 0 );
			pChar = GetStringUTFChars( jArg_1, ref isCopy );
			strArg_1 = Marshal.PtrToStringAnsi( pChar );
			arg1 = strArg_1;
			// Release runs only when the bridge reported a copied buffer; isCopy starts at 0 and
			// is updated by GetStringUTFChars.
			if (1 == isCopy )
				ReleaseStringUTFChars( jArg_1, pChar );
			DeleteLocalReference( jArg_1 );
	
			// jArg1 is the input string and jArg_1 the element read back; each local reference is
			// deleted once, and the array itself is freed last.
			DeleteLocalReference( jArg1 );
			DeleteLocalReference( args[0].l );
			
			// handleException throws a PointOfServiceException for jpos.JposException and for any
			// other Java class, so this catch turns every Java failure into a false return.
			// Example: a JposException with ErrorCode 111 and ErrorCodeExtended 0 yields
			// resultCode 111, extResultCode 0 and false.
			if( exception.ToUInt64() != 0 )
			{
				try
				{
					handleException("retrieveStatistics", exception);
				}
				catch( PointOfServiceException posEx )
				{
					resultCode = posEx.ErrorCode;
					extResultCode = posEx.ErrorCodeExtended;
					return false;
				}
			}
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "retrieveStatistics", "(" + arg1 + ") - Exit ");
			return true; 
		}

		/// <summary>Method open</summary>
		public virtual void open( String arg1, int OPOSAppProcessId )
		{
            // Before any Java call, jniHolderThread is replaced by the thread HolderThread.Restart
            // returns, given the current thread, both events and ThreadMethod.
            jniHolderThread = HolderThread.Restart(jniHolderThread, exitThreadEvent, threadReadyEvent, ThreadMethod);
            // Initializes the trace again under the caller's logical name, used as the trace name
            // from here on.
            traceLogger.InitializeTrace("POSKeyboard", arg1);

			string deviceName = string.Empty;
			RegistryKey Key ;
			try
			{
                // OpenSubKey returns null when the key is missing and GetValue returns null when
                // the value is missing; the first case throws on Key.GetValue and is swallowed,
                // and either way deviceName ends up empty or null.
                Key = Registry.LocalMachine.OpenSubKey(@"Software\OLEForRetail\ServiceOPOS\POSKeyboard\" + arg1);
				deviceName = (string)Key.GetValue("DeviceName");
			}
			catch (Exception ) {
				// exception can occur if there is not DeviceName registry entry . Ignore the exception and continune with logicalname
			}
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "open", "DeviceName=" + deviceName);
			// The case-insensitive match only changes spelling: with arg1 "keyboard1" and
			// DeviceName "Keyboard1", open continues with "Keyboard1". A different or missing
			// DeviceName leaves arg1 untouched.
			if ( string.Compare(arg1, deviceName , true) == 0  )
			{
				arg1 = deviceName;
			}

            // Both registry helpers run before the Java open and receive the name as resolved
            // above.
            JposEntries.ReloadEntryRegistry(traceLogger);
            OPOSRegistryEntries.WindowsRegistryToJCLRegistry("POSKeyboard", arg1, traceLogger);
			
			jvalue[] args = new jvalue[1];
			
			// The logical name goes to Java as a new string whose local reference is deleted on
			// the failure path and the success path. The trace lines log the handle's numeric
			// value, not the name.
			args[0].l = NewStringUTF(arg1);
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "open", "(" + args[0].l.ToString() + ") - Entry ");
            
			ClearException();
			UIntPtr methodID = GetMethodID(JNIObjectInstance,"open","(Ljava/lang/String;)V");
			CallVoidMethod(JNIObjectInstance, methodID, args);
			UIntPtr exception = ExceptionOccurred();
			// handleException throws, so on failure control never reaches the code below:
			// deviceIsClosed stays true and no watcher thread starts.
			if( exception.ToUInt64() != 0 )
			{
				DeleteLocalReference(args[0].l);
				handleException("open",exception);			
			}
			DeleteLocalReference(args[0].l);

			// Reached only after a clean Java open: the device is marked open, the client process
			// id is recorded and a background watcher running ProxyProcessAutomaticClose is
			// started.
			if (exception.ToUInt64() == 0 )
			{
				deviceIsClosed = false;
				this._proxyprocessid = OPOSAppProcessId;
				Thread processWatcher = new Thread(new ThreadStart(this.ProxyProcessAutomaticClose));
				processWatcher.IsBackground = true;
				processWatcher.Start();
                if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "open", "Automatic Close Thread is now active for this device");
			}

			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "open", "(" + args[0].l.ToString() + ") - Exit ");
		}

		/// <summary>Method clearInput</summary>
		public virtual void clearInput()
		{
			// Same shape as release, checkHealth and claim: clear any stale exception, look up the
			// method by name and JNI signature, call it, and pass a pending Java exception to
			// handleException, which throws.
			jvalue[] noargs = new jvalue[0];
			
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "clearInput", "() - Entry ");
			ClearException();
			UIntPtr methodID = GetMethodID(JNIObjectInstance,"clearInput","()V");
			CallVoidMethod(JNIObjectInstance, methodID, noargs);
			UIntPtr exception = ExceptionOccurred();
			if( exception.ToUInt64() != 0 )
				handleException("clearInput",exception);
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "clearInput", "() - Exit ");
		}

		/// <summary>Method close</summary>
		public virtual void close()
		{
			// exitThreadEvent is set on every outcome of the Java close below, success or failure,
			// so the holder thread always proceeds to remove the listeners.
			jniHolderThread = HolderThread.Restart(jniHolderThread, exitThreadEvent, threadReadyEvent, ThreadMethod);
			jvalue[] noargs = new jvalue[0];

			if (traceLogger.isActive())	traceLogger.Write(TraceLevel.Verbose, "close", "() - Entry");
			
			UIntPtr methodID = GetMethodID(JNIObjectInstance,"close","()V");
			CallVoidMethod(JNIObjectInstance, methodID, noargs);
            UIntPtr exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "close", "() - Exception Occurred !!! ");
				ClearException();

                // The order follows handleException: clear the pending state first, then read the
                // stack trace and the class name from the throwable handle, which remains usable
                // after clearing.
                StringBuilder javaStackTrace = new StringBuilder(2048);
                GetStackTrace(exception, javaStackTrace, javaStackTrace.Capacity);

                UIntPtr throwableClass = GetObjectClass(exception);
                StringBuilder throwableClassName = new StringBuilder(255);
                GetPropertyString(throwableClass, "Name", throwableClassName, throwableClassName.Capacity);

                // This mirrors handleException, but exitThreadEvent is set before throwing so the
                // worker thread still removes the listeners. deviceIsClosed is set on this path
                // too, so a failed close is not repeated later.
                if (throwableClassName.ToString().CompareTo("jpos.JposException") == 0)
                {
                    int jposErrorCode = GetPropertyInt(exception, "ErrorCode");
                    int jposErrorCodeExtended = GetPropertyInt(exception, "ErrorCodeExtended");

                    if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "close", " - POSException(" + jposErrorCode + ", " + jposErrorCodeExtended + ") fired\nStack Trace:\n" + javaStackTrace.ToString());

                    PointOfServiceException posEx = new PointOfServiceException(jposErrorCode, jposErrorCodeExtended);

                    DeleteLocalReference(throwableClass);

                    deviceIsClosed = true;
                    exitThreadEvent.Set();

                    throw posEx;
                }
                else
                {
                    if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error, "close", " - Unknown Exception Occurred - Firing OPOS_E_FAILURE POSException\nStack Trace:\n" + javaStackTrace.ToString());
                    //Fire POSException and the class should set the underlying app in Error State
                    PointOfServiceException posEx = new PointOfServiceException(constants.OPOS_Constants.OPOS_E_FAILURE, 0);
                    DeleteLocalReference(throwableClass);

                    deviceIsClosed = true;
                    exitThreadEvent.Set();

                    throw posEx;
                }
            }

			//kill this thread ref #26181, 27739
			try
			{
                if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "close", "() - Before exitThreadEvent.Set()");
				// On success this releases ThreadMethod, which after its two-second pause removes
				// the listeners and deletes both Java handles.
				this.exitThreadEvent.Set();
			}
			catch( Exception e )
			{
				if (traceLogger.isActive())	traceLogger.Write(TraceLevel.Error, "close", " - Exception Occurred - " + e.Message + "\n" + e.StackTrace);
			}
			// Reached only when the Java close raised no exception, so the device is marked closed
			// and the finalizer and watcher will not close it again.
			if (exception.ToUInt64() == 0 )
				deviceIsClosed = true;
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "close", "() - Exit");
			
		}

		/// <summary>Method compareFirmwareVersion</summary>
		public virtual void compareFirmwareVersion( String arg1 ,ref int[] arg2 )
		{
			// arg2 is copied into a new Java int[] of the same length, and after the call the Java
			// array's contents are copied back over arg2. Example: arg2 {0} with the Java method
			// storing 1 in slot 0 comes back as {1}.
			jvalue[] args = new jvalue[2];
		
			args[0].l = NewStringUTF(arg1);
			args[1].l = NewIntArray(arg2.Length);
			SetIntArrayRegion(args[1].l,0,arg2.Length,arg2);
		
			int isCopy = 0;
			IntPtr pBuffer;
			pBuffer = IntPtr.Zero;


			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose,"compareFirmwareVersion","(" + args[0].l.ToString() + ", " + args[1].l.ToString() + ") - Entry ");
	        
			ClearException();
			UIntPtr methodID = GetMethodID(JNIObjectInstance,"compareFirmwareVersion","(Ljava/lang/String;[I)V");
			CallVoidMethod(JNIObjectInstance, methodID, args);
			UIntPtr exception = ExceptionOccurred();
			// On failure both local references are freed before handleException throws, so the
			// copy-back below runs only on success.
			if( exception.ToUInt64() != 0 )
			{
				DeleteLocalReference(args[0].l);	
				DeleteLocalReference(args[1].l);
				handleException("compareFirmwareVersion",exception);
			}
			
			// isCopy is preset to 1 and updated by GetIntArrayElements; ReleaseIntArrayElements
			// runs only when the bridge reports a copy.
			isCopy = 1;
			pBuffer = GetIntArrayElements(args[1].l,ref isCopy);		
			
			// The count is arg2.Length, which equals the length of the Java array built from it,
			// so the copy stays within both buffers.
			Marshal.Copy(pBuffer,arg2,0,arg2.Length);

			if (1 == isCopy )
				ReleaseIntArrayElements(args[1].l,pBuffer,0);	
	
			DeleteLocalReference(args[0].l);	
			DeleteLocalReference(args[1].l);

			// The exit trace logs handle values, which stay plain numbers after the references are
			// deleted.
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose,"compareFirmwareVersion","(" + args[0].l.ToString() + ", " + args[1].l.ToString() + ") - Exit ");
		}
	    
		/// <summary>Method release</summary>
		public virtual void release()
		{
			jvalue[] args = new jvalue[0];
		
			// release takes no arguments, so an empty jvalue array is passed to the "()V" method.
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "release", "() - Entry ");
			ClearException();
			UIntPtr methodID = GetMethodID(JNIObjectInstance,"release","()V");
			CallVoidMethod(JNIObjectInstance, methodID, args);
			UIntPtr exception = ExceptionOccurred();
			if( exception.ToUInt64() != 0 )
				handleException("release",exception);
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "release", "() - Exit ");
		}

		/// <summary>Method updateStatistics</summary>
		public virtual void updateStatistics( String arg1 )
		{
			// The Java string is created before the exception is cleared and deleted on both
			// paths; because handleException throws, the later delete runs only on success.
			jvalue[]args = new jvalue[1];
		
			args[0].l 	= NewStringUTF(arg1);
		
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "updateStatistics", "(" + args[0].l.ToString() + ") - Entry ");
			ClearException();
			UIntPtr methodID = GetMethodID(JNIObjectInstance,"updateStatistics","(Ljava/lang/String;)V");
			CallVoidMethod(JNIObjectInstance, methodID, args);
			UIntPtr exception = ExceptionOccurred();
			if( exception.ToUInt64() != 0 ) 
			{
				DeleteLocalReference(args[0].l);
				handleException("updateStatistics",exception); 
			}
			DeleteLocalReference(args[0].l);

			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "updateStatistics", "(" + args[0].l.ToString() + ") - Exit ");
		}

		/// <summary>Method directIO</summary>
		public virtual void directIO( int arg1 ,ref int[] arg2 ,ref Object arg3 )
		{	
			// arg1 goes to Java as an int, arg2 as an in/out int[] and arg3 as java.lang.Object;
			// arg3 must be null or a string, since any other type makes the cast throw
			// InvalidCastException before the Java call.
			ClearException();
			
			jvalue[] args = new jvalue[3];
			
			args[0].i 	= arg1;
			args[1].l = NewIntArray(arg2.Length);
			SetIntArrayRegion(args[1].l,0,arg2.Length,arg2);
            
			if (arg3 == null)
			{
				// A null arg3 is sent as a null Java reference through a zero handle.
				args[2].l = UIntPtr.Zero;
			}
			else
			{
				args[2].l = NewStringUTF( (string)arg3); 
			}
		
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "directIO", "(" + args[0].i.ToString() + ", " + args[1].l.ToString() + ", " + args[2].l.ToString() + ") - Entry ");
	        
			UIntPtr methodID  = GetMethodID(JNIObjectInstance,"directIO","(I[ILjava/lang/Object;)V");
			
			CallVoidMethod(JNIObjectInstance, methodID, args);
          
			UIntPtr exception = ExceptionOccurred();
            
			if( exception.ToUInt64() != 0 )
			{
				// On failure the int[] and string references are freed before handleException
				// throws; when arg3 was null the second delete receives a zero handle.
				DeleteLocalReference(args[1].l);	
				DeleteLocalReference(args[2].l);
				handleException("directIO",exception);
			}

			int isCopy = 1;
			IntPtr pBuffer;
			pBuffer = IntPtr.Zero;
			// isCopy still holds 1 from just above and is updated by GetIntArrayElements; the
			// copy-back into arg2 follows the compareFirmwareVersion pattern. Example: arg2 {5}
			// with Java writing 7 into slot 0 returns {7}.
			pBuffer = GetIntArrayElements(args[1].l,ref isCopy);
			Marshal.Copy(pBuffer,arg2,0,arg2.Length);
			if (1 == isCopy )
				ReleaseIntArrayElements(args[1].l,pBuffer,0);

			DeleteLocalReference(args[1].l);

			// The string is read back only when a string was passed in. A null
			// arg3 is returned unchanged as null.
			if (args[2].l == UIntPtr.Zero)
			{
				arg3 = null;
			}
			else
			{
				string strArg3 = "";
				IntPtr pChar;
				pChar = IntPtr.Zero;
	
				// The handle read is the same jstring that was sent, and Java strings cannot
				// change in place, so arg3 comes back with the text it went in with.
				pChar = GetStringUTFChars( args[2].l, ref isCopy );
				strArg3 = Marshal.PtrToStringAnsi( pChar );

				if (1 == isCopy )
					ReleaseStringUTFChars( args[2].l, pChar );
				arg3 = strArg3;
			}
			// Runs for both branches; when arg3 was null it deletes a zero handle.
			DeleteLocalReference(args[2].l);

			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "directIO", "(" + arg1 + ", " + arg2[0] + ", " + (string)arg3 + ") - Exit");
		}

		/// <summary>Method checkHealth</summary>
		public virtual void checkHealth( int arg1 )
		{
			jvalue [] args = new jvalue[1];
		
			// arg1 goes into the single jvalue slot unchanged and is passed to Java
			// checkHealth(int).
			args[0].i = arg1;
		
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "checkHealth", "(" + args[0].i.ToString() + ") - Entry ");
			
			ClearException();
			UIntPtr methodID = GetMethodID(JNIObjectInstance,"checkHealth","(I)V");
			CallVoidMethod(JNIObjectInstance, methodID, args);
			UIntPtr exception = ExceptionOccurred();
			if( exception.ToUInt64() != 0 ) 
				handleException("checkHealth",exception);

			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "checkHealth", "(" + args[0].i.ToString() + ") - Exit ");
		}

		/// <summary>Method claim</summary>
		public virtual void claim( int arg1 )
		{
			jvalue[] args = new jvalue[1];
		
			// arg1 is passed unchanged to Java claim(int); a Java failure surfaces as a
			// PointOfServiceException from handleException.
			args[0].i = arg1;
		
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "claim", "(" + args[0].i.ToString() + ") - Entry ");
			ClearException();
			UIntPtr methodID = GetMethodID(JNIObjectInstance,"claim","(I)V");
			CallVoidMethod(JNIObjectInstance, methodID, args);
			UIntPtr exception = ExceptionOccurred();
			if( exception.ToUInt64() != 0 )
				handleException("claim",exception);

			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "claim", "(" + args[0].i.ToString() + ") - Exit ");
		}
		
		/// <summary>Method resetStatistics</summary>
		public virtual void resetStatistics( String arg1 )
		{
			jvalue[] args = new jvalue[1];
		
			// Same string handling as updateStatistics: the Java string is deleted before
			// handleException throws, or after the call on success.
			args[0].l 	= NewStringUTF(arg1);
		
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "resetStatistics", "(" + args[0].l.ToString() + ") - Entry ");

			ClearException();
			UIntPtr methodID = GetMethodID(JNIObjectInstance,"resetStatistics","(Ljava/lang/String;)V");
			CallVoidMethod(JNIObjectInstance, methodID, args);
			UIntPtr exception = ExceptionOccurred();
			if( exception.ToUInt64() != 0 ) 
			{
				DeleteLocalReference(args[0].l);
				handleException("resetStatistics",exception); 
			}
			DeleteLocalReference(args[0].l);

			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "resetStatistics", "(" + args[0].l.ToString() + ") - Exit ");
		}

		/// <summary>Method updateFirmware</summary>
		public virtual void updateFirmware( String arg1 )
		{
			jvalue[]args = new jvalue[1];
		
			// Same string handling as updateStatistics; the exit trace logs the deleted handle's
			// numeric value.
			args[0].l 	= NewStringUTF(arg1);
		
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "updateFirmware", "(" + args[0].l.ToString() + ") - Entry ");
			ClearException();
			UIntPtr methodID = GetMethodID(JNIObjectInstance,"updateFirmware","(Ljava/lang/String;)V");
			CallVoidMethod(JNIObjectInstance, methodID, args);
			UIntPtr exception = ExceptionOccurred();
			if( exception.ToUInt64() != 0 )
			{
				DeleteLocalReference(args[0].l);
				handleException("updateFirmware", exception);
			}
			DeleteLocalReference(args[0].l);
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "updateFirmware", "(" + args[0].l.ToString() + ") - Exit ");
		}
		// Utility method to transform Java exceptions into POSExceptions
		protected virtual void handleException(string methodName, UIntPtr throwable)
		{
			// Every path here ends in a throw: a Java class named exactly jpos.JposException keeps
			// its ErrorCode and ErrorCodeExtended, and any other class becomes OPOS_E_FAILURE with
			// extended code 0. Callers rely on this to skip their success path.
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error, methodName, " - Exception Occurred");
			// The pending state is cleared before the JNI calls that follow, since those calls are
			// not to run with an exception pending; the throwable handle itself is still read
			// afterwards.
			ClearException();
			
			// GetObjectClass returns the throwable's Class object, whose "Name" property read
			// below gives the fully qualified class name. Example: a
			// java.lang.NullPointerException takes the else branch and surfaces as OPOS_E_FAILURE.
			UIntPtr throwableClass = GetObjectClass(throwable); 
			
			StringBuilder javaStackTrace = new StringBuilder(2048);
			javaStackTrace.EnsureCapacity(2048);
			GetStackTrace(throwable, javaStackTrace, javaStackTrace.Capacity);
			StringBuilder throwableClassName = new StringBuilder(255);
			throwableClassName.EnsureCapacity(255);
			
			GetPropertyString(throwableClass, "Name", throwableClassName, throwableClassName.Capacity);
			
			// check for JavaPOS type exception
			if (throwableClassName.ToString().CompareTo("jpos.JposException") == 0)
			{
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error, methodName, " - JPOS Exception Occurred");
				// get the exception properties.
				int jposErrorCode = GetPropertyInt(throwable, "ErrorCode");
				int jposErrorCodeExtended = GetPropertyInt(throwable, "ErrorCodeExtended");

				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error, methodName, " - POSException(" + jposErrorCode + ", " + jposErrorCodeExtended + ") fired.\nStack Trace:\n" + javaStackTrace.ToString());
				
				PointOfServiceException posEx = new PointOfServiceException(jposErrorCode, jposErrorCodeExtended);
				
				DeleteLocalReference(throwableClass);
					
				throw posEx;
			}
			else
			{
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error, methodName, " - Unknown Exception Occurred - Firing OPOS_E_FAILURE POSException\nStack Trace:\n" + javaStackTrace.ToString());
				//Fire POSException and the class should set the underlying app in Error State
				PointOfServiceException posEx = new PointOfServiceException(constants.OPOS_Constants.OPOS_E_FAILURE, 0);
				
				DeleteLocalReference(throwableClass);
					
				throw posEx;
			}
		}
        /// <summary>
        /// Watcher started by open on a background thread. Process.GetProcessById throws
        /// ArgumentException once no process with the id is running, and that exception is the
        /// normal way out of the loop; while the process runs each check is followed by a
        /// one-second sleep, and once it has exited but can still be looked up the loop polls
        /// without sleeping. An id not running when the thread starts ends the loop at once. The
        /// finally block closes the device if it is still open, swallowing any close failure.
        /// </summary>
        public virtual void ProxyProcessAutomaticClose()
		{
			try
			{
				// ckechk if process is alive
				// wait once a second till exception occurs
                if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Try get proxy process by id " + _proxyprocessid);
				Process appProcess = Process.GetProcessById(_proxyprocessid);
				// GetProcessById returns an object or throws, so appProcess does not become null
				// here and the loop ends by exception.
				while(appProcess != null)
				{
					appProcess = Process.GetProcessById(_proxyprocessid);
					Thread.Sleep(appProcess.HasExited ? 0 : 1000);
				}
                if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", "The process " + _proxyprocessid + " is valid.");
			}
			catch(Exception ex)
			{
                if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", "The process " + _proxyprocessid + " is not valid. ");
                if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", ex.Message);
			}
			finally
			{
				// Checked in finally so the close runs however the loop ended; a close already
				// made by the client leaves deviceIsClosed true and skips this.
				if( ! deviceIsClosed )
				{
                    if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Calling Automatic Close Feature");
					try
					{
						close();
					}
					catch
					{
						if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Automatic Close couldn't be performed");
					}
				}
			}
		}
		/// <summary>
		/// Releases one waiting ErrorEventJNIDelegate; call it after setting ErrorResponse so the
		/// callback reads the new value.
		/// </summary>
		public void ErrorResponseSetSignal()
		{
			ErrorResponseWaitHandler.Set();
		}
	
		/// <summary>
		/// Backed by SOErrorResponse, which ErrorEventJNIDelegate copies into the native response
		/// after its wait is released.
		/// </summary>
		public virtual int ErrorResponse 
		{
			get { return this.SOErrorResponse; }
			set { this.SOErrorResponse = value; }
		}
	
		/// <summary>
		/// Write-only; replaces the id the watcher polls. A running watcher reads the field on each
		/// check, so a new value takes effect at its next lookup.
		/// </summary>
		public virtual int ProxyProcessId 
		{
			set { this._proxyprocessid = value; }
		}

		/// <summary>Gets the value of property CapKeyUp</summary>
		public virtual bool CapKeyUp
		{
			get
			{
				// Read-only properties follow this pattern: read the Java property through the
				// bridge, then pass a pending exception to handleException, which throws before
				// the trace line. No ClearException precedes the read, so the check also reports
				// an exception still pending from an earlier call.
				bool PropertyValue = GetPropertyBool(JNIObjectInstance,"CapKeyUp");
                UIntPtr exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
					handleException("CapKeyUp", exception);
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "CapKeyUp", "Getting value of " + PropertyValue);
				return PropertyValue;
			}
		}
		
		/// <summary>Gets the value of property AutoDisable</summary>
		public virtual bool AutoDisable
		{
			get
			{
				// Same read pattern as CapKeyUp; the value is returned only when no Java exception
				// is pending.
				bool PropertyValue = GetPropertyBool(JNIObjectInstance,"AutoDisable");
                UIntPtr exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
					handleException("AutoDisable", exception);
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "AutoDisable", "Getting value of " + PropertyValue);
				return PropertyValue;
			}
			set
			{
				// Setters clear any stale exception first, so only a failure from this write is
				// reported; the name given to handleException carries a "set" prefix for the
				// trace.
				ClearException();
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "AutoDisable", "Set to " + value.ToString());
				SetPropertyBool(JNIObjectInstance,"AutoDisable",value);
				UIntPtr exception = ExceptionOccurred();
				if( exception.ToUInt64() != 0 )
					handleException("setAutoDisable",exception);
			}
		}

		/// <summary>Gets the value of property FreezeEvents</summary>
		public virtual bool FreezeEvents
		{
			get
			{
				// Same read pattern as CapKeyUp, returning the Java FreezeEvents value.
				bool PropertyValue = GetPropertyBool(JNIObjectInstance,"FreezeEvents");
                UIntPtr exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
					handleException("FreezeEvents", exception);
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "FreezeEvents", "Getting value of " + PropertyValue);
				return PropertyValue;
			}
			set
			{
				// Clear, write, check: a Java rejection of the new value throws a
				// PointOfServiceException from handleException.
				ClearException();
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "FreezeEvents", "Set to " + value.ToString());
				SetPropertyBool(JNIObjectInstance,"FreezeEvents",value);
				UIntPtr exception = ExceptionOccurred();
				if( exception.ToUInt64() != 0 )
					handleException("setFreezeEvents",exception);
			}
		}

		/// <summary>Gets the value of property Claimed</summary>
		public virtual bool Claimed
		{
			get
			{
				// Same read pattern; the value is read from Java on each access, with nothing
				// cached here.
				bool PropertyValue = GetPropertyBool(JNIObjectInstance,"Claimed");
                UIntPtr exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
					handleException("Claimed", exception);
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "Claimed", "Getting value of " + PropertyValue);
				return PropertyValue;
			}
		}
		
		/// <summary>Gets the value of property DeviceServiceDescription</summary>
		public virtual string DeviceServiceDescription
		{
			get
			{
				// The 65536-character builder's Capacity is the size passed to the bridge; the
				// returned string is whatever the bridge wrote into it. The other string
				// properties use the same size.
				StringBuilder PropertyValue = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance,"DeviceServiceDescription",PropertyValue,PropertyValue.Capacity);
                UIntPtr exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
					handleException("DeviceServiceDescription", exception);
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "DeviceServiceDescription", "Getting value of " + PropertyValue);
				return PropertyValue.ToString();
			}
		}

		
		/// <summary>Gets the value of property DeviceControlDescription</summary>
		public virtual string DeviceControlDescription
		{
			get
			{
				// Same string read as DeviceServiceDescription, with the same 65536-character
				// buffer.
				StringBuilder PropertyValue = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance,"DeviceControlDescription",PropertyValue,PropertyValue.Capacity);
                UIntPtr exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
					handleException("DeviceControlDescription", exception);
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "DeviceControlDescription", "Getting value of " + PropertyValue);
				return PropertyValue.ToString();
			}
		}
		
		/// <summary>Gets the value of property DeviceControlVersion</summary>
		public virtual int DeviceControlVersion
		{
			get
			{
				// The int is returned exactly as GetPropertyInt delivers it, after the exception
				// check.
				int PropertyValue = GetPropertyInt(JNIObjectInstance,"DeviceControlVersion");
                UIntPtr exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
					handleException("DeviceControlVersion", exception);
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "DeviceControlVersion", "Getting value of " + PropertyValue);
				return PropertyValue;
			}
		}

		/// <summary>Gets the value of property DataCount</summary>
		public virtual int DataCount
		{
			get
			{
				// Read on each access with no caching, so two reads can differ if the Java side
				// changes the count in between.
				int PropertyValue = GetPropertyInt(JNIObjectInstance,"DataCount");
                UIntPtr exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
					handleException("DataCount", exception);
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "DataCount", "Getting value of " + PropertyValue);
				return PropertyValue;
			}
		}
		
		/// <summary>Gets the value of property DeviceEnabled</summary>
		public virtual bool DeviceEnabled
		{
			get
			{
				// Same bool read pattern, returning the Java DeviceEnabled value.
				bool PropertyValue = GetPropertyBool(JNIObjectInstance,"DeviceEnabled");
                UIntPtr exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
					handleException("DeviceEnabled", exception);
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "DeviceEnabled", "Getting value of " + PropertyValue);
				return PropertyValue;
			}
			set
			{
				// Clear, write, check, like the other bool setters; a failure reaches the caller
				// as a PointOfServiceException and leaves no pending exception behind.
				ClearException();
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "DeviceEnabled", "Set to " + value.ToString());
				SetPropertyBool(JNIObjectInstance,"DeviceEnabled",value);
				UIntPtr exception = ExceptionOccurred();
				if( exception.ToUInt64() != 0 )
					handleException("setDeviceEnabled",exception);
			}
		}

		/// <summary>Gets the value of property CapCompareFirmwareVersion</summary>
		public virtual bool CapCompareFirmwareVersion
		{
			get
			{
				// Same bool read pattern, returning the Java CapCompareFirmwareVersion value.
				bool PropertyValue = GetPropertyBool(JNIObjectInstance,"CapCompareFirmwareVersion");
                UIntPtr exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
					handleException("CapCompareFirmwareVersion", exception);
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "CapCompareFirmwareVersion", "Getting value of " + PropertyValue);
				return PropertyValue;
			}

		}

		/// <summary>Gets the value of property CapUpdateStatistics</summary>
		public virtual bool CapUpdateStatistics
		{
			get
			{
				// Same bool read pattern, returning the Java CapUpdateStatistics value.
				bool PropertyValue = GetPropertyBool(JNIObjectInstance,"CapUpdateStatistics");
                UIntPtr exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
					handleException("CapUpdateStatistics", exception);
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "CapUpdateStatistics", "Getting value of " + PropertyValue);
				return PropertyValue;
			}
		}

		/// <summary>Gets the value of property DataEventEnabled</summary>
		public virtual bool DataEventEnabled
		{
			get
			{
				// Same bool read pattern, returning the Java DataEventEnabled value.
				bool PropertyValue = GetPropertyBool(JNIObjectInstance,"DataEventEnabled");
                UIntPtr exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
					handleException("DataEventEnabled", exception);
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "DataEventEnabled", "Getting value of " + PropertyValue);
				return PropertyValue;
			}
			set
			{
				// Same setter order as the other bool properties: clear, write, check.
				ClearException();
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "DataEventEnabled", "Set to " + value.ToString());
				SetPropertyBool(JNIObjectInstance,"DataEventEnabled",value);
				UIntPtr exception = ExceptionOccurred();
				if( exception.ToUInt64() != 0 )
					handleException("setDataEventEnabled",exception);
			}
		}
		
		/// <summary>Gets the value of property EventTypes</summary>
		public virtual int EventTypes
		{
			get
			{
				// Same int read pattern, returning the Java EventTypes value.
				int PropertyValue = GetPropertyInt(JNIObjectInstance,"EventTypes");
                UIntPtr exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
					handleException("EventTypes", exception);
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "EventTypes", "Getting value of " + PropertyValue);
				return PropertyValue;
			}
			set
			{
				// Int setters use SetPropertyInt with the same clear, write, check order as the
				// bool setters.
				ClearException();
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "EventTypes", "Set to " + value.ToString());
				SetPropertyInt(JNIObjectInstance,"EventTypes",value);
				UIntPtr exception = ExceptionOccurred();
				if( exception.ToUInt64() != 0 )
					handleException("setEventTypes",exception);
			}
		}
		
		/// <summary>Gets the value of property State</summary>
		public virtual int State
		{
			get
			{
				// Same int read pattern; the value is returned unchanged.
				int PropertyValue = GetPropertyInt(JNIObjectInstance,"State");
                UIntPtr exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
					handleException("State", exception);
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "State", "Getting value of " + PropertyValue);
				return PropertyValue;
			}
		}

		/// <summary>Gets the value of property CheckHealthText</summary>
		public virtual string CheckHealthText
		{
			get
			{
				// Same 65536-character string read as the other description properties.
				StringBuilder PropertyValue = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance,"CheckHealthText",PropertyValue,PropertyValue.Capacity);
                UIntPtr exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
					handleException("CheckHealthText", exception);
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "CheckHealthText", "Getting value of " + PropertyValue);
				return PropertyValue.ToString();
			}
		}
		
		/// <summary>Gets the value of property PowerNotify</summary>
		public virtual int PowerNotify
		{
			get
			{
				// Same int read pattern, returning the Java PowerNotify value.
				int PropertyValue = GetPropertyInt(JNIObjectInstance,"PowerNotify");
                UIntPtr exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
					handleException("PowerNotify", exception);
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "PowerNotify", "Getting value of " + PropertyValue);
				return PropertyValue;
			}
			set
			{
				// Same int setter order: clear, SetPropertyInt, then check for a Java exception.
				ClearException();
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "PowerNotify", "Set to " + value.ToString());
				SetPropertyInt(JNIObjectInstance,"PowerNotify",value);
				UIntPtr exception = ExceptionOccurred();
				if( exception.ToUInt64() != 0 )
					handleException("setPowerNotify",exception);
			}
		}
		
		/// <summary>Gets the value of property DeviceServiceVersion</summary>
		public virtual int DeviceServiceVersion
		{
			get
			{
				// Same int read pattern, returning the Java DeviceServiceVersion value.
				int PropertyValue = GetPropertyInt(JNIObjectInstance,"DeviceServiceVersion");
                UIntPtr exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
					handleException("DeviceServiceVersion", exception);
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "DeviceServiceVersion", "Getting value of " + PropertyValue);
				return PropertyValue;
			}
		}
		
		/// <summary>Gets the value of property CapUpdateFirmware</summary>
		public virtual bool CapUpdateFirmware
		{
			get
			{
				// Same bool read pattern, returning the Java CapUpdateFirmware value.
				bool PropertyValue = GetPropertyBool(JNIObjectInstance,"CapUpdateFirmware");
                UIntPtr exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
					handleException("CapUpdateFirmware", exception);
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "CapUpdateFirmware", "Getting value of " + PropertyValue);
				return PropertyValue;
			}
		}

		
		/// <summary>Gets the value of property POSKeyData</summary>
		public virtual int POSKeyData
		{
			get
			{
				// Read through GetPropertyInt like the other ints; a Java failure throws before
				// the trace line runs.
				int PropertyValue = GetPropertyInt(JNIObjectInstance,"POSKeyData");
                UIntPtr exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
					handleException("POSKeyData", exception);
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "POSKeyData", "Getting value of " + PropertyValue);
				return PropertyValue;
			}
		}

		
		/// <summary>Gets the value of property PhysicalDeviceDescription</summary>
		public virtual string PhysicalDeviceDescription
		{
			get
			{
				// Same 65536-character string read as the other description properties.
				StringBuilder PropertyValue = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance,"PhysicalDeviceDescription",PropertyValue,PropertyValue.Capacity);
                UIntPtr exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
					handleException("PhysicalDeviceDescription", exception);
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "PhysicalDeviceDescription", "Getting value of " + PropertyValue);
				return PropertyValue.ToString();
			}
		}
		
		/// <summary>Gets the value of property PhysicalDeviceName</summary>
		public virtual string PhysicalDeviceName
		{
			get
			{
				// Same 65536-character string read, returning the Java PhysicalDeviceName value.
				StringBuilder PropertyValue = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance,"PhysicalDeviceName",PropertyValue,PropertyValue.Capacity);
                UIntPtr exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
					handleException("PhysicalDeviceName", exception);
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "PhysicalDeviceName", "Getting value of " + PropertyValue);
				return PropertyValue.ToString();
			}
		}
		
		/// <summary>Gets the value of property CapPowerReporting</summary>
		public virtual int CapPowerReporting
		{
			get
			{
				// Same int read pattern, returning the Java CapPowerReporting value.
				int PropertyValue = GetPropertyInt(JNIObjectInstance,"CapPowerReporting");
                UIntPtr exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
					handleException("CapPowerReporting", exception);
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "CapPowerReporting", "Getting value of " + PropertyValue);
				return PropertyValue;
			}
		}
		
		/// <summary>Gets the value of property PowerState</summary>
		public virtual int PowerState
		{
			get
			{
				// Same int read pattern, returning the Java PowerState value.
				int PropertyValue = GetPropertyInt(JNIObjectInstance,"PowerState");
                UIntPtr exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
					handleException("PowerState", exception);
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "PowerState", "Getting value of " + PropertyValue);
				return PropertyValue;
			}
		}
		
		/// <summary>Gets the value of property POSKeyEventType</summary>
		public virtual int POSKeyEventType
		{
			get
			{
				// Same int read pattern, read from Java on each access with nothing cached here.
				int PropertyValue = GetPropertyInt(JNIObjectInstance,"POSKeyEventType");
                UIntPtr exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
					handleException("POSKeyEventType", exception);
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "POSKeyEventType", "Getting value of " + PropertyValue);
				return PropertyValue;
			}
		}

		/// <summary>Gets the value of property CapStatisticsReporting</summary>
		public virtual bool CapStatisticsReporting
		{
			get
			{
				// Same bool read pattern as the other read-only capability properties.
				bool PropertyValue = GetPropertyBool(JNIObjectInstance,"CapStatisticsReporting");
                UIntPtr exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
					handleException("CapStatisticsReporting", exception);
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "CapStatisticsReporting", "Getting value of " + PropertyValue);
				return PropertyValue;
			}
		}
	}
}
