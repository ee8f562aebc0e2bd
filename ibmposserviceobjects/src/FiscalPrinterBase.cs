/*
 * Wraps a Java fiscal printer object, reached through the native JNIBridge.dll, and exposes its
 * Java listener callbacks as .NET events. The constructor starts a dedicated background thread and
 * waits on it. That thread creates a device object and a listener object, binds four managed
 * callbacks to the listener, and registers the listener with the device for status-update,
 * direct-IO, error and output-complete events. It then signals the constructor and parks. The
 * status-update callback turns the integer status into StatusUpdateEventArgs and raises
 * statusUpdateEvents, whose subscriber list, like the other three, is swapped lock-free. When
 * exitThreadEvent is set, which the finalizer does after close() on an open device, the thread
 * removes all four registrations and deletes both Java references.
 */
namespace ibm.pos.serviceobjects {
  using System;
  using System.Runtime.InteropServices;
  using System.Text;
  using System.Diagnostics;
  using System.Threading;

  using ibm.pos.serviceobjects.events;
  using ibm.pos.serviceobjects.events.JNI;
  using ibm.pos.serviceobjects.exceptions;

  public partial class FiscalPrinterBase : MarshalByRefObject {

    //************************************
    // protected Members
    //************************************
    protected int dataAvailableLength;
    // This member will hold the native object instance
    protected UIntPtr JNIObjectInstance;
    /// <summary>
    /// Handle to the object built from "GeneralEventListener". This same handle is the only
    /// argument of all eight add and remove calls in ThreadMethod and the target of all four
    /// Set...JNIDelegate calls, so one object acts as the listener for every event kind.
    /// </summary>
    protected UIntPtr JNIEventInterface;

    /// <summary>
    /// Created in the constructor before the worker thread starts, so ThreadMethod can use it from
    /// its first lines; every write in this file is guarded by isActive(), so no message strings
    /// are built while tracing is off.
    /// </summary>
    protected SOTraceLogger traceLogger;
    protected int _proxyprocessid;
    protected int SOErrorResponse;

    /// <summary>
    /// Owns both Java handles for the object's whole life: it creates them, registers listeners,
    /// blocks on exitThreadEvent, and only after that signal removes the listeners and deletes the
    /// references on the same thread that obtained them.
    /// </summary>
    protected Thread jniHolderThread;
    /// <summary>
    /// The four callback delegates are held in fields rather than locals because native code keeps
    /// the function pointers marshalled from them; a delegate referenced only from native code can
    /// be garbage-collected, leaving that pointer invalid.
    /// </summary>
    protected StatusUpdateEventJNIDelegate statusUpdateEventJNIDelegate;
    protected DirectIOEventJNIDelegate directIOEventJNIDelegate;
    protected ErrorEventJNIDelegate errorEventJNIDelegate;
    protected OutputCompleteEventJNIDelegate outputCompleteEventJNIDelegate;
    /// <summary>
    /// Starts true, so the finalizer skips both close() and the exit signal unless this flag has
    /// been set to false.
    /// </summary>
    protected bool deviceIsClosed = true;
    /// <summary>
    /// Set once by ThreadMethod after the four add calls; the constructor waits on it. Being a
    /// ManualResetEvent it stays signalled, so any later WaitOne on it returns at once.
    /// </summary>
    protected ManualResetEvent threadReadyEvent = new ManualResetEvent(false);
    /// <summary>
    /// The worker thread blocks on this after setup; setting it starts the teardown half of
    /// ThreadMethod. In this file only the finalizer sets it.
    /// </summary>
    protected ManualResetEvent exitThreadEvent = new ManualResetEvent(false);
    protected AutoResetEvent ErrorResponseWaitHandler = new AutoResetEvent(false);
    /// <summary>
    /// Backing delegate for statusUpdateEvents: null while there are no subscribers, and replaced
    /// atomically by the accessors below. The other three private event fields follow the same rule
    /// for their events.
    /// </summary>
    private StatusUpdateEvent statusUpdateEvent;

