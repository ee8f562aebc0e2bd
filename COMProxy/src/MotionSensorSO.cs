/*
 * Exposes a motion sensor to COM callers by forwarding OPOS-style calls to a service object
 * reached through .NET Remoting. The constructor picks a channel: IPC when the remoting assembly
 * has an IpcChannel type, TCP when AIP_OPOS_FORCE_TCP is ON or no such type exists. It then
 * registers the channel, activates the remote MotionSensor, sponsors its lease and hooks its
 * status and DirectIO events through wrapper objects. OpenService stores the COM callback object
 * that event delivery depends on and opens the device; CloseService unhooks the events and drops
 * the proxy. Most entry points clear resultCode and resultCodeExtended, copy
 * PointOfServiceException codes into them and return an integer that the COM side can read back
 * through GetPropertyNumber.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using ibm.pos.serviceobjects;
using ibm.pos.serviceobjects.constants;
using ibm.pos.serviceobjects.exceptions;
using System.Runtime.Remoting;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Reflection;

namespace COMProxy
{
    using System.Diagnostics;
    using ibm.pos.serviceobjects.events;

    /// <summary>
    /// COM-creatable service object for one motion sensor. It holds the remoting proxy, the error
    /// state of the latest call, and the event plumbing back to the COM caller.
    /// </summary>
    [ProgId("IBM.SDIMotionSensorSO")]
    public class MotionSensorSO : IMotionSensor
    {
        /// <summary>
        /// COM callback object passed to OpenService; every queued status or DirectIO event is
        /// addressed to it, so it must be set before the remote side raises events.
        /// </summary>
        private object coInterface;
        /// <summary>
        /// Proxy to the service object activated in the constructor; CloseService sets it to null.
        /// </summary>
        private ibm.pos.serviceobjects.MotionSensor remoteableService;
        /// <summary>
        /// Outcome of the latest call, reset by clearErrorCodes and filled from
        /// PointOfServiceException.ErrorCode; the COM side reads it through GetPropertyNumber's
        /// result-code index.
        /// </summary>
        private int resultCode;
        /// <summary>
        /// Companion to resultCode, filled from ErrorCodeExtended and read through the extended
        /// result-code index.
        /// </summary>
        private int resultCodeExtended;
        /// <summary>
        /// Value reported by GetOpenResult: success after a successful OpenService, 450 after a
        /// failed one, and the int default 0 before any OpenService.
        /// </summary>
        private int openResult;
        /// <summary>
        /// Translates strings between the COM caller's form and the remote service's form, as
        /// selected by the BinaryConversion property; OpenService also gives it the device name.
        /// </summary>
        private BinaryConverter binaryConverter;
        /// <summary>
        /// Keeps the remote object's lease renewed; CloseService unregisters and closes it.
        /// </summary>
        private System.Runtime.Remoting.Lifetime.ClientSponsor sponsor;
        /// <summary>
        /// Freeze request from the COM layer via COFreezeEvents; there it is OR-ed with
        /// freezeEvents before being pushed to the remote service.
        /// </summary>
        private bool coFreezeEvents;
        /// <summary>
        /// Freeze request from the application, set through SetPropertyNumber.
        /// </summary>
        private bool freezeEvents;
        /// <summary>
        /// True only after OpenService succeeds; CloseService clears it, and the finalizer checks
        /// it so that close runs only for an opened device.
        /// </summary>
        private bool opened;
        private TraceLogger traceLogger;
        /// <summary>
        /// Either an IpcChannel created by reflection or a TcpChannel, depending on the branch the
        /// constructor takes.
        /// </summary>
        private IChannel theChannel;
    	/// <summary>
    	/// Current process; its Id is sent with the device name in the remote open call.
    	/// </summary>
    	private Process OPOSAppProcess;
        /// <summary>
        /// Receives the remote statusUpdateEvents and hands them to onStatusUpdate through its
        /// local delegate; it is kept in a field so CloseService can detach both ends.
        /// </summary>
        private StatusUpdateEventWrapper statusUpdateEventWrapper;
        /// <summary>
        /// Same role as statusUpdateEventWrapper, for DirectIO events ending in onDirectIO.
        /// </summary>
        private DirectIOEventWrapper directIOEventWrapper;

        /// <summary>
        /// Number stamped on each queued event. It is incremented before use, so the first event
        /// carries 1; in the default unchecked context it wraps to 0 after 4294967295.
        /// </summary>
        public uint SequenceNumber { get; set; }
        /// <summary>
        /// Created by whichever event handler runs first, then shared by both handlers so status
        /// and DirectIO events sit in one queue.
        /// </summary>
        private GenericEventsQueue eventsQueue = null;

        /// <summary>
        /// Builds the whole remoting connection in order: channel choice, registration, activation
        /// of the remote MotionSensor, lease sponsorship, event subscription. If reading the
        /// current process throws, the constructor returns at once, leaving binaryConverter,
        /// theChannel and remoteableService unset.
        /// </summary>
        public MotionSensorSO()
        {
            traceLogger = new TraceLogger();
            // Tracing starts under a generic class name with no device name; OpenService
            // initializes it again with the caller's class and device names.
            traceLogger.InitializeTrace("MotionSensor", string.Empty);
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                    "MotionSensorSO", "Remoting Started ...");

            opened = false;

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, ToString(), "Get Current Process:");
                // Kept for its Id, which OpenService passes to the remote open call.
                OPOSAppProcess = System.Diagnostics.Process.GetCurrentProcess();
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, ToString(), "Current Process: " + OPOSAppProcess.Id.ToString());
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, ToString(), "Exception: " + e.Message);
                return;
            }

            this.binaryConverter = new BinaryConverter(traceLogger);

            ObjectHandle objhandler;
            var serverprovider = new BinaryServerFormatterSinkProvider();
            // The Full filter level lets the server sink deserialize the delegates and object
            // references that event callbacks carry across the channel.
            serverprovider.TypeFilterLevel = TypeFilterLevel.Full;
            var clientprovider = new BinaryClientFormatterSinkProvider();
            // Property table shared by both branches. The IPC branch passes typeFilterLevel as the
            // string "Full" and the TCP branch as the enum value.
            var prop = new Hashtable();
            // One activation attribute that carries the server URL; whichever channel branch runs
            // fills it.
            var attr = new System.Runtime.Remoting.Activation.UrlAttribute[1];

            bool foundIPC = false;

            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                    "MotionSensorSO", "Remoting is choosing channel ...");

            int i;
            string forceTCP = System.Environment.GetEnvironmentVariable("AIP_OPOS_FORCE_TCP");
            // The comparison ignores case, so "on" also forces TCP; an unset variable or any other
            // value goes on to look for IPC.
            if ((forceTCP != null) && (String.Compare(forceTCP, "ON", true) == 0))
            {
                // Leaving foundIPC false sends control to the TCP block below.
                foundIPC = false;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                        "MotionSensorSO", "AIP_OPOS_FORCE_TCP is ON");
                    System.Console.WriteLine("AIP_OPOS_FORCE_TCP is ON");
                }
            }
            else
            {
                // IpcChannel is not referenced directly. Instead, the types of the assembly
                // holding TcpChannel are scanned by name, so a runtime without IpcChannel simply
                // ends up on the TCP path.
                Type[] allTypes = typeof(TcpChannel).Assembly.GetTypes();
                for (i = 0; i < allTypes.Length; i++)
                {
                    if (allTypes[i].Name.Equals("IpcChannel"))
                    {
                        foundIPC = true;
                        // A fresh GUID as portName gives each instance its own IPC port name, so
                        // proxies created in separate processes on one machine don't share a port.
                        Guid g = Guid.NewGuid();
                        string sConnName = g.ToString();

                        // Unlike portName, this channel name is fixed, so a second instance in the
                        // same AppDomain cannot register it again; that RemotingException is
                        // caught after RegisterChannel.
                        prop["name"] = "POSServiceChannel";
                        prop["portName"] = sConnName;
                        prop["typeFilterLevel"] = "Full";
                        // authorizedGroup sets which accounts may connect to this channel's server
                        // side, the side that receives the remote event callbacks; the value is
                        // logged below.
                        prop["authorizedGroup"] = SID.getRegionalEveryoneFromSID();
                        object[] args = { prop, clientprovider, serverprovider };
                        // Activator picks the IpcChannel constructor that takes a property
                        // dictionary, a client sink provider and a server sink provider, matching
                        // args.
                        theChannel =
                            (IChannel)Activator.CreateInstance(allTypes[i], args);

                        // Server endpoint for the IPC path; activation below uses it.
                        attr[0] = new System.Runtime.Remoting.Activation.UrlAttribute("ipc://POSService/IBMPOSServices");
                        if (traceLogger.isActive())
                        {
                            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                                "MotionSensorSO", "authorizedGroup = " + prop["authorizedGroup"]);
                        }
                        // Stops at the first type named IpcChannel.
                        break;
                    }
                }
            }

            // Reached when TCP was forced or the scan found no IpcChannel type.
            if (!foundIPC)
            {
                // create a TCP channel and register it
                prop["port"] = 0;                // auto assign
                // Refuses connections from other machines, while port 0 lets the system pick a
                // free local port for incoming callbacks.
                prop["rejectRemoteRequests"] = true;
                // A new GUID each time, unlike the fixed IPC name, so the TCP registration does
                // not collide with a channel registered earlier.
                Guid g = Guid.NewGuid();
                string sConnName = g.ToString(); // any ole name will do
                prop["name"] = sConnName;        // no conflicts allowed
                prop["typeFilterLevel"] = TypeFilterLevel.Full;
                theChannel =
                    new TcpChannel(prop, clientprovider, serverprovider);

                // The TCP path always targets the loopback address on the fixed port 8051.
                attr[0] = new System.Runtime.Remoting.Activation.UrlAttribute("tcp://127.0.0.1:8051/IBMPOSServices");
            }
            if (traceLogger.isActive())
            {
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                    "MotionSensorSO", "IPCFound = " + foundIPC);
            }

            try
            {
                // The false argument turns off the channel's ensureSecurity option.
                ChannelServices.RegisterChannel(theChannel, false);
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                        "MotionSensorSO", "Channel " + theChannel.ChannelName +
                        " has been registered");
                }
            }
            catch (System.Runtime.Remoting.RemotingException)
            {
                // Reached when a channel with the same name is already registered, as happens with
                // the fixed IPC name; construction carries on with the channels already
                // registered.
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                        "MotionSensorSO", "Channel " + theChannel.ChannelName +
                        " was already registered");
                }
            }

            if (traceLogger.isActive())
            {
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                    "MotionSensorSO", "Number of Registered Channels = " +
                    ChannelServices.RegisteredChannels.Length);
            }
            // Only writes the registered channels to the trace; nothing here chooses among them.
            IChannel[] regChannels = ChannelServices.RegisteredChannels;
            foreach (IChannel ch in regChannels)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                        "MotionSensorSO", "Channel Name: " + ch.ChannelName);
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                        "MotionSensorSO", "Channel Priority: " + ch.ChannelPriority);
                }
            }

            Type t = typeof(ibm.pos.serviceobjects.MotionSensor);
            Assembly soAssembly = Assembly.GetAssembly(t);
            // Activation by assembly name and type name with the UrlAttribute creates the
            // MotionSensor at the server URL chosen above. It returns a handle, and Unwrap turns
            // it into the transparent proxy that every forwarding method calls.
            objhandler =
                 Activator.CreateInstance(soAssembly.ToString(), t.ToString(), attr);
            remoteableService =
                 (ibm.pos.serviceobjects.MotionSensor)objhandler.Unwrap();

            System.Runtime.Remoting.Lifetime.ILease lease =
                (System.Runtime.Remoting.Lifetime.ILease)remoteableService.GetLifetimeService();
            // Once registered, the sponsor renews the remote lease by one second each time the
            // lease manager asks it. The proxy therefore stays alive until CloseService
            // unregisters the sponsor.
            sponsor = new System.Runtime.Remoting.Lifetime.ClientSponsor(new System.TimeSpan(0, 0, 1));
            sponsor.Register(remoteableService);

            // The remote event is given a delegate to the wrapper, not to this class. The
            // wrapper's local delegate then leads to onStatusUpdate.
            statusUpdateEventWrapper = new StatusUpdateEventWrapper();
            statusUpdateEventWrapper.LocalStatusUpdateDelegate += new StatusUpdateEvent(onStatusUpdate);
            remoteableService.statusUpdateEvents +=
                new StatusUpdateEvent(statusUpdateEventWrapper.LocallyHandleStatusUpdate);

            // Same routing for DirectIO events, ending in onDirectIO.
            directIOEventWrapper = new DirectIOEventWrapper();
            directIOEventWrapper.LocalDirectIODelegate += new DirectIOEvent(onDirectIO);
            remoteableService.directIOEvents +=
                new DirectIOEvent(directIOEventWrapper.LocallyHandleDirectIO);

            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                    "MotionSensorSO", "Remoting completed.");

            // Releases the trace listener at the end of construction; OpenService initializes
            // tracing again before it writes.
            traceLogger.ReleaseListener();
        }

        /// <summary>
        /// Closes the remote device only if OpenService succeeded and CloseService has not cleared
        /// opened. Exceptions are swallowed, because an exception escaping a finalizer would end
        /// the process.
        /// </summary>
        ~MotionSensorSO()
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
		/// Turns a remote status update into a queued event for the COM callback object. The status
		/// becomes the only parameter, SequenceNumber is advanced, and an item named SOStatusUpdate
		/// is added to the shared queue. coInterface must already be set by OpenService, since its
		/// GetType call is the first step.
		/// </summary>
		private void onStatusUpdate(object o, StatusUpdateEventArgs arg) 
		{
		    Type co_type = coInterface.GetType();
	
		    // Array of length one; its placeholder is replaced by the status below.
		    object[] parms = new object[] {new object()};
			if (traceLogger.isActive())
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onStatusUpdate", " - Entry");
            parms[0] = arg.Status;
            String logMsg = "Status = " + parms[0].ToString();
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onStatusUpdate", logMsg);
			SequenceNumber++;
			if (eventsQueue == null)
				eventsQueue = new GenericEventsQueue();
			// The queued item carries the trace logger, sequence number, event name, target object
			// and parameters; delivery to coInterface happens outside this method.
			eventsQueue.Add(new SendEventToMCS(traceLogger, SequenceNumber, "SOStatusUpdate", coInterface, parms));
			if (traceLogger.isActive())
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onStatusUpdate", " - Exit");
		}

        /// <summary>
        /// DirectIO counterpart of onStatusUpdate, with three parameters: the event number, the
        /// data value and the blob converted for COM. A null blob becomes an empty string, so for
        /// example an event without a blob queues {EventNumber, Data, ""}. Otherwise the blob's
        /// text is turned into bytes and passed through binaryConverter.Encode, so the caller gets
        /// the form selected by BinaryConversion.
        /// </summary>
        private void onDirectIO(object o, DirectIOEventArgs arg)
        {
            Type co_type = coInterface.GetType();
            object[] parms = new object[] { new object(), new object(), new object() };
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onDirectIO", " - Entry");
            parms[0] = arg.EventNumber;
            parms[1] = arg.Data;
            if (arg.Blob == null)
            {
                parms[2] = string.Empty;
            }
            else
            {
                // The blob is cast to string and mapped to bytes with Encoding.Default, the
                // system's ANSI code page; the same mapping is used on DirectIO's output string.
                var bytes = System.Text.Encoding.Default.GetBytes((string)(arg.Blob));
                parms[2] = binaryConverter.Encode(bytes);
            }
            String logMsg = "EventNumber = " + parms[0].ToString();
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onDirectIO", logMsg);
            logMsg = "Data = " + parms[1].ToString();
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onDirectIO", logMsg);
            logMsg = "String = " + parms[2].ToString();
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onDirectIO", logMsg);
            SequenceNumber++;
            if (eventsQueue == null)
                eventsQueue = new GenericEventsQueue();
            // Same counter and queue as status events, so both kinds share one numbering; a status
            // event followed by a DirectIO event gets 1 and then 2.
            eventsQueue.Add(new SendEventToMCS(traceLogger, SequenceNumber, "SODirectIO", coInterface, parms));
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                    "onDirectIO", string.Format(" - Exit - Sequence:{0}", SequenceNumber));
        }

        /// <summary>
        /// Forwards retrieveStatistics, which fills arg1 by ref. A false return means failure, and
        /// the resultCode the remote side wrote becomes the return value; a PointOfServiceException
        /// has its codes copied instead. Other exception types are not caught here and reach the
        /// caller.
        /// </summary>
        public int RetrieveStatistics(ref string arg1)
        {
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "RetrieveStatistics", "(arg1) - Entry");
            // Each forwarding method starts from success; only an exception, or here a false
            // return, changes the code returned.
            const int METHOD_SUCCESS = OPOS_Constants.OPOS_SUCCESS;
            int methodResultCode = METHOD_SUCCESS;
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "RetrieveStatistics", "Calling remotableService.retrieveStatistics()");
        
                // resultCode and resultCodeExtended go by ref, so the remote side writes the
                // failure codes straight into the fields read by GetPropertyNumber.
                if (!remoteableService.retrieveStatistics(ref arg1, ref resultCode, ref resultCodeExtended))
                {
                    methodResultCode = resultCode;
                }
            }
            catch (PointOfServiceException e)
            {
                methodResultCode = e.ErrorCode;
                resultCode = methodResultCode;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "RetrieveStatistics", "POSException calling remotableService.retrieveStatistics(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }

            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "RetrieveStatistics", "(" + arg1 + ") - returning " + methodResultCode);
            return methodResultCode;
        }

        /// <summary>
        /// Opens the device on the remote service and records the COM callback object. A clean
        /// return sets openResult to success and opened to true. A PointOfServiceException returns
        /// its ErrorCode and any other exception returns OPOS_E_FAILURE; both leave opened false
        /// and openResult at 450. The converter receives the device name whatever the outcome.
        /// </summary>
        public int OpenService(string DeviceClass,
                               string DeviceName,
                               [MarshalAs(UnmanagedType.IDispatch)] object COInterface)
        {
            // Tracing is rebuilt with the caller's names, replacing the constructor's generic
            // setup; the entry trace then calls COInterface.ToString, which needs a non-null
            // COInterface when tracing is active.
            traceLogger.InitializeTrace(DeviceClass, DeviceName);
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "OpenService",
                    "(" +
                    DeviceClass + ", " +
                    DeviceName + ", " +
                    COInterface.ToString() +
                    ") - Entry");

            // Stored before the open call, so events the remote side raises from then on have a
            // target for their queued items.
            this.coInterface = COInterface;

            const int METHOD_SUCCESS = OPOS_Constants.OPOS_SUCCESS;
            int methodResultCode = METHOD_SUCCESS;
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "OpenService", "Calling remotableService.open()");

                // The device name goes with this process's Id, read in the constructor.
                remoteableService.open(DeviceName, OPOSAppProcess.Id);
            }
            catch (PointOfServiceException e)
            {
                methodResultCode = e.ErrorCode;
                resultCode = methodResultCode;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "OpenService", "POSException calling remotableService.open(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "OpenService", String.Format(
                        "Exception Type: {0} calling remotableService.open(), msg  = {1}",
                        e.GetType(), e.Message));
                methodResultCode = OPOS_Constants.OPOS_E_FAILURE;
            }

            // Only an untouched methodResultCode counts as opened; for example, open throwing a
            // PointOfServiceException returns that exception's code while GetOpenResult reports
            // 450.
            switch (methodResultCode)
            {
                case METHOD_SUCCESS:
                    openResult = METHOD_SUCCESS;
                    opened = true;
                    break;
                default:
                    openResult = 450;
                    break;
            }

            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "OpenService", "binaryConverter.setDeviceName(" + DeviceName + ")");
            // Runs after both outcomes, so the converter knows the device name even when open
            // failed.
            binaryConverter.setDeviceName(DeviceName);
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "OpenService",
                    "(" +
                    DeviceClass + ", " +
                    DeviceName + ", " +
                    COInterface.ToString() +
                    ") - returning " + methodResultCode);
            return methodResultCode;
        }

        /// <summary>
        /// Closes the remote device and takes apart what the constructor wired. Only
        /// PointOfServiceException from close is caught, and teardown continues after it: handlers
        /// are removed at both ends, the sponsor is unregistered and closed, and the proxy is
        /// dropped. On a second call every guarded step is skipped and success is returned. The
        /// registered channel is not touched.
        /// </summary>
        public int CloseService()
        {
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                                  "CloseService", "() - Entry");

            const int METHOD_SUCCESS = OPOS_Constants.OPOS_SUCCESS;
            int methodResultCode = METHOD_SUCCESS;
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CloseService", "remoteableService = " + remoteableService);

                // A previous CloseService leaves this null, so close is not sent twice.
                if (remoteableService != null)
                {
                    if (traceLogger.isActive())
                        traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CloseService", "Calling remotableService.close()");
                    remoteableService.close();
                }
            }
            catch (PointOfServiceException e)
            {
                methodResultCode = e.ErrorCode;
                resultCode = methodResultCode;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "CloseService", "POSException calling remotableService.close(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            // A new delegate can remove the one added in the constructor because delegate equality
            // compares target and method.
            if (remoteableService != null)
                remoteableService.statusUpdateEvents -=
                    new StatusUpdateEvent(statusUpdateEventWrapper.LocallyHandleStatusUpdate);
            // The null check lets a repeated CloseService pass after the wrapper was cleared.
            if (statusUpdateEventWrapper != null)
                statusUpdateEventWrapper.LocalStatusUpdateDelegate -=
                    new StatusUpdateEvent(this.onStatusUpdate);
            statusUpdateEventWrapper = null;

            if (remoteableService != null)
                remoteableService.directIOEvents -= new DirectIOEvent(directIOEventWrapper.LocallyHandleDirectIO);
            if (directIOEventWrapper != null)
                directIOEventWrapper.LocalDirectIODelegate -= new DirectIOEvent(onDirectIO);
            directIOEventWrapper = null;

            // opened is cleared only on this path, that is, when both the sponsor and the proxy
            // still exist.
            if (sponsor != null)
            {
                if (remoteableService != null)
                {
                    opened = false;
                    sponsor.Unregister(remoteableService);
                }
                sponsor.Close();
                sponsor = null;
            }

            if (remoteableService != null)
                remoteableService = null;

            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                                  "CloseService", "() - returning " + methodResultCode);
            return methodResultCode;
        }

        /// <summary>
        /// The remote signature takes ref int[], so arg2 travels in a one-element array, and arg1
        /// is decoded through binaryConverter inside the try. A PointOfServiceException has its
        /// codes copied. Any other exception, including one from decoding, gives OPOS_E_FAILURE in
        /// both resultCode and the return value. arg1 must not be null, because its ToString runs
        /// in the entry trace before the try.
        /// </summary>
        public int CompareFirmwareVersion(string arg1, ref int arg2)
        {
            // keep consistency in service object, so move to arrays
            var arg2Array = new int[] { arg2 };
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                "CompareFirmwareVersion", "(" +
                arg1.ToString() + ", " +
                arg2.ToString() +
                ") - Entry");
            const int METHOD_SUCCESS = OPOS_Constants.OPOS_SUCCESS;
            int methodResultCode = METHOD_SUCCESS;
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)", "Calling remotableService.compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)");
                // The decode happens inside the try, so a non-POS decode exception becomes
                // OPOS_E_FAILURE instead of escaping.
                remoteableService.compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array);
            }
            catch (PointOfServiceException e)
            {
                methodResultCode = e.ErrorCode;
                resultCode = methodResultCode;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)", "POSException calling remotableService.compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)", "COM Exception e.Message " + e.Message +
                        " e.StackTrace " + e.StackTrace);
                methodResultCode = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = methodResultCode;
            }
            // arg2 receives whatever element 0 holds once the call has returned or thrown.
            arg2 = arg2Array[0];
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                "CompareFirmwareVersion", "(" +
                arg1.ToString() + ", " +
                arg2.ToString() + ") - Returning " +
                methodResultCode);
            return methodResultCode;
        }

        /// <summary>
        /// Forwards release to the remote device. Only PointOfServiceException is turned into
        /// result codes; other exceptions reach the caller.
        /// </summary>
        public int ReleaseDevice()
        {
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ReleaseDevice", "() - Entry");

            const int METHOD_SUCCESS = OPOS_Constants.OPOS_SUCCESS;
            int methodResultCode = METHOD_SUCCESS;
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ReleaseDevice", "Calling remotableService.release()");
                remoteableService.release();
            }
            catch (PointOfServiceException e)
            {
                methodResultCode = e.ErrorCode;
                resultCode = methodResultCode;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ReleaseDevice", "POSException calling remotableService.release(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ReleaseDevice", "() - returning " + methodResultCode);
            return methodResultCode;
        }

        /// <summary>
        /// Decodes arg1 through binaryConverter and forwards it, with the same two-level exception
        /// mapping as CompareFirmwareVersion; a null arg1 fails in the entry trace before the try.
        /// </summary>
        public int UpdateStatistics(string arg1)
        {
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                "UpdateStatistics", "(" + arg1.ToString() + ") - Entry");

            const int METHOD_SUCCESS = OPOS_Constants.OPOS_SUCCESS;
            int methodResultCode = METHOD_SUCCESS;
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "updateStatistics(binaryConverter.DecodeToString(arg1))", "Calling remotableService.updateStatistics(binaryConverter.DecodeToString(arg1))");
                remoteableService.updateStatistics(binaryConverter.DecodeToString(arg1));
            }
            catch (PointOfServiceException e)
            {
                methodResultCode = e.ErrorCode;
                resultCode = methodResultCode;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "updateStatistics(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.updateStatistics(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "updateStatistics(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message +
                        " e.StackTrace " + e.StackTrace);
                methodResultCode = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = methodResultCode;
            }
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                "UpdateStatistics", "(" + arg1.ToString() + ") - Returning " +
                methodResultCode);
            return methodResultCode;
        }

        /// <summary>
        /// Command passes unchanged, Data travels in a one-element array, and directIOString is
        /// decoded for the remote call and encoded again on the way back. Unlike the other decoding
        /// methods, decoding here runs before the try. A decode exception therefore reaches the
        /// caller instead of becoming OPOS_E_FAILURE.
        /// </summary>
        public int DirectIO(int Command, ref int Data, ref string directIOString)
        {
            // decode the input string
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DirectIO", "DirectIO entry - directIOString = " + directIOString);

            // keep consistency in service object, so move to arrays
            var dataArray = new int[] { Data };

            // Typed as object so it can be passed as a ref object; the remote side may replace it
            // or set it to null.
            object decodedString = binaryConverter.DecodeToString(directIOString);
            const int METHOD_SUCCESS = OPOS_Constants.OPOS_SUCCESS;
            int methodResultCode = METHOD_SUCCESS;

            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "directIO(Command, ref dataArray, ref decodedString)", "Calling remotableService.directIO(Command, ref dataArray, ref decodedString)");
                // Through ref, the remote call may change both the array element and the string
                // object.
                remoteableService.directIO(Command, ref dataArray, ref decodedString);
            }
            catch (PointOfServiceException e)
            {
                methodResultCode = e.ErrorCode;
                resultCode = methodResultCode;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "directIO(Command, ref dataArray, ref decodedString)", "POSException calling remotableService.directIO(Command, ref dataArray, ref decodedString), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "directIO(Command, ref dataArray, ref decodedString)", "COM Exception e.Message " + e.Message +
                        " e.StackTrace " + e.StackTrace);
                methodResultCode = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = methodResultCode;
            }

            // A null string from the remote side comes back to the caller as null, without
            // encoding.
            if (decodedString == null)
                directIOString = null;
            else
            {
                String s = (String)decodedString;
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DirectIO(Command, Data, decodedString)", "directIOString BEFORE binaryConverter.Encode=" + s);
                // Reverses the input decode: the text becomes ANSI bytes, which the converter
                // turns into the caller's form according to BinaryConversion.
                var encodedBytes = System.Text.Encoding.Default.GetBytes(s);
                directIOString = binaryConverter.Encode(encodedBytes);
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DirectIO(Command, Data, decodedString)", "directIOString AFTER binaryConverter.Encode=" + directIOString);
            }

            // unpack the data array
            Data = dataArray[0];
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                    "DirectIO(Command, Data, decodedString)", "Data=" + Data);

            return methodResultCode;
        }

        /// <summary>
        /// Forwards checkHealth with the caller's level; the resulting text is read later through
        /// GetPropertyString's check-health index. SetPropertyNumber also calls this with level 1
        /// before it changes BinaryConversion. arg1 is an int, so the unconditional entry trace
        /// cannot fail on null.
        /// </summary>
        public int CheckHealth(int arg1)
        {
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                "CheckHealth", "(" + arg1.ToString() + ") - Entry");
            const int METHOD_SUCCESS = OPOS_Constants.OPOS_SUCCESS;
            int methodResultCode = METHOD_SUCCESS;
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "checkHealth(arg1)", "Calling remotableService.checkHealth(arg1)");
                remoteableService.checkHealth(arg1);
            }
            catch (PointOfServiceException e)
            {
                methodResultCode = e.ErrorCode;
                resultCode = methodResultCode;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "checkHealth(arg1)", "POSException calling remotableService.checkHealth(arg1), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "checkHealth(arg1)", "COM Exception e.Message " + e.Message +
                        " e.StackTrace " + e.StackTrace);
                methodResultCode = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = methodResultCode;
            }
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                "CheckHealth", "(" + arg1.ToString() + ") - Returning " +
                methodResultCode);
            return methodResultCode;
        }

        /// <summary>
        /// Forwards claim with the timeout unchanged. Only PointOfServiceException is translated
        /// into result codes, so other exceptions reach the caller.
        /// </summary>
        public int ClaimDevice(int timeout)
        {
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                    "ClaimDevice", "(" + timeout.ToString() + ") - Entry");

            const int METHOD_SUCCESS = OPOS_Constants.OPOS_SUCCESS;
            int methodResultCode = METHOD_SUCCESS;
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ClaimDevice", "Calling remotableService.claim()");
                remoteableService.claim(timeout);
            }
            catch (PointOfServiceException e)
            {
                methodResultCode = e.ErrorCode;
                resultCode = methodResultCode;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ClaimDevice", "POSException calling remotableService.claim(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                    "ClaimDevice", "(" + timeout.ToString() + ") - returning " +
                    methodResultCode);
            return methodResultCode;
        }

        /// <summary>
        /// Forwards waitForMotion with the caller's value and returns only when the remote call
        /// returns or throws. Exceptions are mapped as in CheckHealth.
        /// </summary>
        public int WaitForMotion(int arg1)
        {
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                "WaitForMotion", "(" + arg1.ToString() + ") - Entry");

            const int METHOD_SUCCESS = OPOS_Constants.OPOS_SUCCESS;
            int methodResultCode = METHOD_SUCCESS;
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "waitForMotion(arg1)", "Calling remotableService.waitForMotion(arg1)");
                remoteableService.waitForMotion(arg1);
            }
            catch (PointOfServiceException e)
            {
                methodResultCode = e.ErrorCode;
                resultCode = methodResultCode;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "waitForMotion(arg1)", "POSException calling remotableService.waitForMotion(arg1), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "waitForMotion(arg1)", "COM Exception e.Message " + e.Message +
                        " e.StackTrace " + e.StackTrace);
                methodResultCode = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = methodResultCode;
            }
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                "WaitForMotion", "(" + arg1.ToString() + ") - Returning " +
                methodResultCode);
            return methodResultCode;
        }

        /// <summary>
        /// Decodes arg1 and forwards resetStatistics, with the same mapping as UpdateStatistics; a
        /// null arg1 fails at the entry trace.
        /// </summary>
        public int ResetStatistics(string arg1)
        {
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ResetStatistics", "(" + arg1.ToString() + ") - Entry");

            const int METHOD_SUCCESS = OPOS_Constants.OPOS_SUCCESS;
            int methodResultCode = METHOD_SUCCESS;
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "resetStatistics(binaryConverter.DecodeToString(arg1))", "Calling remotableService.resetStatistics(binaryConverter.DecodeToString(arg1))");
                remoteableService.resetStatistics(binaryConverter.DecodeToString(arg1));
            }
            catch (PointOfServiceException e)
            {
                methodResultCode = e.ErrorCode;
                resultCode = methodResultCode;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "resetStatistics(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.resetStatistics(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "resetStatistics(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message +
                        " e.StackTrace " + e.StackTrace);
                methodResultCode = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = methodResultCode;
            }
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ResetStatistics",
                "(" + arg1.ToString() + ") - Returning " + methodResultCode);
            return methodResultCode;
        }

        /// <summary>
        /// Decodes arg1 and forwards updateFirmware, with the same mapping as UpdateStatistics.
        /// </summary>
        public int UpdateFirmware(string arg1)
        {
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "UpdateFirmware", "(" + arg1.ToString() + ") - Entry");

            const int METHOD_SUCCESS = OPOS_Constants.OPOS_SUCCESS;
            int methodResultCode = METHOD_SUCCESS;
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "updateFirmware(binaryConverter.DecodeToString(arg1))", "Calling remotableService.updateFirmware(binaryConverter.DecodeToString(arg1))");
                remoteableService.updateFirmware(binaryConverter.DecodeToString(arg1));
            }
            catch (PointOfServiceException e)
            {
                methodResultCode = e.ErrorCode;
                resultCode = methodResultCode;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "updateFirmware(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.updateFirmware(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "updateFirmware(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message +
                        " e.StackTrace " + e.StackTrace);
                methodResultCode = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = methodResultCode;
            }
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                "UpdateFirmware", "(" + arg1.ToString() + ") - Returning " +
                methodResultCode);
            return methodResultCode;
        }

        /// <summary>
        /// Records the COM layer's freeze flag and pushes the OR of it and the application's
        /// freezeEvents to the remote service. Events stay frozen while either side asks: Freeze
        /// false with freezeEvents true still writes true. It always returns success; an exception
        /// from the remote setter is not caught.
        /// </summary>
        public int COFreezeEvents(bool Freeze)
        {
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                    "COFreezeEvents", "(" + Freeze.ToString() + ")");

            coFreezeEvents = Freeze;
            remoteableService.FreezeEvents = coFreezeEvents || freezeEvents;

            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                    "COFreezeEvents", String.Format("opened = {0}", opened));
            return OPOS_Constants.OPOS_SUCCESS;
        }

        /// <summary>
        /// Returns the openResult stored by OpenService without touching the result fields.
        /// </summary>
        public int GetOpenResult()
        {
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                    "GetOpenResult", "Returning = " + openResult);
            return openResult;
        }

        /// <summary>
        /// Called at the start of most entry points, so the result fields describe only the latest
        /// operation.
        /// </summary>
        private void clearErrorCodes()
        {
            resultCode = OPOS_Constants.OPOS_SUCCESS;
            resultCodeExtended = 0;
        }
        /// <summary>
        /// Maps numeric property indexes to values. Remote booleans come back as 1 or 0. When a
        /// remote read throws PointOfServiceException, the method returns 0 and stores the
        /// exception's codes. An unknown index sets resultCode to 106 and returns 0.
        /// </summary>
        public int GetPropertyNumber(int PropIndex)
        {
            // The two result-code indexes skip the clear, so a caller can read the outcome of its
            // previous call. For example, after ClaimDevice fails with code c, reading RESULT_CODE
            // gives c, whereas reading STATE first would have reset it to success.
            if (PropIndex != (int)OPOS_MotionSensor.OPOS_PROP_RESULT_CODE &&
                PropIndex != (int)OPOS_MotionSensor.OPOS_PROP_RESULT_CODE_EXTENDED)
                clearErrorCodes();

            // Casting an undefined index to the enum is harmless here; ToString then prints the
            // number.
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                    "GetPropertyNumber", "(" +
                    PropIndex.ToString() + " - " +
                    ((OPOS_MotionSensor)PropIndex).ToString() +
                    ") - Entry");

            switch (PropIndex)
            {
                case (int)OPOS_MotionSensor.OPOS_PROP_RESULT_CODE:
                    return resultCode;

                case (int)OPOS_MotionSensor.OPOS_PROP_RESULT_CODE_EXTENDED:
                    return resultCodeExtended;

                case (int)OPOS_MotionSensor.OPOS_SPTR_PROP_BINARY_CONVERSION:
                    // Held locally by the converter, not on the remote service.
                    return (int)binaryConverter.BinaryConversion;

                case (int)OPOS_MotionSensor.OPOS_SPTR_PROP_TIMEOUT:
                    int Timeout;

                    try
                    {
                        // Read live from the remote service each time; on PointOfServiceException
                        // the value is 0 and the codes go to the result fields.
                        Timeout = remoteableService.Timeout;
                    }
                    catch (PointOfServiceException e)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Timeout", "POSException calling remotableService.Timeout(), ErrorCode = " +
                                e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                        Timeout = 0;
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                    }

                    return Timeout;

                case (int)OPOS_MotionSensor.OPOS_SPTR_PROP_FREEZE_EVENTS:
                    int FreezeEvents;

                    try
                    {
                        // Reports the remote flag. After COFreezeEvents this is the OR of both
                        // freeze requests, not freezeEvents alone.
                        if (remoteableService.FreezeEvents)
                        {
                            FreezeEvents = 1;
                        }
                        else
                        {
                            FreezeEvents = 0;
                        }
                    }
                    catch (PointOfServiceException e)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "FreezeEvents", "POSException calling remotableService.FreezeEvents(), ErrorCode = " +
                                e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                        FreezeEvents = 0;
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                    }

                    return FreezeEvents;

                case (int)OPOS_MotionSensor.OPOS_SPTR_PROP_STATE:
                    int State;

                    try
                    {
                        // The remote state integer is passed through unchanged.
                        State = remoteableService.State;
                    }
                    catch (PointOfServiceException e)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "State", "POSException calling remotableService.State(), ErrorCode = " +
                                e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                        State = 0;
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                    }

                    return State;

                case (int)OPOS_MotionSensor.OPOS_SPTR_PROP_CLAIMED:
                    int Claimed;

                    try
                    {
                        // Booleans here and below are mapped to 1 or 0; after a failed read, 0 can
                        // be told apart from a real false only by reading resultCode next.
                        if (remoteableService.Claimed)
                        {
                            Claimed = 1;
                        }
                        else
                        {
                            Claimed = 0;
                        }
                    }
                    catch (PointOfServiceException e)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Claimed", "POSException calling remotableService.Claimed(), ErrorCode = " +
                                e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                        Claimed = 0;
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                    }

                    return Claimed;

                case (int)OPOS_MotionSensor.OPOS_SPTR_PROP_SERVICE_VERSION:
                    int deviceServiceVersion;

                    try
                    {
                        // The version integer comes straight from the remote service; no
                        // conversion happens here.
                        deviceServiceVersion = remoteableService.DeviceServiceVersion;
                    }
                    catch (PointOfServiceException e)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DeviceServiceVersion", "POSException calling remotableService.DeviceServiceVersion(), ErrorCode = " +
                                e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                        deviceServiceVersion = 0;
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                    }

                    return deviceServiceVersion;

                case (int)OPOS_MotionSensor.OPOS_SPTR_PROP_POWER_NOTIFY:
                    int power_notify;

                    try
                    {
                        power_notify = remoteableService.PowerNotify;
                    }
                    catch (PointOfServiceException e)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PowerNotify", "POSException calling remotableService.PowerNotify(), ErrorCode = " +
                                e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                        power_notify = 0;
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                    }

                    return power_notify;

                case (int)OPOS_MotionSensor.OPOS_SPTR_PROP_CAP_UPDATE_FIRMWARE:
                    int capUpdateFirmware;

                    try
                    {
                        if (remoteableService.CapUpdateFirmware)
                        {
                            capUpdateFirmware = 1;
                        }
                        else
                        {
                            capUpdateFirmware = 0;
                        }
                    }
                    catch (PointOfServiceException e)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapUpdateFirmware", "POSException calling remotableService.CapUpdateFirmware(), ErrorCode = " +
                                e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                        capUpdateFirmware = 0;
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                    }

                    return capUpdateFirmware;


                case (int)OPOS_MotionSensor.OPOS_SPTR_PROP_MOTION:
                    int motion;

                    try
                    {
                        // Current motion flag. A failed read also yields 0, so "no motion" and
                        // failure differ only in resultCode.
                        if (remoteableService.Motion)
                        {
                            motion = 1;
                        }
                        else
                        {
                            motion = 0;
                        }
                    }
                    catch (PointOfServiceException e)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Motion", "POSException calling remotableService.Motion(), ErrorCode = " +
                                e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                        motion = 0;
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                    }

                    return motion;

                case (int)OPOS_MotionSensor.OPOS_SPTR_PROP_DEVICE_ENABLED:
                    int deviceEnabled;

                    try
                    {
                        if (remoteableService.DeviceEnabled)
                        {
                            deviceEnabled = 1;
                        }
                        else
                        {
                            deviceEnabled = 0;
                        }
                    }
                    catch (PointOfServiceException e)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DeviceEnabled", "POSException calling remotableService.DeviceEnabled(), ErrorCode = " +
                                e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                        deviceEnabled = 0;
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                    }

                    return deviceEnabled;

                case (int)OPOS_MotionSensor.OPOS_SPTR_PROP_CAP_POWER_REPORTING:
                    int capPowerReporting;

                    try
                    {
                        // Integer capability passed through unchanged, with 0 on failure like the
                        // others.
                        capPowerReporting = remoteableService.CapPowerReporting;
                    }
                    catch (PointOfServiceException e)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapPowerReporting", "POSException calling remotableService.CapPowerReporting(), ErrorCode = " +
                                e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                        capPowerReporting = 0;
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                    }

                    return capPowerReporting;

                case (int)OPOS_MotionSensor.OPOS_SPTR_PROP_POWER_STATE:
                    int powerState;

                    try
                    {
                        powerState = remoteableService.PowerState;
                    }
                    catch (PointOfServiceException e)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PowerState", "POSException calling remotableService.PowerState(), ErrorCode = " +
                                e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                        powerState = 0;
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                    }

                    return powerState;

                case (int)OPOS_MotionSensor.OPOS_SPTR_PROP_CAP_COMPARE_FIRMWARE_VERSION:
                    int capCompFW;

                    try
                    {
                        if (remoteableService.CapCompareFirmwareVersion)
                        {
                            capCompFW = 1;
                        }
                        else
                        {
                            capCompFW = 0;
                        }
                    }
                    catch (PointOfServiceException e)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapCompareFirmwareVersion", "POSException calling remotableService.CapCompareFirmwareVersion(), ErrorCode = " +
                                e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                        capCompFW = 0;
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                    }

                    return capCompFW;

                case (int)OPOS_MotionSensor.OPOS_SPTR_PROP_CAP_STATISTICS_REPORTING:
                    int capStatRep;

                    try
                    {
                        if (remoteableService.CapStatisticsReporting)
                        {
                            capStatRep = 1;
                        }
                        else
                        {
                            capStatRep = 0;
                        }
                    }
                    catch (PointOfServiceException e)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapStatisticsReporting", "POSException calling remotableService.CapStatisticsReporting(), ErrorCode = " +
                                e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                        capStatRep = 0;
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                    }

                    return capStatRep;

                case (int)OPOS_MotionSensor.OPOS_SPTR_PROP_CAP_UPDATE_STATISTICS:
                    int capUpdateStat;

                    try
                    {
                        if (remoteableService.CapUpdateStatistics)
                        {
                            capUpdateStat = 1;
                        }
                        else
                        {
                            capUpdateStat = 0;
                        }
                    }
                    catch (PointOfServiceException e)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapUpdateStatistics", "POSException calling remotableService.CapUpdateStatistics(), ErrorCode = " +
                                e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                        capUpdateStat = 0;
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                    }

                    return capUpdateStat;

                // resultCode becomes 106; resultCodeExtended stays 0 from the clear at the top.
                default:
                    resultCode = 106;
                    return 0;
            }

        }

        /// <summary>
        /// Sets numeric properties. It returns nothing, so a failure shows up only in resultCode,
        /// which is cleared first. An unknown index sets resultCode to 106.
        /// </summary>
        public void SetPropertyNumber(int PropIndex, int Number)
        {
            clearErrorCodes();

            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                    "SetPropertyNumber", "(" +
                    PropIndex.ToString() + " - " +
                    ((OPOS_MotionSensor)PropIndex).ToString() + ", " +
                    Number.ToString() + ") - Entry");
            switch (PropIndex)
            {
                case (int)OPOS_MotionSensor.OPOS_SPTR_PROP_BINARY_CONVERSION:
                    try
                    {
                        // A health check at level 1 runs before BinaryConversion changes. Success,
                        // 103 or 105 allow the change and reset both result fields; CheckHealth
                        // has written its own codes, hence the reset. Any other code is stored in
                        // resultCode and the conversion stays as it was.
                        int _CheckHealthResultCode = CheckHealth(1);
                        switch (_CheckHealthResultCode)
                        {
                            case OPOS_Constants.OPOS_SUCCESS:
                            case 103:
                            case 105:
                                resultCode = OPOS_Constants.OPOS_SUCCESS;
                                resultCodeExtended = 0;
                                // The cast accepts any int. A BinaryConverterException raised in
                                // this block is caught below and its codes stored.
                                binaryConverter.BinaryConversion = (OPOS_BinaryConversion)Number;
                                break;
                            default:
                                // resultCodeExtended keeps whatever CheckHealth stored.
                                resultCode = _CheckHealthResultCode;
                                break;
                        }
                    }
                    catch (BinaryConverterException e)
                    {
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Error, "SetPropertyNumber", "BinaryConverterException, resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;

                case (int)OPOS_MotionSensor.OPOS_SPTR_PROP_TIMEOUT:
                    try
                    {
                        // Number goes to the remote setter unchanged; no range check happens in
                        // this method.
                        remoteableService.Timeout = Number;
                    }
                    catch (PointOfServiceException e)
                    {
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Error, "Timeout", "POSException calling remotableService.Timeout(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;

                case (int)OPOS_MotionSensor.OPOS_SPTR_PROP_FREEZE_EVENTS:
                    // Any nonzero Number means frozen.
                    if (Number != 0)
                    {
                        freezeEvents = true;
                    }
                    else
                    {
                        freezeEvents = false;
                    }
                    // Writes the application flag alone; coFreezeEvents is combined with it only
                    // in COFreezeEvents. There is no try here, so a remote exception reaches the
                    // caller.
                    remoteableService.FreezeEvents = freezeEvents;
                    break;

                case (int)OPOS_MotionSensor.OPOS_SPTR_PROP_POWER_NOTIFY:
                    try
                    {
                        // Passed through unchanged; a PointOfServiceException from the remote
                        // setter lands in the result fields.
                        remoteableService.PowerNotify = Number;
                    }
                    catch (PointOfServiceException e)
                    {
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Error, "PowerNotify", "POSException calling remotableService.PowerNotify(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;

                case (int)OPOS_MotionSensor.OPOS_SPTR_PROP_DEVICE_ENABLED:
                    try
                    {
                        // Any nonzero Number enables the device, zero disables it.
                        if (Number != 0)
                        {
                            remoteableService.DeviceEnabled = true;
                        }
                        else
                        {
                            remoteableService.DeviceEnabled = false;
                        }
                    }
                    catch (PointOfServiceException e)
                    {
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Error, "DeviceEnabled", "POSException calling remotableService.DeviceEnabled(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                    break;

                default:
                    resultCode = 106;
                    break;

            }

            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
                    "SetPropertyNumber", "(" +
                    PropIndex.ToString() + " - " +
                    ((OPOS_MotionSensor)PropIndex).ToString() + ", " +
                    Number.ToString() + ") - Exit");
        }

        /// <summary>
        /// Returns string properties read from the remote service. Each known index clears the
        /// result fields first; a PointOfServiceException yields "[Error]" with its codes stored.
        /// Any other index sets resultCode to 106 without clearing, so resultCodeExtended keeps its
        /// earlier value, and also returns "[Error]".
        /// </summary>
        public string GetPropertyString(int PropIndex)
        {
            String s;

            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetPropertyString", "(" + PropIndex.ToString() + " - " + ((OPOS_MotionSensor)PropIndex).ToString() + ") - Entry");

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            switch (PropIndex)
            {

                case (int)OPOS_MotionSensor.OPOS_SPTR_PROP_CHECK_HEALTH_TEXT:
                    clearErrorCodes();
                    try
                    {
                        // On success the remote string is returned as given, without passing
                        // through binaryConverter.
                        s = remoteableService.CheckHealthText;
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetPropertyString", "String = " + s);
                        return s;
                    }
                    catch (PointOfServiceException e)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CheckHealthText", "POSException calling remotableService.CheckHealthText(), ErrorCode = " +
                                e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        return "[Error]";
                    }
                case (int)OPOS_MotionSensor.OPOS_SPTR_PROP_SERVICE_DESCRIPTION:
                    clearErrorCodes();
                    try
                    {
                        s = remoteableService.DeviceServiceDescription;
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetPropertyString", "String = " + s);
                        return s;
                    }
                    catch (PointOfServiceException e)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DeviceServiceDescription", "POSException calling remotableService.DeviceServiceDescription(), ErrorCode = " +
                                e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        return "[Error]";
                    }
                case (int)OPOS_MotionSensor.OPOS_SPTR_PROP_PHYSICAL_DEVICE_NAME:
                    clearErrorCodes();
                    try
                    {
                        s = remoteableService.PhysicalDeviceName;
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetPropertyString", "String = " + s);
                        return s;
                    }
                    catch (PointOfServiceException e)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PhysicalDeviceName", "POSException calling remotableService.PhysicalDeviceName(), ErrorCode = " +
                                e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        return "[Error]";
                    }
                case (int)OPOS_MotionSensor.OPOS_SPTR_PROP_PHYSICAL_DEVICE_DESCRIPTION:
                    clearErrorCodes();
                    try
                    {
                        s = remoteableService.PhysicalDeviceDescription;
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetPropertyString", "String = " + s);
                        return s;
                    }
                    catch (PointOfServiceException e)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PhysicalDeviceDescription", "POSException calling remotableService.PhysicalDeviceDescription(), ErrorCode = " +
                                e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;
                        return "[Error]";
                    }

                default:
                    // No clear precedes this, unlike the known indexes above.
                    resultCode = 106;
                    return "[Error]";


            } // switch
        } // GetPropertyString

        /// <summary>
        /// No string property is writable here: every call clears the result fields, sets
        /// resultCode to 106 and discards the value.
        /// </summary>
        public void SetPropertyString(int PropIndex, string String)
        {
            clearErrorCodes();

            resultCode = 106;
        }

    }
}
