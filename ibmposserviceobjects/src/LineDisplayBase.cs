using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using System.Diagnostics;


using ibm.pos.serviceobjects.exceptions ;
using ibm.pos.serviceobjects.events ;
using ibm.pos.serviceobjects.events.JNI ;
using ibm.pos.serviceobjects.JNI;

namespace ibm.pos.serviceobjects
{
    /// <summary>
    /// Wraps one Java jpos/LineDisplay object behind a .NET API. Each member calls the matching Java
    /// method through JNIBridge.dll, then checks for a pending Java exception and turns it into a
    /// PointOfServiceException. It derives from MarshalByRefObject so callers in another
    /// application domain reach this instance by reference rather than through a copy.
    /// </summary>
    public class LineDisplayBase : MarshalByRefObject
    {
        //----------------------------------------------------------
        // All these P/Invoke's are File private in the interest of 
        // security, type safety and encapsulation
        //----------------------------------------------------------

        //native methods implemented in JNIBridge.dll
        [DllImport("JNIBridge.dll")]
        private static extern bool InitializeJVM([In] string ClassPath, [In]string LibraryPath);

        [DllImport("JNIBridge.dll")]
        private static extern bool DestroyJavaVM();

        [DllImport("JNIBridge.dll")]
        private static extern void ClearException();

        [DllImport("JNIBridge.dll")]
        private static extern bool ExceptionCheck();

        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr FindClass([In] string szClassName);
      
        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr GetObjectClass([In] UIntPtr pObject);
        
        [DllImport("JNIBridge.dll")]
        private static extern bool GetPropertyBool([In] UIntPtr pObject, [In] string szProperty);
        
        [DllImport("JNIBridge.dll")]
        private static extern void SetPropertyBool([In] UIntPtr pObject, [In] string szProperty, [In] bool bValue);
                
        [DllImport("JNIBridge.dll")]
        private static extern byte GetPropertyByte([In] UIntPtr pObject, [In] string szProperty);
        
        [DllImport("JNIBridge.dll")]
        private static extern int GetPropertyInt([In] UIntPtr pObject, [In] string szProperty);
        
        [DllImport("JNIBridge.dll")]
        private static extern long GetPropertyLong([In] UIntPtr pObject, [In] string szProperty);
        
        [DllImport("JNIBridge.dll")]
        private static extern void SetPropertyInt([In] UIntPtr pObject, [In] string szProperty, int nValue);

        [DllImport("JNIBridge.dll")]
        private static extern void SetPropertyLong([In] UIntPtr pObject, [In] string szProperty, long nValue);
        
        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr NewDeviceClass([In] string szClassName);
        
        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr NewClassInstance([In] string szClassName, [In] string szConstructorSignature, [In, MarshalAs(UnmanagedType.LPArray)] jvalue[] args);
        
        [DllImport("JNIBridge.dll")]
        private static extern void GetPropertyString([In] UIntPtr pObject, [In] string szProperty, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder szValue, [In] int nSize);

        [DllImport("JNIBridge.dll")]
        private static extern void SetPropertyString([In] UIntPtr pObject, [In] string szProperty, [In] string szValue);

        [DllImport("JNIBridge.dll")]
        private static extern void CallVoidMethod([In] UIntPtr pObject, [In] UIntPtr mid, [In, MarshalAs(UnmanagedType.LPArray)] jvalue[] jValues);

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
        
        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr GetMethodID([In] UIntPtr pObject, [In] string szMethod, [In] string szDescriptor);
        
        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr ExceptionOccurred();

        [DllImport("JNIBridge.dll")]
        private static extern void SetIntArrayRegion([In] UIntPtr pObject, [In] int nStart, [In] int nLength, [In, MarshalAs(UnmanagedType.LPArray)]int[] pBuffer);
        
        [DllImport("JNIBridge.dll")]
        private static extern void SetByteArrayRegion([In] UIntPtr pObject, [In] int nStart, [In] int nLength, [In, MarshalAs(UnmanagedType.LPArray)]byte[] pBuffer);

        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr NewObjectArray([In] int nSize, [In]UIntPtr pElementType, [In]UIntPtr pInitializedClass);

        [DllImport("JNIBridge.dll")]
        private static extern void SetObjectArrayElement([In]UIntPtr pObjectArray, [In]int nIndex,  [In]UIntPtr pObject);

        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr GetObjectArrayElement([In]UIntPtr pObjectArray, [In]int nIndex);

        [DllImport("JNIBridge.dll")]
        private static extern IntPtr GetStringUTFChars([In]UIntPtr pString, ref int mustRelease);
        
        [DllImport("JNIBridge.dll")]
        private static extern IntPtr GetIntArrayElements([In]UIntPtr pIntArry, ref int mustRelease);
        
        [DllImport("JNIBridge.dll")]
        private static extern IntPtr GetByteArrayElements([In]UIntPtr pIntArry, ref int mustRelease);
        
        [DllImport("JNIBridge.dll")]
        private static extern void ReleaseIntArrayElements([In]UIntPtr pArray, IntPtr pElements, [In] int nMode);

        [DllImport("JNIBridge.dll")]
        private static extern void ReleaseByteArrayElements([In]UIntPtr pArray, IntPtr pElements, [In] int nMode);

        [DllImport("JNIBridge.dll")]
        private static extern void ReleaseStringUTFChars([In]UIntPtr pString, [In]IntPtr utf);

        [DllImport("JNIBridge.dll")]
        private static extern void SetDataEventJNIDelegate([In]UIntPtr pObject, [In] [MarshalAs(UnmanagedType.FunctionPtr)] DataEventJNIDelegate lpDelegate);

        [DllImport("JNIBridge.dll")]
        private static extern void SetStatusUpdateEventJNIDelegate([In]UIntPtr pObject, [In] [MarshalAs(UnmanagedType.FunctionPtr)] StatusUpdateEventJNIDelegate lpDelegate);
        
        [DllImport("JNIBridge.dll")]
        private static extern void SetErrorEventJNIDelegate([In]UIntPtr pObject, [In] [MarshalAs(UnmanagedType.FunctionPtr)] ErrorEventJNIDelegate lpDelegate);

        [DllImport("JNIBridge.dll")]
        private static extern void SetOutputCompleteEventJNIDelegate([In]UIntPtr pObject, [In] [MarshalAs(UnmanagedType.FunctionPtr)] OutputCompleteEventJNIDelegate lpDelegate);

        [DllImport("JNIBridge.dll")]
        private static extern void SetDirectIOEventJNIDelegate([In]UIntPtr pObject, [In] [MarshalAs(UnmanagedType.FunctionPtr)] DirectIOEventJNIDelegate lpDelegate);

        [DllImport("JNIBridge.dll")]
        private static extern int GetPropertyByteArrayLen([In] UIntPtr pObject, [In] string szProperty);
        
        [DllImport("JNIBridge.dll")]
        private static extern void GetPropertyByteArray([In] UIntPtr pObject, [In] string szProperty, [Out] byte[] pByte, int Size);

        [DllImport("JNIBridge.dll")]
        private static extern int GetPropertyIntArrayLen([In] UIntPtr pObject, [In] string szProperty);
        
        [DllImport("JNIBridge.dll")]
        private static extern void GetPropertyIntArray([In] UIntPtr pObject, [In] string szProperty, [Out] int[] pByte, int Size);

        [DllImport("JNIBridge.dll")]
        private static extern void GetStackTrace([In] UIntPtr pThrowable, [Out,MarshalAs(UnmanagedType.LPStr)] StringBuilder szValue, [In] int nSize);

        //use to hold the jni object of this object instance
        protected UIntPtr JNIObjectInstance;
        protected UIntPtr JNIEventInterface;

        //trace log
        protected SOTraceLogger traceLogger;

        //use to determine how the object is closed
        protected bool deviceIsClosed = true;

        protected int _proxyprocessid;
        
        /// <summary>
        /// Runs on jniHolderThread from construction or open until a close. It creates the Java device
        /// object and the listener object, registers the listeners, signals the constructor, then
        /// blocks until exitThreadEvent. Because the thread stays alive, the listeners are removed
        /// and both references deleted on the same thread that created them.
        /// </summary>
        protected virtual void ThreadMethod()
        {	
            //create a jni object instance
            this.JNIObjectInstance = NewDeviceClass("jpos/LineDisplay");
            // One listener object serves every event kind. Each Set...JNIDelegate call below only
            // attaches another callback to it.
            this.JNIEventInterface= NewDeviceClass("GeneralEventListener");//create interface object here
			
            UIntPtr methodId; 
            UIntPtr szException;
            ibm.pos.serviceobjects.JNI.jvalue[] jValues = new ibm.pos.serviceobjects.JNI.jvalue[1];

            
            // The same jValues array, holding only the listener object, is passed to both
            // add...Listener calls and both remove...Listener calls. The Java listener object
            // therefore has to satisfy both StatusUpdateListener and DirectIOListener.
            jValues[0].l = this.JNIEventInterface; //new jpos.events.StatusUpdateListener

            this.traceLogger.InitializeTrace("LineDisplay", string.Empty);
            //-----------------StatusUpdateEvent-------------------------
            statusUpdateEventJNIDelegate = new StatusUpdateEventJNIDelegate(StatusUpdateEventJNIDelegate);
            // The callback must be attached to the listener object before addStatusUpdateListener
            // runs. Otherwise an event raised during registration would have no target.
            SetStatusUpdateEventJNIDelegate(this.JNIEventInterface, statusUpdateEventJNIDelegate);


            methodId = GetMethodID(this.JNIObjectInstance, "addStatusUpdateListener", "(Ljpos/events/StatusUpdateListener;)V");
            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling addStatusUpdateListener");
            }
            CallVoidMethod(this.JNIObjectInstance, methodId, jValues);
            // A failure to register is only traced. Construction continues, and that event kind is
            // simply never delivered.
            szException = ExceptionOccurred();
            if (szException.ToUInt64() != 0)
            {
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addStatusUpdateListener");
                }
                ClearException();
            }
            //-----------------StatusUpdateEvent-------------------------

