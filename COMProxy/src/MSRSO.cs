/*
 * Exposes a magnetic stripe reader service object to COM callers by forwarding each call to a
 * remote MSR object reached through .NET Remoting. The constructor picks an IPC channel, or a
 * loopback TCP channel when forced or when no IPC type exists, registers it, activates the remote
 * object, keeps its lease renewed with a sponsor, and routes its four event kinds through local
 * wrapper objects to private handlers. OpenService must come before any event is handled, because
 * it stores the COM callback object every handler starts from; CloseService detaches the handlers
 * and the sponsor and drops the proxy. Most methods clear resultCode and resultCodeExtended on
 * entry, turn a PointOfServiceException into those two codes plus an integer return, and
 * GetPropertyNumber hands the codes back on request.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Collections;
using System.Reflection;
using System.Text;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Serialization.Formatters;
using Microsoft.Win32;
using ibm.pos.serviceobjects;
using ibm.pos.serviceobjects.constants;
using ibm.pos.serviceobjects.exceptions;
using ibm.pos.serviceobjects.events;

namespace COMProxy
{	
    /// <summary>
    /// The ProgId is the name COM clients pass to create this class, so renaming it stops every
    /// client that creates the object by that string.
    /// </summary>
    [ProgId("IBM.SDIMSRSO")]
	public class MSRSO : IMSR
	{
		/// <summary>
		/// Used as the trace source for the constructor's channel set-up messages; the other
		/// methods pass their own method names as the source.
		/// </summary>
		private const String CLASS_NAME = "MSRSO";
		/// <summary>
		/// COM callback object given to OpenService. The data and error handlers call its SOData
		/// and SOError by late binding, and the status and DirectIO handlers queue SOStatusUpdate
		/// and SODirectIO calls for it. It stays null until OpenService, and each handler calls
		/// coInterface.GetType() first, so a handler that runs before OpenService throws a
		/// NullReferenceException.
		/// </summary>
		private object coInterface;
		/// <summary>
		/// Transparent proxy to the remote MSR object, set once by the constructor and cleared by
		/// CloseService. Nearly every method calls through it, so after CloseService those calls
		/// throw NullReferenceException, which the methods with a general catch turn into
		/// JPOS_E_FAILURE.
		/// </summary>
		ibm.pos.serviceobjects.MSR remoteableService;

		/// <summary>
		/// Status of the last operation, read back through GetPropertyNumber with PIDX_ResultCode.
		/// It is set from PointOfServiceException.ErrorCode, to JPOS_E_FAILURE by most general
		/// catch blocks, to JPOS_E_ILLEGAL for unknown property indexes, or by the remote
		/// statistics call through a ref argument.
		/// </summary>
		private int resultCode;					
		/// <summary>
		/// Extended status paired with resultCode; it only ever receives ErrorCodeExtended from an
		/// exception or a ref result, and is otherwise left at the 0 set by clearErrorCodes.
		/// </summary>
		private int resultCodeExtended;			
		/// <summary>
		/// Outcome of the most recent OpenService, returned unchanged by GetOpenResult:
		/// JPOS_SUCCESS when the remote open succeeded, otherwise the fixed value 450 whatever the
		/// actual error was.
		/// </summary>
		private int openResult;
		
		/// <summary>
		/// Translates between the strings COM passes and the bytes or text the remote service
		/// takes, following the BinaryConversion property that GetPropertyNumber and
		/// SetPropertyNumber read and write; OpenService gives it the device name.
		/// </summary>
		private BinaryConverter binaryConverter;

		/// <summary>
		/// Lease sponsor that keeps the remote object's lifetime lease renewed while this proxy is
		/// alive; CloseService unregisters and closes it.
		/// </summary>
		ClientSponsor sponsor;

		/// <summary>
		/// Freeze request made by the COM control through COFreezeEvents; it is combined with
		/// freezeEvents before being sent to the remote service.
		/// </summary>
		private bool coFreezeEvents;
		/// <summary>
		/// Freeze request made through SetPropertyNumber with PIDXImpl_FreezeEvents; any nonzero
		/// number stores true.
		/// </summary>
		private bool freezeEvents;
        /// <summary>
        /// Set to true only after a successful OpenService. The finalizer calls CloseService only
        /// while it is true, and CloseService clears it inside the sponsor clean-up block.
        /// </summary>
        bool opened = false;

        /// <summary>
        /// Created in the constructor with a generic device class, then re-initialised by
        /// OpenService with the real class and name, so trace output before OpenService goes to the
        /// generic trace set-up.
        /// </summary>
        ibm.pos.serviceobjects.TraceLogger traceLogger;

        /// <summary>
        /// The channel registered with ChannelServices in the constructor, either the reflected IPC
        /// channel or the TCP fallback.
        /// </summary>
        IChannel theChannel;

		/// <summary>
		/// The hosting process; its Id is sent with the remote open call so the service can
		/// associate the open with this process.
		/// </summary>
		private System.Diagnostics.Process OPOSAppProcess;

        //	Used to detect events locally
        StatusUpdateEventWrapper statusUpdateEventWrapper;
        /// <summary>
        /// Relays remote data events to onData; kept in a field so CloseService can remove the
        /// exact handler pair it added.
        /// </summary>
        DataEventWrapper dataEventWrapper;
        /// <summary>
        /// Relays remote DirectIO events to onDirectIO; CloseService detaches it and sets it to
        /// null.
        /// </summary>
        DirectIOEventWrapper directIOEventWrapper;
        /// <summary>
        /// Relays remote error events to onError; CloseService detaches it and sets it to null.
        /// </summary>
        ErrorEventWrapper errorEventWrapper;
		
		/// <summary>
		/// Counter incremented just before each status update or DirectIO event is queued and
		/// passed with that event; data and error events never touch it. Being a uint, it wraps
		/// from 4294967295 back to 0 without an overflow error.
		/// </summary>
		private uint sequenceNumber = 0;
		/// <summary>
		/// Queue for the SendEventToMCS items built by the status and DirectIO handlers; it is not
		/// created here but on the first queued event.
		/// </summary>
		private GenericEventsQueue eventsQueue;
		
		/// <summary>
		/// Public access to the counter; both queuing handlers increment through this property, so
		/// a value set here becomes the base for the next event number.
		/// </summary>
		public uint SequenceNumber
		{
			get{ return sequenceNumber; }
			set{ sequenceNumber = value; }
        }

        /// <summary>
        /// Builds the remoting connection in fixed order: trace set-up, process lookup, channel
        /// choice, channel registration, remote activation, lease sponsoring, then event wiring.
        /// Each later step uses what the earlier one produced, so the order cannot be rearranged.
        /// </summary>
        public MSRSO()
        {
            // The trace starts under the generic class name with an empty device name because the
            // real device name is only known when OpenService runs.
            traceLogger = new TraceLogger();
            traceLogger.InitializeTrace("MSR", String.Empty);			

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, CLASS_NAME, "Remoting Started ...");
            }

            opened = false;
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, this.ToString(), "Get Current Process:");
                }

                // The process handle is kept for its Id, which OpenService passes to the remote
                // open call.
                OPOSAppProcess = System.Diagnostics.Process.GetCurrentProcess();
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, this.ToString(), "Current Process: " + OPOSAppProcess.Id);
                }
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, this.ToString(), "Exception: " + e.Message);
                }
                // If the process lookup fails, construction stops here: no converter, channel,
                // remote object or event wiring exists, so later calls through remoteableService
                // throw NullReferenceException.
                return;
            }

            // The converter shares the trace logger so its own messages land in the same trace.
            binaryConverter = new BinaryConverter(traceLogger);

            ObjectHandle objHandle = null;

            // Use binary formatting to send objects in binary form over the channel 
            BinaryServerFormatterSinkProvider provider = new BinaryServerFormatterSinkProvider();
            // A Full filter level lets the server side of the channel deserialize object
            // references and delegates, which the event subscriptions below send across when the
            // remote object calls back.
            provider.TypeFilterLevel = TypeFilterLevel.Full;
            BinaryClientFormatterSinkProvider clientProv = new BinaryClientFormatterSinkProvider();


            // One property bag serves whichever channel is built below; the IPC branch fills name,
            // portName, typeFilterLevel and authorizedGroup, the TCP branch fills port,
            // rejectRemoteRequests, name and typeFilterLevel.
            IDictionary props = new Hashtable();
            // Holds the single activation attribute that tells Activator.CreateInstance where the
            // remote object lives; each branch stores its own URL in slot 0.
            UrlAttribute[] actAttrs = new UrlAttribute[1];
            // Stays false unless the IPC type is found and built, and then decides whether the TCP
            // fallback runs.
            bool foundIpc = false;


            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, CLASS_NAME, "Remoting is choosing channel ...");
            }

            // The AIP_OPOS_FORCE_TCP environment variable lets an installation skip IPC; only a
            // value equal to ON, compared without case, forces TCP, so on, On and ON all count and
            // any other value or no variable falls through to the IPC search.
            string ForceTCP = System.Environment.GetEnvironmentVariable("AIP_OPOS_FORCE_TCP");
            if (ForceTCP != null && String.Compare(ForceTCP, "ON", true) == 0)
            {
                foundIpc = false;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, CLASS_NAME, "AIP_OPOS_FORCE_TCP is ON");
                    Console.WriteLine("AIP_OPOS_FORCE_TCP is ON");
                }
            }
            else
            {
                // Get channel setup through IPC:
                foreach (Type t in typeof(System.Runtime.Remoting.Channels.Tcp.TcpChannel).Assembly.GetTypes())
                {
                        // The IPC channel type is found by name among all types in the assembly
                        // that holds TcpChannel and created by reflection; if no type has that
                        // name, foundIpc stays false and the TCP branch runs.
                        if (t.Name.Equals("IpcChannel"))
                        {
                        foundIpc = true;
                        // A new GUID per instance gives this channel's own listening port name, so
                        // two proxies in different processes do not ask for the same IPC port.
                        Guid guid = Guid.NewGuid();
                        String portName = guid.ToString();

                            // Unlike the TCP branch, the IPC channel name is fixed, so a second
                            // proxy in the same process builds a channel whose registration fails
                            // with the RemotingException caught below.
                            props["name"] = "POSServiceChannel";
                            props["portName"] = portName;
                            props["typeFilterLevel"] = "Full";
                            // The authorized group decides which accounts may connect to this
                            // process's IPC port, which matters because the remote service calls
                            // back into it to deliver events.
                            props["authorizedGroup"] = SID.getRegionalEveryoneFromSID();
                        // The argument order must match the IPC channel constructor taking the
                        // properties, then the client sink provider, then the server sink
                        // provider, since Activator picks the constructor from these argument
                        // types.
                        object[] p = { props, clientProv, provider };

                        theChannel = (IChannel)Activator.CreateInstance(t, p);
                        // The activation URL is fixed, so the remote service must listen on that
                        // IPC port and object URI for activation to work.
                        actAttrs[0] = new UrlAttribute("ipc://POSService/IBMPOSServices");
                        if (traceLogger.isActive())
                        {
                            traceLogger.Write(TraceLevel.Verbose, CLASS_NAME, "authorizedGroup = " + props["authorizedGroup"]);
                        }
                        // Stops at the first matching type; the channel and URL are already set.
                        break;
                    }
                }
            }

            // If Ipc isn't available then use Tcp
            if (!foundIpc)
            {
                // Port 0 lets the TCP channel pick any free local port for the callbacks it
                // receives, and rejectRemoteRequests limits that listener to connections from the
                // same machine.
                props["port"] = 0;
                props["rejectRemoteRequests"] = true;
                    // A fresh GUID name keeps this channel from clashing with any other channel
                    // already registered in the process.
                    String Name = System.Guid.NewGuid().ToString();
                    props["name"] = Name;
                // Here the filter level is given as the enum value, while the IPC branch passes
                // the string Full; both end up as a Full filter level.
                props["typeFilterLevel"] = TypeFilterLevel.Full;
                theChannel = new System.Runtime.Remoting.Channels.Tcp.TcpChannel(props, clientProv, provider);
                // The TCP fallback activates the service at a fixed loopback address and port, so
                // the remote service must listen there when IPC is not used.
                actAttrs[0] = new UrlAttribute("tcp://127.0.0.1:8051/IBMPOSServices");
            }

            // Records which transport was chosen, since both branches leave their choice only in
            // theChannel and actAttrs.
            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, CLASS_NAME, "IPCFound = " + foundIpc);
            }

            try
            {
                // The second argument turns channel security off for this registration; a channel
                // with the same name already registered makes this throw RemotingException.
                ChannelServices.RegisterChannel(theChannel, false);

                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, CLASS_NAME, "Channel " + theChannel.ChannelName + " has been registered");
                }
            }
            catch (RemotingException)
            {
                // An already registered channel is logged and ignored; construction continues with
                // remote activation either way.
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, CLASS_NAME, "Channel " + theChannel.ChannelName + " was already registered");
                }
            }

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, CLASS_NAME, "Number of Registered Channels = " + ChannelServices.RegisteredChannels.Length);
            }
            // This loop only traces each registered channel's name and priority and changes
            // nothing.
            foreach (IChannel ic in ChannelServices.RegisteredChannels)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, CLASS_NAME, "Channel Name: " + ic.ChannelName);
                    traceLogger.Write(TraceLevel.Verbose, CLASS_NAME, "Channel Priority: " + ic.ChannelPriority);
                }
            }

            // The remote type is named through the local MSR type, so the client and service must
            // share the same assembly and type names for activation to match.
            Type t2 = typeof(ibm.pos.serviceobjects.MSR);
            // Its assembly's full name is what CreateInstance uses below to identify the type
            // being activated.
            Assembly a = Assembly.GetAssembly(t2);

            // Get MSR instance via remoting
            objHandle = (ObjectHandle)Activator.CreateInstance(a.ToString(), t2.ToString(), actAttrs);
            // CreateInstance with a UrlAttribute activates the object at the chosen URL rather
            // than in this process, and Unwrap yields the proxy every later call goes through.
            // This block has no try, so a failed activation escapes the constructor.
            remoteableService = (ibm.pos.serviceobjects.MSR)objHandle.Unwrap();

            // Get the remote object's lifetime lease and register a sponsor with it
            // so that it won't timeout
            ILease lease = (ILease)remoteableService.GetLifetimeService( );
            // The sponsor is built with a renewal time of one second; each time the remote lease
            // asks it, the lease is extended by that one second, and this repeats for as long as
            // the sponsor stays registered.
            sponsor = new ClientSponsor(new System.TimeSpan(0, 0, 1));
            // From here until CloseService unregisters it, the sponsor keeps the remote object
            // alive regardless of how long the proxy sits idle.
            sponsor.Register(remoteableService);

            // Each event kind is wired in two hops: the remote event is subscribed to a wrapper's
            // handler, and the wrapper's local delegate is subscribed to this class's private
            // handler.
            statusUpdateEventWrapper = new StatusUpdateEventWrapper();
            statusUpdateEventWrapper.LocalStatusUpdateDelegate += new StatusUpdateEvent(this.onStatusUpdate);
            // The remote event holds the wrapper's handler rather than this object's, so the
            // remote side calls into the wrapper, which then raises its local delegate.
            remoteableService.statusUpdateEvents += new StatusUpdateEvent(statusUpdateEventWrapper.LocallyHandleStatusUpdate);
            dataEventWrapper = new DataEventWrapper();
            dataEventWrapper.LocalDataDelegate += new DataEvent(this.onData);
            // Data events follow the same two-hop path and end in onData, which calls the COM
            // object at once instead of queuing.
            remoteableService.dataEvents += new DataEvent(dataEventWrapper.LocallyHandleData);
            directIOEventWrapper = new DirectIOEventWrapper();
            directIOEventWrapper.LocalDirectIODelegate += new DirectIOEvent(this.onDirectIO);
            // DirectIO events end in onDirectIO, which queues the call with a sequence number.
            remoteableService.directIOEvents += new DirectIOEvent(directIOEventWrapper.LocallyHandleDirectIO);
            errorEventWrapper = new ErrorEventWrapper();
            errorEventWrapper.LocalErrorDelegate += new ErrorEvent(this.onError);
            // Error events end in onError, which calls the COM object at once and sends the reply
            // back to the remote service.
            remoteableService.errorEvents += new ErrorEvent(errorEventWrapper.LocallyHandleError);

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, CLASS_NAME, "Remoting completed.");
            }
            // Releases the trace listener once set-up is done; later writes go through the trace
            // re-initialised by OpenService.
            traceLogger.ReleaseListener();
        }
		/// <summary>
		/// Runs when the proxy is collected without an explicit close, and only closes the service
		/// if a successful open left opened set.
		/// </summary>
		~MSRSO()
		{
			if (opened)
			{
				try
				{
					// Every exception is swallowed here because an exception escaping a finalizer
					// would end the process.
					CloseService();
				}
				catch (Exception)
				{
				}
			}
		}
        #region Event forwarding stuff

        /// <summary>
        /// Handles a forwarded status update by packing the status into a one-element argument
        /// array and queuing an SOStatusUpdate call for the COM object instead of calling it here.
        /// </summary>
        private void onStatusUpdate(object o, StatusUpdateEventArgs arg)
		{
			Type t = coInterface.GetType();		

			// The array has exactly one slot because the callback takes only the status value.
			object[] oa = new Object[1]{new Object()};			

			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "onStatusUpdate", " - Entry");
			}
			
			// The status is boxed into the argument array; its ToString is what the trace line
			// below shows.
			oa[0] = arg.Status;			

			String msg;			
			msg = "Status = " + oa[0].ToString();
			
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "onStatusUpdate", msg);
			}
			
			// The counter is incremented before the item is built, so starting from 0 the first
			// queued status update carries 1 and the next 2.
			SequenceNumber++;
			// The queue is created on the first queued event, so a proxy that never receives a
			// status or DirectIO event never makes one.
			if (eventsQueue == null)
			{
				eventsQueue = new  GenericEventsQueue();
			}
			
			// The item carries the trace logger, sequence number, callback name, COM object and
			// arguments, which is all it needs to make the call itself later.
			eventsQueue.Add(new SendEventToMCS(traceLogger, SequenceNumber, "SOStatusUpdate", coInterface, oa));
			
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "onStatusUpdate", " - Exit");
			}
		}
		/// <summary>
		/// Handles a forwarded data event by calling SOData on the COM object directly with the
		/// status as its one argument; unlike status and DirectIO events, nothing is queued and no
		/// sequence number is used.
		/// </summary>
		private void onData(object o, DataEventArgs arg)
		{						
			Type t = coInterface.GetType();		

			object[] oa = new Object[1]{new Object()};			
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "onData", " - Entry");
			}
			
			oa[0] = arg.Status;			

			String msg;			
			msg = "Status = " + oa[0].ToString();
			
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "onData", msg);
			}
			
			// A late-bound InvokeMember on the IDispatch object; an exception from the COM callee
			// is not caught here, so it returns to whatever raised the event.
			t.InvokeMember("SOData", 
				BindingFlags.InvokeMethod,
				null,
				coInterface,
				oa);
			
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "onData", " - Exit");
			}
		}
		/// <summary>
		/// Handles a forwarded DirectIO event by building the event number, the data value and an
		/// encoded string, then queuing an SODirectIO call with a new sequence number.
		/// </summary>
		private void onDirectIO(object o, DirectIOEventArgs arg)
		{
			Type t = coInterface.GetType();		

			// Three slots, in the order the callback expects: event number, data, string.
			object[] oa = new Object[3]{new Object(),new Object(), new Object()};			
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "onDirectIO", " - Entry");
			}
			
			oa[0] = arg.EventNumber;			
			oa[1] = arg.Data;
			
		    // A null blob becomes an empty string, so the COM callback always gets a string in the
		    // third slot.
		    if( arg.Blob == null)
			{
				oa[2] = System.String.Empty;
			}
			else
			{
				// The blob is treated as a string, turned into bytes with the system default code
				// page, then encoded by the converter in whatever form its BinaryConversion
				// setting asks for.
				Byte[] bytes = new Byte[((String)arg.Blob).Length];
				bytes = System.Text.Encoding.Default.GetBytes((String)arg.Blob);
				oa[2] = binaryConverter.Encode(bytes);
			}

			
			String msg;			
			msg = "EventNumber = " + oa[0].ToString();
			
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "onDirectIO", msg);
			}

			msg = "Data = " + oa[1].ToString();			
			
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "onDirectIO", msg);
			}

			msg = "String = " + oa[2].ToString();			
			
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "onDirectIO", msg);
			}
			
			// Shares the counter with status updates, so DirectIO and status events are numbered
			// in one combined sequence, for example status 1, DirectIO 2, status 3.
			SequenceNumber++;
			if (eventsQueue == null)
			{
				eventsQueue = new  GenericEventsQueue();
			}
			
			// Queued rather than called, like status updates; the exit trace below prints the
			// number just used.
			eventsQueue.Add(new SendEventToMCS(traceLogger, SequenceNumber, "SODirectIO", coInterface, oa));
			
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "onDirectIO", string.Format(" - Exit - Sequence:{0}", SequenceNumber));
			}
		}
		/// <summary>
		/// Handles a forwarded error event: calls SOError on the COM object with all four values
		/// passed by reference, reads back the response the application chose, and hands it to the
		/// remote service.
		/// </summary>
		private void onError(object o, ErrorEventArgs arg)
		{
			Type t = coInterface.GetType();		

			// Four slots in callback order: error code, extended code, error locus and error
			// response.
			object[] oa = new Object[4]{new Object(), new Object(), new Object(), new Object()};			
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "onError", " - Entry");
			}
			
			oa[0] = arg.ErrorCode;			
			oa[1] = arg.ErrorCodeExtended;
			oa[2] = arg.ErrorLocus;
			// The response slot is sent in with its current value so the COM callee can read it
			// and change it.
			oa[3] = arg.ErrorResponse;

			String msg;			
			msg = "ErrorCode = " + oa[0].ToString();
			
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "onError", msg);
			}

			msg = "ErrorCodeExtended = " + oa[1].ToString();			
			
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "onError", msg);
			}

			msg = "ErrorLocus = " + oa[2].ToString();			
		
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "onError", msg);
			}

			msg = "ErrorResponse before = " + oa[3].ToString();			
		
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "onError", msg);
			}

			//build ParameterModifier
			ParameterModifier modifier = new ParameterModifier(4);
			// Marking all four parameters as by-reference makes InvokeMember copy the callee's
			// changes back into oa, without which the application's chosen response in oa[3] would
			// be lost.
			modifier[0] = true;
			modifier[1] = true;
			modifier[2] = true;
			modifier[3] = true;
			// InvokeMember takes one modifier per call, so the single modifier goes into a
			// one-element array.
			ParameterModifier[] mods = new ParameterModifier[]{modifier};
			
			//	Launch a SOError
			t.InvokeMember("SOError", 
				BindingFlags.InvokeMethod,
				null,
				coInterface,
				oa,
				mods,
				null,
				null);

			// Upon return from the InvokeMember method, update the result into the ErrorEventArgs object
			arg.ErrorResponse = (int)oa[3];
            // The response chosen by the application, read back from oa[3] above, is copied to the
            // remote service so it can act on it.
            remoteableService.ErrorResponse = arg.ErrorResponse;
            // The signal must come after the response is stored, so the remote side sees the new
            // value when it is woken.
            remoteableService.ErrorResponseSetSignal();
			
			msg = "ErrorResponse after = " + arg.ErrorResponse.ToString();			
			
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "onError", msg);
				traceLogger.Write(TraceLevel.Verbose, "onError", " - Exit");
			}
		}
        #endregion
		/// <summary>
		/// Fills arg1 with the statistics text through a remote ref call. The remote call reports
		/// failure both by returning false, in which case the method returns the resultCode the
		/// service wrote through its ref argument, and by throwing PointOfServiceException; any
		/// other exception reaches the caller.
		/// </summary>
		public int RetrieveStatistics(ref String arg1)
		{
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "RetrieveStatistics", "(arg1) - Entry");
			}

			int coReturnValue = JposConst.JPOS_SUCCESS;

			// Clearing first means a successful call leaves both codes at 0, since the remote call
			// writes them only through its ref arguments.
			clearErrorCodes();

				try
                {
                    if (traceLogger.isActive()) {
                        traceLogger.Write(TraceLevel.Verbose, "RetrieveStatistics", "Calling remotableService.retrieveStatistics()");
                    }
                    // arg1 is passed by reference so the text from the service is copied back into
                    // the caller's string.
                    bool result = remoteableService.retrieveStatistics(ref arg1, ref this.resultCode, ref this.resultCodeExtended);
                    if (!result)
                    {
                        // On a false return the service's own code becomes the return value, for
                        // example a resultCode set to JPOS_E_ILLEGAL is returned as is.
                        coReturnValue = resultCode;
                    }
                }
                catch (PointOfServiceException ex)
                {
                    // The exception's codes become both the return value and the stored codes, so
                    // GetPropertyNumber reads the same value afterwards.
                    coReturnValue = ex.ErrorCode;
                    this.resultCode = coReturnValue;
                    this.resultCodeExtended = ex.ErrorCodeExtended;

                    if (traceLogger.isActive())
                    {
                        traceLogger.Write(TraceLevel.Error, "RetrieveStatistics", "POSException calling remotableService.retrieveStatistics(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                    }
                }
			
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "RetrieveStatistics", "(" + arg1 + ") - returning " + coReturnValue);
			}

			return coReturnValue;
		}
		
		
		/// <summary>
		/// Sends arg1 to the service as bytes and returns the service's answer in the same
		/// argument. The string is decoded to bytes, passed by reference, and the possibly replaced
		/// array is encoded back into arg1.
		/// </summary>
		public int RetrieveDeviceAuthenticationData(ref String arg1)
		{
			traceLogger.Write(TraceLevel.Verbose, "RetrieveDeviceAuthenticationData", "(" + arg1 + ") - Entry");

			int coReturnValue = JposConst.JPOS_SUCCESS;

			clearErrorCodes();
			
						try
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "retrieveDeviceAuthenticationData(binaryConverter.DecodeToBinary(arg1))", "Calling remotableService.retrieveDeviceAuthenticationData(binaryConverter.DecodeToBinary(arg1))");
				}
				// Decoding runs inside the try, so a decoding failure is reported as
				// JPOS_E_FAILURE rather than thrown to the caller.
				byte[] challenge = this.binaryConverter.DecodeToBinary(arg1);
				remoteableService.retrieveDeviceAuthenticationData(ref challenge);
				// Re-encoding uses the same converter and setting, so the caller gets the reply in
				// the format it sent the challenge in.
				arg1 = this.binaryConverter.Encode(challenge);

			}
			catch (PointOfServiceException e)
			{
                coReturnValue = e.ErrorCode;
                resultCode = coReturnValue;
                resultCodeExtended = e.ErrorCodeExtended;

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "retrieveDeviceAuthenticationData(binaryConverter.DecodeToBinary(arg1))", "POSException calling remotableService.retrieveDeviceAuthenticationData(binaryConverter.DecodeToBinary(arg1)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
				}
			}
			catch (System.Exception e)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "retrieveDeviceAuthenticationData(binaryConverter.DecodeToBinary(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
				}
				// Non-POS exceptions all become JPOS_E_FAILURE, with the extended code left at the
				// 0 set by clearErrorCodes.
				coReturnValue = JposConst.JPOS_E_FAILURE;
				resultCode = coReturnValue;
			}

			traceLogger.Write(TraceLevel.Verbose, "RetrieveDeviceAuthenticationData", "(" + arg1 + ") - Returning " + coReturnValue);

			return coReturnValue;
		}
		
		
		/// <summary>
		/// Asks the service to drop buffered input; PointOfServiceException codes are passed back,
		/// any other exception becomes JPOS_E_FAILURE.
		/// </summary>
		public int ClearInput()
		{
			traceLogger.Write(TraceLevel.Verbose, "ClearInput", "() - Entry");

			int coReturnValue = JposConst.JPOS_SUCCESS;

			clearErrorCodes();
			
						try
						{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "clearInput()", "Calling remotableService.clearInput()");
				}
				// The remote call has no return value; success is simply the absence of an
				// exception.
				remoteableService.clearInput();

                    }
                    catch (PointOfServiceException e)
                    {
                coReturnValue = e.ErrorCode;
                resultCode = coReturnValue;
                resultCodeExtended = e.ErrorCodeExtended;
						
						if (traceLogger.isActive())
						{
                            traceLogger.Write(TraceLevel.Error, "clearInput()", "POSException calling remotableService.clearInput(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
						}
					}
					catch (System.Exception e)
					{
						if (traceLogger.isActive())
						{
                            traceLogger.Write(TraceLevel.Error, "clearInput()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
						}
						coReturnValue = JposConst.JPOS_E_FAILURE;
						resultCode = coReturnValue;
					}

			traceLogger.Write(TraceLevel.Verbose, "ClearInput", "() - Returning " + coReturnValue);

			return coReturnValue;
		}
		
		
		/// <summary>
		/// Closes the remote device, detaches every event hop, stops the lease sponsor and drops
		/// the proxy. Only PointOfServiceException from the remote close is caught; the clean-up
		/// after the try runs even after such an exception, so the hooks come off even when the
		/// remote close fails.
		/// </summary>
		public int CloseService()
		{
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "CloseService", "() - Entry");
			}

			int coReturnValue = JposConst.JPOS_SUCCESS;

			clearErrorCodes();
			
				try
				{
					if (traceLogger.isActive())
					{
						traceLogger.Write(TraceLevel.Verbose, "CloseService", "remoteableService = " + remoteableService);
					}
					
					// With no proxy left, the remote close is skipped, so a second CloseService
					// returns JPOS_SUCCESS and does nothing else.
					if (remoteableService != null)
					{
						if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Verbose, "CloseService", "Calling remotableService.close()");
						}
                    // Only this call sits in the try; any exception other than
                    // PointOfServiceException leaves the method before the clean-up below.
                    remoteableService.close();
                }
                }	
                catch (PointOfServiceException e)
                {
                coReturnValue = e.ErrorCode;
                resultCode = coReturnValue;
                resultCodeExtended = e.ErrorCodeExtended;
						if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "CloseService", "POSException calling remotableService.close(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
						}
					}
			
			// For each event kind the remote event loses the wrapper's handler first, then the
			// wrapper loses this object's handler, then the wrapper reference is dropped; removal
			// works with a new delegate because delegates compare equal by target and method.
			if (remoteableService != null)
			remoteableService.statusUpdateEvents -= new StatusUpdateEvent(statusUpdateEventWrapper.LocallyHandleStatusUpdate);
			if (statusUpdateEventWrapper != null)
			statusUpdateEventWrapper.LocalStatusUpdateDelegate -= new StatusUpdateEvent(this.onStatusUpdate);
			// After the wrapper is set to null a repeated close skips its own removal, because the
			// remote half is also skipped once remoteableService is null.
			statusUpdateEventWrapper = null;
			if (remoteableService != null)
			remoteableService.dataEvents -= new DataEvent(dataEventWrapper.LocallyHandleData);
			if (dataEventWrapper != null)
			dataEventWrapper.LocalDataDelegate -= new DataEvent(this.onData);
			dataEventWrapper = null;
			if (remoteableService != null)
			remoteableService.directIOEvents -= new DirectIOEvent(directIOEventWrapper.LocallyHandleDirectIO);
			if (directIOEventWrapper != null)
			directIOEventWrapper.LocalDirectIODelegate -= new DirectIOEvent(this.onDirectIO);
			directIOEventWrapper = null;
			if (remoteableService != null)
			remoteableService.errorEvents -= new ErrorEvent(errorEventWrapper.LocallyHandleError);
			if (errorEventWrapper != null)
			errorEventWrapper.LocalErrorDelegate -= new ErrorEvent(this.onError);
			errorEventWrapper = null;

			// Unregister the client sponsor with the remote object, otherwise the remote
			// object will not be garbage collected since the client sponsor has a strong
			// reference to our remote object
			if (sponsor != null && remoteableService != null)
			{
				// opened is cleared only when there was both a sponsor and a proxy to release,
				// which is the state a successful constructor leaves.
				opened = false;
				// Unregistering stops the renewals, so the remote lease can expire and the service
				// can release the object.
				sponsor.Unregister(remoteableService);
				sponsor.Close();
				// Dropping the sponsor makes a later CloseService skip this block.
				sponsor = null;
			}
			
			// After this, nearly every other method's remote call throws NullReferenceException.
			remoteableService = null;
			
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "CloseService", "() - returning " + coReturnValue);
			}
			
			return coReturnValue;
		}
		

		/// <summary>
		/// Reads one card property named by arg1 into arg2. Both arguments are dereferenced by the
		/// entry trace before the try block, so a null for either throws NullReferenceException to
		/// the caller instead of returning a code.
		/// </summary>
		public int RetrieveCardProperty(String arg1, String[] arg2)
		{
			((TraceLogger)traceLogger).Write(TraceLevel.Verbose, "RetrieveCardProperty", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Entry");

			int coReturnValue = JposConst.JPOS_SUCCESS;

			clearErrorCodes();
					
						try
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "retrieveCardProperty(binaryConverter.DecodeToString(arg1), arg2)", "Calling remotableService.retrieveCardProperty(binaryConverter.DecodeToString(arg1), arg2)");
				}
				// value starts as the caller's array; the ref call may replace it with the array
				// returned by the service.
				string[] value = arg2;
				remoteableService.retrieveCardProperty(this.binaryConverter.DecodeToString(arg1), ref value);
				// Copying back puts the service's values into the caller's own array, which COM
				// still holds; CopyTo throws if the returned array is longer than arg2, and that
				// falls into the general catch as JPOS_E_FAILURE.
				value.CopyTo(arg2, 0);

			}
			catch (PointOfServiceException e)
			{
                coReturnValue = e.ErrorCode;
                resultCode = coReturnValue;
                resultCodeExtended = e.ErrorCodeExtended;

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "retrieveCardProperty(binaryConverter.DecodeToString(arg1), arg2)", "POSException calling remotableService.retrieveCardProperty(binaryConverter.DecodeToString(arg1), arg2), resultCode = " + resultCode + " extended = " + resultCodeExtended);
				}
			}
			catch (System.Exception e)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "retrieveCardProperty(binaryConverter.DecodeToString(arg1), arg2)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
				}
				coReturnValue = JposConst.JPOS_E_FAILURE;
				resultCode = coReturnValue;
			}

			((TraceLogger)traceLogger).Write(TraceLevel.Verbose, "RetrieveCardProperty", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Returning " + coReturnValue);

			return coReturnValue;
		}
		
		
		/// <summary>
		/// Compares the firmware named by arg1 with the device's and returns the result in arg2.
		/// The int travels to the service in a one-element array passed by reference, and element 0
		/// is copied back afterwards.
		/// </summary>
		public int CompareFirmwareVersion(String arg1, ref int arg2)
		{
			int[] arg2Array = new int[1];
			// Seeding the array with the incoming arg2 means that if the service never writes it,
			// the caller gets its own value back, for example 7 in, 7 out.
			arg2Array[0] = arg2;

			((TraceLogger)traceLogger).Write(TraceLevel.Verbose, "CompareFirmwareVersion", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Entry");

			int coReturnValue = JposConst.JPOS_SUCCESS;

			clearErrorCodes();
					
						try
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)", "Calling remotableService.compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)");
				}
				// The file name is decoded to text by the converter before being sent, so it must
				// be in the form the current BinaryConversion setting expects.
				remoteableService.compareFirmwareVersion(this.binaryConverter.DecodeToString(arg1), ref arg2Array);

			}
			catch (PointOfServiceException e)
			{
                coReturnValue = e.ErrorCode;
                resultCode = coReturnValue;
                resultCodeExtended = e.ErrorCodeExtended;

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)", "POSException calling remotableService.compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array), resultCode = " + resultCode + " extended = " + resultCodeExtended);
				}
			}
			catch (System.Exception e)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
				}
				coReturnValue = JposConst.JPOS_E_FAILURE;
				resultCode = coReturnValue;
			}
			// Runs after both catch blocks, so arg2 is written back even on failure, holding
			// whatever element 0 held then.
			arg2 = arg2Array[0];

			((TraceLogger)traceLogger).Write(TraceLevel.Verbose, "CompareFirmwareVersion", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Returning " + coReturnValue);

			return coReturnValue;
		}
		
		
		/// <summary>
		/// Gives up the claim on the device; only PointOfServiceException is caught, so any other
		/// exception reaches the COM caller.
		/// </summary>
		public int ReleaseDevice()
		{
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ReleaseDevice", "() - Entry");
			}

		int coReturnValue = JposConst.JPOS_SUCCESS;

		clearErrorCodes();
					
						try
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "ReleaseDevice", "Calling remotableService.release()");
				}
				// The release result comes only through the exception path; a normal return means
				// success.
				remoteableService.release();

			}
			catch (PointOfServiceException e)
			{
                coReturnValue = e.ErrorCode;
                resultCode = coReturnValue;
                resultCodeExtended = e.ErrorCodeExtended;
				
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "ReleaseDevice", "POSException calling remotableService.release(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
				}
			}
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ReleaseDevice", "() - returning " + coReturnValue);
			}
			
			return coReturnValue;
		}
		
		
		/// <summary>
		/// Sends arg1, decoded to bytes, to the service as the authentication response; errors are
		/// mapped as in the other converter-based methods.
		/// </summary>
		public int AuthenticateDevice(String arg1)
		{
			traceLogger.Write(TraceLevel.Verbose, "AuthenticateDevice", "(" + arg1 + ") - Entry");

			int coReturnValue = JposConst.JPOS_SUCCESS;

			clearErrorCodes();
			
						try
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "authenticateDevice(binaryConverter.DecodeToBinary(arg1))", "Calling remotableService.authenticateDevice(binaryConverter.DecodeToBinary(arg1))");
				}
				// Decoding happens inside the try, so a malformed arg1 yields JPOS_E_FAILURE.
				remoteableService.authenticateDevice(this.binaryConverter.DecodeToBinary(arg1));

			}
			catch (PointOfServiceException e)
			{
                coReturnValue = e.ErrorCode;
                resultCode = coReturnValue;
                resultCodeExtended = e.ErrorCodeExtended;

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "authenticateDevice(binaryConverter.DecodeToBinary(arg1))", "POSException calling remotableService.authenticateDevice(binaryConverter.DecodeToBinary(arg1)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
				}
			}
			catch (System.Exception e)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "authenticateDevice(binaryConverter.DecodeToBinary(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
				}
				coReturnValue = JposConst.JPOS_E_FAILURE;
				resultCode = coReturnValue;
			}

			traceLogger.Write(TraceLevel.Verbose, "AuthenticateDevice", "(" + arg1 + ") - Returning " + coReturnValue);

			return coReturnValue;
		}
		
		
		/// <summary>
		/// Same flow as AuthenticateDevice, ending the authenticated state through
		/// deauthenticateDevice with the decoded bytes.
		/// </summary>
		public int DeauthenticateDevice(String arg1)
		{
			traceLogger.Write(TraceLevel.Verbose, "DeauthenticateDevice", "(" + arg1 + ") - Entry");

			int coReturnValue = JposConst.JPOS_SUCCESS;

			clearErrorCodes();
					
						try
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "deauthenticateDevice(binaryConverter.DecodeToBinary(arg1))", "Calling remotableService.deauthenticateDevice(binaryConverter.DecodeToBinary(arg1))");
				}
				// The bytes are decoded from arg1 at call time; nothing is written back to the
				// caller.
				remoteableService.deauthenticateDevice(this.binaryConverter.DecodeToBinary(arg1));

			}
			catch (PointOfServiceException e)
			{
                coReturnValue = e.ErrorCode;
                resultCode = coReturnValue;
                resultCodeExtended = e.ErrorCodeExtended;

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "deauthenticateDevice(binaryConverter.DecodeToBinary(arg1))", "POSException calling remotableService.deauthenticateDevice(binaryConverter.DecodeToBinary(arg1)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
				}
			}
			catch (System.Exception e)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "deauthenticateDevice(binaryConverter.DecodeToBinary(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
				}
				coReturnValue = JposConst.JPOS_E_FAILURE;
				resultCode = coReturnValue;
			}

			traceLogger.Write(TraceLevel.Verbose, "DeauthenticateDevice", "(" + arg1 + ") - Returning " + coReturnValue);

			return coReturnValue;
		}
		
		
		/// <summary>
		/// Sends arg1, decoded to text by the converter, as the list of statistics to reset.
		/// </summary>
		public int ResetStatistics(String arg1)
		{
			traceLogger.Write(TraceLevel.Verbose, "ResetStatistics", "(" + arg1 + ") - Entry");

			int coReturnValue = JposConst.JPOS_SUCCESS;

			clearErrorCodes();
					
						try
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "resetStatistics(binaryConverter.DecodeToString(arg1))", "Calling remotableService.resetStatistics(binaryConverter.DecodeToString(arg1))");
				}
				// A decoding failure or remote error other than PointOfServiceException becomes
				// JPOS_E_FAILURE.
				remoteableService.resetStatistics(this.binaryConverter.DecodeToString(arg1));

			}
			catch (PointOfServiceException e)
			{
                coReturnValue = e.ErrorCode;
                resultCode = coReturnValue;
                resultCodeExtended = e.ErrorCodeExtended;

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "resetStatistics(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.resetStatistics(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
				}
			}
			catch (System.Exception e)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "resetStatistics(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
				}
				coReturnValue = JposConst.JPOS_E_FAILURE;
				resultCode = coReturnValue;
			}

			traceLogger.Write(TraceLevel.Verbose, "ResetStatistics", "(" + arg1 + ") - Returning " + coReturnValue);

			return coReturnValue;
		}
		
		
		/// <summary>
		/// Sends arg1, decoded to text, to the service as the firmware file name; nothing is
		/// returned besides the status.
		/// </summary>
		public int UpdateFirmware(String arg1)
		{
			traceLogger.Write(TraceLevel.Verbose, "UpdateFirmware", "(" + arg1 + ") - Entry");

			int coReturnValue = JposConst.JPOS_SUCCESS;

			clearErrorCodes();
					
						try
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "updateFirmware(binaryConverter.DecodeToString(arg1))", "Calling remotableService.updateFirmware(binaryConverter.DecodeToString(arg1))");
				}
				// The decoded text, not the raw COM string, is what the service receives.
				remoteableService.updateFirmware(this.binaryConverter.DecodeToString(arg1));

			}
			catch (PointOfServiceException e)
			{
                coReturnValue = e.ErrorCode;
                resultCode = coReturnValue;
                resultCodeExtended = e.ErrorCodeExtended;

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "updateFirmware(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.updateFirmware(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
				}
			}
			catch (System.Exception e)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "updateFirmware(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
				}
				coReturnValue = JposConst.JPOS_E_FAILURE;
				resultCode = coReturnValue;
			}

			traceLogger.Write(TraceLevel.Verbose, "UpdateFirmware", "(" + arg1 + ") - Returning " + coReturnValue);

			return coReturnValue;
		}
		
		
		/// <summary>
		/// Opens the named device on the remote service for this process and records the outcome.
		/// The trace is re-initialised with the real class and name, the COM callback object is
		/// stored, and openResult and opened are set from the return value.
		/// </summary>
		public int OpenService(String DeviceClass, String DeviceName, [MarshalAs(UnmanagedType.IDispatch)] Object COInterface)
		{
            // Re-initialising here moves trace output from the generic set-up made in the
            // constructor to the class and device given by the caller.
            traceLogger.InitializeTrace(DeviceClass, DeviceName);			

			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "OpenService", "(" + DeviceClass + ", " + DeviceName + ", " + COInterface + ") - Entry");
			}
			// Stored before the remote open, so the event handlers, which all start from
			// coInterface, have a target from this point on.
			coInterface = COInterface;

			int coReturnValue = JposConst.JPOS_SUCCESS;

			clearErrorCodes();
			
			try
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "OpenService", "Calling remotableService.open()");
				}
                // The process Id goes with the device name, letting the service tie the open to
                // this process.
                remoteableService.open(DeviceName, OPOSAppProcess.Id);

			}
			catch (PointOfServiceException e)
			{
                coReturnValue = e.ErrorCode;
                resultCode = coReturnValue;
                resultCodeExtended = e.ErrorCodeExtended;
				
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "OpenService", "POSException calling remotableService.open(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
				}
			}
			catch (Exception e)
			{
				// Application may try to open an invalid device, throws an exception
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "OpenService", "Exception Type: " + e.GetType().ToString() + " calling remotableService.open(), msg  = " + e.Message);
				}
                // Any other exception returns JPOS_E_FAILURE; unlike most general handlers this
                // one does not copy it into resultCode, which stays at the 0 set by
                // clearErrorCodes.
                coReturnValue = JposConst.JPOS_E_FAILURE;
			}
			// Success sets opened so the finalizer will close the device; any failure leaves
			// opened as it was and stores 450 in openResult.
			switch(coReturnValue)
			{
				case JposConst.JPOS_SUCCESS:
				{
					openResult = JposConst.JPOS_SUCCESS;
					opened = true;
					break;
				}
				default:
				{
					openResult = 450;
					break;
				}
			}

			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "OpenService", "binaryConverter.setDeviceName(" + DeviceName + ")");
			}

			// The converter gets the device name whatever the open outcome, so conversions after a
			// failed open still use this name.
			binaryConverter.setDeviceName(DeviceName);
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "OpenService", "(" + DeviceClass + ", " + DeviceName + ", " + COInterface + ") - returning " + coReturnValue);
			}
			
			return coReturnValue;
		}
		
		
		/// <summary>
		/// Writes track data from a COM array of four encoded strings. Each string is decoded to
		/// bytes and the four byte arrays go to the service with arg2; a wrong element count
		/// returns JPOS_E_ILLEGAL without a remote call.
		/// </summary>
		public int WriteTracks(object arg1, int arg2)
		{
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "WriteTracks", "(" + arg1 + ", " + arg2 + ") - Entry");
			}

			int coReturnValue = JposConst.JPOS_SUCCESS;
			System.Array sarr;
            String temp = null;

			// One byte array per track, filled in index order from the COM array.
			byte[][] bArr = new byte[4][];

            clearErrorCodes();

            // The cast and the decoding loop are outside the try, so a non-array argument or a
            // decoding failure throws to the caller instead of returning a code.
            sarr = (System.Array)arg1;
            // Length counts every element of the array, so exactly four elements are required; a 4
            // by 1 array passes, a 3 by 1 array returns JPOS_E_ILLEGAL.
            if (sarr.Length != 4)
            {
                coReturnValue = JposConst.JPOS_E_ILLEGAL;
                resultCode = coReturnValue;
                // Returns before any remote call, with resultCode set and the extended code left
                // at 0.
                return coReturnValue;
            }
            else
            {
                for (int counter = 0; counter < sarr.Length; counter++)
                {
                    // GetValue(counter, 0) reads column 0 of a two-dimensional array, which is how
                    // the four strings arrive as rows 0 to 3.
                    temp = (String)sarr.GetValue(counter, 0);
                    bArr[counter] = binaryConverter.DecodeToBinary(temp);
                }
            }

			try
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "WriteTracks", "Calling remotableService.writeTracks()");
				}

                // arg2 is passed unchanged; only PointOfServiceException is caught, so other
                // remote errors reach the caller.
                remoteableService.writeTracks(bArr, arg2);

                }
                catch (PointOfServiceException e)
                {
                coReturnValue = e.ErrorCode;
                resultCode = coReturnValue;
                resultCodeExtended = e.ErrorCodeExtended;
						
						if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Verbose, "WriteTracks", "POSException calling remotableService.writeTracks(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
						}
					}
			if( traceLogger.isActive() )
			{
				traceLogger.Write(TraceLevel.Verbose, "WriteTracks", "() - returning " + coReturnValue);
			}
			return coReturnValue;
		}
		

		/// <summary>
		/// Sends two key strings, each decoded to text by the converter, to the service. Both are
		/// dereferenced by the entry trace, so a null for either throws NullReferenceException
		/// before the try.
		/// </summary>
		public int UpdateKey(String arg1, String arg2)
		{
			((TraceLogger)traceLogger).Write(TraceLevel.Verbose, "UpdateKey", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Entry");

			int coReturnValue = JposConst.JPOS_SUCCESS;

			clearErrorCodes();
					
						try
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "updateKey(binaryConverter.DecodeToString(arg1), binaryConverter.DecodeToString(arg2))", "Calling remotableService.updateKey(binaryConverter.DecodeToString(arg1), binaryConverter.DecodeToString(arg2))");
				}
				// Both arguments are decoded inside the try, so a decoding failure becomes
				// JPOS_E_FAILURE.
				remoteableService.updateKey(this.binaryConverter.DecodeToString(arg1), this.binaryConverter.DecodeToString(arg2));

			}
			catch (PointOfServiceException e)
			{
                coReturnValue = e.ErrorCode;
                resultCode = coReturnValue;
                resultCodeExtended = e.ErrorCodeExtended;

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "updateKey(binaryConverter.DecodeToString(arg1), binaryConverter.DecodeToString(arg2))", "POSException calling remotableService.updateKey(binaryConverter.DecodeToString(arg1), binaryConverter.DecodeToString(arg2)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
				}
			}
			catch (System.Exception e)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "updateKey(binaryConverter.DecodeToString(arg1), binaryConverter.DecodeToString(arg2))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
				}
				coReturnValue = JposConst.JPOS_E_FAILURE;
				resultCode = coReturnValue;
			}

			((TraceLogger)traceLogger).Write(TraceLevel.Verbose, "UpdateKey", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Returning " + coReturnValue);

			return coReturnValue;
		}
		
		
		/// <summary>
		/// Sends arg1, decoded to text, as the statistics values to update; errors are mapped as in
		/// ResetStatistics.
		/// </summary>
		public int UpdateStatistics(String arg1)
		{
			traceLogger.Write(TraceLevel.Verbose, "UpdateStatistics", "(" + arg1 + ") - Entry");

			int coReturnValue = JposConst.JPOS_SUCCESS;

			clearErrorCodes();
					
						try
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "updateStatistics(binaryConverter.DecodeToString(arg1))", "Calling remotableService.updateStatistics(binaryConverter.DecodeToString(arg1))");
				}
				// The remote call returns nothing; success is the absence of an exception.
				remoteableService.updateStatistics(this.binaryConverter.DecodeToString(arg1));

			}
			catch (PointOfServiceException e)
			{
                coReturnValue = e.ErrorCode;
                resultCode = coReturnValue;
                resultCodeExtended = e.ErrorCodeExtended;

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "updateStatistics(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.updateStatistics(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
				}
			}
			catch (System.Exception e)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "updateStatistics(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
				}
				coReturnValue = JposConst.JPOS_E_FAILURE;
				resultCode = coReturnValue;
			}

			traceLogger.Write(TraceLevel.Verbose, "UpdateStatistics", "(" + arg1 + ") - Returning " + coReturnValue);

			return coReturnValue;
		}
		
		
		/// <summary>
		/// Sends a DirectIO command with a data value and string, and writes the service's replies
		/// back into both. The data travels in a one-element array and the string as a decoded
		/// object, both by reference, and the returned string is re-encoded for COM.
		/// </summary>
		public int DirectIO(int Command, ref int Data, ref String directIOString)
		{
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "DirectIO", "DirectIO entry - directIOString = " + directIOString);
			}

			// The one-element array lets the service replace the data value, for example 0 in and
			// 5 back, which is copied into Data at the end.
			int[] dataArray = new int[]{Data};
			object decodedString = null;
			int coReturnValue = JposConst.JPOS_SUCCESS;
				
			// Decoding runs before clearErrorCodes and outside the try, so a decoding failure
			// throws to the caller and leaves the previous codes in place.
			decodedString = this.binaryConverter.DecodeToString(directIOString);
			clearErrorCodes();
					
						try
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "directIO(Command, ref dataArray, ref decodedString)", "Calling remotableService.directIO(Command, ref dataArray, ref decodedString)");
				}
				// decodedString is an object passed by reference, so the service may replace it
				// with a different string or with null.
				remoteableService.directIO(Command, ref dataArray, ref decodedString);

    }
    catch (PointOfServiceException e)
    {
        coReturnValue = e.ErrorCode;
        resultCode = coReturnValue;
        resultCodeExtended = e.ErrorCodeExtended;

        if (traceLogger.isActive())
        {
            traceLogger.Write(TraceLevel.Error, "directIO(Command, ref dataArray, ref decodedString)", "POSException calling remotableService.directIO(Command, ref dataArray, ref decodedString), resultCode = " + resultCode + " extended = " + resultCodeExtended);
        }
    }
    catch (System.Exception e)
    {
        if (traceLogger.isActive())
        {
            traceLogger.Write(TraceLevel.Error, "directIO(Command, ref dataArray, ref decodedString)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        }
        coReturnValue = JposConst.JPOS_E_FAILURE;
        resultCode = coReturnValue;
    }

    // A null reply from the service is passed back as null rather than encoded.
    if (decodedString == null)
    {
        directIOString = null;
    }
    else
    {
        String strBuf = (String)decodedString;
        if (traceLogger.isActive())
        {
            traceLogger.Write(TraceLevel.Verbose, "DirectIO(Command, Data, decodedString)", "directIOString BEFORE binaryConverter.Encode=" +strBuf);
        }
        Byte[] bytes = new Byte[strBuf.Length];
        // The reply is turned into bytes with the system default code page and then encoded by the
        // converter, the same path used for DirectIO event blobs.
        bytes = System.Text.Encoding.Default.GetBytes(strBuf);
        directIOString = this.binaryConverter.Encode(bytes);		
	
        if (traceLogger.isActive())
        {
            traceLogger.Write(TraceLevel.Verbose, "DirectIO(Command, Data, decodedString)", "directIOString AFTER binaryConverter.Encode=" + directIOString);
        }
    }

    // Copied back after the catch blocks, so Data holds element 0 even when the call failed.
    Data = dataArray[0];
    if (traceLogger.isActive())
    {
        traceLogger.Write(TraceLevel.Verbose, "DirectIO(Command, Data, decodedString)", "Data=" + Data);
		}

    return coReturnValue;
}



/// <summary>
/// Runs a health check of the level given by arg1; SetPropertyNumber also calls this with 1 before
/// changing BinaryConversion.
/// </summary>
public int CheckHealth(int arg1)
		{
			traceLogger.Write(TraceLevel.Verbose, "CheckHealth", "(" + arg1 + ") - Entry");

			int coReturnValue = JposConst.JPOS_SUCCESS;

			clearErrorCodes();
					
						try
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "checkHealth(arg1)", "Calling remotableService.checkHealth(arg1)");
				}
				// The health text is not returned here; it is read afterwards through
				// GetPropertyString with PIDXImpl_CheckHealthText.
				remoteableService.checkHealth(arg1);

			}
			catch (PointOfServiceException e)
			{
                coReturnValue = e.ErrorCode;
                resultCode = coReturnValue;
                resultCodeExtended = e.ErrorCodeExtended;

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "checkHealth(arg1)", "POSException calling remotableService.checkHealth(arg1), resultCode = " + resultCode + " extended = " + resultCodeExtended);
				}
			}
			catch (System.Exception e)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "checkHealth(arg1)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
				}
				coReturnValue = JposConst.JPOS_E_FAILURE;
				resultCode = coReturnValue;
			}

			traceLogger.Write(TraceLevel.Verbose, "CheckHealth", "(" + arg1 + ") - Returning " + coReturnValue);

			return coReturnValue;
		}
		
		
		/// <summary>
		/// Claims the device for up to timeout, passed unchanged to the service; only
		/// PointOfServiceException is caught.
		/// </summary>
		public int ClaimDevice(int timeout)
		{
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ClaimDevice", "(" + timeout + ") - Entry");
			}

			int coReturnValue = JposConst.JPOS_SUCCESS;

			clearErrorCodes();
					
						try
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "ClaimDevice", "Calling remotableService.claim()");
				}
				// The claim's success shows as the absence of an exception; GetPropertyNumber with
				// PIDX_Claimed reads the resulting state.
				remoteableService.claim(timeout);

			}
			catch (PointOfServiceException e)
			{
                coReturnValue = e.ErrorCode;
                resultCode = coReturnValue;
                resultCodeExtended = e.ErrorCodeExtended;

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "ClaimDevice", "POSException calling remotableService.claim(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
				}
			}
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ClaimDevice", "(" + timeout + ") - returning " + coReturnValue);
			}
			return coReturnValue;
		}
		
		
		/// <summary>
		/// Asks the service to clear the card data properties that GetPropertyString reads; errors
		/// are mapped as elsewhere.
		/// </summary>
		public int ClearInputProperties()
		{
			traceLogger.Write(TraceLevel.Verbose, "ClearInputProperties", "() - Entry");

			int coReturnValue = JposConst.JPOS_SUCCESS;

			clearErrorCodes();
					
						try
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "clearInputProperties()", "Calling remotableService.clearInputProperties()");
				}
				// After this, the track and card properties return whatever the service now holds,
				// for example empty byte arrays, which become empty strings.
				remoteableService.clearInputProperties();

			}
			catch (PointOfServiceException e)
			{
                coReturnValue = e.ErrorCode;
                resultCode = coReturnValue;
                resultCodeExtended = e.ErrorCodeExtended;

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "clearInputProperties()", "POSException calling remotableService.clearInputProperties(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
				}
			}
			catch (System.Exception e)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "clearInputProperties()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
				}
				coReturnValue = JposConst.JPOS_E_FAILURE;
				resultCode = coReturnValue;
			}

			traceLogger.Write(TraceLevel.Verbose, "ClearInputProperties", "() - Returning " + coReturnValue);

			return coReturnValue;
		}
		
		
		/// <summary>
		/// Records the COM control's freeze request and sends the service the OR of both requests,
		/// so events stay frozen while either side asks for it.
		/// </summary>
		public int COFreezeEvents(bool Freeze)
		{
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "COFreezeEvents", "(" + Freeze + ")");
			}

			coFreezeEvents = Freeze;

			// Truth table: false with false sends false, and any true on either side sends true;
			// there is no try, so a remote exception reaches the caller.
			remoteableService.FreezeEvents = (coFreezeEvents || freezeEvents);
			
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "COFreezeEvents", "opened = " + opened);
			}
			// Always reports success; resultCode is not cleared or changed here.
			return JposConst.JPOS_SUCCESS;
		}
		
		/// <summary>
		/// Returns the stored outcome of the last OpenService without contacting the service;
		/// before any open it is 0.
		/// </summary>
		public int GetOpenResult()
		{
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "GetOpenResult", "Returning = " + openResult);
			}
			
			return openResult;
		}

		/// <summary>
		/// Resets both codes so a successful call reports 0 for each.
		/// </summary>
		private void clearErrorCodes()
		{
			resultCode = 0;
			resultCodeExtended = 0;
		}
		

		/// <summary>
		/// Returns one numeric property by OPOS_MSR index. Codes and BinaryConversion are answered
		/// locally; every other known index is read from the remote service, with bool properties
		/// mapped to 1 or 0 and a PointOfServiceException turned into a return of 0 plus stored
		/// codes.
		/// </summary>
		public int GetPropertyNumber(int PropIndex)
		{
			// Reading the result codes themselves must not clear them, otherwise every read of
			// PIDX_ResultCode would return 0 instead of the last operation's code.
			if (PropIndex != (int)OPOS_MSR.PIDX_ResultCode && PropIndex != (int)OPOS_MSR.PIDX_ResultCodeExtended) 
			{
				clearErrorCodes();
			}

			if (traceLogger.isActive())
			{
                // Casting to OPOS_MSR for the trace prints the enum name for known indexes and the
                // plain number for unknown ones.
                traceLogger.Write(TraceLevel.Verbose, "GetPropertyNumber", "(" + PropIndex + " - " + (OPOS_MSR)PropIndex + ") - Entry");
			}

			switch((OPOS_MSR)PropIndex)
			{
				case OPOS_MSR.PIDX_ResultCode:
					return resultCode;
				case OPOS_MSR.PIDX_ResultCodeExtended:
					return resultCodeExtended;
				// BinaryConversion lives in the converter, not the service, so it is read locally
				// without a remote call.
				case OPOS_MSR.PIDX_BinaryConversion:
					return (int)binaryConverter.BinaryConversion;
				// Reads the flag currently held by the service, which is whatever COFreezeEvents
				// or SetPropertyNumber sent last.
				case OPOS_MSR.PIDXImpl_FreezeEvents:
					try
					{
						if (remoteableService.FreezeEvents)
						{
							return 1;
						}
						return 0;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "FreezeEvents", "POSException calling remotableService.FreezeEvents(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				// An integer property returned as is, not mapped to 1 or 0; a failure returns 0
				// with the exception's codes stored.
				case OPOS_MSR.PIDXImpl_CapWritableTracks:
					try
					{
						return remoteableService.CapWritableTracks;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "CapWritableTracks", "POSException calling remotableService.CapWritableTracks(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				// Bool properties follow one rule: true gives 1, false gives 0, and a failure also
				// gives 0, so callers must check the result code to tell false from an error.
				case OPOS_MSR.PIDXImpl_ParseDecodeData:
					try
					{
						if (remoteableService.ParseDecodeData)
						{
							return 1;
						}
						return 0;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "ParseDecodeData", "POSException calling remotableService.ParseDecodeData(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				// Claimed reflects the state left by ClaimDevice and ReleaseDevice.
				case OPOS_MSR.PIDX_Claimed:
					try
					{
						if (remoteableService.Claimed)
						{
							return 1;
						}
						return 0;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "Claimed", "POSException calling remotableService.Claimed(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				case OPOS_MSR.PIDXImpl_CapISO:
					try
					{
						if (remoteableService.CapISO)
						{
							return 1;
						}
						return 0;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "CapISO", "POSException calling remotableService.CapISO(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				// The encrypted track lengths are integers from the service, returned without
				// conversion.
				case OPOS_MSR.PIDXImpl_Track3EncryptedDataLength:
					try
					{
						return remoteableService.Track3EncryptedDataLength;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "Track3EncryptedDataLength", "POSException calling remotableService.Track3EncryptedDataLength(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				case OPOS_MSR.PIDXImpl_CapJISOne:
					try
					{
						if (remoteableService.CapJISOne)
						{
							return 1;
						}
						return 0;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "CapJISOne", "POSException calling remotableService.CapJISOne(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				// The number of queued data events as the service counts them.
				case OPOS_MSR.PIDX_DataCount:
					try
					{
						return remoteableService.DataCount;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "DataCount", "POSException calling remotableService.DataCount(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				// Reads back the enabled state set through SetPropertyNumber with
				// PIDX_DeviceEnabled.
				case OPOS_MSR.PIDX_DeviceEnabled:
					try
					{
						if (remoteableService.DeviceEnabled)
						{
							return 1;
						}
						return 0;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "DeviceEnabled", "POSException calling remotableService.DeviceEnabled(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}

				case OPOS_MSR.PIDXImpl_CapCompareFirmwareVersion:
					try
					{
						if (remoteableService.CapCompareFirmwareVersion)
						{
							return 1;
						}
						return 0;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "CapCompareFirmwareVersion", "POSException calling remotableService.CapCompareFirmwareVersion(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				// The device state integer comes straight from the service.
				case OPOS_MSR.PIDX_State:
					try
					{
						return remoteableService.State;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "State", "POSException calling remotableService.State(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				case OPOS_MSR.PIDXImpl_Track4EncryptedDataLength:
					try
					{
						return remoteableService.Track4EncryptedDataLength;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "Track4EncryptedDataLength", "POSException calling remotableService.Track4EncryptedDataLength(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				case OPOS_MSR.PIDXImpl_Track2EncryptedDataLength:
					try
					{
						return remoteableService.Track2EncryptedDataLength;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "Track2EncryptedDataLength", "POSException calling remotableService.Track2EncryptedDataLength(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				// An integer setting, also writable through SetPropertyNumber.
				case OPOS_MSR.PIDX_PowerNotify:
					try
					{
						return remoteableService.PowerNotify;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "PowerNotify", "POSException calling remotableService.PowerNotify(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				// Bool capability mapped to 1 or 0 like the others.
				case OPOS_MSR.PIDXImpl_CapTrackDataMasking:
					try
					{
						if (remoteableService.CapTrackDataMasking)
						{
							return 1;
						}
						return 0;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "CapTrackDataMasking", "POSException calling remotableService.CapTrackDataMasking(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				// Reflects the result of AuthenticateDevice and DeauthenticateDevice as held by
				// the service.
				case OPOS_MSR.PIDXImpl_DeviceAuthenticated:
					try
					{
						if (remoteableService.DeviceAuthenticated)
						{
							return 1;
						}
						return 0;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "DeviceAuthenticated", "POSException calling remotableService.DeviceAuthenticated(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				case OPOS_MSR.PIDXImpl_Track1EncryptedDataLength:
					try
					{
						return remoteableService.Track1EncryptedDataLength;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "Track1EncryptedDataLength", "POSException calling remotableService.Track1EncryptedDataLength(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				// An integer capability, not mapped to 1 or 0.
				case OPOS_MSR.PIDXImpl_CapPowerReporting:
					try
					{
						return remoteableService.CapPowerReporting;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "CapPowerReporting", "POSException calling remotableService.CapPowerReporting(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				case OPOS_MSR.PIDX_PowerState:
					try
					{
						return remoteableService.PowerState;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "PowerState", "POSException calling remotableService.PowerState(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				// Returned as the service's integer, unlike the bool capabilities above.
				case OPOS_MSR.PIDXImpl_CapDeviceAuthentication:
					try
					{
						return remoteableService.CapDeviceAuthentication;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "CapDeviceAuthentication", "POSException calling remotableService.CapDeviceAuthentication(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				case OPOS_MSR.PIDXImpl_CapStatisticsReporting:
					try
					{
						if (remoteableService.CapStatisticsReporting)
						{
							return 1;
						}
						return 0;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "CapStatisticsReporting", "POSException calling remotableService.CapStatisticsReporting(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				// Bool setting, writable through SetPropertyNumber with any nonzero number meaning
				// true.
				case OPOS_MSR.PIDX_AutoDisable:
					try
					{
						if (remoteableService.AutoDisable)
						{
							return 1;
						}
						return 0;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "AutoDisable", "POSException calling remotableService.AutoDisable(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				// The track selection integers pass through unchanged in both directions.
				case OPOS_MSR.PIDXImpl_TracksToWrite:
					try
					{
						return remoteableService.TracksToWrite;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "TracksToWrite", "POSException calling remotableService.TracksToWrite(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				case OPOS_MSR.PIDXImpl_TracksToRead:
					try
					{
						return remoteableService.TracksToRead;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "TracksToRead", "POSException calling remotableService.TracksToRead(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				// Bool setting mapped to 1 or 0; SetPropertyNumber writes it with the same nonzero
				// rule.
				case OPOS_MSR.PIDXImpl_DecodeData:
					try
					{
						if (remoteableService.DecodeData)
						{
							return 1;
						}
						return 0;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "DecodeData", "POSException calling remotableService.DecodeData(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				case OPOS_MSR.PIDXImpl_CapUpdateStatistics:
					try
					{
						if (remoteableService.CapUpdateStatistics)
						{
							return 1;
						}
						return 0;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "CapUpdateStatistics", "POSException calling remotableService.CapUpdateStatistics(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				// Reflects the value last set with SetPropertyNumber or changed by the service
				// after delivering data.
				case OPOS_MSR.PIDX_DataEventEnabled:
					try
					{
						if (remoteableService.DataEventEnabled)
						{
							return 1;
						}
						return 0;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "DataEventEnabled", "POSException calling remotableService.DataEventEnabled(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				case OPOS_MSR.PIDXImpl_CapTransmitSentinels:
					try
					{
						if (remoteableService.CapTransmitSentinels)
						{
							return 1;
						}
						return 0;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "CapTransmitSentinels", "POSException calling remotableService.CapTransmitSentinels(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				// An integer setting passed through unchanged; SetPropertyNumber writes it the
				// same way.
				case OPOS_MSR.PIDXImpl_ErrorReportingType:
					try
					{
						return remoteableService.ErrorReportingType;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "ErrorReportingType", "POSException calling remotableService.ErrorReportingType(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				// The service version integer, returned as the service reports it.
				case OPOS_MSR.PIDXImpl_DeviceServiceVersion:
					try
					{
						return remoteableService.DeviceServiceVersion;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "DeviceServiceVersion", "POSException calling remotableService.DeviceServiceVersion(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				case OPOS_MSR.PIDXImpl_CardAuthenticationDataLength:
					try
					{
						return remoteableService.CardAuthenticationDataLength;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "CardAuthenticationDataLength", "POSException calling remotableService.CardAuthenticationDataLength(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				case OPOS_MSR.PIDXImpl_CapUpdateFirmware:
					try
					{
						if (remoteableService.CapUpdateFirmware)
						{
							return 1;
						}
						return 0;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "CapUpdateFirmware", "POSException calling remotableService.CapUpdateFirmware(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				case OPOS_MSR.PIDXImpl_TransmitSentinels:
					try
					{
						if (remoteableService.TransmitSentinels)
						{
							return 1;
						}
						return 0;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "TransmitSentinels", "POSException calling remotableService.TransmitSentinels(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				// An integer capability returned without mapping.
				case OPOS_MSR.PIDXImpl_CapDataEncryption:
					try
					{
						return remoteableService.CapDataEncryption;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "CapDataEncryption", "POSException calling remotableService.CapDataEncryption(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				// The maximum encoding length as an integer from the service.
				case OPOS_MSR.PIDXImpl_EncodingMaxLength:
					try
					{
						return remoteableService.EncodingMaxLength;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "EncodingMaxLength", "POSException calling remotableService.EncodingMaxLength(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				case OPOS_MSR.PIDXImpl_DataEncryptionAlgorithm:
					try
					{
						return remoteableService.DataEncryptionAlgorithm;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "DataEncryptionAlgorithm", "POSException calling remotableService.DataEncryptionAlgorithm(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				// An integer property returned unchanged.
				case OPOS_MSR.PIDXImpl_DeviceAuthenticationProtocol:
					try
					{
						return remoteableService.DeviceAuthenticationProtocol;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "DeviceAuthenticationProtocol", "POSException calling remotableService.DeviceAuthenticationProtocol(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				case OPOS_MSR.PIDXImpl_CapJISTwo:
					try
					{
						if (remoteableService.CapJISTwo)
						{
							return 1;
						}
						return 0;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "CapJISTwo", "POSException calling remotableService.CapJISTwo(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return 0;
					}
				// Unknown indexes return 0 with JPOS_E_ILLEGAL in resultCode, the extended code
				// left at the 0 set by clearErrorCodes.
				default:
					resultCode = JposConst.JPOS_E_ILLEGAL;
					return 0;
			}
		}
		
		
		/// <summary>
		/// Sets one numeric property by OPOS_MSR index. BinaryConversion and FreezeEvents are
		/// handled partly or wholly here, the rest are sent to the service; bool properties take
		/// any nonzero number as true, and errors go into resultCode and resultCodeExtended rather
		/// than a return value.
		/// </summary>
		public void SetPropertyNumber(int PropIndex, int Number)
		{
			clearErrorCodes();
		
			if (traceLogger.isActive())
			{
                traceLogger.Write(TraceLevel.Verbose, "SetPropertyNumber", "(" + PropIndex + " - " + (OPOS_MSR)PropIndex + ", " + Number + ") - Entry");
			}
			switch((OPOS_MSR)PropIndex)
			{
				case OPOS_MSR.PIDX_BinaryConversion:
					try
					{
						// CheckHealth clears and may set the codes itself, which is why the
						// branches below set resultCode again explicitly.
						int healthResult = CheckHealth(1);
						switch(healthResult)
						{
							case JposConst.JPOS_SUCCESS:
							// Only JPOS_SUCCESS and the two listed codes allow the change; any
							// other health result leaves the conversion setting untouched.
							case 103:
							case 105:
							{
								// On an allowed result, the codes are reset to 0 so a caller sees
								// success even after a nonzero health result such as 105.
								resultCode = JposConst.JPOS_SUCCESS;
								resultCodeExtended = 0;
								// Any integer casts to the enum; the converter's setter is what
								// rejects a bad value, by throwing BinaryConverterException,
								// caught below.
								binaryConverter.BinaryConversion = ((OPOS_BinaryConversion)Number);
								break;
							}
							default:
							{
								// The health result becomes the stored code, for example a
								// JPOS_E_FAILURE from CheckHealth is stored as is.
								resultCode = healthResult;
								break;
							}
						}
                    }
                    catch (BinaryConverterException ex)
                    {
                        resultCode = ex.ErrorCode;
                        resultCodeExtended = ex.ErrorCodeExtended;

                        if (traceLogger.isActive())
                        {
                            traceLogger.Write(TraceLevel.Error, "SetPropertyNumber", "BinaryConverterException, resultCode = " + resultCode + " extended = " + resultCodeExtended);
                        }
                    }
                    break;
                // The service receives freezeEvents alone, not ORed with coFreezeEvents, and this
                // case has no try, so a remote exception reaches the caller.
                case OPOS_MSR.PIDXImpl_FreezeEvents:
                    if (Number != 0)
                    {
                        freezeEvents = true;
                    }
                    else
                    {
                        freezeEvents = false;
                    }
                    remoteableService.FreezeEvents = freezeEvents;
                    break;
                case OPOS_MSR.PIDXImpl_ParseDecodeData:
                    try
                    {
                        // Nonzero means true, for example 5 or -1 set the property to true and
                        // only 0 sets it to false.
                        if (Number != 0)
                        {
                            remoteableService.ParseDecodeData = true;
                        }
                        else
                        {
                            remoteableService.ParseDecodeData = false;
                        }
                    }
                    catch (PointOfServiceException ex)
                    {
                        resultCode = ex.ErrorCode;
                        resultCodeExtended = ex.ErrorCodeExtended;

                        if (traceLogger.isActive())
                        {
                            traceLogger.Write(TraceLevel.Error, "ParseDecodeData", "POSException calling remotableService.ParseDecodeData(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                        }
                    }
                    break;
                case OPOS_MSR.PIDX_DeviceEnabled:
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
                    catch (PointOfServiceException ex)
                    {
                        resultCode = ex.ErrorCode;
                        resultCodeExtended = ex.ErrorCodeExtended;

                        if (traceLogger.isActive())
                        {
                            traceLogger.Write(TraceLevel.Error, "DeviceEnabled", "POSException calling remotableService.DeviceEnabled(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                        }
                    }
                    break;
                case OPOS_MSR.PIDX_PowerNotify:
                    try
                    {
                        // Integer settings are sent unchanged; range checks, if any, happen in the
                        // service and come back as a PointOfServiceException.
                        remoteableService.PowerNotify = Number;
                    }
                    catch (PointOfServiceException ex)
                    {
                        resultCode = ex.ErrorCode;
                        resultCodeExtended = ex.ErrorCodeExtended;

                        if (traceLogger.isActive())
                        {
                            traceLogger.Write(TraceLevel.Error, "PowerNotify", "POSException calling remotableService.PowerNotify(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                        }
                    }
                    break;
                case OPOS_MSR.PIDX_AutoDisable:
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
                    catch (PointOfServiceException ex)
                    {
                        resultCode = ex.ErrorCode;
                        resultCodeExtended = ex.ErrorCodeExtended;

                        if (traceLogger.isActive())
                        {
                            traceLogger.Write(TraceLevel.Error, "AutoDisable", "POSException calling remotableService.AutoDisable(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                        }
                    }
                    break;
                case OPOS_MSR.PIDXImpl_TracksToWrite:
                    try
                    {
                        // The track selection integer is passed through unchanged.
                        remoteableService.TracksToWrite = Number;
                    }
                    catch (PointOfServiceException ex)
                    {
                        resultCode = ex.ErrorCode;
                        resultCodeExtended = ex.ErrorCodeExtended;

                        if (traceLogger.isActive())
                        {
                            traceLogger.Write(TraceLevel.Error, "TracksToWrite", "POSException calling remotableService.TracksToWrite(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                        }
                    }
                    break;
                case OPOS_MSR.PIDXImpl_TracksToRead:
                    try
                    {
                        remoteableService.TracksToRead = Number;
                    }
                    catch (PointOfServiceException ex)
                    {
                        resultCode = ex.ErrorCode;
                        resultCodeExtended = ex.ErrorCodeExtended;

                        if (traceLogger.isActive())
                        {
                            traceLogger.Write(TraceLevel.Error, "TracksToRead", "POSException calling remotableService.TracksToRead(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                        }
                    }
                    break;
                case OPOS_MSR.PIDXImpl_DecodeData:
                    try
                    {
                        if (Number != 0)
                        {
                            remoteableService.DecodeData = true;
                        }
                        else
                        {
                            remoteableService.DecodeData = false;
                        }
                    }
                    catch (PointOfServiceException ex)
                    {
                        resultCode = ex.ErrorCode;
                        resultCodeExtended = ex.ErrorCodeExtended;

                        if (traceLogger.isActive())
                        {
                            traceLogger.Write(TraceLevel.Error, "DecodeData", "POSException calling remotableService.DecodeData(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                        }
                    }
                    break;
                case OPOS_MSR.PIDX_DataEventEnabled:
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
                    catch (PointOfServiceException ex)
                    {
                        resultCode = ex.ErrorCode;
                        resultCodeExtended = ex.ErrorCodeExtended;

                        if (traceLogger.isActive())
                        {
                            traceLogger.Write(TraceLevel.Error, "DataEventEnabled", "POSException calling remotableService.DataEventEnabled(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                        }
                    }
                    break;
                case OPOS_MSR.PIDXImpl_ErrorReportingType:
                    try
                    {
                        // Passed unchanged; a value the service refuses comes back as the
                        // exception's codes.
                        remoteableService.ErrorReportingType = Number;
                    }
                    catch (PointOfServiceException ex)
                    {
                        resultCode = ex.ErrorCode;
                        resultCodeExtended = ex.ErrorCodeExtended;

                        if (traceLogger.isActive())
                        {
                            traceLogger.Write(TraceLevel.Error, "ErrorReportingType", "POSException calling remotableService.ErrorReportingType(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                        }
                    }
                    break;
                case OPOS_MSR.PIDXImpl_TransmitSentinels:
                    try
                    {
                        if (Number != 0)
                        {
                            remoteableService.TransmitSentinels = true;
                        }
                        else
                        {
                            remoteableService.TransmitSentinels = false;
                        }
                    }
                    catch (PointOfServiceException ex)
                    {
                        resultCode = ex.ErrorCode;
                        resultCodeExtended = ex.ErrorCodeExtended;

                        if (traceLogger.isActive())
                        {
                            traceLogger.Write(TraceLevel.Error, "TransmitSentinels", "POSException calling remotableService.TransmitSentinels(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                        }
                    }
                    break;
                case OPOS_MSR.PIDXImpl_DataEncryptionAlgorithm:
                    try
                    {
                        // Sent unchanged to the service, which decides whether the algorithm value
                        // is acceptable.
                        remoteableService.DataEncryptionAlgorithm = Number;
                    }
                    catch (PointOfServiceException ex)
                    {
                        resultCode = ex.ErrorCode;
                        resultCodeExtended = ex.ErrorCodeExtended;

                        if (traceLogger.isActive())
                        {
                            traceLogger.Write(TraceLevel.Error, "DataEncryptionAlgorithm", "POSException calling remotableService.DataEncryptionAlgorithm(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                        }
                    }
                    break;
                // Unknown or read-only indexes store JPOS_E_ILLEGAL and change nothing.
                default:
					resultCode = JposConst.JPOS_E_ILLEGAL;
					break;
			}

			if (traceLogger.isActive())
			{
                traceLogger.Write(TraceLevel.Verbose, "SetPropertyNumber", "(" + PropIndex + " - " + (OPOS_MSR)PropIndex + ", " + Number + ") - Exit");
			}
			
		}
		
		
		/// <summary>
		/// Returns one string property by OPOS_MSR index from the remote service. Text properties
		/// are returned as is; byte array properties are turned into a string one byte per
		/// character; a PointOfServiceException or an unknown index returns the text [Error] with
		/// the codes set.
		/// </summary>
		public String GetPropertyString(int PropIndex)
		{
			if (traceLogger.isActive())
			{
                traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "(" + PropIndex + " - " + (OPOS_MSR)PropIndex + ") - Entry");
			}

			String result;
			// One builder serves the byte array cases; only one case runs per call, so it never
			// holds data from two properties.
			StringBuilder tempString = new StringBuilder();

			switch((OPOS_MSR)PropIndex)
			{
				case OPOS_MSR.PIDXImpl_Surname:
					// Codes are cleared per case rather than on entry, so the default branch does
					// not clear them first.
					clearErrorCodes();
					try
					{
						result = remoteableService.Surname;
						if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String = " + result);
						}
						return result;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "Surname", "POSException calling remotableService.Surname(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						// Failures return a fixed marker string instead of throwing, so callers
						// must check the result code to tell it from real data.
						return "[Error]";
					}
				case OPOS_MSR.PIDXImpl_CardPropertyList:
					clearErrorCodes();
					try
					{
						result = remoteableService.CardPropertyList;
						if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String = " + result);
						}
						return result;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "CardPropertyList", "POSException calling remotableService.CardPropertyList(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}
				case OPOS_MSR.PIDXImpl_Suffix:
					clearErrorCodes();
					try
					{
						result = remoteableService.Suffix;
						if (traceLogger.isActive())
						{
							// Only the length is traced for this and the other personal or account
							// text properties, so their values never appear in the trace.
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String Length= " + result.Length);
						}
						return result;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "Suffix", "POSException calling remotableService.Suffix(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}
				case OPOS_MSR.PIDXImpl_DeviceServiceDescription:
					clearErrorCodes();
					try
					{
						result = remoteableService.DeviceServiceDescription;
						if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String = " + result);
						}
						return result;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "DeviceServiceDescription", "POSException calling remotableService.DeviceServiceDescription(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}
				case OPOS_MSR.PIDXImpl_ServiceCode:
					clearErrorCodes();
					try
					{
						result = remoteableService.ServiceCode;
						if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String Length= " + result.Length);
						}
						return result;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "ServiceCode", "POSException calling remotableService.ServiceCode(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}
				case OPOS_MSR.PIDXImpl_FirstName:
					clearErrorCodes();
					try
					{
						result = remoteableService.FirstName;
						if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String Length= " + result.Length);
						}
						return result;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "FirstName", "POSException calling remotableService.FirstName(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}
				case OPOS_MSR.PIDXImpl_AccountNumber:
					clearErrorCodes();
					try
					{
						result = remoteableService.AccountNumber;
						if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String Length= " + result.Length);
						}
						return result;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "AccountNumber", "POSException calling remotableService.AccountNumber(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}
				case OPOS_MSR.PIDXImpl_Track3EncryptedData:
					clearErrorCodes();
					try
					{
						// Each byte becomes the character with the same code, so byte 0x41 gives A
						// and byte 0xE9 gives the character U+00E9, and no code page is involved.
						foreach (byte tempChar in remoteableService.Track3EncryptedData)
						{
							tempString.Append((char)tempChar);
						}

						// An empty byte array from the service gives an empty string here.
						return tempString.ToString();
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "Track3EncryptedData", "POSException calling remotableService.Track3EncryptedData(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}
				case OPOS_MSR.PIDXImpl_AdditionalSecurityInformation:
					clearErrorCodes();
					try
					{
						// Same byte to character mapping as the track data; the value is not
						// traced.
						foreach (byte tempChar in remoteableService.AdditionalSecurityInformation)
						{
							tempString.Append((char)tempChar);
						}

						return tempString.ToString();
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "AdditionalSecurityInformation", "POSException calling remotableService.AdditionalSecurityInformation(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}
				case OPOS_MSR.PIDXImpl_WriteCardType:
					clearErrorCodes();
					try
					{
						// Write card type text is traced in full and returned unchanged;
						// SetPropertyString is the one place it can be set.
						result = remoteableService.WriteCardType;
						if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String = " + result);
						}
						return result;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "WriteCardType", "POSException calling remotableService.WriteCardType(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}
				case OPOS_MSR.PIDXImpl_Track2Data:
					clearErrorCodes();
					try
					{
						// Track 2 bytes are mapped one to one to characters and never traced.
						foreach (byte tempChar in remoteableService.Track2Data)
						{
							tempString.Append((char)tempChar);
						}

						return tempString.ToString();
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "Track2Data", "POSException calling remotableService.Track2Data(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}
				case OPOS_MSR.PIDXImpl_Track1DiscretionaryData:
					clearErrorCodes();
					try
					{
						foreach (byte tempChar in remoteableService.Track1DiscretionaryData)
						{
							tempString.Append((char)tempChar);
						}

						return tempString.ToString();
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "Track1DiscretionaryData", "POSException calling remotableService.Track1DiscretionaryData(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}
				case OPOS_MSR.PIDXImpl_Track4EncryptedData:
					clearErrorCodes();
					try
					{
						foreach (byte tempChar in remoteableService.Track4EncryptedData)
						{
							tempString.Append((char)tempChar);
						}

						return tempString.ToString();
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "Track4EncryptedData", "POSException calling remotableService.Track4EncryptedData(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}
				case OPOS_MSR.PIDXImpl_Track4Data:
					clearErrorCodes();
					try
					{
						foreach (byte tempChar in remoteableService.Track4Data)
						{
							tempString.Append((char)tempChar);
						}

						return tempString.ToString();
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "Track4Data", "POSException calling remotableService.Track4Data(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}
				case OPOS_MSR.PIDXImpl_CardType:
					clearErrorCodes();
					try
					{
						// Card type text is returned unchanged and traced in full.
						result = remoteableService.CardType;
						if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String = " + result);
						}
						return result;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "CardType", "POSException calling remotableService.CardType(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}
				case OPOS_MSR.PIDXImpl_CardTypeList:
					clearErrorCodes();
					try
					{
						result = remoteableService.CardTypeList;
						if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String = " + result);
						}
						return result;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "CardTypeList", "POSException calling remotableService.CardTypeList(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}
				case OPOS_MSR.PIDXImpl_Title:
					clearErrorCodes();
					try
					{
						result = remoteableService.Title;
						if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String Length= " + result.Length);
						}
						return result;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "Title", "POSException calling remotableService.Title(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}
				case OPOS_MSR.PIDXImpl_Track1Data:
					clearErrorCodes();
					try
					{
						// Track 1 bytes become characters one to one, as with the other tracks.
						foreach (byte tempChar in remoteableService.Track1Data)
						{
							tempString.Append((char)tempChar);
						}

						return tempString.ToString();
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "Track1Data", "POSException calling remotableService.Track1Data(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}
				case OPOS_MSR.PIDXImpl_Track3Data:
					clearErrorCodes();
					try
					{
						foreach (byte tempChar in remoteableService.Track3Data)
						{
							tempString.Append((char)tempChar);
						}

						return tempString.ToString();
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "Track3Data", "POSException calling remotableService.Track3Data(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}
				case OPOS_MSR.PIDXImpl_Track2EncryptedData:
					clearErrorCodes();
					try
					{
						foreach (byte tempChar in remoteableService.Track2EncryptedData)
						{
							tempString.Append((char)tempChar);
						}

						return tempString.ToString();
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "Track2EncryptedData", "POSException calling remotableService.Track2EncryptedData(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}
				case OPOS_MSR.PIDXImpl_MiddleInitial:
					clearErrorCodes();
					try
					{
						result = remoteableService.MiddleInitial;
						if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String Length= " + result.Length);
						}
						return result;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "MiddleInitial", "POSException calling remotableService.MiddleInitial(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}
				case OPOS_MSR.PIDXImpl_Track2DiscretionaryData:
					clearErrorCodes();
					try
					{
						foreach (byte tempChar in remoteableService.Track2DiscretionaryData)
						{
							tempString.Append((char)tempChar);
						}

						return tempString.ToString();
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "Track2DiscretionaryData", "POSException calling remotableService.Track2DiscretionaryData(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}
				case OPOS_MSR.PIDXImpl_CheckHealthText:
					clearErrorCodes();
					try
					{
						// Returns the text produced by the last CheckHealth, traced in full.
						result = remoteableService.CheckHealthText;
						if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String = " + result);
						}
						return result;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "CheckHealthText", "POSException calling remotableService.CheckHealthText(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}
				case OPOS_MSR.PIDXImpl_CardAuthenticationData:
					clearErrorCodes();
					try
					{
						// Card authentication bytes are mapped to characters the same way as the
						// track data.
						foreach (byte tempChar in remoteableService.CardAuthenticationData)
						{
							tempString.Append((char)tempChar);
						}

						return tempString.ToString();
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "CardAuthenticationData", "POSException calling remotableService.CardAuthenticationData(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}
				case OPOS_MSR.PIDXImpl_ExpirationDate:
					clearErrorCodes();
					try
					{
						result = remoteableService.ExpirationDate;
						if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String Length= " + result.Length);
						}
						return result;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "ExpirationDate", "POSException calling remotableService.ExpirationDate(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}
				case OPOS_MSR.PIDXImpl_CapCardAuthentication:
					clearErrorCodes();
					try
					{
						// Returned as text from the service, unlike the integer capabilities in
						// GetPropertyNumber.
						result = remoteableService.CapCardAuthentication;
						if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String = " + result);
						}
						return result;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "CapCardAuthentication", "POSException calling remotableService.CapCardAuthentication(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}
				case OPOS_MSR.PIDXImpl_PhysicalDeviceName:
					clearErrorCodes();
					try
					{
						result = remoteableService.PhysicalDeviceName;
						if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String = " + result);
						}
						return result;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "PhysicalDeviceName", "POSException calling remotableService.PhysicalDeviceName(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}
				case OPOS_MSR.PIDXImpl_PhysicalDeviceDescription:
					clearErrorCodes();
					try
					{
						result = remoteableService.PhysicalDeviceDescription;
						if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String = " + result);
						}
						return result;
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "PhysicalDeviceDescription", "POSException calling remotableService.PhysicalDeviceDescription(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}
				case OPOS_MSR.PIDXImpl_Track1EncryptedData:
					clearErrorCodes();
					try
					{
						foreach (byte tempChar in remoteableService.Track1EncryptedData)
						{
							tempString.Append((char)tempChar);
						}

						return tempString.ToString();
					}
					catch (PointOfServiceException ex)
					{
                        if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Error, "Track1EncryptedData", "POSException calling remotableService.Track1EncryptedData(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}
				// The extended code is not cleared on this path, since clearErrorCodes runs only
				// inside the known cases.
				default:
					resultCode = JposConst.JPOS_E_ILLEGAL;
					return "[Error]";
			}
		}
		
		
		/// <summary>
		/// Sets a string property by OPOS_MSR index; only WriteCardType is accepted, and any other
		/// index stores JPOS_E_ILLEGAL without contacting the service.
		/// </summary>
		public void SetPropertyString(int PropIndex, String String)
		{
			clearErrorCodes();
		
			switch((OPOS_MSR)PropIndex)
			{
        case OPOS_MSR.PIDXImpl_WriteCardType:
          try
          {
            // The string is sent as is, with no converter decoding, unlike the method arguments
            // above.
            remoteableService.WriteCardType = String;
          }
          catch (PointOfServiceException ex)
          {
            resultCode = ex.ErrorCode;
            resultCodeExtended = ex.ErrorCodeExtended;

            if (traceLogger.isActive())
            {
              traceLogger.Write(TraceLevel.Error, "SetPropertyString", "POSException setting remotableService.WriteCardType(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
          }
          break;
				// Every other index is refused here, including string properties that
				// GetPropertyString can read.
				default:
					resultCode = JposConst.JPOS_E_ILLEGAL;
					break;
			}
		}
	}
}
