/*
 * Wraps a Java motion-sensor device object, reached through native exports of JNIBridge.dll, in a
 * .NET class that derives from MarshalByRefObject. A background holder thread creates the Java
 * device and a Java listener object, hooks two managed callbacks into the listener, registers it
 * for status-update and direct-IO events, and then waits on exitThreadEvent before unregistering
 * and deleting both references. The device methods and properties look up a Java method or
 * property by name on JNIObjectInstance, call it, and then check for a pending Java exception,
 * which handleException turns into a thrown PointOfServiceException; retrieveStatistics instead
 * returns the codes. A successful open marks the device open and starts a watcher thread that
 * calls close once the calling application's process is gone. close, the finalizer and that
 * watcher are the paths that set exitThreadEvent so the holder thread can finish its cleanup.
 */
using System;
using System.Text;
using System.Diagnostics;
using Microsoft.Win32;
using System.Threading;
using ibm.pos.serviceobjects.JNI;
using ibm.pos.serviceobjects.exceptions;
using ibm.pos.serviceobjects.events.JNI;
using ibm.pos.serviceobjects.events;

namespace ibm.pos.serviceobjects
{
    /// <summary>
    /// Because it derives from MarshalByRefObject, callers in another application domain or over
    /// remoting get a proxy, and each call runs on this one instance rather than on a copy of it.
    /// </summary>
    public class MotionSensorBase : MarshalByRefObject
    {
        /// <summary>
        /// Reference to the Java device object, assigned by NewDeviceClass in ThreadMethod. Every
        /// device method and property targets it, so nothing should call through it before the
        /// constructor has returned.
        /// </summary>
        protected UIntPtr JNIObjectInstance = new UIntPtr();
        /// <summary>
        /// Reference to the Java listener object that receives device events and forwards them to
        /// the two managed delegates. It is the single argument passed to each add and remove
        /// listener call.
        /// </summary>
        protected UIntPtr JNIEventInterface = new UIntPtr();
        /// <summary>
        /// Created first in the constructor, before the holder thread starts, because ThreadMethod
        /// and both event callbacks call isActive on it.
        /// </summary>
        protected SOTraceLogger traceLogger;
        /// <summary>
        /// Starts true and becomes false only after a successful open. The finalizer and the
        /// automatic-close watcher call close only while it is false, and every exit from close
        /// that runs past the Java call sets it back to true.
        /// </summary>
        protected bool deviceIsClosed = true;
        /// <summary>
        /// Process id of the application that opened the device. open and the ProxyProcessId setter
        /// write it, and ProxyProcessAutomaticClose polls it.
        /// </summary>
        protected int _proxyprocessid;

        /// <summary>
        /// Set by ThreadMethod once both listeners are registered. The constructor waits on it, so
        /// no call can reach the Java object before the object exists.
        /// </summary>
        protected ManualResetEvent threadReadyEvent = new ManualResetEvent(false);
        /// <summary>
        /// Tells the holder thread to unregister the listeners and delete its references. As a
        /// ManualResetEvent it stays signalled once set, so a second Set does nothing and any later
        /// wait on it returns at once.
        /// </summary>
        protected ManualResetEvent exitThreadEvent = new ManualResetEvent(false);

        /// <summary>
        /// AutoResetEvent released by ErrorResponseSetSignal. Each Set lets a single waiting thread
        /// through and then resets by itself.
        /// </summary>
        protected AutoResetEvent ErrorResponseWaitHandler = new AutoResetEvent(false);

        /// <summary>
        /// Thread that runs ThreadMethod. open and close replace it with whatever
        /// HolderThread.Restart returns.
        /// </summary>
        protected Thread jniHolderThread;

        /// <summary>
        /// Both delegates are kept in fields because they are handed to native code as function
        /// pointers. A delegate that the garbage collector reclaimed would leave the native
        /// listener calling into freed code.
        /// </summary>
        protected StatusUpdateEventJNIDelegate statusUpdateEventJNIDelegate;
        protected DirectIOEventJNIDelegate directIOEventJNIDelegate;

        /// <summary>
        /// Starts the holder thread as a background thread, so it does not keep the process alive.
        /// It then blocks until ThreadMethod sets threadReadyEvent, so by the time the constructor
        /// returns both Java references exist and both listener registrations have been tried.
        /// </summary>
        public MotionSensorBase()
        {
            traceLogger = new SOTraceLogger();
            jniHolderThread = new Thread(new ThreadStart(ThreadMethod));
            jniHolderThread.IsBackground = true;
            jniHolderThread.Start();
            threadReadyEvent.WaitOne();
        }

        /// <summary>
        /// Does work only if the object is finalized while still open. A PointOfServiceException
        /// from close is swallowed, and any other exception is traced, because an exception
        /// escaping a finalizer ends the process.
        /// </summary>
        ~MotionSensorBase()
        {
            if (!deviceIsClosed)
            {
                try
                {
                    this.close();
                }
                catch (PointOfServiceException)
                {
                    // It's ok, We already tried explicitly.
                }
                catch (Exception e)
                {
                    if (traceLogger.isActive())
                        traceLogger.Write(TraceLevel.Error, "~MotionSensor", " - Exception Occurred - " + e.Message + "\n" + e.StackTrace);
                }
                // Sets exitThreadEvent again, although close normally sets it, so the holder
                // thread is released even when close failed before reaching its own Set.
                try
                {
                    exitThreadEvent.Set();
                }
                catch (Exception e)
                {
                    if (traceLogger.isActive())
                        traceLogger.Write(TraceLevel.Error, "~MotionSensor", " - Exception Occurred - " + e.Message + "\n" + e.StackTrace);
                }
            }
        }
        /// <summary>
        /// Raised from StatusUpdateEventJNIDelegate with the status value passed in by the Java
        /// listener.
        /// </summary>
        public event global::ibm.pos.serviceobjects.events.StatusUpdateEvent statusUpdateEvents;

        /// <summary>
        /// Raised from DirectIOEventJNIDelegate with the event number, the data value and the
        /// string passed in by the Java listener.
        /// </summary>
        public event global::ibm.pos.serviceobjects.events.DirectIOEvent directIOEvents;


        /// <summary>
        /// Callback that native code invokes through the listener. It wraps the status in
        /// StatusUpdateEventArgs and raises statusUpdateEvents synchronously on the calling thread.
        /// Any exception is traced at Verbose level and stops here, so nothing propagates back into
        /// native code; that includes the NullReferenceException raised when no handler is
        /// attached. Because the method is virtual and ThreadMethod creates the delegate from it,
        /// an override in a derived class is what native code ends up calling.
        /// </summary>
        protected virtual void StatusUpdateEventJNIDelegate(int status)
        {
            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", "(" + status.ToString() + ")");
                StatusUpdateEventArgs statusUpdateEventArg = new StatusUpdateEventArgs(status);
                this.statusUpdateEvents(this, statusUpdateEventArg);
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", string.Format("Exception occured on StatusUpdateEvent {0}\nException Type: {1}\nException Message:{2}", status.ToString(), e.GetType().ToString(), e.Message));
                return;
            }
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", string.Format("StatusUpdateEvent {0} was succesfully sent.", status.ToString()));
        }

