
using System;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;
using ibm.pos.serviceobjects.events;
using ibm.pos.serviceobjects.events.JNI;
using ibm.pos.serviceobjects.exceptions;

namespace ibm.pos.serviceobjects
{
    /** @brief POS Printer SO Base Class.
     * Inherits from System.Marshalbyref and allows for client/server capabilities.
     * this base class contains all of the event delegates and the internal method calls.
     */
    public partial class POSPrinterBase : System.MarshalByRefObject
	{

        #region Data members
        /**@defgroup POSPrinterDataMembers POSPrinterBase DataMembers
        *
        * The SO layer maintains the Java instance of the device as a native handle
        * returned by the DLL containing the JNI interface code, these
        * members are described below.
        @{*/
        protected UIntPtr JNIObjectInstance;/**< A handle to the POSPrinter instance.*/
        protected UIntPtr JNIEventInterface;/**< A handle to the POSPrinter JNIEvent instance.*/
        /** @cond internal_documentation */
        protected SOTraceLogger traceLogger;
        protected int _proxyprocessid;
        protected int SOErrorResponse;
        protected Thread jniHolderThread;
        protected bool deviceIsClosed = true;
        /** @endcond */
        protected StatusUpdateEventJNIDelegate statusUpdateEventJNIDelegate;
        protected DirectIOEventJNIDelegate directIOEventJNIDelegate;
        protected ErrorEventJNIDelegate errorEventJNIDelegate;
        protected OutputCompleteEventJNIDelegate outputCompleteEventJNIDelegate;

        //Events
        /** \brief StatusUpdateEvent*/
        public event StatusUpdateEvent statusUpdateEvents;

        /** \brief DirectIOEvent*/
        public event DirectIOEvent directIOEvents;

        /** \brief ErrorEvent*/
        public event ErrorEvent errorEvents;

        /** \brief OutputCompleteEvent*/
        public event OutputCompleteEvent outputCompleteEvents;
        /**@}*/
        /** @cond internal_documentation */
        protected ManualResetEvent threadReadyEvent = new ManualResetEvent(false);
        protected ManualResetEvent exitThreadEvent = new ManualResetEvent(false);
        protected AutoResetEvent ErrorResponseWaitHandler = new AutoResetEvent(false);
        /** @endcond */
        #endregion Datamembers

        #region DLLImports

        #region Basic Java JNI functions...

        [DllImport("JNIBridge.dll")]
        private static extern bool InitializeJVM([MarshalAs(UnmanagedType.LPStr)] [In]  String ClassPath, [MarshalAs(UnmanagedType.LPStr)] [In]  String LibraryPath);
        [DllImport("JNIBridge.dll")]
        private static extern bool DestroyJavaVM();

        [DllImport("JNIBridge.dll")]
        private static extern void ClearException();

        [DllImport("JNIBridge.dll")]
        private static extern bool ExceptionCheck();

        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr FindClass([MarshalAs(UnmanagedType.LPStr)][In] String szClassName);

        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr GetObjectClass(UIntPtr pObject);


        [DllImport("JNIBridge.dll")]
        private static extern bool GetPropertyBool(UIntPtr pObject, String szProperty);


        [DllImport("JNIBridge.dll")]
        private static extern void SetPropertyBool(UIntPtr pObject, String szProperty, bool bValue);



        [DllImport("JNIBridge.dll")]
        private static extern byte GetPropertyByte(UIntPtr pObject, String szProperty);

        [DllImport("JNIBridge.dll")]
        private static extern Int32 GetPropertyInt(UIntPtr pObject,
            String szProperty);

        [DllImport("JNIBridge.dll")]
        private static extern Int64 GetPropertyLong(UIntPtr pObject,
            String szProperty);



        [DllImport("JNIBridge.dll")]
        private static extern void SetPropertyInt(UIntPtr pObject,
            String szProperty, Int32 nValue);

        [DllImport("JNIBridge.dll")]
        private static extern void SetPropertyLong(UIntPtr pObject,
            String szProperty, Int64 nValue);

        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr NewDeviceClass([MarshalAs(UnmanagedType.LPStr)]
        [In] String szClassName);


        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr NewClassInstance(
                    [MarshalAs(UnmanagedType.LPStr)]
                    [In] String szClassName,
                    [MarshalAs(UnmanagedType.LPStr)]
                    [In] String szConstructorSignature,
                    [MarshalAs(UnmanagedType.LPArray)]
                    [In] JNI.jvalue[] args);


