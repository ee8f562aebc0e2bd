/*
 * Wraps a Java MICR device object behind a .NET class by calling into a native JNI bridge library.
 * A background holder thread creates the Java device and one event-listener object, attaches
 * managed callbacks for status update, data, direct IO and error events, signals that it is ready,
 * and then waits until it is told to remove the listeners. Most public methods and properties look
 * up a Java method or property by name, call it through the bridge, check for a pending Java
 * exception and turn it into a PointOfServiceException. Error callbacks block until the host
 * supplies a response through ErrorResponse and ErrorResponseSetSignal. open records the owner's
 * process id and starts a watcher thread that closes the device once that process is gone, and the
 * finalizer also closes a device still open.
 */
using System;
using ibm.pos.serviceobjects.events;
using ibm.pos.serviceobjects.events.JNI;
using ibm.pos.serviceobjects.JNI;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;
using ibm.pos.serviceobjects.exceptions;

namespace ibm.pos.serviceobjects
{
	/// <summary>
	/// Holds one Java MICR object per instance. Deriving from MarshalByRefObject lets code in
	/// another application domain call an instance through a proxy instead of a serialized copy.
	/// The JNI handles it uses live in the protected fields below, and ThreadMethod fills them in
	/// before the constructor returns.
	/// </summary>
	public class MICRBase : MarshalByRefObject 
	{
		#region DLLImport 
    
		[DllImportAttribute("JNIBridge.dll", EntryPoint="InitializeJVM")]
		private static extern bool InitializeJVM ([In] String ClassPath, 
			[In] String LibraryPath);

		[DllImportAttribute("JNIBridge.dll", EntryPoint="DestroyJavaVM")]
		private static extern bool DestroyJavaVM ();
  
		/// <summary>
		/// ClearException and ExceptionOccurred work as a pair throughout the class. A method
		/// clears any pending Java exception, makes its call, and then reads ExceptionOccurred,
		/// where a zero handle means the call finished without throwing.
		/// </summary>
		[DllImportAttribute("JNIBridge.dll", EntryPoint="ClearException")]
		private static extern void ClearException ();

		[DllImportAttribute("JNIBridge.dll", EntryPoint="ExceptionCheck")]
		private static extern bool ExceptionCheck ();

		/// <summary>
		/// Returns a class handle; retrieveStatistics uses it as the element type for
		/// NewObjectArray.
		/// </summary>
		[DllImportAttribute("JNIBridge.dll", EntryPoint="FindClass")]
		private static extern UIntPtr FindClass (
			[In] String szClassName);
  
		/// <summary>
		/// handleException and close use this to reach the class of a thrown Java exception, so
		/// they can read its name.
		/// </summary>
		[DllImportAttribute("JNIBridge.dll", EntryPoint="GetObjectClass")]
		private static extern UIntPtr GetObjectClass (
			[In] UIntPtr pObject);

		/// <summary>
		/// The property getters and setters identify the property by a name string, as in
		/// GetPropertyBool(handle, "AutoDisable"); each C# property below passes its own name.
		/// </summary>
		[DllImportAttribute("JNIBridge.dll", EntryPoint="GetPropertyBool")]
		private static extern bool GetPropertyBool ([In] UIntPtr pObject,
													[In] String szProperty);
		
		[DllImportAttribute("JNIBridge.dll", EntryPoint="SetPropertyBool")]
		private static extern void SetPropertyBool ([In] UIntPtr pObject,
													[In] String szProperty, 
													[In] bool bValue);

		[DllImportAttribute("JNIBridge.dll", EntryPoint="GetPropertyByte")]
		private static extern byte GetPropertyByte ([In] UIntPtr pObject,
													[In] String szProperty);
  
		[DllImportAttribute("JNIBridge.dll", EntryPoint="GetPropertyInt")]
		private static extern int GetPropertyInt ([In] UIntPtr pObject,
												  [In] String szProperty);
		
		[DllImportAttribute("JNIBridge.dll", EntryPoint="GetPropertyLong")]
		private static extern long GetPropertyLong ([In] UIntPtr pObject,
													[In] String szProperty);
		
		[DllImportAttribute("JNIBridge.dll", EntryPoint="SetPropertyInt")]
		private static extern void SetPropertyInt ([In] UIntPtr pObject,
												   [In] String szProperty,
												   [In] int nValue);

		[DllImportAttribute("JNIBridge.dll", EntryPoint="SetPropertyLong")]
		private static extern void SetPropertyLong ([In] UIntPtr pObject,
													[In] String szProperty,
													[In] long nValue);

		/// <summary>
		/// Creates a Java object from a class name and returns its handle; ThreadMethod uses it for
		/// both the device object and the listener object.
		/// </summary>
		[DllImportAttribute("JNIBridge.dll", EntryPoint="NewDeviceClass")]
		private static extern UIntPtr NewDeviceClass (
			[In] String szClassName);
		
		[DllImportAttribute("JNIBridge.dll", EntryPoint="NewClassInstance")]
		private static extern UIntPtr NewClassInstance ([In] String szClassName, 
														 [In] String szConstructorSignature,
														 [In,MarshalAs(UnmanagedType.LPArray)] jvalue[] args);

		/// <summary>
		/// Writes the property text into the caller's StringBuilder, which the marshaler hands over
		/// as an ANSI buffer. nSize tells the bridge how much room there is, and callers pass the
		/// builder's Capacity.
		/// </summary>
		[DllImportAttribute("JNIBridge.dll", EntryPoint="GetPropertyString")]
		private static extern void GetPropertyString ([In] UIntPtr pObject,
													  [In] String szProperty,
													  [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder szValue,
													  [In] int nSize);
		
		[DllImportAttribute("JNIBridge.dll", EntryPoint="SetPropertyString")]
		private static extern void SetPropertyString ([In] UIntPtr pObject,
													  [In] String szProperty,
													  [In] String szValue);

		/// <summary>
		/// mid comes from GetMethodID on the same object. jValues must match the parameter list of
		/// the descriptor used to look it up: one element per parameter, using .i for Java ints and
		/// .l for object handles.
		/// </summary>
		[DllImportAttribute("JNIBridge.dll", EntryPoint="CallVoidMethod")]
		private static extern void CallVoidMethod ([In] UIntPtr pObject,
												   [In] UIntPtr mid,
												   [In, MarshalAs(UnmanagedType.LPArray)] jvalue[] jValues);

		[DllImportAttribute("JNIBridge.dll", EntryPoint="CallToStringMethod")]
		private static extern UIntPtr CallToStringMethod ([In] UIntPtr pObject);
  
		[DllImportAttribute("JNIBridge.dll", EntryPoint="NewStringUTF")]
		private static extern UIntPtr NewStringUTF ([In] String szText);

		/// <summary>
		/// Releases a handle obtained from the bridge. The methods below release the strings and
		/// arrays they create once the Java call and any read-back are finished.
		/// </summary>
		[DllImportAttribute("JNIBridge.dll", EntryPoint="DeleteLocalReference")]
		private static extern void DeleteLocalReference ([In] UIntPtr pObject);

		/// <summary>
		/// NewIntArray followed by SetIntArrayRegion copies a C# int[] into a new Java int[], for
		/// compareFirmwareVersion and directIO.
		/// </summary>
		[DllImportAttribute("JNIBridge.dll", EntryPoint="NewIntArray")]
		private static extern UIntPtr NewIntArray ([In] int nSize);

		[DllImportAttribute("JNIBridge.dll", EntryPoint="NewByteArray")]
		private static extern UIntPtr NewByteArray ([In] int nSize);

		[DllImportAttribute("JNIBridge.dll", EntryPoint="GetArrayLength")]
		private static extern int GetArrayLength ([In] UIntPtr pObject);

		/// <summary>
		/// Looks a method up by name and JNI type descriptor. For example, "(I)V" means one int
		/// parameter and a void return, and "(Ljava/lang/String;)V" means one String parameter and
		/// a void return.
		/// </summary>
		[DllImportAttribute("JNIBridge.dll", EntryPoint="GetMethodID")]
		private static extern UIntPtr GetMethodID ([In] UIntPtr pObject,
												   [In] String szMethod,
												   [In] String szDescriptor);
		
		[DllImportAttribute("JNIBridge.dll", EntryPoint="ExceptionOccurred")]
		private static extern UIntPtr ExceptionOccurred ();

		[DllImportAttribute("JNIBridge.dll", EntryPoint="SetIntArrayRegion")]
		private static extern void SetIntArrayRegion ([In] UIntPtr pObject,
													  [In] int nStart,
													  [In] int nLength,
													  [In,MarshalAs(UnmanagedType.LPArray)] int[] pBuffer);

		[DllImportAttribute("JNIBridge.dll", EntryPoint="SetByteArrayRegion")]
		private static extern void SetByteArrayRegion ([In] UIntPtr pObject,
													   [In] int nStart,
													   [In] int nLength,
													   [In,MarshalAs(UnmanagedType.LPArray)] byte[] pBuffer);

		[DllImportAttribute("JNIBridge.dll", EntryPoint="NewObjectArray")]
		private static extern UIntPtr NewObjectArray ([In] int nSize,
													  [In] UIntPtr pElementType,
													  [In] UIntPtr pInitializedClass);

		[DllImportAttribute("JNIBridge.dll", EntryPoint="SetObjectArrayElement")]
		private static extern void SetObjectArrayElement ([In] UIntPtr pObjectArray,
														  [In] int nIndex,
														  [In] UIntPtr pObject);
		
		[DllImportAttribute("JNIBridge.dll", EntryPoint="GetObjectArrayElement")]
		private static extern UIntPtr GetObjectArrayElement ([In] UIntPtr pObjectArray,
															 [In] int nIndex);

		/// <summary>
		/// The bridge sets mustRelease on return; callers free the returned characters only when it
		/// comes back as 1.
		/// </summary>
		[DllImportAttribute("JNIBridge.dll", EntryPoint="GetStringUTFChars")]
		private static extern IntPtr GetStringUTFChars ([In] UIntPtr pString,
														ref int  mustRelease);

		/// <summary>
		/// Returns a pointer to the Java array's ints. Callers copy them out with Marshal.Copy and
		/// then call ReleaseIntArrayElements with JNI mode 0, which copies back and frees the
		/// buffer, but only when mustRelease is 1.
		/// </summary>
		[DllImportAttribute("JNIBridge.dll", EntryPoint="GetIntArrayElements")]
		private static extern IntPtr GetIntArrayElements ([In] UIntPtr pIntArry,
														  ref int mustRelease);
		
		[DllImportAttribute("JNIBridge.dll", EntryPoint="GetByteArrayElements")]
		private static extern IntPtr GetByteArrayElements ([In] UIntPtr pIntArry,
														   ref int mustRelease);
		
		[DllImportAttribute("JNIBridge.dll", EntryPoint="ReleaseIntArrayElements")]
		private static extern void ReleaseIntArrayElements ([In] UIntPtr pArray,
															IntPtr pElements,
															[In] int nMode);

		[DllImportAttribute("JNIBridge.dll", EntryPoint="ReleaseByteArrayElements")]
		private static extern void ReleaseByteArrayElements ([In] UIntPtr pArray,
															 IntPtr pElements,
															 [In] int nMode);
		
		[DllImportAttribute("JNIBridge.dll", EntryPoint="ReleaseStringUTFChars")]
		private static extern void ReleaseStringUTFChars ([In] UIntPtr pString,
														  [In] IntPtr utf);

		/// <summary>
		/// Each Set...JNIDelegate call attaches one managed callback to the listener object; the
		/// delegate is marshaled as a bare function pointer.
		/// </summary>
		[DllImportAttribute("JNIBridge.dll", EntryPoint="SetDataEventJNIDelegate")]
		private static extern void SetDataEventJNIDelegate ([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] DataEventJNIDelegate lpDelegate);

		[DllImportAttribute("JNIBridge.dll", EntryPoint="SetStatusUpdateEventJNIDelegate")]
		private static extern void SetStatusUpdateEventJNIDelegate ([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] StatusUpdateEventJNIDelegate lpDelegate);

		[DllImportAttribute("JNIBridge.dll", EntryPoint="SetErrorEventJNIDelegate")]
		private static extern void SetErrorEventJNIDelegate ([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] ErrorEventJNIDelegate lpDelegate);

		[DllImportAttribute("JNIBridge.dll", EntryPoint="SetOutputCompleteEventJNIDelegate")]
		private static extern void SetOutputCompleteEventJNIDelegate ([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] OutputCompleteEventJNIDelegate lpDelegate);

		[DllImportAttribute("JNIBridge.dll", EntryPoint="SetDirectIOEventJNIDelegate")]
		private static extern void SetDirectIOEventJNIDelegate ([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)] DirectIOEventJNIDelegate lpDelegate);