    private DirectIOEvent directIOEvent;

    private ErrorEvent errorEvent;

    private OutputCompleteEvent outputCompleteEvent;

    /// <summary>
    /// Each extern below is a flat export of JNIBridge.dll; Java objects, classes and method IDs
    /// cross the boundary as opaque UIntPtr handles that managed code only stores and passes back.
    /// </summary>
    [DllImport("JNIBridge.dll")]
    private static extern bool InitializeJVM([In] string ClassPath,
                                             [In] string LibraryPath);

    [DllImport("JNIBridge.dll")]
    private static extern bool DestroyJavaVM();

    [DllImport("JNIBridge.dll")]
    private static extern void ClearException();

    [DllImport("JNIBridge.dll")]
    private static extern bool ExceptionCheck ();

    [DllImport("JNIBridge.dll")]
    private static extern UIntPtr FindClass([In] string szClassName);

    [DllImport("JNIBridge.dll")]
    private static extern UIntPtr GetObjectClass([In] UIntPtr pObject);

    [DllImport("JNIBridge.dll")]
    private static extern bool GetPropertyBool([In] UIntPtr pObject,
                                              [In] string szProperty);

    [DllImport("JNIBridge.dll")]
    private static extern void SetPropertyBool([In] UIntPtr pObject,
                                               [In] string szProperty,
                                               [In] bool bValue);

    [DllImport("JNIBridge.dll")]
    private static extern byte GetPropertyByte([In] UIntPtr pObject,
                                              [In] string szProperty);

    [DllImport("JNIBridge.dll")]
    private static extern int GetPropertyInt([In] UIntPtr pObject,
                                              [In] string szProperty);

    [DllImport("JNIBridge.dll")]
    private static extern long GetPropertyLong([In] UIntPtr pObject,
                                              [In] string szProperty);

    [DllImport("JNIBridge.dll")]
    private static extern void SetPropertyInt([In] UIntPtr pObject,
                                               [In] string szProperty,
                                               [In] int nValue);

    [DllImport("JNIBridge.dll")]
    private static extern void SetPropertyLong([In] UIntPtr pObject,
                                               [In] string szProperty,
                                               [In] long nValue);

    [DllImport("JNIBridge.dll")]
    private static extern UIntPtr NewDeviceClass([In] string szClassName);

    [DllImport("JNIBridge.dll")]
    private static extern UIntPtr NewClassInstance([In] string szClassName,
                                                    [In] string szConstructorSignature,
                                                    [In, MarshalAs( UnmanagedType.LPArray )] JNI.jvalue[] args);

