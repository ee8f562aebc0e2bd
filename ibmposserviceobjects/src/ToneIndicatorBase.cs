/*
 * Wraps a Java tone indicator device control as a .NET object, reaching the Java side through the
 * native JNIBridge library. A background holder thread creates the Java device and listener
 * objects and hooks the managed callback delegates into the listener. It adds the listener for
 * four event kinds, then parks on exitThreadEvent and removes the listeners once that event is
 * set. Every method and property looks up its Java counterpart by name, calls it on
 * JNIObjectInstance, then checks for a pending Java exception and turns it into a
 * PointOfServiceException through handleException. open starts a monitor thread that closes the
 * device when the owning process disappears. close, that monitor and the finalizer all check
 * deviceIsClosed and set exitThreadEvent.
 */
using nuint = System.UIntPtr;
using System;
using System.Runtime.InteropServices;
using ibm.pos.serviceobjects.events;
using ibm.pos.serviceobjects.events.JNI;
using System.Threading;
using System.Text;
using ibm.pos.serviceobjects.exceptions;
using Microsoft.Win32;
using System.Diagnostics;
using ibm.pos.serviceobjects.JNI;


namespace ibm.pos.serviceobjects
{

/// <summary>
/// Derives from MarshalByRefObject, so a caller in another application domain works through a proxy
/// and every call runs on this one instance.
/// </summary>
public class ToneIndicatorBase : MarshalByRefObject 
{

    /// <summary>
    /// Handle to the Java device object, made by NewDeviceClass on the holder thread before
    /// threadReadyEvent is set, so it is ready once the constructor returns; every method, getter
    /// and setter below targets it.
    /// </summary>
    protected nuint JNIObjectInstance;			
    /// <summary>
    /// Handle to the Java listener object. The four Set...JNIDelegate calls attach the managed
    /// callbacks to it, and the same handle is the argument to every add and remove listener call.
    /// </summary>
    protected nuint JNIEventInterface;
    
    /// <summary>
    /// Every write to this logger is guarded by isActive(), so the message strings are only built
    /// while tracing is on.
    /// </summary>
    protected SOTraceLogger traceLogger;

    /// <summary>
    /// Process id that ProxyProcessAutomaticClose polls; a successful open writes it from
    /// OPOSAppProcessId just before starting the monitor, and the ProxyProcessId setter can also
    /// change it.
    /// </summary>
    protected int _proxyprocessid;
    
    /// <summary>
    /// Response handed back to Java for an error event: the ErrorResponse property writes it, and
    /// ErrorEventJNIDelegate reads it after its wait is released.
    /// </summary>
    protected int SOErrorResponse;

    /// <summary>
    /// Starts true and turns false only after a successful open. Any close sets it back to true,
    /// because close always releases the holder thread.
    /// </summary>
    protected bool deviceIsClosed = true;
    /// <summary>
    /// Background thread running ThreadMethod; the constructor starts the first one, and open and
    /// close replace it with the thread HolderThread.Restart returns.
    /// </summary>
    protected System.Threading.Thread jniHolderThread;
    /// <summary>
    /// Set by ThreadMethod once all listeners are added; the constructor blocks on it, and open and
    /// close pass it to HolderThread.Restart together with exitThreadEvent.
    /// </summary>
    protected System.Threading.ManualResetEvent threadReadyEvent = new System.Threading.ManualResetEvent(false);
    /// <summary>
    /// Manual reset, so once set it stays set until open or close starts a new holder thread.
    /// Close and the finalizer may both set it without harm.
    /// </summary>
    protected System.Threading.ManualResetEvent exitThreadEvent = new System.Threading.ManualResetEvent(false);
    /// <summary>
    /// Auto reset, so each ErrorResponseSetSignal releases a single waiting ErrorEventJNIDelegate
    /// call, and a signal given while nothing waits is kept for the next wait.
    /// </summary>
    protected System.Threading.AutoResetEvent ErrorResponseWaitHandler = new System.Threading.AutoResetEvent(false);

    /// <summary>
    /// The four delegate fields keep the callbacks reachable after they are marshalled to native
    /// code as function pointers; without a managed reference the garbage collector could collect a
    /// delegate while the bridge still calls through its pointer.
    /// </summary>
    protected StatusUpdateEventJNIDelegate statusUpdateEventJNIDelegate;
    protected DirectIOEventJNIDelegate directIOEventJNIDelegate;
    protected ErrorEventJNIDelegate errorEventJNIDelegate;
    protected OutputCompleteEventJNIDelegate outputCompleteEventJNIDelegate;

    // JNI dll methods
    [DllImport("JNIBridge.dll", EntryPoint = "InitializeJVM")]
    private static extern Boolean InitializeJVM([In] string ClassPath,[In] string LibraryPath);

    [DllImport("JNIBridge.dll", EntryPoint = "DestroyJavaVM")]
    private static extern Boolean DestroyJavaVM();

    [DllImport("JNIBridge.dll", EntryPoint = "ClearException")]
    private static extern void ClearException();

    [DllImport("JNIBridge.dll", EntryPoint = "ExceptionCheck")]
    private static extern bool ExceptionCheck();

    [DllImport("JNIBridge.dll", EntryPoint = "FindClass")]
    private static extern nuint FindClass([In] String szClassName);

    [DllImport("JNIBridge.dll", EntryPoint = "GetObjectClass")]
    private static extern nuint GetObjectClass([In] nuint pObject);    

