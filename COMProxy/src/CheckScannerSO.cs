/*
 * Exposes a check scanner to COM clients by forwarding each COM call to a CheckScanner object
 * created in a separate service process through .NET Remoting. The constructor picks an IPC or TCP
 * channel, activates the remote object, keeps its lease alive with a sponsor and routes its four
 * event kinds back through local wrapper objects to this class. OpenService must run before events
 * arrive, because it stores the COM callback object that every event handler invokes by name. Most
 * methods and property accessors turn remote PointOfServiceException codes into an integer result
 * plus the resultCode and resultCodeExtended pair that GetPropertyNumber later reports, and
 * CloseService unhooks the events and drops the proxy.
 */
using System.Runtime.InteropServices;
using System.Diagnostics;
using ibm.pos.serviceobjects;
using ibm.pos.serviceobjects.exceptions;
using ibm.pos.serviceobjects.events;
using ibm.pos.serviceobjects.constants;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Activation;
using System.Collections;
using System.Reflection;
using System;
using System.Runtime.Serialization.Formatters;

using System.Text;
using System.Reflection.Emit;


namespace COMProxy
{
	/// <summary>
	/// The ProgId attribute sets the name that COM clients use to create this class, so changing it
	/// changes what callers must look up in the registry.
	/// </summary>
	[
	ProgId("IBM.SDICheckScannerSO")
	]

	public class CheckScannerSO: ICheckScanner
	{
        #region Member Variables

        /// <summary>
        /// COM dispatch object passed to OpenService; the event handlers call its SOStatusUpdate,
        /// SOData, SODirectIO and SOError members by late binding, so it must be set before any
        /// remote event is delivered.
        /// </summary>
        private Object coInterface;
        /// <summary>
        /// Transparent proxy to the CheckScanner object in the service process; created in the
        /// constructor and set to null by CloseService, after which any call through it throws
        /// NullReferenceException.
        /// </summary>
        private CheckScanner remoteableService;
        /// <summary>
        /// Last error code reported to the COM client through GetPropertyNumber; cleared at the
        /// start of most calls so it describes only the most recent operation.
        /// </summary>
        private int resultCode;
        /// <summary>
        /// Extended error code paired with resultCode; it stays 0 when a failure comes from a
        /// non-POS exception, because those branches only set resultCode.
        /// </summary>
        private int resultCodeExtended;
        /// <summary>
        /// Value handed out by GetOpenResult: OpenService sets it to 450 when opening fails and to
        /// 0 when it succeeds.
        /// </summary>
        private int openResult;
        /// <summary>
        /// Converts strings between the form the COM client sends and the form the remote service
        /// expects, according to its BinaryConversion setting; it is given the device name in
        /// OpenService.
        /// </summary>
        private BinaryConverter binaryConverter;
        /// <summary>
        /// Lease sponsor that keeps the remote object's lifetime lease renewed while this proxy is
        /// in use; unregistered and closed in CloseService.
        /// </summary>
        private ClientSponsor sponsor;
        /// <summary>
        /// Freeze flag set by the control object through COFreezeEvents; combined with freezeEvents
        /// whenever COFreezeEvents pushes the value to the remote service.
        /// </summary>
        private bool coFreezeEvents;
        /// <summary>
        /// Freeze flag set by the application through the FreezeEvents numeric property.
        /// </summary>
        private bool freezeEvents;
        /// <summary>
        /// True only after a successful OpenService and until CloseService releases the sponsor;
        /// the finalizer uses it to decide whether to close.
        /// </summary>
        private bool opened;
        private TraceLogger traceLogger;
        /// <summary>
        /// The remoting channel built in the constructor, either an IPC channel or a TCP channel
        /// bound to loopback.
        /// </summary>
        private IChannel theChannel;
        /// <summary>
        /// The hosting process; its Id is passed to the remote open call so the service can tell
        /// which process owns the session.
        /// </summary>
        private Process OPOSAppProcess;
        /// <summary>
        /// Each of the four wrappers receives one remote event kind and re-raises it through a
        /// local delegate that points at the matching handler in this class.
        /// </summary>
        private StatusUpdateEventWrapper statusUpdateEventWrapper;
        private DataEventWrapper dataEventWrapper;
        private DirectIOEventWrapper directIOEventWrapper;
        private ErrorEventWrapper errorEventWrapper;

        /// <summary>
        /// Counter stamped on each queued event; incremented before use, so the first queued event
        /// carries 1.
        /// </summary>
        private uint sequenceNumber;
        /// <summary>
        /// Queue of events awaiting delivery to the COM object; created lazily by the first status
        /// update or DirectIO event.
        /// </summary>
        private GenericEventsQueue eventsQueue;
        /// <summary>
        /// Public access to the event counter; both queued event kinds share this single sequence,
        /// so numbers interleave across status and DirectIO events.
        /// </summary>
        public uint SequenceNumber
        {
            get
            {
                return this.sequenceNumber;
            }
            set
            {
                this.sequenceNumber = value;
            }
        }
        #endregion