            //-----------------DirectIOEvent-------------------------
            this.directIOEventJNIDelegate = new DirectIOEventJNIDelegate(this.DirectIOEventJNIDelegate);
            SetDirectIOEventJNIDelegate(this.JNIEventInterface, this.directIOEventJNIDelegate);


            methodId = GetMethodID(this.JNIObjectInstance, "addDirectIOListener", "(Ljpos/events/DirectIOListener;)V");
            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling addDirectIOListener");
            }
            CallVoidMethod(this.JNIObjectInstance, methodId, jValues);
            szException = ExceptionOccurred();
            if (szException.ToUInt64() != 0)
            {
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addDirectIOListener");
                }
                ClearException();
            }
            //-----------------DirectIOEvent-------------------------

            this.traceLogger.ReleaseListener();

            //notify constructor the jni object instance has been created				
            threadReadyEvent.Set();

            // Only close(), the finalizer or the error paths of close() set this event. Until then
            // this thread does nothing but keep the JNI objects alive.
            this.exitThreadEvent.WaitOne();
            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Entering...");
            }
			
            //in order to remove the Listener!
            System.Threading.Thread.Sleep(2000);
            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "Waiting 2 Seconds ...");
            }

            //-----------------StatusUpdateEvent-------------------------
            methodId = GetMethodID(this.JNIObjectInstance, "removeStatusUpdateListener", "(Ljpos/events/StatusUpdateListener;)V");
            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling removeStatusUpdateListener");
            }
            CallVoidMethod(this.JNIObjectInstance, methodId, jValues);
            szException = ExceptionOccurred();
            if (szException.ToUInt64() != 0)
            {
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeStatusUpdateListener");
                }
                ClearException();
            }
            //-----------------StatusUpdateEvent-------------------------

            //-----------------DirectIOEvent-------------------------
            methodId = GetMethodID(this.JNIObjectInstance, "removeDirectIOListener", "(Ljpos/events/DirectIOListener;)V");
            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling removeDirectIOListener");
            }
            CallVoidMethod(this.JNIObjectInstance, methodId, jValues);
            szException = ExceptionOccurred();
            if (szException.ToUInt64() != 0)
            {
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeDirectIOListener");
                }
                ClearException();
            }
            //-----------------DirectIOEvent-------------------------
            
            DeleteLocalReference(this.JNIEventInterface);
            DeleteLocalReference(this.JNIObjectInstance);

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Exit ");
            }
        }

        //----------------------------------------------------------
        // Declare all events here in the interest of security
        //----------------------------------------------------------
        protected System.Threading.ManualResetEvent threadReadyEvent = new System.Threading.ManualResetEvent(false);
        /// <summary>
        /// Reset only when open or close starts a new holder thread. close(), the finalizer and both error branches of close() all
        /// set it, and setting it again has no further effect.
        /// </summary>
        protected System.Threading.ManualResetEvent exitThreadEvent = new System.Threading.ManualResetEvent(false);
        /// <summary>
        /// An auto-reset event: each Set() releases at most one waiting thread and then resets by
        /// itself.
        /// </summary>
        protected System.Threading.AutoResetEvent ErrorResponseWaitHandler = new AutoResetEvent(false);
        
        protected System.Threading.Thread jniHolderThread;

        /// <summary>
        /// The constructor does not return until ThreadMethod has created the Java objects, because
        /// of the WaitOne on threadReadyEvent.
        /// </summary>
        public LineDisplayBase()
        {
            this.traceLogger = new SOTraceLogger();
            this.jniHolderThread = new System.Threading.Thread(new System.Threading.ThreadStart(ThreadMethod));
            this.jniHolderThread.IsBackground = true;
            this.jniHolderThread.Start();
            threadReadyEvent.WaitOne();
        }
		
        /// <summary>
        /// The finalizer acts only when open() succeeded and no successful close() has followed. It
        /// closes the device and then releases the holder thread. Exceptions are swallowed, since
        /// nothing is left to report them to.
        /// </summary>
        ~LineDisplayBase()
        {
            if (!this.deviceIsClosed)
            {
                try 
                {
                    close();
                }
                catch (PointOfServiceException) 
                {
                }
                catch (Exception e) 
                {
                    if (this.traceLogger.isActive())
                    {
                        this.traceLogger.Write(TraceLevel.Error, "~LineDisplay", " - Exception Occurred - " + e.Message + "\n" + e.StackTrace);
                    }
                }
			
                try 
                {
                    // This is set even when close() threw. Without it the holder thread would wait
                    // forever.
                    exitThreadEvent.Set();
                }
                catch (Exception e) 
                {
                    if (this.traceLogger.isActive())
                    {
                        this.traceLogger.Write(TraceLevel.Error, "~LineDisplay", " - Exception Occurred - " + e.Message + "\n" + e.StackTrace);
                    }
                }
            }
        }
        protected StatusUpdateEventJNIDelegate statusUpdateEventJNIDelegate;
        protected DirectIOEventJNIDelegate directIOEventJNIDelegate;
        private StatusUpdateEvent _statusUpdateEvents;
        private DirectIOEvent _directIOEvents;

        

        /// <summary>
        /// Subscriptions are added and removed without a lock. Compare-and-swap retries the combine
        /// whenever another thread replaced the field between the read and the exchange, so
        /// concurrent subscribers are never lost.
        /// </summary>
        public event StatusUpdateEvent statusUpdateEvents
        {
            add
            {
                StatusUpdateEvent tempDelegate;
                StatusUpdateEvent newDelegate;
                do
                {
                    tempDelegate = _statusUpdateEvents;
                    newDelegate =
                        (StatusUpdateEvent) Delegate.Combine(tempDelegate,value);
                }
                // The loop ends only when the field still held the value read at the start of this
                // pass. In that case the exchange has stored newDelegate.
                while ((object)tempDelegate !=
                       (object)System.Threading.Interlocked.CompareExchange(ref 
                                                           _statusUpdateEvents,newDelegate,tempDelegate));
            }
            remove
            {
                StatusUpdateEvent tempDelegate;
                StatusUpdateEvent newDelegate;
                do
                {
                    tempDelegate = _statusUpdateEvents;
                    newDelegate =
                        (StatusUpdateEvent) Delegate.Remove(tempDelegate,value);
                }
                while ((object)tempDelegate !=
                       (object)System.Threading.Interlocked.CompareExchange(ref 
                                                           _statusUpdateEvents,newDelegate,tempDelegate));
            }
        }

        /// <summary>
        /// This uses the same lock-free compare-and-swap pattern as statusUpdateEvents.
        /// </summary>
        public event DirectIOEvent directIOEvents
        {
            add
            {
                DirectIOEvent tempDelegate;
                DirectIOEvent newDelegate;
                do
                {
                    tempDelegate = _directIOEvents;
                    newDelegate =
                        (DirectIOEvent) Delegate.Combine(tempDelegate,value);
                }
                while ((object)tempDelegate !=
                       (object)System.Threading.Interlocked.CompareExchange(ref 
                                                           _directIOEvents,newDelegate,tempDelegate));
            }
            remove
            {
                DirectIOEvent tempDelegate;
                DirectIOEvent newDelegate;
                do
                {
                    tempDelegate = _directIOEvents;
                    newDelegate =
                        (DirectIOEvent) Delegate.Remove(tempDelegate,value);
                }
                while ((object)tempDelegate !=
                       (object)System.Threading.Interlocked.CompareExchange(ref 
                                                           _directIOEvents,newDelegate,tempDelegate));
            }
        }

        //----------------------------------------------------------
        // Declare event protocol
        //----------------------------------------------------------

        protected virtual void StatusUpdateEventJNIDelegate(int status)
        {
            try
            {
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", "(" + status.ToString() + ")");
                }
                
                StatusUpdateEventArgs statusUpdateEvent;
                statusUpdateEvent = new StatusUpdateEventArgs(status);
                // A handler that throws also stops the handlers after it in the invocation list.
                // The failure is then traced as a failed send.
                _statusUpdateEvents(this, statusUpdateEvent);
            }
            catch (Exception e)
            {
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", String.Format("Exception occured on StatusUpdateEvent {0}" + "\nException Type: {1}" + "\nException Message:{2}", status.ToString(), e.GetType().ToString(), e.Message));
                }
                return;
            }
            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", String.Format("StatusUpdateEvent {0}" + " was succesfully sent.",status.ToString()));
            }
        }

        /// <summary>
        /// Called from native code in the same way as StatusUpdateEventJNIDelegate. The blob is
        /// forwarded unchanged and is never written to the trace; the trace shows the word "string"
        /// in its place.
        /// </summary>
        protected virtual void DirectIOEventJNIDelegate(int eventNumber, int data, string blob)
        {
            try
            {
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "DirectIOEventJNIDelegate", "(" + eventNumber.ToString() + ", " + data.ToString() + ", string)");
                }
                
                DirectIOEventArgs directIOEvent;
                directIOEvent = new DirectIOEventArgs(eventNumber, data,blob);
                _directIOEvents(this, directIOEvent);
            }
            catch (Exception e)
            {
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "DirectIOEventJNIDelegate", String.Format("Exception occured on DirectIOEvent {0},{1},{2}" + "\nException Type: {3}" + "\nException Message:{4}", eventNumber.ToString(), data.ToString(), "string", e.GetType().ToString(), e.Message));
                }
                return;
            }
            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "DirectIOEventJNIDelegate", String.Format("DirectIOEvent {0},{1},{2}" + " was succesfully sent.", eventNumber.ToString(),data.ToString(),"string"));
            }
        }

        //----------------------------------------------------------
        //this method is generated from 
        //javax.pos.posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        //	<helpId>member209</helpId>
        public virtual bool retrieveStatistics(ref string arg1, ref int resultCode, ref int extResultCode)
        {
            //clear last exception
            ClearException();

            ibm.pos.serviceobjects.JNI.jvalue[] jValues = new ibm.pos.serviceobjects.JNI.jvalue[1];
            UIntPtr stringArrayClass = FindClass("java/lang/String");
            UIntPtr tempString = NewStringUTF("");
            int release = 0;
            // The array is created with the empty string as its fill value, and element 0 is then
            // overwritten with arg1.
            jValues[0].l = NewObjectArray(1, stringArrayClass, tempString);
            DeleteLocalReference(tempString);
            UIntPtr vstring0 = NewStringUTF(arg1);
            SetObjectArrayElement(jValues[0].l, 0, vstring0);

            UIntPtr methodId = GetMethodID(this.JNIObjectInstance, "retrieveStatistics", "([Ljava/lang/String;)V");

            CallVoidMethod(this.JNIObjectInstance, methodId, jValues);

            // The exception is captured before the output is read. The output is still read back
            // into arg1 whether or not Java threw.
            UIntPtr szException = ExceptionOccurred();
            ClearException();

            IntPtr utfPtr = new IntPtr();
            string dummy = "";
            UIntPtr vArrayElementString0 = GetObjectArrayElement(jValues[0].l, 0);
            utfPtr = GetStringUTFChars(vArrayElementString0, ref release);
            dummy = Marshal.PtrToStringAnsi(utfPtr);
            arg1 = dummy;

            // The characters are released only when the bridge reported through release that a
            // copy was made.
            if (1 == release)
            {
                ReleaseStringUTFChars(vArrayElementString0, utfPtr);
            }
            DeleteLocalReference(vArrayElementString0);

            DeleteLocalReference(vstring0);
            DeleteLocalReference(jValues[0].l);

            if (szException.ToUInt64() != 0)
            {
                //convert JNI exception to .NET exception
                try
                {
                    // handleException always throws. Only a PointOfServiceException is turned into
                    // a false return; any other exception passes to the caller.
                    handleException("retrieveStatistics", szException);
                }
                catch (PointOfServiceException e)
                {
                    //POSException has thrown, that means the device
                    //access failure. We need to return the error
                    //code and extended error code to the caller.
                    resultCode = e.ErrorCode;
                    extResultCode = e.ErrorCodeExtended;
                    return false;
                }
            }

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "retrieveStatistics", "(" + arg1 + ") - Exit ");
            }
            return true;
        }

        //----------------------------------------------------------
        //this method is generated from 
        //javax.pos.posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        //	<helpId>member209</helpId>
        public virtual void compareFirmwareVersion(string arg1, ref int[] arg2)
        {
            ibm.pos.serviceobjects.JNI.jvalue[] jValues = new ibm.pos.serviceobjects.JNI.jvalue[2];
            jValues[0].l = NewStringUTF(arg1);
            jValues[1].l = NewIntArray(arg2.Length);
            SetIntArrayRegion(jValues[1].l, 0, arg2.Length, arg2);
            int release = 0;
            IntPtr dummyIntPtr = new IntPtr();

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "compareFirmwareVersion", "(" + jValues[0].l.ToString() + ", " + jValues[1].l.ToString() + ") - Entry ");
            }

            //clear last exception
            ClearException();
            //call method
            UIntPtr methodId = GetMethodID(this.JNIObjectInstance, "compareFirmwareVersion", "(Ljava/lang/String;[I)V");


            CallVoidMethod(this.JNIObjectInstance, methodId, jValues);

            //test for exception
            UIntPtr szException = ExceptionOccurred();
            if (szException.ToUInt64() != 0)
            {
                DeleteLocalReference(jValues[0].l);
                DeleteLocalReference(jValues[1].l);

                //convert JNI exception to .NET exception
                handleException("compareFirmwareVersion", szException);
            }
            // release is preset to 1 and then replaced by the bridge's answer.
            // ReleaseIntArrayElements is called only when that answer is still 1. Mode 0 copies
            // the elements back into the Java array and frees the buffer.
            release = 1;
            dummyIntPtr = GetIntArrayElements(jValues[1].l, ref release);
            Marshal.Copy(dummyIntPtr, arg2, 0, arg2.Length);
            if (1 == release)
            {
                ReleaseIntArrayElements(jValues[1].l, dummyIntPtr, 0);
            }
            DeleteLocalReference(jValues[0].l);
            DeleteLocalReference(jValues[1].l);

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "compareFirmwareVersion", "(" + jValues[0].l.ToString() + ", " + jValues[1].l.ToString() + ") - Exit ");
            }
        }

        //----------------------------------------------------------
        //this method is generated from 
        //javax.pos.posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        //	<helpId>member209</helpId>
        public virtual void close()
        {
            jniHolderThread = HolderThread.Restart(jniHolderThread, exitThreadEvent, threadReadyEvent, ThreadMethod);
            ibm.pos.serviceobjects.JNI.jvalue[] jValues = new ibm.pos.serviceobjects.JNI.jvalue[0];
            // This call will be traced even without entering a lock
            // so that user knows that Java has been terminated
            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "close", "() - Entry");
            }

            // No ClearException runs before this call. It can also be reached from the finalizer
            // and from the watcher thread.
            UIntPtr methodId = GetMethodID(this.JNIObjectInstance, "close", "()V");

            CallVoidMethod(this.JNIObjectInstance, methodId, jValues);


            UIntPtr throwable;
            throwable = ExceptionOccurred();
            if (throwable.ToUInt64() != 0)
            {
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "close", "() - Exception Occurred !!! ");
                }

                // The pending exception must be cleared before any further JNI call, such as the
                // GetStackTrace and GetObjectClass calls that follow.
                ClearException();

                // Stack traces longer than the 2048-character buffer are cut off.
                StringBuilder dummyString = new StringBuilder(2048);
                GetStackTrace(throwable, dummyString, dummyString.Capacity);

                UIntPtr pThrowablePropertyClassName = GetObjectClass(throwable);
                StringBuilder dummyPropertyClassName = new StringBuilder(255);
                GetPropertyString(pThrowablePropertyClassName, "Name", dummyPropertyClassName, dummyPropertyClassName.Capacity);

                // Only an exact class name match counts. A subclass of jpos.JposException has a
                // different name and falls to the else branch.
                if (dummyPropertyClassName.ToString().CompareTo("jpos.JposException") == 0)
                {
                    int errorCode = GetPropertyInt(throwable, "ErrorCode");
                    int errorCodeExtended = GetPropertyInt(throwable, "ErrorCodeExtended");
                    if (this.traceLogger.isActive())
                    {
                        this.traceLogger.Write(TraceLevel.Verbose, "close", " - POSException(" + errorCode.ToString() + ", " + errorCodeExtended.ToString() + ") fired\nStack Trace:\n" + dummyString.ToString());
                    }
                    //delete reference 
                    PointOfServiceException nPOSException = new PointOfServiceException(errorCode, errorCodeExtended);
                    DeleteLocalReference(pThrowablePropertyClassName);
                    
                    this.deviceIsClosed = true;
                    exitThreadEvent.Set();
                    throw nPOSException;
                }
                else
                {
                    if (this.traceLogger.isActive())
                    {
                        this.traceLogger.Write(TraceLevel.Error, "close", " - Unknown Exception Occurred - Firing OPOS_E_FAILURE POSException\nStack Trace:\n" + dummyString.ToString());
                    }
                    //delete reference 
                    PointOfServiceException nPOSException = new PointOfServiceException(constants.OPOS_Constants.OPOS_E_FAILURE, 0);
                    // Every other Java exception becomes the error pair (111, 0), the same pair
                    // handleException uses.
                    DeleteLocalReference(pThrowablePropertyClassName);
                    this.deviceIsClosed = true;
                    exitThreadEvent.Set();
                    throw nPOSException;
                }
            }

            try
            {
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "close", "() - Before exitThreadEvent.Set()");
                }
                exitThreadEvent.Set();
            }
            catch (Exception e)
            {
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Error, "close", " - Exception Occurred - " + e.Message + "\n" + e.StackTrace);
                }
            }


            // A clean close marks the device closed here; a failed close does so above, so the
            // finalizer and the watcher thread do not close it again.
            if (throwable.ToUInt64() == 0)
            {
                this.deviceIsClosed = true;
            }

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "close", "() - Exit");
            }
        }


		
        //----------------------------------------------------------
        //this method is generated from 
        //javax.pos.posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        //	<helpId>member209</helpId>
        public virtual void release()
        {
            ibm.pos.serviceobjects.JNI.jvalue[] jValues = new ibm.pos.serviceobjects.JNI.jvalue[0];

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "release", "() - Entry ");
            }
			
            //clear last exception
            ClearException();
            //call method
            UIntPtr methodId = GetMethodID(this.JNIObjectInstance, "release", "()V");


            CallVoidMethod(this.JNIObjectInstance, methodId, jValues);

            //test for exception
            UIntPtr szException = ExceptionOccurred();
            if (szException.ToUInt64() != 0)
            {				
                //convert JNI exception to .NET exception
                handleException("release", szException);
            }
			

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "release", "() - Exit ");
            }
        }


		
        //----------------------------------------------------------
        //this method is generated from 
        //javax.pos.posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        //	<helpId>member209</helpId>
        public virtual void resetStatistics(string arg1)
        {
            ibm.pos.serviceobjects.JNI.jvalue[] jValues = new ibm.pos.serviceobjects.JNI.jvalue[1];
            jValues[0].l = NewStringUTF(arg1);

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "resetStatistics", "(" + jValues[0].l.ToString() + ") - Entry ");
            }

            //clear last exception
            ClearException();
            //call method
            UIntPtr methodId = GetMethodID(this.JNIObjectInstance, "resetStatistics", "(Ljava/lang/String;)V");


            CallVoidMethod(this.JNIObjectInstance, methodId, jValues);

            //test for exception
            UIntPtr szException = ExceptionOccurred();
            if (szException.ToUInt64() != 0)
            {
                DeleteLocalReference(jValues[0].l);
				
                //convert JNI exception to .NET exception
                handleException("resetStatistics", szException);
            }
			
            DeleteLocalReference(jValues[0].l);

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "resetStatistics", "(" + jValues[0].l.ToString() + ") - Exit ");
            }
        }

        //----------------------------------------------------------
        //this method is generated from 
        //javax.pos.posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        //	<helpId>member209</helpId>
        public virtual void updateFirmware(string arg1)
        {
            ibm.pos.serviceobjects.JNI.jvalue[] jValues = new ibm.pos.serviceobjects.JNI.jvalue[1];
            jValues[0].l = NewStringUTF(arg1);

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "updateFirmware", "(" + jValues[0].l.ToString() + ") - Entry ");
            }

            //clear last exception
            ClearException();
            //call method
            UIntPtr methodId = GetMethodID(this.JNIObjectInstance, "updateFirmware", "(Ljava/lang/String;)V");


            CallVoidMethod(this.JNIObjectInstance, methodId, jValues);

            //test for exception
            UIntPtr szException = ExceptionOccurred();
            if (szException.ToUInt64() != 0)
            {
                DeleteLocalReference(jValues[0].l);
				
                //convert JNI exception to .NET exception
                handleException("updateFirmware", szException);
            }
			
            DeleteLocalReference(jValues[0].l);

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "updateFirmware", "(" + jValues[0].l.ToString() + ") - Exit ");
            }
        }

        //----------------------------------------------------------
        //this method is generated from 
        //javax.pos.posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        //	<helpId>member209</helpId>
        public virtual void open(string arg1, int OPOSAppProcessId)
        {
            jniHolderThread = HolderThread.Restart(jniHolderThread, exitThreadEvent, threadReadyEvent, ThreadMethod);
            //trace log
            this.traceLogger.InitializeTrace("LineDisplay", arg1);

            string strJPOSForRetailPhysicalDeviceName = String.Empty;
            RegistryKey regJPOSForRetailLocation;

            // A missing registry key makes OpenSubKey return null, and the exception from
            // GetValue is swallowed. The name then stays empty and arg1 is passed on
            // unchanged.
            try
            {
                regJPOSForRetailLocation = Registry.LocalMachine.OpenSubKey(@"Software\OLEForRetail\ServiceOPOS\LineDisplay\" + arg1);
                strJPOSForRetailPhysicalDeviceName = (string)regJPOSForRetailLocation.GetValue("DeviceName");
            }
            catch(Exception)
            {
                //consume exception
            }

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose,"open","DeviceName=" + strJPOSForRetailPhysicalDeviceName);
            }

            // The comparison ignores case. When the names match, arg1 takes the spelling
            // stored in the registry.
            if (String.Compare(arg1,strJPOSForRetailPhysicalDeviceName,true) == 0 )
            {
                arg1 = strJPOSForRetailPhysicalDeviceName;
            }

            // The JPOS entry registry is reloaded before every open, and the OPOS entry of the
            // display is copied into the JCL configuration before the Java open call.
            JposEntries.ReloadEntryRegistry(this.traceLogger);
            OPOSRegistryEntries.WindowsRegistryToJCLRegistry("LineDisplay", arg1, this.traceLogger);
            ibm.pos.serviceobjects.JNI.jvalue[] jValues = new ibm.pos.serviceobjects.JNI.jvalue[1];
            jValues[0].l = NewStringUTF(arg1);

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "open", "(" + jValues[0].l.ToString() + ") - Entry ");
            }

            //clear last exception
            ClearException();
            //call method
            UIntPtr methodId = GetMethodID(this.JNIObjectInstance, "open", "(Ljava/lang/String;)V");


            CallVoidMethod(this.JNIObjectInstance, methodId, jValues);

            //test for exception
            UIntPtr szException = ExceptionOccurred();
            if (szException.ToUInt64() != 0)
            {
                DeleteLocalReference(jValues[0].l);
				
                //convert JNI exception to .NET exception
                handleException("open", szException);
            }
			
            DeleteLocalReference(jValues[0].l);
            // This is reached only when Java did not throw, because handleException would already
            // have thrown. The watcher thread starts once per successful open.
            if (szException.ToUInt64() == 0)
            {
                this.deviceIsClosed = false;
                _proxyprocessid = OPOSAppProcessId;
                System.Threading.Thread automaticClose = new System.Threading.Thread(new System.Threading.ThreadStart(ProxyProcessAutomaticClose));
                // As a background thread it does not keep the process alive once every foreground
                // thread has ended.
                automaticClose.IsBackground = true;
                automaticClose.Start();
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "open", "Automatic Close Thread is now active for this device");
                }
            }

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "open", "(" + jValues[0].l.ToString() + ") - Exit ");
            }
        }

        //----------------------------------------------------------
        //this method is generated from 
        //javax.pos.posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        //	<helpId>member209</helpId>
        public virtual void updateStatistics(string arg1)
        {
            ibm.pos.serviceobjects.JNI.jvalue[] jValues = new ibm.pos.serviceobjects.JNI.jvalue[1];
            jValues[0].l = NewStringUTF(arg1);

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "updateStatistics", "(" + jValues[0].l.ToString() + ") - Entry ");
            }

            //clear last exception
            ClearException();
            //call method
            UIntPtr methodId = GetMethodID(this.JNIObjectInstance, "updateStatistics", "(Ljava/lang/String;)V");


            CallVoidMethod(this.JNIObjectInstance, methodId, jValues);

            //test for exception
            UIntPtr szException = ExceptionOccurred();
            if (szException.ToUInt64() != 0)
            {
                DeleteLocalReference(jValues[0].l);
				
                //convert JNI exception to .NET exception
                handleException("updateStatistics", szException);
            }
			
            DeleteLocalReference(jValues[0].l);

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "updateStatistics", "(" + jValues[0].l.ToString() + ") - Exit ");
            }
        }

        //----------------------------------------------------------
        //this method is generated from 
        //javax.pos.posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        //	<helpId>member209</helpId>
        public virtual void checkHealth(int arg1)
        {
            ibm.pos.serviceobjects.JNI.jvalue[] jValues = new ibm.pos.serviceobjects.JNI.jvalue[1];
            jValues[0].i = arg1;

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "checkHealth", "(" + jValues[0].i.ToString() + ") - Entry ");
            }

            //clear last exception
            ClearException();
            //call method
            UIntPtr methodId = GetMethodID(this.JNIObjectInstance, "checkHealth", "(I)V");


            CallVoidMethod(this.JNIObjectInstance, methodId, jValues);

            //test for exception
            UIntPtr szException = ExceptionOccurred();
            if (szException.ToUInt64() != 0)
            {				
                //convert JNI exception to .NET exception
                handleException("checkHealth", szException);
            }


            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "checkHealth", "(" + jValues[0].i.ToString() + ") - Exit ");
            }
        }

        //----------------------------------------------------------
        //this method is generated from 
        //javax.pos.posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        //	<helpId>member209</helpId>
        public virtual void directIO(int arg1, ref int[] arg2, ref Object arg3)
        {
            //clear last exception
            ClearException();
            ibm.pos.serviceobjects.JNI.jvalue[] jValues = new ibm.pos.serviceobjects.JNI.jvalue[3];
            jValues[0].i = arg1;
            // The Java array is created with arg2.Length, the same length SetIntArrayRegion and the
            // copy-back use.
            jValues[1].l = NewIntArray(arg2.Length);
            SetIntArrayRegion(jValues[1].l, 0, arg2.Length, arg2);
            if (arg3 == null)
            {
                jValues[2].l = System.UIntPtr.Zero;
            }
            else
            {
                jValues[2].l = NewStringUTF((string)arg3);
            }

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "directIO", "(" + jValues[0].i.ToString() + ", " + jValues[1].l.ToString() + ", " + jValues[2].l.ToString() + ") - Entry ");
            }

            //call method
            UIntPtr methodId = GetMethodID(this.JNIObjectInstance, "directIO", "(I[ILjava/lang/Object;)V");


            CallVoidMethod(this.JNIObjectInstance, methodId, jValues);

            //test for exception
            UIntPtr szException = ExceptionOccurred();
            if (szException.ToUInt64() != 0)
            {
                DeleteLocalReference(jValues[1].l);
                DeleteLocalReference(jValues[2].l);

                //convert JNI exception to .NET exception
                handleException("directIO", szException);
            }
            int release = 1;
            IntPtr intPtr = GetIntArrayElements(jValues[1].l, ref release);
            Marshal.Copy(intPtr, arg2, 0, arg2.Length);
            if (1 == release)
            {
                ReleaseIntArrayElements(jValues[1].l, intPtr, 0);
            }
            DeleteLocalReference(jValues[1].l);
            // With a null arg3, arg3 stays null.
            if (jValues[2].l == System.UIntPtr.Zero)
            {
                arg3 = null;
            }
            else
            {
                // release is reused for GetStringUTFChars below, so it holds the bridge's answer
                // for the string rather than for the array.
                string utf_string_arg3 = "";
                IntPtr intPtrstring = GetStringUTFChars(jValues[2].l, ref release);
                utf_string_arg3 = Marshal.PtrToStringAnsi(intPtrstring);
                if (1 == release)
                {
                    ReleaseStringUTFChars(jValues[2].l, intPtrstring);
                }
                arg3 = utf_string_arg3;
            }
            DeleteLocalReference(jValues[2].l);

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "directIO", "(" + arg1 + ", " + arg2[0] + ", " + (string)arg3 + ") - Exit");
            }
        }

        //----------------------------------------------------------
        //this method is generated from 
        //javax.pos.posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        //	<helpId>member209</helpId>
        public virtual void claim(int arg1)
        {
            ibm.pos.serviceobjects.JNI.jvalue[] jValues = new ibm.pos.serviceobjects.JNI.jvalue[1];
            jValues[0].i = arg1;

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "claim", "(" + jValues[0].i.ToString() + ") - Entry ");
            }

            //clear last exception
            ClearException();
            //call method
            UIntPtr methodId = GetMethodID(this.JNIObjectInstance, "claim", "(I)V");


            CallVoidMethod(this.JNIObjectInstance, methodId, jValues);

            //test for exception
            UIntPtr szException = ExceptionOccurred();
            if (szException.ToUInt64() != 0)
            {				
                //convert JNI exception to .NET exception
                handleException("claim", szException);
            }


            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "claim", "(" + jValues[0].i.ToString() + ") - Exit ");
            }
        }

        //----------------------------------------------------------
        //this method is generated from 
        //javax.pos.posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        //	<helpId>member209</helpId>
        protected virtual void handleException(string methodName, UIntPtr throwable)
        {

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Error, methodName, " - Exception Occurred");
            }

            // This must come before GetObjectClass and GetStackTrace, since JNI calls made while
            // an exception is pending are not reliable.
            ClearException();


            UIntPtr pThrowablePropertyClassName = GetObjectClass(throwable);

            StringBuilder dummyString = new StringBuilder(2048);
            dummyString.EnsureCapacity(2048);
            GetStackTrace(throwable, dummyString, dummyString.Capacity);

            StringBuilder dummyPropertyClassName = new StringBuilder(255);
            dummyPropertyClassName.EnsureCapacity(255);
            // The class name is read through the Name property of the class object into a
            // 255-character buffer. A longer name would be cut off and would not match.
            GetPropertyString(pThrowablePropertyClassName, "Name", dummyPropertyClassName, dummyPropertyClassName.Capacity);

            if (dummyPropertyClassName.ToString().CompareTo("jpos.JposException") == 0)
            {
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Error, methodName, " - JPOS Exception Occurred");
                }
                int errorCode = GetPropertyInt(throwable, "ErrorCode");
                int errorCodeExtended = GetPropertyInt(throwable, "ErrorCodeExtended");
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Error, methodName, " - POSException(" + errorCode.ToString() + ", " + errorCodeExtended.ToString() + ") fired.\nStack Trace:\n" + dummyString.ToString());
                }
                PointOfServiceException nPOSException = new PointOfServiceException(errorCode, errorCodeExtended);
                //delete reference 
                DeleteLocalReference(pThrowablePropertyClassName);
                throw nPOSException;
            }
            else
            {
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Error, methodName, " - Unknown Exception Occurred - Firing OPOS_E_FAILURE POSException\nStack Trace:\n" + dummyString.ToString());
                }
                //delete reference 
                PointOfServiceException nPOSException = new PointOfServiceException(constants.OPOS_Constants.OPOS_E_FAILURE, 0);
                DeleteLocalReference(pThrowablePropertyClassName);
                throw nPOSException;
            }
        }

        /// <summary>
        /// Runs on a background thread started by open(). It polls once per second while the
        /// watched process exists. GetProcessById throws ArgumentException once no process with
        /// that id is running, which ends the loop through the catch. The finally block then closes
        /// the device if it is still open.
        /// </summary>
        public virtual void ProxyProcessAutomaticClose()
        {
            try
            {

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Try get proxy process by id " + _proxyprocessid.ToString());
                }

                // If the process has already ended, this throws at once and the device is closed
                // without any wait.
                Process p = Process.GetProcessById(_proxyprocessid);

                while (p != null)
                {
                    p = Process.GetProcessById(_proxyprocessid);
                    Thread.Sleep(p.HasExited ? 0 : 1000);
                }

                if (this.traceLogger.isActive())
                {

                    // This line is reached only if the loop ends without an exception.
                    this.traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", "The process " + _proxyprocessid.ToString() + " is valid.");
                }
            }
            catch (Exception e)
            {
                if (this.traceLogger.isActive())
                {

                    this.traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", "The process " + _proxyprocessid.ToString() + " is not valid. ");
                    this.traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", e.Message);
                }
            }
            finally
            {
                if (!this.deviceIsClosed)
                {
                    if (this.traceLogger.isActive())
                    {
                        this.traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Calling Automatic Close Feature");
                    }

                    try
                    {
                        // Any exception from close() is swallowed, because no caller is left on
                        // this thread to receive it.
                        close();
                    }
                    catch
                    {
                        if (this.traceLogger.isActive())
                        {
                            this.traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Automatic Close couldn't be performed");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Releases a single thread waiting on ErrorResponseWaitHandler.
        /// </summary>
        public void ErrorResponseSetSignal()
        {
            this.ErrorResponseWaitHandler.Set();
        }

        //----------------------------------------------------------
        //this method is generated from 
        //javax.pos.devices.LineDisplay
        //----------------------------------------------------------
        public virtual void clearDescriptors()
        {
            ibm.pos.serviceobjects.JNI.jvalue[] jValues = new ibm.pos.serviceobjects.JNI.jvalue[0];

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "clearDescriptors", "() - Entry ");
            }

            //clear last exception
            ClearException();
            //call method
            UIntPtr methodId = GetMethodID(this.JNIObjectInstance, "clearDescriptors", "()V");


            CallVoidMethod(this.JNIObjectInstance, methodId, jValues);

            //test for exception
            UIntPtr szException = ExceptionOccurred();
            if (szException.ToUInt64() != 0)
            {
                //convert JNI exception to .NET exception
                handleException("clearDescriptors", szException);
            }

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "clearDescriptors", "() - Exit ");
            }
        }

        //----------------------------------------------------------
        //this method is generated from 
        //javax.pos.devices.LineDisplay
        //----------------------------------------------------------
        public virtual void clearText()
        {
            ibm.pos.serviceobjects.JNI.jvalue[] jValues = new ibm.pos.serviceobjects.JNI.jvalue[0];

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "clearText", "() - Entry ");
            }

            //clear last exception
            ClearException();
            //call method
            UIntPtr methodId = GetMethodID(this.JNIObjectInstance, "clearText", "()V");


            CallVoidMethod(this.JNIObjectInstance, methodId, jValues);

            //test for exception
            UIntPtr szException = ExceptionOccurred();
            if (szException.ToUInt64() != 0)
            {
                //convert JNI exception to .NET exception
                handleException("clearText", szException);
            }

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "clearText", "() - Exit ");
            }
        }

        //----------------------------------------------------------
        //this method is generated from 
        //javax.pos.devices.LineDisplay
        //----------------------------------------------------------
        public virtual void createWindow(int arg1, int arg2, int arg3, int arg4, int arg5, int arg6)
        {
            ibm.pos.serviceobjects.JNI.jvalue[] jValues = new ibm.pos.serviceobjects.JNI.jvalue[6];
            jValues[0].i = arg1;
            jValues[1].i = arg2;
            jValues[2].i = arg3;
            jValues[3].i = arg4;
            jValues[4].i = arg5;
            jValues[5].i = arg6;

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "createWindow", "(" + jValues[0].i.ToString() + ", " + jValues[1].i.ToString() + ", " + jValues[2].i.ToString() + ", " + jValues[3].i.ToString() + ", " + jValues[4].i.ToString() + ", " + jValues[5].i.ToString() + ") - Entry ");
            }

            //clear last exception
            ClearException();
            //call method
            UIntPtr methodId = GetMethodID(this.JNIObjectInstance, "createWindow", "(IIIIII)V");


            CallVoidMethod(this.JNIObjectInstance, methodId, jValues);

            //test for exception
            UIntPtr szException = ExceptionOccurred();
            if (szException.ToUInt64() != 0)
            {
                //convert JNI exception to .NET exception
                handleException("createWindow", szException);
            }

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "createWindow", "(" + jValues[0].i.ToString() + ", " + jValues[1].i.ToString() + ", " + jValues[2].i.ToString() + ", " + jValues[3].i.ToString() + ", " + jValues[4].i.ToString() + ", " + jValues[5].i.ToString() + ") - Exit ");
            }
        }

        //----------------------------------------------------------
        //this method is generated from 
        //javax.pos.devices.LineDisplay
        //----------------------------------------------------------
        public virtual void defineGlyph(int arg1, byte[] arg2)
        {
            ibm.pos.serviceobjects.JNI.jvalue[] jValues = new ibm.pos.serviceobjects.JNI.jvalue[2];
            jValues[0].i = arg1;
            jValues[1].l = NewByteArray(arg2.Length);
            SetByteArrayRegion(jValues[1].l, 0, arg2.Length, arg2);

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "defineGlyph", "(" + jValues[0].i.ToString() + ", " + jValues[1].l.ToString() + ") - Entry ");
            }

            //clear last exception
            ClearException();
            //call method
            UIntPtr methodId = GetMethodID(this.JNIObjectInstance, "defineGlyph", "(I[B)V");


            CallVoidMethod(this.JNIObjectInstance, methodId, jValues);

            //test for exception
            UIntPtr szException = ExceptionOccurred();
            if (szException.ToUInt64() != 0)
            {
                DeleteLocalReference(jValues[1].l);

                //convert JNI exception to .NET exception
                handleException("defineGlyph", szException);
            }

            DeleteLocalReference(jValues[1].l);

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "defineGlyph", "(" + jValues[0].i.ToString() + ", " + jValues[1].l.ToString() + ") - Exit ");
            }
        }

        //----------------------------------------------------------
        //this method is generated from 
        //javax.pos.devices.LineDisplay
        //----------------------------------------------------------
        public virtual void destroyWindow()
        {
            ibm.pos.serviceobjects.JNI.jvalue[] jValues = new ibm.pos.serviceobjects.JNI.jvalue[0];

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "destroyWindow", "() - Entry ");
            }

            //clear last exception
            ClearException();
            //call method
            UIntPtr methodId = GetMethodID(this.JNIObjectInstance, "destroyWindow", "()V");


            CallVoidMethod(this.JNIObjectInstance, methodId, jValues);

            //test for exception
            UIntPtr szException = ExceptionOccurred();
            if (szException.ToUInt64() != 0)
            {
                //convert JNI exception to .NET exception
                handleException("destroyWindow", szException);
            }

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "destroyWindow", "() - Exit ");
            }
        }

        //----------------------------------------------------------
        //this method is generated from 
        //javax.pos.devices.LineDisplay
        //----------------------------------------------------------
        public virtual void displayBitmap(string arg1, int arg2, int arg3, int arg4)
        {
            ibm.pos.serviceobjects.JNI.jvalue[] jValues = new ibm.pos.serviceobjects.JNI.jvalue[4];
            jValues[0].l = NewStringUTF(arg1);
            jValues[1].i = arg2;
            jValues[2].i = arg3;
            jValues[3].i = arg4;

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "displayBitmap", "(" + jValues[0].l.ToString() + ", " + jValues[1].i.ToString() + ", " + jValues[2].i.ToString() + ", " + jValues[3].i.ToString() + ") - Entry ");
            }

            //clear last exception
            ClearException();
            //call method
            UIntPtr methodId = GetMethodID(this.JNIObjectInstance, "displayBitmap", "(Ljava/lang/String;III)V");


            CallVoidMethod(this.JNIObjectInstance, methodId, jValues);

            //test for exception
            UIntPtr szException = ExceptionOccurred();
            if (szException.ToUInt64() != 0)
            {
                DeleteLocalReference(jValues[0].l);

                //convert JNI exception to .NET exception
                handleException("displayBitmap", szException);
            }

            DeleteLocalReference(jValues[0].l);

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "displayBitmap", "(" + jValues[0].l.ToString() + ", " + jValues[1].i.ToString() + ", " + jValues[2].i.ToString() + ", " + jValues[3].i.ToString() + ") - Exit ");
            }
        }

        //----------------------------------------------------------
        //this method is generated from 
        //javax.pos.devices.LineDisplay
        //----------------------------------------------------------
        public virtual void displayText(string arg1, int arg2)
        {
            ibm.pos.serviceobjects.JNI.jvalue[] jValues = new ibm.pos.serviceobjects.JNI.jvalue[2];
            jValues[0].l = NewStringUTF(arg1);
            jValues[1].i = arg2;

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "displayText", "(" + jValues[0].l.ToString() + ", " + jValues[1].i.ToString() + ") - Entry ");
            }

            //clear last exception
            ClearException();
            //call method
            UIntPtr methodId = GetMethodID(this.JNIObjectInstance, "displayText", "(Ljava/lang/String;I)V");


            CallVoidMethod(this.JNIObjectInstance, methodId, jValues);

            //test for exception
            UIntPtr szException = ExceptionOccurred();
            if (szException.ToUInt64() != 0)
            {
                DeleteLocalReference(jValues[0].l);

                //convert JNI exception to .NET exception
                handleException("displayText", szException);
            }

            DeleteLocalReference(jValues[0].l);

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "displayText", "(" + jValues[0].l.ToString() + ", " + jValues[1].i.ToString() + ") - Exit ");
            }
        }

        //----------------------------------------------------------
        //this method is generated from 
        //javax.pos.devices.LineDisplay
        //----------------------------------------------------------
        public virtual void displayTextAt(int arg1, int arg2, string arg3, int arg4)
        {
            ibm.pos.serviceobjects.JNI.jvalue[] jValues = new ibm.pos.serviceobjects.JNI.jvalue[4];
            jValues[0].i = arg1;
            jValues[1].i = arg2;
            jValues[2].l = NewStringUTF(arg3);
            jValues[3].i = arg4;

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "displayTextAt", "(" + jValues[0].i.ToString() + ", " + jValues[1].i.ToString() + ", " + jValues[2].l.ToString() + ", " + jValues[3].i.ToString() + ") - Entry ");
            }

            //clear last exception
            ClearException();
            //call method
            UIntPtr methodId = GetMethodID(this.JNIObjectInstance, "displayTextAt", "(IILjava/lang/String;I)V");


            CallVoidMethod(this.JNIObjectInstance, methodId, jValues);

            //test for exception
            UIntPtr szException = ExceptionOccurred();
            if (szException.ToUInt64() != 0)
            {
                DeleteLocalReference(jValues[2].l);

                //convert JNI exception to .NET exception
                handleException("displayTextAt", szException);
            }

            DeleteLocalReference(jValues[2].l);

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "displayTextAt", "(" + jValues[0].i.ToString() + ", " + jValues[1].i.ToString() + ", " + jValues[2].l.ToString() + ", " + jValues[3].i.ToString() + ") - Exit ");
            }
        }

        //----------------------------------------------------------
        //this method is generated from 
        //javax.pos.devices.LineDisplay
        //----------------------------------------------------------
        public virtual void readCharacterAtCursor(ref int[] arg1)
        {
            ibm.pos.serviceobjects.JNI.jvalue[] jValues = new ibm.pos.serviceobjects.JNI.jvalue[1];
            jValues[0].l = NewIntArray(arg1.Length);
            SetIntArrayRegion(jValues[0].l, 0, arg1.Length, arg1);
            int release = 0;
            IntPtr dummyIntPtr = new IntPtr();

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "readCharacterAtCursor", "(" + jValues[0].l.ToString() + ") - Entry ");
            }

            //clear last exception
            ClearException();
            //call method
            UIntPtr methodId = GetMethodID(this.JNIObjectInstance, "readCharacterAtCursor", "([I)V");


            CallVoidMethod(this.JNIObjectInstance, methodId, jValues);

            //test for exception
            UIntPtr szException = ExceptionOccurred();
            if (szException.ToUInt64() != 0)
            {
                DeleteLocalReference(jValues[0].l);

                //convert JNI exception to .NET exception
                handleException("readCharacterAtCursor", szException);
            }
            release = 1;
            dummyIntPtr = GetIntArrayElements(jValues[0].l, ref release);
            Marshal.Copy(dummyIntPtr, arg1, 0, arg1.Length);
            if (1 == release)
            {
                ReleaseIntArrayElements(jValues[0].l, dummyIntPtr, 0);
            }
            DeleteLocalReference(jValues[0].l);

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "readCharacterAtCursor", "(" + arg1[0].ToString() + ") - Exit ");
            }
        }

        //----------------------------------------------------------
        //this method is generated from 
        //javax.pos.devices.LineDisplay
        //----------------------------------------------------------
        public virtual void refreshWindow(int arg1)
        {
            ibm.pos.serviceobjects.JNI.jvalue[] jValues = new ibm.pos.serviceobjects.JNI.jvalue[1];
            jValues[0].i = arg1;

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "refreshWindow", "(" + jValues[0].i.ToString() + ") - Entry ");
            }

            //clear last exception
            ClearException();
            //call method
            UIntPtr methodId = GetMethodID(this.JNIObjectInstance, "refreshWindow", "(I)V");


            CallVoidMethod(this.JNIObjectInstance, methodId, jValues);

            //test for exception
            UIntPtr szException = ExceptionOccurred();
            if (szException.ToUInt64() != 0)
            {
                //convert JNI exception to .NET exception
                handleException("refreshWindow", szException);
            }

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "refreshWindow", "(" + jValues[0].i.ToString() + ") - Exit ");
            }
        }

        //----------------------------------------------------------
        //this method is generated from 
        //javax.pos.devices.LineDisplay
        //----------------------------------------------------------
        public virtual void scrollText(int arg1, int arg2)
        {
            ibm.pos.serviceobjects.JNI.jvalue[] jValues = new ibm.pos.serviceobjects.JNI.jvalue[2];
            jValues[0].i = arg1;
            jValues[1].i = arg2;

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "scrollText", "(" + jValues[0].i.ToString() + ", " + jValues[1].i.ToString() + ") - Entry ");
            }

            //clear last exception
            ClearException();
            //call method
            UIntPtr methodId = GetMethodID(this.JNIObjectInstance, "scrollText", "(II)V");


            CallVoidMethod(this.JNIObjectInstance, methodId, jValues);

            //test for exception
            UIntPtr szException = ExceptionOccurred();
            if (szException.ToUInt64() != 0)
            {
                //convert JNI exception to .NET exception
                handleException("scrollText", szException);
            }

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "scrollText", "(" + jValues[0].i.ToString() + ", " + jValues[1].i.ToString() + ") - Exit ");
            }
        }

        //----------------------------------------------------------
        //this method is generated from 
        //javax.pos.devices.LineDisplay
        //----------------------------------------------------------
        public virtual void setBitmap(int arg1, string arg2, int arg3, int arg4, int arg5)
        {
            ibm.pos.serviceobjects.JNI.jvalue[] jValues = new ibm.pos.serviceobjects.JNI.jvalue[5];
            jValues[0].i = arg1;
            jValues[1].l = NewStringUTF(arg2);
            jValues[2].i = arg3;
            jValues[3].i = arg4;
            jValues[4].i = arg5;

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "setBitmap", "(" + jValues[0].i.ToString() + ", " + jValues[1].l.ToString() + ", " + jValues[2].i.ToString() + ", " + jValues[3].i.ToString() + ", " + jValues[4].i.ToString() + ") - Entry ");
            }

            //clear last exception
            ClearException();
            //call method
            UIntPtr methodId = GetMethodID(this.JNIObjectInstance, "setBitmap", "(ILjava/lang/String;III)V");


            CallVoidMethod(this.JNIObjectInstance, methodId, jValues);

            //test for exception
            UIntPtr szException = ExceptionOccurred();
            if (szException.ToUInt64() != 0)
            {
                DeleteLocalReference(jValues[1].l);

                //convert JNI exception to .NET exception
                handleException("setBitmap", szException);
            }

            DeleteLocalReference(jValues[1].l);

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "setBitmap", "(" + jValues[0].i.ToString() + ", " + jValues[1].l.ToString() + ", " + jValues[2].i.ToString() + ", " + jValues[3].i.ToString() + ", " + jValues[4].i.ToString() + ") - Exit ");
            }
        }

        //----------------------------------------------------------
        //this method is generated from 
        //javax.pos.devices.LineDisplay
        //----------------------------------------------------------
        public virtual void setDescriptor(int arg1, int arg2)
        {
            ibm.pos.serviceobjects.JNI.jvalue[] jValues = new ibm.pos.serviceobjects.JNI.jvalue[2];
            jValues[0].i = arg1;
            jValues[1].i = arg2;

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "setDescriptor", "(" + jValues[0].i.ToString() + ", " + jValues[1].i.ToString() + ") - Entry ");
            }

            //clear last exception
            ClearException();
            //call method
            UIntPtr methodId = GetMethodID(this.JNIObjectInstance, "setDescriptor", "(II)V");


            CallVoidMethod(this.JNIObjectInstance, methodId, jValues);

            //test for exception
            UIntPtr szException = ExceptionOccurred();
            if (szException.ToUInt64() != 0)
            {
                //convert JNI exception to .NET exception
                handleException("setDescriptor", szException);
            }

            if (this.traceLogger.isActive())
            {
                this.traceLogger.Write(TraceLevel.Verbose, "setDescriptor", "(" + jValues[0].i.ToString() + ", " + jValues[1].i.ToString() + ") - Exit ");
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int BlinkRate
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "BlinkRate");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("BlinkRate", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "BlinkRate", "Getting value of " + result.ToString());
                }
                return result;
            }
            set
            {
                //Clear last exception
                ClearException();
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "BlinkRate", "Set to " + value.ToString());
                }
                //SetProperty with "BlinkRate"
                SetPropertyInt(this.JNIObjectInstance, "BlinkRate", (Int32)value);

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("setBlinkRate", throwable);
                }
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int CharacterSet
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "CharacterSet");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("CharacterSet", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CharacterSet", "Getting value of " + result.ToString());
                }
                return result;
            }
            set
            {
                //Clear last exception
                ClearException();
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CharacterSet", "Set to " + value.ToString());
                }
                //SetProperty with "CharacterSet"
                SetPropertyInt(this.JNIObjectInstance, "CharacterSet", (Int32)value);

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("setCharacterSet", throwable);
                }
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int CurrentWindow
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "CurrentWindow");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("CurrentWindow", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CurrentWindow", "Getting value of " + result.ToString());
                }
                return result;
            }
            set
            {
                //Clear last exception
                ClearException();
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CurrentWindow", "Set to " + value.ToString());
                }
                //SetProperty with "CurrentWindow"
                SetPropertyInt(this.JNIObjectInstance, "CurrentWindow", (Int32)value);

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("setCurrentWindow", throwable);
                }
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int CursorColumn
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "CursorColumn");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("CursorColumn", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CursorColumn", "Getting value of " + result.ToString());
                }
                return result;
            }
            set
            {
                //Clear last exception
                ClearException();
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CursorColumn", "Set to " + value.ToString());
                }
                //SetProperty with "CursorColumn"
                SetPropertyInt(this.JNIObjectInstance, "CursorColumn", (Int32)value);

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("setCursorColumn", throwable);
                }
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int CursorRow
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "CursorRow");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("CursorRow", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CursorRow", "Getting value of " + result.ToString());
                }
                return result;
            }
            set
            {
                //Clear last exception
                ClearException();
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CursorRow", "Set to " + value.ToString());
                }
                //SetProperty with "CursorRow"
                SetPropertyInt(this.JNIObjectInstance, "CursorRow", (Int32)value);

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("setCursorRow", throwable);
                }
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int CursorType
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "CursorType");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("CursorType", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CursorType", "Getting value of " + result.ToString());
                }
                return result;
            }
            set
            {
                //Clear last exception
                ClearException();
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CursorType", "Set to " + value.ToString());
                }
                //SetProperty with "CursorType"
                SetPropertyInt(this.JNIObjectInstance, "CursorType", (Int32)value);

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("setCursorType", throwable);
                }
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int DeviceBrightness
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "DeviceBrightness");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("DeviceBrightness", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "DeviceBrightness", "Getting value of " + result.ToString());
                }
                return result;
            }
            set
            {
                //Clear last exception
                ClearException();
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "DeviceBrightness", "Set to " + value.ToString());
                }
                //SetProperty with "DeviceBrightness"
                SetPropertyInt(this.JNIObjectInstance, "DeviceBrightness", (Int32)value);

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("setDeviceBrightness", throwable);
                }
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int InterCharacterWait
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "InterCharacterWait");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("InterCharacterWait", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "InterCharacterWait", "Getting value of " + result.ToString());
                }
                return result;
            }
            set
            {
                //Clear last exception
                ClearException();
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "InterCharacterWait", "Set to " + value.ToString());
                }
                //SetProperty with "InterCharacterWait"
                SetPropertyInt(this.JNIObjectInstance, "InterCharacterWait", (Int32)value);

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("setInterCharacterWait", throwable);
                }
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int MarqueeFormat
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "MarqueeFormat");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("MarqueeFormat", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "MarqueeFormat", "Getting value of " + result.ToString());
                }
                return result;
            }
            set
            {
                //Clear last exception
                ClearException();
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "MarqueeFormat", "Set to " + value.ToString());
                }
                //SetProperty with "MarqueeFormat"
                SetPropertyInt(this.JNIObjectInstance, "MarqueeFormat", (Int32)value);

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("setMarqueeFormat", throwable);
                }
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int MarqueeRepeatWait
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "MarqueeRepeatWait");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("MarqueeRepeatWait", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "MarqueeRepeatWait", "Getting value of " + result.ToString());
                }
                return result;
            }
            set
            {
                //Clear last exception
                ClearException();
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "MarqueeRepeatWait", "Set to " + value.ToString());
                }
                //SetProperty with "MarqueeRepeatWait"
                SetPropertyInt(this.JNIObjectInstance, "MarqueeRepeatWait", (Int32)value);

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("setMarqueeRepeatWait", throwable);
                }
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int MarqueeType
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "MarqueeType");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("MarqueeType", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "MarqueeType", "Getting value of " + result.ToString());
                }
                return result;
            }
            set
            {
                //Clear last exception
                ClearException();
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "MarqueeType", "Set to " + value.ToString());
                }
                //SetProperty with "MarqueeType"
                SetPropertyInt(this.JNIObjectInstance, "MarqueeType", (Int32)value);

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("setMarqueeType", throwable);
                }
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int MarqueeUnitWait
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "MarqueeUnitWait");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("MarqueeUnitWait", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "MarqueeUnitWait", "Getting value of " + result.ToString());
                }
                return result;
            }
            set
            {
                //Clear last exception
                ClearException();
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "MarqueeUnitWait", "Set to " + value.ToString());
                }
                //SetProperty with "MarqueeUnitWait"
                SetPropertyInt(this.JNIObjectInstance, "MarqueeUnitWait", (Int32)value);

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("setMarqueeUnitWait", throwable);
                }
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int PowerNotify
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "PowerNotify");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("PowerNotify", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "PowerNotify", "Getting value of " + result.ToString());
                }
                return result;
            }
            set
            {
                //Clear last exception
                ClearException();
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "PowerNotify", "Set to " + value.ToString());
                }
                //SetProperty with "PowerNotify"
                SetPropertyInt(this.JNIObjectInstance, "PowerNotify", (Int32)value);

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("setPowerNotify", throwable);
                }
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int ScreenMode
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "ScreenMode");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("ScreenMode", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "ScreenMode", "Getting value of " + result.ToString());
                }
                return result;
            }
            set
            {
                //Clear last exception
                ClearException();
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "ScreenMode", "Set to " + value.ToString());
                }
                //SetProperty with "ScreenMode"
                SetPropertyInt(this.JNIObjectInstance, "ScreenMode", (Int32)value);

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("setScreenMode", throwable);
                }
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int CapBlink
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "CapBlink");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("CapBlink", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CapBlink", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int CapCharacterSet
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "CapCharacterSet");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("CapCharacterSet", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CapCharacterSet", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int CapCursorType
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "CapCursorType");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("CapCursorType", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CapCursorType", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int CapPowerReporting
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "CapPowerReporting");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("CapPowerReporting", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CapPowerReporting", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int CapReadBack
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "CapReadBack");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("CapReadBack", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CapReadBack", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int CapReverse
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "CapReverse");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("CapReverse", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CapReverse", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int Columns
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "Columns");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("Columns", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "Columns", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int DeviceColumns
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "DeviceColumns");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("DeviceColumns", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "DeviceColumns", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int DeviceDescriptors
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "DeviceDescriptors");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("DeviceDescriptors", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "DeviceDescriptors", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int DeviceRows
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "DeviceRows");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("DeviceRows", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "DeviceRows", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int DeviceServiceVersion
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "DeviceServiceVersion");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("DeviceServiceVersion", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "DeviceServiceVersion", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int DeviceWindows
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "DeviceWindows");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("DeviceWindows", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "DeviceWindows", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int GlyphHeight
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "GlyphHeight");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("GlyphHeight", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "GlyphHeight", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int GlyphWidth
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "GlyphWidth");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("GlyphWidth", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "GlyphWidth", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int MaximumX
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "MaximumX");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("MaximumX", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "MaximumX", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int MaximumY
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "MaximumY");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("MaximumY", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "MaximumY", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int PowerState
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "PowerState");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("PowerState", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "PowerState", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int Rows
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "Rows");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("Rows", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "Rows", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual int State
        {
            get
            {
                int result = GetPropertyInt(this.JNIObjectInstance, "State");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("State", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "State", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual bool CursorUpdate
        {
            get
            {
                bool result = GetPropertyBool(this.JNIObjectInstance, "CursorUpdate");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("CursorUpdate", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CursorUpdate", "Getting value of " + result.ToString());
                }
                return result;
            }
            set
            {
                //Clear last exception
                ClearException();
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CursorUpdate", "Set to " + value.ToString());
                }
                //SetProperty with "CursorUpdate"
                SetPropertyBool(this.JNIObjectInstance, "CursorUpdate", (bool)value);

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("setCursorUpdate", throwable);
                }
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual bool DeviceEnabled
        {
            get
            {
                bool result = GetPropertyBool(this.JNIObjectInstance, "DeviceEnabled");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("DeviceEnabled", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "DeviceEnabled", "Getting value of " + result.ToString());
                }
                return result;
            }
            set
            {
                //Clear last exception
                ClearException();
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "DeviceEnabled", "Set to " + value.ToString());
                }
                //SetProperty with "DeviceEnabled"
                SetPropertyBool(this.JNIObjectInstance, "DeviceEnabled", (bool)value);

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("setDeviceEnabled", throwable);
                }
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual bool FreezeEvents
        {
            get
            {
                bool result = GetPropertyBool(this.JNIObjectInstance, "FreezeEvents");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("FreezeEvents", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "FreezeEvents", "Getting value of " + result.ToString());
                }
                return result;
            }
            set
            {
                //Clear last exception
                ClearException();
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "FreezeEvents", "Set to " + value.ToString());
                }
                //SetProperty with "FreezeEvents"
                SetPropertyBool(this.JNIObjectInstance, "FreezeEvents", (bool)value);

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("setFreezeEvents", throwable);
                }
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual bool MapCharacterSet
        {
            get
            {
                bool result = GetPropertyBool(this.JNIObjectInstance, "MapCharacterSet");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("MapCharacterSet", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "MapCharacterSet", "Getting value of " + result.ToString());
                }
                return result;
            }
            set
            {
                //Clear last exception
                ClearException();
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "MapCharacterSet", "Set to " + value.ToString());
                }
                //SetProperty with "MapCharacterSet"
                SetPropertyBool(this.JNIObjectInstance, "MapCharacterSet", (bool)value);

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("setMapCharacterSet", throwable);
                }
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual bool CapBitmap
        {
            get
            {
                bool result = GetPropertyBool(this.JNIObjectInstance, "CapBitmap");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("CapBitmap", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CapBitmap", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual bool CapBlinkRate
        {
            get
            {
                bool result = GetPropertyBool(this.JNIObjectInstance, "CapBlinkRate");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("CapBlinkRate", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CapBlinkRate", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual bool CapBrightness
        {
            get
            {
                bool result = GetPropertyBool(this.JNIObjectInstance, "CapBrightness");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("CapBrightness", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CapBrightness", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual bool CapCompareFirmwareVersion
        {
            get
            {
                bool result = GetPropertyBool(this.JNIObjectInstance, "CapCompareFirmwareVersion");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("CapCompareFirmwareVersion", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CapCompareFirmwareVersion", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual bool CapCustomGlyph
        {
            get
            {
                bool result = GetPropertyBool(this.JNIObjectInstance, "CapCustomGlyph");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("CapCustomGlyph", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CapCustomGlyph", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual bool CapDescriptors
        {
            get
            {
                bool result = GetPropertyBool(this.JNIObjectInstance, "CapDescriptors");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("CapDescriptors", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CapDescriptors", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual bool CapHMarquee
        {
            get
            {
                bool result = GetPropertyBool(this.JNIObjectInstance, "CapHMarquee");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("CapHMarquee", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CapHMarquee", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual bool CapICharWait
        {
            get
            {
                bool result = GetPropertyBool(this.JNIObjectInstance, "CapICharWait");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("CapICharWait", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CapICharWait", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual bool CapMapCharacterSet
        {
            get
            {
                bool result = GetPropertyBool(this.JNIObjectInstance, "CapMapCharacterSet");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("CapMapCharacterSet", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CapMapCharacterSet", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual bool CapScreenMode
        {
            get
            {
                bool result = GetPropertyBool(this.JNIObjectInstance, "CapScreenMode");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("CapScreenMode", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CapScreenMode", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual bool CapStatisticsReporting
        {
            get
            {
                bool result = GetPropertyBool(this.JNIObjectInstance, "CapStatisticsReporting");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("CapStatisticsReporting", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CapStatisticsReporting", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual bool CapUpdateFirmware
        {
            get
            {
                bool result = GetPropertyBool(this.JNIObjectInstance, "CapUpdateFirmware");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("CapUpdateFirmware", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CapUpdateFirmware", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual bool CapUpdateStatistics
        {
            get
            {
                bool result = GetPropertyBool(this.JNIObjectInstance, "CapUpdateStatistics");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("CapUpdateStatistics", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CapUpdateStatistics", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual bool CapVMarquee
        {
            get
            {
                bool result = GetPropertyBool(this.JNIObjectInstance, "CapVMarquee");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("CapVMarquee", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CapVMarquee", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual bool Claimed
        {
            get
            {
                bool result = GetPropertyBool(this.JNIObjectInstance, "Claimed");

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("Claimed", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "Claimed", "Getting value of " + result.ToString());
                }
                return result;
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual string CharacterSetList
        {
            get
            {
                StringBuilder stringBuffer = new StringBuilder(65536);
                GetPropertyString(this.JNIObjectInstance, "CharacterSetList", stringBuffer, stringBuffer.Capacity);

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("CharacterSetList", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CharacterSetList", "Getting value of " + stringBuffer.ToString());
                }
                return (stringBuffer.ToString());
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual string CheckHealthText
        {
            get
            {
                StringBuilder stringBuffer = new StringBuilder(65536);
                GetPropertyString(this.JNIObjectInstance, "CheckHealthText", stringBuffer, stringBuffer.Capacity);

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("CheckHealthText", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CheckHealthText", "Getting value of " + stringBuffer.ToString());
                }
                return (stringBuffer.ToString());
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual string CustomGlyphList
        {
            get
            {
                StringBuilder stringBuffer = new StringBuilder(65536);
                GetPropertyString(this.JNIObjectInstance, "CustomGlyphList", stringBuffer, stringBuffer.Capacity);

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("CustomGlyphList", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "CustomGlyphList", "Getting value of " + stringBuffer.ToString());
                }
                return (stringBuffer.ToString());
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual string DeviceServiceDescription
        {
            get
            {
                StringBuilder stringBuffer = new StringBuilder(65536);
                GetPropertyString(this.JNIObjectInstance, "DeviceServiceDescription", stringBuffer, stringBuffer.Capacity);

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("DeviceServiceDescription", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "DeviceServiceDescription", "Getting value of " + stringBuffer.ToString());
                }
                return (stringBuffer.ToString());
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual string PhysicalDeviceDescription
        {
            get
            {
                StringBuilder stringBuffer = new StringBuilder(65536);
                GetPropertyString(this.JNIObjectInstance, "PhysicalDeviceDescription", stringBuffer, stringBuffer.Capacity);

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("PhysicalDeviceDescription", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "PhysicalDeviceDescription", "Getting value of " + stringBuffer.ToString());
                }
                return (stringBuffer.ToString());
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual string PhysicalDeviceName
        {
            get
            {
                StringBuilder stringBuffer = new StringBuilder(65536);
                GetPropertyString(this.JNIObjectInstance, "PhysicalDeviceName", stringBuffer, stringBuffer.Capacity);

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("PhysicalDeviceName", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "PhysicalDeviceName", "Getting value of " + stringBuffer.ToString());
                }
                return (stringBuffer.ToString());
            }
        }

        //----------------------------------------------------------
        //property getters for posxml.POSPeripheralProxyBase
        //----------------------------------------------------------
        public virtual string ScreenModeList
        {
            get
            {
                StringBuilder stringBuffer = new StringBuilder(65536);
                GetPropertyString(this.JNIObjectInstance, "ScreenModeList", stringBuffer, stringBuffer.Capacity);

                //test for exception
                UIntPtr throwable = ExceptionOccurred();
                if (throwable.ToUInt64() != 0)
                {
                    //convert JNI exception to .NET exception
                    handleException("ScreenModeList", throwable);
                }

                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(TraceLevel.Verbose, "ScreenModeList", "Getting value of " + stringBuffer.ToString());
                }
                return (stringBuffer.ToString());
            }
        }
    }
}