        [DllImport("JNIBridge.dll")]
        private static extern void GetPropertyString(UIntPtr pObject, String szProperty, [Out][MarshalAs(UnmanagedType.LPStr)]StringBuilder szValue, int nSize);

        [DllImport("JNIBridge.dll")]
        private static extern void SetPropertyString(UIntPtr pObject, String szProperty, String szValue);



        [DllImport("JNIBridge.dll")]
        private static extern void CallVoidMethod(UIntPtr pObject,
            UIntPtr mid, [MarshalAs(UnmanagedType.LPArray)] JNI.jvalue[] jValues);

        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr CallToStringMethod(UIntPtr pObject);

        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr NewStringUTF([MarshalAs(UnmanagedType.LPStr)] [In]string szText);

        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr NewString([MarshalAs(UnmanagedType.BStr)] [In] string szText);

        [DllImport("JNIBridge.dll")]
        private static extern void DeleteLocalReference(UIntPtr pObject);

        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr NewIntArray(Int32 nSize);

        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr NewByteArray(Int32 nSize);

        [DllImport("JNIBridge.dll")]
        private static extern Int32 GetArrayLength(UIntPtr pObject);

        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr GetMethodID(UIntPtr pObject, String szMethod, String szDescriptor);

        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr ExceptionOccurred();

        [DllImport("JNIBridge.dll")]
        private static extern void SetIntArrayRegion(UIntPtr pObject, Int32 nStart, Int32 nLength, [MarshalAs(UnmanagedType.LPArray)] Int32[] pBuffer);

        [DllImport("JNIBridge.dll")]
        private static extern void SetByteArrayRegion(UIntPtr pObject, Int32 nStart, Int32 nLength, [MarshalAs(UnmanagedType.LPArray)] byte[] pBuffer);

        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr NewObjectArray(Int32 nSize, UIntPtr pElementType, UIntPtr pInitializedClass);

        [DllImport("JNIBridge.dll")]
        private static extern void SetObjectArrayElement(UIntPtr pObjectArray, Int32 nIndex, UIntPtr pObject);

        [DllImport("JNIBridge.dll")]
        private static extern UIntPtr GetObjectArrayElement(UIntPtr pObjectArray, Int32 nIndex);

        [DllImport("JNIBridge.dll")]
        private static extern IntPtr GetStringUTFChars(UIntPtr pString, ref Int32 mustRelease);

        [DllImport("JNIBridge.dll")]
        private static extern IntPtr GetIntArrayElements(UIntPtr pIntArry, ref Int32 mustRelease);

        [DllImport("JNIBridge.dll")]
        private static extern IntPtr GetByteArrayElements(UIntPtr pIntArry, ref Int32 mustRelease);

        [DllImport("JNIBridge.dll")]
        private static extern void ReleaseIntArrayElements(UIntPtr pArray, IntPtr pElements, Int32 nMode);

        [DllImport("JNIBridge.dll")]
        private static extern void ReleaseByteArrayElements(UIntPtr pArray, IntPtr pElements, Int32 nMode);

        [DllImport("JNIBridge.dll")]
        private static extern void ReleaseStringUTFChars(UIntPtr pString, IntPtr utf);


        #endregion
        #region Event hookup functions...

        [DllImport("JNIBridge.dll")]
        private static extern void SetDataEventJNIDelegate(UIntPtr pObject,
            [MarshalAs(UnmanagedType.FunctionPtr)] DataEventJNIDelegate lpDelegate);

        [DllImport("JNIBridge.dll")]
        private static extern void SetStatusUpdateEventJNIDelegate(UIntPtr pObject,
                [MarshalAs(UnmanagedType.FunctionPtr)] StatusUpdateEventJNIDelegate lpDelegate);

        [DllImport("JNIBridge.dll")]
        private static extern void SetErrorEventJNIDelegate(UIntPtr pObject,
            [MarshalAs(UnmanagedType.FunctionPtr)] ErrorEventJNIDelegate lpDelegate);

        [DllImport("JNIBridge.dll")]
        private static extern void SetOutputCompleteEventJNIDelegate(UIntPtr pObject,
            [MarshalAs(UnmanagedType.FunctionPtr)] OutputCompleteEventJNIDelegate lpDelegate);

