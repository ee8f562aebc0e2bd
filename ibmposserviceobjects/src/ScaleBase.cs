using System;
using System.Text; 
using ibm.pos.serviceobjects.events;
using ibm.pos.serviceobjects.events.JNI;
using ibm.pos.serviceobjects.exceptions;
using ibm.pos.serviceobjects.JNI;
using System.Threading;
using System.Diagnostics ; 
using Microsoft.Win32 ; 

namespace ibm.pos.serviceobjects
{
	/// <summary>
	///Scale base wrapping the JavaPOS Scale Support        
	///<br/><b> Product / Revision : </b> OLE for Retail POS - POS for .NET / Rev X.X  
	///<br/><b> Component : </b>  .NET ServiceObjects Framework   
	/// </summary>

	public  class ScaleBase : MarshalByRefObject
	{
	#region Native Methods 
		/// <summary>
		/// Handle to the Java scale object created on the holder thread; every method and property
		/// below calls through it, and ThreadMethod deletes it only after all four listeners have
		/// been removed.
		/// </summary>
		protected UIntPtr JNIObjectInstance ; 
		/// <summary>
		/// Handle to the Java listener object that all four callback delegates are attached to; the
		/// same handle is passed to each add call and each remove call, so registration and removal
		/// name one object.
		/// </summary>
		protected UIntPtr JNIEventInterface ; 
		/// <summary>
		/// Trace sink; each write is guarded by isActive, so the concatenated message strings are
		/// only built when tracing is switched on.
		/// </summary>
		protected SOTraceLogger traceLogger ; 
		/// <summary>
		/// Process id polled by ProxyProcessAutomaticClose; open stores its second argument here
		/// after a successful Java open, and the ProxyProcessId setter can also change it.
		/// </summary>
		protected int _proxyprocessid ; 
		/// <summary>
		/// Application's answer to the current error event; ErrorEventJNIDelegate copies it into
		/// the ref parameter returned to Java, so it must be set through ErrorResponse before
		/// ErrorResponseSetSignal is called.
		/// </summary>
		protected int SOErrorResponse ; 
		/// <summary>
		/// Background thread running ThreadMethod; started by the constructor and reassigned by
		/// open and close from the value HolderThread.Restart returns.
		/// </summary>
		protected System.Threading.Thread jniHolderThread ; 
		/// <summary>
		/// These four delegate fields keep the callback delegates reachable for as long as the
		/// bridge holds native function pointers to them; a delegate marshalled as a FunctionPtr
		/// and held only in a local could be collected while native code may still call it.
		/// </summary>
		protected StatusUpdateEventJNIDelegate statusUpdateEventJNIDelegate ; 
		protected DataEventJNIDelegate dataEventJNIDelegate ; 
		protected DirectIOEventJNIDelegate directIOEventJNIDelegate ; 
		protected ErrorEventJNIDelegate errorEventJNIDelegate ; 
		/// <summary>
		/// Starts true, so the finalizer and the watcher thread do nothing for an instance that was
		/// never opened; open clears it only after a successful Java open, and close sets it again
		/// on its success path and on both failure paths.
		/// </summary>
		protected bool deviceIsClosed = true ; 
		/// <summary>
		/// Set by ThreadMethod once the listeners are registered; the constructor blocks on it, so
		/// construction does not return until the Java device and listener objects exist.
		/// </summary>
		protected System.Threading.ManualResetEvent threadReadyEvent = new System.Threading.ManualResetEvent( false ) ; 
		/// <summary>
		/// Once set, this makes the holder thread remove its listeners and free its references. It
		/// is reset only when open or close starts a new holder thread.
		/// </summary>
		protected System.Threading.ManualResetEvent exitThreadEvent = new System.Threading.ManualResetEvent( false ) ; 
		/// <summary>
		/// Auto-reset gate for error events: ErrorEventJNIDelegate waits on it after raising
		/// errorEvents and each ErrorResponseSetSignal releases one wait; a Set made before the
		/// wait is kept, so that wait then returns at once.
		/// </summary>
		protected System.Threading.AutoResetEvent ErrorResponseWaitHandler = new System.Threading.AutoResetEvent( false ) ; 

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern bool InitializeJVM ( 
			[System.Runtime.InteropServices.In]		string ClassPath,
			[System.Runtime.InteropServices.In]		string LibraryPath);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern bool DestroyJavaVM();

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern void ClearException();

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern bool ExceptionCheck();

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern UIntPtr FindClass(
			[System.Runtime.InteropServices.In] String szClassName);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern UIntPtr GetObjectClass(
			[System.Runtime.InteropServices.In]		UIntPtr pObject);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern bool GetPropertyBool(		
			[System.Runtime.InteropServices.In]		UIntPtr pObject, 
			[System.Runtime.InteropServices.In]		string szProperty); 
 
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern void SetPropertyBool(
			[System.Runtime.InteropServices.In]		UIntPtr pObject, 
			[System.Runtime.InteropServices.In]		string szProperty,
			[System.Runtime.InteropServices.In]		bool bValue); 
 
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern byte GetPropertyByte(		
			[System.Runtime.InteropServices.In]		UIntPtr pObject, 
			[System.Runtime.InteropServices.In]		string szProperty); 
 
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern int GetPropertyInt(		
			[System.Runtime.InteropServices.In]		UIntPtr pObject, 
			[System.Runtime.InteropServices.In]		string szProperty); 

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern long GetPropertyLong(		
			[System.Runtime.InteropServices.In]		UIntPtr pObject, 
			[System.Runtime.InteropServices.In]		string szProperty); 

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern void SetPropertyInt(
			[System.Runtime.InteropServices.In]		UIntPtr pObject, 
			[System.Runtime.InteropServices.In]		string szProperty,
			[System.Runtime.InteropServices.In]		int nValue);
		
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern void SetPropertyLong(
			[System.Runtime.InteropServices.In]		UIntPtr pObject, 
			[System.Runtime.InteropServices.In]		string szProperty,
			[System.Runtime.InteropServices.In]		long nValue); 

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern UIntPtr NewDeviceClass(
			[System.Runtime.InteropServices.In] String szClassName);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern UIntPtr NewClassInstance(
			[System.Runtime.InteropServices.In]		String szClassName, 
			[System.Runtime.InteropServices.In]		String szConstructorSignature, 
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)]	jvalue[] args); 

		/// <summary>
		/// Fills szValue with the named property's string text, passing nSize as the buffer size;
		/// callers hand in the StringBuilder's capacity, 255 for class names and 65536 for the
		/// string properties.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern void GetPropertyString(		
			[System.Runtime.InteropServices.In]		UIntPtr pObject, 
			[System.Runtime.InteropServices.In]		string szProperty, 
			[System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]		StringBuilder szValue, 
			[System.Runtime.InteropServices.In]		int nSize); 
 
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern void SetPropertyString(
			[System.Runtime.InteropServices.In]		UIntPtr pObject, 
			[System.Runtime.InteropServices.In]		string szProperty, 
			[System.Runtime.InteropServices.In]		string szValue); 

		/// <summary>
		/// Its result is void, so a Java exception thrown by the called method is seen only by
		/// checking ExceptionOccurred afterwards, which every caller in this class does.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern void CallVoidMethod(
			[System.Runtime.InteropServices.In]		UIntPtr pObject, 
			[System.Runtime.InteropServices.In]		UIntPtr mid, 
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)]	jvalue[] jValues); 

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern UIntPtr CallToStringMethod(
			[System.Runtime.InteropServices.In]		UIntPtr pObject);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern UIntPtr NewStringUTF(
			[System.Runtime.InteropServices.In]		string szText);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern void DeleteLocalReference(
			[System.Runtime.InteropServices.In]		UIntPtr pObject); 

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern UIntPtr NewIntArray (
			[System.Runtime.InteropServices.In]		int nSize);
		
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern UIntPtr NewByteArray(
			[System.Runtime.InteropServices.In]		int nSize);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern int GetArrayLength(
			[System.Runtime.InteropServices.In]		UIntPtr pObject);

		/// <summary>
		/// Looks a method up by name and JNI type descriptor: "(I)V" takes one int and returns
		/// nothing, "([II)V" takes an int array and an int, and "(Ljava/lang/String;)V" takes one
		/// string.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern UIntPtr GetMethodID(
			[System.Runtime.InteropServices.In]		UIntPtr pObject, 
			[System.Runtime.InteropServices.In]		String szMethod, 
			[System.Runtime.InteropServices.In]		String szDescriptor);

		/// <summary>
		/// The code treats a nonzero returned handle as a thrown Java exception and zero as none;
		/// each check widens it with ToUInt64 before comparing, so the same test works for 32-bit
		/// and 64-bit handles.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern UIntPtr ExceptionOccurred();

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern void SetIntArrayRegion(
			[System.Runtime.InteropServices.In]		UIntPtr pObject, 
			[System.Runtime.InteropServices.In]		int nStart, 
			[System.Runtime.InteropServices.In]		int nLength,
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)]	int[] pBuffer);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern void SetByteArrayRegion(
			[System.Runtime.InteropServices.In]		UIntPtr pObject, 
			[System.Runtime.InteropServices.In]		int nStart, 
			[System.Runtime.InteropServices.In]		int nLength,
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)]	byte[] pBuffer);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern UIntPtr NewObjectArray(
			[System.Runtime.InteropServices.In]		int nSize, 
			[System.Runtime.InteropServices.In]		UIntPtr pElementType, 
			[System.Runtime.InteropServices.In]		UIntPtr pInitializedClass);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern void SetObjectArrayElement(
			[System.Runtime.InteropServices.In]		UIntPtr pObjectArray, 
			[System.Runtime.InteropServices.In]		int nIndex, 
			[System.Runtime.InteropServices.In]		UIntPtr pObject);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        static extern UIntPtr GetObjectArrayElement(
			[System.Runtime.InteropServices.In]		UIntPtr pObjectArray, 
			[System.Runtime.InteropServices.In]		int nIndex);

		/// <summary>
		/// mustRelease is written back by the bridge; callers free the returned buffer with
		/// ReleaseStringUTFChars only when it comes back as 1.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern IntPtr GetStringUTFChars(
			[System.Runtime.InteropServices.In]		UIntPtr pString, ref int mustRelease);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern IntPtr GetIntArrayElements(
			[System.Runtime.InteropServices.In]		UIntPtr pIntArry, ref int mustRelease);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern IntPtr GetByteArrayElements(
			[System.Runtime.InteropServices.In]		UIntPtr pIntArry, ref int mustRelease);

		/// <summary>
		/// nMode is a JNI release mode; callers pass 0, which in JNI copies the buffer back into
		/// the Java array and then frees the buffer.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern void ReleaseIntArrayElements(
			[System.Runtime.InteropServices.In]		UIntPtr pArray, 
					   IntPtr pElements, 
			[System.Runtime.InteropServices.In]		int nMode);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern void ReleaseByteArrayElements(
			[System.Runtime.InteropServices.In]		UIntPtr pArray, 
					   IntPtr pElements, 
			[System.Runtime.InteropServices.In]		int nMode);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern void ReleaseStringUTFChars(
			[System.Runtime.InteropServices.In]		UIntPtr pString, 
			[System.Runtime.InteropServices.In]		IntPtr  utf);

		/// <summary>
		/// Hands a managed delegate to the bridge as a native function pointer and attaches it to
		/// the listener object given as pObject; ThreadMethod calls each of these setters with
		/// JNIEventInterface.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern void SetDataEventJNIDelegate(
			[System.Runtime.InteropServices.In]				UIntPtr pObject,
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] DataEventJNIDelegate lpDelegate);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern void SetStatusUpdateEventJNIDelegate(
			[System.Runtime.InteropServices.In]				UIntPtr pObject,
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] StatusUpdateEventJNIDelegate lpDelegate);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern void SetErrorEventJNIDelegate(
			[System.Runtime.InteropServices.In]				UIntPtr pObject,
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] ErrorEventJNIDelegate lpDelegate);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern void SetOutputCompleteEventJNIDelegate(
			[System.Runtime.InteropServices.In]				UIntPtr pObject,
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] OutputCompleteEventJNIDelegate lpDelegate);
		
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern void SetDirectIOEventJNIDelegate(
			[System.Runtime.InteropServices.In]				UIntPtr pObject,
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] DirectIOEventJNIDelegate lpDelegate);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] 
		static extern int GetPropertyByteArrayLen( 
				[System.Runtime.InteropServices.In]	UIntPtr pObject,
				[System.Runtime.InteropServices.In]	string szProperty);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] 
		static extern void GetPropertyByteArray( 
				[System.Runtime.InteropServices.In]	UIntPtr pObject,
				[System.Runtime.InteropServices.In]	string szProperty, 
				[System.Runtime.InteropServices.Out] byte[] pByte, 
				[System.Runtime.InteropServices.In]	int Size);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] 
		static extern int GetPropertyIntArrayLen( 
				[System.Runtime.InteropServices.In]	UIntPtr pObject,
				[System.Runtime.InteropServices.In]	string szProperty);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")] 
		static extern void GetPropertyIntArray( 
				[System.Runtime.InteropServices.In]	UIntPtr pObject,
				[System.Runtime.InteropServices.In]	string szProperty, 
				[System.Runtime.InteropServices.Out] Int32[] pByte, 
				[System.Runtime.InteropServices.In]	int Size);

		/// <summary>
		/// Writes the throwable's stack trace text into szValue, passing nSize as the buffer size;
		/// close and handleException allocate 2048 characters and send the text only to the trace
		/// log.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static extern void GetStackTrace(		
			[System.Runtime.InteropServices.In]		UIntPtr pThrowable, 
			[System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] StringBuilder szValue, 
			[System.Runtime.InteropServices.In]		int nSize);
	#endregion

	#region Constructor Functions 
		/// <summary>
		/// class constructor
		///</summary>
        public ScaleBase(): base()
        {
			// The logger is created before the thread starts because ThreadMethod writes traces
			// through it straight away.
			traceLogger = new SOTraceLogger(); 

			// ThreadMethod owns the whole lifetime of the Java objects on this thread: it creates
			// them, registers listeners, waits, unregisters and deletes them.
			jniHolderThread			= new System.Threading.Thread( new System.Threading.ThreadStart(  ThreadMethod ) ) ; 
			// A background thread, so a holder thread still blocked on exitThreadEvent does not
			// keep the process alive at shutdown.
			jniHolderThread.IsBackground = true ; 
			jniHolderThread.Start(); 

			// Wait till internal thread is up and ready. 
			threadReadyEvent.WaitOne(); 
			return; 
        }
		/// <summary>
		/// Runs only when the device was left open: it tries close, swallows the
		/// PointOfServiceException close throws when the Java close fails, logs any other
		/// exception, and then sets exitThreadEvent itself.
		/// </summary>
		~ScaleBase () 
		{
			if ( deviceIsClosed == false ) 
			{
				try
				{
					close(); 
				}
				catch ( exceptions.PointOfServiceException )
				{
					// Suppress Device already Closed Error. 
				}
				catch ( System.Exception exc )
				{ 
					if ( traceLogger.isActive() )  
						traceLogger.Write ( System.Diagnostics.TraceLevel.Error, "~Scale" , " - Exception Occurred - " + exc.Message + "\n" + exc.StackTrace ) ;   
				}

				// Kept in its own try so that the exit signal is still sent when close threw from
				// a point that does not set exitThreadEvent itself.
				try
				{
					// Signal Thread to unregister events and exit. 
					exitThreadEvent.Set () ; 
				} 
				catch ( System.Exception exc )
				{ 
					if ( traceLogger.isActive() )  
						traceLogger.Write ( System.Diagnostics.TraceLevel.Error, "~Scale" , " - Exception Occurred - " + exc.Message + "\n" + exc.StackTrace ) ;   
				}
			}
		}
	#endregion

	#region Thread Logic
		/// <summary>
		/// ThreadMethod should be provided  the actual wrapper 
		///</summary>
		protected virtual void ThreadMethod ( ) 
		{
			// Both Java objects are created on this thread before threadReadyEvent is set, so the
			// constructor never returns with them still unset.
			JNIObjectInstance = NewDeviceClass( "jpos/Scale" );
			JNIEventInterface = NewDeviceClass( "GeneralEventListener" ); 

			UIntPtr pMethodID = default(UIntPtr); 
			UIntPtr exceptionFlag = default(UIntPtr); 
			// One-element argument block holding the listener handle; it is reused for all four
			// add calls and all four remove calls, so the same listener object is attached and
			// later detached.
			jvalue [] jParams = new jvalue[1]; 
			jParams[0].l = JNIEventInterface; 

			// Tracing starts here with an empty device name; open calls InitializeTrace again with
			// the logical name.
			traceLogger.InitializeTrace ( "Scale", string.Empty ) ; 

			// Each registration has three steps: store the delegate in its field, hand it to the
			// bridge for the listener object, then call the Java add method whose descriptor takes
			// that listener type. A failure is only traced and cleared, so one failed registration
			// neither stops the others nor leaves a pending exception for the next call.
			statusUpdateEventJNIDelegate	= new StatusUpdateEventJNIDelegate( StatusUpdateEventJNIDelegate); 
			SetStatusUpdateEventJNIDelegate( JNIEventInterface, statusUpdateEventJNIDelegate); 
			pMethodID = GetMethodID ( JNIObjectInstance, "addStatusUpdateListener", "(Ljpos/events/StatusUpdateListener;)V" ); 
			if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling addStatusUpdateListener" ) ; 
			CallVoidMethod( JNIObjectInstance, pMethodID, jParams ); 
			exceptionFlag = ExceptionOccurred(); 
			// Nonzero means addStatusUpdateListener threw; the exception is cleared so the
			// following GetMethodID and CallVoidMethod calls start with no pending exception.
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addStatusUpdateListener" ) ;
				ClearException ();
			} 

			dataEventJNIDelegate			= new DataEventJNIDelegate( DataEventJNIDelegate); 
			SetDataEventJNIDelegate(JNIEventInterface, dataEventJNIDelegate); 
			pMethodID = GetMethodID ( JNIObjectInstance, "addDataListener", "(Ljpos/events/DataListener;)V" ); 
			if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "ThreadMethod" , "() - Calling addDataListener" ) ; 
			CallVoidMethod( JNIObjectInstance, pMethodID, jParams ); 
			exceptionFlag = ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addDataListener" ) ; 
				ClearException ();
			}
			directIOEventJNIDelegate		= new DirectIOEventJNIDelegate( DirectIOEventJNIDelegate); 
			SetDirectIOEventJNIDelegate(JNIEventInterface, directIOEventJNIDelegate);
			pMethodID = GetMethodID ( JNIObjectInstance, "addDirectIOListener", "(Ljpos/events/DirectIOListener;)V" ); 
			if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "ThreadMethod" , "() - Calling addDirectIOListener" ) ; 
			CallVoidMethod( JNIObjectInstance, pMethodID, jParams ); 
			exceptionFlag = ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addDirectIOListener" ) ; 
				ClearException ();
			}
			
			errorEventJNIDelegate			= new ErrorEventJNIDelegate( ErrorEventJNIDelegate); 
			SetErrorEventJNIDelegate(JNIEventInterface, errorEventJNIDelegate); 
			pMethodID = GetMethodID ( JNIObjectInstance, "addErrorListener", "(Ljpos/events/ErrorListener;)V" ); 
			if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "ThreadMethod" , "() - Calling addErrorListener" ) ; 
			CallVoidMethod( JNIObjectInstance, pMethodID, jParams ); 
			exceptionFlag = ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addErrorListener" ) ; 
				ClearException ();
			}

			traceLogger.ReleaseListener () ; 

			// Thread has registered events and its ready to go. 
			threadReadyEvent.Set () ; 

			// Wait Till Thread is exitted. 
			exitThreadEvent.WaitOne () ; 

			if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "ThreadMethod" , "() - Entering..." ) ; 

			// Give other devices time 2 sec to close down.
			System.Threading.Thread.Sleep( 2000); 
			// Written after the two-second sleep has already passed, so its timestamp marks the
			// end of the wait.
			if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "ThreadMethod" , "Waiting 2 Seconds ..." ) ; 
								
			// Removal mirrors registration and passes the same jParams, so each remove call names
			// the listener object that was added; failures are traced and cleared exactly as
			// during registration.
			pMethodID = GetMethodID ( JNIObjectInstance, "removeStatusUpdateListener", "(Ljpos/events/StatusUpdateListener;)V" );
			if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling removeStatusUpdateListener" ) ; 
			CallVoidMethod( JNIObjectInstance, pMethodID, jParams );
			exceptionFlag = ExceptionOccurred();
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeStatusUpdateListener" ) ;
				ClearException ();
			} 

			pMethodID = GetMethodID ( JNIObjectInstance, "removeDataListener", "(Ljpos/events/DataListener;)V" );
			if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "ThreadMethod" , "() - Calling removeDataListener" ) ; 
			CallVoidMethod( JNIObjectInstance, pMethodID, jParams );
			exceptionFlag = ExceptionOccurred();
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeDataListener" ) ;
				ClearException ();
			} 

			pMethodID = GetMethodID ( JNIObjectInstance, "removeDirectIOListener", "(Ljpos/events/DirectIOListener;)V" );
			if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling removeDirectIOListener" ) ; 
			CallVoidMethod( JNIObjectInstance, pMethodID, jParams );
			exceptionFlag = ExceptionOccurred();
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeDirectIOListener" ) ;
				ClearException ();
			} 

			pMethodID = GetMethodID ( JNIObjectInstance, "removeErrorListener", "(Ljpos/events/ErrorListener;)V" );
			if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling removeErrorListener" ) ; 
			CallVoidMethod( JNIObjectInstance, pMethodID, jParams );
			exceptionFlag = ExceptionOccurred();
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeErrorListener" ) ;
				ClearException ();
			} 

			// Both handles are deleted only after the four removals, because every remove call
			// still used them.
			DeleteLocalReference( JNIEventInterface);
			DeleteLocalReference( JNIObjectInstance);
			if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "ThreadMethod" , "() - Exit " ) ; 
		}
	#endregion 

	#region Event Logic 
		/// <summary>
		///  Event raised when the device reports a status update
		///</summary>
		public  event StatusUpdateEvent statusUpdateEvents; 
		/// <summary>
		///  Event raised when input has been received
		///</summary>
		public  event DataEvent dataEvents; 
		/// <summary>
		///  Event raised when direct input has been received
		///</summary>
		public  event DirectIOEvent directIOEvents; 
		/// <summary>
		///  Event raised when an error occurs
		///</summary>
		public  event ErrorEvent errorEvents; 

		/// <summary>
		///  The handler for service instance Status Update events
		/// </summary>
		/// <param name="status">The reported device status</param>
		virtual protected void StatusUpdateEventJNIDelegate ( int status )
		{
			// Called by the bridge through the stored delegate on whatever thread Java delivers
			// the callback; it wraps the status code in StatusUpdateEventArgs and raises
			// statusUpdateEvents synchronously on that thread.
			try
			{
				if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "StatusUpdateEventJNIDelegate" , "(" + status.ToString() + ")" ) ; 

				StatusUpdateEventArgs 	eventArgs  		= new StatusUpdateEventArgs(status); 


				// With no subscriber the event field is null and this call throws
				// NullReferenceException; that, like any handler exception, is logged at Verbose
				// level by the catch and not rethrown, so nothing propagates back into the native
				// caller.
				statusUpdateEvents(this, eventArgs);
			}
			catch ( System.Exception exc )
			{ 
				if ( traceLogger.isActive() )  
					traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
									"StatusUpdateEventJNIDelegate", 
									"Exception occured on StatusUpdateEvent " + status.ToString() + 
									"\nException Type: " + exc.GetType().ToString() +
									"\nException Message:" + exc.Message ) ; 
				return ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
									"StatusUpdateEventJNIDelegate", 
									"StatusUpdateEvent " + status.ToString() + " was succesfully sent." ) ; 

	 	}	


		/// <summary>
		///  The handler for service instance Data events
		/// </summary>
		/// <param name="status">Data event status</param>
		virtual protected void DataEventJNIDelegate ( int status )
		{
			// Same shape as the status handler: the int from Java becomes DataEventArgs and
			// dataEvents is raised on the delivering thread.
			try
			{
				if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "DataEventJNIDelegate" , "(" + status.ToString() + ")" ) ; 

				DataEventArgs 	eventArgs  		= new DataEventArgs(status); 


				// A missing subscriber or a throwing handler ends in the catch below, which logs
				// and returns without the success trace.
				dataEvents(this, eventArgs);
			}
			catch ( System.Exception exc )
			{ 
				if ( traceLogger.isActive() )  
					traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
									"DataEventJNIDelegate", 
									"Exception occured on DataEvent " + status.ToString() + 
									"\nException Type: " + exc.GetType().ToString() +
									"\nException Message:" + exc.Message ) ; 
				return ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
									"DataEventJNIDelegate", 
									"DataEvent " + status.ToString() + " was succesfully sent." ) ; 

	 	}	


		/// <summary>
		///  The handler for service instance DirectIO events. 
		/// </summary>
		/// <param name="eventNumber">Extra information</param>
		/// <param name="data">Extra information</param>
		/// <param name="blob">Extra information</param>
		virtual protected void DirectIOEventJNIDelegate ( int eventNumber, int data, string blob )
		{
			// blob is passed to the event arguments unchanged; every trace in this method prints
			// the literal word string in its place, so its content never reaches the log.
			try
			{
				if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "DirectIOEventJNIDelegate" , "(" + eventNumber.ToString() + ", " + data.ToString() + ", string)" ) ; 

				DirectIOEventArgs 	eventArgs  		= new DirectIOEventArgs(eventNumber, data, blob); 


				// Raised synchronously; an exception from a handler or a missing subscriber is
				// logged at Verbose level and swallowed.
				directIOEvents(this, eventArgs);
			}
			catch ( System.Exception exc )
			{ 
				if ( traceLogger.isActive() )  
					traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
									"DirectIOEventJNIDelegate", 
									"Exception occured on DirectIOEvent " + eventNumber.ToString() + "," + data.ToString() +
									",string" +
									"\nException Type: " + exc.GetType().ToString() +
									"\nException Message:" + exc.Message ) ; 
				return ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
									"DirectIOEventJNIDelegate", 
									"DirectIOEvent " + eventNumber.ToString() +","+data.ToString() +
									"," +"string"+
									" was succesfully sent." ) ; 

	 	}	


		/// <summary>
		///  The handler for service instance Error events
		/// </summary>
		/// <param name="errorCode">A value indicating the error code related to the JavaPOS interface </param>
		/// <param name="errorCodeExtended">A value indicating the extended error code, which is specific to the device service .</param>
		/// <param name="errorLocus">A value indicating where the error occurred. </param>
		/// <param name="errorResponse">Response to the event. Set to OPOS_ER_RETRY to retry the operation or OPOS_ER_CLEAR to clear.</param>
		virtual protected void ErrorEventJNIDelegate ( 
			int errorCode, 
			int errorCodeExtended,
			int errorLocus,
			ref int errorResponse)
		{
			// Implements a blocking handshake: the event is raised, the delivering thread waits
			// until the application answers, and the answer is returned to Java through the ref
			// parameter.
			try
			{
				if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "ErrorEventJNIDelegate" , "(" + errorCode.ToString() + ", " + errorCodeExtended.ToString() + ", " + errorLocus.ToString() + ", " + errorResponse.ToString() + ") - Entry" ) ; 

				// The event arguments carry the errorResponse value Java passed in as their
				// starting value.
				ErrorEventArgs 	eventArgs  		= new ErrorEventArgs(errorCode, errorCodeExtended, errorLocus, errorResponse); 


				// Handlers are expected to set ErrorResponse and then call ErrorResponseSetSignal,
				// since nothing in this method does either. If no handler is subscribed or one
				// throws, the catch returns before the wait and errorResponse keeps the value Java
				// sent.
				errorEvents(this, eventArgs);
				 
				// Waits with no timeout, so the thread that delivered the error event stays here
				// until ErrorResponseSetSignal is called.
				ErrorResponseWaitHandler.WaitOne () ; 
				
				// The answer comes from SOErrorResponse, not from the event arguments; if a
				// handler stores 5 through ErrorResponse, the bridge receives 5 whatever value the
				// ErrorEventArgs object holds.
				errorResponse = SOErrorResponse; 

				if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "ErrorEventJNIDelegate" , "(" + errorCode.ToString() + ", " + errorCodeExtended.ToString() + ", " + errorLocus.ToString() + ", " + errorResponse.ToString() + ") - Exit" ) ; 

			}
			catch ( System.Exception exc )
			{ 
				if ( traceLogger.isActive() )  
					traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
									"ErrorEventJNIDelegate", 
									"Exception occured on ErrorEvent " + errorCode.ToString() + "," + errorCodeExtended.ToString() +
									"," + errorLocus.ToString() +
									"," + errorResponse.ToString() +
									"\nException Type: " + exc.GetType().ToString() +
									"\nException Message:" + exc.Message ) ; 
				return ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
									"ErrorEventJNIDelegate", 
									"ErrorEvent " + errorCode.ToString() + "," + errorCodeExtended.ToString() +
									"," + errorLocus.ToString() +
									"," + errorResponse.ToString() +
									" was succesfully sent." ) ; 

	 	}	

	#endregion 
		
	#region Methods 
		/// <summary>
		/// The  retrieveStatistics method is used to retrieve statistics from the device. 
		/// </summary>
		/// <param name="arg1">Names of the statistics to be retrieved. 
		/// </param>
		/// <returns>If method call succeeds , the method returns a true value otherwise this method returns false and
		/// resultCode and extResultCode will have the error information. </returns>
		virtual public  bool retrieveStatistics ( ref string arg1, ref int resultCode, ref int extResultCode) 
		{ 
			// Unlike the other wrappers this one returns false and fills resultCode and
			// extResultCode instead of letting the PointOfServiceException escape.
			ClearException(); 
			jvalue[] jValues					= new jvalue[1]; 
			UIntPtr strClass					= FindClass ( "java/lang/String" ); 
			UIntPtr strDefaultValue				= NewStringUTF ( "" ); 
			int	releaseString					= 0; 

			// Java receives a one-element String array so it can replace element 0 with its
			// result; the array is created filled with an empty string, then element 0 is
			// overwritten with arg1.
			jValues[0].l						= NewObjectArray ( 1, strClass, strDefaultValue ); 

			UIntPtr outStrParam					= NewStringUTF ( arg1 ); 
			SetObjectArrayElement ( jValues[0].l, 0, outStrParam ); 


			// The descriptor takes a String array and returns nothing, so the statistics text
			// comes back only through element 0.
			UIntPtr pMethodID					= GetMethodID ( JNIObjectInstance, "retrieveStatistics", "([Ljava/lang/String;)V" ); 
            CallVoidMethod( JNIObjectInstance, pMethodID, jValues );
			// The exception handle is captured before ClearException, so handleException below
			// still gets the throwable while the array is read back with no exception pending.
			UIntPtr exceptionFlag				= ExceptionOccurred(); 
			ClearException();
			IntPtr pOutHolder					= default(IntPtr); 
			string strOutHolder					= "";
			// Element 0 is read back even when Java threw; in that case arg1 receives whatever the
			// element holds then, which is the original arg1 if Java never replaced it.
			UIntPtr pOutHolder2					= GetObjectArrayElement ( jValues[0].l, 0 ); 
			pOutHolder							= GetStringUTFChars ( pOutHolder2, ref releaseString ); 
			strOutHolder						= System.Runtime.InteropServices.Marshal.PtrToStringAnsi( pOutHolder ); 
			arg1								= strOutHolder;
			// releaseString starts at 0 and the buffer is freed only when the bridge sets it to 1.
			if ( 1 == releaseString )
				ReleaseStringUTFChars ( pOutHolder2, pOutHolder );
			DeleteLocalReference( pOutHolder2 ); 
			DeleteLocalReference( outStrParam );
			DeleteLocalReference( jValues[0].l );
			// handleException always throws a PointOfServiceException, which the catch turns into
			// the two result codes and a false return; success falls through to the exit trace and
			// true.
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				try
				{
					handleException( "retrieveStatistics", exceptionFlag ) ; 
				} 
				catch ( exceptions.PointOfServiceException exc )
				{
					resultCode = exc.ErrorCode; 
					extResultCode = exc.ErrorCodeExtended; 
					return false ; 
				}
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"retrieveStatistics", 
				"(" + arg1 + ") - Exit " ) ; 
			return true ; 
		} 

		/// <summary>
		/// The  clearInput method clears the device input. 
		/// </summary>
		virtual public  void clearInput () 
		{ 
			// A zero-length argument block matches the "()V" descriptor; there are no local
			// references to free, so success and failure differ only in whether handleException
			// throws.
			jvalue[] jValues					= new jvalue[0]; 
			if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "clearInput" , "() - Entry " ) ; 

			ClearException(); 


			UIntPtr pMethodID					= GetMethodID ( JNIObjectInstance, "clearInput", "()V" ); 
			CallVoidMethod( JNIObjectInstance, pMethodID, jValues );
			UIntPtr exceptionFlag				= ExceptionOccurred(); 
			// Because handleException always throws, the exit trace runs only when the Java call
			// succeeded.
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "clearInput", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "clearInput" , "() - Exit " ) ; 
		} 

		/// <summary>
		/// The  compareFirmwareVersion method determines if the firmware version is correct as a prerequisite to updating it. 
		/// </summary>
		/// <param name="arg1">Firmware version to compare with </param>
		/// <param name="arg2">Result of the comparison 
		/// </param>
		virtual public  void compareFirmwareVersion ( string arg1, ref int[] arg2 ) 
		{ 
			// arg1 is copied into a new Java string and arg2 into a new Java int array of the same
			// length; Java writes its result into that array and all arg2.Length elements are
			// copied back. Example: with arg2 = new int[1], the comparison result Java stores in
			// element 0 ends up in arg2[0].
			jvalue[] jValues					= new jvalue[2]; 

			jValues[0].l						= NewStringUTF ( arg1 ); 
			jValues[1].l						= NewIntArray ( arg2.Length ); 
			SetIntArrayRegion ( jValues[1].l, 0, arg2.Length, arg2 ); 
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
					"compareFirmwareVersion", 
					"(" + jValues[0].l.ToString() + 
					", " + jValues[1].l.ToString() +
					") - Entry " ) ; 

			ClearException(); 
			int	releaseArray					= 0; 
			IntPtr pOutHolder					= default(IntPtr); 

			UIntPtr pMethodID					= GetMethodID ( JNIObjectInstance, "compareFirmwareVersion", "(Ljava/lang/String;[I)V" ); 
			CallVoidMethod( JNIObjectInstance, pMethodID, jValues );
			UIntPtr exceptionFlag				= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				// Both references are freed before handleException because it always throws, which
				// skips the cleanup further down.
				DeleteLocalReference( jValues[0].l);
				DeleteLocalReference( jValues[1].l);
				handleException( "compareFirmwareVersion", exceptionFlag ) ; 
			}
			// Preset to 1 and passed by reference; the bridge may change it, and the buffer is
			// released only if it is still 1.
			releaseArray	= 1; 
			pOutHolder		= GetIntArrayElements ( jValues[1].l, ref releaseArray ); 
			// Copies exactly arg2.Length ints, which matches the Java array because that array was
			// created from the same length.
			System.Runtime.InteropServices.Marshal.Copy ( pOutHolder, arg2, 0, arg2.Length); 
			if ( 1 == releaseArray ) 
				ReleaseIntArrayElements ( jValues[1].l, pOutHolder, 0 ); 
			DeleteLocalReference( jValues[0].l);
			DeleteLocalReference( jValues[1].l);
			// The handle numbers in this trace were already deleted above; they only identify the
			// call in the log.
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
					"compareFirmwareVersion", 
					"(" + jValues[0].l.ToString() + 
					", " + jValues[1].l.ToString() +
					") - Exit " ) ; 
		} 

		/// <summary>
		/// The  readWeight method retrieves the weight from the scale. 
		/// </summary>
		/// <param name="arg1">The weight in the unit specified by WeightUnit. 
		/// </param>
		/// <param name="arg2">The number of milliseconds to wait for a stable weight. 
		/// </param>
		virtual public  void readWeight ( ref int[] arg1, int arg2 ) 
		{ 
			// arg1 acts as an out parameter: a Java int array of arg1.Length elements is created
			// and preloaded from arg1, and after the call its contents are copied back. Example:
			// arg1 = new int[1], arg2 = 1000; on return arg1[0] holds the weight Java wrote, while
			// arg2 goes over as a plain int.
			jvalue[] jValues					= new jvalue[2]; 

			jValues[0].l						= NewIntArray ( arg1.Length ); 
			SetIntArrayRegion ( jValues[0].l, 0, arg1.Length, arg1 ); 
			jValues[1].i						= arg2; 
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
					"readWeight", 
					"(" + jValues[0].l.ToString() + 
					", " + jValues[1].i.ToString() +
					") - Entry " ) ; 

			ClearException(); 
			int	releaseArray					= 0; 
			IntPtr pOutHolder					= default(IntPtr); 

			UIntPtr pMethodID					= GetMethodID ( JNIObjectInstance, "readWeight", "([II)V" ); 
			CallVoidMethod( JNIObjectInstance, pMethodID, jValues );
			UIntPtr exceptionFlag				= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				// The array reference is freed before handleException throws; arg1 is then left
				// with the values the caller passed in.
				DeleteLocalReference( jValues[0].l);
				handleException( "readWeight", exceptionFlag ) ; 
			}
			releaseArray	= 1; 
			// The weight is copied out of the Java array only on success, after which the native
			// buffer is released with mode 0 and the array reference deleted.
			pOutHolder		= GetIntArrayElements ( jValues[0].l, ref releaseArray ); 
			System.Runtime.InteropServices.Marshal.Copy ( pOutHolder, arg1, 0, arg1.Length); 
			if ( 1 == releaseArray ) 
				ReleaseIntArrayElements ( jValues[0].l, pOutHolder, 0 ); 
			DeleteLocalReference( jValues[0].l);
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
					"readWeight", 
					"(" + jValues[0].l.ToString() + 
					", " + jValues[1].i.ToString() +
					") - Exit " ) ; 
		} 

		/// <summary>
		/// Ends the process of using the service. 
		/// </summary>
		virtual public  void close () 
		{
			// The holder thread is swapped before the Java close runs, so the exitThreadEvent set
			// further down is seen by the thread that HolderThread.Restart returned.
			jniHolderThread = HolderThread.Restart(jniHolderThread, exitThreadEvent, threadReadyEvent, ThreadMethod);
			jvalue[] jValues = new jvalue[0]; 
			if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "close", "() - Entry" ) ; 
			// close does not clear a pending exception first and handles a Java exception inline
			// rather than through handleException, so it can mark the device closed and signal the
			// holder thread before it throws.
			UIntPtr pMethodID = GetMethodID ( JNIObjectInstance, "close", "()V" );
			CallVoidMethod ( JNIObjectInstance, pMethodID, jValues);
			UIntPtr exceptionFlag = ExceptionOccurred();
			if (exceptionFlag.ToUInt64() != (uint) 0) 
			{
				if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "close", "() - Exception Occurred !!! " ) ;
				// Cleared before the stack trace and class name are queried, using the throwable
				// handle captured just above.
				ClearException ();

				StringBuilder STRStackTrace = new StringBuilder(2048); 
				GetStackTrace(exceptionFlag, STRStackTrace, STRStackTrace.Capacity); 

				UIntPtr pClass = GetObjectClass(exceptionFlag);
				StringBuilder STRName = new StringBuilder(255);
				GetPropertyString(pClass, "Name", STRName, STRName.Capacity);

	
				// Only a throwable whose class name is exactly jpos.JposException keeps its own
				// error codes; any other class, a subclass included, becomes OPOS_E_FAILURE with
				// extended code 0, the same mapping as in handleException.
				if ( STRName.ToString().CompareTo("jpos.JposException") == 0)
 					{
				int vErrorCode = GetPropertyInt(exceptionFlag, "ErrorCode");
					int vErrorCodeExtended = GetPropertyInt(exceptionFlag, "ErrorCodeExtended");
					if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "close" , " - POSException("+ vErrorCode.ToString() +", "+ vErrorCodeExtended.ToString() +") fired\nStack Trace:\n" + STRStackTrace.ToString() );

					PointOfServiceException pose = new PointOfServiceException(vErrorCode,vErrorCodeExtended);

					DeleteLocalReference ( pClass ) ; 

					// Set even though the Java close failed, so neither the finalizer nor the
					// watcher thread tries a second close of this instance.
					deviceIsClosed = true;
					// Signal Thread to unregister events and exit. 
					exitThreadEvent.Set () ; 

					throw pose;												
					}
				else
				{
					if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Error, "close" , " - Unknown Exception Occurred - Firing OPOS_E_FAILURE POSException\nStack Trace:\n" + STRStackTrace.ToString() );
					PointOfServiceException pose = new PointOfServiceException ( (int)constants.OPOS_Results.OPOS_E_FAILURE, 0 ); 

					DeleteLocalReference ( pClass ) ; 

					// Same handling as the JposException branch: the instance counts as closed and
					// the holder thread is told to unregister before the failure is thrown.
					deviceIsClosed = true;
					// Signal Thread to unregister events and exit. 
					exitThreadEvent.Set () ; 

					throw pose;
				}
			}
			else
			{
				// deviceIsClosed becomes true here after a successful Java close, and above after a
				// failed one. The finalizer and ProxyProcessAutomaticClose both rely on this flag.
				deviceIsClosed = true; 
			}
			// On success the holder thread is signalled here; it then sleeps two seconds and
			// removes its listeners, while close returns without waiting for it. A failure of Set
			// is traced and not rethrown.
			try
			{
				if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "close" , "() - Before exitThreadEvent.Set()" ) ; 
				exitThreadEvent.Set () ; 
			} 
			catch ( System.Exception exc )
			{
				if ( traceLogger.isActive() ) 
					traceLogger.Write ( System.Diagnostics.TraceLevel.Error, "close" , " - Exception Occurred - " + exc.Message + "\n" + exc.StackTrace ) ; 	
			}
			if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "close" , "() - Exit" ) ; 
		}

		/// <summary>
		/// The  release method releases exclusive control over the device. . 
		/// </summary>
		virtual public  void release () 
		{ 
			// Same no-argument pattern as clearInput: clear, look up "()V", call, and let
			// handleException throw if Java threw.
			jvalue[] jValues					= new jvalue[0]; 
			if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "release" , "() - Entry " ) ; 

			ClearException(); 


			UIntPtr pMethodID					= GetMethodID ( JNIObjectInstance, "release", "()V" ); 
			CallVoidMethod( JNIObjectInstance, pMethodID, jValues );
			UIntPtr exceptionFlag				= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "release", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "release" , "() - Exit " ) ; 
		} 

		/// <summary>
		/// The  displayText method displays data on the remote order display. 
		/// </summary>
		/// <param name="arg1">The data to be displayed. 
		/// </param>
		virtual public  void displayText ( string arg1 ) 
		{ 
			// The string argument becomes a Java local reference that is deleted on both paths:
			// before handleException throws, or after a successful call.
			jvalue[] jValues					= new jvalue[1]; 

			jValues[0].l						= NewStringUTF ( arg1 ); 
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
					"displayText", 
					"(" + jValues[0].l.ToString() +
					") - Entry " ) ; 

			ClearException(); 

			UIntPtr pMethodID					= GetMethodID ( JNIObjectInstance, "displayText", "(Ljava/lang/String;)V" ); 
			CallVoidMethod( JNIObjectInstance, pMethodID, jValues );
			UIntPtr exceptionFlag				= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				DeleteLocalReference( jValues[0].l);
				handleException( "displayText", exceptionFlag ) ; 
			}
			DeleteLocalReference( jValues[0].l);
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
					"displayText", 
					"(" + jValues[0].l.ToString() +
					") - Exit " ) ; 
		} 

		/// <summary>
		/// The  resetStatistics method resets statistical information to its default value. 
		/// </summary>
		/// <param name="arg1">Names of the statistics 
		/// </param>
		virtual public  void resetStatistics ( string arg1 ) 
		{ 
			// Same one-string pattern as displayText, with the names string passed to Java's
			// resetStatistics.
			jvalue[] jValues					= new jvalue[1]; 

			jValues[0].l						= NewStringUTF ( arg1 ); 
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
					"resetStatistics", 
					"(" + jValues[0].l.ToString() +
					") - Entry " ) ; 

			ClearException(); 

			UIntPtr pMethodID					= GetMethodID ( JNIObjectInstance, "resetStatistics", "(Ljava/lang/String;)V" ); 
			CallVoidMethod( JNIObjectInstance, pMethodID, jValues );
			UIntPtr exceptionFlag				= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				DeleteLocalReference( jValues[0].l);
				handleException( "resetStatistics", exceptionFlag ) ; 
			}
			DeleteLocalReference( jValues[0].l);
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
					"resetStatistics", 
					"(" + jValues[0].l.ToString() +
					") - Exit " ) ; 
		} 

		/// <summary>
		/// The  updateFirmware method updates the firmware in the device. 
		/// </summary>
		/// <param name="arg1">Pathname of the file containing the firmware image to download. 
		/// </param>
		virtual public  void updateFirmware ( string arg1 ) 
		{ 
			// Same one-string pattern: arg1 goes to Java as a new string, and the reference is
			// deleted before the throw or after success.
			jvalue[] jValues					= new jvalue[1]; 

			jValues[0].l						= NewStringUTF ( arg1 ); 
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
					"updateFirmware", 
					"(" + jValues[0].l.ToString() +
					") - Entry " ) ; 

			ClearException(); 

			UIntPtr pMethodID					= GetMethodID ( JNIObjectInstance, "updateFirmware", "(Ljava/lang/String;)V" ); 
			CallVoidMethod( JNIObjectInstance, pMethodID, jValues );
			UIntPtr exceptionFlag				= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				DeleteLocalReference( jValues[0].l);
				handleException( "updateFirmware", exceptionFlag ) ; 
			}
			DeleteLocalReference( jValues[0].l);
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
					"updateFirmware", 
					"(" + jValues[0].l.ToString() +
					") - Exit " ) ; 
		} 

		/// <summary>
		/// The  zeroScale method performs any required action to zero the scale weight. 
		/// </summary>
		virtual public  void zeroScale () 
		{ 
			// Same no-argument pattern as clearInput and release.
			jvalue[] jValues					= new jvalue[0]; 
			if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "zeroScale" , "() - Entry " ) ; 

			ClearException(); 


			UIntPtr pMethodID					= GetMethodID ( JNIObjectInstance, "zeroScale", "()V" ); 
			CallVoidMethod( JNIObjectInstance, pMethodID, jValues );
			UIntPtr exceptionFlag				= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "zeroScale", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "zeroScale" , "() - Exit " ) ; 
		} 

		/// <summary>
		/// Opens the Service 
		/// </summary>
		/// <param name="arg1">The logical device name of the service.</param>
		/// <param name="OPOSAppProcessId">The Process ID of the Application creating and using the service .</param>
		virtual public  void open ( string arg1, int OPOSAppProcessId  )
		{
			// The holder thread is swapped before anything else, so the listeners are in place
			// when Java open runs and events can start arriving.
			jniHolderThread = HolderThread.Restart(jniHolderThread, exitThreadEvent, threadReadyEvent, ThreadMethod);
			// Replaces the empty device name used in ThreadMethod's trace setup with the logical
			// name passed by the caller.
			traceLogger.InitializeTrace ( "Scale", arg1 ) ; 
			string ServiceComponentName = String.Empty; 
			Microsoft.Win32.RegistryKey _RegistryPath; 
			try
			{
				// A missing key makes OpenSubKey return null and GetValue throw; the empty catch
				// then leaves ServiceComponentName as String.Empty, and arg1 passes through
				// unchanged.
				_RegistryPath = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\OLEForRetail\\ServiceOPOS\\Scale\\"+arg1); 
				ServiceComponentName = (string)_RegistryPath.GetValue("DeviceName"); 
			} 
			catch (System.Exception) 
			{
			} 
			if ( traceLogger.isActive() ) 
				traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "open", "DeviceName="+ServiceComponentName) ; 
			// Only letter case is taken from the registry: if arg1 equals DeviceName ignoring
			// case, the registry spelling is used. Example: arg1 "scale1" with DeviceName "Scale1"
			// opens "Scale1"; a DeviceName of "OtherScale" leaves arg1 as given.
			if ( String.Compare(arg1, ServiceComponentName, true) == 0 )
					arg1 = ServiceComponentName; 
			JposEntries.ReloadEntryRegistry (traceLogger);
			jvalue[] jValues					= new jvalue[1]; 

			jValues[0].l						= NewStringUTF ( arg1 ); 
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
					"open", 
					"(" + jValues[0].l.ToString() +
					") - Entry " ) ; 

			ClearException(); 

			UIntPtr pMethodID					= GetMethodID ( JNIObjectInstance, "open", "(Ljava/lang/String;)V" ); 
			CallVoidMethod( JNIObjectInstance, pMethodID, jValues );
			UIntPtr exceptionFlag				= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				// Freed before handleException throws; in that case deviceIsClosed stays true and
				// no watcher thread is started.
				DeleteLocalReference( jValues[0].l);
				handleException( "open", exceptionFlag ) ; 
			}
			DeleteLocalReference( jValues[0].l);
			// Always true when reached, because handleException throws on a nonzero flag; it marks
			// the open state and records the process id only after Java opened the device.
			if ( exceptionFlag.ToUInt64() == ( uint ) 0 ) 
			{
				deviceIsClosed = false; 
				_proxyprocessid = OPOSAppProcessId ;
				// One watcher thread is started per successful open; it is a background thread and
				// closes the device if the watched process ends while deviceIsClosed is still
				// false.
				Thread InactivityCloseThread = new Thread ( new ThreadStart ( ProxyProcessAutomaticClose ) ); 
				InactivityCloseThread.IsBackground = true ; 
				InactivityCloseThread.Start(); 
				if ( traceLogger.isActive() ) 
					traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
					"open", 
					"Automatic Close Thread is now active for this device" );
				
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
					"open", 
					"(" + jValues[0].l.ToString() +
					") - Exit " ) ; 

		}

		/// <summary>
		/// The  updateStatistics method updates statistical information in the device. 
		/// </summary>
		/// <param name="arg1">Names of the statistics to be updated. 
		/// </param>
		virtual public  void updateStatistics ( string arg1 ) 
		{ 
			// Same one-string pattern as displayText, with the names string passed to Java's
			// updateStatistics.
			jvalue[] jValues					= new jvalue[1]; 

			jValues[0].l						= NewStringUTF ( arg1 ); 
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
					"updateStatistics", 
					"(" + jValues[0].l.ToString() +
					") - Entry " ) ; 

			ClearException(); 

			UIntPtr pMethodID					= GetMethodID ( JNIObjectInstance, "updateStatistics", "(Ljava/lang/String;)V" ); 
			CallVoidMethod( JNIObjectInstance, pMethodID, jValues );
			UIntPtr exceptionFlag				= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				DeleteLocalReference( jValues[0].l);
				handleException( "updateStatistics", exceptionFlag ) ; 
			}
			DeleteLocalReference( jValues[0].l);
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
					"updateStatistics", 
					"(" + jValues[0].l.ToString() +
					") - Exit " ) ; 
		} 

		/// <summary>
		/// The  checkHealth method checks the health of the device. 
		/// </summary>
		/// <param name="arg1">Level of the check. 
		/// </param>
		virtual public  void checkHealth ( int arg1 ) 
		{ 
			// The level goes in the int member of the argument union, so there is no local
			// reference to free on either path.
			jvalue[] jValues					= new jvalue[1]; 
			jValues[0].i						= arg1; 
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
					"checkHealth", 
					"(" + jValues[0].i.ToString() +
					") - Entry " ) ; 

			ClearException(); 

			UIntPtr pMethodID					= GetMethodID ( JNIObjectInstance, "checkHealth", "(I)V" ); 
			CallVoidMethod( JNIObjectInstance, pMethodID, jValues );
			UIntPtr exceptionFlag				= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "checkHealth", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
					"checkHealth", 
					"(" + jValues[0].i.ToString() +
					") - Exit " ) ; 
		} 

		/// <summary>
		/// This is a general I/O method that can be used to communicate directly with a device. 
		/// </summary>
		/// <param name="arg1">Device dependent command </param>
		/// <param name="arg3">Null if no data is being passed to the Control 
		/// <br/>The object if there is data being passed 
		/// <br/></param>
		/// <param name="arg2">Null if no Data[] 
		/// <br/>or 
		/// <br/>array if Data[] 
		/// <br/>then array[0] is the number of elements in the DataBuffer. 
		/// <br/></param>
		virtual public  void directIO ( int arg1, ref int[] arg2, ref object arg3 ) 
		{ 
			// The descriptor takes an int command, an int array and an Object; the array and the
			// string are both read back after the call.
			ClearException(); 
			jvalue[] jValues					= new jvalue[3]; 
			jValues[0].i						= arg1; 
			// The Java array always gets at least one element: an empty arg2 yields a one-element
			// Java array with 0 elements copied in and 0 copied back, while a three-element arg2
			// gives a three-element array.
			jValues[1].l						= NewIntArray ( Math.Max ( 1, arg2.Length ) ); 
			SetIntArrayRegion ( jValues[1].l, 0, arg2.Length, arg2 ); 
			// A null arg3 is sent as a null Java reference; otherwise arg3 must be a string,
			// because the cast throws InvalidCastException for any other type.
			if ( arg3 == null)
					jValues[2].l						= UIntPtr.Zero; 
				else
					jValues[2].l						= NewStringUTF ( (string) arg3 ); 
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
					"directIO", 
					"(" + jValues[0].i.ToString() + 
					", " + jValues[1].l.ToString() +
					", " + jValues[2].l.ToString() +
					") - Entry " ) ; 

			UIntPtr pMethodID					= GetMethodID ( JNIObjectInstance, "directIO", "(I[ILjava/lang/Object;)V" ); 
			CallVoidMethod( JNIObjectInstance, pMethodID, jValues );
			UIntPtr exceptionFlag				= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				// Both references are freed before handleException throws, which skips the
				// read-back below.
				DeleteLocalReference( jValues[1].l);
				DeleteLocalReference( jValues[2].l);
				handleException( "directIO", exceptionFlag ) ; 
			}
			// The data array is always read back. The string is read back only when arg3 was
			// non-null.
			int		releaseArray					= 1; 
			IntPtr pOutHolder							= default(IntPtr); 
			// releaseArray is reused here and again for the string below, so whatever value the
			// bridge writes here is what GetStringUTFChars starts with.
			pOutHolder									= GetIntArrayElements ( jValues[1].l, ref releaseArray ); 
			System.Runtime.InteropServices.Marshal.Copy ( pOutHolder, arg2, 0, arg2.Length); 
			if ( 1 == releaseArray )
				ReleaseIntArrayElements ( jValues[1].l, pOutHolder, 0);
			DeleteLocalReference( jValues[1].l);
			// A null reference sent to Java brings arg3 back as null; otherwise arg3 is replaced
			// with the text read from the string handle that was passed.
			if ( jValues[2].l == UIntPtr.Zero)
					arg3 = null;
				else
				{
					string strOutHolder	= "";
					IntPtr pOutHolder2	= GetStringUTFChars ( jValues[2].l, ref releaseArray ); 
					strOutHolder		= System.Runtime.InteropServices.Marshal.PtrToStringAnsi( pOutHolder2 ); 
					if ( 1 == releaseArray )
					ReleaseStringUTFChars ( jValues[2].l, pOutHolder2);
					arg3 = strOutHolder;
				}
			DeleteLocalReference( jValues[2].l);
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,   
					"directIO", 
					"(" + arg1 + 
					", " + arg2[0] +
					", " + (string) arg3 +
					") - Exit"	) ; 
		} 

		/// <summary>
		/// The  claim method requests exclusive control on the device. 
		/// </summary>
		/// <param name="arg1">Timeout for the claim attempt in milliseconds 
		/// <br/>The value is constant INFINITE to wait until the device is claimed. 
		/// <br/></param>
		virtual public  void claim ( int arg1 ) 
		{ 
			// The timeout goes in the int member of the argument union; like checkHealth, there is
			// no reference to free.
			jvalue[] jValues					= new jvalue[1]; 
			jValues[0].i						= arg1; 
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
					"claim", 
					"(" + jValues[0].i.ToString() +
					") - Entry " ) ; 

			ClearException(); 

			UIntPtr pMethodID					= GetMethodID ( JNIObjectInstance, "claim", "(I)V" ); 
			CallVoidMethod( JNIObjectInstance, pMethodID, jValues );
			UIntPtr exceptionFlag				= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "claim", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
					"claim", 
					"(" + jValues[0].i.ToString() +
					") - Exit " ) ; 
		} 
	#endregion 

	#region Exception Handler 
 
		/// <summary>
		/// Converts a Java throwable into a PointOfServiceException and always throws, on both
		/// branches; every wrapper relies on this so that its success-path code runs only when Java
		/// did not throw. methodName only labels the trace lines.
		/// </summary>
		protected virtual void handleException ( string methodName, UIntPtr throwable) 
		{
			if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Error, methodName, " - Exception Occurred" ) ;
			// JNI allows few calls while an exception is pending, so it is cleared before the
			// class, stack trace and error code queries that follow.
			ClearException ();

			UIntPtr pClass = GetObjectClass(throwable);

			// Stack trace text is used only in the trace messages below, never in the thrown
			// exception.
			StringBuilder STRStackTrace = new StringBuilder(2048); 
			STRStackTrace.EnsureCapacity ( 2048 );
			GetStackTrace(throwable, STRStackTrace, STRStackTrace.Capacity); 

			StringBuilder STRName = new StringBuilder(255);
			STRName.EnsureCapacity ( 255);
			GetPropertyString(pClass, "Name", STRName, STRName.Capacity);

	

			// An exact class-name match is required; a subclass of jpos.JposException has a
			// different runtime class name and falls to the generic branch.
			if ( STRName.ToString().CompareTo("jpos.JposException") == 0)
 			{
				if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Error, methodName, " - JPOS Exception Occurred" ) ;
     			// The JavaPOS error codes are read as int properties of the throwable and copied
     			// into the .NET exception unchanged.
     			int vErrorCode = GetPropertyInt(throwable, "ErrorCode");
				int vErrorCodeExtended = GetPropertyInt(throwable, "ErrorCodeExtended");
    				if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Error, methodName , " - POSException("+ vErrorCode.ToString() +", "+ vErrorCodeExtended.ToString() +") fired.\nStack Trace:\n" + STRStackTrace.ToString() );

				PointOfServiceException pose = new PointOfServiceException(vErrorCode,vErrorCodeExtended);

				// The class reference is freed before the throw, since nothing after the throw can
				// free it.
				DeleteLocalReference ( pClass ) ; 
				

				throw pose;
			}
			else
			{
				if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Error, methodName, " - Unknown Exception Occurred - Firing OPOS_E_FAILURE POSException\nStack Trace:\n" + STRStackTrace.ToString() );
				// Any other throwable, a Java runtime error for example, is reported as
				// OPOS_E_FAILURE with extended code 0; its real class appears only in the trace
				// stack text.
				PointOfServiceException pose = new PointOfServiceException ( (int)constants.OPOS_Results.OPOS_E_FAILURE, 0 ); 

				DeleteLocalReference ( pClass ) ; 
				

				throw pose;

			}
		}

		#endregion 

		#region Automatic Close Implementation 
		/// <summary>
		/// Runs on the watcher thread started by open. The polling loop ends only through an
		/// exception, because GetProcessById throws ArgumentException once no process with that id
		/// is running; the catch logs that, and the finally then closes the device if it is still
		/// open.
		/// </summary>
		virtual public  void ProxyProcessAutomaticClose(  ) 
		{
			 try
			 {
				 if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose" ,  "Try get proxy process by id " + _proxyprocessid.ToString()) ; 
                 // If the process is already gone when the watcher starts, this first lookup
                 // throws and the finally closes the device straight away.
                 Process processgettingproxyprocess = Process.GetProcessById(_proxyprocessid);
				 while (processgettingproxyprocess != null)
				 {
				
					 // _proxyprocessid is read again on each pass, so a later ProxyProcessId
					 // assignment changes which process is watched.
					 processgettingproxyprocess = Process.GetProcessById(_proxyprocessid);
					 // Waits one second between checks while the process runs; for a process that
					 // has exited but can still be retrieved by id, it does not wait, so the next
					 // lookup follows at once.
					 Thread.Sleep(processgettingproxyprocess.HasExited ? 0 : 1000);
				 }
				 if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose" , "The process " + _proxyprocessid.ToString() + " is valid.") ;  
			 }
			 catch (System.Exception exc)
			 {
				 // This catch is the usual way the loop ends, so the message logs the id as no
				 // longer valid rather than an unexpected failure.
				 if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose" , "The process " + _proxyprocessid.ToString() + " is not valid. ") ; 
				 if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose" , exc.Message ) ; 
			 }
			 finally
			 {
				 // After an explicit close the flag is already true and nothing happens; otherwise
				 // close is tried once, and any failure, including the PointOfServiceException
				 // close throws, is traced and swallowed.
				 if (deviceIsClosed == false )
				 {
					 if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose" , "Calling Automatic Close Feature" ) ; 
 					 try 
 					 {
 						 close ();
 					 }
 					 catch
 					 {
 						 if ( traceLogger.isActive() ) traceLogger.Write ( System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose" , "Automatic Close couldn't be performed") ; 
 					 } 
				 }
			 }
		 }
		 #endregion	 
		/// <summary>
		/// Releases the single ErrorEventJNIDelegate call waiting on the gate; call it after
		/// setting ErrorResponse, because the delegate reads the answer immediately after it is
		/// released.
		/// </summary>
		public void ErrorResponseSetSignal()
		{
			ErrorResponseWaitHandler.Set ();
		}
	#region Accessor Functions 
		/// <summary>
		/// Gets or Sets  value indicating what action to take upon receiving the ErrorEvent event. 
		/// </summary>
		virtual public   int ErrorResponse
		{
			// Both accessors touch only the local field; nothing is sent to Java until an error
			// event is answered through ErrorEventJNIDelegate.
			get
			{ 
				return SOErrorResponse ; 
			}
			set
			{ 
				SOErrorResponse = value;
			}
		}
 
		/// <summary>
		/// Sets <see cref="int"/> Process ID of the OPOS Application providing auto termination. 
		/// </summary>
		virtual public   int ProxyProcessId
		{
 			// Write-only; open overwrites this value with its own argument after a successful
 			// open.
 			set
			{ 
				_proxyprocessid = value ; 
			}
		}
		/// <summary>
		/// Gets <see cref="bool"/> value indicating if this device supports DisplayText method 
		/// </summary>
		virtual public   bool CapDisplayText
		{

			// Every property getter below follows this shape: read through the matching
			// GetProperty call, throw through handleException if Java threw, trace, and return.
			// Getters do not clear a pending exception before reading, so one left pending by an
			// earlier call would be reported here.
			get
			{ 
			bool property			= default(bool); 
			property = GetPropertyBool( JNIObjectInstance, "CapDisplayText" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "CapDisplayText", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"CapDisplayText", 
				"Getting value of " + property.ToString() ) ; 

			return property ; 
			}
		}
		/// <summary>
		/// Gets <see cref="bool"/> value indicating if this device supports ZeroScale method 
		/// </summary>
		virtual public   bool CapZeroScale
		{

			get
			{ 
			bool property			= default(bool); 
			property = GetPropertyBool( JNIObjectInstance, "CapZeroScale" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "CapZeroScale", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"CapZeroScale", 
				"Getting value of " + property.ToString() ) ; 

			return property ; 
			}
		}
		/// <summary>
		/// Gets or Sets <see cref="bool"/> value indicating whether the device is to disable itself automatically when it detects an error. 
		/// </summary>
		virtual public   bool AutoDisable
		{

			get
			{ 
			bool property			= default(bool); 
			property = GetPropertyBool( JNIObjectInstance, "AutoDisable" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "AutoDisable", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"AutoDisable", 
				"Getting value of " + property.ToString() ) ; 

			return property ; 
			}
			set
			{ 
			// Every setter below clears any pending exception first, writes through the matching
			// SetProperty call, and reports a Java exception under a trace name prefixed with set.
			bool property			= (bool)value; 
			ClearException (); 
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"AutoDisable", 
				"Set to " + value.ToString() ) ; 

			SetPropertyBool ( JNIObjectInstance, "AutoDisable" ,	property  ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "setAutoDisable", exceptionFlag ) ; 
			}

			}
		}
		/// <summary>
		/// Gets or Sets <see cref="bool"/> value indicating whether events are to be delivered to the application. 
		/// </summary>
		virtual public   bool FreezeEvents
		{

			get
			{ 
			bool property			= default(bool); 
			property = GetPropertyBool( JNIObjectInstance, "FreezeEvents" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "FreezeEvents", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"FreezeEvents", 
				"Getting value of " + property.ToString() ) ; 

			return property ; 
			}
			set
			{ 
			bool property			= (bool)value; 
			ClearException (); 
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"FreezeEvents", 
				"Set to " + value.ToString() ) ; 

			SetPropertyBool ( JNIObjectInstance, "FreezeEvents" ,	property  ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "setFreezeEvents", exceptionFlag ) ; 
			}

			}
		}
		/// <summary>
		/// Gets <see cref="long"/> sales price based on the value calculated by the device or specified by the UnitPrice property. 
		/// </summary>
		virtual public   long SalesPrice
		{

			get
			{ 
			long property			= default(long); 
			// Read as a 64-bit value; unlike most getters, no trace is written on success.
			property = GetPropertyLong( JNIObjectInstance, "SalesPrice" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "SalesPrice", exceptionFlag ) ; 
			}

			return property ; 
			}
		}
		/// <summary>
		/// Gets <see cref="bool"/> value indicating if this device supports StatusUpdateEvent events. 
		/// </summary>
		virtual public   bool CapStatusUpdate
		{

			get
			{ 
			bool property			= default(bool); 
			property = GetPropertyBool( JNIObjectInstance, "CapStatusUpdate" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "CapStatusUpdate", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"CapStatusUpdate", 
				"Getting value of " + property.ToString() ) ; 

			return property ; 
			}
		}
		/// <summary>
		/// Gets <see cref="bool"/> value indicating if exclusive-use of the device has been established for this application. 
		/// </summary>
		virtual public   bool Claimed
		{

			get
			{ 
			bool property			= default(bool); 
			property = GetPropertyBool( JNIObjectInstance, "Claimed" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "Claimed", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"Claimed", 
				"Getting value of " + property.ToString() ) ; 

			return property ; 
			}
		}
		/// <summary>
		/// Gets or Sets <see cref="int"/> value that controls whether the application is notified when a status change event occurs. 
		/// </summary>
		virtual public   int StatusNotify
		{

			get
			{ 
			int property			= default(int); 
			property = GetPropertyInt( JNIObjectInstance, "StatusNotify" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "StatusNotify", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"StatusNotify", 
				"Getting value of " + property.ToString() ) ; 

			return property ; 
			}
			set
			{ 
			int property			= (int)value; 
			ClearException (); 
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"StatusNotify", 
				"Set to " + value.ToString() ) ; 

			// Written as an int; the value reaches Java unchanged and Java decides whether it is
			// accepted.
			SetPropertyInt ( JNIObjectInstance, "StatusNotify" ,	property  ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "setStatusNotify", exceptionFlag ) ; 
			}

			}
		}
		/// <summary>
		/// Gets <see cref="string"/> textual description of the device service. 
		/// </summary>
		virtual public   string DeviceServiceDescription
		{

			get
			{ 
			// A 65536-character builder is allocated on every read and its capacity passed as the
			// buffer size; the same sizing is used by each string property in this class.
			StringBuilder property			= new StringBuilder(65536); 
			GetPropertyString ( JNIObjectInstance, "DeviceServiceDescription", property, property.Capacity ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "DeviceServiceDescription", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"DeviceServiceDescription", 
				"Getting value of " + property.ToString() ) ; 

			return property.ToString() ; 
			}
		}
		/// <summary>
		/// Gets <see cref="int"/> version number of the JavaPOS Control . 
		/// </summary>
		virtual public   int DeviceControlVersion
		{

			get
			{ 
			int property			= default(int); 
			// Same int getter pattern; a Java exception surfaces as PointOfServiceException before
			// the trace.
			property = GetPropertyInt( JNIObjectInstance, "DeviceControlVersion" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "DeviceControlVersion", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"DeviceControlVersion", 
				"Getting value of " + property.ToString() ) ; 

			return property ; 
			}
		}
		/// <summary>
		/// Gets <see cref="string"/> textual description of the JavaPOS Control . 
		/// </summary>
		virtual public   string DeviceControlDescription
		{

			get
			{ 
			StringBuilder property			= new StringBuilder(65536); 
			// Same string getter pattern as DeviceServiceDescription.
			GetPropertyString ( JNIObjectInstance, "DeviceControlDescription", property, property.Capacity ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "DeviceControlDescription", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"DeviceControlDescription", 
				"Getting value of " + property.ToString() ) ; 

			return property.ToString() ; 
			}
		}
		/// <summary>
		/// Gets <see cref="int"/> value of the current number of Data events in the event queue. 
		/// </summary>
		virtual public   int DataCount
		{

			get
			{ 
			int property			= default(int); 
			// Read fresh from Java on each access; nothing is cached locally.
			property = GetPropertyInt( JNIObjectInstance, "DataCount" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "DataCount", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"DataCount", 
				"Getting value of " + property.ToString() ) ; 

			return property ; 
			}
		}
		/// <summary>
		/// Gets or Sets <see cref="bool"/> value indicating whether or not the device is enabled. 
		/// </summary>
		virtual public   bool DeviceEnabled
		{

			get
			{ 
			bool property			= default(bool); 
			property = GetPropertyBool( JNIObjectInstance, "DeviceEnabled" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "DeviceEnabled", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"DeviceEnabled", 
				"Getting value of " + property.ToString() ) ; 

			return property ; 
			}
			set
			{ 
			bool property			= (bool)value; 
			ClearException (); 
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"DeviceEnabled", 
				"Set to " + value.ToString() ) ; 

			// Same boolean setter pattern; the value is forwarded to Java and any Java exception
			// is rethrown as PointOfServiceException.
			SetPropertyBool ( JNIObjectInstance, "DeviceEnabled" ,	property  ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "setDeviceEnabled", exceptionFlag ) ; 
			}

			}
		}
		/// <summary>
		/// Gets <see cref="bool"/> value indicating if the device supports the CompareFirmwareVersion method. 
		/// </summary>
		virtual public   bool CapCompareFirmwareVersion
		{

			get
			{ 
			bool property			= default(bool); 
			property = GetPropertyBool( JNIObjectInstance, "CapCompareFirmwareVersion" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "CapCompareFirmwareVersion", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"CapCompareFirmwareVersion", 
				"Getting value of " + property.ToString() ) ; 

			return property ; 
			}
		}
		/// <summary>
		/// Gets or Sets <see cref="long"/> price per unit of WeightUnit of the item to be weighed . 
		/// </summary>
		virtual public   long UnitPrice
		{

			get
			{ 
			long property			= default(long); 
			// Like SalesPrice, this getter writes no trace on success; only the setter traces.
			property = GetPropertyLong( JNIObjectInstance, "UnitPrice" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "UnitPrice", exceptionFlag ) ; 
			}

			return property ; 
			}
			set
			{ 
			long property			= (long)value; 
			ClearException (); 
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"UnitPrice", 
				"Set to " + value.ToString() ) ; 

			// Written as a 64-bit value through SetPropertyLong.
			SetPropertyLong ( JNIObjectInstance, "UnitPrice" ,	property  ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "setUnitPrice", exceptionFlag ) ; 
			}

			}
		}
		/// <summary>
		/// Gets or Sets <see cref="bool"/> value indicating whether zero is valid in the weight read-back. 
		/// </summary>
		virtual public   bool ZeroValid
		{

			get
			{ 
			bool property			= default(bool); 
			property = GetPropertyBool( JNIObjectInstance, "ZeroValid" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "ZeroValid", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"ZeroValid", 
				"Getting value of " + property.ToString() ) ; 

			return property ; 
			}
			set
			{ 
			bool property			= (bool)value; 
			ClearException (); 
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"ZeroValid", 
				"Set to " + value.ToString() ) ; 

			SetPropertyBool ( JNIObjectInstance, "ZeroValid" ,	property  ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "setZeroValid", exceptionFlag ) ; 
			}

			}
		}
		/// <summary>
		/// Gets <see cref="bool"/> value indicating if the device supports the UpdateStatistics , RetrieveStatistics , and ResetStatistics methods. 
		/// </summary>
		virtual public   bool CapUpdateStatistics
		{

			get
			{ 
			bool property			= default(bool); 
			property = GetPropertyBool( JNIObjectInstance, "CapUpdateStatistics" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "CapUpdateStatistics", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"CapUpdateStatistics", 
				"Getting value of " + property.ToString() ) ; 

			return property ; 
			}
		}
		/// <summary>
		/// Gets <see cref="int"/> most recently measured weight . 
		/// </summary>
		virtual public   int ScaleLiveWeight
		{

			get
			{ 
			int property			= default(int); 
			// Read through GetPropertyInt on each access, so it reflects whatever value Java holds
			// at that moment.
			property = GetPropertyInt( JNIObjectInstance, "ScaleLiveWeight" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "ScaleLiveWeight", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"ScaleLiveWeight", 
				"Getting value of " + property.ToString() ) ; 

			return property ; 
			}
		}
		/// <summary>
		/// Gets <see cref="bool"/> value indicating if this device is capable of writing directly to the customer display. 
		/// </summary>
		virtual public   bool CapDisplay
		{

			get
			{ 
			bool property			= default(bool); 
			property = GetPropertyBool( JNIObjectInstance, "CapDisplay" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "CapDisplay", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"CapDisplay", 
				"Getting value of " + property.ToString() ) ; 

			return property ; 
			}
		}
		/// <summary>
		/// Gets or Sets <see cref="bool"/> value indicating whether or not events are enabled. 
		/// </summary>
		virtual public   bool DataEventEnabled
		{

			get
			{ 
			bool property			= default(bool); 
			property = GetPropertyBool( JNIObjectInstance, "DataEventEnabled" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "DataEventEnabled", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"DataEventEnabled", 
				"Getting value of " + property.ToString() ) ; 

			return property ; 
			}
			set
			{ 
			bool property			= (bool)value; 
			ClearException (); 
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"DataEventEnabled", 
				"Set to " + value.ToString() ) ; 

			// Same boolean setter pattern, reported as setDataEventEnabled if Java throws.
			SetPropertyBool ( JNIObjectInstance, "DataEventEnabled" ,	property  ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "setDataEventEnabled", exceptionFlag ) ; 
			}

			}
		}
		/// <summary>
		/// Gets <see cref="int"/> maximum weight on the scale . 
		/// </summary>
		virtual public   int MaximumWeight
		{

			get
			{ 
			int property			= default(int); 
			property = GetPropertyInt( JNIObjectInstance, "MaximumWeight" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "MaximumWeight", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"MaximumWeight", 
				"Getting value of " + property.ToString() ) ; 

			return property ; 
			}
		}
		/// <summary>
		/// Gets <see cref="int"/> value representing the current state. 
		/// </summary>
		virtual public   int State
		{

			get
			{ 
			int property			= default(int); 
			// Same int getter pattern; the returned number is passed through as Java reports it.
			property = GetPropertyInt( JNIObjectInstance, "State" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "State", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"State", 
				"Getting value of " + property.ToString() ) ; 

			return property ; 
			}
		}
		/// <summary>
		/// Gets <see cref="bool"/> value indicating whether the device is capable of calculating the price. 
		/// </summary>
		virtual public   bool CapPriceCalculating
		{

			get
			{ 
			bool property			= default(bool); 
			property = GetPropertyBool( JNIObjectInstance, "CapPriceCalculating" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "CapPriceCalculating", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"CapPriceCalculating", 
				"Getting value of " + property.ToString() ) ; 

			return property ; 
			}
		}
		/// <summary>
		/// Gets or Sets <see cref="int"/> value of the weight of the package and carrier. 
		/// </summary>
		virtual public   int TareWeight
		{

			get
			{ 
			int property			= default(int); 
			property = GetPropertyInt( JNIObjectInstance, "TareWeight" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "TareWeight", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"TareWeight", 
				"Getting value of " + property.ToString() ) ; 

			return property ; 
			}
			set
			{ 
			int property			= (int)value; 
			ClearException (); 
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"TareWeight", 
				"Set to " + value.ToString() ) ; 

			// Same int setter pattern, reported as setTareWeight if Java throws.
			SetPropertyInt ( JNIObjectInstance, "TareWeight" ,	property  ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "setTareWeight", exceptionFlag ) ; 
			}

			}
		}
		/// <summary>
		/// Gets <see cref="string"/> textual report utilized to check the health of the device. 
		/// </summary>
		virtual public   string CheckHealthText
		{

			get
			{ 
			StringBuilder property			= new StringBuilder(65536); 
			// Same string getter pattern; the returned text is whatever Java holds when it is
			// read.
			GetPropertyString ( JNIObjectInstance, "CheckHealthText", property, property.Capacity ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "CheckHealthText", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"CheckHealthText", 
				"Getting value of " + property.ToString() ) ; 

			return property.ToString() ; 
			}
		}
		/// <summary>
		/// Gets <see cref="int"/> value of the device service version. 
		/// </summary>
		virtual public   int DeviceServiceVersion
		{

			get
			{ 
			int property			= default(int); 
			property = GetPropertyInt( JNIObjectInstance, "DeviceServiceVersion" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "DeviceServiceVersion", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"DeviceServiceVersion", 
				"Getting value of " + property.ToString() ) ; 

			return property ; 
			}
		}
		/// <summary>
		/// Gets or Sets <see cref="int"/> whether the application is to be notified of power state changes. 
		/// </summary>
		virtual public   int PowerNotify
		{

			get
			{ 
			int property			= default(int); 
			property = GetPropertyInt( JNIObjectInstance, "PowerNotify" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "PowerNotify", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"PowerNotify", 
				"Getting value of " + property.ToString() ) ; 

			return property ; 
			}
			set
			{ 
			int property			= (int)value; 
			ClearException (); 
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"PowerNotify", 
				"Set to " + value.ToString() ) ; 

			// Same int setter pattern, reported as setPowerNotify if Java throws.
			SetPropertyInt ( JNIObjectInstance, "PowerNotify" ,	property  ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "setPowerNotify", exceptionFlag ) ; 
			}

			}
		}
		/// <summary>
		/// Gets or Sets <see cref="bool"/> value indicating whether or not output requests are to be run asynchronously. 
		/// </summary>
		virtual public   bool AsyncMode
		{

			get
			{ 
			bool property			= default(bool); 
			property = GetPropertyBool( JNIObjectInstance, "AsyncMode" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "AsyncMode", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"AsyncMode", 
				"Getting value of " + property.ToString() ) ; 

			return property ; 
			}
			set
			{ 
			bool property			= (bool)value; 
			ClearException (); 
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"AsyncMode", 
				"Set to " + value.ToString() ) ; 

			// Same boolean setter pattern, reported as setAsyncMode if Java throws.
			SetPropertyBool ( JNIObjectInstance, "AsyncMode" ,	property  ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "setAsyncMode", exceptionFlag ) ; 
			}

			}
		}
		/// <summary>
		/// Gets <see cref="int"/> value indicating which unit of weights the scale is operating in. 
		/// </summary>
		virtual public   int WeightUnit
		{

			get
			{ 
			int property			= default(int); 
			property = GetPropertyInt( JNIObjectInstance, "WeightUnit" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "WeightUnit", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"WeightUnit", 
				"Getting value of " + property.ToString() ) ; 

			return property ; 
			}
		}
		/// <summary>
		/// Gets <see cref="bool"/> value indicating if the device supports the UpdateFirmware method. 
		/// </summary>
		virtual public   bool CapUpdateFirmware
		{

			get
			{ 
			bool property			= default(bool); 
			property = GetPropertyBool( JNIObjectInstance, "CapUpdateFirmware" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "CapUpdateFirmware", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"CapUpdateFirmware", 
				"Getting value of " + property.ToString() ) ; 

			return property ; 
			}
		}
		/// <summary>
		/// Gets <see cref="bool"/> value indicating if the device supports the TareWeight property. 
		/// </summary>
		virtual public   bool CapTareWeight
		{

			get
			{ 
			bool property			= default(bool); 
			property = GetPropertyBool( JNIObjectInstance, "CapTareWeight" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "CapTareWeight", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"CapTareWeight", 
				"Getting value of " + property.ToString() ) ; 

			return property ; 
			}
		}
		/// <summary>
		/// Gets <see cref="string"/> physical device name 
		/// </summary>
		virtual public   string PhysicalDeviceName
		{

			get
			{ 
			StringBuilder property			= new StringBuilder(65536); 
			// Same string getter pattern with a 65536-character buffer.
			GetPropertyString ( JNIObjectInstance, "PhysicalDeviceName", property, property.Capacity ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "PhysicalDeviceName", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"PhysicalDeviceName", 
				"Getting value of " + property.ToString() ) ; 

			return property.ToString() ; 
			}
		}
		/// <summary>
		/// Gets <see cref="string"/> physical device description 
		/// </summary>
		virtual public   string PhysicalDeviceDescription
		{

			get
			{ 
			StringBuilder property			= new StringBuilder(65536); 
			// Same string getter pattern with a 65536-character buffer.
			GetPropertyString ( JNIObjectInstance, "PhysicalDeviceDescription", property, property.Capacity ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "PhysicalDeviceDescription", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"PhysicalDeviceDescription", 
				"Getting value of " + property.ToString() ) ; 

			return property.ToString() ; 
			}
		}
		/// <summary>
		/// Gets <see cref="int"/> power reporting capabilities 
		/// </summary>
		virtual public   int CapPowerReporting
		{

			get
			{ 
			int property			= default(int); 
			property = GetPropertyInt( JNIObjectInstance, "CapPowerReporting" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "CapPowerReporting", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"CapPowerReporting", 
				"Getting value of " + property.ToString() ) ; 

			return property ; 
			}
		}
		/// <summary>
		/// Gets <see cref="int"/> current external power status 
		/// </summary>
		virtual public   int PowerState
		{

			get
			{ 
			int property			= default(int); 
			property = GetPropertyInt( JNIObjectInstance, "PowerState" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "PowerState", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"PowerState", 
				"Getting value of " + property.ToString() ) ; 

			return property ; 
			}
		}
		/// <summary>
		/// Gets <see cref="bool"/> whether statistics are reported 
		/// </summary>
		virtual public   bool CapStatisticsReporting
		{

			get
			{ 
			bool property			= default(bool); 
			property = GetPropertyBool( JNIObjectInstance, "CapStatisticsReporting" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "CapStatisticsReporting", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"CapStatisticsReporting", 
				"Getting value of " + property.ToString() ) ; 

			return property ; 
			}
		}
		/// <summary>
		/// Gets <see cref="int"/> maximum displayText characters displayable 
		/// </summary>
		virtual public   int MaxDisplayTextChars
		{

			get
			{ 
			int property			= default(int); 
			// Same int getter pattern, the last of the read-only properties.
			property = GetPropertyInt( JNIObjectInstance, "MaxDisplayTextChars" ) ; 
			UIntPtr exceptionFlag	= ExceptionOccurred(); 
			if ( exceptionFlag.ToUInt64() != ( uint ) 0 ) 
			{
				handleException( "MaxDisplayTextChars", exceptionFlag ) ; 
			}
			if ( traceLogger.isActive() ) 
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose,
				"MaxDisplayTextChars", 
				"Getting value of " + property.ToString() ) ; 

			return property ; 
			}
		}
	#endregion 
	}
}