    [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyBool")]
    private static extern bool GetPropertyBool([In] nuint pObject,[In] string szProperty);

    [DllImport("JNIBridge.dll", EntryPoint = "SetPropertyBool")]
    private static extern void SetPropertyBool([In] nuint pObject,[In] string szProperty,[In] bool bValue);

    [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyByte")]
    private static extern byte GetPropertyByte([In] nuint pObject,[In] string szProperty);

    [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyInt")]
    private static extern int GetPropertyInt([In] nuint pObject,[In] string szProperty);

    [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyLong")]
    private static extern long GetPropertyLong([In] nuint pObject,[In] string szProperty);

    [DllImport("JNIBridge.dll", EntryPoint = "SetPropertyInt")]
    private static extern void SetPropertyInt([In] nuint pObject,[In] string szProperty,[In] int nValue);

    [DllImport("JNIBridge.dll", EntryPoint = "SetPropertyLong")]
    private static extern void SetPropertyLong([In] nuint pObject,[In] string szProperty,[In] long nValue);

    /// <summary>
    /// Returns a handle to an object of the named Java class; ThreadMethod uses it for both the
    /// device and the listener.
    /// </summary>
    [DllImport("JNIBridge.dll", EntryPoint = "NewDeviceClass")]
    private static extern nuint NewDeviceClass([In] string szClassName);

    [DllImport("JNIBridge.dll", EntryPoint = "NewClassInstance")]
    private static extern nuint NewClassInstance([In] string szClassName,
                        [In] string szConstructorSignature, 
                        [In, MarshalAs(UnmanagedType.LPArray)]jvalue[] args );

    /// <summary>
    /// Fills szValue with the named property as ANSI text; every caller passes the builder's own
    /// Capacity as nSize.
    /// </summary>
    [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyString")]
    private static extern void GetPropertyString([In] nuint pObject,[In] string szProperty, 
												   [Out, MarshalAs(UnmanagedType.LPStr)]StringBuilder szValue,[In] int nSize);


    [DllImport("JNIBridge.dll", EntryPoint = "SetPropertyString")]
    private static extern void SetPropertyString([In] nuint pObject,[In] string szProperty,[In] string szValue);

    /// <summary>
    /// Invokes a void Java method with its arguments packed in a jvalue array, using .i for ints
    /// and .l for object handles; callers read any resulting Java exception with ExceptionOccurred
    /// afterwards.
    /// </summary>
    [DllImport("JNIBridge.dll", EntryPoint = "CallVoidMethod")]
    private static extern void CallVoidMethod([In] nuint pObject, [In] nuint mid,[In, MarshalAs(UnmanagedType.LPArray)]jvalue[] jValues);

    [DllImport("JNIBridge.dll", EntryPoint = "CallToStringMethod")]
    private static extern nuint CallToStringMethod([In] nuint pObject);

    [DllImport("JNIBridge.dll", EntryPoint = "NewStringUTF")]
    private static extern nuint NewStringUTF([In] string szText);

    [DllImport("JNIBridge.dll", EntryPoint = "DeleteLocalReference")]
    private static extern void DeleteLocalReference([In] nuint pObject);

    [DllImport("JNIBridge.dll", EntryPoint = "NewIntArray")]
    private static extern nuint NewIntArray([In] int nSize);

    [DllImport("JNIBridge.dll", EntryPoint = "NewByteArray")]
    private static extern nuint NewByteArray([In] int nSize);

    [DllImport("JNIBridge.dll", EntryPoint = "GetArrayLength")]
    private static extern int GetArrayLength([In] nuint pObject);

    /// <summary>
    /// Resolves a Java method by name and JNI descriptor, such as "(II)V" for two ints and a void
    /// return; every call site passes JNIObjectInstance as the first argument.
    /// </summary>
    [DllImport("JNIBridge.dll", EntryPoint = "GetMethodID")]
    private static extern nuint GetMethodID([In] nuint pObject,[In] string szMethod,[In] string szDescriptor);

    /// <summary>
    /// Returns the pending Java throwable handle, or zero when there is none; every wrapper
    /// compares ToUInt64() with 0 to decide whether to call handleException.
    /// </summary>
    [DllImport("JNIBridge.dll", EntryPoint = "ExceptionOccurred")]
    private static extern nuint ExceptionOccurred();

    [DllImport("JNIBridge.dll", EntryPoint = "SetIntArrayRegion")]
    private static extern void SetIntArrayRegion([In] nuint pObject, [In] int nStart, [In] int nLength,
                                                 [In, MarshalAs(UnmanagedType.LPArray)]int[] pBuffer);

    [DllImport("JNIBridge.dll", EntryPoint = "SetByteArrayRegion")]
    private static extern void SetByteArrayRegion([In] nuint pObject, [In] int nStart, [In] int nLength,
                                                 [In, MarshalAs(UnmanagedType.LPArray)]byte[] pBuffer);

    /// <summary>
    /// Creates a Java object array of nSize elements of type pElementType with every slot set to
    /// pInitializedClass; retrieveStatistics uses it for a one-element String array.
    /// </summary>
    [DllImport("JNIBridge.dll", EntryPoint = "NewObjectArray")]
    private static extern nuint NewObjectArray([In] int nSize, [In] nuint pElementType, [In] nuint pInitializedClass);

    [DllImport("JNIBridge.dll", EntryPoint = "SetObjectArrayElement")]
    private static extern void SetObjectArrayElement([In] nuint pObjectArray, [In] int nIndex, [In] nuint pObject);

    [DllImport("JNIBridge.dll", EntryPoint = "GetObjectArrayElement")]
    private static extern nuint GetObjectArrayElement([In] nuint pObjectArray,[In] int nIndex);
    
    /// <summary>
    /// Returns a pointer to the string's characters and sets mustRelease; each caller frees the
    /// pointer with ReleaseStringUTFChars only when mustRelease comes back as 1.
    /// </summary>
    [DllImport("JNIBridge.dll", EntryPoint = "GetStringUTFChars")]
    private static extern IntPtr GetStringUTFChars([In] nuint pString,ref int mustRelease);

    /// <summary>
    /// Same release contract as GetStringUTFChars, paired with ReleaseIntArrayElements.
    /// </summary>
    [DllImport("JNIBridge.dll", EntryPoint = "GetIntArrayElements")]
    private static extern IntPtr GetIntArrayElements([In] nuint pIntArry, ref int mustRelease);   
    
    [DllImport("JNIBridge.dll", EntryPoint = "GetByteArrayElements")]
    private static extern IntPtr GetByteArrayElements([In] nuint pIntArry, ref int mustRelease);   

    /// <summary>
    /// Callers pass mode 0, which in JNI copies the elements back into the Java array and frees the
    /// native buffer.
    /// </summary>
    [DllImport("JNIBridge.dll", EntryPoint = "ReleaseIntArrayElements")]
    private static extern void ReleaseIntArrayElements([In] nuint pArray,[In] IntPtr pElements,[In] int nMode);  
    
    [DllImport("JNIBridge.dll", EntryPoint = "ReleaseByteArrayElements")]
    private static extern void ReleaseByteArrayElements([In] nuint pArray,[In] IntPtr pElements,[In] int nMode);  

    [DllImport("JNIBridge.dll", EntryPoint = "ReleaseStringUTFChars")]
    private static extern void ReleaseStringUTFChars([In] nuint pString,[In] IntPtr utf);

    [DllImport("JNIBridge.dll", EntryPoint = "SetDataEventJNIDelegate")]
    private static extern void SetDataEventJNIDelegate([In] nuint pObject,
                										[In, MarshalAs(UnmanagedType.FunctionPtr)] DataEventJNIDelegate lpDelegate);

    [DllImport("JNIBridge.dll", EntryPoint = "SetStatusUpdateEventJNIDelegate")]
    private static extern void SetStatusUpdateEventJNIDelegate([In] nuint pObject,
														[In, MarshalAs(UnmanagedType.FunctionPtr)] StatusUpdateEventJNIDelegate lpDelegate);

    [DllImport("JNIBridge.dll", EntryPoint = "SetErrorEventJNIDelegate")]
    private static extern void SetErrorEventJNIDelegate([In] nuint pObject,
														[In, MarshalAs(UnmanagedType.FunctionPtr)] ErrorEventJNIDelegate lpDelegate);

    [DllImport("JNIBridge.dll", EntryPoint = "SetOutputCompleteEventJNIDelegate")]
    private static extern void SetOutputCompleteEventJNIDelegate([In] nuint pObject,
														[In, MarshalAs(UnmanagedType.FunctionPtr)] OutputCompleteEventJNIDelegate lpDelegate);

    [DllImport("JNIBridge.dll", EntryPoint = "SetDirectIOEventJNIDelegate")]
    private static extern void SetDirectIOEventJNIDelegate([In] nuint pObject,
														[In, MarshalAs(UnmanagedType.FunctionPtr)] DirectIOEventJNIDelegate lpDelegate);

    [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyByteArrayLen")]
    private static extern int GetPropertyByteArrayLen([In] nuint pObject,[In] string szProperty);

    [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyByteArray")]
    private static extern void GetPropertyByteArray([In] nuint pObject,[In] string szProperty,[Out] byte[] pByte,[In] int Size);

    [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyIntArrayLen")]
    private static extern int GetPropertyIntArrayLen([In] nuint pObject,[In] string szProperty);

    [DllImport("JNIBridge.dll", EntryPoint = "GetPropertyIntArray")]
    private static extern void GetPropertyIntArray([In] nuint pObject,[In] string szProperty,[Out] int[] pByte,[In] int Size);

    /// <summary>
    /// Writes the Java stack trace of a throwable into szValue; close and handleException use the
    /// text only in trace messages.
    /// </summary>
    [DllImport("JNIBridge.dll", EntryPoint = "GetStackTrace")]
    private static extern void GetStackTrace([In] nuint pThrowable, 
												   [Out, MarshalAs(UnmanagedType.LPStr)]StringBuilder szValue,[In] int nSize);


    /// <summary>
    /// Runs for the whole life of a holder thread. It builds the Java objects, registers four
    /// listeners, signals threadReadyEvent and waits on exitThreadEvent. Once woken, it removes the
    /// listeners in the same order and deletes both handles.
    /// </summary>
    protected virtual void ThreadMethod()
    {
        // The device object must exist before the GetMethodID lookups below, since each lookup
        // goes through it.
        JNIObjectInstance = NewDeviceClass("jpos/ToneIndicator");
		JNIEventInterface = NewDeviceClass("GeneralEventListener");
        
        // Starts tracing with an empty device name; open calls InitializeTrace again with the
        // logical device name.
        traceLogger.InitializeTrace("ToneIndicator", string.Empty);
        
        //
		// Status Update Event
		//
		statusUpdateEventJNIDelegate = new StatusUpdateEventJNIDelegate(StatusUpdateEventJNIDelegate);
		// Each delegate is stored in its field before it is handed to the bridge, so the field
		// holds the reference that the native pointer relies on.
		SetStatusUpdateEventJNIDelegate(JNIEventInterface, statusUpdateEventJNIDelegate);

		// The descriptor means one argument of the StatusUpdateListener type and a void return;
		// the single listener handle is passed for all four listener types.
		nuint ciMID = GetMethodID(JNIObjectInstance,"addStatusUpdateListener","(Ljpos/events/StatusUpdateListener;)V");
		// One jvalue holding the listener handle is built once and reused for every add and remove
		// call in this method.
		jvalue[] addEventJavaParms = new jvalue[1];
		addEventJavaParms[0].l = JNIEventInterface;

		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"ThreadMethod","() - Calling addStatusUpdateListener");
		CallVoidMethod(JNIObjectInstance, ciMID, addEventJavaParms);
		// A failed add is cleared, and logged when tracing, rather than thrown, so one failed
		// registration does not stop the others or leave the constructor waiting.
		System.UIntPtr exception = ExceptionOccurred();
		if (exception.ToUInt64() != 0)
		{
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Error,"ThreadMethod"," - Exception Occurred calling addStatusUpdateListener");
			// Clearing is needed before the next JNI call, because JNI permits only
			// exception-handling calls while an exception is pending.
			ClearException();
		}

        //
		// Direct IO Event
		//
		directIOEventJNIDelegate = new DirectIOEventJNIDelegate(DirectIOEventJNIDelegate);
		SetDirectIOEventJNIDelegate(JNIEventInterface, directIOEventJNIDelegate);

		ciMID = GetMethodID(JNIObjectInstance,"addDirectIOListener","(Ljpos/events/DirectIOListener;)V");

		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"ThreadMethod","() - Calling addDirectIOListener");
		CallVoidMethod(JNIObjectInstance, ciMID, addEventJavaParms);
		exception = ExceptionOccurred();
		if (exception.ToUInt64() != 0)
		{
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Error,"ThreadMethod"," - Exception Occurred calling addDirectIOListener");
			ClearException();
		}

		//
		// Error Event
		//
		errorEventJNIDelegate = new ErrorEventJNIDelegate(ErrorEventJNIDelegate);
		SetErrorEventJNIDelegate(JNIEventInterface, errorEventJNIDelegate);

		ciMID = GetMethodID(JNIObjectInstance,"addErrorListener","(Ljpos/events/ErrorListener;)V");

		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"ThreadMethod","() - Calling addErrorListener");
		CallVoidMethod(JNIObjectInstance, ciMID, addEventJavaParms);
		exception = ExceptionOccurred();
		if (exception.ToUInt64() != 0)
		{
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Error,"ThreadMethod"," - Exception Occurred calling addErrorListener");
			ClearException();
		}

		//
		// Output Complete Event
		//
		outputCompleteEventJNIDelegate = new OutputCompleteEventJNIDelegate(OutputCompleteEventJNIDelegate);
		SetOutputCompleteEventJNIDelegate(JNIEventInterface, outputCompleteEventJNIDelegate);

		ciMID = GetMethodID(JNIObjectInstance,"addOutputCompleteListener","(Ljpos/events/OutputCompleteListener;)V");

		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"ThreadMethod","() - Calling addOutputCompleteListener");
		CallVoidMethod(JNIObjectInstance, ciMID, addEventJavaParms);
		exception = ExceptionOccurred();
		if (exception.ToUInt64() != 0)
		{
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Error,"ThreadMethod"," - Exception Occurred calling addOutputCompleteListener");
			ClearException();
		}

		// Called after the four add calls and before the ready signal.
		traceLogger.ReleaseListener();

		// Signalling only here means the constructor's wait ends after every listener add has been
		// attempted.
		threadReadyEvent.Set();
		// The thread parks here until close, the finalizer or a failed close sets exitThreadEvent.
		exitThreadEvent.WaitOne();
        
		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"ThreadMethod","() - Entering...");
		//
		// As a precaution try to remove the listener objects.
		//
		System.Threading.Thread.Sleep(2000);
		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"ThreadMethod","Waiting 2 Seconds ...");