		#region New Imports For Properties
		[DllImportAttribute("JNIBridge.dll", EntryPoint="GetPropertyByteArrayLen")]
		private static extern int GetPropertyByteArrayLen ([In] UIntPtr pObject, [In] String szProperty);
		
		[DllImportAttribute("JNIBridge.dll", EntryPoint="GetPropertyByteArray")]
		private static extern void GetPropertyByteArray ([In] UIntPtr pObject, [In] String szProperty, [Out] byte[] pByte, [In] int Size);

		[DllImportAttribute("JNIBridge.dll", EntryPoint="GetPropertyIntArrayLen")]
		private static extern int GetPropertyIntArrayLen ([In] UIntPtr pObject, [In] String szProperty);
		
		[DllImportAttribute("JNIBridge.dll", EntryPoint="GetPropertyIntArray")]
		private static extern void GetPropertyIntArray ([In] UIntPtr pObject, [In] String szProperty, [Out] int[] pByte, [In] int Size);

		/// <summary>
		/// Fills a StringBuilder with the Java throwable's stack trace, limited by nSize; only the
		/// trace log reads the result.
		/// </summary>
		[DllImportAttribute("JNIBridge.dll", EntryPoint="GetStackTrace")]
		private static extern void GetStackTrace ([In] UIntPtr pThrowable,
												  [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder szValue,
												  [In] int nSize);
		#endregion
		#endregion

		#region local variables
		/// <summary>
		/// Handle to the Java MICR device object that ThreadMethod creates; every public method and
		/// property calls through it.
		/// </summary>
		protected UIntPtr JNIObjectInstance;
		/// <summary>
		/// Handle to the single listener object that receives all four kinds of Java events and
		/// forwards them to the managed delegates.
		/// </summary>
		protected UIntPtr JNIEventInterface;
		/// <summary>
		/// Created in the constructor before the holder thread starts, because ThreadMethod
		/// initializes it and writes to it.
		/// </summary>
		protected SOTraceLogger traceLogger;
		/// <summary>
		/// Id of the process that owns this device. ProxyProcessAutomaticClose polls it and closes
		/// the device when it disappears. It is set by open and by the ProxyProcessId property.
		/// </summary>
		protected int _proxyprocessid;
		/// <summary>
		/// Starts true and turns false only after a successful open, and close sets it back to
		/// true. The finalizer and the watcher thread call close only while it is false.
		/// </summary>
		protected bool deviceIsClosed = true;
		/// <summary>
		/// Response code the host supplies for a pending error event through ErrorResponse.
		/// ErrorEventJNIDelegate copies it back to Java after ErrorResponseWaitHandler is signaled.
		/// </summary>
		protected int SOErrorResponse;

		/// <summary>
		/// ThreadMethod sets this after the listeners are added, and the constructor blocks on it,
		/// so a new instance does not return before its Java objects exist. Because it is
		/// manual-reset, it stays signaled once set until something resets it.
		/// </summary>
		protected ManualResetEvent threadReadyEvent = new ManualResetEvent(false);
		/// <summary>
		/// Tells the holder thread to remove its listeners and release its handles; close and the
		/// finalizer set it.
		/// </summary>
		protected ManualResetEvent exitThreadEvent = new ManualResetEvent(false);
		/// <summary>
		/// Auto-reset, so each Set releases one waiting error callback. A Set with no waiter stays
		/// pending and lets the next error callback pass through at once.
		/// </summary>
		protected AutoResetEvent ErrorResponseWaitHandler = new AutoResetEvent(false);
		/// <summary>
		/// Background thread running ThreadMethod; it stays blocked on exitThreadEvent while the
		/// listeners are registered.
		/// </summary>
		protected System.Threading.Thread jniHolderThread;

		// Delegates for event functions
		protected StatusUpdateEventJNIDelegate statusUpdateEventJNIDelegate;
		/// <summary>
		/// These fields keep the four callback delegates reachable. A function pointer passed to
		/// native code does not keep its delegate alive, so without the field the garbage collector
		/// could free the delegate while Java still calls it.
		/// </summary>
		protected DataEventJNIDelegate dataEventJNIDelegate;
		protected DirectIOEventJNIDelegate directIOEventJNIDelegate;
		protected ErrorEventJNIDelegate errorEventJNIDelegate;

		#endregion

		#region (Private) JNI Holder Thread

		/// <summary>
		/// Runs on the holder thread for as long as the listeners exist. It creates the device and
		/// listener objects, attaches each managed callback, calls the matching add...Listener
		/// method and then signals threadReadyEvent before parking on exitThreadEvent. Once
		/// signaled, it waits two seconds, calls the four remove...Listener methods in the same
		/// order and deletes both handles. A Java exception from any add or remove is logged and
		/// cleared rather than thrown, so readiness is signaled even if a registration fails.
		/// </summary>
		protected virtual void ThreadMethod()
		{
			// Initialize Thread Variables
			this.JNIObjectInstance = NewDeviceClass("jpos/MICR");
			// jValues[0] carries this one listener handle into all eight add and remove calls
			// below. The same object is therefore registered for status, data, direct IO and error
			// events.
			this.JNIEventInterface = NewDeviceClass("GeneralEventListener");

			// Allocate Objet array of length 1
			jvalue[] jValues = new jvalue[1];
    
			// Set jValue1 
			jValues[0].l = JNIEventInterface;

			// Initalize TraceLogger class
			this.traceLogger.InitializeTrace("MICR", String.Empty);

			// Create Event Delegates
			this.statusUpdateEventJNIDelegate = new StatusUpdateEventJNIDelegate(StatusUpdateEventJNIDelegate);
			// Attaches the status callback to the listener object before that listener is handed
			// to Java.
			SetStatusUpdateEventJNIDelegate(JNIEventInterface, this.statusUpdateEventJNIDelegate);

			// The descriptor names a single StatusUpdateListener parameter and a void return,
			// matching the one-element jValues.
			UIntPtr mid_1 = GetMethodID(this.JNIObjectInstance, "addStatusUpdateListener", 
				"(Ljpos/events/StatusUpdateListener;)V");
			
			if (traceLogger.isActive())
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling addStatusUpdateListener");
     
			CallVoidMethod(JNIObjectInstance, mid_1, jValues);

			UIntPtr exception = ExceptionOccurred();

			// A pending Java exception has to be cleared before the next JNI call, so each step
			// logs it and clears it instead of throwing.
			if ( exception.ToUInt64() != 0)
			{
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addStatusUpdateListener");
				ClearException ();
			}

			// Data events follow the same pattern: attach the delegate, look up addDataListener,
			// call it with the listener, then clear any exception.
			this.dataEventJNIDelegate = new DataEventJNIDelegate(DataEventJNIDelegate);
			SetDataEventJNIDelegate(JNIEventInterface, dataEventJNIDelegate);

			mid_1 = GetMethodID(JNIObjectInstance, "addDataListener", 
				"(Ljpos/events/DataListener;)V");
			
			if (traceLogger.isActive())
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling addDataListener");
			
			CallVoidMethod(JNIObjectInstance, mid_1, jValues);

			exception = ExceptionOccurred ();

			if (exception.ToUInt64() != 0)
			{
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addDataListener");
				ClearException ();
			}

			this.directIOEventJNIDelegate = new DirectIOEventJNIDelegate(DirectIOEventJNIDelegate);
			SetDirectIOEventJNIDelegate(JNIEventInterface, directIOEventJNIDelegate);

			mid_1 = GetMethodID(JNIObjectInstance, "addDirectIOListener", 
				"(Ljpos/events/DirectIOListener;)V");
			
			if (traceLogger.isActive())
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling addDirectIOListener");
			
			CallVoidMethod(JNIObjectInstance, mid_1, jValues);

			exception = ExceptionOccurred ();

			if (exception.ToUInt64() != 0)
			{
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addDirectIOListener");
				ClearException ();
			}

			// Error events are registered last; their callback blocks until the host answers
			// through ErrorResponseSetSignal.
			this.errorEventJNIDelegate = new ErrorEventJNIDelegate(ErrorEventJNIDelegate);
			SetErrorEventJNIDelegate(JNIEventInterface, errorEventJNIDelegate);

			mid_1 = GetMethodID(JNIObjectInstance, "addErrorListener",
				"(Ljpos/events/ErrorListener;)V");
			
			if (traceLogger.isActive())
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling addErrorListener");
			
			CallVoidMethod(JNIObjectInstance, mid_1, jValues);

			exception = ExceptionOccurred ();
			if (exception.ToUInt64() != 0)
			{
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addErrorListener");
				ClearException ();
			}

			traceLogger.ReleaseListener();

			// Signal that the thread is ready (events have been hooked)
			threadReadyEvent.Set();

			// Wait till the device is close to begin the releaseing of the listeners 
			exitThreadEvent.WaitOne();

			// Reached only after exitThreadEvent is set, by close or by the finalizer.
			if (traceLogger.isActive())
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Entering...");

			// Waits 2000 ms before any listener is removed. During this pause the listeners stay
			// registered, and callbacks can still reach the managed events.
			System.Threading.Thread.Sleep(2000);

			if (traceLogger.isActive())
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "Waiting 2 Seconds ...");
				
			// When the jvm receive the event to release the listeners, then release them.
			mid_1 = GetMethodID(JNIObjectInstance, "removeStatusUpdateListener", 
				"(Ljpos/events/StatusUpdateListener;)V");

			if (traceLogger.isActive())
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling removeStatusUpdateListener");

			// Removal passes the same jValues as registration, so the exact listener object added
			// earlier is the one removed.
			CallVoidMethod(JNIObjectInstance, mid_1, jValues);

			exception = ExceptionOccurred ();
			if (exception.ToUInt64() != 0)
			{
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeStatusUpdateListener");
				ClearException ();
			}

			mid_1 = GetMethodID(JNIObjectInstance, "removeDataListener",
				"(Ljpos/events/DataListener;)V");

			if (traceLogger.isActive())
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling removeDataListener");

			CallVoidMethod(JNIObjectInstance, mid_1, jValues);
			
			exception = ExceptionOccurred ();
			if (exception.ToUInt64() != 0)
			{
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeDataListener");
				ClearException ();
			}

			mid_1 = GetMethodID(JNIObjectInstance, "removeDirectIOListener", 
				"(Ljpos/events/DirectIOListener;)V");

			if (traceLogger.isActive())
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling removeDirectIOListener");

			CallVoidMethod(JNIObjectInstance, mid_1, jValues);

			exception = ExceptionOccurred ();
			if (exception.ToUInt64() != 0)
			{
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeDirectIOListener");
				ClearException ();
			}
			
			mid_1 = GetMethodID(JNIObjectInstance, "removeErrorListener",
				"(Ljpos/events/ErrorListener;)V");

			if (traceLogger.isActive())
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling removeErrorListener");

			CallVoidMethod(JNIObjectInstance, mid_1, jValues);

			exception = ExceptionOccurred ();
			if (exception.ToUInt64() != 0)
			{
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeErrorListener");
				ClearException ();
			}

			// Deletes the listener and device handles only after all four removals have used them;
			// the thread then ends.
			DeleteLocalReference(JNIEventInterface);
			DeleteLocalReference(JNIObjectInstance);

			if (traceLogger.isActive())
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Exit ");
		}
		#endregion