    /// <summary>
    /// The caller owns the StringBuilder and passes its capacity in nSize; the text is marshalled
    /// back as an ANSI C string (LPStr).
    /// </summary>
    [DllImport("JNIBridge.dll")]
    private static extern void GetPropertyString([In] UIntPtr pObject,
                                                  [In] string szProperty,
                                                  [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder szValue,
                                                  [In] int nSize);

    [DllImport("JNIBridge.dll")]
    private static extern void SetPropertyString([In] UIntPtr pObject,
                                                 [In] string szProperty,
                                                 [In] string szValue);

    /// <summary>
    /// jValues carries the Java method's arguments in order, one JNI.jvalue union per parameter.
    /// </summary>
    [DllImport("JNIBridge.dll")]
    private static extern void CallVoidMethod([In] UIntPtr pObject, 
                                              [In] UIntPtr mid, 
                                              [In, MarshalAs(UnmanagedType.LPArray)] JNI.jvalue[] jValues);

    [DllImport("JNIBridge.dll")]
    private static extern UIntPtr CallToStringMethod([In] UIntPtr pObject);

    [DllImport("JNIBridge.dll")]
    private static extern UIntPtr NewStringUTF([In] string szText);

    [DllImport("JNIBridge.dll")]
    private static extern void DeleteLocalReference([In] UIntPtr pObject);

    [DllImport("JNIBridge.dll")]
    private static extern UIntPtr NewIntArray([In] int nSize);

    [DllImport("JNIBridge.dll")]
    private static extern UIntPtr NewByteArray([In] int nSize);

    [DllImport("JNIBridge.dll")]
    private static extern int GetArrayLength([In] UIntPtr pObject);

    /// <summary>
    /// Looks up a method by name and JNI type descriptor; "(Ljpos/events/StatusUpdateListener;)V"
    /// means one argument of that interface type and a void return.
    /// </summary>
    [DllImport("JNIBridge.dll")]
    private static extern UIntPtr GetMethodID([In] UIntPtr pObject,
                                              [In] string szMethod,
                                              [In] string szDescriptor);

    /// <summary>
    /// Returns the pending Java exception handle, or zero when none is pending; ThreadMethod tests
    /// it with ToUInt64() != 0 after each Java call.
    /// </summary>
    [DllImport("JNIBridge.dll")]
    private static extern UIntPtr ExceptionOccurred();

    [DllImport("JNIBridge.dll")]
    private static extern void SetIntArrayRegion([In] UIntPtr pObject,
                                                [In] int nStart,
                                                [In] int nLength,
                                                [In, MarshalAs(UnmanagedType.LPArray)] int [] pBuffer);

    [DllImport("JNIBridge.dll")]
    private static extern void SetByteArrayRegion([In] UIntPtr pObject,
                                                [In] int nStart,
                                                [In] int nLength,
                                                [In, MarshalAs(UnmanagedType.LPArray)] byte [] pBuffer);

    [DllImport("JNIBridge.dll")]
    private static extern UIntPtr NewObjectArray([In] int nSize,
                                           [In] UIntPtr pElementType,
                                           [In] UIntPtr pInitializedClass);

    [DllImport("JNIBridge.dll")]
    private static extern void SetObjectArrayElement([In] UIntPtr pObjectArray,
                                                     [In] int nIndex,
                                                     [In] UIntPtr pObject);

    [DllImport("JNIBridge.dll")]
    private static extern UIntPtr GetObjectArrayElement([In] UIntPtr pObjectArray,
                                                        [In] int nIndex);

    [DllImport("JNIBridge.dll")]
    private static extern IntPtr GetStringUTFChars([In] UIntPtr pString, ref int mustRelease);

    [DllImport("JNIBridge.dll")]
    private static extern IntPtr GetIntArrayElements([In] UIntPtr pIntArry, ref int mustRelease);

    [DllImport("JNIBridge.dll")]
    private static extern IntPtr GetByteArrayElements([In] UIntPtr pIntArry, ref int mustRelease);

    [DllImport("JNIBridge.dll")]
    private static extern void ReleaseIntArrayElements([In] UIntPtr pArray, IntPtr pElements, [In] int nMode);

    [DllImport("JNIBridge.dll")]
    private static extern void ReleaseByteArrayElements([In] UIntPtr pArray, IntPtr pElements, [In] int nMode);

    [DllImport("JNIBridge.dll")]
    private static extern void ReleaseStringUTFChars([In] UIntPtr pString, [In] IntPtr utf);

    /// <summary>
    /// MarshalAs(FunctionPtr) makes the runtime hand each delegate to native code as a function
    /// pointer, which stays callable only while the delegate object is alive.
    /// </summary>
    [DllImport("JNIBridge.dll")]
    private static extern void SetDataEventJNIDelegate([In] UIntPtr pObject,
                                                       [In, MarshalAs(UnmanagedType.FunctionPtr)]
                                                       DataEventJNIDelegate lpDelegate);

    [DllImport("JNIBridge.dll")]
    private static extern void SetStatusUpdateEventJNIDelegate([In]UIntPtr pObject,
                                                              [In, MarshalAs(UnmanagedType.FunctionPtr)]
                                                              StatusUpdateEventJNIDelegate lpDelegate);

    [DllImport("JNIBridge.dll")]
    private static extern void SetErrorEventJNIDelegate([In]UIntPtr pObject,
                                                              [In, MarshalAs(UnmanagedType.FunctionPtr)]
                                                              ErrorEventJNIDelegate lpDelegate);

    [DllImport("JNIBridge.dll")]
    private static extern void SetOutputCompleteEventJNIDelegate([In]UIntPtr pObject,
                                                                   [In, MarshalAs(UnmanagedType.FunctionPtr)]
                                                                   OutputCompleteEventJNIDelegate lpDelegate);

    [DllImport("JNIBridge.dll")]
    private static extern void SetDirectIOEventJNIDelegate([In]UIntPtr pObject,
                                                           [In, MarshalAs(UnmanagedType.FunctionPtr)]
                                                           DirectIOEventJNIDelegate lpDelegate);

    [DllImport("JNIBridge.dll")]
    private static extern int GetPropertyByteArrayLen([In] UIntPtr pObject,
                                                      [In] string szProperty);

    [DllImport("JNIBridge.dll")]
    private static extern void GetPropertyByteArray([In] UIntPtr pObject,
                                                [In] string szProperty,
                                                [Out] byte[] pByte,                    
                                                [In] int Size);

    [DllImport("JNIBridge.dll")]
    private static extern int GetPropertyIntArrayLen([In] UIntPtr pObject,
                                                      [In] string szProperty);

    [DllImport("JNIBridge.dll")]
    private static extern void GetPropertyIntArray([In] UIntPtr pObject,
                                                    [In] string szProperty,
                                                    [Out] int[] pByte,
                                                    [In] int Size);

    [DllImport("JNIBridge.dll")]
    private static extern void GetStackTrace ([In] UIntPtr pThrowable,
                                              [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder szValue,
                                              [In] int nSize);

    /// <summary>
    /// Runs once on jniHolderThread in two phases split by a blocking wait: setup (create objects,
    /// attach callbacks, add four listeners, signal ready) and teardown (remove the four listeners,
    /// delete references), so both phases use the same thread's JNI references.
    /// </summary>
    protected virtual void ThreadMethod()
    {
      // Creation of the class, each addListener() sends a 
      // event back (from JAVA to C#), then the event recieving class, will 
      // forward this call back to the process that registered that 
      // predefined event for listening.
      JNIObjectInstance = NewDeviceClass("jpos/FiscalPrinter");
      // The device handle above is the object whose add and remove methods are called; this
      // listener handle is the object passed to them.
      JNIEventInterface = NewDeviceClass("GeneralEventListener");
      // Reused for the method ID of each add and remove call in turn; every lookup is made on
      // JNIObjectInstance.
      UIntPtr classMethod;

      // Addition of Event Listeners to the FiscalPrinter Class that was
      // just created (GeneralEventListener). Every Listener will have a
      // JNI Delegate.
      traceLogger.InitializeTrace("FiscalPrinter", string.Empty);

      //****************************
      // jpos.events.StatusUpdateListener
      //****************************
      statusUpdateEventJNIDelegate = new StatusUpdateEventJNIDelegate( StatusUpdateEventJNIDelegate );
      // The callback is attached to the listener before addStatusUpdateListener is called; the
      // same attach-then-add order is kept for the three other event kinds.
      SetStatusUpdateEventJNIDelegate( JNIEventInterface, statusUpdateEventJNIDelegate );

      classMethod = GetMethodID( JNIObjectInstance,
                                 "addStatusUpdateListener",
                                 "(Ljpos/events/StatusUpdateListener;)V" );

      // One-element argument array whose object member l holds the listener handle; it is built
      // once and reused unchanged for all eight add and remove calls, since each takes that same
      // single argument.
      JNI.jvalue[] jValues = new JNI.jvalue[1];
      jValues[0].l  = JNIEventInterface;

      if(traceLogger.isActive())
         traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling addStatusUpdateListener");
      CallVoidMethod( JNIObjectInstance, classMethod, jValues );

      // A pending Java exception is logged and cleared here. Execution goes on to register the next
      // listener, so one failed registration does not stop the others.
      if (ExceptionOccurred().ToUInt64() != 0)
      {
        if(traceLogger.isActive())
           traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addStatusUpdateListener");
        ClearException();
      }

      //****************************
      // jpos.events.DirectIOListener 
      //****************************
      directIOEventJNIDelegate = new DirectIOEventJNIDelegate( DirectIOEventJNIDelegate );
      // Same listener and same jValues as before; only the delegate and the Java method name
      // change for direct-IO events.
      SetDirectIOEventJNIDelegate( JNIEventInterface, directIOEventJNIDelegate );

      classMethod = GetMethodID( JNIObjectInstance,
                                 "addDirectIOListener",
                                 "(Ljpos/events/DirectIOListener;)V" );

      if(traceLogger.isActive())
         traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling addDirectIOListener");
      CallVoidMethod( JNIObjectInstance, classMethod, jValues );

      if (ExceptionOccurred().ToUInt64() != 0)
      {
        if(traceLogger.isActive())
           traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addDirectIOListener");
        ClearException();
      }

      //****************************
      // jpos.events.ErrorListener 
      //****************************
      errorEventJNIDelegate = new ErrorEventJNIDelegate( ErrorEventJNIDelegate );
      SetErrorEventJNIDelegate( JNIEventInterface, errorEventJNIDelegate );

      classMethod = GetMethodID( JNIObjectInstance,
                                 "addErrorListener",
                                 "(Ljpos/events/ErrorListener;)V" );

      if(traceLogger.isActive())
         traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling addErrorListener");
      CallVoidMethod( JNIObjectInstance, classMethod, jValues );

      if (ExceptionOccurred().ToUInt64() != 0)
      {
        if(traceLogger.isActive())
           traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addErrorListener");
        ClearException();
      }

      //****************************
      // jpos.events.OutputCompleteListener 
      //****************************
      outputCompleteEventJNIDelegate = new OutputCompleteEventJNIDelegate( OutputCompleteEventJNIDelegate );
      SetOutputCompleteEventJNIDelegate( JNIEventInterface, outputCompleteEventJNIDelegate );

      classMethod = GetMethodID( JNIObjectInstance,
                                 "addOutputCompleteListener",
                                 "(Ljpos/events/OutputCompleteListener;)V" );

      if(traceLogger.isActive())
         traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling addOutputCompleteListener");
      CallVoidMethod( JNIObjectInstance, classMethod, jValues );

      if (ExceptionOccurred().ToUInt64() != 0)
      {
        if(traceLogger.isActive())
           traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addOutputCompleteListener");
        ClearException();
      }
      // traceLogger is still written to after this call, by the teardown messages below.
      traceLogger.ReleaseListener();

      // Wakes the constructor, so all of the setup above finishes before any constructor returns.
      // It must be set before the wait below, or the constructor and this thread would each wait
      // on the other.
      threadReadyEvent.Set();
      // The thread stays blocked here, keeping both Java handles alive, until exitThreadEvent is
      // set.
      exitThreadEvent.WaitOne();

      if (traceLogger.isActive())
      traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Entering...");

      // Pauses two seconds after the exit signal before any listener is removed.
      System.Threading.Thread.Sleep(2000);
      if (traceLogger.isActive())
      traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "Waiting 2 Seconds ...");


      //****************************
      classMethod = GetMethodID( JNIObjectInstance,
                                 "removeStatusUpdateListener",
                                 "(Ljpos/events/StatusUpdateListener;)V" );

      // Teardown removes the listener from each event kind in the same order it was added, passing
      // the same jValues so the device is given the exact object it registered.
      if(traceLogger.isActive())
         traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling removeStatusUpdateListener");
      CallVoidMethod( JNIObjectInstance, classMethod, jValues );

      // A failed removal is logged and cleared like a failed registration, and teardown goes on so
      // the remaining removals and both reference deletes still run.
      if (ExceptionOccurred().ToUInt64() != 0)
      {
        if(traceLogger.isActive())
           traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeStatusUpdateListener");
        ClearException();
      }
      //****************************

      classMethod = GetMethodID( JNIObjectInstance,
                                 "removeDirectIOListener",
                                 "(Ljpos/events/DirectIOListener;)V" );

      if(traceLogger.isActive())
         traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling removeDirectIOListener");
      CallVoidMethod( JNIObjectInstance, classMethod, jValues );

      if (ExceptionOccurred().ToUInt64() != 0)
      {
        if(traceLogger.isActive())
           traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeDirectIOListener");
        ClearException();
      }
      //****************************

      classMethod = GetMethodID( JNIObjectInstance,
                                 "removeErrorListener",
                                 "(Ljpos/events/ErrorListener;)V" );

      if(traceLogger.isActive())
         traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling removeErrorListener");
      CallVoidMethod( JNIObjectInstance, classMethod, jValues );

      if (ExceptionOccurred().ToUInt64() != 0)
      {
        if(traceLogger.isActive())
           traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeErrorListener");
        ClearException();
      }
      //****************************

      classMethod = GetMethodID( JNIObjectInstance,
                                 "removeOutputCompleteListener",
                                 "(Ljpos/events/OutputCompleteListener;)V" );

      if(traceLogger.isActive())
         traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling removeOutputCompleteListener");
      CallVoidMethod( JNIObjectInstance, classMethod, jValues );

      if (ExceptionOccurred().ToUInt64() != 0)
      {
        if(traceLogger.isActive())
           traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeOutputCompleteListener");
        ClearException();
      }
      //****************************

      DeleteLocalReference( JNIEventInterface );
      // Both deletes come after all four remove calls, because those calls still pass the listener
      // handle and target the device handle.
      DeleteLocalReference( JNIObjectInstance );

      // After this the method returns and jniHolderThread ends; nothing in this file starts it
      // again.
      if (traceLogger.isActive())
         traceLogger.Write( TraceLevel.Verbose, "ThreadMethod", "() - Exit " );
    }
    //************************************
    // Public members
    //************************************

    public FiscalPrinterBase() 
    {

		    // The logger has to exist before the thread starts, since ThreadMethod calls
		    // InitializeTrace on it right away.
		    traceLogger               = new SOTraceLogger();

        // At construction, a thread that will be handling the JNI calls is 
        // created.
        jniHolderThread       = new Thread(new ThreadStart(ThreadMethod));
        // A background thread does not keep the process alive, so a worker parked on an
        // unsignalled exitThreadEvent does not block process exit.
        jniHolderThread.IsBackground = true;
        // The constructor then blocks until ThreadMethod has created both Java objects and made
        // all four add calls. A constructed instance therefore already has its listeners in place,
        // though a failed registration is only logged.
        jniHolderThread.Start();

		    // Wait to the thread each time it's sent out to create the native object
		    // and to add each event.
        threadReadyEvent.WaitOne();
    }

  /// <summary>
  /// Runs on the finalizer thread. Only when deviceIsClosed is false does it call close() and then
  /// set exitThreadEvent; when the flag is true it does nothing and the worker thread stays parked.
  /// </summary>
  ~FiscalPrinterBase()
  {
		// Client forgot to use close() method
		// to close the device, we will call it here.
		if (!deviceIsClosed) 
    {
      // close() is tried while the Java objects still exist, before teardown is signalled. A
      // PointOfServiceException from it is ignored, any other exception is traced with its stack,
      // and in both cases execution reaches the exit signal below.
      try
	    {
        close();
      }
      catch(exceptions.PointOfServiceException)
      {
      }
      catch(Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "~FiscalPrinter", " - Exception Occurred - " + e.Message + "\n" + e.StackTrace);
      }

      try 
      {
        // Lets ThreadMethod run its teardown on its own thread; the finalizer does not wait for
        // it. The separate try keeps a failure here from escaping the finalizer.
        exitThreadEvent.Set();
      } 
      catch (Exception ex) 
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "~FiscalPrinter", " - Exception Occurred - " + ex.Message + "\n" + ex.StackTrace);
			}
    }
  }


    /// <summary>
    /// The add and remove accessors update the backing field with a compare-and-swap loop instead
    /// of a lock; directIOEvents, errorEvents and outputCompleteEvents repeat the identical pattern
    /// on their own fields.
    /// </summary>
    public event StatusUpdateEvent statusUpdateEvents
    {
            add
            {
                StatusUpdateEvent oldEventHandler;
                StatusUpdateEvent newEventHandler = statusUpdateEvent;

                do
                {
                    oldEventHandler = newEventHandler;
                    // Delegate.Combine with a null current list returns value alone, so the first
                    // subscriber needs no special case; adding the same handler twice puts it in
                    // the list twice.
                    StatusUpdateEvent temp = (StatusUpdateEvent)
                        Delegate.Combine(oldEventHandler, value);

                    // CompareExchange stores temp only if the field still equals oldEventHandler
                    // and returns what the field held. Example: threads A and B both read {h1}; A
                    // stores {h1,hA}; B's exchange returns {h1,hA}, not {h1}, so B loops and
                    // stores {h1,hA,hB}, and no handler is lost.
                    newEventHandler =
                        Interlocked.CompareExchange<StatusUpdateEvent>
                        (ref statusUpdateEvent, temp, oldEventHandler);
                } while (newEventHandler != oldEventHandler);
            }
            remove
            {
                StatusUpdateEvent oldEventHandler;
                StatusUpdateEvent newEventHandler = statusUpdateEvent;

                do
                {
                    oldEventHandler = newEventHandler;
                    // Delegate.Remove takes off the last occurrence of value; a handler that is
                    // not present leaves the list unchanged, and removing the only handler yields
                    // null.
                    StatusUpdateEvent temp =
                        (StatusUpdateEvent)Delegate.Remove(oldEventHandler, value);

                    newEventHandler =
                        Interlocked.CompareExchange<StatusUpdateEvent>
                        (ref statusUpdateEvent, temp, oldEventHandler);
                } while (newEventHandler != oldEventHandler);
            }

    }

    /// <summary>
    /// Same compare-and-swap accessors as statusUpdateEvents, working on directIOEvent.
    /// </summary>
    public event DirectIOEvent directIOEvents
    {
            add
            {
                DirectIOEvent oldEventHandler;
                DirectIOEvent newEventHandler = directIOEvent;

                do
                {
                    oldEventHandler = newEventHandler;
                    DirectIOEvent temp = (DirectIOEvent)
                        Delegate.Combine(oldEventHandler, value);

                    newEventHandler =
                        Interlocked.CompareExchange<DirectIOEvent>
                        (ref directIOEvent, temp, oldEventHandler);
                } while (newEventHandler != oldEventHandler);
            }
            remove
            {
                DirectIOEvent oldEventHandler;
                DirectIOEvent newEventHandler = directIOEvent;

                do
                {
                    oldEventHandler = newEventHandler;
                    DirectIOEvent temp =
                        (DirectIOEvent)Delegate.Remove(oldEventHandler, value);

                    newEventHandler =
                        Interlocked.CompareExchange<DirectIOEvent>
                        (ref directIOEvent, temp, oldEventHandler);
                } while (newEventHandler != oldEventHandler);
            }

    }

    /// <summary>
    /// Same pattern again, on errorEvent.
    /// </summary>
    public event ErrorEvent errorEvents
    {
            add
            {
                ErrorEvent oldEventHandler;
                ErrorEvent newEventHandler = errorEvent;

                do
                {
                    oldEventHandler = newEventHandler;
                    ErrorEvent temp = (ErrorEvent)
                        Delegate.Combine(oldEventHandler, value);

                    newEventHandler =
                        Interlocked.CompareExchange<ErrorEvent>
                        (ref errorEvent, temp, oldEventHandler);
                } while (newEventHandler != oldEventHandler);
            }
            remove
            {
                ErrorEvent oldEventHandler;
                ErrorEvent newEventHandler = errorEvent;

                do
                {
                    oldEventHandler = newEventHandler;
                    ErrorEvent temp =
                        (ErrorEvent)Delegate.Remove(oldEventHandler, value);

                    newEventHandler =
                        Interlocked.CompareExchange<ErrorEvent>
                        (ref errorEvent, temp, oldEventHandler);
                } while (newEventHandler != oldEventHandler);
            }

    }

    /// <summary>
    /// Same pattern again, on outputCompleteEvent.
    /// </summary>
    public event OutputCompleteEvent outputCompleteEvents
    {
            add
            {
                OutputCompleteEvent oldEventHandler;
                OutputCompleteEvent newEventHandler = outputCompleteEvent;

                do
                {
                    oldEventHandler = newEventHandler;
                    OutputCompleteEvent temp = (OutputCompleteEvent)
                        Delegate.Combine(oldEventHandler, value);

                    newEventHandler =
                        Interlocked.CompareExchange<OutputCompleteEvent>
                        (ref outputCompleteEvent, temp, oldEventHandler);
                } while (newEventHandler != oldEventHandler);
            }
            remove
            {
                OutputCompleteEvent oldEventHandler;
                OutputCompleteEvent newEventHandler = outputCompleteEvent;

                do
                {
                    oldEventHandler = newEventHandler;
                    OutputCompleteEvent temp =
                        (OutputCompleteEvent)Delegate.Remove(oldEventHandler, value);

                    newEventHandler =
                        Interlocked.CompareExchange<OutputCompleteEvent>
                        (ref outputCompleteEvent, temp, oldEventHandler);
                } while (newEventHandler != oldEventHandler);
            }
    }


    //************************************
    // Protected Methods
    //************************************

    ///////////////////////////////////////////////////////////////////////////////
    // STATUS UPDATE EVENT
    ///////////////////////////////////////////////////////////////////////////////
    // This method is the method to be subscribed
    protected virtual void StatusUpdateEventJNIDelegate( int status )
    {
      StatusUpdateEventArgs eventUpdateStatusEventArgs;

      // Event can be sent even if no one has susbcribed to the event listener
      // so we need a try catch
      try
      {
        // The raw status value is traced before any delivery, so it is logged even when no one is
        // subscribed.
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", "(" + status.ToString() + ")");

        // To use common interface behavior, the status Update arguments are
        // converted to reflect the triggered event.
        eventUpdateStatusEventArgs = new StatusUpdateEventArgs(status);

        // method with the event arguments is invoked
        statusUpdateEvent(this, eventUpdateStatusEventArgs);

      }
      catch (Exception eventException)
      {
        // The catch covers both a null statusUpdateEvent, where the invocation throws, and an
        // exception thrown by a subscriber, after which handlers later in the invocation list are
        // not called. Either case is traced only at Verbose level, and nothing propagates back to
        // the caller.
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Verbose, "StatusUpdateEventJNIDelegate",
                            string.Format("Exception occured on StatusUpdateEvent {0}\nException Type: {1}\nException Message:{2}", status.ToString(), eventException.GetType().ToString(), eventException.Message));
        // Returning here skips the success trace, so that message appears only when every
        // subscribed handler returned normally.
        return;
      }

      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", "StatusUpdateEvent " + status.ToString() + " was succesfully sent.");
    }

  }

}