        [DllImport("JNIBridge.dll")]
        private static extern void SetDirectIOEventJNIDelegate(UIntPtr pObject,
            [MarshalAs(UnmanagedType.FunctionPtr)] DirectIOEventJNIDelegate lpDelegate);

        #endregion
        #region GetProperties, Arrays and Strings for Functions and Property calls...
        [DllImport("JNIBridge.dll")]
        private static extern Int32 GetPropertyByteArrayLen(UIntPtr pObject, String szProperty);

        [DllImport("JNIBridge.dll")]
        private static extern void GetPropertyByteArray(UIntPtr pObject,
        String szProperty, [Out]byte[] pByte, Int32 Size);

        [DllImport("JNIBridge.dll")]
        private static extern Int32 GetPropertyIntArrayLen(UIntPtr pObject, String szProperty);

        [DllImport("JNIBridge.dll")]
        private static extern void GetPropertyIntArray(UIntPtr pObject,
        String szProperty, [Out]Int32[] pByte, Int32 Size);

        [DllImport("JNIBridge.dll")]
        private static extern void GetStackTrace(UIntPtr pThrowable, [Out][MarshalAs(UnmanagedType.LPStr)]StringBuilder szValue, int nSize);
        #endregion

        #endregion
        protected virtual void ThreadMethod()
        {
            //Set up the jni interface

            JNIObjectInstance = NewDeviceClass("jpos/POSPrinter");
            JNIEventInterface = NewDeviceClass("GeneralEventListener");
            UIntPtr mid;
            UIntPtr exception;
            JNI.jvalue[] value = new JNI.jvalue[1];
            value[0].l = JNIEventInterface;
            traceLogger.InitializeTrace("POSPrinter", String.Empty);


            //statusupdate
            statusUpdateEventJNIDelegate = StatusUpdateEventJNIDelegate;
            SetStatusUpdateEventJNIDelegate(JNIEventInterface, statusUpdateEventJNIDelegate);
            mid = GetMethodID(JNIObjectInstance, "addStatusUpdateListener", "(Ljpos/events/StatusUpdateListener;)V");
            if (traceLogger.isActive()) traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling addStatusUpdateListener");
            CallVoidMethod(JNIObjectInstance, mid, value);
            exception = ExceptionOccurred();
            if (exception != UIntPtr.Zero)
            {
                ClearException();
                if (traceLogger.isActive()) traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addStatusUpdateListener");
            }

            //directio

            directIOEventJNIDelegate = DirectIOEventJNIDelegate;
            SetDirectIOEventJNIDelegate(JNIEventInterface, directIOEventJNIDelegate);
            mid = GetMethodID(JNIObjectInstance, "addDirectIOListener", "(Ljpos/events/DirectIOListener;)V");
            if (traceLogger.isActive()) traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling addDirectIOListener");
            CallVoidMethod(JNIObjectInstance, mid, value);
            exception = ExceptionOccurred();
            if (exception != UIntPtr.Zero)
            {
                ClearException();
                if (traceLogger.isActive()) traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addDirectIOListener");
            }


            //error
            errorEventJNIDelegate = ErrorEventJNIDelegate;
            SetErrorEventJNIDelegate(JNIEventInterface, errorEventJNIDelegate);
            mid = GetMethodID(JNIObjectInstance, "addErrorListener", "(Ljpos/events/ErrorListener;)V");
            if (traceLogger.isActive()) traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling addErrorListener");
            CallVoidMethod(JNIObjectInstance, mid, value);
            exception = ExceptionOccurred();
            if (exception != UIntPtr.Zero)
            {
                ClearException();
                if (traceLogger.isActive()) traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addErrorListener");
            }




            //outputcomplete
            outputCompleteEventJNIDelegate = OutputCompleteEventJNIDelegate;
            SetOutputCompleteEventJNIDelegate(JNIEventInterface, outputCompleteEventJNIDelegate);
            mid = GetMethodID(JNIObjectInstance, "addOutputCompleteListener", "(Ljpos/events/OutputCompleteListener;)V");
            if (traceLogger.isActive()) traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling addOutputCompleteListener");
            CallVoidMethod(JNIObjectInstance, mid, value);
            exception = ExceptionOccurred();
            if (exception != UIntPtr.Zero)
            {
                ClearException();
                if (traceLogger.isActive()) traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addOutputCompleteListener");
            }

            traceLogger.ReleaseListener();
            threadReadyEvent.Set();
            exitThreadEvent.WaitOne();
            if (traceLogger.isActive()) traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Entering...");
            Thread.Sleep(2000);
            if (traceLogger.isActive()) traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "Waiting 2 Seconds ...");
            mid = GetMethodID(JNIObjectInstance, "removeStatusUpdateListener", "(Ljpos/events/StatusUpdateListener;)V");
            if (traceLogger.isActive()) traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling removeStatusUpdateListener");
            CallVoidMethod(JNIObjectInstance, mid, value);
            exception = ExceptionOccurred();
            if (exception != UIntPtr.Zero)
            {
                ClearException();
                if (traceLogger.isActive()) traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeStatusUpdateListener");
            }