		#region Constructor & Destructor

		/// <summary>
		/// Starts the holder thread as a background thread, so it does not keep the process alive.
		/// It then blocks until ThreadMethod has created the Java objects and added the listeners.
		/// </summary>
		public MICRBase()
		{
			this.traceLogger = new SOTraceLogger();

			this.jniHolderThread = new System.Threading.Thread(new ThreadStart(ThreadMethod));
			this.jniHolderThread.IsBackground = true;
			this.jniHolderThread.Start();
			
			// Wait until the jvm hook all the events.	
			this.threadReadyEvent.WaitOne();
		}
    
		/// <summary>
		/// Runs on the finalizer thread and closes only a device that is still open. A
		/// PointOfServiceException from close is swallowed and any other exception is only logged.
		/// exitThreadEvent is then set, so the holder thread removes its listeners even when close
		/// did not reach its own Set.
		/// </summary>
		~MICRBase ()
		{
			#region Automatic Close
			// Automatic Close
			if ( !deviceIsClosed )
			{
				try
				{
					this.close();
				}
				catch (PointOfServiceException)
				{
				}
				catch (Exception e) 
				{
					if (traceLogger.isActive())
						this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "~MICR", " - Exception Occurred - " + e.Message + "\n" + e.StackTrace);
				}

				try 
				{
					exitThreadEvent.Set();
				}
				catch (Exception e)
				{
					if (traceLogger.isActive())
						this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "~MICR", " - Exception Occurred - " + e.Message + "\n" + e.StackTrace);
				}
			}
			#endregion
		}
		#endregion

		#region Events
		/// <summary>
		/// Raised from inside the JNI callbacks below, on the thread the bridge calls them on,
		/// which need not be the caller's thread.
		/// </summary>
		public event ibm.pos.serviceobjects.events.StatusUpdateEvent statusUpdateEvents;
		public event ibm.pos.serviceobjects.events.DataEvent dataEvents;
		public event ibm.pos.serviceobjects.events.DirectIOEvent directIOEvents;
		public event ibm.pos.serviceobjects.events.ErrorEvent errorEvents;
    
		/// <summary>
		/// Wraps the status code in StatusUpdateEventArgs and raises statusUpdateEvents. With no
		/// subscriber the event field is null and the call throws; that exception, like any
		/// exception from a handler, is caught, logged and not passed back to Java.
		/// </summary>
		protected virtual void StatusUpdateEventJNIDelegate(int status)
		{
			try
			{
				if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", "(" + status.ToString() + ")");
				StatusUpdateEventArgs args = new StatusUpdateEventArgs(status);
				statusUpdateEvents(this, args);
			}
			catch (Exception e)
			{
				if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", String.Format("Exception occured on StatusUpdateEvent {0}\nException Type: {1}\nException Message:{2}", status.ToString(), e.GetType().ToString(), e.Message));
				return;
			}

			if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", String.Format("StatusUpdateEvent {0} was succesfully sent.", status.ToString()));
		}
    
		/// <summary>
		/// status is the value Java passed with the data event and becomes the DataEventArgs
		/// payload. Exceptions from raising dataEvents are logged and swallowed, as in the status
		/// callback.
		/// </summary>
		protected virtual void DataEventJNIDelegate(int status)
		{
			try
			{
				if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DataEventJNIDelegate", "(" + status.ToString() + ")");
				DataEventArgs args = new DataEventArgs(status);
				dataEvents(this, args);
			}
			catch (Exception e)
			{
				if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DataEventJNIDelegate", String.Format("Exception occured on DataEvent {0}\nException Type: {1}\nException Message:{2}", status.ToString(), e.GetType().ToString(), e.Message));
				return;
			}

			if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DataEventJNIDelegate", String.Format("DataEvent {0} was succesfully sent.", status.ToString()));
		}

		/// <summary>
		/// Forwards the event number, data and blob unchanged into DirectIOEventArgs. The trace
		/// lines print the literal word string in place of blob's text.
		/// </summary>
		protected virtual void DirectIOEventJNIDelegate(int eventNumber, 
			int data, 
			string blob)
		{
			try
			{
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DirectIOEventJNIDelegate", "(" + eventNumber.ToString() + ", " + data.ToString() + ", string)");
				DirectIOEventArgs directIOEventArgs = new DirectIOEventArgs(eventNumber, data, blob);
				directIOEvents(this, directIOEventArgs);
			}
			catch(Exception e)
			{
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DirectIOEventJNIDelegate", String.Format("Exception occured on DirectIOEvent {0},{1},{2}\nException Type: {3}\nException Message:{4}", eventNumber.ToString(), data.ToString(), "string", e.GetType().ToString(), e.Message));
				return;
			}

			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DirectIOEventJNIDelegate", String.Format("DirectIOEvent {0},{1},{2} was succesfully sent.", eventNumber.ToString(), data.ToString(), "string"));
		}

		/// <summary>
		/// Raises errorEvents, then blocks this callback thread until the host calls
		/// ErrorResponseSetSignal, and writes SOErrorResponse back through the ref parameter so
		/// Java receives the host's answer. The host must set ErrorResponse before signaling,
		/// because the value is read right after the wait. If raising the event throws, for example
		/// with no subscriber, the method returns before waiting and errorResponse keeps the value
		/// Java passed in.
		/// </summary>
		protected virtual void ErrorEventJNIDelegate(int errorCode, 
			int errorCodeExtended, 
			int errorLocus, 
			ref int errorResponse)
		{
			try
			{
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ErrorEventJNIDelegate", "(" + errorCode.ToString() + ", " + errorCodeExtended.ToString() + ", " + errorLocus.ToString() + ", " + errorResponse.ToString() + ") - Entry");
				ErrorEventArgs errorEventArgs = new ErrorEventArgs(errorCode, errorCodeExtended, errorLocus, errorResponse);
				errorEvents(this, errorEventArgs);
          
				// There is no timeout, so the Java side stays inside this call until some thread
				// calls ErrorResponseSetSignal.
				ErrorResponseWaitHandler.WaitOne();
				errorResponse = this.SOErrorResponse;

				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, 
						"ErrorEventJNIDelegate", 
						"(" + errorCode.ToString() + ", " + errorCodeExtended.ToString() + ", " 
						+ errorLocus.ToString() + ", " + errorResponse.ToString() + ") - Exit");
			}
			catch (Exception ex)
			{
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ErrorEventJNIDelegate", 
						String.Format("Exception occured on ErrorEvent {0},{1},{2},{3}\nException Type: {4}\nException Message:{5}", 
						errorCode.ToString(), errorCodeExtended.ToString(), 
						errorLocus.ToString(), errorResponse.ToString(), ex.GetType().ToString(), ex.Message));
				return;
			}

			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ErrorEventJNIDelegate", 
					String.Format("ErrorEvent {0},{1},{2},{3} was succesfully sent.", 
					errorCode.ToString(), errorCodeExtended.ToString(), errorLocus.ToString(), 
					errorResponse.ToString()));
		}
		#endregion

		#region Methods
		/// <summary>
		/// Sends arg1 to Java's retrieveStatistics(String[]) as element 0 of a one-element String
		/// array, and afterwards returns whatever Java left in element 0 through arg1. arg1 is
		/// updated even when the Java call threw, because the read-back runs before the exception
		/// is handled. A Java exception does not propagate: handleException always throws
		/// PointOfServiceException, the catch copies its codes into resultCode and extResultCode,
		/// and the method returns false. On success it returns true and leaves both code arguments
		/// unchanged.
		/// </summary>
		public virtual bool retrieveStatistics ( ref String arg1, ref int resultCode, ref int extResultCode )
		{
			ClearException ();

			jvalue[] jValues = new jvalue[1];
			// Class handle for java.lang.String, used as the element type of the array.
			UIntPtr stringClass_1 = FindClass ("java/lang/String");
			int mustRelease;

			UIntPtr jstr_1 = NewStringUTF ("");
			mustRelease = 0;
    
			// The array is created with the empty string as its initial element, and element 0 is
			// then replaced by arg1.
			jValues[0].l = NewObjectArray (1, stringClass_1, jstr_1);

			jstr_1 = NewStringUTF (arg1);
			SetObjectArrayElement (jValues[0].l, 0, jstr_1);

			UIntPtr mid_1 = GetMethodID (JNIObjectInstance, "retrieveStatistics", "([Ljava/lang/String;)V");
    
			CallVoidMethod (JNIObjectInstance, mid_1, jValues);

			// The exception handle is saved and the exception cleared immediately, so the array
			// read-back below can run. handleException later works from the saved handle.
			UIntPtr exception = ExceptionOccurred ();
			ClearException ();

			IntPtr retValue_1;
			retValue_1 = new IntPtr ();

			String returnValue_1 = "";
			UIntPtr retObjArray_1 = GetObjectArrayElement (jValues[0].l, 0);
			// Reads the element's characters. Marshal.PtrToStringAnsi copies them into a managed
			// string before ReleaseStringUTFChars frees them.
			retValue_1 = GetStringUTFChars (retObjArray_1, ref mustRelease);
    
			returnValue_1 = Marshal.PtrToStringAnsi (retValue_1);
			arg1 = returnValue_1;

			if ( 1 == mustRelease )
				ReleaseStringUTFChars ( retObjArray_1, retValue_1 );

			DeleteLocalReference ( retObjArray_1 );
			DeleteLocalReference ( jstr_1 );
			DeleteLocalReference ( jValues[0].l );

			// Checked only after the handles are deleted, so cleanup runs whether or not Java
			// threw.
			if (exception.ToUInt64() != 0)
			{
				try
				{
					this.handleException("retrieveStatistics", exception);
				}
				catch ( PointOfServiceException pe )
				{
					resultCode = pe.ErrorCode;
					extResultCode = pe.ErrorCodeExtended;
					return false;
				}
			}
			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "retrieveStatistics", "(" + arg1 + ") - Exit ");
			return true;
		}

		/// <summary>
		/// Calls Java clearInput with no arguments; a Java exception becomes a
		/// PointOfServiceException through handleException.
		/// </summary>
		public virtual void clearInput ()
		{
			jvalue[] jValues = new jvalue[0];

			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "clearInput", "() - Entry ");

			ClearException ();

			UIntPtr mid_1 = GetMethodID (JNIObjectInstance, "clearInput", "()V");
    
			CallVoidMethod (JNIObjectInstance, mid_1, jValues);

			UIntPtr exception = ExceptionOccurred ();
			if ( exception.ToUInt64() != 0 )
				this.handleException("clearInput", exception);

			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "clearInput", "() - Exit ");
		}

		/// <summary>
		/// Copies arg2 into a new Java int array, calls compareFirmwareVersion(String, int[]) and
		/// copies the array back into arg2, so whatever Java wrote arrives in place. arg2 must be
		/// non-null and keeps its length, and exactly arg2.Length ints are copied each way.
		/// </summary>
		public virtual void compareFirmwareVersion ( String arg1, ref int[] arg2 )
		{
			jvalue[] jValues = new jvalue[2];
			jValues[0].l = NewStringUTF (arg1);

			jValues[1].l = NewIntArray (arg2.Length);
			SetIntArrayRegion ( jValues[1].l, 0, arg2.Length, arg2);

			int mustRelease = 0;
			IntPtr retValue_1;
			retValue_1 = new IntPtr ();

			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "compareFirmwareVersion", "(" + jValues[0].l.ToString() + ", " + jValues[1].l.ToString() +
					") - Entry ");

			ClearException ();

			UIntPtr mid_1 = GetMethodID (JNIObjectInstance, "compareFirmwareVersion", "(Ljava/lang/String;[I)V");
    
			CallVoidMethod (JNIObjectInstance, mid_1, jValues);

			UIntPtr exception = ExceptionOccurred ();

			// On a Java exception both handles are deleted first. handleException always throws,
			// so the read-back and the deletes below are skipped on this path.
			if (exception.ToUInt64() != 0)
			{
				DeleteLocalReference ( jValues[0].l );
				DeleteLocalReference ( jValues[1].l );

				this.handleException("compareFirmwareVersion", exception);
			}

			// Preset to 1 before the call; the bridge may change it, and the buffer is released
			// only when it is 1.
			mustRelease = 1;
			retValue_1 = GetIntArrayElements (jValues[1].l, ref mustRelease);
			// Copies arg2.Length ints from the Java array buffer into arg2; a two-element arg2,
			// for instance, receives the two ints Java left in the array.
			Marshal.Copy (retValue_1, arg2, 0, arg2.Length);
			if ( 1 == mustRelease )
				ReleaseIntArrayElements ( jValues[1].l, retValue_1, 0 );

			DeleteLocalReference ( jValues[0].l );
			DeleteLocalReference ( jValues[1].l );

			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "compareFirmwareVersion", "(" + jValues[0].l.ToString() + ", " + jValues[1].l.ToString() +
					") - Exit ");
		}
    
		/// <summary>
		/// Signals exitThreadEvent on both success and failure, so the holder thread tears down
		/// listeners either way. deviceIsClosed becomes true in both cases, because the Java
		/// reference is released either way, and a closed device is not closed again by the
		/// finalizer or the watcher thread.
		/// </summary>
		public virtual void close ()
		{
			// Called before any JNI work in close, with the holder thread, both events and
			// ThreadMethod; the thread it returns replaces jniHolderThread.
			jniHolderThread = HolderThread.Restart(jniHolderThread, exitThreadEvent, threadReadyEvent, ThreadMethod);
			jvalue[] jValues = new jvalue[0];

			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "close", "() - Entry");

			UIntPtr mid_1 = GetMethodID (JNIObjectInstance, "close", "()V");
    
			CallVoidMethod (JNIObjectInstance, mid_1, jValues);

			UIntPtr exception = ExceptionOccurred ();

			if ( exception.ToUInt64() != 0 )
			{
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "close", "() - Exception Occurred !!! ");

				ClearException();

				// Maps the exception the same way handleException does. A jpos.JposException keeps
				// its ErrorCode and ErrorCodeExtended, and any other class becomes OPOS_E_FAILURE
				// with extended code 0.
				StringBuilder stackTrace = new StringBuilder(2048);
				GetStackTrace(exception, stackTrace, stackTrace.Capacity);

				UIntPtr exceptionClass = GetObjectClass(exception);
				StringBuilder exceptionName = new StringBuilder(255);
				// The class's Name property supplies the exception's Java class name, which is
				// then compared with jpos.JposException.
				GetPropertyString(exceptionClass, "Name", exceptionName, exceptionName.Capacity);
				
				if (exceptionName.ToString().CompareTo("jpos.JposException") == 0)
				{
					int ErrorCode = GetPropertyInt (exception, "ErrorCode");
					int ErrorCodeExtended = GetPropertyInt (exception, "ErrorCodeExtended");

					if (this.traceLogger.isActive())
						this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "close", " - POSException(" + ErrorCode.ToString() + ", " + ErrorCodeExtended.ToString() +
							") fired\nStack Trace:\n" + stackTrace.ToString());
					
					PointOfServiceException e = new PointOfServiceException(ErrorCode, ErrorCodeExtended);
					DeleteLocalReference(exceptionClass);
					this.exitThreadEvent.Set();
					this.deviceIsClosed = true;
					throw e;
				}
				else
				{
					if (this.traceLogger.isActive())
						this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "close", " - Unknown Exception Occurred - Firing OPOS_E_FAILURE POSException\nStack Trace:\n" + stackTrace.ToString());
					
					PointOfServiceException e = new PointOfServiceException(constants.OPOS_Constants.OPOS_E_FAILURE, 0);					
					DeleteLocalReference(exceptionClass);
					this.exitThreadEvent.Set();
					this.deviceIsClosed = true;
					throw e;
				}
			}
			else
			{
				// On the success path, the try keeps a failure in signaling from escaping close;
				// such a failure is only logged.
				try 
				{
					if (this.traceLogger.isActive())
						this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "close", "() - Before exitThreadEvent.Set()");

					exitThreadEvent.Set();
				}
				catch (Exception e)
				{
					if (this.traceLogger.isActive())
						this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "close", " - Exception Occurred - " + e.Message + "\n" + e.StackTrace);
				}

				if ( exception.ToUInt64() == 0 )
					this.deviceIsClosed = true;

				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "close", "() - Exit");
			}
		}

		/// <summary>
		/// Calls Java release with no arguments; this method leaves the holder thread and
		/// deviceIsClosed alone.
		/// </summary>
		public virtual void release ()
		{
			jvalue[] jValues = new jvalue[0];

			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "release", "() - Entry ");

			ClearException ();

			UIntPtr mid_1 = GetMethodID (JNIObjectInstance, "release", "()V");
    
			CallVoidMethod (JNIObjectInstance, mid_1, jValues);

			UIntPtr exception = ExceptionOccurred ();

			if ( exception.ToUInt64() != 0 )
				this.handleException("release", exception);

			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "release", "() - Exit ");
		}

		/// <summary>
		/// Passes arg1 to Java as an int through jvalue.i, the slot that matches the (I)V
		/// descriptor.
		/// </summary>
		public virtual void beginRemoval ( int arg1 )
		{
			jvalue[] jValues = new jvalue[1];
			jValues[0].i = arg1;
			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "beginRemoval", "(" + jValues[0].i.ToString() + ") - Entry ");

			ClearException ();

			UIntPtr mid_1 = GetMethodID (JNIObjectInstance, "beginRemoval", "(I)V");
    
			CallVoidMethod (JNIObjectInstance, mid_1, jValues);

			UIntPtr exception = ExceptionOccurred ();

			if ( exception.ToUInt64() != 0 )
				this.handleException("beginRemoval", exception);

			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "beginRemoval", "(" + jValues[0].i.ToString() + ") - Exit ");
		}

		/// <summary>
		/// Same shape as beginRemoval: one int argument through jvalue.i, with exceptions mapped by
		/// handleException.
		/// </summary>
		public virtual void beginInsertion ( int arg1 )
		{
			jvalue[] jValues = new jvalue[1];
			jValues[0].i = arg1;
			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "beginInsertion", "(" + jValues[0].i.ToString() + ") - Entry ");

			ClearException ();

			UIntPtr mid_1 = GetMethodID (JNIObjectInstance, "beginInsertion", "(I)V");
    
			CallVoidMethod (JNIObjectInstance, mid_1, jValues);

			UIntPtr exception = ExceptionOccurred ();

			if ( exception.ToUInt64() != 0 )
				this.handleException("beginInsertion", exception);

			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "beginInsertion", "(" + jValues[0].i.ToString() + ") - Exit ");
		}

		/// <summary>
		/// Takes no arguments, so an empty jvalue array is passed.
		/// </summary>
		public virtual void endInsertion ()
		{
			jvalue[] jValues = new jvalue[0];

			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "endInsertion", "() - Entry ");

			ClearException ();

			UIntPtr mid_1 = GetMethodID (JNIObjectInstance, "endInsertion", "()V");
    
			CallVoidMethod (JNIObjectInstance, mid_1, jValues);

			UIntPtr exception = ExceptionOccurred ();

			if ( exception.ToUInt64() != 0 )
				this.handleException("endInsertion", exception);

			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "endInsertion", "() - Exit ");
		}

		/// <summary>
		/// Wraps arg1 in a new Java string, calls resetStatistics(String) and deletes the string on
		/// both paths. On failure it is deleted before handleException throws.
		/// </summary>
		public virtual void resetStatistics ( String arg1 )
		{
			jvalue[] jValues = new jvalue[1];
			jValues[0].l = NewStringUTF (arg1);

			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "resetStatistics", "(" + jValues[0].l.ToString() + ") - Entry ");

			ClearException ();

			UIntPtr mid_1 = GetMethodID (JNIObjectInstance, "resetStatistics", "(Ljava/lang/String;)V");
    
			CallVoidMethod (JNIObjectInstance, mid_1, jValues);

			UIntPtr exception = ExceptionOccurred ();

			if ( exception.ToUInt64() != 0 )
			{
				DeleteLocalReference ( jValues[0].l );
				this.handleException("resetStatistics", exception);
			}

			DeleteLocalReference ( jValues[0].l );

			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "resetStatistics", "(" + jValues[0].l.ToString() + ") - Exit ");
		}

		/// <summary>
		/// Same flow as resetStatistics, but calls updateFirmware. The trace prints the string
		/// handle's numeric value, not arg1's text.
		/// </summary>
		public virtual void updateFirmware ( String arg1 )
		{
			jvalue[] jValues = new jvalue[1];
			jValues[0].l = NewStringUTF (arg1);

			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "updateFirmware", "(" + jValues[0].l.ToString() + ") - Entry ");

			ClearException ();

			UIntPtr mid_1 = GetMethodID (JNIObjectInstance, "updateFirmware", "(Ljava/lang/String;)V");
    
			CallVoidMethod (JNIObjectInstance, mid_1, jValues);

			UIntPtr exception = ExceptionOccurred ();

			if ( exception.ToUInt64() != 0 )
			{
				DeleteLocalReference ( jValues[0].l );
				this.handleException("updateFirmware", exception);
			}

			DeleteLocalReference ( jValues[0].l );

			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "updateFirmware", "(" + jValues[0].l.ToString() + ") - Exit ");
		}

		/// <summary>
		/// Opens the device under arg1. It first resolves arg1 against the DeviceName value in the
		/// MICR service registry key, refreshes the Java-side registry entries from the Windows
		/// registry, and then calls Java open(String). On success it marks the device open, records
		/// OPOSAppProcessId and starts a background thread that closes the device when that process
		/// ends.
		/// </summary>
		public virtual void open ( String arg1, int OPOSAppProcessId)
		{
			jniHolderThread = HolderThread.Restart(jniHolderThread, exitThreadEvent, threadReadyEvent, ThreadMethod);
			this.traceLogger.InitializeTrace("MICR", arg1);

			// Get the actual device name connected in the preferences UI
			String LogicalName = String.Empty;
			
			try
			{
				// A missing key makes OpenSubKey return null, so the next line throws. The empty
				// catch then leaves LogicalName as String.Empty, and arg1 is used unchanged.
				Microsoft.Win32.RegistryKey serviceKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\OLEForRetail\\ServiceOPOS\\MICR\\" + arg1);
				LogicalName = (string) serviceKey.GetValue("DeviceName");
			}
			catch(Exception)
			{
			}

			if (traceLogger.isActive()) 
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "open", "DeviceName=" + LogicalName);

			// A case-insensitive match only adopts the registry's spelling: arg1 "micr1" with
			// DeviceName "MICR1" becomes "MICR1". Any other name leaves arg1 as passed.
			if ( String.Compare(arg1, LogicalName, true) == 0 )
				arg1 = LogicalName;

			// Reload the Registry Entries by servicename
			JposEntries.ReloadEntryRegistry(traceLogger);
			// Runs before the Java open call, once arg1 has its final spelling.
			OPOSRegistryEntries.WindowsRegistryToJCLRegistry("MICR", arg1, traceLogger);

			jvalue[] jValues = new jvalue[1];
			jValues[0].l = NewStringUTF (arg1);

			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "open", "(" + jValues[0].l.ToString() + ") - Entry ");

			ClearException ();

			UIntPtr mid_1 = GetMethodID (JNIObjectInstance, "open", "(Ljava/lang/String;)V");
    
			CallVoidMethod (JNIObjectInstance, mid_1, jValues);

			UIntPtr exception = ExceptionOccurred ();
			if (exception.ToUInt64() != 0)
			{
				DeleteLocalReference ( jValues[0].l );
				this.handleException("open", exception);
			}

			DeleteLocalReference ( jValues[0].l );
			// Reached only when Java open did not throw, because on a failure handleException has
			// already thrown.
			if (exception.ToUInt64() == 0)
			{
				deviceIsClosed = false;
				_proxyprocessid = OPOSAppProcessId;

				// If we are using this control and the open succeeds,
				// invoke a thread to handle automatic closing of the device.
				Thread automaticCloseThread = new Thread(new ThreadStart(this.ProxyProcessAutomaticClose));

				// We want this thread to die when the process terminates
				automaticCloseThread.IsBackground = true;
				// Each successful open starts a new watcher thread running
				// ProxyProcessAutomaticClose for the id just stored.
				automaticCloseThread.Start();

				if ( traceLogger.isActive() ) 
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "open", "Automatic Close Thread is now active for this device");
			}
			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "open", "(" + jValues[0].l.ToString() + ") - Exit ");
		}

		/// <summary>
		/// Same flow as resetStatistics, but calls updateStatistics(String).
		/// </summary>
		public virtual void updateStatistics ( String arg1 )
		{
			jvalue[] jValues = new jvalue[1];
			jValues[0].l = NewStringUTF (arg1);

			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "updateStatistics", "(" + jValues[0].l.ToString() + ") - Entry ");

			ClearException ();

			UIntPtr mid_1 = GetMethodID (JNIObjectInstance, "updateStatistics", "(Ljava/lang/String;)V");
    
			CallVoidMethod (JNIObjectInstance, mid_1, jValues);

			UIntPtr exception = ExceptionOccurred ();
			if (exception.ToUInt64() != 0)
			{
				DeleteLocalReference ( jValues[0].l );
				this.handleException("updateStatistics", exception);
			}

			DeleteLocalReference ( jValues[0].l );
			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "updateStatistics", "(" + jValues[0].l.ToString() + ") - Exit ");
		}

		/// <summary>
		/// arg3 must be null or a String, because the cast throws for anything else. When arg3 is
		/// null, arg3 stays null; arg2 is always copied back.
		/// </summary>
		public virtual void directIO(int arg1, ref int[] arg2, ref System.Object arg3)
		{
			// Clears any pending Java exception first, then builds three arguments: arg1 as an
			// int, a Java copy of arg2, and arg3 as either a Java string or a null handle.
			ClearException ();

			jvalue[] jValues = new jvalue[3];
			jValues[0].i = arg1;
			// arg2 must not be null; its length sets the size of the Java array and of the copy
			// back.
			jValues[1].l = NewIntArray ( arg2.Length );
			SetIntArrayRegion ( jValues[1].l, 0, arg2.Length, arg2);

			// A null arg3 is sent as a zero handle, which Java receives as a null Object.
			if ( arg3 == null )
				jValues[2].l = UIntPtr.Zero;
			else
				jValues[2].l = NewStringUTF ((String)arg3);

			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "directIO", "(" + jValues[0].i.ToString() + ", " + jValues[1].l.ToString() +
					", " + jValues[2].l.ToString() + ") - Entry ");

			UIntPtr mid_1 = GetMethodID (JNIObjectInstance, "directIO", "(I[ILjava/lang/Object;)V");
    
			CallVoidMethod (JNIObjectInstance, mid_1, jValues);

			UIntPtr exception = ExceptionOccurred ();
			// Deletes the array and string handles before handleException throws; the read-back
			// below runs only when Java completed normally.
			if (exception.ToUInt64() != 0)
			{
				DeleteLocalReference ( jValues[1].l );
				DeleteLocalReference ( jValues[2].l );
				this.handleException("directIO", exception);
			}

			int mustRelease = 1;

			// Copies the Java array's contents back into arg2 in place, then releases the buffer
			// with mode 0 when mustRelease is 1.
			IntPtr retValue_1 = GetIntArrayElements (jValues[1].l, ref mustRelease);
			Marshal.Copy (retValue_1, arg2, 0, arg2.Length);
			if ( 1 == mustRelease )
				ReleaseIntArrayElements ( jValues[1].l, retValue_1, 0 );

			DeleteLocalReference ( jValues[1].l );

			// arg3 is read back from the same string handle that was sent, and that handle is
			// deleted afterwards.
			if ( jValues[2].l == UIntPtr.Zero )
				arg3 = null;
			else
			{
				String returnValue_1 = "";
				retValue_1 = GetStringUTFChars (jValues[2].l, ref mustRelease);
				returnValue_1 = Marshal.PtrToStringAnsi (retValue_1);

				if ( 1 == mustRelease )
					ReleaseStringUTFChars ( jValues[2].l, retValue_1 );

				arg3 = returnValue_1;
			}

			DeleteLocalReference ( jValues[2].l );
			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "directIO", "(" + arg1 + ", " + arg2[0] + ", " + (String)arg3 + ") - Exit");
		}
    
		/// <summary>
		/// Passes arg1 to Java checkHealth(int) as an int; errors are mapped through
		/// handleException.
		/// </summary>
		public virtual void checkHealth(int arg1)
		{
			jvalue[] jValues = new jvalue[1];
			jValues[0].i = arg1;

			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "checkHealth", "(" + jValues[0].i.ToString() + ") - Entry ");

			ClearException ();

			UIntPtr mid_1 = GetMethodID (JNIObjectInstance, "checkHealth", "(I)V");
    
			CallVoidMethod (JNIObjectInstance, mid_1, jValues);

			UIntPtr exception = ExceptionOccurred ();

			if (exception.ToUInt64() != 0)
				this.handleException("checkHealth", exception);

			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "checkHealth", "(" + jValues[0].i.ToString() + ") - Exit ");
		}

		/// <summary>
		/// Passes arg1 to Java claim(int) as an int; errors are mapped through handleException.
		/// </summary>
		public virtual void claim(int arg1)
		{
			jvalue[] jValues = new jvalue[1];
			jValues[0].i = arg1;

			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "claim", "(" + jValues[0].i.ToString() + ") - Entry ");

			ClearException ();

			UIntPtr mid_1 = GetMethodID (JNIObjectInstance, "claim", "(I)V");
    
			CallVoidMethod (JNIObjectInstance, mid_1, jValues);

			UIntPtr exception = ExceptionOccurred ();
			if ( exception.ToUInt64() != 0 )
				this.handleException("claim", exception);

			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "claim", "(" + jValues[0].i.ToString() + ") - Exit ");
		}

		/// <summary>
		/// Takes no arguments and forwards to Java clearInputProperties; a pending exception
		/// becomes a PointOfServiceException.
		/// </summary>
		public virtual void clearInputProperties ()
		{
			jvalue[] jValues = new jvalue[0];

			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "clearInputProperties", "() - Entry ");

			ClearException ();

			UIntPtr mid_1 = GetMethodID (JNIObjectInstance, "clearInputProperties", "()V");
    
			CallVoidMethod (JNIObjectInstance, mid_1, jValues);

			UIntPtr exception = ExceptionOccurred ();
			if ( exception.ToUInt64() != 0 )
				this.handleException("clearInputProperties", exception);

			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "clearInputProperties", "() - Exit ");
		}

		/// <summary>
		/// Takes no arguments and forwards to Java endRemoval, with the same exception mapping.
		/// </summary>
		public virtual void endRemoval ()
		{
			jvalue[] jValues = new jvalue[0];

			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "endRemoval", "() - Entry ");

			ClearException ();

			UIntPtr mid_1 = GetMethodID (JNIObjectInstance, "endRemoval", "()V");
    
			CallVoidMethod (JNIObjectInstance, mid_1, jValues);

			UIntPtr exception = ExceptionOccurred ();
			if ( exception.ToUInt64() != 0 )
				this.handleException("endRemoval", exception);

			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "endRemoval", "() - Exit ");
		}
		#endregion

		#region Common Device Service Methods

		/// <summary>
		/// Turns a pending Java exception into a PointOfServiceException and always throws; it
		/// never returns normally. It clears the Java exception first so the JNI calls that inspect
		/// the throwable can run, then reads its stack trace and class name and picks the codes
		/// according to the class. For example, a jpos.JposException with ErrorCode 5 and
		/// ErrorCodeExtended 2 becomes PointOfServiceException(5, 2), while any other class becomes
		/// OPOS_E_FAILURE with extended code 0.
		/// </summary>
		protected virtual void handleException(String methodName, UIntPtr throwable)
		{
			if (this.traceLogger.isActive())
				this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, methodName, " - Exception Occurred");

			ClearException();

			UIntPtr exceptionClass = GetObjectClass(throwable);

			// The stack trace buffer holds up to 2048 characters and the class-name buffer 255;
			// these capacities are what GetStackTrace and GetPropertyString are told they may
			// fill.
			StringBuilder stackTrace = new StringBuilder(2048);
			stackTrace.EnsureCapacity(2048);
			GetStackTrace(throwable, stackTrace, stackTrace.Capacity);

			StringBuilder exceptionName = new StringBuilder(255);
			exceptionName.EnsureCapacity(255);
			GetPropertyString(exceptionClass, "Name", exceptionName, exceptionName.Capacity);
				
			if (exceptionName.ToString().CompareTo("jpos.JposException") == 0)
			{
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, methodName, " - JPOS Exception Occurred");

				int ErrorCode = GetPropertyInt (throwable, "ErrorCode");
				int ErrorCodeExtended = GetPropertyInt (throwable, "ErrorCodeExtended");

				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, methodName, " - POSException(" + ErrorCode.ToString() + ", " + ErrorCodeExtended.ToString() +
						") fired.\nStack Trace:\n" + stackTrace.ToString());
					
				PointOfServiceException e = new PointOfServiceException(ErrorCode, ErrorCodeExtended);
				// The class handle is released before the throw, because nothing after the throw
				// runs.
				DeleteLocalReference(exceptionClass);
				throw e;
			}
			else
			{
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, methodName, " - Unknown Exception Occurred - Firing OPOS_E_FAILURE POSException\nStack Trace:\n" + stackTrace.ToString());
					
				PointOfServiceException e = new PointOfServiceException(constants.OPOS_Constants.OPOS_E_FAILURE, 0);					
				DeleteLocalReference(exceptionClass);
				throw e;
			}
		}

		/// <summary>
		/// Runs on the watcher thread that open starts, polling the owner process about once per
		/// second. GetProcessById throws once no process with that id is running, which ends the
		/// loop through the catch. The finally then closes the device if it is still open, and any
		/// failure in that close is only logged.
		/// </summary>
		public virtual void ProxyProcessAutomaticClose()
		{
			try
			{
				// Try to get the process.  Will throw exception if
				// process is no longer running
				if ( this.traceLogger.isActive() )
					this.traceLogger.Write (System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Try get proxy process by id " + this._proxyprocessid.ToString());
				System.Diagnostics.Process p = System.Diagnostics.Process.GetProcessById (this._proxyprocessid);

				// GetProcessById does not return null, so this loop exits only through an
				// exception.
				while (p != null)
				{
					p = System.Diagnostics.Process.GetProcessById (this._proxyprocessid);
					// Sleeps 1000 ms between polls while the process runs, and not at all once
					// HasExited reports true.
					System.Threading.Thread.Sleep (p.HasExited ? 0 : 1000);
				}
				if ( this.traceLogger.isActive() )
					this.traceLogger.Write (System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose", "The process " + this._proxyprocessid.ToString() + " is valid.");
			}
			catch(Exception e)
			{
				if ( this.traceLogger.isActive() )
				{
					this.traceLogger.Write (System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose", "The process " + this._proxyprocessid.ToString() + " is not valid. ");
					this.traceLogger.Write (System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose", e.Message);
				}
				//the process has died, so close the device.
				// But check first to see if the device is still open
			}
			finally 
			{
				// Runs on every exit from the try; a device the host or the finalizer has already
				// closed is left alone.
				if ( !deviceIsClosed )
				{
					if ( this.traceLogger.isActive() )
						this.traceLogger.Write (System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Calling Automatic Close Feature");
					
					try
					{
						this.close();
					}
					catch 
					{
						if ( this.traceLogger.isActive() )
							this.traceLogger.Write (System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Automatic Close couldn't be performed");
					}
				}
			}
		}

		/// <summary>
		/// Releases one ErrorEventJNIDelegate waiting on ErrorResponseWaitHandler. Call it after
		/// setting ErrorResponse, so the callback reads the intended value.
		/// </summary>
		public void ErrorResponseSetSignal() 
		{
			this.ErrorResponseWaitHandler.Set();
		}
		#endregion

		#region Properties

		/// <summary>
		/// Holds the response the next error callback returns to Java. It is read only when that
		/// callback wakes, so setting it alone does not release the callback.
		/// </summary>
		public virtual int ErrorResponse
		{
			set
			{
				this.SOErrorResponse = value;
			}
			get
			{
				return this.SOErrorResponse;
			}
		}

		/// <summary>
		/// Write-only, and it overwrites the id the watcher polls. A watcher already running reads
		/// the field on each poll, so it follows the new id.
		/// </summary>
		public virtual int ProxyProcessId 
		{
			set 
			{ 
				this._proxyprocessid = value; 
			}
		}
		
		/// <summary>
		/// Reads the Java property into a 65536-character buffer; the trace logs only the text's
		/// length, not its content.
		/// </summary>
		public virtual System.String SerialNumber
		{
			get
			{
				StringBuilder javaProperty_1 = new StringBuilder (65536);
				GetPropertyString(this.JNIObjectInstance, "SerialNumber", javaProperty_1, javaProperty_1.Capacity);

				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("SerialNumber", exception);
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "SerialNumber", "Getting Value Length of " + javaProperty_1.ToString().Length);
				return javaProperty_1.ToString();
			}
		}    
		
		/// <summary>
		/// Boolean getters read the Java property directly on each access and map a pending
		/// exception through handleException.
		/// </summary>
		public virtual System.Boolean AutoDisable
		{
			get
			{
				bool javaProperty_1 = GetPropertyBool ( this.JNIObjectInstance, "AutoDisable");
     
				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("AutoDisable", exception);
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "AutoDisable", "Getting value of " + javaProperty_1);
				return javaProperty_1;
			}
    
			// Setters clear any pending Java exception before writing, so ExceptionOccurred
			// afterwards reflects only this write. The trace and handleException use the property
			// name with a set prefix, here setAutoDisable.
			set
			{
				ClearException ();
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "AutoDisable", "Set to " + value);

				SetPropertyBool ( this.JNIObjectInstance, "AutoDisable", value );

				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("setAutoDisable", exception);
			}
		}

		/// <summary>
		/// Same get and set pattern as AutoDisable, applied to the Java FreezeEvents property; the
		/// setter reports failures as setFreezeEvents.
		/// </summary>
		public virtual System.Boolean FreezeEvents
		{
			get
			{
				bool javaProperty_1 = GetPropertyBool ( this.JNIObjectInstance, "FreezeEvents");
     
				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("FreezeEvents", exception);
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "FreezeEvents", "Getting value of " + javaProperty_1);
				return javaProperty_1;
			}
    
			set
			{
				ClearException ();
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "FreezeEvents", "Set to " + value);

				SetPropertyBool ( this.JNIObjectInstance, "FreezeEvents", value );

				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("setFreezeEvents", exception);
			}
		}

		/// <summary>
		/// Read-only boolean, read straight from the Java object on each access; nothing is cached
		/// on the C# side.
		/// </summary>
		public virtual System.Boolean Claimed
		{
			get
			{
				bool javaProperty_1 = GetPropertyBool ( this.JNIObjectInstance, "Claimed");
     
				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("Claimed", exception);
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Claimed", "Getting value of " + javaProperty_1);
				return javaProperty_1;
			}
		}

		/// <summary>
		/// Like SerialNumber, it logs only the length of the returned text.
		/// </summary>
		public virtual System.String EPC
		{
			get
			{
				StringBuilder javaProperty_1 = new StringBuilder (65536);
				GetPropertyString(this.JNIObjectInstance, "EPC", javaProperty_1, javaProperty_1.Capacity);

				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("EPC", exception);
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "EPC", "Getting Value Length of " + javaProperty_1.ToString().Length);
				return javaProperty_1.ToString();
			}
		}    
		
		/// <summary>
		/// Unlike the account and amount fields, the full description text goes into the trace.
		/// </summary>
		public virtual System.String DeviceServiceDescription
		{
			get
			{
				StringBuilder javaProperty_1 = new StringBuilder (65536);
				GetPropertyString(this.JNIObjectInstance, "DeviceServiceDescription", javaProperty_1, javaProperty_1.Capacity);

				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("DeviceServiceDescription", exception);
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DeviceServiceDescription", "Getting value of " + javaProperty_1.ToString());
				return javaProperty_1.ToString();
			}
		}
    
		public virtual System.Boolean CapValidationDevice
		{
			get
			{
				bool javaProperty_1 = GetPropertyBool ( this.JNIObjectInstance, "CapValidationDevice");
     
				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("CapValidationDevice", exception);
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapValidationDevice", "Getting value of " + javaProperty_1);
				return javaProperty_1;
			}
		}
    
		public virtual System.String DeviceControlDescription
		{
			get
			{
				StringBuilder javaProperty_1 = new StringBuilder (65536);
				GetPropertyString(this.JNIObjectInstance, "DeviceControlDescription", javaProperty_1, javaProperty_1.Capacity);

				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("DeviceControlDescription", exception);
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DeviceControlDescription", "Getting value of " + javaProperty_1.ToString());
				return javaProperty_1.ToString();
			}
		}
    
		/// <summary>
		/// Integer getters use GetPropertyInt and return the Java value unchanged.
		/// </summary>
		public virtual System.Int32 DeviceControlVersion
		{
			get
			{
				int javaProperty_1 = GetPropertyInt ( this.JNIObjectInstance, "DeviceControlVersion");
     
				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("DeviceControlVersion", exception);
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DeviceControlVersion", "Getting value of " + javaProperty_1);
				return javaProperty_1;
			}
		}

		/// <summary>
		/// Read from Java on every access, so two reads can differ as data arrives.
		/// </summary>
		public virtual System.Int32 DataCount
		{
			get
			{
				int javaProperty_1 = GetPropertyInt ( this.JNIObjectInstance, "DataCount");
     
				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("DataCount", exception);
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DataCount", "Getting value of " + javaProperty_1);
				return javaProperty_1;
			}
		}

		public virtual System.Boolean DeviceEnabled
		{
			get
			{
				bool javaProperty_1 = GetPropertyBool ( this.JNIObjectInstance, "DeviceEnabled");
     
				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("DeviceEnabled", exception);
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DeviceEnabled", "Getting value of " + javaProperty_1);
				return javaProperty_1;
			}
    
			// Failures while writing are reported under the name setDeviceEnabled.
			set
			{
				ClearException ();
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DeviceEnabled", "Set to " + value);

				SetPropertyBool ( this.JNIObjectInstance, "DeviceEnabled", value );

				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("setDeviceEnabled", exception);
			}
		}
    
		/// <summary>
		/// The trace records only the length of the number, so the account text is kept out of the
		/// log.
		/// </summary>
		public virtual System.String AccountNumber
		{
			get
			{
				StringBuilder javaProperty_1 = new StringBuilder (65536);
				GetPropertyString(this.JNIObjectInstance, "AccountNumber", javaProperty_1, javaProperty_1.Capacity);

				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("AccountNumber", exception);
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "AccountNumber", "Getting Value Length of " + javaProperty_1.ToString().Length);
				return javaProperty_1.ToString();
			}
		}    
		
		public virtual System.Boolean CapCompareFirmwareVersion
		{
			get
			{
				bool javaProperty_1 = GetPropertyBool ( this.JNIObjectInstance, "CapCompareFirmwareVersion");
     
				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("CapCompareFirmwareVersion", exception);
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapCompareFirmwareVersion", "Getting value of " + javaProperty_1);
				return javaProperty_1;
			}
		}
    
		public virtual System.Int32 CountryCode
		{
			get
			{
				int javaProperty_1 = GetPropertyInt ( this.JNIObjectInstance, "CountryCode");
     
				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("CountryCode", exception);
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CountryCode", "Getting value of " + javaProperty_1);
				return javaProperty_1;
			}
		}
    
		public virtual System.Boolean CapUpdateStatistics
		{
			get
			{
				bool javaProperty_1 = GetPropertyBool ( this.JNIObjectInstance, "CapUpdateStatistics");
     
				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("CapUpdateStatistics", exception);
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapUpdateStatistics", "Getting value of " + javaProperty_1);
				return javaProperty_1;
			}
		}
    
		/// <summary>
		/// Only the length of the raw text is traced, not the data itself.
		/// </summary>
		public virtual System.String RawData
		{
			get
			{
				StringBuilder javaProperty_1 = new StringBuilder (65536);
				GetPropertyString(this.JNIObjectInstance, "RawData", javaProperty_1, javaProperty_1.Capacity);

				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("RawData", exception);
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "RawData", "Getting Value Length of " + javaProperty_1.ToString().Length);
				return javaProperty_1.ToString();
			}
		}    
		
		public virtual System.Boolean DataEventEnabled
		{
			get
			{
				bool javaProperty_1 = GetPropertyBool ( this.JNIObjectInstance, "DataEventEnabled");
     
				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("DataEventEnabled", exception);
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DataEventEnabled", "Getting value of " + javaProperty_1);
				return javaProperty_1;
			}
    
			// Clears pending exceptions first, like the other setters, and reports failures as
			// setDataEventEnabled.
			set
			{
				ClearException ();
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DataEventEnabled", "Set to " + value);

				SetPropertyBool ( this.JNIObjectInstance, "DataEventEnabled", value );

				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("setDataEventEnabled", exception);
			}
		}
    
		/// <summary>
		/// Traced by length only, like AccountNumber and BankNumber.
		/// </summary>
		public virtual System.String TransitNumber
		{
			get
			{
				StringBuilder javaProperty_1 = new StringBuilder (65536);
				GetPropertyString(this.JNIObjectInstance, "TransitNumber", javaProperty_1, javaProperty_1.Capacity);

				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("TransitNumber", exception);
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "TransitNumber", "Getting Value Length of " + javaProperty_1.ToString().Length);
				return javaProperty_1.ToString();
			}
		}    
		
		/// <summary>
		/// Integer state read from Java on each access, with no local copy.
		/// </summary>
		public virtual System.Int32 State
		{
			get
			{
				int javaProperty_1 = GetPropertyInt ( this.JNIObjectInstance, "State");
     
				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("State", exception);
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "State", "Getting value of " + javaProperty_1);
				return javaProperty_1;
			}
		}
    
		/// <summary>
		/// The full health text is written to the trace.
		/// </summary>
		public virtual System.String CheckHealthText
		{
			get
			{
				StringBuilder javaProperty_1 = new StringBuilder (65536);
				GetPropertyString(this.JNIObjectInstance, "CheckHealthText", javaProperty_1, javaProperty_1.Capacity);

				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("CheckHealthText", exception);
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CheckHealthText", "Getting value of " + javaProperty_1.ToString());
				return javaProperty_1.ToString();
			}
		}
    
		public virtual System.Int32 DeviceServiceVersion
		{
			get
			{
				int javaProperty_1 = GetPropertyInt ( this.JNIObjectInstance, "DeviceServiceVersion");
     
				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("DeviceServiceVersion", exception);
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DeviceServiceVersion", "Getting value of " + javaProperty_1);
				return javaProperty_1;
			}
		}

		/// <summary>
		/// The only integer property with a setter; it writes through SetPropertyInt and reports
		/// failures as setPowerNotify.
		/// </summary>
		public virtual System.Int32 PowerNotify
		{
			get
			{
				int javaProperty_1 = GetPropertyInt ( this.JNIObjectInstance, "PowerNotify");
     
				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("PowerNotify", exception);
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PowerNotify", "Getting value of " + javaProperty_1);
				return javaProperty_1;
			}
    
			set
			{
				ClearException ();
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PowerNotify", "Set to " + value);

				SetPropertyInt ( this.JNIObjectInstance, "PowerNotify", value );

				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("setPowerNotify", exception);
			}
		}

		public virtual System.Boolean CapUpdateFirmware
		{
			get
			{
				bool javaProperty_1 = GetPropertyBool ( this.JNIObjectInstance, "CapUpdateFirmware");
     
				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("CapUpdateFirmware", exception);
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapUpdateFirmware", "Getting value of " + javaProperty_1);
				return javaProperty_1;
			}
		}
    
		/// <summary>
		/// Traced by length only, like the other check fields.
		/// </summary>
		public virtual System.String BankNumber
		{
			get
			{
				StringBuilder javaProperty_1 = new StringBuilder (65536);
				GetPropertyString(this.JNIObjectInstance, "BankNumber", javaProperty_1, javaProperty_1.Capacity);

				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("BankNumber", exception);
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "BankNumber", "Getting Value Length of " + javaProperty_1.ToString().Length);
				return javaProperty_1.ToString();
			}
		}    
		
		/// <summary>
		/// The amount is returned as the Java text, and only its length is traced.
		/// </summary>
		public virtual System.String Amount
		{
			get
			{
				StringBuilder javaProperty_1 = new StringBuilder (65536);
				GetPropertyString(this.JNIObjectInstance, "Amount", javaProperty_1, javaProperty_1.Capacity);

				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("Amount", exception);
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Amount", "Getting Value Length of " + javaProperty_1.ToString().Length);
				return javaProperty_1.ToString();
			}
		}    
		
		/// <summary>
		/// Integer read from Java on each access.
		/// </summary>
		public virtual System.Int32 CheckType
		{
			get
			{
				int javaProperty_1 = GetPropertyInt ( this.JNIObjectInstance, "CheckType");
     
				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("CheckType", exception);
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CheckType", "Getting value of " + javaProperty_1);
				return javaProperty_1;
			}
		}
    
		/// <summary>
		/// The full device name goes into the trace.
		/// </summary>
		public virtual System.String PhysicalDeviceName
		{
			get
			{
				StringBuilder javaProperty_1 = new StringBuilder (65536);
				GetPropertyString(this.JNIObjectInstance, "PhysicalDeviceName", javaProperty_1, javaProperty_1.Capacity);

				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("PhysicalDeviceName", exception);
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PhysicalDeviceName", "Getting value of " + javaProperty_1.ToString());
				return javaProperty_1.ToString();
			}
		}
    
		public virtual System.String PhysicalDeviceDescription
		{
			get
			{
				StringBuilder javaProperty_1 = new StringBuilder (65536);
				GetPropertyString(this.JNIObjectInstance, "PhysicalDeviceDescription", javaProperty_1, javaProperty_1.Capacity);

				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("PhysicalDeviceDescription", exception);
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PhysicalDeviceDescription", "Getting value of " + javaProperty_1.ToString());
				return javaProperty_1.ToString();
			}
		}
    
		/// <summary>
		/// Integer capability read from Java on each access, with no caching.
		/// </summary>
		public virtual System.Int32 CapPowerReporting
		{
			get
			{
				int javaProperty_1 = GetPropertyInt ( this.JNIObjectInstance, "CapPowerReporting");
     
				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("CapPowerReporting", exception);
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapPowerReporting", "Getting value of " + javaProperty_1);
				return javaProperty_1;
			}
		}
    
		public virtual System.Int32 PowerState
		{
			get
			{
				int javaProperty_1 = GetPropertyInt ( this.JNIObjectInstance, "PowerState");
     
				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("PowerState", exception);
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PowerState", "Getting value of " + javaProperty_1);
				return javaProperty_1;
			}
		}
    
		/// <summary>
		/// Read-only capability flag; like the others, it queries Java on every read.
		/// </summary>
		public virtual System.Boolean CapStatisticsReporting
		{
			get
			{
				bool javaProperty_1 = GetPropertyBool ( this.JNIObjectInstance, "CapStatisticsReporting");
     
				UIntPtr exception = ExceptionOccurred ();
				if (exception.ToUInt64() != 0)
					this.handleException("CapStatisticsReporting", exception);
    
				if (this.traceLogger.isActive())
					this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapStatisticsReporting", "Getting value of " + javaProperty_1);
				return javaProperty_1;
			}
		}
		#endregion
	}
}