		#region Constructors/Destructors
		/// <summary>
		/// Builds the remoting link in a fixed order: trace setup, process lookup, channel choice,
		/// channel registration, remote activation, lease sponsorship, then event wiring. If the
		/// process lookup throws, the constructor returns early and leaves remoteableService and
		/// binaryConverter null, so every later method that uses them will throw. The remote object
		/// is created here, not in OpenService, so the channel and proxy exist as soon as COM
		/// creates the instance.
		/// </summary>
		public CheckScannerSO()
		{
            
            // Tracing starts under the generic class name with no device name; OpenService
            // reinitializes it with the real device class and name once they are known.
            traceLogger = new ibm.pos.serviceobjects.TraceLogger();
            traceLogger.InitializeTrace("CheckScanner", String.Empty);

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "CheckScannerSO",
                    "Remoting Started ...");
            }
            // Stays false until OpenService succeeds, so the finalizer does not try to close a
            // session that was never opened.
            opened = false;
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, ToString(),
                        "Get Current Process:");
                }
                // The process Id is captured once here and reused by OpenService when it calls the
                // remote open.
                OPOSAppProcess = Process.GetCurrentProcess();
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, ToString(),
                        "Current Process: " + OPOSAppProcess.Id.ToString());
                }
            }
            catch (Exception E)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, ToString(),
                        "Exception: " + E.Message);
                }
                return;
            }
            // The converter is created only after the process lookup succeeds, which is why an
            // early return above leaves it null.
            binaryConverter = new BinaryConverter(traceLogger);

            ObjectHandle remoteObjectHandle;
            // The server-side formatter with TypeFilterLevel.Full lets this process deserialize
            // delegates and object references that the remote service sends back, which the event
            // callbacks need.
            BinaryServerFormatterSinkProvider providerIn = new BinaryServerFormatterSinkProvider();
            providerIn.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;
            BinaryClientFormatterSinkProvider providerOut = new BinaryClientFormatterSinkProvider();
            // One property table is shared by both branches: the IPC branch fills name, portName,
            // typeFilterLevel and authorizedGroup, and the TCP branch adds port,
            // rejectRemoteRequests, a new name and typeFilterLevel.
            System.Collections.IDictionary propIpc = new Hashtable();
            // Activation attribute array holding the URL of the remote object; filled by whichever
            // channel branch runs.
            UrlAttribute[] uri = new UrlAttribute[1];

            // Now create a channel if one doesn't initialized already...
            bool ipcFound = false;
            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "CheckScannerSO", "Remoting is choosing channel ...");
            }
            // When this environment variable equals "ON" in any letter case, IPC is skipped and
            // TCP is used, e.g. "on" or "On" also force TCP, while a missing variable leaves IPC
            // detection on.
            string forceTCP = System.Environment.GetEnvironmentVariable("AIP_OPOS_FORCE_TCP");
            // string.Compare with ignoreCase true returns 0 only for a case-insensitive match, and
            // the null check stops Compare from being reached with an absent variable.
            if ((forceTCP != null) &&
                (0 == string.Compare(forceTCP,"ON",true)))
            {
                ipcFound = false;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "CheckScannerSO", "AIP_OPOS_FORCE_TCP is ON");
                    Console.WriteLine("AIP_OPOS_FORCE_TCP is ON");
                }
            }
            else
            {
                // Scans the assembly that defines TcpChannel for a type named IpcChannel and
                // builds it by reflection; if no such type is found, ipcFound stays false and the
                // TCP branch below runs.
                foreach ( Type type in typeof(TcpChannel).Assembly.GetTypes())
                {
                    if ( type.Name.Equals( "IpcChannel" ))
                    {
                        ipcFound = true;
                        
                        // A fresh GUID as the port name gives each proxy instance its own IPC
                        // endpoint, so two instances do not fight over one pipe name.
                        Guid guid = Guid.NewGuid();
                        String portName = guid.ToString();
                        
                        // The channel name is fixed, so a second instance in the same process
                        // produces a duplicate registration that the RemotingException catch
                        // further down absorbs.
                        propIpc["name"] = "POSServiceChannel";
                        propIpc["portName"] = portName;
                        // The IPC channel takes the type filter level as a string here, while the
                        // TCP branch passes the enum value; both select full deserialization.
                        propIpc["typeFilterLevel"]= "Full";
                        
                        // The group allowed to connect to this IPC endpoint comes from
                        // SID.getRegionalEveryoneFromSID and is written to the trace below.
                        propIpc["authorizedGroup"] = SID.getRegionalEveryoneFromSID();

                        // Arguments match the IpcChannel constructor that takes a property table,
                        // a client sink provider and a server sink provider, in that order.
                        Object[] ctorArgs = new Object[3];
                        ctorArgs[0]= propIpc;
                        ctorArgs[1]= providerOut;
                        ctorArgs[2] = providerIn;
                        theChannel = (IChannel) Activator.CreateInstance(type, ctorArgs);
                    
                        // The remote object is looked up at this IPC URL once the channel exists.
                        uri[0] =new UrlAttribute("ipc://POSService/IBMPOSServices");
                        if (traceLogger.isActive())
                        {
                            traceLogger.Write(TraceLevel.Verbose, "CheckScannerSO", "authorizedGroup = " + propIpc["authorizedGroup"]);
                        }
                        // Stops at the first IpcChannel match so only one channel object is built.
                        break;
                    }
                }
            }
            // Reached when TCP is forced or no IpcChannel type was found.
            if (!ipcFound)
            {
                    uri[0] =new UrlAttribute("tcp://127.0.0.1:8051/IBMPOSServices");
                    // Port 0 lets the TCP channel pick any free local port for incoming callbacks.
                    propIpc["port"] = 0;
                    // Refuses connections that do not come from this machine, so the callback port
                    // is reachable only locally.
                    propIpc["rejectRemoteRequests"] = true;
                    // A random channel name avoids a name clash with any channel already
                    // registered in the process.
                    string name = Guid.NewGuid().ToString();
                    propIpc["name"] = name;
                    propIpc["typeFilterLevel"] = TypeFilterLevel.Full; 
                    // Same provider order as the IPC branch: property table, client provider, then
                    // server provider.
                    theChannel = new TcpChannel(propIpc, providerOut, providerIn);
            }
            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "CheckScannerSO", "IPCFound = " + ipcFound.ToString());
            }
            try
            {
                // ensureSecurity is false, so no channel-level authentication or encryption is
                // requested.
                ChannelServices.RegisterChannel(theChannel, false);
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "CheckScannerSO", "Channel " + theChannel.ChannelName + " has been registered");
                }
            }
            catch (RemotingException)
            {
                // RemotingException here means a channel with the same name is already registered;
                // the constructor logs it and continues, relying on the existing channel.
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "CheckScannerSO", "Channel " + theChannel.ChannelName + " was already registered");
                }
            }
            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "CheckScannerSO", "Number of Registered Channels = "
                    + ChannelServices.RegisteredChannels.Length);
            }

            // Lists every registered channel only for tracing; nothing below depends on this
            // array.
            IChannel[] channels = ChannelServices.RegisteredChannels;

            foreach(IChannel ic in channels)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "CheckScannerSO", "Channel Name: " + ic.ChannelName);
                    traceLogger.Write(TraceLevel.Verbose, "CheckScannerSO", "Channel Priority: " + ic.ChannelPriority);
                }
            }
            
    

            // The remote type is named by its own assembly and full type name so that Activator
            // can create it at the URL held in uri.
            Type serviceType = typeof(CheckScanner);
            Assembly serviceAssembly = Assembly.GetAssembly(serviceType);
            // CreateInstance with a UrlAttribute asks the service at that URL to create the
            // object, returning a handle whose Unwrap gives a transparent proxy in this process.
            remoteObjectHandle = Activator.CreateInstance(serviceAssembly.ToString(),
                serviceType.ToString(), uri);
            remoteableService = (CheckScanner)remoteObjectHandle.Unwrap();
            // The lease is fetched here but not used afterwards; lifetime is handled by the
            // sponsor registered next.
            ILease lease = (ILease)remoteableService.GetLifetimeService();
            // The sponsor renews the remote lease in one-second steps each time the lease asks it
            // for more time.
            sponsor = new ClientSponsor(new TimeSpan(0, 0, 1));
            // Without this registration the remote object could be collected by the service once
            // its lease ran out, leaving the proxy pointing at nothing.
            sponsor.Register(remoteableService);

            // Each event path is wired local side first: the wrapper's local delegate is hooked to
            // this class before the wrapper subscribes to the remote event, so no forwarded event
            // reaches a wrapper without a handler.
            statusUpdateEventWrapper =
                new StatusUpdateEventWrapper();
            // StatusUpdate events flow remote event, then wrapper.LocallyHandleStatusUpdate, then
            // LocalStatusUpdateDelegate, then onStatusUpdate.
            statusUpdateEventWrapper.LocalStatusUpdateDelegate +=
                new StatusUpdateEvent(this.onStatusUpdate);
            remoteableService.statusUpdateEvents +=
                new StatusUpdateEvent(statusUpdateEventWrapper.
                LocallyHandleStatusUpdate);

            // Data events follow the same path through DataEventWrapper to onData.
            dataEventWrapper = new DataEventWrapper();
            dataEventWrapper.LocalDataDelegate +=
                new DataEvent(this.onData);
            remoteableService.dataEvents +=
                new DataEvent(dataEventWrapper.
                LocallyHandleData);

            // DirectIO events follow the same path through DirectIOEventWrapper to onDirectIO.
            directIOEventWrapper = new DirectIOEventWrapper();
            directIOEventWrapper.LocalDirectIODelegate +=
                new DirectIOEvent(this.onDirectIO);
            remoteableService.directIOEvents +=
                new DirectIOEvent(directIOEventWrapper.
                LocallyHandleDirectIO);
            
            // Error events follow the same path through ErrorEventWrapper to onError.
            errorEventWrapper = new ErrorEventWrapper();
            errorEventWrapper.LocalErrorDelegate +=
                new ErrorEvent(this.onError);
            remoteableService.errorEvents +=
                new ErrorEvent(errorEventWrapper.
                LocallyHandleError);


            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "CheckScannerSO", "Remoting completed.");
            }
            // Releases the trace listener at the end of construction; OpenService initializes
            // tracing again.
            traceLogger.ReleaseListener();
        }

		/// <summary>
		/// Closes the remote session only when OpenService succeeded and CloseService has not yet
		/// cleared opened.
		/// </summary>
		~ CheckScannerSO()
		{
			if ( opened )
			{
				CloseService();
			}
		}
		#endregion
		
		#region Event Delegates
		/// <summary>
		/// Queues a status update for the COM object instead of invoking it right away; the status
		/// value is packed into a one-element array and stamped with the next sequence number.
		/// </summary>
		private void onStatusUpdate(Object o, StatusUpdateEventArgs arg)
		{
			// Dereferences coInterface, so a status event arriving before OpenService stored it
			// throws NullReferenceException.
			Type type = coInterface.GetType();
            Object[] parameters = new Object[] {
				new Object() };
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "onStatusUpdate", 
					" - Entry");
			}
			// The status integer replaces the placeholder object so the array holds exactly the
			// argument SOStatusUpdate takes.
			parameters[0] = arg.Status;
            String strLog = "Status = "
                + parameters[0].ToString(); if (traceLogger.isActive()) { traceLogger.Write(TraceLevel.Verbose, "onStatusUpdate", strLog); }

            // The counter is bumped before the event is built, e.g. from 4 to 5, so this event
            // carries 5; in the default unchecked context the uint wraps to 0 after 4294967295.
            SequenceNumber++;
            // Creates the queue on the first queued event, whether status or DirectIO.
            if (eventsQueue == null)
            {
                eventsQueue = new GenericEventsQueue();
            }
            // The queued item carries the member name SOStatusUpdate, the COM object and its
            // arguments, so whatever drains the queue can invoke the member by name later.
            eventsQueue.Add(new SendEventToMCS(traceLogger, SequenceNumber, "SOStatusUpdate", coInterface, parameters));
         

			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "onStatusUpdate", 
					" - Exit");
			}
        }

		/// <summary>
		/// Delivers a data event to the COM object synchronously on the callback thread, unlike
		/// status and DirectIO events, which are queued.
		/// </summary>
		private void onData(Object o, DataEventArgs arg)
		{
			Type type = coInterface.GetType();
			Object[] parameters = new Object[] {
				new Object() };
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "onData", 
					" - Entry");
			}
			// Only the data event's Status value is forwarded; SOData receives it as its single
			// argument.
			parameters[0] = arg.Status;
            String strLog = "Status = "
                + parameters[0].ToString(); if (traceLogger.isActive()) { traceLogger.Write(TraceLevel.Verbose, "onData", strLog); }

            // Late-bound call through IDispatch; any exception from the COM object propagates back
            // out of the event path.
            type.InvokeMember("SOData",
                BindingFlags.InvokeMethod, null, coInterface,
                parameters);
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "onData", 
					" - Exit");
			}
		}

		/// <summary>
		/// Packs the DirectIO event number, data value and blob string into three arguments and
		/// queues them for SODirectIO.
		/// </summary>
		private void onDirectIO(Object o, DirectIOEventArgs arg)
		{
            Type type = coInterface.GetType();
            // Fixed at three entries to match SODirectIO's arguments; the placeholder objects are
            // all overwritten below.
            Object[] parameters = new Object[3] { new Object(), new Object(), new Object() };

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "onDirectIO",
                    " - Entry");
            }
            parameters[0] = arg.EventNumber;
            parameters[1] = arg.Data;
            // A null blob reaches COM as an empty string instead of null.
            if (arg.Blob == null)
            {
                parameters[2] = string.Empty;
            }
            else
            {
                // The blob is cast to string, turned into bytes with the system default ANSI code
                // page and then encoded by the converter, so the COM client gets it in the form
                // BinaryConversion selects; a non-string blob makes the cast throw.
                byte[] binaryString = Encoding.Default.GetBytes((string)arg.Blob);
                parameters[2] = binaryConverter.Encode(binaryString);           
            }
            string strLog = "EventNumber = "
                + parameters[0].ToString(); if (traceLogger.isActive()) { traceLogger.Write(TraceLevel.Verbose, "onDirectIO", strLog); }
            strLog = "Data = "
                + parameters[1].ToString(); if (traceLogger.isActive()) { traceLogger.Write(TraceLevel.Verbose, "onDirectIO", strLog); }
            strLog = "String = "
                + parameters[2].ToString(); if (traceLogger.isActive()) { traceLogger.Write(TraceLevel.Verbose, "onDirectIO", strLog); }

            // Shares the counter with status updates, so a status event numbered 5 followed by
            // this event gives this one 6.
            SequenceNumber++;
            if (eventsQueue == null)
            {
                eventsQueue = new GenericEventsQueue();
            }
            // The queued item names SODirectIO and carries the three arguments built above.
            eventsQueue.Add(new SendEventToMCS(traceLogger, SequenceNumber, "SODirectIO", coInterface, parameters));
            if (traceLogger.isActive())
            {

                traceLogger.Write(TraceLevel.Verbose, "onDirectIO", string.Format(" - Exit - Sequence:{0}", SequenceNumber));
            }
		}
        /// <summary>
        /// Calls SOError on the COM object synchronously so the client can choose an error
        /// response, then passes that response back to the remote service, which is why this event
        /// is not queued.
        /// </summary>
        private void onError(Object o, ErrorEventArgs arg)
        {
            Type type = coInterface.GetType();
            Object[] parameters = new Object[4] {new Object(), new Object(),
                                                  new Object(), new Object()};
            
            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "onError",
                    " - Entry");
            }
            // Four arguments in the order SOError expects: error code, extended code, locus and
            // the current response.
            parameters[0] = arg.ErrorCode;
            parameters[1] = arg.ErrorCodeExtended;
            parameters[2] = arg.ErrorLocus;
            parameters[3] = arg.ErrorResponse;
            // Marking all four arguments as by-reference lets IDispatch write changed values back
            // into the parameters array, which is how the client's chosen response comes back.
            ParameterModifier[] parameterModifiers = new ParameterModifier[1];
            ParameterModifier parameterModifier = new ParameterModifier(4);
            // Only the fourth entry, the response, is read back after the call, but all four are
            // flagged by-reference.
            parameterModifier[0] = true;
            parameterModifier[1] = true;
            parameterModifier[2] = true;
            parameterModifier[3] = true;
            parameterModifiers[0] = parameterModifier;
            string strLog = "ErrorCode = " 
                + parameters[0].ToString(); if (traceLogger.isActive()) { traceLogger.Write(TraceLevel.Verbose, "onError", strLog); }
                strLog = "ErrorCodeExtended = " 
                + parameters[1].ToString();if (traceLogger.isActive()) {traceLogger.Write(TraceLevel.Verbose, "onError", strLog);} 
                strLog = "ErrorLocus = "
                + parameters[2].ToString(); if (traceLogger.isActive()) { traceLogger.Write(TraceLevel.Verbose, "onError", strLog); }
                strLog = "ErrorResponse before = " 
                + parameters[3].ToString();if (traceLogger.isActive()) { traceLogger.Write(TraceLevel.Verbose, "onError", strLog); }

            // This InvokeMember overload passes the modifiers; without them the COM call could not
            // return the response through the array.
            type.InvokeMember("SOError",
                BindingFlags.InvokeMethod, null, coInterface,
                parameters,  parameterModifiers, null, null);
            // The updated response is unboxed as int, e.g. the client setting the response to 12
            // makes arg.ErrorResponse 12; a non-int value here throws InvalidCastException.
            arg.ErrorResponse = (int)parameters[3];

            // The response is stored on the remote service before ErrorResponseSetSignal is
            // called, so the value is already in place when the signal is raised.
            remoteableService.ErrorResponse = arg.ErrorResponse;
            remoteableService.ErrorResponseSetSignal();
            strLog = "ErrorResponse after = " + 
                arg.ErrorResponse.ToString();
            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "onError", strLog);
                traceLogger.Write(TraceLevel.Verbose, "onError",
                    " - Exit");
            }
        }

		#endregion
	
		#region Com Methods

		/// <summary>
		/// Fetches statistics into the by-reference string; unlike the other calls, the remote
		/// method reports failure through its bool result and the ref code arguments rather than by
		/// throwing. Only PointOfServiceException is caught, so any other exception reaches the COM
		/// caller.
		/// </summary>
		public int RetrieveStatistics(ref String arg1)
		{
            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "RetrieveStatistics",
                    "(arg1) - Entry");
            }
			int returnValue = 0;

			// Reset first so the codes describe this call only.
			clearErrorCodes();
			try
			{
                    // A false result makes the return value the resultCode the remote call wrote
                    // through its ref argument, e.g. remote false with resultCode 111 returns 111;
                    // a true result leaves 0.
                    if (traceLogger.isActive()) { traceLogger.Write(TraceLevel.Verbose, "RetrieveStatistics", "Calling remotableService.retrieveStatistics()"); } if (!remoteableService.retrieveStatistics(ref arg1, ref resultCode, ref resultCodeExtended)) { returnValue = resultCode; }
			}
			catch ( PointOfServiceException e )
			{
				// A thrown PointOfServiceException overrides whatever the ref arguments held.
				returnValue = e.ErrorCode;
				resultCode = returnValue; 
				resultCodeExtended = e.ErrorCodeExtended;
				if ( traceLogger.isActive() )
				{
					traceLogger.Write(TraceLevel.Error, "RetrieveStatistics", 
						"POSException calling remotableService.retrieveStatistics(), resultCode = " 
						+ resultCode.ToString()
						+ " extended = " + resultCodeExtended.ToString());
				}
			}

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "RetrieveStatistics",
                    "(" + arg1 + ")"
                    + " - returning " + returnValue.ToString()
                    );
            }
			return returnValue;
		}

		/// <summary>
		/// Forwards the five crop-area integers unchanged. It follows the pattern most COM methods
		/// here share: clear codes, call the remote method, map a PointOfServiceException to its
		/// own codes, and map any other exception to OPOS_E_FAILURE with resultCodeExtended left at
		/// 0.
		/// </summary>
		public int DefineCropArea(
			int arg1, 
			int arg2, 
			int arg3, 
			int arg4, 
			int arg5)
		{
            traceLogger.Write(TraceLevel.Verbose, "DefineCropArea",
                "(" + arg1.ToString()
                + ", " + arg2.ToString()
                + ", " + arg3.ToString()
                + ", " + arg4.ToString()
                + ", " + arg5.ToString()
                + ") - Entry"
                );
			int returnValue = 0;

			// Without this reset a successful call would leave a previous failure visible through
			// ResultCode.
			clearErrorCodes();
			try
			{
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "defineCropArea(arg1, arg2, arg3, arg4, arg5)", "Calling remotableService.defineCropArea(arg1, arg2, arg3, arg4, arg5)");
                }
        				// The five arguments go across in the same order they arrived; the proxy
        				// does not check or reorder them.
        				remoteableService.defineCropArea(arg1, arg2, arg3, arg4, arg5);
			}
			catch ( PointOfServiceException e )
			{
				// The POS error code becomes both the return value and resultCode, so the client
				// sees the same failure either way.
				returnValue = e.ErrorCode;
				resultCode = returnValue; 
				resultCodeExtended = e.ErrorCodeExtended;
				if ( traceLogger.isActive() )
				{
					traceLogger.Write(TraceLevel.Error, "defineCropArea(arg1, arg2, arg3, arg4, arg5)", 
						"POSException calling remotableService.defineCropArea" 
						+ "(arg1, arg2, arg3, arg4, arg5), resultCode = " 
						+ resultCode.ToString()
						+ " extended = " + resultCodeExtended.ToString());
				}
			}
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "defineCropArea(arg1, arg2, arg3, arg4, arg5)",
                        "COM Exception e.Message "
                         + e.Message
                         + " e.StackTrace "
                         + e.StackTrace);
                }
                // Any other exception, including a remoting failure, is reported as a generic
                // failure; resultCodeExtended keeps the 0 set by clearErrorCodes.
                returnValue = ErrorCodeConstants.OPOS_E_FAILURE;
                resultCode = returnValue;
            }

            traceLogger.Write(TraceLevel.Verbose, "DefineCropArea",
                "(" + arg1.ToString()
                + ", " + arg2.ToString()
                + ", " + arg3.ToString()
                + ", " + arg4.ToString()
                + ", " + arg5.ToString()
                + ") - Returning "
                + returnValue.ToString()
                );
			return returnValue;
		}

		/// <summary>
		/// Forwards clearInput with the same result mapping as DefineCropArea; it takes no
		/// arguments, so nothing is converted.
		/// </summary>
		public int ClearInput()
		{
            traceLogger.Write(TraceLevel.Verbose, "ClearInput",
                "() - Entry");
			int returnValue = 0;

			clearErrorCodes();
			try
			{
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "clearInput()", "Calling remotableService.clearInput()");
                }
                // A null proxy, after CloseService, throws NullReferenceException here, which the
                // general catch turns into OPOS_E_FAILURE.
                remoteableService.clearInput();
			}
			catch ( PointOfServiceException e )
			{
				returnValue = e.ErrorCode;
				resultCode = returnValue; 
				resultCodeExtended = e.ErrorCodeExtended;
				if ( traceLogger.isActive() )
				{
					traceLogger.Write(TraceLevel.Error, "clearInput()", 
						"POSException calling remotableService.clearInput(), resultCode = " 
						+ resultCode.ToString()
						+ " extended = " + resultCodeExtended.ToString());
				}
			}
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "clearInput()",
                        "COM Exception e.Message "
                         + e.Message
                         + " e.StackTrace "
                         + e.StackTrace);
                }
                returnValue = ErrorCodeConstants.OPOS_E_FAILURE;
                resultCode = returnValue;
            }

            traceLogger.Write(TraceLevel.Verbose, "ClearInput",
                "() - Returning " + returnValue.ToString()
                );
			return returnValue;
		}

		/// <summary>
		/// Forwards the integer argument to the remote retrieveImage and maps exceptions the same
		/// way as the other forwarding methods.
		/// </summary>
		public int RetrieveImage(int arg1)
		{
			// This entry trace is written without checking isActive, unlike most other trace lines
			// in this class.
			traceLogger.Write(TraceLevel.Verbose, "RetrieveImage",
				"(" + arg1.ToString()
				+ ") - Entry"
				);
			int returnValue = 0;

			clearErrorCodes();
			try
			{
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "retrieveImage(arg1)", "Calling remotableService.retrieveImage(arg1)");
                }
    				remoteableService.retrieveImage(arg1);
			}
			catch ( PointOfServiceException e )
			{
				returnValue = e.ErrorCode;
				resultCode = returnValue; 
				resultCodeExtended = e.ErrorCodeExtended;
				if ( traceLogger.isActive() )
				{
					traceLogger.Write(TraceLevel.Error, "retrieveImage(arg1)", 
						"POSException calling remotableService.retrieveImage(arg1), resultCode = " 
						+ resultCode.ToString()
						+ " extended = " + resultCodeExtended.ToString());
				}
			}
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "retrieveImage(arg1)",
                        "COM Exception e.Message "
                         + e.Message
                         + " e.StackTrace "
                         + e.StackTrace);
                }
                returnValue = ErrorCodeConstants.OPOS_E_FAILURE;
                resultCode = returnValue;
            }

            traceLogger.Write(TraceLevel.Verbose, "RetrieveImage",
				"(" + arg1.ToString()
				+ ") - Returning "
				+ returnValue.ToString()
				);
			return returnValue;
		}

		/// <summary>
		/// Forwards clearImage with its integer argument and the shared result mapping.
		/// </summary>
		public int ClearImage(int arg1)
		{
			traceLogger.Write(TraceLevel.Verbose, "ClearImage",
				"(" + arg1.ToString()
				+ ") - Entry"
				);
			int returnValue = 0;

			clearErrorCodes();
			try
			{
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "clearImage(arg1)", "Calling remotableService.clearImage(arg1)");
                }
    				remoteableService.clearImage(arg1);
			}
			catch ( PointOfServiceException e )
			{
				returnValue = e.ErrorCode;
				resultCode = returnValue; 
				resultCodeExtended = e.ErrorCodeExtended;
				if ( traceLogger.isActive() )
				{
					traceLogger.Write(TraceLevel.Error, "clearImage(arg1)", 
						"POSException calling remotableService.clearImage(arg1), resultCode = " 
						+ resultCode.ToString()
						+ " extended = " + resultCodeExtended.ToString());
				}
			}
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "clearImage(arg1)",
                        "COM Exception e.Message "
                         + e.Message
                         + " e.StackTrace "
                         + e.StackTrace);
                }
                returnValue = ErrorCodeConstants.OPOS_E_FAILURE;
                resultCode = returnValue;
            }


            traceLogger.Write(TraceLevel.Verbose, "ClearImage",
				"(" + arg1.ToString()
				+ ") - Returning "
				+ returnValue.ToString()
				);
			return returnValue;
		}

		/// <summary>
		/// Closes the remote session, unhooks all four event paths, releases the lease sponsor and
		/// drops the proxy. It tolerates being called twice, because every step checks for null and
		/// the proxy is nulled at the end. Only PointOfServiceException from close is caught, so
		/// any other exception from the remote call stops the method before the cleanup below.
		/// </summary>
		public int CloseService()
		{
            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "CloseService",
                    "() - Entry");
            }
			int returnValue = 0;

			clearErrorCodes();
			try
			{
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "CloseService", "remoteableService = " + (remoteableService == null ? "null" : remoteableService.ToString()));
                }
                // Skips the remote close when the proxy is already gone, e.g. a second
                // CloseService or a constructor that returned early.
                if (remoteableService != null)
                {
                    if (traceLogger.isActive())
                    {
                        traceLogger.Write(TraceLevel.Verbose, "CloseService", "Calling remotableService.close()");
                    }
                    remoteableService.close();
                }
			}
			catch ( PointOfServiceException e )
			{
				returnValue = e.ErrorCode;
				resultCode = returnValue; 
				resultCodeExtended = e.ErrorCodeExtended;
				if ( traceLogger.isActive() )
				{
					traceLogger.Write(TraceLevel.Error, "CloseService", 
						"POSException calling remotableService.close(), resultCode = " 
						+ resultCode.ToString()
						+ " extended = " + resultCodeExtended.ToString());
				}
			}

            // Removing with a newly built delegate works because delegates compare equal when they
            // share the same target and method.
            if (remoteableService != null)
            {
                remoteableService.statusUpdateEvents -=
                    new StatusUpdateEvent(statusUpdateEventWrapper.
                    LocallyHandleStatusUpdate);
            }
            // The wrapper is unhooked from this class separately, so nothing still held by the
            // wrapper calls back into this instance.
            if (statusUpdateEventWrapper != null)
            {
                statusUpdateEventWrapper.LocalStatusUpdateDelegate -=
                    new StatusUpdateEvent(this.onStatusUpdate);	
            }
            // Nulling each wrapper makes the matching null check skip it on a later call.
            statusUpdateEventWrapper = null;

            if (remoteableService != null)
            {
                remoteableService.dataEvents -=
                    new DataEvent(dataEventWrapper.
                    LocallyHandleData);
            }
            if (dataEventWrapper != null)
            {
                dataEventWrapper.LocalDataDelegate -=
                    new DataEvent(this.onData);	
            }
            dataEventWrapper = null;

            if (remoteableService != null)
            {
                remoteableService.directIOEvents -=
                    new DirectIOEvent(directIOEventWrapper.
                    LocallyHandleDirectIO);
            }
            if (directIOEventWrapper != null)
            {
                directIOEventWrapper.LocalDirectIODelegate -=
                    new DirectIOEvent(this.onDirectIO);	
            }
            directIOEventWrapper = null;

            if (remoteableService != null)
            {
                remoteableService.errorEvents -=
                    new ErrorEvent(errorEventWrapper.
                    LocallyHandleError);
            }
            if (errorEventWrapper != null)
            {
                errorEventWrapper.LocalErrorDelegate -=
                    new ErrorEvent(this.onError);	
            }
            errorEventWrapper = null;
            
            // The sponsor is released only while the proxy still exists, which is also the only
            // place opened goes back to false.
            if (sponsor != null)
			{
                if (remoteableService != null)
                {
                    // Cleared before the remote unregister so the finalizer will not close again
                    // even if a later step fails.
                    opened = false;
                    sponsor.Unregister(remoteableService);
                    sponsor.Close();
                    sponsor = null;
                }
			}

            // After this line every forwarding method throws NullReferenceException until a new
            // instance is created; OpenService cannot reopen this instance.
            remoteableService = null;

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "CloseService",
                    "() - returning " + returnValue.ToString()
                    ); 
            }

            return returnValue;
		}

		/// <summary>
		/// Compares a firmware file against the device. The string is decoded through the converter
		/// before sending, and the int result travels through a one-element array because the
		/// remote signature takes it by reference in that form.
		/// </summary>
		public int CompareFirmwareVersion(String arg1, ref int arg2)
		{
			// The array is seeded with the caller's current value, so if the remote call throws
			// before writing, arg2 comes back unchanged.
			int [] arg2Array = new int[1] {arg2};
            // A null arg1 throws here on ToString, before the try block, so the COM caller sees
            // the exception itself.
            traceLogger.Write(TraceLevel.Verbose, "CompareFirmwareVersion",
                "(" + arg1.ToString()
                + ", " + arg2.ToString()
                + ") - Entry"
                );
			int returnValue = 0;

			clearErrorCodes();
			try
			{
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)", "Calling remotableService.compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)");
                }
    				// DecodeToString runs inside the try, so a conversion failure is caught by the
    				// general handler and reported as OPOS_E_FAILURE.
    				remoteableService.compareFirmwareVersion(
					binaryConverter.DecodeToString(arg1), ref arg2Array);
			}
			catch ( PointOfServiceException e )
			{
				returnValue = e.ErrorCode;
				resultCode = returnValue; 
				resultCodeExtended = e.ErrorCodeExtended;
				if ( traceLogger.isActive() )
				{
					traceLogger.Write(TraceLevel.Error, "compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)", 
						"POSException calling remotableService.compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array), resultCode = " 
						+ resultCode.ToString()
						+ " extended = " + resultCodeExtended.ToString());
				}
			}
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)",
                        "COM Exception e.Message "
                         + e.Message
                         + " e.StackTrace "
                         + e.StackTrace);
                }
                returnValue = ErrorCodeConstants.OPOS_E_FAILURE;
                resultCode = returnValue;
            }

			// Copies the array slot back into the caller's variable, e.g. a remote write of 2 into
			// arg2Array[0] makes arg2 equal 2; this also runs after a caught exception.
			arg2 = arg2Array[0];
            traceLogger.Write(TraceLevel.Verbose, "CompareFirmwareVersion",
                "(" + arg1.ToString()
                + ", " + arg2.ToString()
                + ") - Returning "
                + returnValue.ToString()
                );

			return returnValue;
		}

		/// <summary>
		/// Releases the device claim remotely; only PointOfServiceException is caught, so other
		/// exceptions reach the COM caller.
		/// </summary>
		public int ReleaseDevice()
		{
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ReleaseDevice", 
					"() - Entry");
			}
			int returnValue = 0;

			clearErrorCodes();
			try
			{
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "ReleaseDevice", "Calling remotableService.release()");
                }
    				remoteableService.release();
			}
			catch ( PointOfServiceException e )
			{
				returnValue = e.ErrorCode;
				resultCode = returnValue; 
				resultCodeExtended = e.ErrorCodeExtended;
				if ( traceLogger.isActive() )
				{
					traceLogger.Write(TraceLevel.Error, "ReleaseDevice", 
						"POSException calling remotableService.release(), resultCode = " 
						+ resultCode.ToString()
						+ " extended = " + resultCodeExtended.ToString());
				}
			}

			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ReleaseDevice", 
					"() - returning " + returnValue.ToString()
					); 
			}
			return returnValue;
		}

		/// <summary>
		/// Forwards beginRemoval with its integer argument and the shared result mapping.
		/// </summary>
		public int BeginRemoval(int arg1)
		{
			traceLogger.Write(TraceLevel.Verbose, "BeginRemoval",
				"(" + arg1.ToString()
				+ ") - Entry"
				);
			int returnValue = 0;

			clearErrorCodes();
			try
			{
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "beginRemoval(arg1)", "Calling remotableService.beginRemoval(arg1)");
                }
    				remoteableService.beginRemoval(arg1);
			}
			catch ( PointOfServiceException e )
			{
				returnValue = e.ErrorCode;
				resultCode = returnValue; 
				resultCodeExtended = e.ErrorCodeExtended;
				if ( traceLogger.isActive() )
				{
					traceLogger.Write(TraceLevel.Error, "beginRemoval(arg1)", 
						"POSException calling remotableService.beginRemoval(arg1), resultCode = " 
						+ resultCode.ToString()
						+ " extended = " + resultCodeExtended.ToString());
				}
			}
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "beginRemoval(arg1)",
                        "COM Exception e.Message "
                         + e.Message
                         + " e.StackTrace "
                         + e.StackTrace);
                }
                returnValue = ErrorCodeConstants.OPOS_E_FAILURE;
                resultCode = returnValue;
            }

            traceLogger.Write(TraceLevel.Verbose, "BeginRemoval",
				"(" + arg1.ToString()
				+ ") - Returning "
				+ returnValue.ToString()
				);
			return returnValue;
		}

		/// <summary>
		/// Forwards beginInsertion with its integer argument and the shared result mapping.
		/// </summary>
		public int BeginInsertion(int arg1)
		{
			traceLogger.Write(TraceLevel.Verbose, "BeginInsertion",
				"(" + arg1.ToString()
				+ ") - Entry"
				);
			int returnValue = 0;

			clearErrorCodes();
			try
			{
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "beginInsertion(arg1)", "Calling remotableService.beginInsertion(arg1)");
                }
    				remoteableService.beginInsertion(arg1);
			}
			catch ( PointOfServiceException e )
			{
				returnValue = e.ErrorCode;
				resultCode = returnValue; 
				resultCodeExtended = e.ErrorCodeExtended;
				if ( traceLogger.isActive() )
				{
					traceLogger.Write(TraceLevel.Error, "beginInsertion(arg1)", 
						"POSException calling remotableService.beginInsertion(arg1), resultCode = " 
						+ resultCode.ToString()
						+ " extended = " + resultCodeExtended.ToString());
				}
			}
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "beginInsertion(arg1)",
                        "COM Exception e.Message "
                         + e.Message
                         + " e.StackTrace "
                         + e.StackTrace);
                }
                returnValue = ErrorCodeConstants.OPOS_E_FAILURE;
                resultCode = returnValue;
            }

            traceLogger.Write(TraceLevel.Verbose, "BeginInsertion",
				"(" + arg1.ToString()
				+ ") - Returning "
				+ returnValue.ToString()
				);

			return returnValue;
		}

		/// <summary>
		/// Forwards endInsertion with the shared result mapping.
		/// </summary>
		public int EndInsertion()
		{
			traceLogger.Write(TraceLevel.Verbose, "EndInsertion",
				"() - Entry"
				);
			int returnValue = 0;

			clearErrorCodes();
			try
			{
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "endInsertion()", "Calling remotableService.endInsertion()");
                }
                remoteableService.endInsertion();
			}
			catch ( PointOfServiceException e )
			{
				returnValue = e.ErrorCode;
				resultCode = returnValue; 
				resultCodeExtended = e.ErrorCodeExtended;
				if ( traceLogger.isActive() )
				{
					traceLogger.Write(TraceLevel.Error, "endInsertion()", 
						"POSException calling remotableService.endInsertion(), resultCode = " 
						+ resultCode.ToString()
						+ " extended = " + resultCodeExtended.ToString());
				}
			}
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "endInsertion()",
                        "COM Exception e.Message "
                         + e.Message
                         + " e.StackTrace "
                         + e.StackTrace);
                }
                returnValue = ErrorCodeConstants.OPOS_E_FAILURE;
                resultCode = returnValue;
            }

            traceLogger.Write(TraceLevel.Verbose, "EndInsertion",
				"() - Returning "
				+ returnValue.ToString()
				);

			return returnValue;
		}

		/// <summary>
		/// Decodes the statistics string with the converter and forwards it; a null argument throws
		/// at the entry trace before the try.
		/// </summary>
		public int ResetStatistics(String arg1)
		{
			traceLogger.Write(TraceLevel.Verbose, "ResetStatistics",
				"(" + arg1.ToString()
				+ ") - Entry"
				);
			int returnValue = 0;

			clearErrorCodes();
			try
			{
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "resetStatistics(binaryConverter.DecodeToString(arg1))", "Calling remotableService.resetStatistics(binaryConverter.DecodeToString(arg1))");
                }
    				// Decoding happens inside the try, so a converter exception becomes
    				// OPOS_E_FAILURE.
    				remoteableService.resetStatistics(binaryConverter.DecodeToString(arg1));
			}
			catch ( PointOfServiceException e )
			{
				returnValue = e.ErrorCode;
				resultCode = returnValue; 
				resultCodeExtended = e.ErrorCodeExtended;
				if ( traceLogger.isActive() )
				{
					traceLogger.Write(TraceLevel.Error, "resetStatistics(binaryConverter.DecodeToString(arg1))", 
						"POSException calling remotableService.resetStatistics(binaryConverter.DecodeToString(arg1)), resultCode = " 
						+ resultCode.ToString()
						+ " extended = " + resultCodeExtended.ToString());
				}
			}
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "resetStatistics(binaryConverter.DecodeToString(arg1))",
                        "COM Exception e.Message "
                         + e.Message
                         + " e.StackTrace "
                         + e.StackTrace);
                }
                returnValue = ErrorCodeConstants.OPOS_E_FAILURE;
                resultCode = returnValue;
            }

            traceLogger.Write(TraceLevel.Verbose, "ResetStatistics",
				"(" + arg1.ToString()
				+ ") - Returning "
				+ returnValue.ToString()
				);

			return returnValue;
		}

		/// <summary>
		/// Decodes the firmware file name with the converter before forwarding it, the same way as
		/// ResetStatistics.
		/// </summary>
		public int UpdateFirmware(String arg1)
		{
			traceLogger.Write(TraceLevel.Verbose, "UpdateFirmware",
				"(" + arg1.ToString()
				+ ") - Entry"
				);
			int returnValue = 0;

			clearErrorCodes();
			try
			{
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "updateFirmware(binaryConverter.DecodeToString(arg1))", "Calling remotableService.updateFirmware(binaryConverter.DecodeToString(arg1))");
                }
    				remoteableService.updateFirmware(
					binaryConverter.DecodeToString(arg1));
			}
			catch ( PointOfServiceException e )
			{
				returnValue = e.ErrorCode;
				resultCode = returnValue; 
				resultCodeExtended = e.ErrorCodeExtended;
				if ( traceLogger.isActive() )
				{
					traceLogger.Write(TraceLevel.Error, "updateFirmware(binaryConverter.DecodeToString(arg1))", 
						"POSException calling remotableService.updateFirmware(binaryConverter.DecodeToString(arg1)), resultCode = " 
						+ resultCode.ToString()
						+ " extended = " + resultCodeExtended.ToString());
				}
			}
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "updateFirmware(binaryConverter.DecodeToString(arg1))",
                        "COM Exception e.Message "
                         + e.Message
                         + " e.StackTrace "
                         + e.StackTrace);
                }
                returnValue = ErrorCodeConstants.OPOS_E_FAILURE;
                resultCode = returnValue;
            }

            traceLogger.Write(TraceLevel.Verbose, "UpdateFirmware",
				"(" + arg1.ToString()
				+ ") - Returning "
				+ returnValue.ToString()
				);
			return returnValue;
		}


		/// <summary>
		/// Opens the named device on the remote service and records the COM callback object. It
		/// must be the first COM call after creation, because the event handlers rely on
		/// coInterface and the trace relies on the device class and name set here. Success sets
		/// opened and openResult 0, while any failure sets openResult 450.
		/// </summary>
		public int OpenService(String DeviceClass, String DeviceName, 
			[MarshalAs(UnmanagedType.IDispatch)]object COInterface)
		{
		
	
			// Restarts tracing under the real device class and name, replacing the generic setup
			// done in the constructor.
			traceLogger.InitializeTrace(DeviceClass, DeviceName);
            if (traceLogger.isActive())
            {
                // COInterface.ToString runs only when tracing is active, so a null callback object
                // throws here only in that case.
                traceLogger.Write(TraceLevel.Verbose, "OpenService",
                    "(" + DeviceClass
                    + ", " + DeviceName
                    + ", " + COInterface.ToString()
                    + ") - Entry"
                    );
            }
			// Stored before the remote open so an event raised during open already finds the
			// callback object.
			coInterface = COInterface;

			int returnValue = 0;

			clearErrorCodes();
			try
			{
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "OpenService", "Calling remotableService.open()");
                }
                // Passes the hosting process Id along with the device name.
                remoteableService.open(DeviceName, this.OPOSAppProcess.Id);
			}
			catch ( PointOfServiceException e )
			{
				returnValue = e.ErrorCode;
				resultCode = returnValue; 
				resultCodeExtended = e.ErrorCodeExtended;
				if ( traceLogger.isActive() )
				{
					traceLogger.Write(TraceLevel.Error, "OpenService", 
						"POSException calling remotableService.open(), resultCode = " 
						+ resultCode.ToString()
						+ " extended = " + resultCodeExtended.ToString());
				}
			}
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "OpenService",
                        "Exception Type: " 
                         + e.GetType().ToString()
                         + " calling remotableService.open()" 
                         +", msg  = "
                         + e.Message);
                }
                // A non-POS exception returns OPOS_E_FAILURE here but is not copied into
                // resultCode, so ResultCode reads 0 after this path.
                returnValue = ErrorCodeConstants.OPOS_E_FAILURE;
            }

			// Any nonzero return, POS or general, counts as a failed open.
			if (returnValue != 0)
			{
				openResult = 450;
			}
			else
			{
				openResult = 0;
				opened = true;
			}
            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "OpenService",
                    "binaryConverter.setDeviceName(" + DeviceName + ")");
            }
            // The converter learns the device name whether or not the open succeeded.
            binaryConverter.setDeviceName(DeviceName);
            if (traceLogger.isActive())
			{
                traceLogger.Write(TraceLevel.Verbose, "OpenService",
                    "("+ DeviceClass
                    + ", " + DeviceName
                    + ", " + COInterface.ToString()
                    + ") - returning "
                    + returnValue.ToString()
                    ); 
			}
			return returnValue;	
		}

		/// <summary>
		/// Forwards storeImage with its integer argument and the shared result mapping.
		/// </summary>
		public int StoreImage(int arg1)
		{
			traceLogger.Write(TraceLevel.Verbose, "StoreImage",
				"(" + arg1.ToString()
				+ ") - Entry"
				);
			int returnValue = 0;

			clearErrorCodes();
			try
			{
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "storeImage(arg1)", "Calling remotableService.storeImage(arg1)");
                }
    				remoteableService.storeImage(arg1);
			}
			catch ( PointOfServiceException e )
			{
				returnValue = e.ErrorCode;
				resultCode = returnValue; 
				resultCodeExtended = e.ErrorCodeExtended;
				if ( traceLogger.isActive() )
				{
					traceLogger.Write(TraceLevel.Error, "storeImage(arg1)", 
						"POSException calling remotableService.storeImage(arg1), resultCode = " 
						+ resultCode.ToString()
						+ " extended = " + resultCodeExtended.ToString());
				}
			}
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "storeImage(arg1)",
                        "COM Exception e.Message "
                         + e.Message
                         + " e.StackTrace "
                         + e.StackTrace);
                }
                returnValue = ErrorCodeConstants.OPOS_E_FAILURE;
                resultCode = returnValue;
            }

            traceLogger.Write(TraceLevel.Verbose, "StoreImage",
				"(" + arg1.ToString()
				+ ") - Returning "
				+ returnValue.ToString()
				);

			return returnValue;
		}

		/// <summary>
		/// Decodes the statistics string with the converter and forwards it, like ResetStatistics.
		/// </summary>
		public int UpdateStatistics(string arg1)
		{
			traceLogger.Write(TraceLevel.Verbose, "UpdateStatistics",
				"(" + arg1.ToString()
				+ ") - Entry"
				);
			int returnValue = 0;

			clearErrorCodes();
			try
			{
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "updateStatistics(binaryConverter.DecodeToString(arg1))", "Calling remotableService.updateStatistics(binaryConverter.DecodeToString(arg1))");
                }
                remoteableService.updateStatistics(binaryConverter.DecodeToString(arg1));
			}
			catch ( PointOfServiceException e )
			{
				returnValue = e.ErrorCode;
				resultCode = returnValue; 
				resultCodeExtended = e.ErrorCodeExtended;
				if ( traceLogger.isActive() )
				{
					traceLogger.Write(TraceLevel.Error, "updateStatistics(binaryConverter.DecodeToString(arg1))", 
						"POSException calling remotableService.updateStatistics(binaryConverter.DecodeToString(arg1)), resultCode = " 
						+ resultCode.ToString()
						+ " extended = " + resultCodeExtended.ToString());
				}
			}
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "updateStatistics(binaryConverter.DecodeToString(arg1))",
                        "COM Exception e.Message "
                         + e.Message
                         + " e.StackTrace "
                         + e.StackTrace);
                }
                returnValue = ErrorCodeConstants.OPOS_E_FAILURE;
                resultCode = returnValue;
            }

            traceLogger.Write(TraceLevel.Verbose, "UpdateStatistics",
				"(" + arg1.ToString()
				+ ") - Returning "
				+ returnValue.ToString()
				);
			return returnValue;
		}

		/// <summary>
		/// Forwards retrieveMemory with its integer argument and the shared result mapping.
		/// </summary>
		public int RetrieveMemory(int arg1)
		{
			traceLogger.Write(TraceLevel.Verbose, "RetrieveMemory",
				"(" + arg1.ToString()
				+ ") - Entry"
				);
			int returnValue = 0;

			clearErrorCodes();
			try
			{
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "retrieveMemory(arg1)", "Calling remotableService.retrieveMemory(arg1)");
                }
    				remoteableService.retrieveMemory(arg1);
			}
			catch ( PointOfServiceException e )
			{
				returnValue = e.ErrorCode;
				resultCode = returnValue; 
				resultCodeExtended = e.ErrorCodeExtended;
				if ( traceLogger.isActive() )
				{
					traceLogger.Write(TraceLevel.Error, "retrieveMemory(arg1)", 
						"POSException calling remotableService.retrieveMemory(arg1), resultCode = " 
						+ resultCode.ToString()
						+ " extended = " + resultCodeExtended.ToString());
				}
			}
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "retrieveMemory(arg1)",
                        "COM Exception e.Message "
                         + e.Message
                         + " e.StackTrace "
                         + e.StackTrace);
                }
                returnValue = ErrorCodeConstants.OPOS_E_FAILURE;
                resultCode = returnValue;
            }

            traceLogger.Write(TraceLevel.Verbose, "RetrieveMemory",
				"(" + arg1.ToString()
				+ ") - Returning "
				+ returnValue.ToString()
				);

			return returnValue;
		}

		/// <summary>
		/// Sends a vendor command with a by-reference integer and string. The string is decoded on
		/// the way in and re-encoded with the default ANSI code page and the converter on the way
		/// out, and the integer travels through a one-element array.
		/// </summary>
		public int DirectIO(int Command, ref int Data, ref string directIOString)
		{
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "DirectIO",
					"DirectIO entry - directIOString = "
					+ directIOString);
			}
			// Seeded with the caller's Data so an unchanged slot returns the original value, e.g.
			// Data 5 stays 5 unless the remote call writes the slot.
			int[] dataArray = new int[1] {Data};
            // Decoding runs before the try, so an exception from the converter here reaches the
            // COM caller instead of becoming a result code.
            Object decodedString = binaryConverter.DecodeToString(directIOString);
			int returnValue = 0;
			clearErrorCodes();
			try
			{
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "directIO(Command, ref dataArray, ref decodedString)", "Calling remotableService.directIO(Command, ref dataArray, ref decodedString)");
                }
    				// The decoded value is passed as an object by reference, so the remote side
    				// may replace it with a new string or null.
    				remoteableService.directIO(Command, ref dataArray,
					ref decodedString);
			}
			catch ( PointOfServiceException e )
			{
				returnValue = e.ErrorCode;
				resultCode = returnValue; 
				resultCodeExtended = e.ErrorCodeExtended;
				if ( traceLogger.isActive() )
				{
					traceLogger.Write(TraceLevel.Error, "directIO(Command, ref dataArray, ref decodedString)", 
						"POSException calling remotableService.directIO(Command, ref dataArray, ref decodedString), resultCode = " 
						+ resultCode.ToString()
						+ " extended = " + resultCodeExtended.ToString());
				}
			}
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "directIO(Command, ref dataArray, ref decodedString)",
                        "COM Exception e.Message "
                         + e.Message
                         + " e.StackTrace "
                         + e.StackTrace);
                }
                returnValue = ErrorCodeConstants.OPOS_E_FAILURE;
                resultCode = returnValue;
            }

            // A null from the remote side gives the COM caller a null string instead of an encoded
            // one.
            if (decodedString == null)
            {
                directIOString = null;
            }
            else
            {
                // The cast assumes the remote side returned a string; any other type throws
                // InvalidCastException outside the try.
                string tempString = (string)decodedString; 
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "DirectIO(Command, Data, decodedString)", "directIOString BEFORE binaryConverter.Encode=" + tempString);
                }
                // The string becomes bytes with the system default ANSI code page before encoding,
                // matching how onDirectIO encodes event blobs.
                byte[] binaryString = Encoding.Default.GetBytes(tempString);
                directIOString = binaryConverter.Encode(binaryString);           

                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "DirectIO(Command, Data, decodedString)", "directIOString AFTER binaryConverter.Encode=" + directIOString);
                }
            }
			// Copies the possibly updated slot back, e.g. a remote write of 7 makes Data 7 for the
			// caller.
			Data = dataArray[0];

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "DirectIO(Command, Data, decodedString)",
                    "Data=" + Data);
            }
			return returnValue;

		}

		/// <summary>
		/// Forwards checkHealth with the requested level. SetPropertyNumber also calls this method
		/// when BinaryConversion changes and relies on its return value.
		/// </summary>
		public int CheckHealth(int arg1)
		{
			traceLogger.Write(TraceLevel.Verbose, "CheckHealth",
				"(" + arg1.ToString()
				+ ") - Entry"
				);
			int returnValue = 0;

			clearErrorCodes();
			try
			{
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "checkHealth(arg1)", "Calling remotableService.checkHealth(arg1)");
                }
    				remoteableService.checkHealth(arg1);
			}
			catch ( PointOfServiceException e )
			{
				returnValue = e.ErrorCode;
				resultCode = returnValue; 
				resultCodeExtended = e.ErrorCodeExtended;
				if ( traceLogger.isActive() )
				{
					traceLogger.Write(TraceLevel.Error, "checkHealth(arg1)", 
						"POSException calling remotableService.checkHealth(arg1), resultCode = " 
						+ resultCode.ToString()
						+ " extended = " + resultCodeExtended.ToString());
				}
			}
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "checkHealth(arg1)",
                        "COM Exception e.Message "
                         + e.Message
                         + " e.StackTrace "
                         + e.StackTrace);
                }
                returnValue = ErrorCodeConstants.OPOS_E_FAILURE;
                resultCode = returnValue;
            }

            traceLogger.Write(TraceLevel.Verbose, "CheckHealth",
				"(" + arg1.ToString()
				+ ") - Returning "
				+ returnValue.ToString()
				);

			return returnValue;
		}

		/// <summary>
		/// Claims the device with the caller's timeout passed unchanged; only
		/// PointOfServiceException is caught, so other exceptions reach the COM caller.
		/// </summary>
		public int ClaimDevice(int timeout)
		{
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ClaimDevice", 
					"(" + timeout.ToString()
					+ ") - Entry");
			}

			int returnValue = 0;

			clearErrorCodes();
			try
			{
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "ClaimDevice", "Calling remotableService.claim()");
                }
                remoteableService.claim(timeout);
			}
			catch ( PointOfServiceException e )
			{
				returnValue = e.ErrorCode;
				resultCode = returnValue; 
				resultCodeExtended = e.ErrorCodeExtended;
				if ( traceLogger.isActive() )
				{
					traceLogger.Write(TraceLevel.Error, "ClaimDevice", 
						"POSException calling remotableService.claim(), resultCode = " 
						+ resultCode.ToString()
						+ " extended = " + resultCodeExtended.ToString());
				}
			}

			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ClaimDevice",
					"(" + timeout.ToString()
					+ ") - returning "
					+ returnValue.ToString()
					);
			}

			return returnValue;
		}

		/// <summary>
		/// Forwards clearInputProperties with the shared result mapping.
		/// </summary>
		public int ClearInputProperties()
		{
            traceLogger.Write(TraceLevel.Verbose, "ClearInputProperties",
                "() - Entry");
			int returnValue = 0;

			clearErrorCodes();
			try
			{
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "clearInputProperties()", "Calling remotableService.clearInputProperties()");
                }
                remoteableService.clearInputProperties();
			}
			catch ( PointOfServiceException e )
			{
				returnValue = e.ErrorCode;
				resultCode = returnValue; 
				resultCodeExtended = e.ErrorCodeExtended;
				if ( traceLogger.isActive() )
				{
					traceLogger.Write(TraceLevel.Error, "clearInputProperties()", 
						"POSException calling remotableService.clearInputProperties(), resultCode = " 
						+ resultCode.ToString()
						+ " extended = " + resultCodeExtended.ToString());
				}
			}
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "clearInputProperties()",
                        "COM Exception e.Message "
                         + e.Message
                         + " e.StackTrace "
                         + e.StackTrace);
                }
                returnValue = ErrorCodeConstants.OPOS_E_FAILURE;
                resultCode = returnValue;
            }

            traceLogger.Write(TraceLevel.Verbose, "ClearInputProperties",
                "() - Returning "
				+ returnValue.ToString()
				);
			return returnValue;
		}

		/// <summary>
		/// Forwards endRemoval with the shared result mapping.
		/// </summary>
		public int EndRemoval()
		{
			traceLogger.Write(TraceLevel.Verbose, "EndRemoval",
				"() - Entry"
				);
			int returnValue = 0;

			clearErrorCodes();
			try
			{
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "endRemoval()", "Calling remotableService.endRemoval()");
                }
                remoteableService.endRemoval();
			}
			catch ( PointOfServiceException e )
			{
				returnValue = e.ErrorCode;
				resultCode = returnValue; 
				resultCodeExtended = e.ErrorCodeExtended;
				if ( traceLogger.isActive() )
				{
					traceLogger.Write(TraceLevel.Error, "endRemoval()", 
						"POSException calling remotableService.endRemoval(), resultCode = " 
						+ resultCode.ToString()
						+ " extended = " + resultCodeExtended.ToString());
				}
			}
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "endRemoval()",
                        "COM Exception e.Message "
                         + e.Message
                         + " e.StackTrace "
                         + e.StackTrace);
                }
                returnValue = ErrorCodeConstants.OPOS_E_FAILURE;
                resultCode = returnValue;
            }

            traceLogger.Write(TraceLevel.Verbose, "EndRemoval",
				"() - Returning "
				+ returnValue.ToString()
				);

			return returnValue;
		}

		/// <summary>
		/// Records the control object's freeze request and pushes the combined state to the remote
		/// service; it always returns 0 and does not touch resultCode.
		/// </summary>
		public int COFreezeEvents(bool Freeze)
		{
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "COFreezeEvents",
					"(" + Freeze.ToString() + ")");
			}
			coFreezeEvents = Freeze;
            // Either flag freezes events, e.g. Freeze true with the application's flag false still
            // sets the remote FreezeEvents to true; both must be false to unfreeze. A null proxy
            // throws here outside any try.
            remoteableService.FreezeEvents = coFreezeEvents || freezeEvents;

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "COFreezeEvents",
                    string.Format("opened = {0}", opened));
            }
            return 0;
		}

		/// <summary>
		/// Returns the value OpenService stored: 0 after a successful open, 450 after a failed one,
		/// and 0 before OpenService has run.
		/// </summary>
		public int GetOpenResult()
		{
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "GetOpenResult", 
					"Returning = " + openResult.ToString());
			}
			return openResult;
		}

		/// <summary>
		/// Resets both error codes; nearly every operation starts with it so the codes describe
		/// only that operation.
		/// </summary>
		private void clearErrorCodes()
		{
			resultCode = 0;
			resultCodeExtended = 0;
		}

		/// <summary>
		/// Returns a numeric property by index. ResultCode and ResultCodeExtended come from local
		/// fields, BinaryConversion from the converter, and every other known index from the remote
		/// service, with booleans mapped to 1 or 0. A PointOfServiceException records its codes and
		/// returns 0, and an unknown index sets OPOS_E_ILLEGAL and returns 0.
		/// </summary>
		public int GetPropertyNumber(int PropIndex)
		{
			// Reading ResultCode or ResultCodeExtended must not clear them, otherwise a client
			// could never read the codes left by its previous call.
			if ( ( PropIndex != (int)OPOS_CheckScanner.OPOS_PROP_RESULTCODE ) &&
				( PropIndex != (int)OPOS_CheckScanner.OPOS_PROP_RESULTCODEEXTENDED ) )
			{
				clearErrorCodes();
			}
			if (traceLogger.isActive())
			{
				// Casting to the enum for the trace prints the member name for known indexes and
				// the bare number otherwise.
				traceLogger.Write(TraceLevel.Verbose, "GetPropertyNumber",
					"(" + PropIndex.ToString()
					+ " - " + ((OPOS_CheckScanner)PropIndex).ToString()
					+ ") - Entry");
			}
			// Each case returns directly from inside its try, so no break is needed and control
			// never falls through to the error return at the end.
			switch ( (OPOS_CheckScanner)PropIndex )
			{
				case OPOS_CheckScanner.OPOS_PROP_RESULTCODE:
					return resultCode;

				case OPOS_CheckScanner.OPOS_PROP_RESULTCODEEXTENDED:
					return resultCodeExtended;

				case OPOS_CheckScanner.OPOS_PROP_BINARYCONVERSION:
					// Read from the local converter without a remote call, so it works even when
					// the remote service is unreachable.
					return (int)binaryConverter.BinaryConversion;

				case OPOS_CheckScanner.OPOS_PROP_CAPAUTOGENERATEIMAGETAGDATA:
				{
					try
					{
						// Boolean properties become 1 for true and 0 for false, the numeric form
						// the COM interface uses.
						return remoteableService.CapAutoGenerateImageTagData == true ? 1 : 0;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "CapAutoGenerateImageTagData", 
								"POSException calling remotableService.CapAutoGenerateImageTagData(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						// Returning 0 on failure leaves the caller to check ResultCode, since 0 is
						// also a valid property value.
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_FREEZEEVENTS:
				{
					try
					{
						// Reads the remote FreezeEvents, which may be the combination
						// COFreezeEvents pushed rather than the application's own freezeEvents
						// flag.
						return remoteableService.FreezeEvents == true ? 1 : 0;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "FreezeEvents", 
								"POSException calling remotableService.FreezeEvents(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_CONTRAST:
				{
					try
					{
						// Integer properties such as Contrast are returned as the remote service
						// reports them, without conversion.
						return remoteableService.Contrast;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "Contrast", 
								"POSException calling remotableService.Contrast(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_CAPAUTOGENERATEFILEID:
				{
					try
					{
						return remoteableService.CapAutoGenerateFileID == true ? 1 : 0;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "CapAutoGenerateFileID", 
								"POSException calling remotableService.CapAutoGenerateFileID(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_CLAIMED:
				{
					try
					{
						return remoteableService.Claimed == true ? 1 : 0;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "Claimed", 
								"POSException calling remotableService.Claimed(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_CONCURRENTMICR:
				{
					try
					{
						return remoteableService.ConcurrentMICR == true ? 1 : 0;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "ConcurrentMICR", 
								"POSException calling remotableService.ConcurrentMICR(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_DATACOUNT:
				{
					try
					{
						return remoteableService.DataCount;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "DataCount", 
								"POSException calling remotableService.DataCount(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_DOCUMENTHEIGHT:
				{
					try
					{
						return remoteableService.DocumentHeight;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "DocumentHeight", 
								"POSException calling remotableService.DocumentHeight(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_DEVICEENABLED:
				{
					try
					{
						return remoteableService.DeviceEnabled == true ? 1 : 0;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "DeviceEnabled", 
								"POSException calling remotableService.DeviceEnabled(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_CAPIMAGEFORMAT:
				{
					try
					{
						return remoteableService.CapImageFormat;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "CapImageFormat", 
								"POSException calling remotableService.CapImageFormat(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_CAPCOMPAREFIRMWAREVERSION:
				{
					try
					{
						return remoteableService.CapCompareFirmwareVersion == true ? 1 : 0;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "CapCompareFirmwareVersion", 
								"POSException calling remotableService.CapCompareFirmwareVersion(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_CAPMICRDEVICE:
				{
					try
					{
						return remoteableService.CapMICRDevice == true ? 1 : 0;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "CapMICRDevice", 
								"POSException calling remotableService.CapMICRDevice(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_CAPIMAGETAGDATA:
				{
					try
					{
						return remoteableService.CapImageTagData == true ? 1 : 0;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "CapImageTagData", 
								"POSException calling remotableService.CapImageTagData(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_STATE:
				{
					try
					{
						return remoteableService.State;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "State", 
								"POSException calling remotableService.State(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_CAPCONCURRENTMICR:
				{
					try
					{
						return remoteableService.CapConcurrentMICR == true ? 1 : 0;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "CapConcurrentMICR", 
								"POSException calling remotableService.CapConcurrentMICR(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_DOCUMENTWIDTH:
				{
					try
					{
						return remoteableService.DocumentWidth;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "DocumentWidth", 
								"POSException calling remotableService.DocumentWidth(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_POWERNOTIFY:
				{
					try
					{
						return remoteableService.PowerNotify;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "PowerNotify", 
								"POSException calling remotableService.PowerNotify(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_FILEINDEX:
				{
					try
					{
						return remoteableService.FileIndex;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "FileIndex", 
								"POSException calling remotableService.FileIndex(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_MAPMODE:
				{
					try
					{
						return remoteableService.MapMode;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "MapMode", 
								"POSException calling remotableService.MapMode(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_CROPAREACOUNT:
				{
					try
					{
						return remoteableService.CropAreaCount;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "CropAreaCount", 
								"POSException calling remotableService.CropAreaCount(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_CAPPOWERREPORTING:
				{
					try
					{
						return remoteableService.CapPowerReporting;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "CapPowerReporting", 
								"POSException calling remotableService.CapPowerReporting(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_POWERSTATE:
				{
					try
					{
						return remoteableService.PowerState;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "PowerState", 
								"POSException calling remotableService.PowerState(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_CAPSTATISTICSREPORTING:
				{
					try
					{
						return remoteableService.CapStatisticsReporting == true ? 1 : 0;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "CapStatisticsReporting", 
								"POSException calling remotableService.CapStatisticsReporting(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_IMAGEMEMORYSTATUS:
				{
					try
					{
						return remoteableService.ImageMemoryStatus;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "ImageMemoryStatus", 
								"POSException calling remotableService.ImageMemoryStatus(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_REMAININGIMAGESESTIMATE:
				{
					try
					{
						return remoteableService.RemainingImagesEstimate;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "RemainingImagesEstimate", 
								"POSException calling remotableService.RemainingImagesEstimate(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_AUTODISABLE:
				{
					try
					{
						return remoteableService.AutoDisable == true ? 1 : 0;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "AutoDisable", 
								"POSException calling remotableService.AutoDisable(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_COLOR:
				{
					try
					{
						return remoteableService.Color;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "Color", 
								"POSException calling remotableService.Color(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_QUALITY:
				{
					try
					{
						return remoteableService.Quality;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "Quality", 
								"POSException calling remotableService.Quality(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_CAPVALIDATIONDEVICE:
				{
					try
					{
						return remoteableService.CapValidationDevice == true ? 1 : 0;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "CapValidationDevice", 
								"POSException calling remotableService.CapValidationDevice(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_CAPAUTOSIZE:
				{
					try
					{
						return remoteableService.CapAutoSize == true ? 1 : 0;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "CapAutoSize", 
								"POSException calling remotableService.CapAutoSize(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_CAPCOLOR:
				{
					try
					{
						return remoteableService.CapColor;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "CapColor", 
								"POSException calling remotableService.CapColor(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_CAPSTOREIMAGEFILES:
				{
					try
					{
						return remoteableService.CapStoreImageFiles == true ? 1 : 0;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "CapStoreImageFiles", 
								"POSException calling remotableService.CapStoreImageFiles(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_CAPUPDATESTATISTICS:
				{
					try
					{
						return remoteableService.CapUpdateStatistics == true ? 1 : 0;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "CapUpdateStatistics", 
								"POSException calling remotableService.CapUpdateStatistics(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_DATAEVENTENABLED:
				{
					try
					{
						return remoteableService.DataEventEnabled == true ? 1 : 0;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "DataEventEnabled", 
								"POSException calling remotableService.DataEventEnabled(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_CAPAUTOCONTRAST:
				{
					try
					{
						return remoteableService.CapAutoContrast == true ? 1 : 0;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "CapAutoContrast", 
								"POSException calling remotableService.CapAutoContrast(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_CAPCONTRAST:
				{
					try
					{
						return remoteableService.CapContrast == true ? 1 : 0;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "CapContrast", 
								"POSException calling remotableService.CapContrast(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_DEVICESERVICEVERSION:
				{
					try
					{
						return remoteableService.DeviceServiceVersion;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "DeviceServiceVersion", 
								"POSException calling remotableService.DeviceServiceVersion(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_IMAGEFORMAT:
				{
					try
					{
						return remoteableService.ImageFormat;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "ImageFormat", 
								"POSException calling remotableService.ImageFormat(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_CAPUPDATEFIRMWARE:
				{
					try
					{
						return remoteableService.CapUpdateFirmware == true ? 1 : 0;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "CapUpdateFirmware", 
								"POSException calling remotableService.CapUpdateFirmware(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_MAXCROPAREAS:
				{
					try
					{
						return remoteableService.MaxCropAreas;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "MaxCropAreas", 
								"POSException calling remotableService.MaxCropAreas(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

				case OPOS_CheckScanner.OPOS_PROP_CAPDEFINECROPAREA:
				{
					try
					{
						return remoteableService.CapDefineCropArea == true ? 1 : 0;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "CapDefineCropArea", 
								"POSException calling remotableService.CapDefineCropArea(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return 0;
					}
				}

			}
			// Reached only for an index no case handles; resultCodeExtended keeps whatever it held
			// before, because only resultCode is set here.
			resultCode = ErrorCodeConstants.OPOS_E_ILLEGAL;
			return 0;
		}
        /// <summary>
        /// Sets a numeric property by index. Booleans are sent as true for any nonzero Number,
        /// integers pass through unchanged, and a PointOfServiceException only records codes.
        /// BinaryConversion is stored locally after a health check, and an unknown index sets
        /// OPOS_E_ILLEGAL.
        /// </summary>
        public void SetPropertyNumber(int PropIndex, int Number)
        {
            // Cleared up front, so a successful set leaves ResultCode at 0.
            clearErrorCodes();
            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "SetPropertyNumber",
                    "(" + PropIndex.ToString()
                    + " - " + ((OPOS_CheckScanner)PropIndex).ToString()
                    + ", " + Number.ToString()
                    + ") - Entry");
            }
            switch ((OPOS_CheckScanner)PropIndex)
            {
                case OPOS_CheckScanner.OPOS_PROP_BINARYCONVERSION:
                    try
                    {
    					// The internal health check runs first, and its own clearErrorCodes and
    					// result mapping happen before the switch below rewrites the codes.
    					int checkHealthResult = CheckHealth(
                                ErrorCodeConstants.OPOS_CH_INTERNAL);
                        // The result decides whether the new conversion mode is accepted.
                        switch (checkHealthResult)
                        {
                            case ErrorCodeConstants.OPOS_SUCCESS:
                            // Besides success, the raw CheckHealth results 103 and 105 also let
                            // the new conversion be stored and reset both codes; any other result
                            // leaves the conversion unchanged.
                            case 103:
                            case 105:
                                resultCode = ErrorCodeConstants.OPOS_SUCCESS;
                                resultCodeExtended = 0;
                                // The integer is cast straight to the conversion enum, so an
                                // out-of-range number is still stored unless the converter's
                                // setter rejects it.
                                binaryConverter.BinaryConversion =
                                    (OPOS_BinaryConversion)Number;
                                break;
                            default:
                                // A failed health check is reported as the property-set result,
                                // e.g. OPOS_E_FAILURE from CheckHealth becomes resultCode.
                                resultCode = checkHealthResult;
                                break;
                        }
                    }
                    catch (BinaryConverterException e2)
                    {
                        // CheckHealth handles exceptions from the remote call itself, so this
                        // catch is aimed at the BinaryConversion assignment.
                        resultCode = e2.ErrorCode;
                        resultCodeExtended = e2.ErrorCodeExtended;
                        if (traceLogger.isActive())
                        {
                            traceLogger.Write(TraceLevel.Error, "SetPropertyNumber",
                                "BinaryConverterException, resultCode = "
                                + resultCode.ToString()
                                + " extended = " + resultCodeExtended.ToString());
                        }
                    }
                    break;

                case OPOS_CheckScanner.OPOS_PROP_FREEZEEVENTS:
                    // Any nonzero Number freezes, e.g. 2 and -1 both set the flag true.
                    if (Number != 0)
                    {
                        freezeEvents = true;
                    }
                    else
                    {
                        freezeEvents = false;
                    }
                    // Sends only the application's flag, not the combination with coFreezeEvents
                    // that COFreezeEvents sends; this assignment is outside any try, so a remote
                    // exception reaches the caller.
                    remoteableService.FreezeEvents = freezeEvents;
                    break;

                case OPOS_CheckScanner.OPOS_PROP_CONTRAST:
                {
                    try
                    {
                        remoteableService.Contrast = Number;
                    }
                    catch ( PointOfServiceException E )
                    {
                        resultCode = E.ErrorCode;
                        resultCodeExtended = E.ErrorCodeExtended;
                        if ( traceLogger.isActive() )
                        {
                            traceLogger.Write(TraceLevel.Error, "Contrast", 
                                "POSException calling remotableService.Contrast(), resultCode = " 
                                + resultCode.ToString()
                                + " extended = " + resultCodeExtended.ToString());
                        }
                    }
                }
                break;
                case OPOS_CheckScanner.OPOS_PROP_CONCURRENTMICR:
                {
                    try
                    {
                        // Booleans are sent as true for any nonzero Number and false for 0.
                        if (Number != 0)
                        {
                            remoteableService.ConcurrentMICR = true;
                        }
                        else
                        {
                            remoteableService.ConcurrentMICR = false;
                        }
                    }
                    catch (PointOfServiceException E)
                    {
                        resultCode = E.ErrorCode;
                        resultCodeExtended = E.ErrorCodeExtended;
                        if (traceLogger.isActive())
                        {
                            traceLogger.Write(TraceLevel.Error, "ConcurrentMICR",
                                "POSException calling remotableService.ConcurrentMICR(), resultCode = "
                                + resultCode.ToString()
                                + " extended = " + resultCodeExtended.ToString());
                        }
                    }
                }
                break;
                case OPOS_CheckScanner.OPOS_PROP_DOCUMENTHEIGHT:
                {
                    try
                    {
                        remoteableService.DocumentHeight = Number;
                    }
                    catch ( PointOfServiceException E )
                    {
                        resultCode = E.ErrorCode;
                        resultCodeExtended = E.ErrorCodeExtended;
                        if ( traceLogger.isActive() )
                        {
                            traceLogger.Write(TraceLevel.Error, "DocumentHeight", 
                                "POSException calling remotableService.DocumentHeight(), resultCode = " 
                                + resultCode.ToString()
                                + " extended = " + resultCodeExtended.ToString());
                        }
                    }
                }
                break;
                case OPOS_CheckScanner.OPOS_PROP_DEVICEENABLED:
                {
                    try
                    {
                        if (Number != 0)
                        {
                            remoteableService.DeviceEnabled = true;
                        }
                        else
                        {
                            remoteableService.DeviceEnabled = false;
                        }
                    }
                    catch ( PointOfServiceException E )
                    {
                        resultCode = E.ErrorCode;
                        resultCodeExtended = E.ErrorCodeExtended;
                        if ( traceLogger.isActive() )
                        {
                            traceLogger.Write(TraceLevel.Error, "DeviceEnabled", 
                                "POSException calling remotableService.DeviceEnabled(), resultCode = " 
                                + resultCode.ToString()
                                + " extended = " + resultCodeExtended.ToString());
                        }
                    }
                }
                break;
                case OPOS_CheckScanner.OPOS_PROP_DOCUMENTWIDTH:
                {
                    try
                    {
                        remoteableService.DocumentWidth = Number;
                    }
                    catch ( PointOfServiceException E )
                    {
                        resultCode = E.ErrorCode;
                        resultCodeExtended = E.ErrorCodeExtended;
                        if ( traceLogger.isActive() )
                        {
                            traceLogger.Write(TraceLevel.Error, "DocumentWidth", 
                                "POSException calling remotableService.DocumentWidth(), resultCode = " 
                                + resultCode.ToString()
                                + " extended = " + resultCodeExtended.ToString());
                        }
                    }
                }
                break;
                case OPOS_CheckScanner.OPOS_PROP_POWERNOTIFY:
                {
                    try
                    {
                        remoteableService.PowerNotify = Number;
                    }
                    catch ( PointOfServiceException E )
                    {
                        resultCode = E.ErrorCode;
                        resultCodeExtended = E.ErrorCodeExtended;
                        if ( traceLogger.isActive() )
                        {
                            traceLogger.Write(TraceLevel.Error, "PowerNotify", 
                                "POSException calling remotableService.PowerNotify(), resultCode = " 
                                + resultCode.ToString()
                                + " extended = " + resultCodeExtended.ToString());
                        }
                    }
                }
                break;
                case OPOS_CheckScanner.OPOS_PROP_FILEINDEX:
                {
                    try
                    {
                        remoteableService.FileIndex = Number;
                    }
                    catch ( PointOfServiceException E )
                    {
                        resultCode = E.ErrorCode;
                        resultCodeExtended = E.ErrorCodeExtended;
                        if ( traceLogger.isActive() )
                        {
                            traceLogger.Write(TraceLevel.Error, "FileIndex", 
                                "POSException calling remotableService.FileIndex(), resultCode = " 
                                + resultCode.ToString()
                                + " extended = " + resultCodeExtended.ToString());
                        }
                    }
                }
                break;
                case OPOS_CheckScanner.OPOS_PROP_MAPMODE:
                {
                    try
                    {
                        remoteableService.MapMode = Number;
                    }
                    catch ( PointOfServiceException E )
                    {
                        resultCode = E.ErrorCode;
                        resultCodeExtended = E.ErrorCodeExtended;
                        if ( traceLogger.isActive() )
                        {
                            traceLogger.Write(TraceLevel.Error, "MapMode", 
                                "POSException calling remotableService.MapMode(), resultCode = " 
                                + resultCode.ToString()
                                + " extended = " + resultCodeExtended.ToString());
                        }
                    }
                }
                break;
                case OPOS_CheckScanner.OPOS_PROP_AUTODISABLE:
                {
                    try
                    {
                        if (Number != 0)
                        {
                            remoteableService.AutoDisable = true;
                        }
                        else
                        {
                            remoteableService.AutoDisable = false;
                        }
                    }
                    catch ( PointOfServiceException E )
                    {
                        resultCode = E.ErrorCode;
                        resultCodeExtended = E.ErrorCodeExtended;
                        if ( traceLogger.isActive() )
                        {
                            traceLogger.Write(TraceLevel.Error, "AutoDisable", 
                                "POSException calling remotableService.AutoDisable(), resultCode = " 
                                + resultCode.ToString()
                                + " extended = " + resultCodeExtended.ToString());
                        }
                    }
                }
                break;
                case OPOS_CheckScanner.OPOS_PROP_COLOR:
                {
                    try
                    {
                        remoteableService.Color = Number;
                    }
                    catch ( PointOfServiceException E )
                    {
                        resultCode = E.ErrorCode;
                        resultCodeExtended = E.ErrorCodeExtended;
                        if ( traceLogger.isActive() )
                        {
                            traceLogger.Write(TraceLevel.Error, "Color", 
                                "POSException calling remotableService.Color(), resultCode = " 
                                + resultCode.ToString()
                                + " extended = " + resultCodeExtended.ToString());
                        }
                    }
                }
                break;
                case OPOS_CheckScanner.OPOS_PROP_QUALITY:
                {
                    try
                    {
                        remoteableService.Quality = Number;
                    }
                    catch ( PointOfServiceException E )
                    {
                        resultCode = E.ErrorCode;
                        resultCodeExtended = E.ErrorCodeExtended;
                        if ( traceLogger.isActive() )
                        {
                            traceLogger.Write(TraceLevel.Error, "Quality", 
                                "POSException calling remotableService.Quality(), resultCode = " 
                                + resultCode.ToString()
                                + " extended = " + resultCodeExtended.ToString());
                        }
                    }
                }
                break;
                case OPOS_CheckScanner.OPOS_PROP_DATAEVENTENABLED:
                {
                    try
                    {
                        if (Number != 0)
                        {
                            remoteableService.DataEventEnabled = true;
                        }
                        else
                        {
                            remoteableService.DataEventEnabled = false;
                        }
                    }
                    catch ( PointOfServiceException E )
                    {
                        resultCode = E.ErrorCode;
                        resultCodeExtended = E.ErrorCodeExtended;
                        if ( traceLogger.isActive() )
                        {
                            traceLogger.Write(TraceLevel.Error, "DataEventEnabled", 
                                "POSException calling remotableService.DataEventEnabled(), resultCode = " 
                                + resultCode.ToString()
                                + " extended = " + resultCodeExtended.ToString());
                        }
                    }
                }
                break;
                case OPOS_CheckScanner.OPOS_PROP_IMAGEFORMAT:
                {
                    try
                    {
                        remoteableService.ImageFormat = Number;
                    }
                    catch ( PointOfServiceException E )
                    {
                        resultCode = E.ErrorCode;
                        resultCodeExtended = E.ErrorCodeExtended;
                        if ( traceLogger.isActive() )
                        {
                            traceLogger.Write(TraceLevel.Error, "ImageFormat", 
                                "POSException calling remotableService.ImageFormat(), resultCode = " 
                                + resultCode.ToString()
                                + " extended = " + resultCodeExtended.ToString());
                        }
                    }
                }
                break;


				default:
                    // Unknown or read-only indexes, such as the capability properties, are
                    // rejected this way instead of being forwarded.
                    resultCode = ErrorCodeConstants.OPOS_E_ILLEGAL;
                    break;
            }

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "SetPropertyNumber",
                "(" + PropIndex.ToString()
                + " - " + ((OPOS_CheckScanner)PropIndex).ToString()
                + ", " + Number.ToString()
                + ") - Exit");
            }
		}

        /// <summary>
        /// Returns a string property by index from the remote service. ImageData is passed through
        /// the converter's Encode, the others go back unchanged, and a PointOfServiceException
        /// records its codes and returns the text "[Error]".
        /// </summary>
        public string GetPropertyString(int PropIndex)
        {
            if (traceLogger.isActive())
            {
                
                traceLogger.Write(TraceLevel.Verbose, "GetPropertyString",
                    "(" + PropIndex.ToString()
                    + " - " + ((OPOS_CheckScanner)PropIndex).ToString()
                    + ") - Entry");
            }
            StringBuilder propString = new StringBuilder();

            switch ((OPOS_CheckScanner)PropIndex)
            {
                case OPOS_CheckScanner.OPOS_PROP_FILEID:
    			{
                    // Each case clears the codes itself, so an unknown index does not clear them
                    // before OPOS_E_ILLEGAL is set.
                    clearErrorCodes();
					try
					{
    					string propVal = remoteableService.FileID;
                        if (traceLogger.isActive())
                        {
                            traceLogger.Write(TraceLevel.Verbose, 
                                "GetPropertyString",
                                "String = " 
                                + propVal);
                        }
                        return propVal;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "FileID", 
								"POSException calling remotableService.FileID(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						// The literal "[Error]" is returned instead of null, so the client must
						// check ResultCode to tell it from a real value.
						return "[Error]";
					}
    			}

                case OPOS_CheckScanner.OPOS_PROP_DEVICESERVICEDESCRIPTION:
                {
                    clearErrorCodes();
					try
					{
    					string propVal = remoteableService.DeviceServiceDescription;
                        if (traceLogger.isActive())
                        {
                            traceLogger.Write(TraceLevel.Verbose, 
                                "GetPropertyString",
                                "String = " 
                                + propVal);
                        }
                        return propVal;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "DeviceServiceDescription", 
								"POSException calling remotableService.DeviceServiceDescription(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return "[Error]";
					}
                }
                
                case OPOS_CheckScanner.OPOS_PROP_IMAGETAGDATA:
    			{
                    clearErrorCodes();
					try
					{
    					string propVal = remoteableService.ImageTagData;
                        if (traceLogger.isActive())
                        {
                            traceLogger.Write(TraceLevel.Verbose, 
                                "GetPropertyString",
                                "String = " 
                                + propVal);
                        }
                        return propVal;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "ImageTagData", 
								"POSException calling remotableService.ImageTagData(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return "[Error]";
					}
    			}

                case OPOS_CheckScanner.OPOS_PROP_QUALITYLIST:
    			{
                    clearErrorCodes();
					try
					{
    					string propVal = remoteableService.QualityList;
                        if (traceLogger.isActive())
                        {
                            traceLogger.Write(TraceLevel.Verbose, 
                                "GetPropertyString",
                                "String = " 
                                + propVal);
                        }
                        return propVal;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "QualityList", 
								"POSException calling remotableService.QualityList(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return "[Error]";
					}
    			}

                case OPOS_CheckScanner.OPOS_PROP_IMAGEDATA:
    			{
                    clearErrorCodes();
					try
					{
    					// Image data is encoded by the converter so the COM client receives it in
    					// the form BinaryConversion selects.
    					return binaryConverter.Encode(
                            remoteableService.ImageData);
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "ImageData", 
								"POSException calling remotableService.ImageData(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return "[Error]";
					}
    			}
                case OPOS_CheckScanner.OPOS_PROP_CHECKHEALTHTEXT:
    			{
                    clearErrorCodes();
					try
					{
                        string propVal = remoteableService.CheckHealthText;
                        if (traceLogger.isActive())
                        {
                            traceLogger.Write(TraceLevel.Verbose, 
                                "GetPropertyString",
                                "String = " 
                                + propVal);
                        }
                        return propVal;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "CheckHealthText", 
								"POSException calling remotableService.CheckHealthText(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return "[Error]";
					}
    			}
                case OPOS_CheckScanner.OPOS_PROP_PHYSICALDEVICENAME:
    			{
                    clearErrorCodes();
					try
					{
                        string propVal = remoteableService.PhysicalDeviceName;
                        if (traceLogger.isActive())
                        {
                            traceLogger.Write(TraceLevel.Verbose, 
                                "GetPropertyString",
                                "String = " 
                                + propVal);
                        }
                        return propVal;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "PhysicalDeviceName", 
								"POSException calling remotableService.PhysicalDeviceName(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return "[Error]";
					}
    			}
                case OPOS_CheckScanner.OPOS_PROP_PHYSICALDEVICEDESCRIPTION:
    			{
                    clearErrorCodes();
					try
					{
                        string propVal = remoteableService.PhysicalDeviceDescription;
                        if (traceLogger.isActive())
                        {
                            traceLogger.Write(TraceLevel.Verbose, 
                                "GetPropertyString",
                                "String = " 
                                + propVal);
                        }
                        return propVal;
					}
					catch ( PointOfServiceException e )
					{
						if ( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "PhysicalDeviceDescription", 
								"POSException calling remotableService.PhysicalDeviceDescription(), ErrorCode = " 
								+ e.ErrorCode
								+ " ErrorCodeExtended = " + e.ErrorCodeExtended);
						}
						resultCode = e.ErrorCode;
						resultCodeExtended = e.ErrorCodeExtended;
						return "[Error]";
					}
    			}
            }

            // Reached for any index without a case; only resultCode is set, so resultCodeExtended
            // keeps its earlier value.
            resultCode = ErrorCodeConstants.OPOS_E_ILLEGAL;
            return "[Error]";
        }


        /// <summary>
        /// Sets a string property by index; only FileID and ImageTagData are accepted and any other
        /// index sets OPOS_E_ILLEGAL.
        /// </summary>
        public void SetPropertyString(int PropIndex, string String)
        {
            clearErrorCodes();
            switch ((OPOS_CheckScanner)PropIndex)
            {
                case (OPOS_CheckScanner.OPOS_PROP_FILEID):
                {
                    try
                    {
                        // The string is sent as given, without the converter decoding that method
                        // arguments such as ResetStatistics receive.
                        remoteableService.FileID = String;
                    }
                    catch (PointOfServiceException E)
                    {
                        resultCode                      = E.ErrorCode;
                        resultCodeExtended              = E.ErrorCodeExtended;
                        if (traceLogger.isActive())                   
                        {                               
                            traceLogger.Write(TraceLevel.Error, "SetPropertyString", 
                                "POSException setting remotableService.FileID(), resultCode = " 
                                + resultCode.ToString()
                                + " extended = " + resultCodeExtended.ToString());
                        }
                    }
                }
                break;

                case (OPOS_CheckScanner.OPOS_PROP_IMAGETAGDATA):
                {
                    try
                    {
                        remoteableService.ImageTagData = String;
                    }
                    catch (PointOfServiceException E)
                    {
                        resultCode                      = E.ErrorCode;
                        resultCodeExtended              = E.ErrorCodeExtended;
                        if (traceLogger.isActive())                   
                        {                               
                            traceLogger.Write(TraceLevel.Error, "SetPropertyString", 
                                "POSException setting remotableService.ImageTagData(), resultCode = " 
                                + resultCode.ToString()
                                + " extended = " + resultCodeExtended.ToString());
                        }
                    }
                }
                break;

				default:
                    // Read-only string properties such as ImageData or CheckHealthText land here
                    // and are rejected instead of being forwarded.
                    resultCode = ErrorCodeConstants.OPOS_E_ILLEGAL;
                    break;
            }
        }
		#endregion
	}
}