		//
		// Status Update Event
		//
		ciMID = GetMethodID(JNIObjectInstance,"removeStatusUpdateListener","(Ljpos/events/StatusUpdateListener;)V");

		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"ThreadMethod","() - Calling removeStatusUpdateListener");
		CallVoidMethod(JNIObjectInstance, ciMID, addEventJavaParms);
		exception = ExceptionOccurred();
		if (exception.ToUInt64() != 0)
		{
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Error,"ThreadMethod"," - Exception Occurred calling removeStatusUpdateListener");
			ClearException();
		}

		//
		// Direct IO Event
		//
		ciMID = GetMethodID(JNIObjectInstance,"removeDirectIOListener","(Ljpos/events/DirectIOListener;)V");

		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"ThreadMethod","() - Calling removeDirectIOListener");
		CallVoidMethod(JNIObjectInstance, ciMID, addEventJavaParms);
		exception = ExceptionOccurred();
		if (exception.ToUInt64() != 0)
		{
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Error,"ThreadMethod"," - Exception Occurred calling removeDirectIOListener");
			ClearException();
		}

		//
		// Error Event
		//
		ciMID = GetMethodID(JNIObjectInstance,"removeErrorListener","(Ljpos/events/ErrorListener;)V");

		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"ThreadMethod","() - Calling removeErrorListener");
		CallVoidMethod(JNIObjectInstance, ciMID, addEventJavaParms);
		exception = ExceptionOccurred();
		if (exception.ToUInt64() != 0)
		{
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Error,"ThreadMethod"," - Exception Occurred calling removeErrorListener");
			ClearException();
		}

		//
		// Output Complete Event
		//
		ciMID = GetMethodID(JNIObjectInstance,"removeOutputCompleteListener","(Ljpos/events/OutputCompleteListener;)V");

		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"ThreadMethod","() - Calling removeOutputCompleteListener");
		CallVoidMethod(JNIObjectInstance, ciMID, addEventJavaParms);
		exception = ExceptionOccurred();
		if (exception.ToUInt64() != 0)
		{
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Error,"ThreadMethod"," - Exception Occurred calling removeOutputCompleteListener");
			ClearException();
		}

    	// Both handles are deleted last, because every remove call above still goes through
    	// JNIObjectInstance and passes JNIEventInterface.
    	DeleteLocalReference(JNIEventInterface);
		DeleteLocalReference(JNIObjectInstance);

		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"ThreadMethod","() - Exit ");        
    }

    /// <summary>
    /// Creates the logger first because ThreadMethod uses it immediately. It then starts the holder
    /// thread and blocks until threadReadyEvent is set, so a constructed object already has its
    /// Java device and listeners.
    /// </summary>
    public ToneIndicatorBase()
    {
		traceLogger = new SOTraceLogger();
	
	    jniHolderThread = new Thread (new ThreadStart(ThreadMethod));
	    // A background thread does not keep the process alive, so a holder thread still parked on
	    // exitThreadEvent does not hold up process exit.
	    jniHolderThread.IsBackground = true;
	    jniHolderThread.Start();

        threadReadyEvent.WaitOne();	
	    
    }

    /// <summary>
    /// Acts only for a device left open. It tries close, drops a PointOfServiceException silently
    /// and logs any other exception. It then sets exitThreadEvent itself, so the holder thread is
    /// released even if close threw before its own Set.
    /// </summary>
    ~ToneIndicatorBase()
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
			catch (Exception ex)
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error,"~ToneIndicator"," - Exception Occurred - " + ex.Message + "\n" + ex.StackTrace);
			}

			try
			{						
				exitThreadEvent.Set();
			}
			catch (Exception ex)
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error,"~ToneIndicator"," - Exception Occurred - " + ex.Message + "\n" + ex.StackTrace);
			}
		} 

    }

    /// <summary>
    /// Event handler list
    /// </summary>
    
	public event StatusUpdateEvent statusUpdateEvents;
	/// <summary>
	/// These events are raised by the matching ...JNIDelegate methods below; an exception from a
	/// handler is caught and logged there and never returns to the Java side.
	/// </summary>
	public event DirectIOEvent directIOEvents;
	public event ErrorEvent errorEvents;
	public event OutputCompleteEvent outputCompleteEvents;
    
    /// <summary>
    /// Called by the bridge with the Java status value. It wraps the value in StatusUpdateEventArgs
    /// and raises statusUpdateEvents, logging rather than rethrowing any failure.
    /// </summary>
    protected virtual void StatusUpdateEventJNIDelegate(int status)
    {
	  	try
	  	{
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"StatusUpdateEventJNIDelegate","(" + status.ToString() + ")");
			StatusUpdateEventArgs e = new StatusUpdateEventArgs(status);
	  		statusUpdateEvents(this, e);
	  	}
		catch (Exception ex)
		{
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"StatusUpdateEventJNIDelegate",
				                               String.Format("Exception occured on StatusUpdateEvent {0}\n" +
				                               	"Exception Type: {1}\nException Message:{2}",
				                               	status.ToString(),ex.GetType().ToString(),ex.Message));

			return;
	  	}
	  	
	  	if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"StatusUpdateEventJNIDelegate",
			                               String.Format("StatusUpdateEvent {0} was succesfully sent.",
			                               	status.ToString()));
		return;

    }

    /// <summary>
    /// Forwards a Java direct IO event as DirectIOEventArgs carrying the event number, data and
    /// string. The trace messages show the literal word string, not the blob's contents.
    /// </summary>
    protected virtual void DirectIOEventJNIDelegate(int eventNumber,int data,string blob)
    {
	  	try
	  	{
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"DirectIOEventJNIDelegate","(" + eventNumber.ToString() + ", " + data.ToString() + ", string)");
			DirectIOEventArgs e = new DirectIOEventArgs(eventNumber,data,blob);
	  		directIOEvents(this, e);
	  	}
		catch (Exception ex)
		{
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"DirectIOEventJNIDelegate",
				                               String.Format("Exception occured on DirectIOEvent {0},{1},{2}\n" +
				                               	"Exception Type: {3}\nException Message:{4}",
				                               	eventNumber.ToString(),data.ToString(),"string",ex.GetType().ToString(),
				                               	ex.Message));

			return;
	  	}
	  	
	  	if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"DirectIOEventJNIDelegate",
			                               String.Format("DirectIOEvent {0},{1},{2} was succesfully sent.",
			                               	eventNumber.ToString(),data.ToString(),"string"));
		return;

	}
    /// <summary>
    /// Raises errorEvents, then holds the calling thread on ErrorResponseWaitHandler until
    /// ErrorResponseSetSignal is called, and writes SOErrorResponse back through the ref parameter
    /// for Java. A handler must set ErrorResponse before signalling. Setting it and then signalling
    /// returns that value; signalling first may return the earlier value.
    /// </summary>
    protected virtual void ErrorEventJNIDelegate(int errorCode,int errorCodeExtended,int errorLocus,ref int errorResponse)
    {
		try
		{
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"ErrorEventJNIDelegate","(" + errorCode.ToString() + ", " + errorCodeExtended.ToString() + ", "
				                                                                + errorLocus.ToString() + ", " + errorResponse.ToString() + ") - Entry");
			
			ErrorEventArgs e = new ErrorEventArgs(errorCode,errorCodeExtended,errorLocus,errorResponse);
			// If raising the event throws, including when no handler is attached, the wait and the
			// write-back are skipped and errorResponse keeps the value Java passed in.
			errorEvents(this, e);
			// There is no timeout, so the callback does not return to Java until a signal arrives.
			ErrorResponseWaitHandler.WaitOne();
			errorResponse = SOErrorResponse;
			
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"ErrorEventJNIDelegate","(" + errorCode.ToString() + ", " + errorCodeExtended.ToString() + ", "
				                                                                + errorLocus.ToString() + ", " + errorResponse.ToString() + ") - Exit");
		}
		catch (Exception ex)
		{
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"ErrorEventJNIDelegate",
				                               String.Format("Exception occured on ErrorEvent {0},{1},{2},{3}\n" +
				                               	"Exception Type: {4}\nException Message:{5}",
				                               	errorCode.ToString(),errorCodeExtended.ToString(),
				                               	errorLocus.ToString(),errorResponse.ToString(),ex.GetType().ToString(),
				                               	ex.Message));

			return;
		}

		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"ErrorEventJNIDelegate",
			                               String.Format("ErrorEvent {0},{1},{2},{3} was succesfully sent.",
			                               	errorCode.ToString(),errorCodeExtended.ToString(),
			                               	errorLocus.ToString(),errorResponse.ToString()));
		return; 

	}

    /// <summary>
    /// Raises outputCompleteEvents with the output id that Java reports; like the other callbacks,
    /// it logs and swallows exceptions.
    /// </summary>
    protected virtual void OutputCompleteEventJNIDelegate(int outputID)
    {
	  	try
	  	{
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"OutputCompleteEventJNIDelegate","(" + outputID.ToString() + ")");			
			OutputCompleteEventArgs e = new OutputCompleteEventArgs(outputID);
	  		outputCompleteEvents(this, e);
	  	}
		catch (Exception ex)
		{
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"OutputCompleteEventJNIDelegate",
			                               String.Format("Exception occured on OutputCompleteEvent {0}\n" +
			                               	"Exception Type: {1}\nException Message:{2}",
			                               	outputID.ToString(),ex.GetType().ToString(),ex.Message));

			return;
	  	}
	  	
	  	if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"OutputCompleteEventJNIDelegate",
			                               String.Format("OutputCompleteEvent {0} was succesfully sent.",
			                               	outputID.ToString()));
		return;

  
    }

	/// <summary>
	/// Passes arg1 to Java inside a one-element String array, as the "([Ljava/lang/String;)V"
	/// signature requires, and reads element 0 back into arg1 afterwards. A Java exception is
	/// reported by returning false, with resultCode and extResultCode filled from the
	/// PointOfServiceException, instead of throwing.
	/// </summary>
	public virtual bool retrieveStatistics(ref string arg1,ref int resultCode,ref int extResultCode)
	{      
		// clear any previous exceptions
		ClearException();
		
		jvalue[] jValues = new jvalue[1];       
		nuint tempObject = FindClass("java/lang/String");       
		// The array is created with an empty Java string in its slot, and that temporary string is
		// deleted as soon as the array holds it.
		nuint emptyValue = NewStringUTF("");        
		
		int Release = 0;
		
		jValues[0].l = NewObjectArray(1,tempObject,emptyValue);        
		DeleteLocalReference(emptyValue);
		nuint arg1Value = NewStringUTF(arg1);       
		// Element 0 now refers to arg1; Java may replace it with its result.
		SetObjectArrayElement(jValues[0].l,0, arg1Value);
		
		nuint jmID = GetMethodID(JNIObjectInstance,
			"retrieveStatistics",
			"([Ljava/lang/String;)V");
		
		CallVoidMethod(JNIObjectInstance, jmID, jValues);        
		// The exception is captured and then cleared before the array is read back, since the
		// read-back JNI calls cannot run while it is pending.
		System.UIntPtr exception = ExceptionOccurred();
		ClearException();
		
		nint temp;
		temp = default(nint);
		string strValue="";
		
		nuint outArgument = GetObjectArrayElement(jValues[0].l,0);
		
		// Element 0 is read back even when the call threw, so arg1 is overwritten with whatever
		// the slot holds then, possibly the unchanged input.
		temp = GetStringUTFChars(outArgument,ref Release);
		strValue =  Marshal.PtrToStringAnsi(temp);
		arg1 = strValue;
		// Release is set by GetStringUTFChars, and the characters are freed only when it reports
		// 1.
		if ( 1 == Release )
			ReleaseStringUTFChars(outArgument,temp);
		
		DeleteLocalReference(outArgument);
		DeleteLocalReference(arg1Value);
		DeleteLocalReference(jValues[0].l);
		
		// handleException always throws, so this path always ends in the catch and returns false.
		// The codes come from the Java exception, or are OPOS_E_FAILURE and 0 when it is not a
		// jpos.JposException.
		if (exception.ToUInt64() != 0)
		{
			try
			{
				handleException("retrieveStatistics",exception);
			}
			catch (PointOfServiceException e)
			{
				resultCode = e.ErrorCode;
				extResultCode = e.ErrorCodeExtended;
				
				return false;
			}
		}
		
		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"retrieveStatistics","(" + arg1 + ") - Exit ");

		return true;

	}

	/// <summary>
	/// Sends arg1 as a Java string and arg2 as a new Java int array with the same contents, then
	/// copies the array back into arg2. For a two-element arg2, Java's writes to elements 0 and 1
	/// land in arg2[0] and arg2[1].
	/// </summary>
	public virtual void compareFirmwareVersion(string arg1,
		ref int[] arg2)
	{
		jvalue[] args = new jvalue[2];
		
		args[0].l = NewStringUTF(arg1);
		// arg2.Length is read here, so a null arg2 fails with NullReferenceException before any
		// Java call.
		args[1].l = NewIntArray(arg2.Length);
		SetIntArrayRegion(args[1].l,0,arg2.Length,arg2);
		
		int Release = 0;
		IntPtr ptr;
		ptr = default(IntPtr);
		
		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"compareFirmwareVersion","(" + args[0].l.ToString() + ", " + args[1].l.ToString() + ") - Entry ");
		
		ClearException();
		nuint jmID = GetMethodID(JNIObjectInstance,"compareFirmwareVersion",
			"(Ljava/lang/String;[I)V");
		CallVoidMethod(JNIObjectInstance, jmID, args);
		System.UIntPtr exception = ExceptionOccurred();
		// Both local handles are deleted first because handleException throws, so the cleanup
		// further down never runs on this path.
		if (exception.ToUInt64() != 0)
		{
			DeleteLocalReference(args[0].l);
			DeleteLocalReference(args[1].l);
			
			handleException("compareFirmwareVersion", exception);
		}
		
		// Preset to 1 and then overwritten through ref by GetIntArrayElements.
		Release = 1;        
		ptr = GetIntArrayElements(args[1].l,ref Release);
		Marshal.Copy(ptr,arg2,0,arg2.Length);
		// Mode 0 copies back and frees the native buffer; it runs only when the bridge reports
		// that the buffer must be released.
		if ( 1 == Release )
			ReleaseIntArrayElements(args[1].l,ptr,0);

		DeleteLocalReference(args[0].l);
		DeleteLocalReference(args[1].l);

		// The exit trace prints handle values that were already deleted just above, so they serve
		// only as identifiers.
		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"compareFirmwareVersion","(" + args[0].l.ToString() + ", " + args[1].l.ToString() + ") - Exit ");
		return;
	}


	/// <summary>
	/// Follows the plain wrapper pattern used by most methods here. It clears any stale Java
	/// exception, looks up the method by name and descriptor and calls it with an empty argument
	/// array. A pending exception is then converted with handleException.
	/// </summary>
	public virtual void clearOutput()
	{
		jvalue[] args = new jvalue[0];
		
		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"clearOutput","() - Entry ");
		
		ClearException();
		nuint jmID = GetMethodID(JNIObjectInstance,"clearOutput",
			"()V");
		CallVoidMethod(JNIObjectInstance, jmID, args);
		System.UIntPtr exception = ExceptionOccurred();
		if (exception.ToUInt64() != 0)
		{
			handleException("clearOutput", exception);
		}

        if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"clearOutput","() - Exit ");		
		return;
	}

	/// <summary>
	/// Unlike the other wrappers, it starts with HolderThread.Restart and does not clear exceptions
	/// before the Java call. Either outcome marks the device closed and sets exitThreadEvent, so
	/// the holder thread removes its listeners even when close throws.
	/// </summary>
	public virtual void close()
	{
		// jniHolderThread is replaced by the thread Restart returns before the Java close call is
		// made.
		jniHolderThread = HolderThread.Restart(jniHolderThread, exitThreadEvent, threadReadyEvent, ThreadMethod);
		jvalue[] args = new jvalue[0];
		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"close","() - Entry");
		
        nuint jmID = GetMethodID(JNIObjectInstance,"close","()V");
		CallVoidMethod(JNIObjectInstance, jmID, args);
		
        System.UIntPtr exception = ExceptionOccurred();
		if (exception.ToUInt64() != 0)
		{
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"close","() - Exception Occurred !!! ");

			ClearException();
			// Marked closed before the exception is decoded, so the finalizer and the monitor skip
			// their own close even though this call throws.
			deviceIsClosed = true;
			
			// The decoding mirrors handleException inline, because exitThreadEvent has to be set
			// between building the PointOfServiceException and throwing it.
			StringBuilder szValue = new StringBuilder(2048);
			GetStackTrace(exception, szValue,szValue.Capacity);

			nuint pObjectClass = GetObjectClass(exception);
			StringBuilder exceptionName = new StringBuilder(255);
			GetPropertyString(pObjectClass,"Name", exceptionName, exceptionName.Capacity);
			
			
			// Only an exact class name match keeps Java's ErrorCode and ErrorCodeExtended; any
			// other throwable becomes OPOS_E_FAILURE with extended code 0.
			if (exceptionName.ToString().CompareTo("jpos.JposException") == 0)
			{
				int eCode = GetPropertyInt(exception,"ErrorCode");
				int eCodeE = GetPropertyInt(exception,"ErrorCodeExtended");
				
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose,"close"," - POSException(" + eCode.ToString() + ", " + eCodeE.ToString() + ") fired\nStack Trace:\n" + szValue.ToString());
				
				PointOfServiceException posException = new PointOfServiceException(eCode,eCodeE);
				DeleteLocalReference(pObjectClass);
				
				// Free anything that may be waiting for this close command to complete. This
				// object is going to be released and we don't want programs stuck waiting on
				// these.
				
				exitThreadEvent.Set();
				
				throw posException;
			}
			
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Error,"close"," - Unknown Exception Occurred - Firing OPOS_E_FAILURE POSException\nStack Trace:\n" + szValue.ToString());
			
			// Some other type of UPOS error object that isn't mapped
			PointOfServiceException allException = new PointOfServiceException(constants.OPOS_Constants.OPOS_E_FAILURE, 0);
			DeleteLocalReference(pObjectClass);

			// Free anything that may be waiting for this close command to complete. This
			// object is going to be released and we don't want programs stuck waiting on
			// these.

			exitThreadEvent.Set();        
			
			throw allException;
		}
		
		try
	    {
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"close","() - Before exitThreadEvent.Set()");
			
			// Setting the manual reset event wakes any holder thread parked in ThreadMethod, which
			// then pauses, removes the listeners and deletes its handles.
			exitThreadEvent.Set();
		}
		catch (Exception ex)
		{
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Error,"close"," - Exception Occurred - " + ex.Message + "\n" + ex.StackTrace);
		}
		
		// A clean close marks the device closed here; a failed close does so above, because its
		// handles are released. This stops the finalizer and the monitor from closing it again.
		if (exception.ToUInt64() == 0)
			deviceIsClosed = true;

		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"close","() - Exit");

		return;
	}
	
	/// <summary>
	/// Calls the Java release method with no arguments. A Java exception becomes a
	/// PointOfServiceException, and the exit trace line is then skipped.
	/// </summary>
	public virtual void release()	
	{
		jvalue[] args = new jvalue[0];
		
		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"release","() - Entry ");
		
		ClearException();
		nuint jmID = GetMethodID(JNIObjectInstance,"release", "()V");
		CallVoidMethod(JNIObjectInstance, jmID, args);
		System.UIntPtr exception = ExceptionOccurred();
		if (exception.ToUInt64() != 0)
		{
			handleException("release", exception);
		}
		
		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"release","() - Exit ");		
		return;
	}
    
    	/// <summary>
    	/// Passes both ints through the .i member in order; sound(3, 500) packs args[0].i = 3 and
    	/// args[1].i = 500 for the "(II)V" method.
    	/// </summary>
    	public virtual void sound(int arg1,
		int arg2)
	{
		jvalue[] args = new jvalue[2];
		
		args[0].i = arg1;
		args[1].i = arg2;
		
		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"sound","(" + args[0].i.ToString() + ", " + args[1].i.ToString() + ") - Entry ");
		
		ClearException();
		nuint jmID = GetMethodID(JNIObjectInstance,"sound",
			"(II)V");
		CallVoidMethod(JNIObjectInstance, jmID, args);
		System.UIntPtr exception = ExceptionOccurred();
		if (exception.ToUInt64() != 0)
		{
			handleException("sound", exception);
		}
		
		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"sound","(" + args[0].i.ToString() + ", " + args[1].i.ToString() + ") - Exit ");
		return;
	}
	/// <summary>
	/// Creates a Java string from arg1 and deletes it on both paths: before handleException on
	/// failure and after the call on success.
	/// </summary>
	public virtual void resetStatistics(string arg1)
	{
		jvalue[] args = new jvalue[1];
		
		args[0].l = NewStringUTF(arg1);
		
		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"resetStatistics","(" + args[0].l.ToString() + ") - Entry ");
		
		ClearException();
		nuint jmID = GetMethodID(JNIObjectInstance,"resetStatistics",
			"(Ljava/lang/String;)V");
		CallVoidMethod(JNIObjectInstance, jmID, args);
		System.UIntPtr exception = ExceptionOccurred();
		if (exception.ToUInt64() != 0)
		{
			DeleteLocalReference(args[0].l);
			
			handleException("resetStatistics", exception);
		}
		
		DeleteLocalReference(args[0].l);

		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"resetStatistics","(" + args[0].l.ToString() + ") - Exit ");
		return;
	}
	/// <summary>
	/// Same shape as resetStatistics; the one Java string is freed before handleException throws or
	/// after a clean return.
	/// </summary>
	public virtual void updateFirmware(string arg1)
	{
		jvalue[] args = new jvalue[1];
		
		args[0].l = NewStringUTF(arg1);
		
		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"updateFirmware","(" + args[0].l.ToString() + ") - Entry ");
		
		ClearException();
		nuint jmID = GetMethodID(JNIObjectInstance,"updateFirmware",
			"(Ljava/lang/String;)V");
		CallVoidMethod(JNIObjectInstance, jmID, args);
		System.UIntPtr exception = ExceptionOccurred();
		if (exception.ToUInt64() != 0)
		{
			DeleteLocalReference(args[0].l);
			
			handleException("updateFirmware", exception);
		}
		
		DeleteLocalReference(args[0].l);

		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"updateFirmware","(" + args[0].l.ToString() + ") - Exit ");
		return;
	}
	   
	/// <summary>
	/// Restarts the holder thread, maps arg1 to the casing stored in the registry, reloads the
	/// entry registry for this process and opens the Java device. Only after the Java open succeeds
	/// does it mark the device open, record OPOSAppProcessId and start the monitor thread.
	/// </summary>
	public virtual void open(string arg1, int OPOSAppProcessId)
	{
		jniHolderThread = HolderThread.Restart(jniHolderThread, exitThreadEvent, threadReadyEvent, ThreadMethod);
		traceLogger.InitializeTrace("ToneIndicator", arg1);

		string logicalName = string.Empty;
		RegistryKey key;
		try 
		{	
			// A missing key makes OpenSubKey return null, so GetValue throws and the empty catch
			// leaves logicalName empty; a missing value leaves logicalName null.
			key = Registry.LocalMachine.OpenSubKey("Software\\OLEForRetail\\ServiceOPOS\\ToneIndicator\\" + arg1);
			logicalName = (string) key.GetValue("DeviceName");
		}
		catch (Exception)
		{
		}

		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"open","DeviceName=" + logicalName);

		// The comparison ignores case, so this only changes casing. arg1 "tone1" with DeviceName
		// "Tone1" becomes "Tone1"; any other DeviceName leaves arg1 as given.
		if (String.Compare(arg1,logicalName,true)==0)
		{
			arg1 = logicalName;
		}

        //Reload Jpos Entries so they're available for this Process
        JposEntries.ReloadEntryRegistry(traceLogger);

		jvalue[] args = new jvalue[1];
		
		args[0].l = NewStringUTF(arg1);
		
		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"open","(" + args[0].l.ToString() + ") - Entry ");
		
		ClearException();
		nuint jmID = GetMethodID(JNIObjectInstance,"open",
			"(Ljava/lang/String;)V");
		CallVoidMethod(JNIObjectInstance, jmID, args);
		System.UIntPtr exception = ExceptionOccurred();
		// On failure handleException throws after the string is deleted, so deviceIsClosed stays
		// true and no monitor thread starts.
		if (exception.ToUInt64() != 0)
		{
			DeleteLocalReference(args[0].l);
			
			handleException("open", exception);
		}
		DeleteLocalReference(args[0].l);

		if (exception.ToUInt64() == 0)
		{
            deviceIsClosed = false;
			// Overwrites any value set through ProxyProcessId; the monitor started next reads this
			// field.
			_proxyprocessid = OPOSAppProcessId;

			// Runs ProxyProcessAutomaticClose on a background thread, so the monitor never keeps
			// the process alive.
			Thread monitor = new Thread (new ThreadStart(this.ProxyProcessAutomaticClose));
			monitor.IsBackground = true;
			monitor.Start();

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"open","Automatic Close Thread is now active for this device"); 
		}

		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"open","(" + args[0].l.ToString() + ") - Exit ");
		return;
	}

	/// <summary>
	/// Same single-string pattern as resetStatistics, calling the Java updateStatistics method.
	/// </summary>
	public virtual void updateStatistics(string arg1)
	{
		jvalue[] args = new jvalue[1];
		
		args[0].l = NewStringUTF(arg1);
		
		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"updateStatistics","(" + args[0].l.ToString() + ") - Entry ");
		
		ClearException();
		nuint jmID = GetMethodID(JNIObjectInstance,"updateStatistics",
			"(Ljava/lang/String;)V");
		CallVoidMethod(JNIObjectInstance, jmID, args);
		System.UIntPtr exception = ExceptionOccurred();
		if (exception.ToUInt64() != 0)
		{
			DeleteLocalReference(args[0].l);
			
			handleException("updateStatistics", exception);
		}
		
		DeleteLocalReference(args[0].l);

		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"updateStatistics","(" + args[0].l.ToString() + ") - Exit ");
		return;
	}

	/// <summary>
	/// No-argument wrapper for the Java soundImmediate method, following the same clear, call and
	/// check steps as clearOutput.
	/// </summary>
	public virtual void soundImmediate()
	{
		jvalue[] args = new jvalue[0];
		
		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"soundImmediate","() - Entry ");
		
		ClearException();
		nuint jmID = GetMethodID(JNIObjectInstance,"soundImmediate",
			"()V");
		CallVoidMethod(JNIObjectInstance, jmID, args);
		System.UIntPtr exception = ExceptionOccurred();
		if (exception.ToUInt64() != 0)
		{
			handleException("soundImmediate", exception);
		}
		
		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"soundImmediate","() - Exit ");
		return;
	}
	/// <summary>
	/// Passes arg1 unchanged as the single int of the "(I)V" checkHealth method.
	/// </summary>
	public virtual void checkHealth(int arg1)
	{
		jvalue[] args = new jvalue[1];
		
		args[0].i = arg1;
		
		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"checkHealth","(" + args[0].i.ToString() + ") - Entry ");
		
		ClearException();
		nuint jmID = GetMethodID(JNIObjectInstance,"checkHealth",
			"(I)V");
		CallVoidMethod(JNIObjectInstance, jmID, args);
		System.UIntPtr exception = ExceptionOccurred();
		if (exception.ToUInt64() != 0)
		{
			handleException("checkHealth", exception);
		}
		
		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"checkHealth","(" + args[0].i.ToString() + ") - Exit ");
		return;
	}
	/// <summary>
	/// arg1 is passed as an int, arg2 through a Java int array, and arg3 as a Java String or null.
	/// The service's changes to the int array are always copied back, and to the string when arg3
	/// is non-null.
	/// </summary>
	public virtual void directIO(int arg1,ref int[] arg2,ref object arg3)
	{      
		// clear any previous exceptions
		ClearException();
		
		jvalue[] jValues = new jvalue[3];       

		jValues[0].i = arg1;
		// The Java int array has arg2.Length elements copied from arg2; the same length is used on
		// the way back, so arg2's contents are overwritten in place.
		jValues[1].l = NewIntArray(arg2.Length); 
		SetIntArrayRegion(jValues[1].l,0,arg2.Length,arg2);

		// A null arg3 is sent as a null Java reference, and arg3 comes back null without reading
		// a string result.
		if (arg3 == null)
			jValues[2].l = System.UIntPtr.Zero;
		else
			jValues[2].l = NewStringUTF((string) arg3);
		
		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"directIO","(" + arg1 + ", " +
				jValues[1].l + ", " + jValues[2].l + ") - Entry ");
	
		// The descriptor takes an int, an int array and an Object; a Java string handle or a null
		// handle both fit the Object slot.
		nuint jmID = GetMethodID(JNIObjectInstance,
			"directIO",
			"(I[ILjava/lang/Object;)V");
		
		CallVoidMethod(JNIObjectInstance, jmID, jValues);        
		System.UIntPtr exception = ExceptionOccurred();


         // Both handles are deleted before handleException because it always throws, which skips
         // the copy-back below.
         if (exception.ToUInt64() != 0)
         {
             DeleteLocalReference(jValues[1].l);
             DeleteLocalReference(jValues[2].l);

             handleException("directIO", exception);
         }

         // The int array is copied back whether or not arg3 is null.
         int Release = 1;
         IntPtr ptr;
         // Release comes back from this call and is then passed on to GetStringUTFChars, which
         // sets it again for the string.
         ptr = GetIntArrayElements(jValues[1].l, ref Release);
         Marshal.Copy(ptr, arg2, 0, arg2.Length);
         if (1 == Release)
             ReleaseIntArrayElements(jValues[1].l, ptr, 0);

         DeleteLocalReference(jValues[1].l);

         if (jValues[2].l == System.UIntPtr.Zero)
         {
             arg3 = null;
         }
         else
         {
             nint temp;
             temp = default(nint);
             string strValue = "";

             // The text is read from the handle created above and marshalled as ANSI into
             // strValue.
             temp = GetStringUTFChars(jValues[2].l, ref Release);
             strValue = Marshal.PtrToStringAnsi(temp);
             if (1 == Release)
                 ReleaseStringUTFChars(jValues[2].l, temp);

             arg3 = strValue;
         }
		
		// Runs on both branches, so the string handle, or the zero handle when arg3 was null, is
		// deleted last.
		DeleteLocalReference(jValues[2].l);
		
		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"directIO","(" + arg1 + ", " +
		       arg2[0] + ", " + (string)arg3 + ") - Exit");

        return;
	}
	
	/// <summary>
	/// Passes arg1 unchanged as the single int of the "(I)V" claim method.
	/// </summary>
	public virtual void claim(int arg1)
	{
		jvalue[] args = new jvalue[1];
		
		args[0].i = arg1;
		
		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"claim","(" + args[0].i.ToString() + ") - Entry ");
		
		ClearException();
		nuint jmID = GetMethodID(JNIObjectInstance,"claim",
			"(I)V");
		CallVoidMethod(JNIObjectInstance, jmID, args);
		System.UIntPtr exception = ExceptionOccurred();
		if (exception.ToUInt64() != 0)
		{
			handleException("claim", exception);
		}
		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose,"claim","(" + args[0].i.ToString() + ") - Exit ");
		return;
	}
    
	/// <summary>
	/// Converts a pending Java throwable into a PointOfServiceException and always throws, so a
	/// call to it ends the calling method. It reads the stack trace into a 2048-character buffer
	/// for the log and the class Name into a 255-character buffer to choose the codes.
	/// </summary>
	protected virtual void handleException(string methodName,nuint throwable)
	{
		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Error,methodName," - Exception Occurred");
		
		// Cleared first so the class, stack trace and property lookups that follow are allowed to
		// run.
		ClearException();
		
        // Get the full Java stack trace from the execption
		nuint pObjectClass = GetObjectClass(throwable);			
		StringBuilder szValue = new StringBuilder(2048);
		szValue.EnsureCapacity(2048);
		GetStackTrace(throwable, szValue,szValue.Capacity);

		StringBuilder exceptionName = new StringBuilder(255);
		exceptionName.EnsureCapacity(255);
		GetPropertyString(pObjectClass,"Name", exceptionName, exceptionName.Capacity);
		
		// For jpos.JposException, the error codes are read as ints from the throwable itself, not
		// from its class, and passed unchanged into the PointOfServiceException.
		if (exceptionName.ToString().CompareTo("jpos.JposException") == 0)
		{
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Error,methodName," - JPOS Exception Occurred");
			
			int eCode = GetPropertyInt(throwable,"ErrorCode");
			int eCodeE = GetPropertyInt(throwable,"ErrorCodeExtended");
			
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Error,methodName," - POSException(" + eCode.ToString() + ", " + eCodeE.ToString() + ") fired.\nStack Trace:\n" + szValue.ToString());
			
			
			PointOfServiceException posException = new PointOfServiceException(eCode,eCodeE);
			DeleteLocalReference(pObjectClass);
			
			throw posException;
		}
		
		// Any other throwable maps to OPOS_E_FAILURE with extended code 0; its Java details
		// survive only in the trace.
		if (traceLogger.isActive())
			traceLogger.Write(TraceLevel.Error,methodName," - Unknown Exception Occurred - Firing OPOS_E_FAILURE POSException\nStack Trace:\n" + szValue.ToString());
		
		// Some other type of UPOS error object that isn't mapped
		PointOfServiceException allException = new PointOfServiceException(constants.OPOS_Constants.OPOS_E_FAILURE, 0);
		DeleteLocalReference(pObjectClass);
		
		throw allException;
	}

	/// <summary>
	/// Polls the process whose id is in _proxyprocessid roughly once a second. Once that process
	/// can no longer be found, it closes the device if it is still open.
	/// </summary>
	public virtual void ProxyProcessAutomaticClose()
	{
		try
		{
			try
			{
				//if stateful, die with the creator
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose,"ProxyProcessAutomaticClose","Try get proxy process by id " + _proxyprocessid.ToString());
				// GetProcessById throws ArgumentException when no running process has that id, so
				// an id that is already gone goes straight to the catch and then to the close in
				// finally.
				Process proc = Process.GetProcessById(_proxyprocessid);

				// GetProcessById returns a Process or throws, so the loop ends only through an
				// exception once the process disappears.
				while (proc != null)
				{
					proc = Process.GetProcessById(_proxyprocessid);
					// A process that has exited but can still be looked up is polled again without
					// sleeping, until the lookup fails.
					System.Threading.Thread.Sleep(proc.HasExited ? 0 : 1000);
				}

				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose,"ProxyProcessAutomaticClose","The process " + _proxyprocessid.ToString() + " is valid.");
			}
			catch (Exception ex)
			{
				//If the task manager kills the proccess - since we are in a seperate thread, we never die - now we check for the process id every 1 second
				//and if it is no longer valid (throws an exception) we call close directly - if the main thread gets us first... the object is already
				//closed so the thread terminates normally.
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose,"ProxyProcessAutomaticClose","The process " + _proxyprocessid.ToString() + " is not valid. ");
					traceLogger.Write(TraceLevel.Verbose,"ProxyProcessAutomaticClose",ex.Message);
				}
			}
			
		}
		finally
		{
			// Checked here because open's failure path, close or the finalizer may already have
			// marked the device closed; every exception from close is swallowed.
			if (!deviceIsClosed)
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose,"ProxyProcessAutomaticClose","Calling Automatic Close Feature");
				try
				{
					close();
				}
				catch
				{
                    if (traceLogger.isActive())
					    traceLogger.Write(TraceLevel.Verbose,"ProxyProcessAutomaticClose","Automatic Close couldn't be performed");
					
				}
			}
		}
	}
    
	/// <summary>
	/// Releases one ErrorEventJNIDelegate call waiting for a response; set ErrorResponse first, so
	/// the released call reads the new value.
	/// </summary>
	public void ErrorResponseSetSignal()
	{
		ErrorResponseWaitHandler.Set();
	}
	/// <summary>
	/// Plain field access with no Java call; ErrorEventJNIDelegate reads the value when its wait
	/// ends and returns it to Java.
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
	/// Write-only; a later successful open replaces the value with its OPOSAppProcessId argument.
	/// </summary>
	public virtual int ProxyProcessId
	{
		set
		{
			_proxyprocessid = value;
		}
	}
	
	/// <summary>
	/// Getters share one pattern: read the named Java property, turn any pending Java exception
	/// into a PointOfServiceException through handleException, then log and return the value.
	/// </summary>
	public virtual int OutputID
	{
		get
		{	      
			int retValue=GetPropertyInt(JNIObjectInstance,"OutputID");

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("OutputID", exception);
            }

            if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"OutputID","Getting value of " + retValue.ToString());			
			return retValue;
			
		}
		
	}
    
	/// <summary>
	/// Read-write boolean mapped to the Java FreezeEvents property.
	/// </summary>
	public virtual bool FreezeEvents
	{
		get
		{	      
			bool retValue=GetPropertyBool(JNIObjectInstance,"FreezeEvents");

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("FreezeEvents", exception);
            }

            if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"FreezeEvents","Getting value of " + retValue.ToString());			
			return retValue;
			
		}      set
		{	      
			// Setters clear any stale exception first, then write and check, reporting failures
			// under the property name prefixed with set, here setFreezeEvents.
			ClearException();

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"FreezeEvents","Set to " + value.ToString());			
			SetPropertyBool(JNIObjectInstance,"FreezeEvents",value);

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("setFreezeEvents", exception);
            }
		}
	}
	/// <summary>
	/// Read-write int mapped to Tone2Pitch; a setter failure is reported as setTone2Pitch.
	/// </summary>
	public virtual int Tone2Pitch
	{
		get
		{	      
			int retValue=GetPropertyInt(JNIObjectInstance,"Tone2Pitch");

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("Tone2Pitch", exception);
            }

            if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"Tone2Pitch","Getting value of " + retValue.ToString());			
			return retValue;
			
		}      set
		{	      
			ClearException();

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"Tone2Pitch","Set to " + value.ToString());			
			SetPropertyInt(JNIObjectInstance,"Tone2Pitch",value);

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("setTone2Pitch", exception);
            }
		}
	}
	/// <summary>
	/// Read-only int; there is no setter, so the Java value can only be read.
	/// </summary>
	public virtual int CapMelody
	{
		get
		{	      
			int retValue=GetPropertyInt(JNIObjectInstance,"CapMelody");

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("CapMelody", exception);
            }

            if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"CapMelody","Getting value of " + retValue.ToString());			
			return retValue;
			
		}
	}
	/// <summary>
	/// Read-only boolean mirroring the Java Claimed property, which the claim method affects.
	/// </summary>
	public virtual bool Claimed
	{
		get
		{	      
			bool retValue=GetPropertyBool(JNIObjectInstance,"Claimed");

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("Claimed", exception);
            }

            if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"Claimed","Getting value of " + retValue.ToString());			
			return retValue;
			
		}
	}
	/// <summary>
	/// Read-write int mapped to MelodyType, using the same getter and setter pattern.
	/// </summary>
	public virtual int MelodyType
	{
		get
		{	      
			int retValue=GetPropertyInt(JNIObjectInstance,"MelodyType");

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("MelodyType", exception);
            }

            if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"MelodyType","Getting value of " + retValue.ToString());			
			return retValue;
			
		}      set
		{	      
			ClearException();

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"MelodyType","Set to " + value.ToString());			
			SetPropertyInt(JNIObjectInstance,"MelodyType",value);

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("setMelodyType", exception);
            }
		}
	}
	/// <summary>
	/// Read-write int mapped to MelodyVolume; a failed write throws with setMelodyVolume as the
	/// method name.
	/// </summary>
	public virtual int MelodyVolume
	{
		get
		{	      
			int retValue=GetPropertyInt(JNIObjectInstance,"MelodyVolume");

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("MelodyVolume", exception);
            }

            if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"MelodyVolume","Getting value of " + retValue.ToString());			
			return retValue;
			
		}      set
		{	      
			ClearException();

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"MelodyVolume","Set to " + value.ToString());			
			SetPropertyInt(JNIObjectInstance,"MelodyVolume",value);

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("setMelodyVolume", exception);
            }
		}
	}
	/// <summary>
	/// String getters pass a 65536-character StringBuilder and its Capacity to GetPropertyString
	/// and return whatever the bridge writes into it.
	/// </summary>
	public virtual string DeviceServiceDescription
	{
		get
		{	      
			StringBuilder value=new StringBuilder(65536);
			GetPropertyString(JNIObjectInstance,"DeviceServiceDescription", value,value.Capacity);

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("DeviceServiceDescription", exception);
            }

            if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"DeviceServiceDescription","Getting value of " + value.ToString());			
			return value.ToString();
			
		}
	}
	/// <summary>
	/// Read-write int mapped to InterToneWait, following the same get and set pattern.
	/// </summary>
	public virtual int InterToneWait
	{
		get
		{	      
			int retValue=GetPropertyInt(JNIObjectInstance,"InterToneWait");

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("InterToneWait", exception);
            }

            if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"InterToneWait","Getting value of " + retValue.ToString());			
			return retValue;
			
		}      set
		{	      
			ClearException();

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"InterToneWait","Set to " + value.ToString());			
			SetPropertyInt(JNIObjectInstance,"InterToneWait", value);

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("setInterToneWait", exception);
            }
		}
	}
	/// <summary>
	/// Read-write int mapped to Tone1Duration.
	/// </summary>
	public virtual int Tone1Duration
	{
		get
		{	      
			int retValue=GetPropertyInt(JNIObjectInstance,"Tone1Duration");

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("Tone1Duration", exception);
            }

            if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"Tone1Duration","Getting value of " + retValue.ToString());			
			return retValue;
			
		}      set
		{	      
			ClearException();

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"Tone1Duration","Set to " + value.ToString());			
			SetPropertyInt(JNIObjectInstance,"Tone1Duration",value);

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("setTone1Duration", exception);
            }
		}
	}
	/// <summary>
	/// Read-only string, fetched through the same 65536-character buffer as the other string
	/// properties.
	/// </summary>
	public virtual string DeviceControlDescription
	{
		get
		{	      
			StringBuilder value=new StringBuilder(65536);
			GetPropertyString(JNIObjectInstance,"DeviceControlDescription", value,value.Capacity);

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("DeviceControlDescription", exception);
            }

            if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"DeviceControlDescription","Getting value of " + value.ToString());			
			return value.ToString();
			
		}
	}
	/// <summary>
	/// Read-only int reported by the Java side.
	/// </summary>
	public virtual int DeviceControlVersion
	{
		get
		{	      
			int retValue=GetPropertyInt(JNIObjectInstance,"DeviceControlVersion");

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("DeviceControlVersion", exception);
            }

            if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"DeviceControlVersion","Getting value of " + retValue.ToString());			
			return retValue;
			
		}
	}
	/// <summary>
	/// Read-write boolean; the setter writes DeviceEnabled on the Java object and throws if Java
	/// raises an exception.
	/// </summary>
	public virtual bool DeviceEnabled
	{
		get
		{	      
			bool retValue=GetPropertyBool(JNIObjectInstance,"DeviceEnabled");

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("DeviceEnabled", exception);
            }

            if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"DeviceEnabled","Getting value of " + retValue.ToString());			
			return retValue;
			
		}      set
		{	      
			ClearException();

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"DeviceEnabled","Set to " + value.ToString());			
			SetPropertyBool(JNIObjectInstance,"DeviceEnabled",value);

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("setDeviceEnabled", exception);
            }
		}
	}
	/// <summary>
	/// Read-only boolean capability flag read from the Java object on each access.
	/// </summary>
	public virtual bool CapCompareFirmwareVersion
	{
		get
		{	      
			bool retValue=GetPropertyBool(JNIObjectInstance,"CapCompareFirmwareVersion");

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("CapCompareFirmwareVersion", exception);
            }

            if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"CapCompareFirmwareVersion","Getting value of " + retValue.ToString());			
			return retValue;
			
		}
	}
	/// <summary>
	/// Read-write int mapped to Tone1Pitch; failures name setTone1Pitch.
	/// </summary>
	public virtual int Tone1Pitch
	{
		get
		{	      
			int retValue=GetPropertyInt(JNIObjectInstance,"Tone1Pitch");

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("Tone1Pitch", exception);
            }

            if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"Tone1Pitch","Getting value of " + retValue.ToString());			
			return retValue;
			
		}      set
		{	      
			ClearException();

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"Tone1Pitch","Set to " + value.ToString());			
			SetPropertyInt(JNIObjectInstance,"Tone1Pitch",value);

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("setTone1Pitch", exception);
            }
		}
	}
	/// <summary>
	/// Read-only boolean capability flag, not cached, so each read is a fresh JNI call.
	/// </summary>
	public virtual bool CapUpdateStatistics
	{
		get
		{	      
			bool retValue=GetPropertyBool(JNIObjectInstance,"CapUpdateStatistics");

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("CapUpdateStatistics", exception);
            }

            if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"CapUpdateStatistics","Getting value of " + retValue.ToString());			
			return retValue;
			
		}
	}
	/// <summary>
	/// Read-only int read from the Java State property on each access.
	/// </summary>
	public virtual int State
	{
		get
		{	      
			int retValue=GetPropertyInt(JNIObjectInstance,"State");

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("State", exception);
            }

            if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"State","Getting value of " + retValue.ToString());			
			return retValue;
			
		}
	}
	/// <summary>
	/// Read-only boolean capability flag.
	/// </summary>
	public virtual bool CapVolume
	{
		get
		{	      
			bool retValue=GetPropertyBool(JNIObjectInstance,"CapVolume");

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("CapVolume", exception);
            }

            if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"CapVolume","Getting value of " + retValue.ToString());			
			return retValue;
			
		}
	}
	/// <summary>
	/// Read-only string; it holds whatever the Java side last stored for CheckHealthText, fetched
	/// through the 65536-character buffer.
	/// </summary>
	public virtual string CheckHealthText
	{
		get
		{	      
			StringBuilder value=new StringBuilder(65536);
			GetPropertyString(JNIObjectInstance,"CheckHealthText", value,value.Capacity);

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("CheckHealthText", exception);
            }

            if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"CheckHealthText","Getting value of " + value.ToString());			
			return value.ToString();
			
		}
	}
	/// <summary>
	/// Read-only int version value read on each access.
	/// </summary>
	public virtual int DeviceServiceVersion
	{
		get
		{	      
			int retValue=GetPropertyInt(JNIObjectInstance,"DeviceServiceVersion");

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("DeviceServiceVersion", exception);
            }

            if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"DeviceServiceVersion","Getting value of " + retValue.ToString());			
			return retValue;
			
		}
	}
	/// <summary>
	/// Read-write int mapped to PowerNotify; failures name setPowerNotify.
	/// </summary>
	public virtual int PowerNotify
	{
		get
		{	      
			int retValue=GetPropertyInt(JNIObjectInstance,"PowerNotify");

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("PowerNotify", exception);
            }

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"PowerNotify","Getting value of " + retValue.ToString());			
			return retValue;
			
		}      set
		{	      
			ClearException();

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"PowerNotify","Set to " + value.ToString());			
			SetPropertyInt(JNIObjectInstance,"PowerNotify",value);

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("setPowerNotify", exception);
            }
		}
	}
	/// <summary>
	/// Read-write boolean mapped to AsyncMode.
	/// </summary>
	public virtual bool AsyncMode
	{
		get
		{	      
			bool retValue=GetPropertyBool(JNIObjectInstance,"AsyncMode");

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("AsyncMode", exception);
            }

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"AsyncMode","Getting value of " + retValue.ToString());			
			return retValue;
			
		}      set
		{	      
			ClearException();

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"AsyncMode","Set to " + value.ToString());			
			SetPropertyBool(JNIObjectInstance,"AsyncMode",value);

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("setAsyncMode", exception);
            }
		}
	}
	/// <summary>
	/// Read-only boolean capability flag.
	/// </summary>
	public virtual bool CapUpdateFirmware
	{
		get
		{	      
			bool retValue=GetPropertyBool(JNIObjectInstance,"CapUpdateFirmware");

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("CapUpdateFirmware", exception);
            }

            if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"CapUpdateFirmware","Getting value of " + retValue.ToString());			
			return retValue;
			
		}
	}
	/// <summary>
	/// Read-write int mapped to Tone1Volume.
	/// </summary>
	public virtual int Tone1Volume
	{
		get
		{	      
			int retValue=GetPropertyInt(JNIObjectInstance,"Tone1Volume");

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("Tone1Volume", exception);
            }

            if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"Tone1Volume","Getting value of " + retValue.ToString());			
			return retValue;
			
		}      set
		{	      
			ClearException();

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"Tone1Volume","Set to " + value.ToString());			
			SetPropertyInt(JNIObjectInstance,"Tone1Volume",value);

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("setTone1Volume", exception);
            }
		}
	}
	/// <summary>
	/// Read-write int mapped to Tone2Volume; failures name setTone2Volume.
	/// </summary>
	public virtual int Tone2Volume
	{
		get
		{	      
			int retValue=GetPropertyInt(JNIObjectInstance,"Tone2Volume");

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("Tone2Volume", exception);
            }

            if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"Tone2Volume","Getting value of " + retValue.ToString());			
			return retValue;
			
		}      set
		{	      
			ClearException();

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"Tone2Volume","Set to " + value.ToString());			
			SetPropertyInt(JNIObjectInstance,"Tone2Volume",value);

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("setTone2Volume", exception);
            }
		}
	}
	/// <summary>
	/// Read-write int mapped to Tone2Duration.
	/// </summary>
	public virtual int Tone2Duration
	{
		get
		{	      
			int retValue=GetPropertyInt(JNIObjectInstance,"Tone2Duration");

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("Tone2Duration", exception);
            }

            if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"Tone2Duration","Getting value of " + retValue.ToString());			
			return retValue;
			
		}      set
		{	      
			ClearException();

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"Tone2Duration","Set to " + value.ToString());			
			SetPropertyInt(JNIObjectInstance,"Tone2Duration",value);

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("setTone2Duration", exception);
            }
		}
	}
	/// <summary>
	/// Read-only boolean capability flag.
	/// </summary>
	public virtual bool CapPitch
	{
		get
		{	      
			bool retValue=GetPropertyBool(JNIObjectInstance,"CapPitch");

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("CapPitch", exception);
            }

            if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"CapPitch","Getting value of " + retValue.ToString());			
			return retValue;
			
		}
	}
	/// <summary>
	/// Read-only string, returned as the bridge fills it into the 65536-character buffer.
	/// </summary>
	public virtual string PhysicalDeviceName
	{
		get
		{	      
			StringBuilder value=new StringBuilder(65536);
			GetPropertyString(JNIObjectInstance,"PhysicalDeviceName", value,value.Capacity);

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("PhysicalDeviceName", exception);
            }

            if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"PhysicalDeviceName","Getting value of " + value.ToString());			
			return value.ToString();
			
		}
	}
	/// <summary>
	/// Read-only string, fetched the same way as PhysicalDeviceName.
	/// </summary>
	public virtual string PhysicalDeviceDescription
	{
		get
		{	      
			StringBuilder value=new StringBuilder(65536);
			GetPropertyString(JNIObjectInstance,"PhysicalDeviceDescription", value,value.Capacity);

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("PhysicalDeviceDescription", exception);
            }

            if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"PhysicalDeviceDescription","Getting value of " + value.ToString());			
			return value.ToString();
			
		}
	}
	/// <summary>
	/// Read-only int capability value.
	/// </summary>
	public virtual int CapPowerReporting
	{
		get
		{	      
			int retValue=GetPropertyInt(JNIObjectInstance,"CapPowerReporting");

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("CapPowerReporting", exception);
            }

            if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"CapPowerReporting","Getting value of " + retValue.ToString());			
			return retValue;
			
		}
	}
	/// <summary>
	/// Read-only int read from the Java PowerState property on each access.
	/// </summary>
	public virtual int PowerState
	{
		get
		{	      
			int retValue=GetPropertyInt(JNIObjectInstance,"PowerState");

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("PowerState", exception);
            }

            if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"PowerState","Getting value of " + retValue.ToString());			
			return retValue;
			
		}
	}
	/// <summary>
	/// Read-only boolean capability flag; like every getter, it throws through handleException when
	/// Java raises an exception.
	/// </summary>
	public virtual bool CapStatisticsReporting
	{
		get
		{	      
			bool retValue=GetPropertyBool(JNIObjectInstance,"CapStatisticsReporting");

            nuint exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("CapStatisticsReporting", exception);
            }

            if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,"CapStatisticsReporting","Getting value of " + retValue.ToString());			
			return retValue;
			
		}
	}
}
}
