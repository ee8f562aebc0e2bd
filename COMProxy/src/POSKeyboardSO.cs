/*
 * Exposes a POS keyboard device service to COM callers by forwarding each call to a POSKeyboard
 * object activated in another process through .NET Remoting. The constructor picks an IPC or TCP
 * channel, activates the remote object, keeps its lease alive with a sponsor and hooks the remote
 * events through wrapper objects. OpenService must then run to store the COM callback object that
 * the event handlers use. Most methods clear resultCode and resultCodeExtended, call the remote
 * object, turn a PointOfServiceException into an integer return code kept in those fields, and
 * GetPropertyNumber reports the fields back. CloseService unhooks the events and drops the remote
 * proxy.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Runtime.InteropServices;
using ibm.pos.serviceobjects;
using ibm.pos.serviceobjects.constants;
using ibm.pos.serviceobjects.exceptions;
using ibm.pos.serviceobjects.events;


using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Activation;
using System.Diagnostics;

namespace COMProxy
{
    /// <summary>
    /// Registered for COM under this ProgID so the COM-side control can create the service object
    /// by name. The IPOSKeyboard methods return integer result codes, so failures are reported
    /// through return values and the ResultCode property instead of exceptions.
    /// </summary>
    [ProgId("IBM.SDIPOSKeyboardSO")]
    public class POSKeyboardSO : IPOSKeyboard
    {
        /// <summary>
        /// Integer forms of true and false, used because GetPropertyNumber can only return int even
        /// for boolean remote properties.
        /// </summary>
        private const int OposTrue = 1;
        private const int OposFalse = 0;

        /// <summary>
        /// COM callback object passed to OpenService. The event handlers call SOData and SOError on
        /// it through late binding and pass it to SendEventToMCS for status and DirectIO events. It
        /// stays null until OpenService runs, and it is kept even when opening fails.
        /// </summary>
        private Object coInterface;
        /// <summary>
        /// Proxy to the POSKeyboard instance activated in the service process. It is set in the
        /// constructor and set to null by CloseService, after which methods that use it fall into
        /// their exception handlers.
        /// </summary>
        private POSKeyboard remoteableService;
        /// <summary>
        /// Result of the last operation, returned by GetPropertyNumber for the ResultCode and
        /// ResultCodeExtended indexes. clearErrorCodes resets both to zero at the start of most
        /// calls, so a value here belongs to the most recent call that failed.
        /// </summary>
        private int resultCode;
        private int resultCodeExtended;
        /// <summary>
        /// Value returned by GetOpenResult: ORS_0 after a successful OpenService, ORS_450 after a
        /// failed one, and zero before OpenService has run.
        /// </summary>
        private int openResult;

        /// <summary>
        /// Converts strings between the COM caller's form and the remote service's form according
        /// to its BinaryConversion setting; built in the constructor with the shared trace logger.
        /// </summary>
        private BinaryConverter binaryConverter;

        /// <summary>
        /// Lease sponsor for the remote object, registered in the constructor and unregistered and
        /// closed in CloseService.
        /// </summary>
        private ClientSponsor sponsor;

        /// <summary>
        /// Freeze requests from two sources: coFreezeEvents is set by COFreezeEvents and
        /// freezeEvents by SetPropertyNumber with the FreezeEvents index. COFreezeEvents writes
        /// their OR to the remote FreezeEvents property.
        /// </summary>
        private bool coFreezeEvents;
        private bool freezeEvents;

        /// <summary>
        /// True only between a successful OpenService and the sponsor teardown in CloseService; the
        /// finalizer reads it to decide whether CloseService still has to run.
        /// </summary>
        private bool opened = false;

        private TraceLogger traceLogger;
        private IChannel theChannel;
        /// <summary>
        /// Current process, captured in the constructor; its Id is passed to the remote open call
        /// in OpenService.
        /// </summary>
        private Process OPOSAppProcess;

        /// <summary>
        /// Each wrapper is subscribed to one remote event and forwards it to a local delegate bound
        /// to one of the on handlers below. CloseService removes both links of every pair and sets
        /// the wrapper fields to null.
        /// </summary>
        private StatusUpdateEventWrapper statusUpdateEventWrapper;
        private DataEventWrapper dataEventWrapper;
        private DirectIOEventWrapper directIOEventWrapper;
        private ErrorEventWrapper errorEventWrapper;
        /// <summary>
        /// Counter stamped on each event queued for the COM object. onStatusUpdate and onDirectIO
        /// increment it before building the queue item, so the first queued event carries 1; onData
        /// and onError do not touch it.
        /// </summary>
        private uint sequenceNumber;
        public uint SequenceNumber
        {
            get
            {
                return sequenceNumber;
            }
            set
            {
                sequenceNumber = value;
            }
        }
        /// <summary>
        /// Created by whichever of onStatusUpdate or onDirectIO runs first and reused afterwards.
        /// Status update and DirectIO events are added to it as SendEventToMCS items, while data
        /// and error events call the COM object directly.
        /// </summary>
        GenericEventsQueue eventsQueue;

        /// <summary>
        /// Sets up the remoting connection in a fixed order: tracing, the current process, the
        /// channel, channel registration, activation of the remote object, its lease sponsor and
        /// finally the event wiring. Each step relies on the one before it, so the order must be
        /// kept when changing it.
        /// </summary>
        public POSKeyboardSO()
        {
            traceLogger = new TraceLogger();
            // Tracing starts here with the device class only; OpenService calls InitializeTrace
            // again with the real device class and device name.
            traceLogger.InitializeTrace("POSKeyboard", string.Empty);
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "POSKeyboardSO", "Remoting Started ...");
            opened = false;

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, this.ToString(), "Get Current Process:");
                OPOSAppProcess = Process.GetCurrentProcess();
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, this.ToString(), "Current Process: " + OPOSAppProcess.Id.ToString());
            }
            catch (Exception exception)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, this.ToString(), "Exception: " + exception.Message);
                // If getting the process throws, the constructor returns here, so no converter,
                // channel, remote object or event wiring is created for this instance.
                return;
            }
            // Created before any remoting setup; the statistics, firmware and DirectIO methods,
            // onDirectIO and the BinaryConversion property all depend on it.
            binaryConverter = new BinaryConverter(traceLogger);
            ObjectHandle handle;
            BinaryServerFormatterSinkProvider serverSinkProv;
            BinaryClientFormatterSinkProvider clientSinkProv;
            System.Collections.IDictionary props;
            UrlAttribute[] arrurlAttribute;
            bool IPCFound;
            string portName;
            Type t;
            Assembly actassy;

            serverSinkProv = new BinaryServerFormatterSinkProvider();
            // Full filter level lets the server-side sink deserialize the delegates and object
            // references that arrive when the remote object raises events back into this process;
            // with both sink providers, the channel works in both directions.
            serverSinkProv.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;
            clientSinkProv = new BinaryClientFormatterSinkProvider();
            props = new System.Collections.Hashtable();
            arrurlAttribute = new UrlAttribute[1];
            IPCFound = false;

            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "POSKeyboardSO", "Remoting is choosing channel ...");

            // Setting the environment variable AIP_OPOS_FORCE_TCP to ON, compared without regard
            // to case, skips the IPC search and uses the TCP channel; any other value, or no
            // variable at all, lets IPC be tried first.
            string forceTcp = Environment.GetEnvironmentVariable("AIP_OPOS_FORCE_TCP");
            if (forceTcp != null && string.Compare(forceTcp, "ON", true) == 0)
            {
                IPCFound = false;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "POSKeyboardSO", "AIP_OPOS_FORCE_TCP is ON");
                    Console.WriteLine("AIP_OPOS_FORCE_TCP is ON");
                }
            }
            else
            {
                // IpcChannel is found by scanning the types of the assembly that holds TcpChannel
                // and is then created through reflection, so the code never names the type
                // directly. If no type of that name exists, IPCFound stays false and the TCP
                // branch below runs.
                Type[] types = typeof(TcpChannel).Assembly.GetTypes();
                foreach (Type type in types)
                {
                    if (type.Name.Equals("IpcChannel"))
                    {
                        IPCFound = true;
                        // A new GUID as the port name gives each instance its own local pipe name,
                        // while the channel name stays the fixed POSServiceChannel.
                        Guid tmpid = Guid.NewGuid();
                        portName = tmpid.ToString();
                        props["name"] = "POSServiceChannel";
                        props["portName"] = portName;
                        props["typeFilterLevel"] = "Full";
                        // Sets the group allowed to connect to this channel's pipe to the value
                        // returned by SID.getRegionalEveryoneFromSID; the value is traced just
                        // below.
                        props["authorizedGroup"] = SID.getRegionalEveryoneFromSID();
                        object[] oo = { props, clientSinkProv, serverSinkProv };
                        // The argument array matches the IpcChannel constructor that takes a
                        // property dictionary, a client sink provider and a server sink provider;
                        // the loop stops at the first type with the matching name.
                        theChannel = (IChannel)Activator.CreateInstance(type, oo);
                        arrurlAttribute[0] = new UrlAttribute("ipc://POSService/IBMPOSServices");
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "POSKeyboardSO", "authorizedGroup = " + props["authorizedGroup"]);
                        break;
                    }
                }
            }

            // TCP fallback: port 0 lets the system pick a free listening port, the GUID name keeps
            // registrations of several instances apart, and rejectRemoteRequests limits incoming
            // calls to the local machine.
            if (!IPCFound)
            {
                props["port"] = 0;
                string channelName = System.Guid.NewGuid().ToString();
                props["name"] = channelName;
                props["typeFilterLevel"] = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;
                props["rejectRemoteRequests"] = true;
                theChannel = new TcpChannel(props, clientSinkProv, serverSinkProv);
                // The remote object is activated at this fixed loopback endpoint, so the service
                // process must already be listening there when the constructor runs.
                arrurlAttribute[0] = new UrlAttribute("tcp://127.0.0.1:8051/IBMPOSServices");
            }
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "POSKeyboardSO", "IPCFound = " + IPCFound.ToString());

            try
            {
                // Registration is done with channel security off (second argument false). A
                // RemotingException is taken to mean a channel of the same name is already
                // registered in this process, for example a second instance using the fixed IPC
                // name, and construction carries on with the existing one.
                ChannelServices.RegisterChannel(theChannel, false);
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "POSKeyboardSO", "Channel " + theChannel.ChannelName + " has been registered");
            }
            catch (RemotingException)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "POSKeyboardSO", "Channel " + theChannel.ChannelName + " was already registered");
            }
            if (traceLogger.isActive())
            {
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "POSKeyboardSO", "Number of Registered Channels = " + ChannelServices.RegisteredChannels.Length);
                foreach (IChannel ich in ChannelServices.RegisteredChannels)
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "POSKeyboardSO", "Channel Name: " + ich.ChannelName);
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "POSKeyboardSO", "Channel Priority: " + ich.ChannelPriority);
                }
            }
            t = typeof(POSKeyboard);
            actassy = Assembly.GetAssembly(t);
            // Client-activated creation: the assembly and type names of POSKeyboard plus the URL
            // attribute make the object be constructed at the chosen service endpoint, and the
            // returned handle wraps a proxy to it.
            handle = Activator.CreateInstance(actassy.ToString(), t.ToString(), arrurlAttribute);

            // Every later call through remoteableService is a cross-process call on this proxy,
            // including each property read and write.
            remoteableService = (POSKeyboard)handle.Unwrap();
            ILease lease = (ILease)((MarshalByRefObject)remoteableService).GetLifetimeService();

            // The sponsor renews the remote object's lease by one second whenever the lease
            // manager asks it, keeping the object alive while it stays registered here.
            sponsor = new ClientSponsor(new TimeSpan(0, 0, 1));
            sponsor.Register((MarshalByRefObject)remoteableService);

            // Each event is wired in two steps: the handler of this class is added to the
            // wrapper's local delegate, then the wrapper's LocallyHandle method is subscribed to
            // the remote event. CloseService must undo both sides of each pair.
            this.statusUpdateEventWrapper = new StatusUpdateEventWrapper();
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

            if (traceLogger.isActive())
            {
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "POSKeyboardSO", "Remoting completed.");
            }
            // The trace listener is released once construction is done; OpenService initializes
            // tracing again.
            traceLogger.ReleaseListener();
        }

        /// <summary>
        /// Finalizer: closes the remote session only while opened is still true, that is, after a
        /// successful OpenService with no completed CloseService. Any exception is dropped so
        /// nothing escapes the finalizer thread.
        /// </summary>
        ~POSKeyboardSO()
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
        /// Handles a status update from the remote service by queuing an SOStatusUpdate call for
        /// the COM object with the status as its only argument. It reads coInterface at once, so it
        /// relies on OpenService having set it.
        /// </summary>
        private void onStatusUpdate(Object o, StatusUpdateEventArgs arg)
        {
            Type t;
            t = coInterface.GetType();
            Object[] constructorParams = { new Object() };

            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onStatusUpdate", " - Entry");
            constructorParams[0] = arg.Status;

            string tmpString = "Status = " + constructorParams[0].ToString();
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onStatusUpdate", tmpString);
            // The number is incremented before the item is built, so each queued event carries the
            // value after the increment; the counter and the queue are shared with onDirectIO.
            SequenceNumber++;
            if (eventsQueue == null)
            {
                eventsQueue = new GenericEventsQueue();
            }
            // The queue item bundles the trace logger, the sequence number, the COM method name,
            // the callback object and the argument array.
            eventsQueue.Add(new SendEventToMCS(traceLogger, SequenceNumber, "SOStatusUpdate", coInterface, constructorParams));
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onStatusUpdate", " - Exit");
        }

        /// <summary>
        /// Handles a data event by calling SOData on the COM object immediately, with the status as
        /// the only argument, instead of going through the events queue.
        /// </summary>
        private void onData(object o, DataEventArgs arg)
        {
            Type t;
            t = coInterface.GetType();
            Object[] constructorParams = { new Object() };

            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onData", " - Entry");
            constructorParams[0] = arg.Status;
            string tmpString = "Status = " + constructorParams[0].ToString();
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onData", tmpString);
            // InvokeMember resolves SOData by name at run time, so the COM object only has to
            // expose a method of that name that accepts one argument.
            t.InvokeMember("SOData", System.Reflection.BindingFlags.InvokeMethod, null, coInterface, constructorParams);

            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onData", " - Exit");
        }

        /// <summary>
        /// Handles a DirectIO event by building three arguments, the event number, the data value
        /// and the encoded blob, and queuing an SODirectIO call for the COM object.
        /// </summary>
        private void onDirectIO(object o, DirectIOEventArgs arg)
        {
            Type t;
            t = coInterface.GetType();
            Object[] constructorParams = { new Object(), new Object(), new Object() };

            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onDirectIO", " - Entry");
            constructorParams[0] = arg.EventNumber;
            constructorParams[1] = arg.Data;
            // A null blob becomes an empty string, so the COM side always receives a string as the
            // third argument.
            if (arg.Blob == null)
                constructorParams[2] = String.Empty;
            else
            {
                // The blob is turned into bytes with the system default encoding and then rendered
                // by binaryConverter according to the current BinaryConversion setting, the same
                // path DirectIO uses for its returned string.
                byte[] myByteArray = System.Text.Encoding.Default.GetBytes((String)(object)arg.Blob);
                constructorParams[2] = binaryConverter.Encode(myByteArray);
            }
            string tmpString = "EventNumber = " + constructorParams[0].ToString();
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onDirectIO", tmpString);
            tmpString = "Data = " + constructorParams[1].ToString();
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onDirectIO", tmpString);
            tmpString = "String = " + constructorParams[2].ToString();
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onDirectIO", tmpString);

            SequenceNumber++;
            if (eventsQueue == null)
            {
                eventsQueue = new GenericEventsQueue();
            }
            eventsQueue.Add(new SendEventToMCS(traceLogger, SequenceNumber, "SODirectIO", coInterface, constructorParams));

            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onDirectIO", string.Format(" - Exit - Sequence:{0}", SequenceNumber));
        }

        /// <summary>
        /// Handles an error event and returns the COM object's chosen error response to the remote
        /// service. SOError is invoked synchronously, so the response is available as soon as
        /// InvokeMember returns.
        /// </summary>
        private void onError(object o, ErrorEventArgs arg)
        {
            Type t;
            t = coInterface.GetType();
            Object[] constructorParams = { new Object(), new Object(), new Object(), new Object() };
            // One ParameterModifier covering four arguments, with every slot set to true, tells
            // InvokeMember to pass all four by reference; without it the COM object's write to the
            // fourth argument would not be copied back into constructorParams.
            ParameterModifier[] modifiers = new ParameterModifier[1];
            ParameterModifier modifier = new ParameterModifier(4);

            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onError", " - Entry");
            constructorParams[0] = arg.ErrorCode;
            constructorParams[1] = arg.ErrorCodeExtended;
            constructorParams[2] = arg.ErrorLocus;
            constructorParams[3] = arg.ErrorResponse;
            modifier[0] = true;
            modifier[1] = true;
            modifier[2] = true;
            modifier[3] = true;
            modifiers[0] = modifier;

            string tmpString = "ErrorCode = " + constructorParams[0].ToString();
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onError", tmpString);
            tmpString = "ErrorCodeExtended = " + constructorParams[1].ToString();
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onError", tmpString);
            tmpString = "ErrorLocus = " + constructorParams[2].ToString();
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onError", tmpString);
            tmpString = "ErrorResponse before = " + constructorParams[3].ToString();
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onError", tmpString);

            t.InvokeMember("SOError", System.Reflection.BindingFlags.InvokeMethod, null, coInterface, constructorParams, modifiers, null, null);
            // After the call constructorParams[3] holds the response written by SOError; if the
            // COM object leaves it alone, the original ErrorResponse goes back unchanged.
            arg.ErrorResponse = (int)constructorParams[3];
            remoteableService.ErrorResponse = arg.ErrorResponse;
            // The response is stored on the service before ErrorResponseSetSignal is called; keep
            // this order so the signal is never raised ahead of the value it announces.
            remoteableService.ErrorResponseSetSignal();
            tmpString = "ErrorResponse after = " + arg.ErrorResponse.ToString();
            if (traceLogger.isActive())
            {
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onError", tmpString);
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onError", " - Exit");
            }
        }

        ////////////////////////////////////
        // POSKeyboardBase Methods
        ////////////////////////////////////

        public int RetrieveStatistics(ref string arg1)
        {
            // Unlike most methods here, the remote call reports failure through its bool return
            // and its ref result codes; a false return makes the method return the resultCode the
            // service wrote. arg1 is passed and returned without binaryConverter, and only
            // PointOfServiceException is caught.
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "RetrieveStatistics", "(arg1) - Entry");
            int tmpRC = 0;
            clearErrorCodes();

            try {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "RetrieveStatistics", "Calling remotableService.retrieveStatistics()");
                if (!remoteableService.retrieveStatistics(ref arg1, ref resultCode, ref resultCodeExtended))
                    tmpRC = resultCode;
	        }   catch (PointOfServiceException ex) {
		        tmpRC = ex.ErrorCode;
		        resultCode = tmpRC;
		        resultCodeExtended = ex.ErrorCodeExtended;
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "RetrieveStatistics", "POSException calling remotableService.retrieveStatistics(), resultCode = " + resultCode.ToString()
                                                                            + " extended = " + resultCodeExtended.ToString());
	        }
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "RetrieveStatistics", "(" + arg1 + ") - returning " + tmpRC.ToString());
            return tmpRC;
        }

        /// <summary>
        /// Opens the device: reinitializes tracing, stores the COM callback object and calls open
        /// on the remote service with this process's Id. The return value is the error code, or
        /// zero on success, and it also decides openResult and opened.
        /// </summary>
        public int OpenService(string DeviceClass, string DeviceName, [MarshalAs(UnmanagedType.IDispatch)]object COInterface)
        {
            traceLogger.InitializeTrace(DeviceClass, DeviceName);
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "OpenService", "(" + DeviceClass + ", " + DeviceName + ", " + COInterface.ToString() + ") - Entry");
            // Stored before the remote open so that events raised during or right after opening
            // find a callback object.
            this.coInterface = COInterface;
            int tmpRC = 0;

            clearErrorCodes();

            try {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "OpenService", "Calling remotableService.open()");
                // The Id comes from the process captured in the constructor.
                remoteableService.open(DeviceName, OPOSAppProcess.Id);
	        }   catch (PointOfServiceException ex) {
		        tmpRC = ex.ErrorCode;
		        resultCode = tmpRC;
		        resultCodeExtended = ex.ErrorCodeExtended;

                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "OpenService", "POSException calling remotableService.open(), resultCode = " + resultCode.ToString()
                                                                            + " extended = " + resultCodeExtended.ToString());
	        }   catch (Exception e) {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "OpenService", "Exception Type: " + e.GetType().ToString() + " calling remotableService.open(), msg  = " + e.Message);
                // Any other exception, such as a NullReferenceException when the proxy was dropped
                // by CloseService, gives E_FAILURE; in this branch resultCode is left at zero.
                tmpRC = OposResultCode.E_FAILURE;
        }

        // Only a zero return marks the instance as opened. Every failure, whatever its code,
        // records ORS_450 for GetOpenResult, while the method itself still returns the specific
        // code, for example E_FAILURE from the general handler.
        switch (tmpRC)
        {
            case OposResultCode.ORS_0:
                openResult = OposResultCode.ORS_0;
                opened = true;
                break;
            default:
                openResult = OposResultCode.ORS_450;
                break;
        }
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "OpenService", "binaryConverter.setDeviceName(" + DeviceName + ")");
            // The device name is passed to binaryConverter even when opening failed.
            binaryConverter.setDeviceName(DeviceName);
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "OpenService", "(" + DeviceClass + ", " + DeviceName + ", " + COInterface.ToString() + ") - returning " + tmpRC.ToString());

            return tmpRC;
        }

        /// <summary>
        /// Clears input on the remote service. A PointOfServiceException keeps its own codes; any
        /// other exception becomes E_FAILURE with resultCodeExtended left at zero.
        /// </summary>
        public int ClearInput()
        {
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ClearInput", "() - Entry");
            int tmpRC = 0;

            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "clearInput()", "Calling remotableService.clearInput()");
                remoteableService.clearInput();
            }
            catch (PointOfServiceException ex)
            {
                tmpRC = ex.ErrorCode;
                resultCode = tmpRC;
                resultCodeExtended = ex.ErrorCodeExtended;
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "clearInput()", "POSException calling remotableService.clearInput(), resultCode = " + resultCode.ToString()
                                                                            + " extended = " + resultCodeExtended.ToString());
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "clearInput()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                tmpRC = OposResultCode.E_FAILURE;
                resultCode = tmpRC;
            }
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ClearInput", "() - Returning " + tmpRC.ToString());
            return tmpRC;
        }

        /// <summary>
        /// Closes the remote session, then tears down the event wiring, the sponsor and the proxy.
        /// The teardown runs even when close throws a PointOfServiceException, so afterwards the
        /// instance has no remote object and a later OpenService ends in its general handler with
        /// E_FAILURE.
        /// </summary>
        public int CloseService()
        {
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CloseService", "() - Entry");
            int tmpRC = 0;

            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CloseService", "remoteableService = " + remoteableService);
                // The null check lets a second CloseService skip the remote close once the proxy
                // is gone.
                if (remoteableService != null)
                {
                    if (traceLogger.isActive())
                        traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CloseService", "Calling remotableService.close()");
                    remoteableService.close();
                }
            }
            catch (PointOfServiceException ex)
            {
                tmpRC = ex.ErrorCode;
                resultCode = tmpRC;
                resultCodeExtended = ex.ErrorCodeExtended;
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "CloseService", "POSException calling remotableService.close(), resultCode = " + resultCode.ToString()
                                                                            + " extended = " + resultCodeExtended.ToString());
            }

                // Each remote subscription is removed before its wrapper is dropped. Removing a
                // newly created delegate for the same handler works because delegates compare by
                // target and method.
                if (remoteableService != null)
                    remoteableService.statusUpdateEvents -= statusUpdateEventWrapper.LocallyHandleStatusUpdate;
                if (statusUpdateEventWrapper != null)
                    statusUpdateEventWrapper.LocalStatusUpdateDelegate -= new StatusUpdateEvent(onStatusUpdate);
                statusUpdateEventWrapper = null;
                if (remoteableService != null)
                    remoteableService.dataEvents -= dataEventWrapper.LocallyHandleData;
                if (dataEventWrapper != null)
                    dataEventWrapper.LocalDataDelegate -= new DataEvent(onData);
                dataEventWrapper = null;
                if (remoteableService != null)
                    remoteableService.directIOEvents -= directIOEventWrapper.LocallyHandleDirectIO;
                if (directIOEventWrapper != null)
                    directIOEventWrapper.LocalDirectIODelegate -= new DirectIOEvent(onDirectIO);
                directIOEventWrapper = null;
                if (remoteableService != null)
                    remoteableService.errorEvents -= errorEventWrapper.LocallyHandleError;
                if (errorEventWrapper != null)
                    errorEventWrapper.LocalErrorDelegate -= new ErrorEvent(onError);
                errorEventWrapper = null;
                // Within CloseService opened is cleared only here, together with the sponsor, so
                // the finalizer will not close again after a completed teardown.
                if (sponsor != null && remoteableService != null)
                {
                    opened = false;
                    sponsor.Unregister((MarshalByRefObject)remoteableService);
                    sponsor.Close();
                    sponsor = null;
                    
                }
                this.remoteableService = null;

            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CloseService", "() - returning " + tmpRC.ToString());
            return tmpRC;
        }

        /// <summary>
        /// Compares firmware versions: arg1 is decoded by binaryConverter, and arg2 travels through
        /// the remote call as the only element of an int array so the service can write the result
        /// back.
        /// </summary>
        public int CompareFirmwareVersion(string arg1, ref int arg2)
        {
            int[] arg2Array = { arg2 };
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CompareFirmwareVersion", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Entry");
            int tmpRC = 0;

            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)", "Calling remotableService.compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)");
                remoteableService.compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array);
            }
            catch (PointOfServiceException ex)
            {
                tmpRC = ex.ErrorCode;
                resultCode = tmpRC;
                resultCodeExtended = ex.ErrorCodeExtended;
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)", "POSException calling remotableService.compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array), resultCode = " + resultCode.ToString()
                                                                            + " extended = " + resultCodeExtended.ToString());
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                tmpRC = OposResultCode.E_FAILURE;
                resultCode = tmpRC;
            }
            // If the remote call threw, arg2Array still holds the input value, so arg2 comes back
            // unchanged and only the return code tells the caller about the failure.
            arg2 = (int)arg2Array[0];
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CompareFirmwareVersion", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Returning " + tmpRC.ToString());
            return tmpRC;
        }


        /// <summary>
        /// Releases the claimed device; only PointOfServiceException is turned into a return code
        /// here.
        /// </summary>
        public int ReleaseDevice()
        {
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ReleaseDevice", "() - Entry");
            int tmpRC = 0;

            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ReleaseDevice", "Calling remotableService.release()");
                remoteableService.release();
            }
            catch (PointOfServiceException ex)
            {
                tmpRC = ex.ErrorCode;
                resultCode = tmpRC;
                resultCodeExtended = ex.ErrorCodeExtended;
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ReleaseDevice", "POSException calling remotableService.release(), resultCode = " + resultCode.ToString()
                                                                            + " extended = " + resultCodeExtended.ToString());
            }
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ReleaseDevice", "() - returning " + tmpRC.ToString());
            return tmpRC;
        }

        /// <summary>
        /// Sends the decoded statistics string to the remote updateStatistics. Decoding happens
        /// inside the try block, so an error from DecodeToString is turned into a return code like
        /// a failure of the call itself.
        /// </summary>
        public int UpdateStatistics(string arg1)
        {
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "UpdateStatistics", "(" + arg1.ToString() + ") - Entry");
            int tmpRC = 0;

            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "updateStatistics(binaryConverter.DecodeToString(arg1))", "Calling remotableService.updateStatistics(binaryConverter.DecodeToString(arg1))");
                remoteableService.updateStatistics(binaryConverter.DecodeToString(arg1));
            }
            catch (PointOfServiceException ex)
            {
                tmpRC = ex.ErrorCode;
                resultCode = tmpRC;
                resultCodeExtended = ex.ErrorCodeExtended;
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "updateStatistics(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.updateStatistics(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode.ToString()
                                                                            + " extended = " + resultCodeExtended.ToString());
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "updateStatistics(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                tmpRC = OposResultCode.E_FAILURE;
                resultCode = tmpRC;
            }
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "UpdateStatistics", "(" + arg1.ToString() + ") - Returning " + tmpRC.ToString());
            return tmpRC;
        }

        /// <summary>
        /// Sends a DirectIO command: the string is decoded before the call, Data travels in a
        /// one-element array, and whatever string the service hands back is encoded again before it
        /// returns to the caller.
        /// </summary>
        public int DirectIO(int Command, ref int Data, ref string directIOString)
        {
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DirectIO", "DirectIO entry - directIOString = " + directIOString);
            int[] dataArray = { Data };
            // Held as object because the remote directIO takes the string by reference as an
            // object and may replace it, including with null.
            Object decodedString = binaryConverter.DecodeToString(directIOString);
            int tmpRC = 0;

            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "directIO(Command, ref dataArray, ref decodedString)", "Calling remotableService.directIO(Command, ref dataArray, ref decodedString)");
                remoteableService.directIO(Command, ref dataArray, ref decodedString);
            }
            catch (PointOfServiceException ex)
            {
                tmpRC = ex.ErrorCode;
                resultCode = tmpRC;
                resultCodeExtended = ex.ErrorCodeExtended;
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "directIO(Command, ref dataArray, ref decodedString)", "POSException calling remotableService.directIO(Command, ref dataArray, ref decodedString), resultCode = " + resultCode.ToString()
                                                                            + " extended = " + resultCodeExtended.ToString());
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "directIO(Command, ref dataArray, ref decodedString)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                tmpRC = OposResultCode.E_FAILURE;
                resultCode = tmpRC;
            }
            // The returned string is re-encoded whether or not the call succeeded; a null result
            // stays null instead of being encoded.
            if (decodedString == null)
                directIOString = null;
            else
            {
                string arg2TmpString = (String)decodedString;
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DirectIO(Command, Data, decodedString)", "directIOString BEFORE binaryConverter.Encode=" + arg2TmpString);

                // Same path as onDirectIO: bytes in the system default encoding, then
                // binaryConverter.Encode according to BinaryConversion.
                byte[] myByteArray = System.Text.Encoding.Default.GetBytes(arg2TmpString);

                directIOString = binaryConverter.Encode(myByteArray);
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DirectIO(Command, Data, decodedString)", "directIOString AFTER binaryConverter.Encode=" + directIOString);
            }
            // Copies back the value the service placed in the array; after a failed call it is the
            // value that was passed in.
            Data = (int)dataArray[0];
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DirectIO(Command, Data, decodedString)", "Data=" + Data);
            return tmpRC;
        }

        /// <summary>
        /// Runs a remote health check of the level given in arg1. SetPropertyNumber also calls it
        /// before changing BinaryConversion, so its writes to resultCode happen during that
        /// property change too.
        /// </summary>
        public int CheckHealth(int arg1)
        {
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CheckHealth", "(" + arg1.ToString() + ") - Entry");
            int tmpRC = 0;

            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "checkHealth(arg1)", "Calling remotableService.checkHealth(arg1)");
                remoteableService.checkHealth(arg1);
            }
            catch (PointOfServiceException ex)
            {
                tmpRC = ex.ErrorCode;
                resultCode = tmpRC;
                resultCodeExtended = ex.ErrorCodeExtended;
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "checkHealth(arg1)", "POSException calling remotableService.checkHealth(arg1), resultCode = " + resultCode.ToString()
                                                                            + " extended = " + resultCodeExtended.ToString());
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "checkHealth(arg1)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                tmpRC = OposResultCode.E_FAILURE;
                resultCode = tmpRC;
            }
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CheckHealth", "(" + arg1.ToString() + ") - Returning " + tmpRC.ToString());
            return tmpRC;
        }

        /// <summary>
        /// Claims the device with the given timeout; as with ReleaseDevice, only
        /// PointOfServiceException is converted into a return code.
        /// </summary>
        public int ClaimDevice(int timeout)
        {
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ClaimDevice", "(" + timeout.ToString() + ") - Entry");
            int tmpRC = 0;

            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ClaimDevice", "Calling remotableService.claim()");
                remoteableService.claim(timeout);
            }
            catch (PointOfServiceException ex)
            {
                tmpRC = ex.ErrorCode;
                resultCode = tmpRC;
                resultCodeExtended = ex.ErrorCodeExtended;
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ClaimDevice", "POSException calling remotableService.claim(), resultCode = " + resultCode.ToString()
                                                                            + " extended = " + resultCodeExtended.ToString());
            }
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ClaimDevice", "(" + timeout.ToString() + ") - returning " + tmpRC.ToString());
            return tmpRC;
        }

        /// <summary>
        /// Resets the named statistics after decoding arg1, with the same error handling as
        /// UpdateStatistics.
        /// </summary>
        public int ResetStatistics(string arg1)
        {
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ResetStatistics", "(" + arg1.ToString() + ") - Entry");
            int tmpRC = 0;

            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "resetStatistics(binaryConverter.DecodeToString(arg1))", "Calling remotableService.resetStatistics(binaryConverter.DecodeToString(arg1))");
                remoteableService.resetStatistics(binaryConverter.DecodeToString(arg1));
            }
            catch (PointOfServiceException ex)
            {
                tmpRC = ex.ErrorCode;
                resultCode = tmpRC;
                resultCodeExtended = ex.ErrorCodeExtended;
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "resetStatistics(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.resetStatistics(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode.ToString()
                                                                            + " extended = " + resultCodeExtended.ToString());
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "resetStatistics(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                tmpRC = OposResultCode.E_FAILURE;
                resultCode = tmpRC;
            }
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ResetStatistics", "(" + arg1.ToString() + ") - Returning " + tmpRC.ToString());
            return tmpRC;
        }

        /// <summary>
        /// Passes the decoded argument to the remote updateFirmware, with the same error handling
        /// as the statistics calls.
        /// </summary>
        public int UpdateFirmware(string arg1)
        {
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "UpdateFirmware", "(" + arg1.ToString() + ") - Entry");
            int tmpRC = 0;

            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "updateFirmware(binaryConverter.DecodeToString(arg1))", "Calling remotableService.updateFirmware(binaryConverter.DecodeToString(arg1))");
                remoteableService.updateFirmware(binaryConverter.DecodeToString(arg1));
            }
            catch (PointOfServiceException ex)
            {
                tmpRC = ex.ErrorCode;
                resultCode = tmpRC;
                resultCodeExtended = ex.ErrorCodeExtended;
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "updateFirmware(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.updateFirmware(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode.ToString()
                                                                            + " extended = " + resultCodeExtended.ToString());
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "updateFirmware(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                tmpRC = OposResultCode.E_FAILURE;
                resultCode = tmpRC;
            }
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "UpdateFirmware", "(" + arg1.ToString() + ") - Returning " + tmpRC.ToString());
            return tmpRC;
        }

        /// <summary>
        /// Records the freeze request from the COM side and writes the combined flag. For example,
        /// with freezeEvents set true through SetPropertyNumber, COFreezeEvents(false) still leaves
        /// remote events frozen. It returns 0 and does not touch the result codes.
        /// </summary>
        public int COFreezeEvents(bool Freeze)
        {
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "COFreezeEvents", "(" + Freeze.ToString() + ")");
            coFreezeEvents = Freeze;
            remoteableService.FreezeEvents = (coFreezeEvents || freezeEvents);
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "COFreezeEvents", "opened = " + opened);
            return 0;
        }

        /// <summary>
        /// Returns the code stored by the last OpenService, without any remote call.
        /// </summary>
        public int GetOpenResult()
        {
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetOpenResult", "Returning = " + openResult.ToString());
            return openResult;
        }

        /// <summary>
        /// Resets both result fields to zero, so that a failure is reported only by the call that
        /// caused it.
        /// </summary>
        private void clearErrorCodes()
        {
            resultCode = 0;
            resultCodeExtended = 0;
        }

        /// <summary>
        /// Returns a numeric property. Boolean remote properties become OposTrue or OposFalse, and
        /// numeric ones are returned as they are. When a remote read throws, the codes are stored
        /// and 0 is returned, so a 0 needs to be checked against ResultCode.
        /// </summary>
        public int GetPropertyNumber(int PropIndex)
        {
            // Reading ResultCode or ResultCodeExtended must not clear them; otherwise a caller
            // checking the outcome of a failed call would always read 0.
            if ((PropIndex != (int)OPOS_POSKeyboard.PIDX_ResultCode) &&
                (PropIndex != (int)OPOS_POSKeyboard.PIDX_ResultCodeExtended))
                clearErrorCodes();
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetPropertyNumber", "(" + PropIndex.ToString() + " - " + ((OPOS_POSKeyboard)PropIndex).ToString() + ") - Entry");
            switch ((OPOS_POSKeyboard)PropIndex)
            {
                case OPOS_POSKeyboard.PIDX_ResultCode:
                    return (resultCode);
                case OPOS_POSKeyboard.PIDX_ResultCodeExtended:
                    return (resultCodeExtended);
                // Served locally from binaryConverter, with no remote call.
                case OPOS_POSKeyboard.PIDX_BinaryConversion:
                    return (int)binaryConverter.BinaryConversion;
                case OPOS_POSKeyboard.PIDX_CapKeyUp:
                    {
                        try
                        {
                            if (remoteableService.CapKeyUp)
                                return (OposTrue);
                            else
                                return OposFalse;
                        }
                        catch (PointOfServiceException tmpException)
                        {
                            if (traceLogger.isActive())
                                traceLogger.Write(System.Diagnostics.TraceLevel.Error, "CapKeyUp", "POSException calling remotableService.CapKeyUp(), ErrorCode = " + tmpException.ErrorCode + " ErrorCodeExtended = " + tmpException.ErrorCodeExtended);
                            resultCode = tmpException.ErrorCode;
                            resultCodeExtended = tmpException.ErrorCodeExtended;
                            return OposFalse;
                        }
                    }
                case OPOS_POSKeyboard.PIDX_AutoDisable:
                    {
                        try
                        {
                            if (remoteableService.AutoDisable)
                                return (OposTrue);
                            else
                                return OposFalse;
                        }
                        catch (PointOfServiceException tmpException)
                        {
                            if (traceLogger.isActive())
                                traceLogger.Write(System.Diagnostics.TraceLevel.Error, "AutoDisable", "POSException calling remotableService.AutoDisable(), ErrorCode = " + tmpException.ErrorCode + " ErrorCodeExtended = " + tmpException.ErrorCodeExtended);
                            resultCode = tmpException.ErrorCode;
                            resultCodeExtended = tmpException.ErrorCodeExtended;
                            return OposFalse;
                        }
                    }
                case OPOS_POSKeyboard.PIDX_FreezeEvents:
                    {
                        try
                        {
                            if (remoteableService.FreezeEvents)
                                return (OposTrue);
                            else
                                return OposFalse;
                        }
                        catch (PointOfServiceException tmpException)
                        {
                            if (traceLogger.isActive())
                                traceLogger.Write(System.Diagnostics.TraceLevel.Error, "FreezeEvents", "POSException calling remotableService.FreezeEvents(), ErrorCode = " + tmpException.ErrorCode + " ErrorCodeExtended = " + tmpException.ErrorCodeExtended);
                            resultCode = tmpException.ErrorCode;
                            resultCodeExtended = tmpException.ErrorCodeExtended;
                            return OposFalse;
                        }
                    }
                case OPOS_POSKeyboard.PIDX_Claimed:
                    {
                        try
                        {
                            if (remoteableService.Claimed)
                                return (OposTrue);
                            else
                                return OposFalse;
                        }
                        catch (PointOfServiceException tmpException)
                        {
                            if (traceLogger.isActive())
                                traceLogger.Write(System.Diagnostics.TraceLevel.Error, "Claimed", "POSException calling remotableService.Claimed(), ErrorCode = " + tmpException.ErrorCode + " ErrorCodeExtended = " + tmpException.ErrorCodeExtended);
                            resultCode = tmpException.ErrorCode;
                            resultCodeExtended = tmpException.ErrorCodeExtended;
                            return OposFalse;
                        }
                    }
                // DataCount, EventTypes, State and the other numeric properties return the raw
                // remote value; on failure the 0 returned comes from OposFalse.
                case OPOS_POSKeyboard.PIDX_DataCount:
                    {
                        try
                        {
                            return remoteableService.DataCount;
                        }
                        catch (PointOfServiceException tmpException)
                        {
                            if (traceLogger.isActive())
                                traceLogger.Write(System.Diagnostics.TraceLevel.Error, "DataCount", "POSException calling remotableService.DataCount(), ErrorCode = " + tmpException.ErrorCode + " ErrorCodeExtended = " + tmpException.ErrorCodeExtended);
                            resultCode = tmpException.ErrorCode;
                            resultCodeExtended = tmpException.ErrorCodeExtended;
                            return OposFalse;
                        }
                    }
                case OPOS_POSKeyboard.PIDX_DeviceEnabled:
                    {
                        try
                        {
                            if (remoteableService.DeviceEnabled)
                                return (OposTrue);
                            else
                                return OposFalse;
                        }
                        catch (PointOfServiceException tmpException)
                        {
                            if (traceLogger.isActive())
                                traceLogger.Write(System.Diagnostics.TraceLevel.Error, "DeviceEnabled", "POSException calling remotableService.DeviceEnabled(), ErrorCode = " + tmpException.ErrorCode + " ErrorCodeExtended = " + tmpException.ErrorCodeExtended);
                            resultCode = tmpException.ErrorCode;
                            resultCodeExtended = tmpException.ErrorCodeExtended;
                            return OposFalse;
                        }
                    }
                case OPOS_POSKeyboard.PIDX_CapCompareFirmwareVersion:
                    {
                        try
                        {
                            if (remoteableService.CapCompareFirmwareVersion)
                                return (OposTrue);
                            else
                                return OposFalse;
                        }
                        catch (PointOfServiceException tmpException)
                        {
                            if (traceLogger.isActive())
                                traceLogger.Write(System.Diagnostics.TraceLevel.Error, "CapCompareFirmwareVersion", "POSException calling remotableService.CapCompareFirmwareVersion(), ErrorCode = " + tmpException.ErrorCode + " ErrorCodeExtended = " + tmpException.ErrorCodeExtended);
                            resultCode = tmpException.ErrorCode;
                            resultCodeExtended = tmpException.ErrorCodeExtended;
                            return OposFalse;
                        }
                    }
                case OPOS_POSKeyboard.PIDX_CapUpdateStatistics:
                    {
                        try
                        {
                            if (remoteableService.CapUpdateStatistics)
                                return (OposTrue);
                            else
                                return OposFalse;
                        }
                        catch (PointOfServiceException tmpException)
                        {
                            if (traceLogger.isActive())
                                traceLogger.Write(System.Diagnostics.TraceLevel.Error, "CapUpdateStatistics", "POSException calling remotableService.CapUpdateStatistics(), ErrorCode = " + tmpException.ErrorCode + " ErrorCodeExtended = " + tmpException.ErrorCodeExtended);
                            resultCode = tmpException.ErrorCode;
                            resultCodeExtended = tmpException.ErrorCodeExtended;
                            return OposFalse;
                        }
                    }
                case OPOS_POSKeyboard.PIDX_DataEventEnabled:
                    {
                        try
                        {
                            if (remoteableService.DataEventEnabled)
                                return (OposTrue);
                            else
                                return OposFalse;
                        }
                        catch (PointOfServiceException tmpException)
                        {
                            if (traceLogger.isActive())
                                traceLogger.Write(System.Diagnostics.TraceLevel.Error, "DataEventEnabled", "POSException calling remotableService.DataEventEnabled(), ErrorCode = " + tmpException.ErrorCode + " ErrorCodeExtended = " + tmpException.ErrorCodeExtended);
                            resultCode = tmpException.ErrorCode;
                            resultCodeExtended = tmpException.ErrorCodeExtended;
                            return OposFalse;
                        }
                    }
                case OPOS_POSKeyboard.PIDX_EventTypes:
                    {
                        try
                        {
                            return remoteableService.EventTypes;
                        }
                        catch (PointOfServiceException tmpException)
                        {
                            if (traceLogger.isActive())
                                traceLogger.Write(System.Diagnostics.TraceLevel.Error, "EventTypes", "POSException calling remotableService.EventTypes(), ErrorCode = " + tmpException.ErrorCode + " ErrorCodeExtended = " + tmpException.ErrorCodeExtended);
                            resultCode = tmpException.ErrorCode;
                            resultCodeExtended = tmpException.ErrorCodeExtended;
                            return OposFalse;
                        }
                    }
                case OPOS_POSKeyboard.PIDX_State:
                    {
                        try
                        {
                            return remoteableService.State;
                        }
                        catch (PointOfServiceException tmpException)
                        {
                            if (traceLogger.isActive())
                                traceLogger.Write(System.Diagnostics.TraceLevel.Error, "State", "POSException calling remotableService.State(), ErrorCode = " + tmpException.ErrorCode + " ErrorCodeExtended = " + tmpException.ErrorCodeExtended);
                            resultCode = tmpException.ErrorCode;
                            resultCodeExtended = tmpException.ErrorCodeExtended;
                            return OposFalse;
                        }
                    }
                case OPOS_POSKeyboard.PIDX_PowerNotify:
                    {
                        try
                        {
                            return remoteableService.PowerNotify;
                        }
                        catch (PointOfServiceException tmpException)
                        {
                            if (traceLogger.isActive())
                                traceLogger.Write(System.Diagnostics.TraceLevel.Error, "PowerNotify", "POSException calling remotableService.PowerNotify(), ErrorCode = " + tmpException.ErrorCode + " ErrorCodeExtended = " + tmpException.ErrorCodeExtended);
                            resultCode = tmpException.ErrorCode;
                            resultCodeExtended = tmpException.ErrorCodeExtended;
                            return OposFalse;
                        }
                    }
                case OPOS_POSKeyboard.PIDX_DeviceServiceVersion:
                    {
                        try
                        {
                            return remoteableService.DeviceServiceVersion;
                        }
                        catch (PointOfServiceException tmpException)
                        {
                            if (traceLogger.isActive())
                                traceLogger.Write(System.Diagnostics.TraceLevel.Error, "DeviceServiceVersion", "POSException calling remotableService.DeviceServiceVersion(), ErrorCode = " + tmpException.ErrorCode + " ErrorCodeExtended = " + tmpException.ErrorCodeExtended);
                            resultCode = tmpException.ErrorCode;
                            resultCodeExtended = tmpException.ErrorCodeExtended;
                            return OposFalse;
                        }
                    }
                case OPOS_POSKeyboard.PIDX_CapUpdateFirmware:
                    {
                        try
                        {
                            if (remoteableService.CapUpdateFirmware)
                                return (OposTrue);
                            else
                                return OposFalse;
                        }
                        catch (PointOfServiceException tmpException)
                        {
                            if (traceLogger.isActive())
                                traceLogger.Write(System.Diagnostics.TraceLevel.Error, "CapUpdateFirmware", "POSException calling remotableService.CapUpdateFirmware(), ErrorCode = " + tmpException.ErrorCode + " ErrorCodeExtended = " + tmpException.ErrorCodeExtended);
                            resultCode = tmpException.ErrorCode;
                            resultCodeExtended = tmpException.ErrorCodeExtended;
                            return OposFalse;
                        }
                    }
                case OPOS_POSKeyboard.PIDX_POSKeyData:
                    {
                        try
                        {
                            return remoteableService.POSKeyData;
                        }
                        catch (PointOfServiceException tmpException)
                        {
                            if (traceLogger.isActive())
                                traceLogger.Write(System.Diagnostics.TraceLevel.Error, "POSKeyData", "POSException calling remotableService.POSKeyData(), ErrorCode = " + tmpException.ErrorCode + " ErrorCodeExtended = " + tmpException.ErrorCodeExtended);
                            resultCode = tmpException.ErrorCode;
                            resultCodeExtended = tmpException.ErrorCodeExtended;
                            return OposFalse;
                        }
                    }
                case OPOS_POSKeyboard.PIDX_CapPowerReporting:
                    {
                        try
                        {
                            return remoteableService.CapPowerReporting;
                        }
                        catch (PointOfServiceException tmpException)
                        {
                            if (traceLogger.isActive())
                                traceLogger.Write(System.Diagnostics.TraceLevel.Error, "CapPowerReporting", "POSException calling remotableService.CapPowerReporting(), ErrorCode = " + tmpException.ErrorCode + " ErrorCodeExtended = " + tmpException.ErrorCodeExtended);
                            resultCode = tmpException.ErrorCode;
                            resultCodeExtended = tmpException.ErrorCodeExtended;
                            return OposFalse;
                        }
                    }
                case OPOS_POSKeyboard.PIDX_PowerState:
                    {
                        try
                        {
                            return remoteableService.PowerState;
                        }
                        catch (PointOfServiceException tmpException)
                        {
                            if (traceLogger.isActive())
                                traceLogger.Write(System.Diagnostics.TraceLevel.Error, "PowerState", "POSException calling remotableService.PowerState(), ErrorCode = " + tmpException.ErrorCode + " ErrorCodeExtended = " + tmpException.ErrorCodeExtended);
                            resultCode = tmpException.ErrorCode;
                            resultCodeExtended = tmpException.ErrorCodeExtended;
                            return OposFalse;
                        }
                    }
                case OPOS_POSKeyboard.PIDX_POSKeyEventType:
                    {
                        try
                        {
                            return remoteableService.POSKeyEventType;
                        }
                        catch (PointOfServiceException tmpException)
                        {
                            if (traceLogger.isActive())
                                traceLogger.Write(System.Diagnostics.TraceLevel.Error, "POSKeyEventType", "POSException calling remotableService.POSKeyEventType(), ErrorCode = " + tmpException.ErrorCode + " ErrorCodeExtended = " + tmpException.ErrorCodeExtended);
                            resultCode = tmpException.ErrorCode;
                            resultCodeExtended = tmpException.ErrorCodeExtended;
                            return OposFalse;
                        }
                    }
                case OPOS_POSKeyboard.PIDX_CapStatisticsReporting:
                    {
                        try
                        {
                            if (remoteableService.CapStatisticsReporting)
                                return (OposTrue);
                            else
                                return OposFalse;
                        }
                        catch (PointOfServiceException tmpException)
                        {
                            if (traceLogger.isActive())
                                traceLogger.Write(System.Diagnostics.TraceLevel.Error, "CapStatisticsReporting", "POSException calling remotableService.CapStatisticsReporting(), ErrorCode = " + tmpException.ErrorCode + " ErrorCodeExtended = " + tmpException.ErrorCodeExtended);
                            resultCode = tmpException.ErrorCode;
                            resultCodeExtended = tmpException.ErrorCodeExtended;
                            return OposFalse;
                        }
                    }
                // Unknown index: resultCode becomes E_NOEXIST and 0 is returned.
                // resultCodeExtended was already cleared above, since the index is neither of the
                // result-code indexes.
                default:
                    resultCode = OposResultCode.E_NOEXIST;
                    return (0);
            }
        }

        /// <summary>
        /// Sets a numeric property. Every nonzero Number counts as true for boolean properties, so
        /// 1 and -1 both enable. The method returns nothing, so failures show only through
        /// ResultCode afterwards.
        /// </summary>
        public void SetPropertyNumber(int PropIndex, int Number)
        {
            clearErrorCodes();
            int healthResult;
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "SetPropertyNumber", "(" + PropIndex.ToString() + " - " + ((OPOS_POSKeyboard)PropIndex).ToString() + ", " + Number.ToString() + ") - Entry");
            switch ((OPOS_POSKeyboard)PropIndex)
            {
                case OPOS_POSKeyboard.PIDX_BinaryConversion:
                    try
                    {
                        // A health check at the internal level runs before the conversion mode
                        // changes. It goes through CheckHealth, so it calls the remote service and
                        // writes resultCode itself before the lines below overwrite it.
                        healthResult = this.CheckHealth((int)OPOS_CHECK_HEALTH.OPOS_CH_INTERNAL);
                        // ORS_0, ORS_103 and ORS_105 from the check all allow the change and reset
                        // both codes to ORS_0; any other result is copied to resultCode and
                        // BinaryConversion stays as it was.
                        if (healthResult == OposResultCode.ORS_0 ||
                                healthResult == OposResultCode.ORS_103 ||
                                healthResult == OposResultCode.ORS_105)
                        {
                            resultCode = OposResultCode.ORS_0;
                            resultCodeExtended = OposResultCode.ORS_0;
                            // Number is cast straight to OPOS_BinaryConversion; if the converter
                            // rejects it with a BinaryConverterException, the handler below stores
                            // its codes.
                            binaryConverter.BinaryConversion = (OPOS_BinaryConversion)Number;
                        }
                        else
                            resultCode = healthResult;
                    }
                    catch (BinaryConverterException ex)
                    {
                        resultCode = ex.ErrorCode;
                        resultCodeExtended = ex.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Error, "SetPropertyNumber", "BinaryConverterException, resultCode = " + resultCode.ToString()
                                                                                    + " extended = " + resultCodeExtended.ToString());
                    }
                    break;
                case OPOS_POSKeyboard.PIDX_AutoDisable:
                    try
                    {
                        // Any nonzero Number enables AutoDisable, and 0 disables it.
                        if (Number != 0)
                            remoteableService.AutoDisable = true;
                        else
                            remoteableService.AutoDisable = false;
                    }
                    catch (PointOfServiceException ex)
                    {
                        resultCode = ex.ErrorCode;
                        resultCodeExtended = ex.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Error, "AutoDisable", "POSException calling remotableService.AutoDisable(), resultCode = " + resultCode.ToString()
                                                                                    + " extended = " + resultCodeExtended.ToString());
                    }
                    break;
                // Records the application-side freeze flag and writes it to the remote property;
                // COFreezeEvents combines it with the COM-side flag.
                case OPOS_POSKeyboard.PIDX_FreezeEvents:
                    if (Number != 0)
                        freezeEvents = true;
                    else
                        freezeEvents = false;
                    remoteableService.FreezeEvents = freezeEvents;
                    break;
                case OPOS_POSKeyboard.PIDX_DeviceEnabled:
                    try
                    {
                        if (Number != 0)
                            remoteableService.DeviceEnabled = true;
                        else
                            remoteableService.DeviceEnabled = false;
                    }
                    catch (PointOfServiceException ex)
                    {
                        resultCode = ex.ErrorCode;
                        resultCodeExtended = ex.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Error, "DeviceEnabled", "POSException calling remotableService.DeviceEnabled(), resultCode = " + resultCode.ToString()
                                                                                    + " extended = " + resultCodeExtended.ToString());
                    }
                    break;
                case OPOS_POSKeyboard.PIDX_DataEventEnabled:
                    try
                    {
                        if (Number != 0)
                            remoteableService.DataEventEnabled = true;
                        else
                            remoteableService.DataEventEnabled = false;
                    }
                    catch (PointOfServiceException ex)
                    {
                        resultCode = ex.ErrorCode;
                        resultCodeExtended = ex.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Error, "DataEventEnabled", "POSException calling remotableService.DataEventEnabled(), resultCode = " + resultCode.ToString()
                                                                                    + " extended = " + resultCodeExtended.ToString());
                    }
                    break;
                // EventTypes and PowerNotify are passed through as raw integers with no range
                // check here; any validation is left to the remote service.
                case OPOS_POSKeyboard.PIDX_EventTypes:
                    try
                    {
                        remoteableService.EventTypes = Number;
                    }
                    catch (PointOfServiceException ex)
                    {
                        resultCode = ex.ErrorCode;
                        resultCodeExtended = ex.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Error, "EventTypes", "POSException calling remotableService.EventTypes(), resultCode = " + resultCode.ToString()
                                                                                    + " extended = " + resultCodeExtended.ToString());
                    }
                    break;
                case OPOS_POSKeyboard.PIDX_PowerNotify:
                    try
                    {
                        remoteableService.PowerNotify = Number;
                    }
                    catch (PointOfServiceException ex)
                    {
                        resultCode = ex.ErrorCode;
                        resultCodeExtended = ex.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Error, "PowerNotify", "POSException calling remotableService.PowerNotify(), resultCode = " + resultCode.ToString()
                                                                                    + " extended = " + resultCodeExtended.ToString());
                    }
                    break;
                // Any other index, including the read-only ones, sets E_NOEXIST.
                default:
                    resultCode = OposResultCode.E_NOEXIST;
                    break;
            }
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "SetPropertyNumber", "(" + PropIndex.ToString() + " - " + ((OPOS_POSKeyboard)PropIndex).ToString() + ", " + Number.ToString() + ") - Exit");
        }

        /// <summary>
        /// Returns a string property. Each known index clears the codes and reads the value from
        /// the remote service without binaryConverter. On a PointOfServiceException, or for an
        /// unknown index, the text [Error] is returned and resultCode holds the reason.
        /// </summary>
        public string GetPropertyString(int PropIndex)
        {
            string tmpString;
            string returnString;

            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetPropertyString", "(" + PropIndex.ToString() + " - " + ((OPOS_POSKeyboard)PropIndex).ToString() + ") - Entry");
            switch ((OPOS_POSKeyboard)PropIndex)
            {
                case OPOS_POSKeyboard.PIDXStr_DeviceServiceDescription:
                    clearErrorCodes();
                    try
                    {
                        tmpString = remoteableService.DeviceServiceDescription;
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetPropertyString", "String = " + tmpString);
                        returnString = tmpString;
                    }
                    catch (PointOfServiceException tmpException)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Error, "DeviceServiceDescription", "POSException calling remotableService.DeviceServiceDescription(), ErrorCode = " + tmpException.ErrorCode + " ErrorCodeExtended = " + tmpException.ErrorCodeExtended);
                        // The placeholder is returned together with the stored error codes;
                        // callers can tell it apart from real text only by checking ResultCode.
                        returnString = "[Error]";
                        resultCode = tmpException.ErrorCode;
                        resultCodeExtended = tmpException.ErrorCodeExtended;
                    }
                    break;
                case OPOS_POSKeyboard.PIDXStr_CheckHealthText:
                    clearErrorCodes();
                    try
                    {
                        tmpString = remoteableService.CheckHealthText;
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetPropertyString", "String = " + tmpString);
                        returnString = tmpString;
                    }
                    catch (PointOfServiceException tmpException)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Error, "CheckHealthText", "POSException calling remotableService.CheckHealthText(), ErrorCode = " + tmpException.ErrorCode + " ErrorCodeExtended = " + tmpException.ErrorCodeExtended);
                        returnString = "[Error]";
                        resultCode = tmpException.ErrorCode;
                        resultCodeExtended = tmpException.ErrorCodeExtended;
                    }
                    break;
                case OPOS_POSKeyboard.PIDXStr_PhysicalDeviceDescription:
                    clearErrorCodes();
                    try
                    {
                        tmpString = remoteableService.PhysicalDeviceDescription;
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetPropertyString", "String = " + tmpString);
                        returnString = tmpString;
                    }
                    catch (PointOfServiceException tmpException)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Error, "PhysicalDeviceDescription", "POSException calling remotableService.PhysicalDeviceDescription(), ErrorCode = " + tmpException.ErrorCode + " ErrorCodeExtended = " + tmpException.ErrorCodeExtended);
                        returnString = "[Error]";
                        resultCode = tmpException.ErrorCode;
                        resultCodeExtended = tmpException.ErrorCodeExtended;
                    }
                    break;
                case OPOS_POSKeyboard.PIDXStr_PhysicalDeviceName:
                    clearErrorCodes();
                    try
                    {
                        tmpString = remoteableService.PhysicalDeviceName;
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetPropertyString", "String = " + tmpString);
                        returnString = tmpString;
                    }
                    catch (PointOfServiceException tmpException)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Error, "PhysicalDeviceName", "POSException calling remotableService.PhysicalDeviceName(), ErrorCode = " + tmpException.ErrorCode + " ErrorCodeExtended = " + tmpException.ErrorCodeExtended);
                        returnString = "[Error]";
                        resultCode = tmpException.ErrorCode;
                        resultCodeExtended = tmpException.ErrorCodeExtended;
                    }
                    break;
                // Unlike the known indexes, this branch does not clear resultCodeExtended before
                // setting resultCode.
                default:
                    resultCode = OposResultCode.E_NOEXIST;
                    return ("[Error]");
            }
            return returnString;
        }

        /// <summary>
        /// No string property can be set: every call ends with ResultCode set to E_NOEXIST,
        /// whatever the index, and the value is ignored.
        /// </summary>
        public void SetPropertyString(int PropIndex, string String)
        {
            clearErrorCodes();
            resultCode = OposResultCode.E_NOEXIST;
        }
    }
}
