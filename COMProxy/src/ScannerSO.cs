/*
 * Exposes a scanner to a COM control object by forwarding OPOS-style calls to a Scanner object
 * created through .NET Remoting, and passing that object's events back to the control. The
 * constructor builds a local IPC or TCP channel, activates the remote Scanner, keeps its lease
 * alive with a sponsor, and hooks four event wrappers whose local delegates call back into this
 * class. OpenService stores the IDispatch object that the event handlers later invoke or queue
 * for, and opens the device. Failed calls record OPOS codes in resultCode and resultCodeExtended,
 * which the control reads back through GetPropertyNumber. CloseService unhooks the events,
 * releases the sponsor and drops the remote reference.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Serialization.Formatters;
using ibm.pos.serviceobjects;
using ibm.pos.serviceobjects.constants;
using ibm.pos.serviceobjects.exceptions;
using ibm.pos.serviceobjects.events;

namespace COMProxy
{
    /// <summary>
    /// The ProgId is the COM registration name the control uses to create this object, and IScanner
    /// is the interface it calls through.
    /// </summary>
    [ProgId("IBM.SDIScannerSO")]
    public class ScannerSO : IScanner
    {
        /// <summary>
        /// OPOS exposes boolean properties as integers; GetPropertyNumber maps remote bools to
        /// these two values.
        /// </summary>
        private const int OposTrue = 1;
        private const int OposFalse = 0;

        /// <summary>
        /// IDispatch object from OpenService; it is invoked by late binding for data and error
        /// events and handed to queued SendEventToMCS items for status and direct IO events.
        /// </summary>
        private Object coInterface;
        /// <summary>
        /// Transparent proxy to the remotely activated Scanner; it is null after CloseService or
        /// after an early return from the constructor.
        /// </summary>
        private Scanner remoteableService;
        /// <summary>
        /// Last error codes from a forwarded call; most calls clear them first, and the control
        /// reads them through the ResultCode and ResultCodeExtended property indexes.
        /// </summary>
        private int resultCode;
        private int resultCodeExtended;
        /// <summary>
        /// Returned by GetOpenResult: OPOS_SUCCESS after a successful OpenService,
        /// OPOS_ORS_SPECIFIC after a failed one, and zero before any open.
        /// </summary>
        private int openResult;
        private BinaryConverter binaryConverter;
        /// <summary>
        /// Renews the lease of the remote Scanner so the remoting server does not drop the object
        /// while this proxy still uses it.
        /// </summary>
        private ClientSponsor sponsor;
        /// <summary>
        /// Freeze requests from the control (COFreezeEvents) and from the application (FreezeEvents
        /// property) are stored separately so each can be changed without losing the other.
        /// </summary>
        private bool coFreezeEvents;
        private bool freezeEvents;
        /// <summary>
        /// True from a successful OpenService until CloseService unregisters the sponsor; the
        /// finalizer closes the service only when it is set.
        /// </summary>
        private bool opened = false;
        private TraceLogger traceLogger;
        private IChannel theChannel;
        /// <summary>
        /// Hosting process, whose Id is passed to the remote open call.
        /// </summary>
        private Process OPOSAppProcess;
        /// <summary>
        /// Each wrapper subscribes to one remote Scanner event and re-raises it through a local
        /// delegate that reaches the matching private handler below.
        /// </summary>
        private StatusUpdateEventWrapper statusUpdateEventWrapper;
        private DataEventWrapper dataEventWrapper;
        private DirectIOEventWrapper directIOEventWrapper;
        private ErrorEventWrapper errorEventWrapper;
        /// <summary>
        /// Numbers queued status update and direct IO events in arrival order; being a uint it
        /// wraps to zero after 4294967295 in the default unchecked context.
        /// </summary>
        private uint sequenceNumber;
        /// <summary>
        /// Created on the first queued event; data and error events are not queued.
        /// </summary>
        private GenericEventsQueue eventsQueue;

        /// <summary>
        /// Sets up the remoting channel, creates the remote Scanner and wires its events, so that
        /// by the end the object is ready for OpenService.
        /// </summary>
        public ScannerSO()
        {
            // Tracing starts under the generic Scanner class with an empty device name;
            // OpenService re-initialises it with the real class and device name.
            traceLogger = new TraceLogger();
            traceLogger.InitializeTrace("Scanner", string.Empty);
            traceLogger.Write(TraceLevel.Verbose, "ScannerSO", "Remoting Started ...");
            try
            {
                // If the process cannot be read the constructor returns here, leaving
                // binaryConverter, the channel, the remote Scanner and all event wiring unset.
                OPOSAppProcess = Process.GetCurrentProcess();
                traceLogger.Write(TraceLevel.Verbose, ToString(), "Current Process: " + OPOSAppProcess.Id);
            }
            catch (Exception e)
            {
                traceLogger.Write(TraceLevel.Verbose, ToString(), "Exception: " + e.Message);
                return;
            }
            binaryConverter = new BinaryConverter(traceLogger);

            // A Full type filter lets the server sink deserialise delegates and object references,
            // which the event subscriptions across remoting need.
            BinaryServerFormatterSinkProvider serverSinkProv = new BinaryServerFormatterSinkProvider();
            serverSinkProv.TypeFilterLevel = TypeFilterLevel.Full;
            BinaryClientFormatterSinkProvider clientSinkProv = new BinaryClientFormatterSinkProvider();
            System.Collections.IDictionary props = new System.Collections.Hashtable();
            UrlAttribute[] urlAttributes = new UrlAttribute[1];
            bool ipcFound = false;

            // AIP_OPOS_FORCE_TCP set to ON, compared case-insensitively, skips the IPC search so
            // the TCP branch below is used.
            string forceTcp = Environment.GetEnvironmentVariable("AIP_OPOS_FORCE_TCP");
            if (forceTcp != null && string.Compare(forceTcp, "ON", true) == 0)
            {
                traceLogger.Write(TraceLevel.Verbose, "ScannerSO", "AIP_OPOS_FORCE_TCP is ON");
            }
            else
            {
                // IpcChannel is found by name in the assembly that holds TcpChannel and built by
                // reflection, so the code still runs where that assembly has no IpcChannel type;
                // it then falls back to TCP.
                foreach (Type type in typeof(TcpChannel).Assembly.GetTypes())
                {
                    if (type.Name.Equals("IpcChannel"))
                    {
                        ipcFound = true;
                        props["name"] = "POSServiceChannel";
                        // A fresh GUID as port name gives every instance its own local IPC
                        // endpoint, so several proxies do not collide on one name.
                        props["portName"] = Guid.NewGuid().ToString();
                        props["typeFilterLevel"] = "Full";
                        // The group returned by SID.getRegionalEveryoneFromSID becomes the set of
                        // accounts allowed to connect to this IPC port.
                        props["authorizedGroup"] = SID.getRegionalEveryoneFromSID();
                        theChannel = (IChannel)Activator.CreateInstance(type, new object[] { props, clientSinkProv, serverSinkProv });
                        // The URL is the server endpoint where Scanner is activated; the local
                        // channel also has a server sink so the remote side can call back into the
                        // event wrappers.
                        urlAttributes[0] = new UrlAttribute("ipc://POSService/IBMPOSServices");
                        break;
                    }
                }
            }
            if (!ipcFound)
            {
                // Port 0 lets the system pick a free local port for callbacks, and
                // rejectRemoteRequests limits connections to the local machine; the GUID name
                // keeps the registration unique.
                props["port"] = 0;
                props["rejectRemoteRequests"] = true;
                props["name"] = Guid.NewGuid().ToString();
                props["typeFilterLevel"] = TypeFilterLevel.Full;
                theChannel = new TcpChannel(props, clientSinkProv, serverSinkProv);
                // Fallback server endpoint on the loopback address at port 8051.
                urlAttributes[0] = new UrlAttribute("tcp://127.0.0.1:8051/IBMPOSServices");
            }
            traceLogger.Write(TraceLevel.Verbose, "ScannerSO", "IPCFound = " + ipcFound);
            try
            {
                // A second registration throws RemotingException, which is logged and ignored so
                // the constructor carries on with activation.
                ChannelServices.RegisterChannel(theChannel, false);
            }
            catch (RemotingException)
            {
                traceLogger.Write(TraceLevel.Verbose, "ScannerSO", "Channel " + theChannel.ChannelName + " was already registered");
            }

            Type serviceType = typeof(Scanner);
            // Client activation: the UrlAttribute makes Activator create the Scanner at the remote
            // URL, and Unwrap returns a transparent proxy typed as Scanner.
            ObjectHandle handle = Activator.CreateInstance(Assembly.GetAssembly(serviceType).ToString(), serviceType.ToString(), urlAttributes);
            remoteableService = (Scanner)handle.Unwrap();
            // The sponsor is asked to extend the remote object's lease by one second each time the
            // lease manager checks it.
            sponsor = new ClientSponsor(new TimeSpan(0, 0, 1));
            sponsor.Register(remoteableService);

            // Remote events are not bound to this class directly; each goes to a wrapper's public
            // handler, which raises the local delegate hooked to the private handler here.
            statusUpdateEventWrapper = new StatusUpdateEventWrapper();
            statusUpdateEventWrapper.LocalStatusUpdateDelegate += new StatusUpdateEvent(onStatusUpdate);
            remoteableService.statusUpdateEvents += statusUpdateEventWrapper.LocallyHandleStatusUpdate;
            dataEventWrapper = new DataEventWrapper();
            dataEventWrapper.LocalDataDelegate += new DataEvent(onData);
            remoteableService.dataEvents += dataEventWrapper.LocallyHandleData;
            directIOEventWrapper = new DirectIOEventWrapper();
            directIOEventWrapper.LocalDirectIODelegate += new DirectIOEvent(onDirectIO);
            remoteableService.directIOEvents += directIOEventWrapper.LocallyHandleDirectIO;
            errorEventWrapper = new ErrorEventWrapper();
            errorEventWrapper.LocalErrorDelegate += new ErrorEvent(onError);
            remoteableService.errorEvents += errorEventWrapper.LocallyHandleError;

            traceLogger.Write(TraceLevel.Verbose, "ScannerSO", "Remoting completed.");
            traceLogger.ReleaseListener();
        }

        /// <summary>
        /// Closes the service if it is still open; any exception is swallowed because an exception
        /// escaping a finalizer ends the process.
        /// </summary>
        ~ScannerSO()
        {
            if (opened)
            {
                try
                {
                    CloseService();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Builds a SendEventToMCS item for the control's SOStatusUpdate with the next sequence
        /// number and adds it to the queue, creating the queue on first use; nothing is invoked on
        /// the control here.
        /// </summary>
        private void onStatusUpdate(object o, StatusUpdateEventArgs arg)
        {
            traceLogger.Write(TraceLevel.Verbose, "onStatusUpdate", "Status = " + arg.Status);
            sequenceNumber++;
            if (eventsQueue == null)
                eventsQueue = new GenericEventsQueue();
            eventsQueue.Add(new SendEventToMCS(traceLogger, sequenceNumber, "SOStatusUpdate", coInterface, new object[] { arg.Status }));
        }

        /// <summary>
        /// Calls SOData on the control synchronously by late binding; before OpenService
        /// coInterface is null and this call throws.
        /// </summary>
        private void onData(object o, DataEventArgs arg)
        {
            traceLogger.Write(TraceLevel.Verbose, "onData", "Status = " + arg.Status);
            coInterface.GetType().InvokeMember("SOData", BindingFlags.InvokeMethod, null, coInterface, new object[] { arg.Status });
        }

        /// <summary>
        /// The third argument starts empty; when a blob is present it is cast to string, turned
        /// into bytes with the system default code page and passed through binaryConverter.Encode
        /// before queueing.
        /// </summary>
        private void onDirectIO(object o, DirectIOEventArgs arg)
        {
            object[] parameters = { arg.EventNumber, arg.Data, string.Empty };
            if (arg.Blob != null)
                parameters[2] = binaryConverter.Encode(System.Text.Encoding.Default.GetBytes((string)arg.Blob));
            traceLogger.Write(TraceLevel.Verbose, "onDirectIO", "EventNumber = " + parameters[0] + ", Data = " + parameters[1] + ", String = " + parameters[2]);
            sequenceNumber++;
            if (eventsQueue == null)
                eventsQueue = new GenericEventsQueue();
            eventsQueue.Add(new SendEventToMCS(traceLogger, sequenceNumber, "SODirectIO", coInterface, parameters));
        }

        /// <summary>
        /// Delivers an error to the control and carries its chosen ErrorResponse back to the remote
        /// service.
        /// </summary>
        private void onError(object o, ErrorEventArgs arg)
        {
            object[] parameters = { arg.ErrorCode, arg.ErrorCodeExtended, arg.ErrorLocus, arg.ErrorResponse };
            // Marking all four parameters as by-reference makes InvokeMember copy values the
            // control changes back into the parameters array, which is how the new ErrorResponse
            // is read below.
            ParameterModifier modifier = new ParameterModifier(4);
            modifier[0] = modifier[1] = modifier[2] = modifier[3] = true;
            traceLogger.Write(TraceLevel.Verbose, "onError", "ErrorCode = " + arg.ErrorCode + ", ErrorCodeExtended = " + arg.ErrorCodeExtended + ", ErrorLocus = " + arg.ErrorLocus);
            coInterface.GetType().InvokeMember("SOError", BindingFlags.InvokeMethod, null, coInterface, parameters, new ParameterModifier[] { modifier }, null, null);
            // The control's reply in slot 3 is unboxed to int, stored on the remote service, and
            // ErrorResponseSetSignal is raised after the value is in place so the remote side sees
            // the updated response.
            arg.ErrorResponse = (int)parameters[3];
            remoteableService.ErrorResponse = arg.ErrorResponse;
            remoteableService.ErrorResponseSetSignal();
            traceLogger.Write(TraceLevel.Verbose, "onError", "ErrorResponse after = " + arg.ErrorResponse);
        }

        /// <summary>
        /// Resets both codes so a later ResultCode read reflects only the call that followed.
        /// </summary>
        private void clearErrorCodes()
        {
            resultCode = 0;
            resultCodeExtended = 0;
        }

        /// <summary>
        /// Stores the control object, opens the remote device for this process and returns an OPOS
        /// result. A failure sets openResult to OPOS_ORS_SPECIFIC and leaves opened false;
        /// binaryConverter receives the device name whether or not the open succeeded.
        /// </summary>
        public int OpenService(string DeviceClass, string DeviceName, [MarshalAs(UnmanagedType.IDispatch)] object COInterface)
        {
            traceLogger.InitializeTrace(DeviceClass, DeviceName);
            traceLogger.Write(TraceLevel.Verbose, "OpenService", "(" + DeviceClass + ", " + DeviceName + ") - Entry");
            coInterface = COInterface;
            int rc = 0;
            clearErrorCodes();
            try
            {
                remoteableService.open(DeviceName, OPOSAppProcess.Id);
            }
            catch (PointOfServiceException ex)
            {
                // The error code becomes both the return value and the ResultCode property.
                rc = resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                traceLogger.Write(TraceLevel.Error, "OpenService", "POSException calling remotableService.open(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (Exception e)
            {
                // Any other exception returns OPOS_E_FAILURE but leaves resultCode and
                // resultCodeExtended at zero.
                traceLogger.Write(TraceLevel.Error, "OpenService", "Exception Type: " + e.GetType() + " calling remotableService.open(), msg  = " + e.Message);
                rc = (int)OPOS_Results.OPOS_E_FAILURE;
            }
            if (rc == (int)OPOS_Results.OPOS_SUCCESS)
            {
                openResult = (int)OPOS_Results.OPOS_SUCCESS;
                opened = true;
            }
            else
                openResult = (int)OPOS_OpenResults.OPOS_ORS_SPECIFIC;
            binaryConverter.setDeviceName(DeviceName);
            traceLogger.Write(TraceLevel.Verbose, "OpenService", "() - returning " + rc);
            return rc;
        }

        /// <summary>
        /// Closes the remote device, then tears down the event chain on both sides and the lease
        /// sponsor; the remote reference is dropped even when close reports an error. A later call
        /// finds remoteableService null, skips all remote work and returns 0.
        /// </summary>
        public int CloseService()
        {
            traceLogger.Write(TraceLevel.Verbose, "CloseService", "() - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (remoteableService != null)
                    remoteableService.close();
            }
            catch (PointOfServiceException ex)
            {
                rc = resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                traceLogger.Write(TraceLevel.Error, "CloseService", "POSException calling remotableService.close(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            // Removing the wrappers' handlers from the remote events drops the remote side's
            // references to these local objects.
            if (remoteableService != null)
            {
                remoteableService.statusUpdateEvents -= statusUpdateEventWrapper.LocallyHandleStatusUpdate;
                remoteableService.dataEvents -= dataEventWrapper.LocallyHandleData;
                remoteableService.directIOEvents -= directIOEventWrapper.LocallyHandleDirectIO;
                remoteableService.errorEvents -= errorEventWrapper.LocallyHandleError;
            }
            // Removing a newly built delegate works because delegate removal matches by target and
            // method, not by instance.
            if (statusUpdateEventWrapper != null)
                statusUpdateEventWrapper.LocalStatusUpdateDelegate -= new StatusUpdateEvent(onStatusUpdate);
            statusUpdateEventWrapper = null;
            if (dataEventWrapper != null)
                dataEventWrapper.LocalDataDelegate -= new DataEvent(onData);
            dataEventWrapper = null;
            if (directIOEventWrapper != null)
                directIOEventWrapper.LocalDirectIODelegate -= new DirectIOEvent(onDirectIO);
            directIOEventWrapper = null;
            if (errorEventWrapper != null)
                errorEventWrapper.LocalErrorDelegate -= new ErrorEvent(onError);
            errorEventWrapper = null;
            // Unregistering from the sponsor and closing it lets the remote lease expire; opened
            // is cleared here so the finalizer will not close again.
            if (sponsor != null && remoteableService != null)
            {
                opened = false;
                sponsor.Unregister(remoteableService);
                sponsor.Close();
                sponsor = null;
            }
            remoteableService = null;
            traceLogger.Write(TraceLevel.Verbose, "CloseService", "() - returning " + rc);
            return rc;
        }

        /// <summary>
        /// Forwards claim with the caller's timeout; only PointOfServiceException becomes a result
        /// code, while other exceptions reach the caller.
        /// </summary>
        public int ClaimDevice(int Timeout)
        {
            traceLogger.Write(TraceLevel.Verbose, "ClaimDevice", "(" + Timeout + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                remoteableService.claim(Timeout);
            }
            catch (PointOfServiceException ex)
            {
                rc = resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                traceLogger.Write(TraceLevel.Error, "ClaimDevice", "POSException calling remotableService.claim(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            traceLogger.Write(TraceLevel.Verbose, "ClaimDevice", "(" + Timeout + ") - returning " + rc);
            return rc;
        }

        /// <summary>
        /// Same mapping as ClaimDevice: the exception's codes are stored and returned, other
        /// exceptions propagate.
        /// </summary>
        public int ReleaseDevice()
        {
            traceLogger.Write(TraceLevel.Verbose, "ReleaseDevice", "() - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                remoteableService.release();
            }
            catch (PointOfServiceException ex)
            {
                rc = resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                traceLogger.Write(TraceLevel.Error, "ReleaseDevice", "POSException calling remotableService.release(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            traceLogger.Write(TraceLevel.Verbose, "ReleaseDevice", "() - returning " + rc);
            return rc;
        }

        /// <summary>
        /// The remote call fills arg1 and can write both error codes through its ref parameters;
        /// when it returns false, the resultCode it wrote becomes the return value, otherwise 0 is
        /// returned.
        /// </summary>
        public int RetrieveStatistics(ref string arg1)
        {
            traceLogger.Write(TraceLevel.Verbose, "RetrieveStatistics", "(arg1) - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (!remoteableService.retrieveStatistics(ref arg1, ref resultCode, ref resultCodeExtended))
                    rc = resultCode;
            }
            catch (PointOfServiceException ex)
            {
                rc = resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                traceLogger.Write(TraceLevel.Error, "RetrieveStatistics", "POSException calling remotableService.retrieveStatistics(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            traceLogger.Write(TraceLevel.Verbose, "RetrieveStatistics", "(" + arg1 + ") - returning " + rc);
            return rc;
        }

        /// <summary>
        /// Unlike claim and release, any non-POS exception is caught too and reported as
        /// OPOS_E_FAILURE in both the return value and resultCode, with resultCodeExtended left at
        /// zero.
        /// </summary>
        public int ClearInput()
        {
            traceLogger.Write(TraceLevel.Verbose, "ClearInput", "() - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                remoteableService.clearInput();
            }
            catch (PointOfServiceException ex)
            {
                rc = resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                traceLogger.Write(TraceLevel.Error, "ClearInput", "POSException calling remotableService.clearInput(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (Exception e)
            {
                traceLogger.Write(TraceLevel.Error, "ClearInput", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = (int)OPOS_Results.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "ClearInput", "() - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// Same pattern as ClearInput: POS errors return their own codes, anything else returns
        /// OPOS_E_FAILURE.
        /// </summary>
        public int ClearInputProperties()
        {
            traceLogger.Write(TraceLevel.Verbose, "ClearInputProperties", "() - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                remoteableService.clearInputProperties();
            }
            catch (PointOfServiceException ex)
            {
                rc = resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                traceLogger.Write(TraceLevel.Error, "ClearInputProperties", "POSException calling remotableService.clearInputProperties(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (Exception e)
            {
                traceLogger.Write(TraceLevel.Error, "ClearInputProperties", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = (int)OPOS_Results.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "ClearInputProperties", "() - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// arg1 is decoded from the control's form by binaryConverter, and arg2 travels in a
        /// one-element array that the remote call can fill. The array is copied back even on
        /// failure, so if the call throws before writing, arg2 keeps the value it came in with.
        /// </summary>
        public int CompareFirmwareVersion(string arg1, ref int arg2)
        {
            traceLogger.Write(TraceLevel.Verbose, "CompareFirmwareVersion", "(" + arg1 + ", " + arg2 + ") - Entry");
            int[] arg2Array = { arg2 };
            int rc = 0;
            clearErrorCodes();
            try
            {
                remoteableService.compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array);
            }
            catch (PointOfServiceException ex)
            {
                rc = resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                traceLogger.Write(TraceLevel.Error, "CompareFirmwareVersion", "POSException calling remotableService.compareFirmwareVersion(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (Exception e)
            {
                traceLogger.Write(TraceLevel.Error, "CompareFirmwareVersion", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = (int)OPOS_Results.OPOS_E_FAILURE;
                resultCode = rc;
            }
            arg2 = arg2Array[0];
            traceLogger.Write(TraceLevel.Verbose, "CompareFirmwareVersion", "(" + arg1 + ", " + arg2 + ") - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// Decoding sits inside the try, so a failure in DecodeToString is reported as
        /// OPOS_E_FAILURE rather than thrown to the control.
        /// </summary>
        public int ResetStatistics(string arg1)
        {
            traceLogger.Write(TraceLevel.Verbose, "ResetStatistics", "(" + arg1 + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                remoteableService.resetStatistics(binaryConverter.DecodeToString(arg1));
            }
            catch (PointOfServiceException ex)
            {
                rc = resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                traceLogger.Write(TraceLevel.Error, "ResetStatistics", "POSException calling remotableService.resetStatistics(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (Exception e)
            {
                traceLogger.Write(TraceLevel.Error, "ResetStatistics", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = (int)OPOS_Results.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "ResetStatistics", "(" + arg1 + ") - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// Same decode-then-forward pattern as ResetStatistics.
        /// </summary>
        public int UpdateStatistics(string arg1)
        {
            traceLogger.Write(TraceLevel.Verbose, "UpdateStatistics", "(" + arg1 + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                remoteableService.updateStatistics(binaryConverter.DecodeToString(arg1));
            }
            catch (PointOfServiceException ex)
            {
                rc = resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                traceLogger.Write(TraceLevel.Error, "UpdateStatistics", "POSException calling remotableService.updateStatistics(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (Exception e)
            {
                traceLogger.Write(TraceLevel.Error, "UpdateStatistics", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = (int)OPOS_Results.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "UpdateStatistics", "(" + arg1 + ") - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// Same decode-then-forward pattern; the argument is decoded before it reaches the remote
        /// updateFirmware.
        /// </summary>
        public int UpdateFirmware(string arg1)
        {
            traceLogger.Write(TraceLevel.Verbose, "UpdateFirmware", "(" + arg1 + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                remoteableService.updateFirmware(binaryConverter.DecodeToString(arg1));
            }
            catch (PointOfServiceException ex)
            {
                rc = resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                traceLogger.Write(TraceLevel.Error, "UpdateFirmware", "POSException calling remotableService.updateFirmware(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (Exception e)
            {
                traceLogger.Write(TraceLevel.Error, "UpdateFirmware", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = (int)OPOS_Results.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "UpdateFirmware", "(" + arg1 + ") - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// Also used by SetPropertyNumber before changing BinaryConversion, which reads the
        /// returned code rather than resultCode.
        /// </summary>
        public int CheckHealth(int arg1)
        {
            traceLogger.Write(TraceLevel.Verbose, "CheckHealth", "(" + arg1 + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                remoteableService.checkHealth(arg1);
            }
            catch (PointOfServiceException ex)
            {
                rc = resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                traceLogger.Write(TraceLevel.Error, "CheckHealth", "POSException calling remotableService.checkHealth(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (Exception e)
            {
                traceLogger.Write(TraceLevel.Error, "CheckHealth", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = (int)OPOS_Results.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "CheckHealth", "(" + arg1 + ") - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// Data travels in a one-element array so the remote call can replace it. String is decoded
        /// before the call and re-encoded after it, using the system default code page to turn the
        /// returned text into bytes; a null result gives a null String. Both are written back even
        /// when the call fails.
        /// </summary>
        public int DirectIO(int Command, ref int Data, ref string String)
        {
            traceLogger.Write(TraceLevel.Verbose, "DirectIO", "(" + Command + ", " + Data + ", " + String + ") - Entry");
            int[] dataArray = { Data };
            // This decode runs before the try, so an exception from DecodeToString reaches the
            // caller instead of becoming OPOS_E_FAILURE.
            object decodedString = binaryConverter.DecodeToString(String);
            int rc = 0;
            clearErrorCodes();
            try
            {
                remoteableService.directIO(Command, ref dataArray, ref decodedString);
            }
            catch (PointOfServiceException ex)
            {
                rc = resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                traceLogger.Write(TraceLevel.Error, "DirectIO", "POSException calling remotableService.directIO(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (Exception e)
            {
                traceLogger.Write(TraceLevel.Error, "DirectIO", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = (int)OPOS_Results.OPOS_E_FAILURE;
                resultCode = rc;
            }
            if (decodedString == null)
                String = null;
            else
                String = binaryConverter.Encode(System.Text.Encoding.Default.GetBytes((string)decodedString));
            Data = dataArray[0];
            traceLogger.Write(TraceLevel.Verbose, "DirectIO", "(" + Command + ", " + Data + ", " + String + ") - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// The remote flag becomes the OR of the control's and the application's requests; for
        /// example COFreezeEvents(false) while the application has FreezeEvents set leaves the
        /// remote frozen. It returns 0 and leaves the error codes unchanged.
        /// </summary>
        public int COFreezeEvents(bool Freeze)
        {
            traceLogger.Write(TraceLevel.Verbose, "COFreezeEvents", "(" + Freeze + ")");
            coFreezeEvents = Freeze;
            remoteableService.FreezeEvents = (coFreezeEvents || freezeEvents);
            return 0;
        }

        /// <summary>
        /// Returns the value recorded by the last OpenService, without any remote call.
        /// </summary>
        public int GetOpenResult()
        {
            traceLogger.Write(TraceLevel.Verbose, "GetOpenResult", "Returning = " + openResult);
            return openResult;
        }

        /// <summary>
        /// Reading ResultCode or ResultCodeExtended must not clear them, so only other indexes
        /// reset the codes first. Remote booleans map to OposTrue or OposFalse; an index not in the
        /// switch falls through, sets OPOS_E_ILLEGAL and returns 0.
        /// </summary>
        public int GetPropertyNumber(int PropIndex)
        {
            if (PropIndex != (int)OPOS_Scanner.PIDX_ResultCode && PropIndex != (int)OPOS_Scanner.PIDX_ResultCodeExtended)
                clearErrorCodes();
            traceLogger.Write(TraceLevel.Verbose, "GetPropertyNumber", "(" + PropIndex + " - " + (OPOS_Scanner)PropIndex + ") - Entry");
            try
            {
                switch ((OPOS_Scanner)PropIndex)
                {
                    case OPOS_Scanner.PIDX_ResultCode: return resultCode;
                    case OPOS_Scanner.PIDX_ResultCodeExtended: return resultCodeExtended;
                    // BinaryConversion is held locally in binaryConverter, not on the remote
                    // service.
                    case OPOS_Scanner.PIDX_BinaryConversion: return (int)binaryConverter.BinaryConversion;
                    case OPOS_Scanner.PIDX_Claimed: return remoteableService.Claimed ? OposTrue : OposFalse;
                    case OPOS_Scanner.PIDX_DataEventEnabled: return remoteableService.DataEventEnabled ? OposTrue : OposFalse;
                    case OPOS_Scanner.PIDX_DeviceEnabled: return remoteableService.DeviceEnabled ? OposTrue : OposFalse;
                    case OPOS_Scanner.PIDX_FreezeEvents: return remoteableService.FreezeEvents ? OposTrue : OposFalse;
                    case OPOS_Scanner.PIDX_AutoDisable: return remoteableService.AutoDisable ? OposTrue : OposFalse;
                    case OPOS_Scanner.PIDX_ServiceObjectVersion: return remoteableService.DeviceServiceVersion;
                    case OPOS_Scanner.PIDX_State: return remoteableService.State;
                    case OPOS_Scanner.PIDX_DataCount: return remoteableService.DataCount;
                    case OPOS_Scanner.PIDX_PowerNotify: return remoteableService.PowerNotify;
                    case OPOS_Scanner.PIDX_PowerState: return remoteableService.PowerState;
                    case OPOS_Scanner.PIDX_CapPowerReporting: return remoteableService.CapPowerReporting;
                    case OPOS_Scanner.PIDX_CapStatisticsReporting: return remoteableService.CapStatisticsReporting ? OposTrue : OposFalse;
                    case OPOS_Scanner.PIDX_CapUpdateStatistics: return remoteableService.CapUpdateStatistics ? OposTrue : OposFalse;
                    case OPOS_Scanner.PIDX_CapCompareFirmwareVersion: return remoteableService.CapCompareFirmwareVersion ? OposTrue : OposFalse;
                    case OPOS_Scanner.PIDX_CapUpdateFirmware: return remoteableService.CapUpdateFirmware ? OposTrue : OposFalse;
                    case OPOS_Scanner.PIDX_DecodeData: return remoteableService.DecodeData ? OposTrue : OposFalse;
                    case OPOS_Scanner.PIDX_ScanDataType: return remoteableService.ScanDataType;
                }
            }
            catch (PointOfServiceException ex)
            {
                // On a remote error the codes are stored for the control to read and 0 is returned
                // as the property value.
                traceLogger.Write(TraceLevel.Error, "GetPropertyNumber", "POSException reading " + (OPOS_Scanner)PropIndex + ", ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
                resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                return OposFalse;
            }
            resultCode = (int)OPOS_Results.OPOS_E_ILLEGAL;
            return 0;
        }

        /// <summary>
        /// Writes a numeric property; any non-zero Number counts as true for boolean ones, and
        /// indexes not handled below set OPOS_E_ILLEGAL.
        /// </summary>
        public void SetPropertyNumber(int PropIndex, int Number)
        {
            clearErrorCodes();
            traceLogger.Write(TraceLevel.Verbose, "SetPropertyNumber", "(" + PropIndex + " - " + (OPOS_Scanner)PropIndex + ", " + Number + ") - Entry");
            try
            {
                switch ((OPOS_Scanner)PropIndex)
                {
                    case OPOS_Scanner.PIDX_BinaryConversion:
                        // BinaryConversion changes only while the device is healthy, unclaimed or
                        // disabled. CheckHealth may set the error codes, so they are cleared again
                        // on acceptance; for example OPOS_E_NOTCLAIMED resets the codes and
                        // applies Number, while any other failure becomes resultCode and the
                        // setting is unchanged.
                        int healthResult = CheckHealth(OPOSConstants.OPOS_CH_INTERNAL);
                        if (healthResult == (int)OPOS_Results.OPOS_SUCCESS || healthResult == (int)OPOS_Results.OPOS_E_NOTCLAIMED || healthResult == (int)OPOS_Results.OPOS_E_DISABLED)
                        {
                            clearErrorCodes();
                            binaryConverter.BinaryConversion = (OPOS_BinaryConversion)Number;
                        }
                        else
                            resultCode = healthResult;
                        break;
                    case OPOS_Scanner.PIDX_FreezeEvents:
                        // The remote flag takes the application's value alone here, whereas
                        // COFreezeEvents writes the OR of both requests.
                        freezeEvents = Number != 0;
                        remoteableService.FreezeEvents = freezeEvents;
                        break;
                    case OPOS_Scanner.PIDX_DeviceEnabled: remoteableService.DeviceEnabled = Number != 0; break;
                    case OPOS_Scanner.PIDX_DataEventEnabled: remoteableService.DataEventEnabled = Number != 0; break;
                    case OPOS_Scanner.PIDX_AutoDisable: remoteableService.AutoDisable = Number != 0; break;
                    case OPOS_Scanner.PIDX_DecodeData: remoteableService.DecodeData = Number != 0; break;
                    case OPOS_Scanner.PIDX_PowerNotify: remoteableService.PowerNotify = Number; break;
                    default: resultCode = (int)OPOS_Results.OPOS_E_ILLEGAL; break;
                }
            }
            catch (PointOfServiceException ex)
            {
                resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                traceLogger.Write(TraceLevel.Error, "SetPropertyNumber", "POSException setting " + (OPOS_Scanner)PropIndex + ", resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            traceLogger.Write(TraceLevel.Verbose, "SetPropertyNumber", "(" + PropIndex + ", " + Number + ") - Exit");
        }

        /// <summary>
        /// Reads a string property; ScanData and ScanDataLabel pass through binaryConverter.Encode
        /// so the control gets them in the form the converter produces.
        /// </summary>
        public string GetPropertyString(int PropIndex)
        {
            clearErrorCodes();
            traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "(" + PropIndex + " - " + (OPOS_Scanner)PropIndex + ") - Entry");
            try
            {
                switch ((OPOS_Scanner)PropIndex)
                {
                    case OPOS_Scanner.PIDX_CheckHealthText: return remoteableService.CheckHealthText;
                    case OPOS_Scanner.PIDX_ServiceObjectDescription: return remoteableService.DeviceServiceDescription;
                    case OPOS_Scanner.PIDX_DeviceDescription: return remoteableService.PhysicalDeviceDescription;
                    case OPOS_Scanner.PIDX_DeviceName: return remoteableService.PhysicalDeviceName;
                    case OPOS_Scanner.PIDX_ScanData: return binaryConverter.Encode(remoteableService.ScanData);
                    case OPOS_Scanner.PIDX_ScanDataLabel: return binaryConverter.Encode(remoteableService.ScanDataLabel);
                }
            }
            catch (PointOfServiceException ex)
            {
                traceLogger.Write(TraceLevel.Error, "GetPropertyString", "POSException reading " + (OPOS_Scanner)PropIndex + ", ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
                resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                // A remote error or an unknown index returns the text [Error], with resultCode set
                // so the control can tell the value is not real.
                return "[Error]";
            }
            resultCode = (int)OPOS_Results.OPOS_E_ILLEGAL;
            return "[Error]";
        }

        /// <summary>
        /// No string property is writable here: String is ignored and every index sets
        /// OPOS_E_ILLEGAL.
        /// </summary>
        public void SetPropertyString(int PropIndex, string String)
        {
            clearErrorCodes();
            resultCode = (int)OPOS_Results.OPOS_E_ILLEGAL;
        }
    }
}