            mid = GetMethodID(JNIObjectInstance, "removeDirectIOListener", "(Ljpos/events/DirectIOListener;)V");
            if (traceLogger.isActive()) traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling removeDirectIOListener");
            CallVoidMethod(JNIObjectInstance, mid, value);
            exception = ExceptionOccurred();
            if (exception != UIntPtr.Zero)
            {
                ClearException();
                if (traceLogger.isActive()) traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeDirectIOListener");
            }

            mid = GetMethodID(JNIObjectInstance, "removeErrorListener", "(Ljpos/events/ErrorListener;)V");
            if (traceLogger.isActive()) traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling removeErrorListener");
            CallVoidMethod(JNIObjectInstance, mid, value);
            exception = ExceptionOccurred();
            if (exception != UIntPtr.Zero)
            {
                ClearException();
                if (traceLogger.isActive()) traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeErrorListener");
            }

            mid = GetMethodID(JNIObjectInstance, "removeOutputCompleteListener", "(Ljpos/events/OutputCompleteListener;)V");
            if (traceLogger.isActive()) traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling removeOutputCompleteListener");
            CallVoidMethod(JNIObjectInstance, mid, value);
            exception = ExceptionOccurred();
            if (exception != UIntPtr.Zero)
            {
                ClearException();
                if (traceLogger.isActive()) traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeOutputCompleteListener");
            }



            DeleteLocalReference(JNIEventInterface);
            DeleteLocalReference(JNIObjectInstance);
            if (traceLogger.isActive()) traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Exit ");

        }
        /** @cond internal_documentation */
        public POSPrinterBase()
        {
            traceLogger = new SOTraceLogger();
            jniHolderThread = new Thread(this.ThreadMethod);
            jniHolderThread.IsBackground = true;
            jniHolderThread.Start();
            threadReadyEvent.WaitOne();

        }
        ~POSPrinterBase()
        {
            if (!deviceIsClosed)
            {
                try
                {
                    close();
                }
                catch (PointOfServiceException) { }
                catch (Exception e)
                {
                    if (traceLogger.isActive())
                        traceLogger.Write(System.Diagnostics.TraceLevel.Error, "~POSPrinter",
                            " - Exception Occurred - " + e.Message + "\n" + e.StackTrace);
                }
                try
                {
                    exitThreadEvent.Set();
                }
                catch (Exception e)
                {
                    if (traceLogger.isActive())
                        traceLogger.Write(System.Diagnostics.TraceLevel.Error, "~POSPrinter",
                            " - Exception Occurred - " + e.Message + "\n" + e.StackTrace);
                }
            }
        }
        /** @endcond */
        #region Java Event Delegate Callbacks...

        #region Events

        /**\brief StatusUpdateEventJNIDelegate
         * The delegate for StatusUpdateEvent data events.
         * This delegates takes the status int as it's only parameter and generates a StatusUpdateEventArgs.
        */
        protected virtual void StatusUpdateEventJNIDelegate(int status)
        {
            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", "(" + status.ToString() + ")");
                StatusUpdateEventArgs statusUpdateEventArgs = new StatusUpdateEventArgs(status);

                statusUpdateEvents(this, statusUpdateEventArgs);
            }
            catch (Exception ex)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", string.Format(
                        "Exception occured on StatusUpdateEvent {0}\nException Type: {1}\nException Message:{2}", status.ToString(), ex.GetType().ToString(), ex.Message));
                return;
            }
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", string.Format(
                    "StatusUpdateEvent {0} was succesfully sent.", status.ToString()));
        }
        #endregion

        #endregion
    }
}