        /// <summary>
        /// Same pattern as the status callback: it wraps the three values in DirectIOEventArgs and
        /// raises directIOEvents, and any exception is traced and not rethrown. The blob is passed
        /// to handlers unchanged, but every trace line shows only the word string in its place, so
        /// its content never reaches the log.
        /// </summary>
        protected virtual void DirectIOEventJNIDelegate(int eventNumber, int data, string blob)
        {
            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "DirectIOEventJNIDelegate", "(" + eventNumber + ", " + data + ", string)");
                DirectIOEventArgs directIOEventArg = new DirectIOEventArgs(eventNumber, data, blob);
                this.directIOEvents(this, directIOEventArg);
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "DirectIOEventJNIDelegate", string.Format("Exception occured on DirectIOEvent {0},{1},{2}\nException Type: {3}\nException Message:{4}", eventNumber.ToString(),data.ToString(),"string", e.GetType().ToString(), e.Message));
                return;
            }
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "DirectIOEventJNIDelegate", string.Format("DirectIOEvent {0},{1},{2} was succesfully sent.", eventNumber.ToString(), data.ToString(),"string"));
        }


        /// <summary>
        /// Runs on a dedicated thread from construction or open until a close. The JNI objects are created
        /// here, and both listeners are added here. This thread then blocks until exitThreadEvent
        /// is set, and only after that removes the listeners and deletes the two references. Every
        /// exit path that ends the device has to set exitThreadEvent, or this thread never finishes
        /// its cleanup.
        /// </summary>
        protected virtual void ThreadMethod()
        {
            // Both objects are created by class name through the bridge. The first is the device
            // that the public members act on; the second is the listener that carries events back
            // into the two delegates.
            JNIObjectInstance = NewDeviceClass("jpos/MotionSensor");
            JNIEventInterface = NewDeviceClass("GeneralEventListener");

            UIntPtr pMethodID;
            UIntPtr exception;

            // One-element argument array holding the listener reference. The same array is reused
            // for all four add and remove calls, so each remove names the same listener that was
            // added.
            jvalue[] _argument = new jvalue[1];
            _argument[0].l = JNIEventInterface;

            // Tracing is initialised here with an empty device name so that the registration steps
            // can be logged; open initialises it again with the real name.
            this.traceLogger.InitializeTrace("MotionSensor", string.Empty);

            // The delegate is stored in its field before it is handed to the bridge, which keeps
            // it alive for as long as the listener may call it.
            statusUpdateEventJNIDelegate = new StatusUpdateEventJNIDelegate(StatusUpdateEventJNIDelegate);
            SetStatusUpdateEventJNIDelegate(JNIEventInterface, statusUpdateEventJNIDelegate);

            // The JNI descriptor gives one StatusUpdateListener argument and a void return. The
            // lookup matches on both name and descriptor, so both must match the Java method
            // exactly.
            pMethodID = GetMethodID(JNIObjectInstance, "addStatusUpdateListener", "(Ljpos/events/StatusUpdateListener;)V");

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling addStatusUpdateListener");
            
            CallVoidMethod(JNIObjectInstance, pMethodID, _argument);
            // A failed registration is traced and the pending Java exception is cleared, but the
            // thread carries on. Status events then do not arrive, and the constructor still
            // returns normally.
            exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addStatusUpdateListener");
                ClearException();
            }
            
            directIOEventJNIDelegate = new DirectIOEventJNIDelegate(DirectIOEventJNIDelegate);
            SetDirectIOEventJNIDelegate(JNIEventInterface, directIOEventJNIDelegate);

            // Same steps for direct-IO events, reusing the same listener argument and the same
            // check, trace and clear handling of a Java exception.
            pMethodID = GetMethodID(JNIObjectInstance, "addDirectIOListener", "(Ljpos/events/DirectIOListener;)V");

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling addDirectIOListener");
            
            CallVoidMethod(JNIObjectInstance, pMethodID, _argument);
            exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addDirectIOListener");
                ClearException();
            }
            

            this.traceLogger.ReleaseListener();

            // From this point the constructor may return. The thread then parks on exitThreadEvent
            // for as long as the device is in use.
            threadReadyEvent.Set();
            exitThreadEvent.WaitOne();

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Entering...");
            // After the exit signal the listeners stay registered for two more seconds. Events
            // raised in that window are still delivered through the delegates before removal.
            Thread.Sleep(2000);
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "Waiting 2 Seconds ...");

            // Removal uses the same argument array as the add calls, with matching descriptors.
            // Exceptions are again only traced and cleared, so a failed removal does not stop the
            // reference deletion below.
            pMethodID = GetMethodID(JNIObjectInstance, "removeStatusUpdateListener", "(Ljpos/events/StatusUpdateListener;)V");
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling removeStatusUpdateListener");
            
            CallVoidMethod(JNIObjectInstance, pMethodID, _argument);
            exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeStatusUpdateListener");
                ClearException();
            }

            pMethodID = GetMethodID(JNIObjectInstance, "removeDirectIOListener", "(Ljpos/events/DirectIOListener;)V");
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling removeDirectIOListener");
            
            CallVoidMethod(JNIObjectInstance, pMethodID, _argument);
            exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeDirectIOListener");
                ClearException();
            }
            

            // The listener reference is deleted before the device reference. Both fields keep
            // their old values afterwards, and only a new run of ThreadMethod assigns fresh
            // references.
            DeleteLocalReference(JNIEventInterface);
            DeleteLocalReference(JNIObjectInstance);
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Exit ");
        }

        /// <summary>
        /// Native entry points exported by JNIBridge.dll, bound by name through DllImport. Under
        /// the default marshaling, string parameters go out as ANSI, so each managed signature must
        /// match its native export exactly.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern bool
        InitializeJVM([System.Runtime.InteropServices.In] string ClassPath,
            [System.Runtime.InteropServices.In] string LibraryPath);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern bool
        DestroyJavaVM();

        /// <summary>
        /// Clears any pending Java exception. Most methods below call it before their Java call, so
        /// that ExceptionOccurred afterwards reports only what that call raised.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern void
        ClearException();

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern bool
        ExceptionCheck();

        /// <summary>
        /// Used by retrieveStatistics to get the java/lang/String class as the element type of the
        /// array it builds.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern UIntPtr
        FindClass([System.Runtime.InteropServices.In] string szClassName);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern UIntPtr
        GetObjectClass([System.Runtime.InteropServices.In] UIntPtr pObject);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern bool
        GetPropertyBool([System.Runtime.InteropServices.In] UIntPtr pObject,
            [System.Runtime.InteropServices.In] string szProperty);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern void
        SetPropertyBool([System.Runtime.InteropServices.In] UIntPtr pObject,
            [System.Runtime.InteropServices.In] string szProperty,
            [System.Runtime.InteropServices.In] bool bValue);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern Byte
        GetPropertyByte([System.Runtime.InteropServices.In] UIntPtr pObject,
            [System.Runtime.InteropServices.In] string szProperty);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern Int32
        GetPropertyInt([System.Runtime.InteropServices.In] UIntPtr pObject,
            [System.Runtime.InteropServices.In] string szProperty);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern Int64
        GetPropertyLong([System.Runtime.InteropServices.In] UIntPtr pObject,
            [System.Runtime.InteropServices.In] string szProperty);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern void
        SetPropertyInt([System.Runtime.InteropServices.In] UIntPtr pObject,
            [System.Runtime.InteropServices.In] string szProperty,
            [System.Runtime.InteropServices.In] Int32 nValue);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern void
        SetPropertyLong([System.Runtime.InteropServices.In] UIntPtr pObject,
            [System.Runtime.InteropServices.In] string szProperty,
            [System.Runtime.InteropServices.In] Int64 nValue);

        /// <summary>
        /// Used only in ThreadMethod, with class names in slash-separated form.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern UIntPtr
        NewDeviceClass([System.Runtime.InteropServices.In] string szClassName);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern UIntPtr
        NewClassInstance([System.Runtime.InteropServices.In] string szClassName,
            [System.Runtime.InteropServices.In] string szConstructorSignature,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] jvalue[] args);
        //	Arg 2 = signature, Arg 3.. = constructor arguments

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern void
        GetPropertyString([System.Runtime.InteropServices.In] UIntPtr pObject,
            [System.Runtime.InteropServices.In] string szProperty,
            [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] StringBuilder szValue,
            [System.Runtime.InteropServices.In] Int32 nSize);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern void
        SetPropertyString([System.Runtime.InteropServices.In] UIntPtr pObject,
            [System.Runtime.InteropServices.In] string szProperty,
            [System.Runtime.InteropServices.In] string szValue);

        /// <summary>
        /// Calls a void Java method, with the arguments laid out in a jvalue array in parameter
        /// order. The method ID comes from GetMethodID for the same object.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern void
        CallVoidMethod([System.Runtime.InteropServices.In] UIntPtr pObject,
            [System.Runtime.InteropServices.In] UIntPtr mid,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] jvalue[] jValues);

        /// <summary>
        /// This is the only import marked protected, so derived classes can call it. SizeParamIndex
        /// 5 points the marshaler at intSize, the sixth parameter, as the length of strArg.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        protected static extern void
            CallVoidMethodStringArray([System.Runtime.InteropServices.In] UIntPtr pObject,
            [System.Runtime.InteropServices.In] UIntPtr mid,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] jvalue[] jValues,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, ArraySubType = System.Runtime.InteropServices.UnmanagedType.LPStr, SizeParamIndex = 5)] string[] strArg,
            [System.Runtime.InteropServices.In] Int32[] intPos,
            [System.Runtime.InteropServices.In] Int32 intSize);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern void
            CallVoidMethodObject([System.Runtime.InteropServices.In] UIntPtr pObject,
            [System.Runtime.InteropServices.In] UIntPtr mid,
            [System.Runtime.InteropServices.In] UIntPtr objEventInterface);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern UIntPtr
        CallToStringMethod([System.Runtime.InteropServices.In] UIntPtr pObject);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern UIntPtr
        NewStringUTF([System.Runtime.InteropServices.In] string szText);

        /// <summary>
        /// Frees a Java reference. The methods below pass here the strings and arrays they create
        /// once they are done with them, and on failure paths they do so before handleException
        /// throws.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern void
        DeleteLocalReference([System.Runtime.InteropServices.In] UIntPtr pObject);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern UIntPtr
        NewIntArray([System.Runtime.InteropServices.In] Int32 nSize);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern UIntPtr
        NewByteArray([System.Runtime.InteropServices.In] Int32 nSize);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern Int32
        GetArrayLength([System.Runtime.InteropServices.In] UIntPtr pObject);

        /// <summary>
        /// Takes the object, a method name and a JNI descriptor, such as (I)V for a method with one
        /// int argument and a void return.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern UIntPtr
        GetMethodID([System.Runtime.InteropServices.In] UIntPtr pObject,
            [System.Runtime.InteropServices.In] string szMethod,
            [System.Runtime.InteropServices.In] string szDescriptor);

        /// <summary>
        /// Returns the pending Java throwable, or zero when there is none. Callers treat ToUInt64()
        /// != 0 as a failed call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern UIntPtr
        ExceptionOccurred();

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern void
        SetIntArrayRegion([System.Runtime.InteropServices.In] UIntPtr pObject,
            [System.Runtime.InteropServices.In] Int32 nStart,
            [System.Runtime.InteropServices.In] Int32 nLength,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] Int32[] pBuffer);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern void
        SetByteArrayRegion([System.Runtime.InteropServices.In] UIntPtr pObject,
            [System.Runtime.InteropServices.In] Int32 nStart,
            [System.Runtime.InteropServices.In] Int32 nLength,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] Byte[] pBuffer);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern UIntPtr
        NewObjectArray([System.Runtime.InteropServices.In] Int32 nSize,
            [System.Runtime.InteropServices.In] UIntPtr pElementType,
            [System.Runtime.InteropServices.In] UIntPtr pInitializedClass);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern void
        SetObjectArrayElement([System.Runtime.InteropServices.In] UIntPtr pObjectArray,
            [System.Runtime.InteropServices.In] Int32 nIndex,
            [System.Runtime.InteropServices.In] UIntPtr pObject);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern UIntPtr
        GetObjectArrayElement([System.Runtime.InteropServices.In] UIntPtr pObjectArray,
            [System.Runtime.InteropServices.In] Int32 nIndex);

        /// <summary>
        /// mustRelease receives the JNI isCopy flag. When it comes back as 1, the caller hands the
        /// pointer to ReleaseStringUTFChars.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern System.IntPtr
        GetStringUTFChars([System.Runtime.InteropServices.In] UIntPtr pString, ref Int32 mustRelease);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern System.IntPtr
            GetIntArrayElements([System.Runtime.InteropServices.In] UIntPtr pIntArry, ref Int32 mustRelease);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern System.IntPtr
            GetByteArrayElements([System.Runtime.InteropServices.In] UIntPtr pIntArry, ref Int32 mustRelease);

        /// <summary>
        /// With mode 0, JNI copies the buffer back into the Java array and frees it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern void
            ReleaseIntArrayElements([System.Runtime.InteropServices.In] UIntPtr pArray, System.IntPtr pElements, [System.Runtime.InteropServices.In] Int32 nMode);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern void ReleaseByteArrayElements([System.Runtime.InteropServices.In] UIntPtr pArray, System.IntPtr pElements, [System.Runtime.InteropServices.In] Int32 nMode);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern void
        ReleaseStringUTFChars([System.Runtime.InteropServices.In] UIntPtr pString,
            [System.Runtime.InteropServices.In] System.IntPtr utf);

        /// <summary>
        /// Installs a managed callback on a listener object. Of these five setters, this class
        /// calls only the status-update and direct-IO ones.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern void
        SetDataEventJNIDelegate([System.Runtime.InteropServices.In] UIntPtr pObject,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] DataEventJNIDelegate lpDelegate);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern void
        SetStatusUpdateEventJNIDelegate([System.Runtime.InteropServices.In] UIntPtr pObject,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] StatusUpdateEventJNIDelegate lpDelegate);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern void
        SetErrorEventJNIDelegate([System.Runtime.InteropServices.In] UIntPtr pObject,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] ErrorEventJNIDelegate lpDelegate);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern void
        SetOutputCompleteEventJNIDelegate([System.Runtime.InteropServices.In] UIntPtr pObject,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] OutputCompleteEventJNIDelegate lpDelegate);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern void
        SetDirectIOEventJNIDelegate([System.Runtime.InteropServices.In] UIntPtr pObject,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] DirectIOEventJNIDelegate lpDelegate);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern Int32
        GetPropertyByteArrayLen([System.Runtime.InteropServices.In] UIntPtr pObject,
            [System.Runtime.InteropServices.In] string szProperty);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern void
        GetPropertyByteArray([System.Runtime.InteropServices.In] UIntPtr pObject,
            [System.Runtime.InteropServices.In] string szProperty,
            [System.Runtime.InteropServices.Out] Byte[] pByte, [System.Runtime.InteropServices.In] Int32 Size);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern Int32
        GetPropertyIntArrayLen([System.Runtime.InteropServices.In] UIntPtr pObject,
            [System.Runtime.InteropServices.In] string szProperty);

        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern void
        GetPropertyIntArray([System.Runtime.InteropServices.In] UIntPtr pObject,
            [System.Runtime.InteropServices.In] string szProperty,
            [System.Runtime.InteropServices.Out] Int32[] pByte, [System.Runtime.InteropServices.In] Int32 Size);

        /// <summary>
        /// Writes the throwable's stack trace into a caller-supplied StringBuilder, with the
        /// buffer's capacity passed as nSize.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
        private static extern void
        GetStackTrace([System.Runtime.InteropServices.In] UIntPtr pThrowable,
            [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] StringBuilder szValue, [System.Runtime.InteropServices.In] Int32 nSize);

        /// <summary>
        /// Unlike the other methods, this one reports a Java failure through its return value and
        /// the two ref codes instead of throwing. arg1 goes in as element 0 of a one-element Java
        /// String[] so that the Java side can replace it, and that element is read back into arg1
        /// whether or not the call failed. Example: a JposException carrying ErrorCode 7 and
        /// ErrorCodeExtended 3 returns false with resultCode 7 and extResultCode 3.
        /// </summary>
        public virtual bool retrieveStatistics(ref string arg1, ref Int32 resultCode, ref Int32 extResultCode)
        {
            // Cleared first so that ExceptionOccurred below sees only what the retrieveStatistics
            // call raised.
            ClearException();

            jvalue[] argArray = new jvalue[1];
            UIntPtr pMethodID;
            UIntPtr exception, ref1;
            // Used for Memory management
            int mustRelease = 0;

            // The array is created with an empty Java string as its initial element, and that
            // string's reference is deleted right away because the array holds its own reference
            // to it.
            UIntPtr string_class = FindClass("java/lang/String");
            UIntPtr init_str = NewStringUTF("");
            argArray[0].l = NewObjectArray(1, string_class, init_str);
            DeleteLocalReference(init_str);
            UIntPtr temp = NewStringUTF(arg1);
            SetObjectArrayElement(argArray[0].l, 0, temp);
            pMethodID = GetMethodID(JNIObjectInstance, "retrieveStatistics", "([Ljava/lang/String;)V");
            CallVoidMethod(JNIObjectInstance, pMethodID, argArray);

            // The exception is captured and then cleared before the array is read back, because
            // JNI calls should not run while an exception is pending. handleException later clears
            // it again.
            exception = ExceptionOccurred();
            ClearException();

            string tempptrStr = "";
            System.IntPtr tempretSARG = IntPtr.Zero;

            // Reads element 0 back; if the Java side left it unchanged, arg1 comes back with the
            // same text.
            ref1 = GetObjectArrayElement(argArray[0].l, 0);
            tempretSARG = GetStringUTFChars(ref1, ref mustRelease);
            tempptrStr = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(tempretSARG);
            arg1 = tempptrStr;
            // Memory management if(JNI_TRUE == isCopy) must manage memory manually
            if (1 == mustRelease)
            {
                ReleaseStringUTFChars(ref1, tempretSARG);
            }
            DeleteLocalReference(ref1);

            // temp is still a local reference held here even though the array also refers to it,
            // so it and the array are both deleted.
            DeleteLocalReference(temp);
            DeleteLocalReference(argArray[0].l);

            // handleException always throws. The catch turns that throw into the two codes and a
            // false result, while a call without a Java exception returns true.
            if (exception.ToUInt64() != 0)
            {
                try
                {
                    handleException("retrieveStatistics", exception);
                }
                catch (PointOfServiceException ex)
                {
                    resultCode = ex.ErrorCode;
                    extResultCode = ex.ErrorCodeExtended;
                    return false;
                }
            }

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "retrieveStatistics", "(" + arg1 + ") - Exit ");
            return true;
        }

        /// <summary>
        /// Passes arg1 to the Java claim method as a Java int. Like the other simple calls, it
        /// clears, calls and lets handleException throw on a Java exception, so the Exit trace is
        /// written only on success.
        /// </summary>
        public virtual void claim(Int32 arg1)
        {
            jvalue[] argArray = new jvalue[1];
            argArray[0].i = arg1;
            UIntPtr pMethodID;
            UIntPtr exception;

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "claim", "(" + argArray[0].i + ") - Entry ");
            ClearException();

            pMethodID = GetMethodID(JNIObjectInstance, "claim", "(I)V");
            CallVoidMethod(JNIObjectInstance, pMethodID, argArray);

            exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("claim", exception);
            }
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "claim", "(" + argArray[0].i + ") - Exit ");
        }

        /// <summary>
        /// Same clear, call and check sequence as claim, with arg1 passed as the int argument of
        /// the Java checkHealth.
        /// </summary>
        public virtual void checkHealth(Int32 arg1)
        {
            jvalue[] argArray = new jvalue[1];
            argArray[0].i = arg1;
            UIntPtr pMethodID;
            UIntPtr exception;

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "checkHealth", "(" + argArray[0].i + ") - Entry ");
            ClearException();

            pMethodID = GetMethodID(JNIObjectInstance, "checkHealth", "(I)V");
            CallVoidMethod(JNIObjectInstance, pMethodID, argArray);

            exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("checkHealth", exception);
            }
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "checkHealth", "(" + argArray[0].i + ") - Exit ");
        }

        /// <summary>
        /// Unlike the other calls, close() does not clear a pending Java exception before calling.
        /// On a Java exception it frees the class reference, sets deviceIsClosed, signals the
        /// holder thread and then throws. On success the holder thread is signalled, and
        /// deviceIsClosed is then set.
        /// </summary>
        public virtual void close()
        {
            // The holder thread is replaced through HolderThread.Restart, using both events and
            // ThreadMethod, before the Java close call is made.
            jniHolderThread = HolderThread.Restart(jniHolderThread, exitThreadEvent, threadReadyEvent, ThreadMethod);
            jvalue[] argArray = new jvalue[0];
            UIntPtr pMethodID;
            UIntPtr exception;

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "close", "() - Entry");
            pMethodID = GetMethodID(JNIObjectInstance, "close", "()V");
            CallVoidMethod(JNIObjectInstance, pMethodID, argArray);

            exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "close", "() - Exception Occurred !!! ");
                // Cleared before GetStackTrace and the property reads below, since those also go
                // through JNI.
                ClearException();

                StringBuilder stackTrace = new StringBuilder(2048);
                GetStackTrace(exception, stackTrace, stackTrace.Capacity);

                UIntPtr exceptionClass = GetObjectClass(exception);
                StringBuilder sb = new StringBuilder(255);
                GetPropertyString(exceptionClass, "Name", sb, sb.Capacity);

                // Same classification as in handleException. A class whose Name equals
                // jpos.JposException keeps its two codes; any other name becomes OPOS_E_FAILURE
                // with extended code 0.
                if (sb.ToString().CompareTo("jpos.JposException") == 0)
                {
                    int errorCode = GetPropertyInt(exception, "ErrorCode");
                    int errorCodeExtended = GetPropertyInt(exception, "ErrorCodeExtended");
                    if (traceLogger.isActive())
                        traceLogger.Write(TraceLevel.Error, "close", " - POSException(" + errorCode + ", " + errorCodeExtended + ") fired\nStack Trace:\n" + stackTrace);
                    PointOfServiceException pose = new PointOfServiceException(errorCode, errorCodeExtended);
                    DeleteLocalReference(exceptionClass);
                    // The device is marked closed and the holder thread released even though close
                    // failed, so neither the finalizer nor the watcher tries to close it again.
                    this.deviceIsClosed = true;
                    this.exitThreadEvent.Set();
                    throw pose;
                }
                else
                {
                    // unknown exception occurred
                    if (traceLogger.isActive())
                        traceLogger.Write(TraceLevel.Error, "close", " - Unknown Exception Occurred - Firing OPOS_E_FAILURE POSException\nStack Trace:\n" + stackTrace);
                    PointOfServiceException pose = new PointOfServiceException((int)constants.OPOS_Results.OPOS_E_FAILURE, 0);
                    DeleteLocalReference(exceptionClass);
                    this.deviceIsClosed = true;
                    this.exitThreadEvent.Set();
                    throw pose;
                }
            }
            
            // The Set sits in its own try so that a failure to signal is only traced, and close
            // still goes on to mark the device closed.
            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "close", "() - Before exitThreadEvent.Set()");
                exitThreadEvent.Set();
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "close", " - Exception Occurred - " + e.Message + "\n" + e.StackTrace);
            }
            // exception is zero on every path that reaches this line, because both non-zero
            // branches above throw.
            if (exception.ToUInt64() == 0)
            {
                deviceIsClosed = true;
            }
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "close", "() - Exit");
        }

        /// <summary>
        /// arg1 is passed as a Java string, and arg2 is copied into a new Java int[] of the same
        /// length. After the call the Java array is copied back over arg2, which is how the result
        /// comes back. Example: an arg2 of length 1 comes back holding whatever value the Java
        /// method stored in element 0. arg2 must not be null, because its Length is read before any
        /// Java call.
        /// </summary>
        public virtual void compareFirmwareVersion(string arg1, ref Int32[] arg2)
        {
            jvalue[] argArray = new jvalue[2];
            argArray[0].l = NewStringUTF(arg1);
            argArray[1].l = NewIntArray(arg2.Length);
            SetIntArrayRegion(argArray[1].l, 0, arg2.Length, arg2);
            UIntPtr pMethodID;
            UIntPtr exception;

            // Used for Memory management
            int mustRelease = 0;
            System.IntPtr ptr = IntPtr.Zero;

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "compareFirmwareVersion", "(" + argArray[0].l + ", " + argArray[1].l + ") - Entry ");
            ClearException();

            pMethodID = GetMethodID(JNIObjectInstance, "compareFirmwareVersion", "(Ljava/lang/String;[I)V");
            CallVoidMethod(JNIObjectInstance, pMethodID, argArray);

            exception = ExceptionOccurred();
            // Both Java references are deleted before handleException throws, so the failure path
            // frees them as well.
            if (exception.ToUInt64() != 0)
            {
                DeleteLocalReference(argArray[0].l);
                DeleteLocalReference(argArray[1].l);
                handleException("compareFirmwareVersion", exception);
            }

            // mustRelease is preset to 1 and then overwritten with the isCopy flag reported by the
            // bridge.
            mustRelease = 1;
            ptr = GetIntArrayElements(argArray[1].l, ref mustRelease);

            // Copy the java array contents back into arg2.
            System.Runtime.InteropServices.Marshal.Copy(ptr, arg2, 0, arg2.Length);

            // Memory management if(JNI_TRUE == isCopy) must manage memory manually
            if (1 == mustRelease)
            {
                // Mode 0 copies the elements back and frees the buffer. When the pointer was not a
                // copy there is nothing to release.
                ReleaseIntArrayElements(argArray[1].l, ptr, 0);
            }

            DeleteLocalReference(argArray[0].l);
            DeleteLocalReference(argArray[1].l);

            // The trace prints the reference values rather than the string or array contents, and
            // by this point those references have already been deleted.
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "compareFirmwareVersion", "(" + argArray[0].l + ", " + argArray[1].l + ") - Exit ");
        }

        /// <summary>
        /// arg2 is copied into a Java int[] and passed in. arg3 is passed in as a Java string, or
        /// as a null object when arg3 is null. arg2 is always read back from the Java side, and
        /// arg3 is read back only when it is non-null. A null arg3 stays null.
        /// </summary>
        public virtual void directIO(Int32 arg1, ref Int32[] arg2, ref Object arg3)
        {
            // Cleared before any argument is built, so the check after the call sees only the
            // directIO exception.
            ClearException();
            // Referenced Parameter
            jvalue[] argArray = new jvalue[3];
            argArray[0].i = arg1;
            // Referenced Parameter
            argArray[1].l = NewIntArray(arg2.Length);
            SetIntArrayRegion(argArray[1].l, 0, arg2.Length, arg2);
            // A null arg3 is passed to Java as a null object. A non-null arg3 must be a string,
            // since the cast throws InvalidCastException for any other type.
            if (arg3 == null)
            {
                argArray[2].l = System.UIntPtr.Zero;
            }
            else
            {
                argArray[2].l = NewStringUTF((string)arg3);
            }
            UIntPtr pMethodID;
            UIntPtr exception;

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "directIO", "(" + argArray[0].i + ", " + argArray[1].l + ", " + argArray[2].l + ") - Entry ");
            pMethodID = GetMethodID(JNIObjectInstance, "directIO", "(I[ILjava/lang/Object;)V");
            CallVoidMethod(JNIObjectInstance, pMethodID, argArray);

            exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                // Both argument references are deleted before handleException throws; when arg3
                // was null, the zero value is passed as it is.
                DeleteLocalReference(argArray[1].l);
                DeleteLocalReference(argArray[2].l);
                handleException("directIO", exception);
            }

            // The branch is chosen by whether a Java string was passed in, not by what the Java
            // method did with it. Both branches copy arg2 back in the same way.
            if (argArray[2].l == System.UIntPtr.Zero)
            {
                arg3 = null;
                // Used for Memory management
                int mustRelease = 1;
                System.IntPtr ptr = GetIntArrayElements(argArray[1].l, ref mustRelease);
                // Copy the java array contents back into arg2.
                System.Runtime.InteropServices.Marshal.Copy(ptr, arg2, 0, arg2.Length);
                if (1 == mustRelease)
                {
                    ReleaseIntArrayElements(argArray[1].l, ptr, 0);
                }
                DeleteLocalReference(argArray[1].l);
            }
            else
            {
                // Used for Memory management
                int mustRelease = 1;

                System.IntPtr ptr = GetIntArrayElements(argArray[1].l, ref mustRelease);

                // Copy the java array contents back into arg2.
                System.Runtime.InteropServices.Marshal.Copy(ptr, arg2, 0, arg2.Length);

                // Memory management if(JNI_TRUE == isCopy) must manage memory manually
                if (1 == mustRelease)
                {
                    ReleaseIntArrayElements(argArray[1].l, ptr, 0);
                }
                DeleteLocalReference(argArray[1].l);

                string tempptrStr = "";
                System.IntPtr tempretSARG = IntPtr.Zero;

                // mustRelease is reused from the array copy above and overwritten here by
                // GetStringUTFChars, so the string release test checks the string's own flag.
                tempretSARG = GetStringUTFChars(argArray[2].l, ref mustRelease);
                tempptrStr = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(tempretSARG);
                // arg3 comes back as a .NET string built from the Java string's bytes, read as
                // ANSI text.
                arg3 = tempptrStr;
                // Memory management if(JNI_TRUE == isCopy) must manage memory manually
                if (1 == mustRelease)
                {
                    ReleaseStringUTFChars(argArray[2].l, tempretSARG);
                }
            }

            // Runs after both branches. It frees the Java string when one was created and passes
            // zero when arg3 was null.
            DeleteLocalReference(argArray[2].l);
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "directIO", "(" + arg1 + ", " + arg2[0] + ", " + (string)arg3 + ") - Exit");
        }

        /// <summary>
        /// Takes no arguments; it clears, calls the Java release method and lets handleException
        /// throw on failure.
        /// </summary>
        public virtual void release()
        {
            jvalue[] argArray = new jvalue[0];
            UIntPtr pMethodID;
            UIntPtr exception;

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "release", "() - Entry ");
            ClearException();

            pMethodID = GetMethodID(JNIObjectInstance, "release", "()V");
            CallVoidMethod(JNIObjectInstance, pMethodID, argArray);

            exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("release", exception);
            }
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "release", "() - Exit ");
        }

        /// <summary>
        /// arg1 goes over as a Java string. That reference is deleted on the failure path before
        /// handleException throws, and otherwise right after the call.
        /// </summary>
        public virtual void resetStatistics(string arg1)
        {
            jvalue[] argArray = new jvalue[1];
            argArray[0].l = NewStringUTF(arg1);
            UIntPtr pMethodID;
            UIntPtr exception;

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "resetStatistics", "(" + argArray[0].l + ") - Entry ");
            ClearException();

            pMethodID = GetMethodID(JNIObjectInstance, "resetStatistics", "(Ljava/lang/String;)V");
            CallVoidMethod(JNIObjectInstance, pMethodID, argArray);

            exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                DeleteLocalReference(argArray[0].l);
                handleException("resetStatistics", exception);
            }
            DeleteLocalReference(argArray[0].l);

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "resetStatistics", "(" + argArray[0].l + ") - Exit ");
        }

        /// <summary>
        /// Same string-argument pattern as resetStatistics, calling the Java updateFirmware with
        /// arg1.
        /// </summary>
        public virtual void updateFirmware(string arg1)
        {
            jvalue[] argArray = new jvalue[1];
            argArray[0].l = NewStringUTF(arg1);
            UIntPtr pMethodID;
            UIntPtr exception;

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "updateFirmware", "(" + argArray[0].l + ") - Entry ");
            ClearException();

            pMethodID = GetMethodID(JNIObjectInstance, "updateFirmware", "(Ljava/lang/String;)V");
            CallVoidMethod(JNIObjectInstance, pMethodID, argArray);

            exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                DeleteLocalReference(argArray[0].l);
                handleException("updateFirmware", exception);
            }
            DeleteLocalReference(argArray[0].l);

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "updateFirmware", "(" + argArray[0].l + ") - Exit ");
        }

        /// <summary>
        /// Same string-argument pattern again, calling the Java updateStatistics with arg1.
        /// </summary>
        public virtual void updateStatistics(string arg1)
        {
            jvalue[] argArray = new jvalue[1];
            argArray[0].l = NewStringUTF(arg1);
            UIntPtr pMethodID;
            UIntPtr exception;

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "updateStatistics", "(" + argArray[0].l + ") - Entry ");
            ClearException();

            pMethodID = GetMethodID(JNIObjectInstance, "updateStatistics", "(Ljava/lang/String;)V");
            CallVoidMethod(JNIObjectInstance, pMethodID, argArray);

            exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                DeleteLocalReference(argArray[0].l);
                handleException("updateStatistics", exception);
            }
            DeleteLocalReference(argArray[0].l);

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "updateStatistics", "(" + argArray[0].l + ") - Exit ");
        }

        /// <summary>
        /// Passes arg1 as a Java int and blocks the calling thread for as long as the Java
        /// waitForMotion call runs.
        /// </summary>
        public virtual void waitForMotion(Int32 arg1)
        {
            jvalue[] argArray = new jvalue[1];
            argArray[0].i = arg1;
            UIntPtr pMethodID;
            UIntPtr exception;

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "waitForMotion", "(" + argArray[0].i + ") - Entry ");
            ClearException();

            pMethodID = GetMethodID(JNIObjectInstance, "waitForMotion", "(I)V");
            CallVoidMethod(JNIObjectInstance, pMethodID, argArray);

            exception = ExceptionOccurred();
            if (exception.ToUInt64() != 0)
            {
                handleException("waitForMotion", exception);
            }
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "waitForMotion", "(" + argArray[0].i + ") - Exit ");
        }

        /// <summary>
        /// Converts a pending Java throwable into a PointOfServiceException and always throws. The
        /// class name is read through the Name property of the throwable's class. An exact match
        /// with jpos.JposException copies its ErrorCode and ErrorCodeExtended; any other class
        /// becomes OPOS_E_FAILURE with extended code 0. Example: a JposException carrying 5 and 2
        /// throws PointOfServiceException(5, 2).
        /// </summary>
        protected virtual void handleException(string methodName, UIntPtr throwable)
        {
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Error, methodName, " - Exception Occurred");
            // Cleared first, because otherwise the JNI reads below would run with the exception
            // still pending.
            ClearException();

            UIntPtr exceptionClass = GetObjectClass(throwable);
            // The buffers' capacities, 2048 for the stack trace and 255 for the class name, are
            // passed to the bridge as their sizes.
            StringBuilder stackTrace = new StringBuilder(2048);
            stackTrace.EnsureCapacity(2048);
            GetStackTrace(throwable, stackTrace, stackTrace.Capacity);
            StringBuilder sb = new StringBuilder(255);
            sb.EnsureCapacity(255);
            GetPropertyString(exceptionClass, "Name", sb, sb.Capacity);

            if (sb.ToString().CompareTo("jpos.JposException") == 0)
            {
                // OPOS Exception
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, methodName, " - JPOS Exception Occurred");
                int errorCode = GetPropertyInt(throwable, "ErrorCode");
                int errorCodeExtended = GetPropertyInt(throwable, "ErrorCodeExtended");
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, methodName, " - POSException(" + errorCode + ", " + errorCodeExtended + ") fired.\nStack Trace:\n" + stackTrace);
                PointOfServiceException pose = new PointOfServiceException(errorCode, errorCodeExtended);
                // The class reference is deleted just before throwing, on both branches.
                DeleteLocalReference(exceptionClass);
                throw pose;
            }
            else
            {
                // unknown exception occurred
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, methodName, " - Unknown Exception Occurred - Firing OPOS_E_FAILURE POSException\nStack Trace:\n" + stackTrace);
                PointOfServiceException pose = new PointOfServiceException((int)constants.OPOS_Results.OPOS_E_FAILURE, 0);
                DeleteLocalReference(exceptionClass);
                throw pose;
            }
        }

        /// <summary>
        /// Releases one thread waiting on ErrorResponseWaitHandler.
        /// </summary>
        public void ErrorResponseSetSignal()
        {
            this.ErrorResponseWaitHandler.Set();
        }

        /// <summary>
        /// Write-only. ProxyProcessAutomaticClose reads the stored id the next time it looks up the
        /// process.
        /// </summary>
        public virtual int ProxyProcessId
        {
            set
            {
                this._proxyprocessid = value;
                return;

            }
        }

        /// <summary>
        /// Runs on the background thread that open starts. It watches the process recorded in
        /// _proxyprocessid and closes the device once that process is gone. Process.GetProcessById
        /// throws ArgumentException when no running process has that id, and the catch ends the
        /// wait. The finally then calls close if the device is still open.
        /// </summary>
        public virtual void ProxyProcessAutomaticClose()
        {
            try
            {
                try
                {
                    if (traceLogger.isActive())
                        traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Try get proxy process by id " + _proxyprocessid.ToString());
                    Process p = Process.GetProcessById(_proxyprocessid);
                    while (p != null)
                    {
                        p = Process.GetProcessById(_proxyprocessid);
                        // Sleeps one second while the process is running. Once the process reports
                        // HasExited, the next lookup follows at once, and it fails as soon as the
                        // id is no longer known.
                        Thread.Sleep(p.HasExited ? 0 : 1000);
                    }
                    if (traceLogger.isActive())
                        traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", "The process " + _proxyprocessid.ToString() + " is valid.");
                }
                catch (Exception ex)
                {
                    if (traceLogger.isActive())
                        traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", "The process " + _proxyprocessid.ToString() + " is not valid. ");
                    if (traceLogger.isActive())
                        traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", ex.Message);
                }
            }
            finally
            {
                // Runs whether the wait ended normally or through the catch. A device that was
                // already closed explicitly in the meantime is left alone.
                if (!deviceIsClosed)
                {
                    if (traceLogger.isActive())
                        traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Calling Automatic Close Feature");
                    try
                    {
                        // close marks the device closed even when the Java call fails. Any
                        // exception it throws is traced and dropped by the catch below, since
                        // nothing on this background thread could handle it.
                        this.close();
                    }
                    catch
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Automatic Close couldn't be performed");
                    }
                }
            }
        }

        /// <summary>
        /// Looks up a device name for arg1 in the local machine registry, reloads the entry
        /// registry and calls the Java open with the chosen name. On success it marks the device
        /// open, records OPOSAppProcessId and starts the watcher thread. A Java failure throws from
        /// handleException before any of that happens.
        /// </summary>
        public virtual void open(string arg1, Int32 OPOSAppProcessId)
        {
            // HolderThread.Restart runs first, before tracing is set up for the real device name.
            jniHolderThread = HolderThread.Restart(jniHolderThread, exitThreadEvent, threadReadyEvent, ThreadMethod);
            traceLogger.InitializeTrace("MotionSensor", arg1);
            string deviceName = string.Empty;
            RegistryKey Reg;
            //Lets determine if there is a device name in the registry, first
            try
            {
                // A missing key makes OpenSubKey return null, and the exception GetValue then
                // raises, like any other exception here, leaves deviceName empty.
                Reg = Registry.LocalMachine.OpenSubKey(@"Software\OLEForRetail\ServiceOPOS\MotionSensor\" + arg1);
                deviceName = (string)Reg.GetValue(@"DeviceName");
            }
            catch (Exception)
            {
            }
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "open", "DeviceName=" + deviceName);
            //lets see if the volume name matches the alias name, if so we found our device name
            if (string.Compare(arg1, deviceName, true) == 0)
            {
                // The registry name replaces arg1 only when the two are equal ignoring case, which
                // keeps the registry's spelling. Example: arg1 motion1 with DeviceName Motion1
                // becomes Motion1. With no registry entry deviceName is empty, and arg1 is kept
                // unless it is also empty.
                arg1 = deviceName;
            }
            // The entry registry is reloaded on every open, before the Java open call.
            JposEntries.ReloadEntryRegistry(this.traceLogger);

            jvalue[] argArray = new jvalue[1];
            argArray[0].l = NewStringUTF(arg1);
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "open", "(" + argArray[0].l + ") - Entry ");
            ClearException();

            UIntPtr pMethodID;
            UIntPtr exception;

            pMethodID = GetMethodID(JNIObjectInstance, "open", "(Ljava/lang/String;)V");
            CallVoidMethod(JNIObjectInstance, pMethodID, argArray);

            exception = ExceptionOccurred();
            // On failure the string is deleted and handleException throws, so deviceIsClosed stays
            // true and no watcher thread starts.
            if (exception.ToUInt64() != 0)
            {
                DeleteLocalReference(argArray[0].l);
                handleException("open", exception);
            }

            DeleteLocalReference(argArray[0].l);
            //Starts automatic closing thread if the open it's successful
            if (exception.ToUInt64() == 0)
            {
                // Reached only after a successful call, because handleException throws otherwise.
                // The watcher thread is a background thread, so it does not keep the process
                // alive, and each successful open starts a new one.
                this.deviceIsClosed = false;
                this._proxyprocessid = OPOSAppProcessId;
                Thread proxyautomaticclose = new Thread(new ThreadStart(this.ProxyProcessAutomaticClose));
                proxyautomaticclose.IsBackground = true;
                proxyautomaticclose.Start();
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "open", "Automatic Close Thread is now active for this device");
            }

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "open", "(" + argArray[0].l + ") - Exit ");
        }

        ///<summary>
        ///This property indicates the interval in milliseconds before raising commands time-out exceptions
        ///</summary>		
        public virtual Int32 Timeout
        {
            // The getters do not call ClearException before reading, while the setters do. On a
            // Java exception handleException throws and the value that was read is discarded.
            get
            {
                Int32 result = GetPropertyInt(JNIObjectInstance, "Timeout");

                UIntPtr exception;
                exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
                {
                    handleException("Timeout", exception);
                }
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "Timeout", "Getting value of " + result);
                return result;
            }
            // Each setter clears first, writes through SetPropertyInt, and on failure reports
            // under a set-prefixed name such as setTimeout.
            set
            {
                ClearException();
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "Timeout", "Set to " + value);
                SetPropertyInt(JNIObjectInstance, "Timeout", value);

                UIntPtr exception;
                exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
                {
                    handleException("setTimeout", exception);
                }
            }
        }
        ///<summary>
        ///Property indicates whether events currently are frozen
        ///</summary>		
        public virtual bool FreezeEvents
        {
            // Same read-then-check pattern as Timeout, using the boolean property accessor.
            get
            {

                bool result = GetPropertyBool(JNIObjectInstance, "FreezeEvents");

                UIntPtr exception;
                exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
                {
                    handleException("FreezeEvents", exception);
                }
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "FreezeEvents", "Getting value of " + result);
                return result;
            }
            // Writes through SetPropertyBool and reports a failure under setFreezeEvents.
            set
            {
                ClearException();
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "FreezeEvents", "Set to " + value);
                SetPropertyBool(JNIObjectInstance, "FreezeEvents", value);

                UIntPtr exception;
                exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
                {
                    handleException("setFreezeEvents", exception);
                }
            }
        }
        ///<summary>
        ///Property current operational state of the device
        ///</summary>		
        public virtual Int32 State
        {
            // Read-only. The integer comes straight from the Java property with no mapping.
            get
            {

                Int32 result = GetPropertyInt(JNIObjectInstance, "State");

                UIntPtr exception;
                exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
                {
                    handleException("State", exception);
                }
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "State", "Getting value of " + result);
                return result;
            }
        }
        ///<summary>
        ///Holds the text that the device reports back to an OPOS call to CheckHealth
        ///</summary>		
        public virtual string CheckHealthText
        {
            // String properties hand the bridge a StringBuilder with capacity 65536, pass that
            // capacity as the size, and return whatever text the bridge wrote into it.
            get
            {

                StringBuilder result = new StringBuilder(65536);
                GetPropertyString(JNIObjectInstance, "CheckHealthText", result, result.Capacity);

                UIntPtr exception;
                exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
                {
                    handleException("CheckHealthText", exception);
                }
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "CheckHealthText", "Getting value of " + result);
                return result.ToString();
            }
        }
        ///<summary>
        ///Property indicates whether this instance has exclusive access to the device
        ///</summary>		
        public virtual bool Claimed
        {
            // Read-only boolean, read and checked like the other getters.
            get
            {

                Boolean result = GetPropertyBool(JNIObjectInstance, "Claimed");

                UIntPtr exception;
                exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
                {
                    handleException("Claimed", exception);
                }
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "Claimed", "Getting value of " + result);
                return result;
            }
        }
        ///<summary>
        ///Property indicates the version of the Service
        ///</summary>		
        public virtual Int32 DeviceServiceVersion
        {
            // Read-only integer, returned exactly as the Java side reports it.
            get
            {

                Int32 result = GetPropertyInt(JNIObjectInstance, "DeviceServiceVersion");

                UIntPtr exception;
                exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
                {
                    handleException("DeviceServiceVersion", exception);
                }
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "DeviceServiceVersion", "Getting value of " + result);
                return result;
            }
        }
        ///<summary>
        ///Holds the type of power notification selection made by the application
        ///</summary>		
        public virtual Int32 PowerNotify
        {
            // Read and checked like Timeout. The setter below writes the value through unchanged.
            get
            {

                Int32 result = GetPropertyInt(JNIObjectInstance, "PowerNotify");

                UIntPtr exception;
                exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
                {
                    handleException("PowerNotify", exception);
                }
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "PowerNotify", "Getting value of " + result);
                return result;
            }
            // Clears first and reports a failure under setPowerNotify.
            set
            {
                ClearException();
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "PowerNotify", "Set to " + value);
                SetPropertyInt(JNIObjectInstance, "PowerNotify", value);

                UIntPtr exception;
                exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
                {
                    handleException("setPowerNotify", exception);
                }
            }
        }
        ///<summary>
        ///This read-only property indicates whether UpdateFirmware method is supported.
        ///Indicates whether UpdateFirmware method is supported.
        ///</summary>		
        public virtual bool CapUpdateFirmware
        {
            // Read-only boolean from the Java property of the same name.
            get
            {

                Boolean result = GetPropertyBool(JNIObjectInstance, "CapUpdateFirmware");

                UIntPtr exception;
                exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
                {
                    handleException("CapUpdateFirmware", exception);
                }
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "CapUpdateFirmware", "Getting value of " + result);
                return result;
            }
        }
        ///<summary>
        ///Property displays the service developer and manufacturer information for the Service
        ///</summary>		
        public virtual string DeviceServiceDescription
        {
            // Same fixed 65536-capacity buffer and check as CheckHealthText.
            get
            {

                StringBuilder result = new StringBuilder(65536);
                GetPropertyString(JNIObjectInstance, "DeviceServiceDescription", result, result.Capacity);

                UIntPtr exception;
                exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
                {
                    handleException("DeviceServiceDescription", exception);
                }
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "DeviceServiceDescription", "Getting value of " + result);
                return result.ToString();
            }
        }
        ///<summary>
        ///Property displays the device vendor and model information
        ///</summary>		
        public virtual string DeviceControlDescription
        {
            // Same string-property pattern, reading DeviceControlDescription.
            get
            {

                StringBuilder result = new StringBuilder(65536);
                GetPropertyString(JNIObjectInstance, "DeviceControlDescription", result, result.Capacity);

                UIntPtr exception;
                exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
                {
                    handleException("DeviceControlDescription", exception);
                }
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "DeviceControlDescription", "Getting value of " + result);
                return result.ToString();
            }
        }
        ///<summary>
        ///Property indicates the version of the Control
        ///</summary>		
        public virtual Int32 DeviceControlVersion
        {
            // Read-only integer, returned as reported.
            get
            {

                Int32 result = GetPropertyInt(JNIObjectInstance, "DeviceControlVersion");

                UIntPtr exception;
                exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
                {
                    handleException("DeviceControlVersion", exception);
                }
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "DeviceControlVersion", "Getting value of " + result);
                return result;
            }
        }
        ///<summary>
        ///Property indicates if any customer motion is detected, value is true if a customer is detected
        ///</summary>		
        public virtual bool Motion
        {
            // Each read asks the Java object again; nothing is cached on the .NET side.
            get
            {

                Boolean result = GetPropertyBool(JNIObjectInstance, "Motion");

                UIntPtr exception;
                exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
                {
                    handleException("Motion", exception);
                }
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "Motion", "Getting value of " + result);
                return result;
            }
        }
        ///<summary>
        ///Property indicates a vendor-supplied name for the physical device
        ///</summary>		
        public virtual string PhysicalDeviceName
        {
            // Same string-property pattern, reading PhysicalDeviceName.
            get
            {

                StringBuilder result = new StringBuilder(65536);
                GetPropertyString(JNIObjectInstance, "PhysicalDeviceName", result, result.Capacity);

                UIntPtr exception;
                exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
                {
                    handleException("PhysicalDeviceName", exception);
                }
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "PhysicalDeviceName", "Getting value of " + result);
                return result.ToString();
            }
        }
        ///<summary>
        ///Property indicates a vendor-supplied description for the physical device
        ///</summary>		
        public virtual string PhysicalDeviceDescription
        {
            // Same string-property pattern, reading PhysicalDeviceDescription.
            get
            {

                StringBuilder result = new StringBuilder(65536);
                GetPropertyString(JNIObjectInstance, "PhysicalDeviceDescription", result, result.Capacity);

                UIntPtr exception;
                exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
                {
                    handleException("PhysicalDeviceDescription", exception);
                }
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "PhysicalDeviceDescription", "Getting value of " + result);
                return result.ToString();
            }
        }
        ///<summary>
        ///Property indicates whether the device is enabled or disabled.  Value is true to indicate a Control is active
        ///</summary>		
        public virtual bool DeviceEnabled
        {
            // Read and checked like the other boolean getters.
            get
            {

                Boolean result = GetPropertyBool(JNIObjectInstance, "DeviceEnabled");

                UIntPtr exception;
                exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
                {
                    handleException("DeviceEnabled", exception);
                }
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "DeviceEnabled", "Getting value of " + result);
                return result;
            }
            // Clears first, writes through SetPropertyBool, and reports a failure under
            // setDeviceEnabled.
            set
            {
                ClearException();
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "DeviceEnabled", "Set to " + value);
                SetPropertyBool(JNIObjectInstance, "DeviceEnabled", value);

                UIntPtr exception;
                exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
                {
                    handleException("setDeviceEnabled", exception);
                }
            }
        }
        ///<summary>
        ///Indicates the power notification reporting capabilities of the physical device.
        ///</summary>		
        public virtual Int32 CapPowerReporting
        {
            // Read-only integer, returned as reported.
            get
            {
                Int32 result = GetPropertyInt(JNIObjectInstance, "CapPowerReporting");

                UIntPtr exception;
                exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
                {
                    handleException("CapPowerReporting", exception);
                }
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "CapPowerReporting", "Getting value of " + result);
                return result;
            }
        }
        ///<summary>
        ///Property indicates the power state of the device
        ///</summary>		
        public virtual Int32 PowerState
        {
            // Read-only integer, read fresh from the Java object on each access.
            get
            {

                Int32 result = GetPropertyInt(JNIObjectInstance, "PowerState");

                UIntPtr exception;
                exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
                {
                    handleException("PowerState", exception);
                }
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "PowerState", "Getting value of " + result);
                return result;
            }
        }
        ///<summary>
        ///This property indicates whether the CompareFirmwareVersion method is supported.
        ///</summary>		
        public virtual bool CapCompareFirmwareVersion
        {
            // Read-only boolean from the Java property of the same name.
            get
            {

                Boolean result = GetPropertyBool(JNIObjectInstance, "CapCompareFirmwareVersion");

                UIntPtr exception;
                exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
                {
                    handleException("CapCompareFirmwareVersion", exception);
                }
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "CapCompareFirmwareVersion", "Getting value of " + result);
                return result;
            }
        }
        ///<summary>
        ///This property indicates whether the RetrieveStatistics method is supported.
        ///</summary>		
        public virtual bool CapStatisticsReporting
        {
            // Read-only boolean from the Java property of the same name.
            get
            {

                Boolean result = GetPropertyBool(JNIObjectInstance, "CapStatisticsReporting");

                UIntPtr exception;
                exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
                {
                    handleException("CapStatisticsReporting", exception);
                }
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "CapStatisticsReporting", "Getting value of " + result);
                return result;
            }
        }
        ///<summary>
        ///This property indicates whether the UpdateStatistics method is supported
        ///</summary>		
        public virtual bool CapUpdateStatistics
        {
            // Read-only boolean, and the last of the properties that share the read-then-check
            // pattern.
            get
            {

                Boolean result = GetPropertyBool(JNIObjectInstance, "CapUpdateStatistics");

                UIntPtr exception;
                exception = ExceptionOccurred();
                if (exception.ToUInt64() != 0)
                {
                    handleException("CapUpdateStatistics", exception);
                }
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "CapUpdateStatistics", "Getting value of " + result);
                return result;
            }
        }

    }
}
