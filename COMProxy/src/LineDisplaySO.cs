//---------------------------------------------------------------------
// LineDisplaySO.cs
//
// COM Proxy object for LineDisplay Service Object. 
//---------------------------------------------------------------------

using System;
using System.Text;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Serialization.Formatters;
using System.Diagnostics;
using COMProxy;
using ibm.pos.serviceobjects;
using ibm.pos.serviceobjects.constants;
using ibm.pos.serviceobjects.exceptions;
using ibm.pos.serviceobjects.events;

namespace COMProxy
{
    /// <summary>
    /// COM-visible proxy, registered under the ProgId above, that implements ILineDisplay by
    /// forwarding each call to a LineDisplay object created in another process through .NET
    /// Remoting. The constructor builds the channel, activates the remote object, sponsors its
    /// lease and wires the two event bridges. OpenService must come next, because it stores the COM
    /// control object that queued events are aimed at and passes this process's Id to the remote
    /// open. Each method turns a PointOfServiceException into an integer return code and keeps it
    /// in resultCode and resultCodeExtended, which the caller reads back through GetPropertyNumber.
    /// </summary>
    [ProgId("IBM.SDILineDisplaySO")]
    public class LineDisplaySO : ILineDisplay
    {
        #region Variables

        // An object instance for COM interface (COControl) from the UnifiedPOS application.
        private object coInterface;

        // Remoteable version of the service.
        private LineDisplay remoteableService;

        // Stores the result code.
        private int resultCode;
        // Stores the extended result code.
        private int resultCodeExtended;

        // Variable to store the return value from the Open method
        private int openResult;

        // Utility class to convert string to binary and vice versa
        private BinaryConverter binaryConverter;

        // Trace Logger for MCS
        private TraceLogger traceLogger;

        /// <summary>
        /// Channel built in the constructor, either an IpcChannel created by reflection or a
        /// TcpChannel on a free loopback-only port. It carries the outgoing calls to the remote
        /// service and also listens for the callbacks the remote side makes when it raises status
        /// and direct I/O events.
        /// </summary>
        private IChannel theChannel;
        // Client sponsor will extend life time of the object on the server side.
        private ClientSponsor sponsor;
        /// <summary>
        /// Process hosting this proxy, captured at the start of the constructor. OpenService passes
        /// its Id to the remote open. If capturing it throws, the constructor returns at once, so
        /// the channel, remoteableService, the sponsor and both event wrappers are never created.
        /// </summary>
        private Process OPOSAppProcess;

        // Stores the CO Freeze Events flag.
        private bool coFreezeEvents;
        // Stores the freeze events flag.
        private bool freezeEvents;
        // Stores the open flag.
        private bool opened;

        /// <summary>
        /// True when the display's character set must be read again before text is decoded. It
        /// starts true; DisplayText and DisplayTextAt read CharacterSet into codePage and then
        /// clear it; writing CharacterSet through SetPropertyNumber sets it again. This way the
        /// remote property is read once per change rather than on every text call.
        /// </summary>
        private bool askForCharacterSet;
        /// <summary>
        /// Cached CharacterSet value used to decode text in DisplayText and DisplayTextAt. It is 0
        /// until the first text call reads it. It also stays 0 after a failed read, because
        /// GetPropertyNumber returns 0 on a PointOfServiceException and the text method clears
        /// askForCharacterSet anyway.
        /// </summary>
        private int codePage;
        /// <summary>
        /// Bridge for status events. The remote statusUpdateEvents holds the wrapper's
        /// LocallyHandleStatusUpdate, and onStatusUpdate is attached to the wrapper's
        /// LocalStatusUpdateDelegate, so the remote event list never refers to this class directly.
        /// CloseService detaches both links and sets this field to null.
        /// </summary>
        private StatusUpdateEventWrapper statusUpdateEventWrapper;
        /// <summary>
        /// Direct I/O counterpart of the status wrapper: the remote directIOEvents holds the
        /// wrapper's LocallyHandleDirectIO, and onDirectIO is attached to the wrapper's
        /// LocalDirectIODelegate. CloseService detaches both and nulls the field.
        /// </summary>
        private DirectIOEventWrapper directIOEventWrapper;
        /// <summary>
        /// Shared counter stamped on every queued event. Both event handlers raise it by one before
        /// queuing, so status and direct I/O events share one numbering: a status event, then a
        /// direct I/O event, then another status event carry 1, 2 and 3.
        /// </summary>
        private uint sequenceNumber;

        /// <summary>
        /// Queue that receives the event objects built by the two handlers. It is created by
        /// whichever handler runs first, so it stays null until the first event arrives.
        /// </summary>
        private GenericEventsQueue eventsQueue;

        #endregion Variables

        #region Properties

        /// <summary>
        /// Public access to the event counter. The handlers increment through this property, so a
        /// value written here becomes the base for the next event: setting 10 makes the next status
        /// or direct I/O event carry 11.
        /// </summary>
        public uint SequenceNumber
        {
            set { sequenceNumber = value; }
            get { return sequenceNumber; }
        }

        #endregion Properties

        /// <summary>
        /// Constructor for LineDisplaySO.  Creates the UPOS object and assoicated events.
        /// </summary>
        public LineDisplaySO()
        {
            // Starts true so that the first DisplayText or DisplayTextAt call reads CharacterSet
            // before it decodes any text.
            askForCharacterSet = true;
            traceLogger = new TraceLogger();
            // Tracing starts with the device class and an empty device name; OpenService calls
            // InitializeTrace again once the caller supplies the real class and name.
            traceLogger.InitializeTrace("LineDisplay", String.Empty);
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "LineDisplaySO", "Remoting Started ...");

            // opened becomes true only when OpenService succeeds. The finalizer checks it to
            // decide whether CloseService still has to run.
            opened = false;

            // Reading the current process is guarded so that a failure here only logs and ends the
            // constructor early, instead of raising an exception into the COM activation of this
            // object.
            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, ToString(), "Get Current Process:");
                // The process handle is kept so that OpenService can send its Id with the remote
                // open call.
                OPOSAppProcess = Process.GetCurrentProcess();
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, ToString(), "Current Process: " + OPOSAppProcess.Id.ToString());
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, ToString(), "Exception: " + e.Message);
                // Early return: binaryConverter, the channel, the remote proxy, the sponsor and
                // the event wrappers all stay null after this path.
                return;
            }

            // The converter shares the trace logger; OpenService later gives it the device name.
            binaryConverter = new BinaryConverter(traceLogger);

            ObjectHandle handle;

            /* Create a IChannel */
            BinaryServerFormatterSinkProvider binaryServerProvider = new BinaryServerFormatterSinkProvider();
            // Full filter level lets the server formatter accept delegates and object references
            // in incoming messages. This process needs that because the remote service calls back
            // into it to deliver events; at the default Low level those callback messages would be
            // refused.
            binaryServerProvider.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;
            // The client provider formats the outgoing calls to the remote service; both providers
            // are passed to whichever channel type is built below.
            BinaryClientFormatterSinkProvider binaryClientProvider = new BinaryClientFormatterSinkProvider();

            // One property bag serves both branches: the IPC branch fills name, portName,
            // typeFilterLevel and authorizedGroup, while the TCP branch fills port,
            // rejectRemoteRequests, name and typeFilterLevel.
            IDictionary properties = new Hashtable();

            // Single activation attribute holding the URL where the remote LineDisplay is created.
            // Each branch fills it with the URL that matches its channel type, and the activation
            // call below needs it to be set.
            UrlAttribute[] attributes = new UrlAttribute[1];
            // Stays false when TCP is forced or when no IpcChannel type is found; either way the
            // TCP branch after the search runs.
            bool IPCFound = false;

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "LineDisplaySO", "Remoting is choosing channel ...");
                                
            // The environment variable forces TCP when it equals "ON" in any letter case, since
            // the third argument of String.Compare ignores case. For example "on" or "On" force
            // TCP, while an unset variable or "OFF" let the IPC search run.
            string value = System.Environment.GetEnvironmentVariable("AIP_OPOS_FORCE_TCP");
            if (value != null && String.Compare(value, "ON", true) == 0)
            {
                IPCFound = false;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "LineDisplaySO", "AIP_OPOS_FORCE_TCP is ON");
                    // Printed to the console as well as to the trace, and only while tracing is
                    // active.
                    Console.WriteLine("AIP_OPOS_FORCE_TCP is ON");
                }
            }
            else
            {
                // The IPC channel type is searched for by name in the assembly that holds
                // TcpChannel and created through reflection, so this code has no compile-time
                // reference to IpcChannel. If that assembly has no such type, the loop ends with
                // IPCFound still false.
                Type[] types = typeof(TcpChannel).Assembly.GetTypes();
                foreach (Type type in types)
                {
                    if (type.Name.Equals("IpcChannel"))
                    {
                        IPCFound = true;
                        // A new GUID as portName gives each proxy its own IPC endpoint, so proxies
                        // in separate processes on the same machine do not compete for one port
                        // name.
                        string name = (System.Guid.NewGuid()).ToString();
                        // Fixed channel name. A second proxy in the same process builds a channel
                        // with the same name, and its registration then fails with the
                        // RemotingException caught below, leaving the first channel in use.
                        properties["name"] = "POSServiceChannel";
                        properties["portName"] = name;
                        properties["typeFilterLevel"] = "Full";
                        // authorizedGroup restricts which accounts may connect to this IPC port.
                        // The group name is obtained from a SID helper rather than written as a
                        // literal, and it is traced below.
                        properties["authorizedGroup"] = ibm.pos.serviceobjects.SID.getRegionalEveryoneFromSID(); // international version for MCS options for underspecified server setups
                        // The argument order matches the IpcChannel constructor that takes a
                        // property dictionary, a client sink provider and a server sink provider;
                        // CreateInstance selects that overload from the argument types.
                        Object[] args = { properties, binaryClientProvider, binaryServerProvider };
                        theChannel = (IChannel)Activator.CreateInstance(type, args);
                        // IPC URL of the remote service, used by the activation call below.
                        attributes[0] = new UrlAttribute("ipc://POSService/IBMPOSServices");
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Verbose, "LineDisplaySO", "authorizedGroup = " + properties["authorizedGroup"]);
                        // Stops at the first type with the matching name, so only one IPC channel
                        // is created.
                        break;
                    }
                }
            }
            if (!IPCFound)
            {
                // rejectRemoteRequests makes the callback listener on the free port accept only
                // connections from this machine.
                properties["port"] = 0; // any free port
                properties["rejectRemoteRequests"] = true;
                // A GUID channel name avoids a clash with any TCP channel already registered in
                // this process, which would otherwise make the registration below fail.
                String tcpName = (System.Guid.NewGuid()).ToString();
                properties["name"] = tcpName;
                // The filter level is set again as a channel property so the TCP channel accepts
                // the same callback payloads as the IPC one.
                properties["typeFilterLevel"] = TypeFilterLevel.Full;
                theChannel = new TcpChannel(properties, binaryClientProvider, binaryServerProvider);
                // The remote service is expected at a fixed loopback address and port; if nothing
                // listens there, the activation below throws out of the constructor.
                attributes[0] = new UrlAttribute("tcp://127.0.0.1:8051/IBMPOSServices");
            }

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "LineDisplaySO", "IPCFound = " + IPCFound.ToString());
                                
            // Registration is attempted without channel security (the false argument). A
            // RemotingException, such as for a name already registered in this process, is logged
            // and ignored, and calls then travel over the channel registered earlier.
            try
            {
                ChannelServices.RegisterChannel(theChannel, false);
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "LineDisplaySO", "Channel " + theChannel.ChannelName + " has been registered");
            }
            catch (RemotingException)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "LineDisplaySO", "Channel " + theChannel.ChannelName + " was already registered");
            }

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "LineDisplaySO", "Number of Registered Channels = " + ChannelServices.RegisteredChannels.Length);
            // The loop below only writes each registered channel's name and priority to the trace;
            // it changes nothing.
            IChannel[] IChannelList = ChannelServices.RegisteredChannels;
            foreach (IChannel IChannelItem in IChannelList)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "LineDisplaySO", "Channel Name: " + IChannelItem.ChannelName);
                    traceLogger.Write(TraceLevel.Verbose, "LineDisplaySO", "Channel Priority: " + IChannelItem.ChannelPriority);
                }
            }

            // The remote object is requested by the full name of the assembly that defines
            // LineDisplay and by the type name, both taken from the type referenced here.
            Type type_remoteableService = typeof(LineDisplay);
            // Initialize the remoteableService object remotely
            Assembly result = Assembly.GetAssembly(type_remoteableService);
            // CreateInstance with a UrlAttribute performs client activation: the LineDisplay is
            // created in the process behind the URL and the returned handle wraps a reference to
            // it. Any later call on remoteableService crosses the channel, so a stopped service
            // surfaces as exceptions in the forwarding methods.
            handle = (ObjectHandle)Activator.CreateInstance(result.ToString(), type_remoteableService.ToString(), attributes);
            // Unwrap yields the transparent proxy that all ILineDisplay methods here call into.
            remoteableService = (LineDisplay)handle.Unwrap();

            // Client sponsor will extend life time of the object on the server side.
            ILease lease = (ILease)((System.MarshalByRefObject)remoteableService).GetLifetimeService();
            // A ClientSponsor with a one-second renewal time extends the remote object's lease by
            // one second each time the lease asks its sponsors, which keeps the remote LineDisplay
            // alive while this proxy is registered. CloseService unregisters and closes it.
            sponsor = new ClientSponsor(new TimeSpan(0, 0, 1));
            // Registering adds this sponsor to the remote object's lease; without it the remote
            // object would be collected when its lease ran out.
            sponsor.Register((System.MarshalByRefObject)remoteableService);

            // C# magic with the status update event
            statusUpdateEventWrapper = new StatusUpdateEventWrapper();
            // onStatusUpdate is attached to the wrapper first, so it is already in place when the
            // remote service gains a handler to call in the next step.
            statusUpdateEventWrapper.LocalStatusUpdateDelegate += new StatusUpdateEvent(onStatusUpdate);
            // The remote event receives a delegate to the wrapper's method, not to this class;
            // CloseService removes it with an equal delegate built from the same wrapper and
            // method.
            remoteableService.statusUpdateEvents += new StatusUpdateEvent(statusUpdateEventWrapper.LocallyHandleStatusUpdate);

            // C# magic with the direct IO event
            directIOEventWrapper = new DirectIOEventWrapper();
            // Same ordering as for status events: the local handler is attached to the wrapper
            // before the wrapper is subscribed remotely.
            directIOEventWrapper.LocalDirectIODelegate += new DirectIOEvent(onDirectIO);
            // Subscribes the wrapper's LocallyHandleDirectIO to the remote directIOEvents;
            // CloseService removes exactly this delegate.
            remoteableService.directIOEvents += new DirectIOEvent(directIOEventWrapper.LocallyHandleDirectIO);

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "LineDisplaySO", "Remoting completed.");
            // Called once setup is finished; OpenService calls InitializeTrace again with the
            // device class and name.
            traceLogger.ReleaseListener();
        }


        /// <summary>
        /// Destructor for LineDisplaySO.
        /// </summary>
        ~LineDisplaySO()
        {
            // Runs on the finalizer thread when the COM client releases the object without closing
            // it. Only an instance whose OpenService succeeded and whose CloseService has not
            // cleared opened is closed here.
            if (opened)
            {
                // Exceptions are swallowed because an exception escaping a finalizer ends the
                // process; by this point the remote side may also be gone.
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
        /// Handler for the common service object status update events.
        /// </summary>
        /// <param name="o"></param>
        /// <param name="arg"></param>
        private void onStatusUpdate(object o, StatusUpdateEventArgs arg)
        {
            Type objectInterface;
            object[] parameters = new object[1];
            String traceString;

            // coInterface is set by OpenService; a status event that arrived before OpenService
            // would throw a NullReferenceException here.
            objectInterface = coInterface.GetType();
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "onStatusUpdate", " - Entry");

            // Convert the parameters to the proper data types for Automation.
            parameters[0] = arg.Status;

            // The parameter array holds the status value alone, and the same array is handed to
            // the queued event object below.
            traceString = "Status = " + parameters[0].ToString();
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "onStatusUpdate", traceString);

            // The counter goes up before queuing, so the first event ever handled carries 1 and
            // numbers follow the order in which the handlers run.
            SequenceNumber = SequenceNumber + 1;
            // The queue is created on first use rather than in the constructor; both handlers
            // share this check and the same queue.
            if (eventsQueue == null)
            {
                eventsQueue = new GenericEventsQueue();
            }
            // The handler adds an entry to the queue instead of calling coInterface itself. The
            // entry carries the trace logger, the sequence number, the event name
            // "SOStatusUpdate", the target control object and the parameter array.
            eventsQueue.Add(new SendEventToMCS(traceLogger, SequenceNumber, "SOStatusUpdate", coInterface, parameters));

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "onStatusUpdate", " - Exit");
        }

        /// <summary>
        /// Handler for the common service object direct I/O events.
        /// </summary>
        /// <param name="o"></param>
        /// <param name="arg"></param>
        private void onDirectIO(object o, DirectIOEventArgs arg)
        {
            Type objectInterface;
            // Three parameters in the order event number, data value, and string; the string slot
            // is filled in below from the event's Blob.
            object[] parameters = new object[3];
            String traceString;

            // As in the status handler, coInterface must already be set by OpenService, since
            // GetType is called on it.
            objectInterface = coInterface.GetType();
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "onDirectIO", " - Entry");

            parameters[0] = arg.EventNumber;
            parameters[1] = arg.Data;
            // A null Blob becomes an empty string, so the control object always receives a string
            // in the third slot.
            if (arg.Blob == null)
            {
                parameters[2] = String.Empty;
            }
            else
            {
                // A non-null Blob is cast to string, turned into bytes with Encoding.Default (the
                // system's ANSI code page) and then encoded by binaryConverter. This mirrors how
                // DirectIO returns its string, so event strings and DirectIO strings reach the
                // caller in the same encoded form. A Blob that is not a string throws
                // InvalidCastException here.
                byte[] encodedString = Encoding.Default.GetBytes((string)arg.Blob);
                parameters[2] = binaryConverter.Encode(encodedString);
            }

            traceString = "EventNumber = " + parameters[0].ToString();
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "onDirectIO", traceString);

            traceString = "Data = " + parameters[1].ToString();
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "onDirectIO", traceString);

            // The trace shows the string after encoding, not the raw Blob.
            traceString = "String = " + parameters[2].ToString();
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "onDirectIO", traceString);

            // Shares the counter with status events: a direct I/O event right after status event 5
            // carries 6.
            SequenceNumber = SequenceNumber + 1;
            if (eventsQueue == null)
            {
                eventsQueue = new GenericEventsQueue();
            }
            // Queued under the event name "SODirectIO" with the three-element parameter array.
            eventsQueue.Add(new SendEventToMCS(traceLogger, SequenceNumber, "SODirectIO", coInterface, parameters));

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "onDirectIO", string.Format(" - Exit - Sequence:{0}", this.SequenceNumber));
        }

        #region ILineDisplay Members

        /// <summary>
        /// Forwarding pattern used by most ILineDisplay methods: clear the codes, call the remote
        /// method, and on a PointOfServiceException return its ErrorCode and keep both codes. Any
        /// other exception, such as a remoting failure after the service process has stopped,
        /// returns OPOS_E_FAILURE; resultCode is set to that value and resultCodeExtended keeps its
        /// cleared value. arg1 goes through unchanged.
        /// </summary>
        public int RefreshWindow(int arg1)
        {
            traceLogger.Write(TraceLevel.Verbose, "RefreshWindow", "(" + arg1.ToString() + ") - Entry");
            // rc starts as success and is changed only by the catch blocks, so a remote call that
            // returns normally gives OPOS_SUCCESS.
            int rc = POSConst.OPOS_SUCCESS;

            // Clear the error codes.
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "refreshWindow(arg1)", "Calling remotableService.refreshWindow(arg1)");
                // Call the remote refreshWindow
                remoteableService.refreshWindow(arg1);
            }
            //If we receive a PointOfServiceException....
            catch (PointOfServiceException e)
            {
                // Set the result codes.
                rc = resultCode = e.ErrorCode;
                // The chained assignment above sets the return value and resultCode in one step;
                // the extended code is stored separately so GetPropertyNumber can report it.
                resultCodeExtended = e.ErrorCodeExtended;

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "refreshWindow(arg1)", "POSException calling remotableService.refreshWindow(arg1), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "refreshWindow(arg1)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                // OPOS_E_FAILURE stands for every exception that is not a PointOfServiceException;
                // the exception itself is only written to the trace.
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }

            traceLogger.Write(TraceLevel.Verbose, "RefreshWindow", "(" + arg1.ToString() + ") - Returning " + rc.ToString());
            return rc;
        }

        /// <summary>
        /// Unlike the other calls, the remote retrieveStatistics reports failure by returning false
        /// and writing resultCode and resultCodeExtended through its ref parameters; rc then takes
        /// the resultCode it wrote. arg1 is passed without binaryConverter decoding and comes back
        /// as the remote side left it. Only PointOfServiceException is caught here, so any other
        /// exception reaches the COM caller.
        /// </summary>
        public int RetrieveStatistics(ref string arg1)
        {
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "RetrieveStatistics", "(arg1) - Entry");
            int rc = POSConst.OPOS_SUCCESS;

            // Clear the error codes.
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "RetrieveStatistics", "Calling remotableService.retrieveStatistics()");
                // The following call will throw an exception (Regardless of Auto Disable value), if the device is not enabled.  This is the desired OPOS behavior.
                if (!remoteableService.retrieveStatistics(ref arg1, ref resultCode, ref resultCodeExtended))
                {
                    // Both codes were already written into the fields by the remote call, so only
                    // the return value has to be copied here.
                    rc = resultCode;
                }
            }
            catch (PointOfServiceException e)
            {
                // Set the result codes.
                rc = resultCode = e.ErrorCode;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "RetrieveStatistics", "POSException calling remotableService.retrieveStatistics(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
            }
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "RetrieveStatistics", "(" + arg1 + ") - returning " + rc.ToString());
            return rc;
        }

        /// <summary>
        /// Tear-down in a fixed order: remote close, detach both event bridges, release the
        /// sponsor, drop the remote reference. Afterwards remoteableService is null, so a later
        /// OpenService or forwarding call on this instance raises a NullReferenceException: methods
        /// with a general catch return OPOS_E_FAILURE, the others pass it to the caller. Only
        /// PointOfServiceException from close is caught.
        /// </summary>
        public int CloseService()
        {
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "CloseService", "() - Entry");
            int rc = POSConst.OPOS_SUCCESS;

            // Clear the error codes.
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "CloseService", "remoteableService = " + remoteableService);
                // The null check lets CloseService run after a constructor that returned early and
                // when it is called a second time.
                if (remoteableService != null)
                {
                    if (traceLogger.isActive())
                        traceLogger.Write(TraceLevel.Verbose, "CloseService", "Calling remotableService.close()");
                    remoteableService.close();
                }
            }
            catch (PointOfServiceException e)
            {
                // Set the result codes.
                rc = resultCode = e.ErrorCode;
                // A close failure is recorded but does not stop the tear-down below, since the
                // exception is caught here.
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "CloseService", "POSException calling remotableService.close(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
            }

            // A new delegate over the same wrapper and method compares equal to the one added in
            // the constructor, so this removal takes the wrapper off the remote event.
            if (remoteableService != null)
            {
                remoteableService.statusUpdateEvents -= new StatusUpdateEvent(statusUpdateEventWrapper.LocallyHandleStatusUpdate);
            }
            if (statusUpdateEventWrapper != null)
            {
                // onStatusUpdate is detached from the wrapper too, and the wrapper is dropped, so
                // a late callback through the wrapper no longer reaches this object.
                statusUpdateEventWrapper.LocalStatusUpdateDelegate -= new StatusUpdateEvent(onStatusUpdate);
            }
            statusUpdateEventWrapper = null;

            if (remoteableService != null)
            {
                // Same removal for the direct I/O event, again relying on delegate equality with
                // the constructor's subscription.
                remoteableService.directIOEvents -= new DirectIOEvent(directIOEventWrapper.LocallyHandleDirectIO);
            }
            if (directIOEventWrapper != null)
            {
                directIOEventWrapper.LocalDirectIODelegate -= new DirectIOEvent(onDirectIO);
            }
            directIOEventWrapper = null;

            // Unregister the client sponsor, and release the remote reference.
            if ((sponsor != null) && (remoteableService != null))
            {
                // opened is cleared only inside this branch, so it becomes false only when both
                // the sponsor and the remote reference were still present; the finalizer then
                // skips a second close.
                opened = false;
                // Unregistering stops the lease renewals, so the remote object can expire; Close
                // then releases the sponsor itself, and the field is nulled so this branch runs
                // once.
                sponsor.Unregister((System.MarshalByRefObject)remoteableService);
                sponsor.Close();
                sponsor = null;
            }
            // The remote reference is dropped even when no sponsor was present, which is what the
            // null checks above rely on in a repeated call.
            remoteableService = null;


            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "CloseService", "() - returning " + rc.ToString());
            return rc;
        }

        /// <summary>
        /// The remote method takes its result as a ref int array, so the caller's int is put into a
        /// one-element array and copied back at the end. arg1 is decoded by binaryConverter before
        /// it is sent.
        /// </summary>
        public int CompareFirmwareVersion(string arg1, ref int arg2)
        {
        	// The array starts with the caller's value; if the remote call throws, arg2 gets back
        	// whatever the array still holds, which is that same value unless the remote side
        	// changed it.
        	int[] arg2Array = { arg2 };
        	// The entry trace calls arg1.ToString() outside the try, so a null arg1 raises
        	// NullReferenceException to the COM caller before any remote call.
        	traceLogger.Write(TraceLevel.Verbose ,"CompareFirmwareVersion" ,"("+arg1.ToString()+", "+arg2.ToString()+") - Entry");
            int rc = POSConst.OPOS_SUCCESS;
        	

            // Clear the error codes.
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)", "Calling remotableService.compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)");
            	remoteableService.compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array);
            }
            catch (PointOfServiceException e)
            {
                // Set the result codes.
                rc = resultCode = e.ErrorCode;
                resultCodeExtended = e.ErrorCodeExtended;

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)", "POSException calling remotableService.compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }

            // Copied back on success and on failure alike; the return code tells the caller
            // whether the value is meaningful.
            arg2	= arg2Array[0];
        	traceLogger.Write(TraceLevel.Verbose ,"CompareFirmwareVersion" ,"("+arg1.ToString()+", "+arg2.ToString()+") - Returning "+rc.ToString());
            return rc;
        }

        /// <summary>
        /// Forwards release with the same code handling as the other calls, but only
        /// PointOfServiceException is caught, so a remoting failure reaches the COM caller as an
        /// exception.
        /// </summary>
        public int ReleaseDevice()
        {
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "ReleaseDevice", "() - Entry");
            int rc = POSConst.OPOS_SUCCESS;

            // Clear the error codes.
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "ReleaseDevice", "Calling remotableService.release()");
                // Call the remote release
                remoteableService.release();
            }
            catch (PointOfServiceException e)
            {
                // Set the result codes.
                rc = resultCode = e.ErrorCode;
                resultCodeExtended = e.ErrorCodeExtended;

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "ReleaseDevice", "POSException calling remotableService.release(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
            }

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "ReleaseDevice", "() - returning " + rc.ToString());
            return rc;
        }

        /// <summary>
        /// Forwards destroyWindow with no arguments, following the same pattern as RefreshWindow,
        /// including the general catch that returns OPOS_E_FAILURE.
        /// </summary>
        public int DestroyWindow()
        {
            traceLogger.Write(TraceLevel.Verbose, "DestroyWindow", "() - Entry");
            int rc = POSConst.OPOS_SUCCESS;

            // Clear the error codes.
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "destroyWindow()", "Calling remotableService.destroyWindow()");
                // Call the remote destroyWindow
                remoteableService.destroyWindow();
            }
            //If we receive a PointOfServiceException....
            catch (PointOfServiceException e)
            {
                // Set the result codes.
                rc = resultCode = e.ErrorCode;
                resultCodeExtended = e.ErrorCodeExtended;

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "destroyWindow()", "POSException calling remotableService.destroyWindow(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "destroyWindow()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }

            traceLogger.Write(TraceLevel.Verbose, "DestroyWindow", "() - Returning " + rc.ToString());
            return rc;
        }

        /// <summary>
        /// Text goes through two decoding steps: DecodeToString first undoes the binary conversion
        /// chosen by BinaryConversion, then DecodeSBCSorDBCSToUnicodeString reads the result as
        /// single- or double-byte text in the cached code page and gives the Unicode string that
        /// the remote displayText receives. arg2 is passed unchanged. Only PointOfServiceException
        /// is caught.
        /// </summary>
        public int DisplayText(string arg1, int arg2)
        {
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "DisplayText", "(" + arg1 + ", " + arg2.ToString() + ") - Entry");

            // CharacterSet is read only when the flag is set; later calls reuse codePage until
            // SetPropertyNumber writes CharacterSet again.
            if (this.askForCharacterSet == true)
            {
                // GetPropertyNumber clears the codes and, on failure, records them and returns 0;
                // clearErrorCodes below then wipes that record before the display call, so a
                // failed read shows up only as codePage 0.
                codePage = GetPropertyNumber((int)OPOS_LineDisplay.OPOS_PIDX_CHARACTER_SET);
                this.askForCharacterSet = false;
            }

            int rc = POSConst.OPOS_SUCCESS;

            // Clear the error codes.
            clearErrorCodes();

            // Inside the call, a codePage of 998 is handed to the decoder as 858 and any other
            // value is handed over unchanged. For example, CharacterSet 998 decodes with 858,
            // while CharacterSet 1252 decodes with 1252. The trace message above names codePage
            // without this substitution.
            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "displayText(binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg1)),arg2 )", "Calling remotableService.displayText(binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg1)),arg2) ");

                // Call the remote displayText
                remoteableService.displayText(binaryConverter.DecodeSBCSorDBCSToUnicodeString(codePage == 998 ? 858 : codePage, binaryConverter.DecodeToString(arg1)), arg2);
            }
            //If we receive a PointOfServiceException....
            catch (PointOfServiceException e)
            {
                // Set the result codes.
                rc = resultCode = e.ErrorCode;
                resultCodeExtended = e.ErrorCodeExtended;

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "displayText(binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg1)),arg2)", "POSException calling remotableService.displayText(binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg1)),arg2), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
            }
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "DisplayText", "(" + arg1 + ", " + arg2.ToString() + ") - Returning " + rc.ToString());
            // rc is success unless a PointOfServiceException was caught; exceptions of other kinds
            // have already left the method.
            return rc;
        }

        /// <summary>
        /// arg1 is decoded by binaryConverter before it is sent; the existing note below covers the
        /// case where the device is not enabled.
        /// </summary>
        public int ResetStatistics(string arg1)
        {
            // As in the other string methods, arg1.ToString() runs before the try, so a null
            // argument raises NullReferenceException to the caller.
            traceLogger.Write(TraceLevel.Verbose, "ResetStatistics", "(" + arg1.ToString() + ") - Entry");
            int rc = POSConst.OPOS_SUCCESS;

            // Clear the error codes.
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "resetStatistics(binaryConverter.DecodeToString(arg1))", "Calling remotableService.resetStatistics(binaryConverter.DecodeToString(arg1))");
                // The following call will throw an exception (Regardless of Auto Disable value), if the device is not enabled.  This is the desired OPOS behavior.
                remoteableService.resetStatistics(binaryConverter.DecodeToString(arg1));
            }
            catch (PointOfServiceException e)
            {
                // Set the result codes.
                rc = resultCode = e.ErrorCode;
                resultCodeExtended = e.ErrorCodeExtended;

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "resetStatistics(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.resetStatistics(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "resetStatistics(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }

            traceLogger.Write(TraceLevel.Verbose, "ResetStatistics", "(" + arg1.ToString() + ") - Returning " + rc.ToString());
            return rc;
        }

        /// <summary>
        /// Forwards clearDescriptors with no arguments, using the general pattern and its
        /// OPOS_E_FAILURE path.
        /// </summary>
        public int ClearDescriptors()
        {
            traceLogger.Write(TraceLevel.Verbose, "ClearDescriptors", "() - Entry");
            int rc = POSConst.OPOS_SUCCESS;

            // Clear the error codes.
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "clearDescriptors()", "Calling remotableService.clearDescriptors()");
                // Call the remote clearDescriptors
                remoteableService.clearDescriptors();
            }
            //If we receive a PointOfServiceException....
            catch (PointOfServiceException e)
            {
                // Set the result codes.
                rc = resultCode = e.ErrorCode;
                resultCodeExtended = e.ErrorCodeExtended;

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "clearDescriptors()", "POSException calling remotableService.clearDescriptors(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "clearDescriptors()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }

            traceLogger.Write(TraceLevel.Verbose, "ClearDescriptors", "() - Returning " + rc.ToString());
            return rc;
        }

        /// <summary>
        /// Both integers are forwarded unchanged to scrollText; only the result codes are
        /// translated.
        /// </summary>
        public int ScrollText(int arg1, int arg2)
        {
            traceLogger.Write(TraceLevel.Verbose, "ScrollText", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Entry");
            int rc = POSConst.OPOS_SUCCESS;

            // Clear the error codes.
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "scrollText(arg1, arg2)", "Calling remotableService.scrollText(arg1, arg2)");
                // Call the remote scrollText
                remoteableService.scrollText(arg1, arg2);
            }
            //If we receive a PointOfServiceException....
            catch (PointOfServiceException e)
            {
                // Set the result codes.
                rc = resultCode = e.ErrorCode;
                resultCodeExtended = e.ErrorCodeExtended;

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "scrollText(arg1, arg2)", "POSException calling remotableService.scrollText(arg1, arg2), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "scrollText(arg1, arg2)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }

            traceLogger.Write(TraceLevel.Verbose, "ScrollText", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Returning " + rc.ToString());
            return rc;
        }

        /// <summary>
        /// The firmware argument is decoded by binaryConverter into a plain string before it is
        /// forwarded; a null argument fails in the entry trace before the try.
        /// </summary>
        public int UpdateFirmware(string arg1)
        {
            traceLogger.Write(TraceLevel.Verbose, "UpdateFirmware", "(" + arg1.ToString() + ") - Entry");
            int rc = POSConst.OPOS_SUCCESS;

            // Clear the error codes.
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "updateFirmware(binaryConverter.DecodeToString(arg1))", "Calling remotableService.updateFirmware(binaryConverter.DecodeToString(arg1))");
                remoteableService.updateFirmware(binaryConverter.DecodeToString(arg1));
            }
            catch (PointOfServiceException e)
            {
                // Set the result codes.
                rc = resultCode = e.ErrorCode;
                resultCodeExtended = e.ErrorCodeExtended;

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "updateFirmware(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.updateFirmware(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "updateFirmware(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }

            traceLogger.Write(TraceLevel.Verbose, "UpdateFirmware", "(" + arg1.ToString() + ") - Returning " + rc.ToString());
            return rc;
        }

        /// <summary>
        /// DefineGlyph is the one method here that uses DecodeToBinary, so the remote defineGlyph
        /// receives the converter's binary result instead of a string; arg1 is passed unchanged.
        /// </summary>
        public int DefineGlyph(int arg1, string arg2)
        {
            traceLogger.Write(TraceLevel.Verbose, "DefineGlyph", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Entry");
            int rc = POSConst.OPOS_SUCCESS;

            // Clear the error codes.
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "defineGlyph(arg1, binaryConverter.DecodeToBinary(arg2))", "Calling remotableService.defineGlyph(arg1, binaryConverter.DecodeToBinary(arg2))");
                remoteableService.defineGlyph(arg1, binaryConverter.DecodeToBinary(arg2));
            }
            catch (PointOfServiceException e)
            {
                // Set the result codes.
                rc = resultCode = e.ErrorCode;
                resultCodeExtended = e.ErrorCodeExtended;

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "defineGlyph(arg1, binaryConverter.DecodeToBinary(arg2))", "POSException calling remotableService.defineGlyph(arg1, binaryConverter.DecodeToBinary(arg2)), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "defineGlyph(arg1, binaryConverter.DecodeToBinary(arg2))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }

            traceLogger.Write(TraceLevel.Verbose, "DefineGlyph", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Returning " + rc.ToString());
            return rc;
        }

        /// <summary>
        /// Same two-step text decoding and lazy CharacterSet read as DisplayText; arg1, arg2 and
        /// arg4 go through unchanged and only arg3 is decoded. Only PointOfServiceException is
        /// caught.
        /// </summary>
        public int DisplayTextAt(int arg1, int arg2, string arg3, int arg4)
        {

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "DisplayTextAt", "(" + arg1.ToString() + ", " + arg2.ToString() + ", " + arg3 + ", " + arg4.ToString() + ") - Entry");

            // Shares the askForCharacterSet flag with DisplayText, so whichever text call runs
            // first after a CharacterSet change does the read for both.
            if (this.askForCharacterSet == true)
            {
                codePage = GetPropertyNumber((int)OPOS_LineDisplay.OPOS_PIDX_CHARACTER_SET);
                this.askForCharacterSet = false;
            }

            int rc = POSConst.OPOS_SUCCESS;

            // Clear the error codes.
            clearErrorCodes();

            // As in DisplayText, a codePage of 998 is passed to the decoder as 858, and other
            // values unchanged.
            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "displayTextAt(arg1,arg2,binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg3)),arg4 )", "Calling remotableService.displayTextAt(arg1,arg2,binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg3)),arg4) ");

                // Call the remote displayTextAt
                remoteableService.displayTextAt(arg1, arg2, binaryConverter.DecodeSBCSorDBCSToUnicodeString(codePage == 998 ? 858 : codePage, binaryConverter.DecodeToString(arg3)), arg4);
            }
            //If we receive a PointOfServiceException....
            catch (PointOfServiceException e)
            {
                // Set the result codes.
                rc = resultCode = e.ErrorCode;
                resultCodeExtended = e.ErrorCodeExtended;

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "displayTextAt(arg1,arg2,binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg3)),arg4)", "POSException calling remotableService.displayTextAt(arg1,arg2,binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg3)),arg4), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
            }

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "DisplayTextAt", "(" + arg1.ToString() + ", " + arg2.ToString() + ", " + arg3 + ", " + arg4.ToString() + ") - Returning " + rc.ToString());
            return rc;
        }

        /// <summary>
        /// Must be the first call after construction: it restarts tracing with the real device
        /// class and name, stores the control object for events, opens the remote device with this
        /// process's Id, and records the outcome for GetOpenResult. The device name is also given
        /// to binaryConverter.
        /// </summary>
        public int OpenService(string DeviceClass, string DeviceName, [MarshalAs(UnmanagedType.IDispatch)] object COInterface)
        {
            // Tracing is restarted here with the caller's class and device name, after the
            // constructor's tracing ended with ReleaseListener.
            traceLogger.InitializeTrace(DeviceClass, DeviceName);
            
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "OpenService", "(" + DeviceClass + ", " + DeviceName + ", " + COInterface.ToString() + ") - Entry");

            // Stored before the remote open, so status or direct I/O events raised during or after
            // the open can be queued against it.
            coInterface = COInterface;
            int rc = POSConst.OPOS_SUCCESS;

            // Clear the error codes.
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "OpenService", "Calling remotableService.open()");
                // Call the remote open
                remoteableService.open(DeviceName, OPOSAppProcess.Id);
            }
            //If we receive a PointOfServiceException....
            catch (PointOfServiceException e)
            {
                // Set the result codes.
                rc = resultCode = e.ErrorCode;
                resultCodeExtended = e.ErrorCodeExtended;

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "OpenService", "POSException calling remotableService.open(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "OpenService", "Exception Type: " + e.GetType().ToString() + " calling remotableService.open(), msg  = " + e.Message);
                // This path sets only rc; resultCode keeps its cleared value, so only the return
                // value and openResult show the failure.
                rc = OPOS_Constants.OPOS_E_FAILURE;
            }

            // The outcome is recorded twice: opened drives the finalizer's clean-up, and
            // openResult is what GetOpenResult reports.
            if (rc == POSConst.OPOS_SUCCESS)
            {
                openResult = 0;
                opened = true;
            }
            else
            {
                // Any failed open records 450 for GetOpenResult, whatever the return code was;
                // opened is left as it was.
                openResult = 450;
            }

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "OpenService", "binaryConverter.setDeviceName(" + DeviceName + ")");
            // The device name reaches the converter whether or not the open succeeded.
            binaryConverter.setDeviceName(DeviceName);

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "OpenService", "(" + DeviceClass + ", " + DeviceName + ", " + COInterface.ToString() + ") - returning " + rc.ToString());
            return rc;
        }

        /// <summary>
        /// The remote call returns the character through a ref int array, so the caller's value
        /// goes in a one-element array and is copied back at the end, even after a failure.
        /// </summary>
        public int ReadCharacterAtCursor(ref int arg1)
        {
            int[] arg1Array = { arg1 };
            traceLogger.Write(TraceLevel.Verbose, "ReadCharacterAtCursor", "(" + arg1.ToString() + ") - Entry");
            int rc = POSConst.OPOS_SUCCESS;

            // Clear the error codes.
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "readCharacterAtCursor(ref arg1Array)", "Calling remotableService.readCharacterAtCursor(ref arg1Array)");
                remoteableService.readCharacterAtCursor(ref arg1Array);
            }
            catch (PointOfServiceException e)
            {
                // Set the result codes.
                rc = resultCode = e.ErrorCode;
                resultCodeExtended = e.ErrorCodeExtended;

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "readCharacterAtCursor(ref arg1Array)", "POSException calling remotableService.readCharacterAtCursor(ref arg1Array), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "readCharacterAtCursor(ref arg1Array)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }

            // Copied back in every case; after a failure it holds the caller's original value
            // unless the remote side changed it.
            arg1 = arg1Array[0];
            traceLogger.Write(TraceLevel.Verbose, "ReadCharacterAtCursor", "(" + arg1.ToString() + ") - Returning " + rc.ToString());
            return rc;
        }

        /// <summary>
        /// The statistics argument is decoded by binaryConverter before forwarding, like
        /// ResetStatistics.
        /// </summary>
        public int UpdateStatistics(string arg1)
        {
            traceLogger.Write(TraceLevel.Verbose, "UpdateStatistics", "(" + arg1.ToString() + ") - Entry");
            int rc = POSConst.OPOS_SUCCESS;

            // Clear the error codes.
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "updateStatistics(binaryConverter.DecodeToString(arg1))", "Calling remotableService.updateStatistics(binaryConverter.DecodeToString(arg1))");
                remoteableService.updateStatistics(binaryConverter.DecodeToString(arg1));
            }
            catch (PointOfServiceException e)
            {
                // Set the result codes.
                rc = resultCode = e.ErrorCode;
                resultCodeExtended = e.ErrorCodeExtended;

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "updateStatistics(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.updateStatistics(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "updateStatistics(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }

            traceLogger.Write(TraceLevel.Verbose, "UpdateStatistics", "(" + arg1.ToString() + ") - Returning " + rc.ToString());
            return rc;
        }

        /// <summary>
        /// Only arg2 is decoded, with DecodeToString; the four integers go through unchanged.
        /// </summary>
        public int SetBitmap(int arg1, string arg2, int arg3, int arg4, int arg5)
        {
            traceLogger.Write(TraceLevel.Verbose, "SetBitmap", "(" + arg1.ToString() + ", " + arg2.ToString() + ", " + arg3.ToString() + ", " + arg4.ToString() + ", " + arg5.ToString() + ") - Entry");
            int rc = POSConst.OPOS_SUCCESS;

            // Clear the error codes.
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "setBitmap(arg1, binaryConverter.DecodeToString(arg2), arg3, arg4, arg5)", "Calling remotableService.setBitmap(arg1, binaryConverter.DecodeToString(arg2), arg3, arg4, arg5)");
                remoteableService.setBitmap(arg1, binaryConverter.DecodeToString(arg2), arg3, arg4, arg5);
            }
            catch (PointOfServiceException e)
            {
                // Set the result codes.
                rc = resultCode = e.ErrorCode;
                resultCodeExtended = e.ErrorCodeExtended;

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "setBitmap(arg1, binaryConverter.DecodeToString(arg2), arg3, arg4, arg5)", "POSException calling remotableService.setBitmap(arg1, binaryConverter.DecodeToString(arg2), arg3, arg4, arg5), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "setBitmap(arg1, binaryConverter.DecodeToString(arg2), arg3, arg4, arg5)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }

            traceLogger.Write(TraceLevel.Verbose, "SetBitmap", "(" + arg1.ToString() + ", " + arg2.ToString() + ", " + arg3.ToString() + ", " + arg4.ToString() + ", " + arg5.ToString() + ") - Returning " + rc.ToString());
            return rc;
        }

        /// <summary>
        /// Round trip for the string: it is decoded by binaryConverter, sent by ref with the
        /// command and a one-element Data array, and the returned string is encoded again before it
        /// goes back to the caller. Data is copied back the same way.
        /// </summary>
        public int DirectIO(int Command, ref int Data, ref string directIOString)
        {
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "DirectIO", "DirectIO entry - directIOString = " + directIOString);

            // Stores the Data Object.
            int[] dataArray = { Data };
            // Decoding happens before clearErrorCodes and outside the try, so an exception thrown
            // while decoding goes to the caller. The value is held as object because the remote
            // directIO takes the string as a ref object.
            object decodedString = binaryConverter.DecodeToString(directIOString);

            // Stores the Rc - resultCode being the generic error number.
            int rc = POSConst.OPOS_SUCCESS;

            // Clear the error codes.
            clearErrorCodes();

            // The command is forwarded unchanged, together with both ref values.
            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "directIO(Command, ref dataArray, ref decodedString)", "Calling remotableService.directIO(Command, ref dataArray, ref decodedString)");
                // Call the remote DirectIO
                remoteableService.directIO(Command, ref dataArray, ref decodedString);
            }
            //If we receive a PointOfServiceException....
            catch (PointOfServiceException e)
            {
                // Set the result codes.
                rc = resultCode = e.ErrorCode;
                resultCodeExtended = e.ErrorCodeExtended;

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "directIO(Command, ref dataArray, ref decodedString)", "POSException calling remotableService.directIO(Command, ref dataArray, ref decodedString), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "directIO(Command, ref dataArray, ref decodedString)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }

            // After the call, decodedString holds what the remote side returned, or the decoded
            // input if the call threw; null goes back to the caller as null.
            if (decodedString == null)
            {
                directIOString = null;
            }
            else
            {
                // A non-null value is assumed to be a string; the cast throws InvalidCastException
                // for anything else.
                string sendStr = (string)decodedString;

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "DirectIO(Command, Data, decodedString)", "directIOString BEFORE binaryConverter.Encode=" + sendStr);

                // Encoding.Default turns the string into bytes in the system's ANSI code page;
                // binaryConverter then encodes those bytes by the current BinaryConversion, the
                // same path onDirectIO uses for event strings.
                byte[] encodedSendStr = Encoding.Default.GetBytes(sendStr);
                directIOString = binaryConverter.Encode(encodedSendStr);

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "DirectIO(Command, Data, decodedString)", "directIOString AFTER binaryConverter.Encode=" + directIOString);
            }

            // Data gets back the first element of the array, whether or not the remote call
            // succeeded.
            Data = dataArray[0];

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "DirectIO(Command, Data, decodedString)", "Data=" + Data);

            return rc;
        }

        /// <summary>
        /// Besides being an ILineDisplay call, CheckHealth is used by SetPropertyNumber with 1 to
        /// gate a change of BinaryConversion; it clears and then sets the error codes, which
        /// SetPropertyNumber overwrites afterwards.
        /// </summary>
        public int CheckHealth(int arg1)
        {
            traceLogger.Write(TraceLevel.Verbose, "CheckHealth", "(" + arg1.ToString() + ") - Entry");
            int rc = POSConst.OPOS_SUCCESS;

            // Clear the error codes.
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "checkHealth(arg1)", "Calling remotableService.checkHealth(arg1)");
                remoteableService.checkHealth(arg1);
            }
            catch (PointOfServiceException e)
            {
                // Set the result codes.
                rc = resultCode = e.ErrorCode;
                resultCodeExtended = e.ErrorCodeExtended;

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "checkHealth(arg1)", "POSException calling remotableService.checkHealth(arg1), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "checkHealth(arg1)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }

            traceLogger.Write(TraceLevel.Verbose, "CheckHealth", "(" + arg1.ToString() + ") - Returning " + rc.ToString());
            return rc;
        }

        /// <summary>
        /// Both integers are forwarded unchanged to setDescriptor; only the result codes are
        /// translated.
        /// </summary>
        public int SetDescriptor(int arg1, int arg2)
        {
            traceLogger.Write(TraceLevel.Verbose, "SetDescriptor", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Entry");
            int rc = POSConst.OPOS_SUCCESS;

            // Clear the error codes.
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "setDescriptor(arg1, arg2)", "Calling remotableService.setDescriptor(arg1, arg2)");
                remoteableService.setDescriptor(arg1, arg2);
            }
            catch (PointOfServiceException e)
            {
                // Set the result codes.
                rc = resultCode = e.ErrorCode;
                resultCodeExtended = e.ErrorCodeExtended;

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "setDescriptor(arg1, arg2)", "POSException calling remotableService.setDescriptor(arg1, arg2), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "setDescriptor(arg1, arg2)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }

            traceLogger.Write(TraceLevel.Verbose, "SetDescriptor", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Returning " + rc.ToString());
            return rc;
        }

        /// <summary>
        /// The six integers are forwarded unchanged to createWindow; failures follow the general
        /// pattern.
        /// </summary>
        public int CreateWindow(int arg1, int arg2, int arg3, int arg4, int arg5, int arg6)
        {
            traceLogger.Write(TraceLevel.Verbose, "CreateWindow", "(" + arg1.ToString() + ", " + arg2.ToString() + ", " + arg3.ToString() + ", " + arg4.ToString() + ", " + arg5.ToString() + ", " + arg6.ToString() + ") - Entry");
            int rc = POSConst.OPOS_SUCCESS;

            // Clear the error codes.
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "createWindow(arg1, arg2, arg3, arg4, arg5, arg6)", "Calling remotableService.createWindow(arg1, arg2, arg3, arg4, arg5, arg6)");
                // Call the remote createWindow
                remoteableService.createWindow(arg1, arg2, arg3, arg4, arg5, arg6);
            }
            //If we receive a PointOfServiceException....
            catch (PointOfServiceException e)
            {
                // Set the result codes.
                rc = resultCode = e.ErrorCode;
                resultCodeExtended = e.ErrorCodeExtended;

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "createWindow(arg1, arg2, arg3, arg4, arg5, arg6)", "POSException calling remotableService.createWindow(arg1, arg2, arg3, arg4, arg5, arg6), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "createWindow(arg1, arg2, arg3, arg4, arg5, arg6)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }

            traceLogger.Write(TraceLevel.Verbose, "CreateWindow", "(" + arg1.ToString() + ", " + arg2.ToString() + ", " + arg3.ToString() + ", " + arg4.ToString() + ", " + arg5.ToString() + ", " + arg6.ToString() + ") - Returning " + rc.ToString());
            return rc;
        }

        /// <summary>
        /// The timeout goes to the remote claim as given. Only PointOfServiceException is caught,
        /// so a remoting failure during claim reaches the COM caller.
        /// </summary>
        public int ClaimDevice(int timeout)
        {
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "ClaimDevice", "(" + timeout.ToString() + ") - Entry");
            int rc = POSConst.OPOS_SUCCESS;

            // Clear the error codes.
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "ClaimDevice", "Calling remotableService.claim()");
                // Call the remote claim
                remoteableService.claim(timeout);
            }
            catch (PointOfServiceException e)
            {
                // Set the result codes.
                rc = resultCode = e.ErrorCode;
                resultCodeExtended = e.ErrorCodeExtended;

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "ClaimDevice", "POSException calling remotableService.claim(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
            }
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "ClaimDevice", "(" + timeout.ToString() + ") - returning " + rc.ToString());
            return rc;
        }

        /// <summary>
        /// Forwards clearText with no arguments, following the general pattern.
        /// </summary>
        public int ClearText()
        {
            traceLogger.Write(TraceLevel.Verbose, "ClearText", "() - Entry");
            int rc = POSConst.OPOS_SUCCESS;

            // Clear the error codes.
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "clearText()", "Calling remotableService.clearText()");
                // Call the remote clearText
                remoteableService.clearText();
            }
            //If we receive a PointOfServiceException....
            catch (PointOfServiceException e)
            {
                // Set the result codes.
                rc = resultCode = e.ErrorCode;
                resultCodeExtended = e.ErrorCodeExtended;

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "clearText()", "POSException calling remotableService.clearText(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "clearText()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }

            traceLogger.Write(TraceLevel.Verbose, "ClearText", "() - Returning " + rc.ToString());
            return rc;
        }

        /// <summary>
        /// Only the first argument, the bitmap string, is decoded by binaryConverter; the three
        /// integers pass unchanged.
        /// </summary>
        public int DisplayBitmap(string arg1, int arg2, int arg3, int arg4)
        {
            traceLogger.Write(TraceLevel.Verbose, "DisplayBitmap", "(" + arg1.ToString() + ", " + arg2.ToString() + ", " + arg3.ToString() + ", " + arg4.ToString() + ") - Entry");
            int rc = POSConst.OPOS_SUCCESS;

            // Clear the error codes.
            clearErrorCodes();

            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "displayBitmap(binaryConverter.DecodeToString(arg1), arg2, arg3, arg4)", "Calling remotableService.displayBitmap(binaryConverter.DecodeToString(arg1), arg2, arg3, arg4)");
                // Call the remote displayBitmap
                remoteableService.displayBitmap(binaryConverter.DecodeToString(arg1), arg2, arg3, arg4);
            }
            //If we receive a PointOfServiceException....
            catch (PointOfServiceException e)
            {
                // Set the result codes.
                rc = resultCode = e.ErrorCode;
                resultCodeExtended = e.ErrorCodeExtended;

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "displayBitmap(binaryConverter.DecodeToString(arg1), arg2, arg3, arg4)", "POSException calling remotableService.displayBitmap(binaryConverter.DecodeToString(arg1), arg2, arg3, arg4), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "displayBitmap(binaryConverter.DecodeToString(arg1), arg2, arg3, arg4)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }

            traceLogger.Write(TraceLevel.Verbose, "DisplayBitmap", "(" + arg1.ToString() + ", " + arg2.ToString() + ", " + arg3.ToString() + ", " + arg4.ToString() + ") - Returning " + rc.ToString());
            return rc;
        }

        /// <summary>
        /// The remote freeze flag is the OR of the control object's request and the application's
        /// FreezeEvents property. For example, if SetPropertyNumber last stored false and this call
        /// passes true, the remote flag becomes true; passing false later sets it back to false.
        /// The remote write is not guarded, so a remote exception escapes, and the return value is
        /// always success.
        /// </summary>
        public int COFreezeEvents(bool Freeze)
        {
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "COFreezeEvents", "(" + Freeze.ToString() + ")");

            coFreezeEvents = Freeze;
            // freezeEvents keeps the application's last value from SetPropertyNumber, so releasing
            // the control object's freeze does not undo an application freeze.
            remoteableService.FreezeEvents = (coFreezeEvents || freezeEvents);

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "COFreezeEvents", "opened = " + opened.ToString());

            return POSConst.OPOS_SUCCESS;
        }

        /// <summary>
        /// Returns 0 after a successful OpenService and 450 after a failed one; before any
        /// OpenService it is the field's default of 0.
        /// </summary>
        public int GetOpenResult()
        {
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "GetOpenResult", "Returning = " + openResult.ToString());
            return openResult;
        }

        /// <summary>
        /// Resets both codes to success, so that the codes read afterwards describe only the
        /// operation that ran since.
        /// </summary>
        private void clearErrorCodes()
        {
            resultCode = POSConst.OPOS_SUCCESS;
            resultCodeExtended = POSConst.OPOS_SUCCESS;

        }

        /// <summary>
        /// Dispatches on the property index: ResultCode, ResultCodeExtended and BinaryConversion
        /// come from local state, and every other supported index is read from the remote service.
        /// Boolean properties are reported as 1 or 0, integer ones as read. A
        /// PointOfServiceException gives 0 with both codes recorded; other exceptions are not
        /// caught and reach the caller. An unknown index sets resultCode to 106 and returns 0.
        /// </summary>
        public int GetPropertyNumber(int PropIndex)
        {
            // Clear the error codes
            if (PropIndex != (int)OPOS_LineDisplay.OPOS_PIDX_RESULT_CODE && PropIndex != (int)OPOS_LineDisplay.OPOS_PIDX_RESULT_CODE_EXTENDED)
            {
                // Reading ResultCode or ResultCodeExtended must not clear them, or the value read
                // would always be success. Example: after a failed ClaimDevice, reading the result
                // code returns that failure's code; reading Columns next clears it first.
                clearErrorCodes();
            }

            int ret;
            
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "GetPropertyNumber", "(" + PropIndex.ToString() + " - " + ((OPOS_LineDisplay)PropIndex).ToString() + ") - Entry");

            // Return the value of a property.

            switch ((OPOS_LineDisplay)PropIndex)
            {
                // The two code properties return early, before the switch-wide ret, and leave the
                // stored codes unchanged.
                case OPOS_LineDisplay.OPOS_PIDX_RESULT_CODE:
                    return resultCode;
                case OPOS_LineDisplay.OPOS_PIDX_RESULT_CODE_EXTENDED:
                    return resultCodeExtended;
                // BinaryConversion is kept in binaryConverter, not in the remote service, so
                // reading it needs no remote call.
                case OPOS_LineDisplay.OPOS_PIDX_BINARY_CONVERSION:
                    return (int)binaryConverter.BinaryConversion;
                case OPOS_LineDisplay.OPOS_PIDX_SCREEN_MODE:
                    // ScreenMode and the other integer properties are passed through as the remote
                    // service reports them.
                    try
                    {
                        ret = remoteableService.ScreenMode;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "ScreenMode", "POSException calling remotableService.ScreenMode(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_FREEZE_EVENTS:
                    // Reads the remote flag, which COFreezeEvents sets to the OR of both freeze
                    // requests; after COFreezeEvents(true) this reports 1 even if the application
                    // last set 0.
                    try
                    {
                        if (remoteableService.FreezeEvents == true)
                            ret = 1;
                        else
                            ret = 0;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "FreezeEvents", "POSException calling remotableService.FreezeEvents(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_CHARACTER_SET:
                    // Also reached from DisplayText and DisplayTextAt when they refresh codePage;
                    // a failure here returns 0, which then becomes the cached code page.
                    try
                    {
                        ret = remoteableService.CharacterSet;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CharacterSet", "POSException calling remotableService.CharacterSet(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_DEVICE_COLUMNS:
                    try
                    {
                        ret = remoteableService.DeviceColumns;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "DeviceColumns", "POSException calling remotableService.DeviceColumns(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                // Claimed, like the other boolean properties, is turned into 1 for true and 0 for
                // false.
                case OPOS_LineDisplay.OPOS_PIDX_CLAIMED:
                    try
                    {
                        if (remoteableService.Claimed == true)
                            ret = 1;
                        else
                            ret = 0;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "Claimed", "POSException calling remotableService.Claimed(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_CAP_BLINK_RATE:
                    try
                    {
                        if (remoteableService.CapBlinkRate == true)
                            ret = 1;
                        else
                            ret = 0;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CapBlinkRate", "POSException calling remotableService.CapBlinkRate(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_DEVICE_DESCRIPTORS:
                    try
                    {
                        ret = remoteableService.DeviceDescriptors;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "DeviceDescriptors", "POSException calling remotableService.DeviceDescriptors(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_COLUMNS:
                    try
                    {
                        ret = remoteableService.Columns;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "Columns", "POSException calling remotableService.Columns(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                // CapReadBack is returned as the integer the remote service reports, as are
                // CapReverse, CapCursorType, CapCharacterSet, CapBlink and CapPowerReporting
                // further down; only the boolean capabilities are mapped to 1 and 0.
                case OPOS_LineDisplay.OPOS_PIDX_CAP_READ_BACK:
                    try
                    {
                        ret = remoteableService.CapReadBack;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CapReadBack", "POSException calling remotableService.CapReadBack(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_CAP_BITMAP:
                    try
                    {
                        if (remoteableService.CapBitmap == true)
                            ret = 1;
                        else
                            ret = 0;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CapBitmap", "POSException calling remotableService.CapBitmap(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_BLINK_RATE:
                    try
                    {
                        ret = remoteableService.BlinkRate;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "BlinkRate", "POSException calling remotableService.BlinkRate(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_CURSOR_UPDATE:
                    try
                    {
                        if (remoteableService.CursorUpdate == true)
                            ret = 1;
                        else
                            ret = 0;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CursorUpdate", "POSException calling remotableService.CursorUpdate(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                // DeviceEnabled is read from the remote service on every call; this proxy keeps no
                // copy of it.
                case OPOS_LineDisplay.OPOS_PIDX_DEVICE_ENABLED:
                    try
                    {
                        if (remoteableService.DeviceEnabled == true)
                            ret = 1;
                        else
                            ret = 0;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "DeviceEnabled", "POSException calling remotableService.DeviceEnabled(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_CAP_COMPARE_FIRMWARE_VERSION:
                    try
                    {
                        if (remoteableService.CapCompareFirmwareVersion == true)
                            ret = 1;
                        else
                            ret = 0;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CapCompareFirmwareVersion", "POSException calling remotableService.CapCompareFirmwareVersion(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_CAP_REVERSE:
                    try
                    {
                        ret = remoteableService.CapReverse;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CapReverse", "POSException calling remotableService.CapReverse(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_CAP_CURSOR_TYPE:
                    try
                    {
                        ret = remoteableService.CapCursorType;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CapCursorType", "POSException calling remotableService.CapCursorType(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_CAP_CHARACTER_SET:
                    try
                    {
                        ret = remoteableService.CapCharacterSet;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CapCharacterSet", "POSException calling remotableService.CapCharacterSet(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_CAP_BRIGHTNESS:
                    try
                    {
                        if (remoteableService.CapBrightness == true)
                            ret = 1;
                        else
                            ret = 0;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CapBrightness", "POSException calling remotableService.CapBrightness(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                // State is passed through as an integer, with 0 returned when the read fails.
                case OPOS_LineDisplay.OPOS_PIDX_STATE:
                    try
                    {
                        ret = remoteableService.State;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "State", "POSException calling remotableService.State(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_DEVICE_WINDOWS:
                    try
                    {
                        ret = remoteableService.DeviceWindows;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "DeviceWindows", "POSException calling remotableService.DeviceWindows(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_POWER_NOTIFY:
                    try
                    {
                        ret = remoteableService.PowerNotify;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "PowerNotify", "POSException calling remotableService.PowerNotify(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_CAP_BLINK:
                    try
                    {
                        ret = remoteableService.CapBlink;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CapBlink", "POSException calling remotableService.CapBlink(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_DEVICE_BRIGHTNESS:
                    try
                    {
                        ret = remoteableService.DeviceBrightness;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "DeviceBrightness", "POSException calling remotableService.DeviceBrightness(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                // MapCharacterSet is boolean on the remote side and mapped to 1 or 0 here.
                case OPOS_LineDisplay.OPOS_PIDX_MAP_CHARACTER_SET:
                    try
                    {
                        if (remoteableService.MapCharacterSet == true)
                            ret = 1;
                        else
                            ret = 0;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "MapCharacterSet", "POSException calling remotableService.MapCharacterSet(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_GLYPH_WIDTH:
                    try
                    {
                        ret = remoteableService.GlyphWidth;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "GlyphWidth", "POSException calling remotableService.GlyphWidth(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_DEVICE_ROWS:
                    try
                    {
                        ret = remoteableService.DeviceRows;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "DeviceRows", "POSException calling remotableService.DeviceRows(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_ROWS:
                    try
                    {
                        ret = remoteableService.Rows;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "Rows", "POSException calling remotableService.Rows(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_CAP_V_MARQUEE:
                    try
                    {
                        if (remoteableService.CapVMarquee == true)
                            ret = 1;
                        else
                            ret = 0;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CapVMarquee", "POSException calling remotableService.CapVMarquee(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_CAP_I_CHAR_WAIT:
                    try
                    {
                        if (remoteableService.CapICharWait == true)
                            ret = 1;
                        else
                            ret = 0;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CapICharWait", "POSException calling remotableService.CapICharWait(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                // CurrentWindow can also be written through SetPropertyNumber, which forwards it
                // unchanged.
                case OPOS_LineDisplay.OPOS_PIDX_CURRENT_WINDOW:
                    try
                    {
                        ret = remoteableService.CurrentWindow;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CurrentWindow", "POSException calling remotableService.CurrentWindow(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_CAP_POWER_REPORTING:
                    try
                    {
                        ret = remoteableService.CapPowerReporting;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CapPowerReporting", "POSException calling remotableService.CapPowerReporting(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_POWER_STATE:
                    try
                    {
                        ret = remoteableService.PowerState;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "PowerState", "POSException calling remotableService.PowerState(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_INTER_CHARACTER_WAIT:
                    try
                    {
                        ret = remoteableService.InterCharacterWait;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "InterCharacterWait", "POSException calling remotableService.InterCharacterWait(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_CAP_STATISTICS_REPORTING:
                    try
                    {
                        if (remoteableService.CapStatisticsReporting == true)
                            ret = 1;
                        else
                            ret = 0;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CapStatisticsReporting", "POSException calling remotableService.CapStatisticsReporting(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_MARQUEE_FORMAT:
                    try
                    {
                        ret = remoteableService.MarqueeFormat;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "MarqueeFormat", "POSException calling remotableService.MarqueeFormat(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_GLYPH_HEIGHT:
                    try
                    {
                        ret = remoteableService.GlyphHeight;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "GlyphHeight", "POSException calling remotableService.GlyphHeight(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_CURSOR_ROW:
                    try
                    {
                        ret = remoteableService.CursorRow;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CursorRow", "POSException calling remotableService.CursorRow(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                // MaximumY and MaximumX are read-only here: SetPropertyNumber has no case for
                // them, so writes end in its default branch.
                case OPOS_LineDisplay.OPOS_PIDX_MAXIMUM_Y:
                    try
                    {
                        ret = remoteableService.MaximumY;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "MaximumY", "POSException calling remotableService.MaximumY(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_MAXIMUM_X:
                    try
                    {
                        ret = remoteableService.MaximumX;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "MaximumX", "POSException calling remotableService.MaximumX(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_MARQUEE_TYPE:
                    try
                    {
                        ret = remoteableService.MarqueeType;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "MarqueeType", "POSException calling remotableService.MarqueeType(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_MARQUEE_REPEAT_WAIT:
                    try
                    {
                        ret = remoteableService.MarqueeRepeatWait;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "MarqueeRepeatWait", "POSException calling remotableService.MarqueeRepeatWait(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_CAP_DESCRIPTORS:
                    try
                    {
                        if (remoteableService.CapDescriptors == true)
                            ret = 1;
                        else
                            ret = 0;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CapDescriptors", "POSException calling remotableService.CapDescriptors(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_CAP_UPDATE_STATISTICS:
                    try
                    {
                        if (remoteableService.CapUpdateStatistics == true)
                            ret = 1;
                        else
                            ret = 0;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CapUpdateStatistics", "POSException calling remotableService.CapUpdateStatistics(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_CAP_H_MARQUEE:
                    try
                    {
                        if (remoteableService.CapHMarquee == true)
                            ret = 1;
                        else
                            ret = 0;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CapHMarquee", "POSException calling remotableService.CapHMarquee(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_CURSOR_COLUMN:
                    try
                    {
                        ret = remoteableService.CursorColumn;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CursorColumn", "POSException calling remotableService.CursorColumn(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_MARQUEE_UNIT_WAIT:
                    try
                    {
                        ret = remoteableService.MarqueeUnitWait;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "MarqueeUnitWait", "POSException calling remotableService.MarqueeUnitWait(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                // DeviceServiceVersion is reported as the integer the remote service gives.
                case OPOS_LineDisplay.OPOS_PIDX_DEVICE_SERVICE_VERSION:
                    try
                    {
                        ret = remoteableService.DeviceServiceVersion;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "DeviceServiceVersion", "POSException calling remotableService.DeviceServiceVersion(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_CAP_UPDATE_FIRMWARE:
                    try
                    {
                        if (remoteableService.CapUpdateFirmware == true)
                            ret = 1;
                        else
                            ret = 0;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CapUpdateFirmware", "POSException calling remotableService.CapUpdateFirmware(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_CAP_CUSTOM_GLYPH:
                    try
                    {
                        if (remoteableService.CapCustomGlyph == true)
                            ret = 1;
                        else
                            ret = 0;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CapCustomGlyph", "POSException calling remotableService.CapCustomGlyph(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_CAP_MAP_CHARACTER_SET:
                    try
                    {
                        if (remoteableService.CapMapCharacterSet == true)
                            ret = 1;
                        else
                            ret = 0;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CapMapCharacterSet", "POSException calling remotableService.CapMapCharacterSet(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_CAP_SCREEN_MODE:
                    try
                    {
                        if (remoteableService.CapScreenMode == true)
                            ret = 1;
                        else
                            ret = 0;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CapScreenMode", "POSException calling remotableService.CapScreenMode(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                // CursorType is the last supported index; its value is forwarded as an integer in
                // both directions.
                case OPOS_LineDisplay.OPOS_PIDX_CURSOR_TYPE:
                    try
                    {
                        ret = remoteableService.CursorType;
                    }
                    catch (PointOfServiceException exc)
                    {
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CursorType", "POSException calling remotableService.CursorType(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                        ret = 0;
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                    }
                    break;
                // Any index not listed above sets resultCode to 106 and returns 0 without a remote
                // call.
                default:
                    resultCode = 106;
                    return 0;
            }
            // Every case above assigns ret in both its try and its catch branch, so ret is always
            // set when control reaches this return.
            return ret;
        }

        /// <summary>
        /// Writes go to the remote service, except BinaryConversion, which goes to binaryConverter,
        /// and FreezeEvents, which is also kept locally. The method returns nothing, so failures
        /// are reported only through resultCode and resultCodeExtended. Indexes with no case here,
        /// including read-only ones such as Columns or State, set resultCode to 106.
        /// </summary>
        public void SetPropertyNumber(int PropIndex, int Number)
        {
            // Clear the error codes
            clearErrorCodes();
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "SetPropertyNumber", "(" + PropIndex.ToString() + " - " + ((OPOS_LineDisplay)PropIndex).ToString() + ", " + Number.ToString() + ") - Entry");
            // Set a property.
            switch ((OPOS_LineDisplay)PropIndex)
            {
                case OPOS_LineDisplay.OPOS_PIDX_BINARY_CONVERSION:
                    try
                    {
                        // A BinaryConversion change is gated on CheckHealth(1); CheckHealth
                        // catches every exception itself, so the catch below only sees a
                        // BinaryConverterException thrown by the converter's setter.
                        int rc = CheckHealth(1);
                        switch (rc)
                        {
                            // Return codes 0, 103 and 105 let the change go ahead with both codes
                            // reset; any other code is stored as resultCode and the conversion
                            // stays as it was. Example: CheckHealth returning 0 updates the
                            // conversion and leaves the codes at success.
                            case 0:
                            case 103:
                            case 105:
                                resultCode = POSConst.OPOS_SUCCESS;
                                resultCodeExtended = 0;
                                // From this point DecodeToString, DecodeToBinary and Encode in
                                // every method follow the new conversion.
                                binaryConverter.BinaryConversion = (OPOS_BinaryConversion)Number;
                                break;
                            default:
                                resultCode = rc;
                                break;
                        }
                    }
                    catch (BinaryConverterException exc)
                    {
                        resultCode = exc.ErrorCode;
                        resultCodeExtended = exc.ErrorCodeExtended;
                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "SetPropertyNumber", "BinaryConverterException, resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_SCREEN_MODE:
                    try
                    {
                        remoteableService.ScreenMode = Number;
                    }
                    catch (PointOfServiceException e)
                    {
                        // Stores the result code.
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;

                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "ScreenMode", "POSException calling remotableService.ScreenMode(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_FREEZE_EVENTS:
                    // Any nonzero Number counts as true. The remote flag is set to this value
                    // alone, without the coFreezeEvents term that COFreezeEvents adds, and the
                    // write has no try, so a remote exception reaches the caller.
                    if (Number != OPOSConst.OPOS_FALSE)
                        freezeEvents = true;
                    else
                        freezeEvents = false;
                    remoteableService.FreezeEvents = freezeEvents;
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_CHARACTER_SET:
                    try
                    {
                        // The flag is set before the remote write, so even when the write fails
                        // the next text call reads CharacterSet again instead of using the old
                        // codePage.
                        askForCharacterSet = true;
                        remoteableService.CharacterSet = Number;
                    }
                    catch (PointOfServiceException e)
                    {
                        // Stores the result code.
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;

                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CharacterSet", "POSException calling remotableService.CharacterSet(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_BLINK_RATE:
                    try
                    {
                        remoteableService.BlinkRate = Number;
                    }
                    catch (PointOfServiceException e)
                    {
                        // Stores the result code.
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;

                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "BlinkRate", "POSException calling remotableService.BlinkRate(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_CURSOR_UPDATE:
                    try
                    {
                        // Nonzero means true for CursorUpdate, as for DeviceEnabled and
                        // MapCharacterSet below.
                        if (Number != OPOSConst.OPOS_FALSE)
                            remoteableService.CursorUpdate = true;
                        else
                            remoteableService.CursorUpdate = false;
                    }
                    catch (PointOfServiceException e)
                    {
                        // Stores the result code.
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;

                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CursorUpdate", "POSException calling remotableService.CursorUpdate(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_DEVICE_ENABLED:
                    try
                    {
                        // Enabling or disabling is forwarded at once; a refusal from the remote
                        // side shows up only in the result codes.
                        if (Number != OPOSConst.OPOS_FALSE)
                            remoteableService.DeviceEnabled = true;
                        else
                            remoteableService.DeviceEnabled = false;
                    }
                    catch (PointOfServiceException e)
                    {
                        // Stores the result code.
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;

                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "DeviceEnabled", "POSException calling remotableService.DeviceEnabled(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_POWER_NOTIFY:
                    try
                    {
                        // PowerNotify and the other integer properties below are forwarded
                        // unchanged; any range check is left to the remote service.
                        remoteableService.PowerNotify = Number;
                    }
                    catch (PointOfServiceException e)
                    {
                        // Stores the result code.
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;

                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "PowerNotify", "POSException calling remotableService.PowerNotify(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_DEVICE_BRIGHTNESS:
                    try
                    {
                        remoteableService.DeviceBrightness = Number;
                    }
                    catch (PointOfServiceException e)
                    {
                        // Stores the result code.
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;

                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "DeviceBrightness", "POSException calling remotableService.DeviceBrightness(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_MAP_CHARACTER_SET:
                    try
                    {
                        if (Number != OPOSConst.OPOS_FALSE)
                            remoteableService.MapCharacterSet = true;
                        else
                            remoteableService.MapCharacterSet = false;
                    }
                    catch (PointOfServiceException e)
                    {
                        // Stores the result code.
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;

                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "MapCharacterSet", "POSException calling remotableService.MapCharacterSet(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_CURRENT_WINDOW:
                    try
                    {
                        remoteableService.CurrentWindow = Number;
                    }
                    catch (PointOfServiceException e)
                    {
                        // Stores the result code.
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;

                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CurrentWindow", "POSException calling remotableService.CurrentWindow(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_INTER_CHARACTER_WAIT:
                    try
                    {
                        remoteableService.InterCharacterWait = Number;
                    }
                    catch (PointOfServiceException e)
                    {
                        // Stores the result code.
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;

                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "InterCharacterWait", "POSException calling remotableService.InterCharacterWait(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_MARQUEE_FORMAT:
                    try
                    {
                        remoteableService.MarqueeFormat = Number;
                    }
                    catch (PointOfServiceException e)
                    {
                        // Stores the result code.
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;

                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "MarqueeFormat", "POSException calling remotableService.MarqueeFormat(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_CURSOR_ROW:
                    try
                    {
                        remoteableService.CursorRow = Number;
                    }
                    catch (PointOfServiceException e)
                    {
                        // Stores the result code.
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;

                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CursorRow", "POSException calling remotableService.CursorRow(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_MARQUEE_TYPE:
                    try
                    {
                        remoteableService.MarqueeType = Number;
                    }
                    catch (PointOfServiceException e)
                    {
                        // Stores the result code.
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;

                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "MarqueeType", "POSException calling remotableService.MarqueeType(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_MARQUEE_REPEAT_WAIT:
                    try
                    {
                        remoteableService.MarqueeRepeatWait = Number;
                    }
                    catch (PointOfServiceException e)
                    {
                        // Stores the result code.
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;

                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "MarqueeRepeatWait", "POSException calling remotableService.MarqueeRepeatWait(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_CURSOR_COLUMN:
                    try
                    {
                        remoteableService.CursorColumn = Number;
                    }
                    catch (PointOfServiceException e)
                    {
                        // Stores the result code.
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;

                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CursorColumn", "POSException calling remotableService.CursorColumn(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_MARQUEE_UNIT_WAIT:
                    try
                    {
                        remoteableService.MarqueeUnitWait = Number;
                    }
                    catch (PointOfServiceException e)
                    {
                        // Stores the result code.
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;

                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "MarqueeUnitWait", "POSException calling remotableService.MarqueeUnitWait(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                    }
                    break;
                case OPOS_LineDisplay.OPOS_PIDX_CURSOR_TYPE:
                    try
                    {
                        remoteableService.CursorType = Number;
                    }
                    catch (PointOfServiceException e)
                    {
                        // Stores the result code.
                        resultCode = e.ErrorCode;
                        resultCodeExtended = e.ErrorCodeExtended;

                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Error, "CursorType", "POSException calling remotableService.CursorType(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
                    }
                    break;
                // Read-only and unknown indexes end here with resultCode 106, and nothing is sent
                // to the remote service.
                default:
                    resultCode = 106;
                    break;
            }
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "SetPropertyNumber", "(" + PropIndex.ToString() + " - " + ((OPOS_LineDisplay)PropIndex).ToString() + ", " + Number.ToString() + ") - Exit");
        }

        /// <summary>
        /// Each supported index clears the codes, reads the string from the remote service and
        /// returns it as received, without binaryConverter encoding. A PointOfServiceException
        /// records both codes and returns the literal "[Error]". The default branch does not clear
        /// the codes, so an unknown index sets resultCode to 106 and leaves resultCodeExtended at
        /// its previous value.
        /// </summary>
        public string GetPropertyString(int PropIndex)
        {
            string ret;

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "(" + PropIndex.ToString() + " - " + ((OPOS_LineDisplay)PropIndex).ToString() + ") - Entry");
            StringBuilder StringData = new StringBuilder();
            switch ((OPOS_LineDisplay)PropIndex)
            {
                case OPOS_LineDisplay.OPOS_PIDXT_DEVICE_SERVICE_DESCRIPTION:
                    {
                        // The codes are cleared inside each case rather than before the switch, so
                        // the default branch keeps whatever extended code was stored earlier.
                        clearErrorCodes();
                        try
                        {
                            ret = remoteableService.DeviceServiceDescription;
                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String = " + ret);
                            return ret;
                        }
                        catch (PointOfServiceException exc)
                        {
                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "DeviceServiceDescription", "POSException calling remotableService.DeviceServiceDescription(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                            resultCode = exc.ErrorCode;
                            resultCodeExtended = exc.ErrorCodeExtended;
                            // "[Error]" is returned as an ordinary string; a caller can tell it
                            // from a real description only by reading ResultCode afterwards.
                            return "[Error]";
                        }
                    }
                case OPOS_LineDisplay.OPOS_PIDXT_CUSTOM_GLYPH_LIST:
                    {
                        clearErrorCodes();
                        try
                        {
                            ret = remoteableService.CustomGlyphList;
                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String = " + ret);
                            return ret;
                        }
                        catch (PointOfServiceException exc)
                        {
                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CustomGlyphList", "POSException calling remotableService.CustomGlyphList(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                            resultCode = exc.ErrorCode;
                            resultCodeExtended = exc.ErrorCodeExtended;
                            return "[Error]";
                        }
                    }
                case OPOS_LineDisplay.OPOS_PIDXT_CHARACTER_SET_LIST:
                    {
                        clearErrorCodes();
                        try
                        {
                            ret = remoteableService.CharacterSetList;
                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String = " + ret);
                            return ret;
                        }
                        catch (PointOfServiceException exc)
                        {
                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CharacterSetList", "POSException calling remotableService.CharacterSetList(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                            resultCode = exc.ErrorCode;
                            resultCodeExtended = exc.ErrorCodeExtended;
                            return "[Error]";
                        }
                    }
                case OPOS_LineDisplay.OPOS_PIDXT_SCREEN_MODE_LIST:
                    {
                        clearErrorCodes();
                        try
                        {
                            ret = remoteableService.ScreenModeList;
                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String = " + ret);
                            return ret;
                        }
                        catch (PointOfServiceException exc)
                        {
                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "ScreenModeList", "POSException calling remotableService.ScreenModeList(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                            resultCode = exc.ErrorCode;
                            resultCodeExtended = exc.ErrorCodeExtended;
                            return "[Error]";
                        }
                    }
                // CheckHealthText is read from the remote service, so it reflects the latest
                // remote checkHealth, including the one SetPropertyNumber runs before a
                // BinaryConversion change.
                case OPOS_LineDisplay.OPOS_PIDXT_CHECK_HEALTH_TEXT:
                    {
                        clearErrorCodes();
                        try
                        {
                            ret = remoteableService.CheckHealthText;
                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String = " + ret);
                            return ret;
                        }
                        catch (PointOfServiceException exc)
                        {
                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "CheckHealthText", "POSException calling remotableService.CheckHealthText(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                            resultCode = exc.ErrorCode;
                            resultCodeExtended = exc.ErrorCodeExtended;
                            return "[Error]";
                        }
                    }
                case OPOS_LineDisplay.OPOS_PIDXT_PHYSICAL_DEVICE_NAME:
                    {
                        clearErrorCodes();
                        try
                        {
                            ret = remoteableService.PhysicalDeviceName;
                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String = " + ret);
                            return ret;
                        }
                        catch (PointOfServiceException exc)
                        {
                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "PhysicalDeviceName", "POSException calling remotableService.PhysicalDeviceName(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                            resultCode = exc.ErrorCode;
                            resultCodeExtended = exc.ErrorCodeExtended;
                            return "[Error]";
                        }
                    }
                case OPOS_LineDisplay.OPOS_PIDXT_PHYSICAL_DEVICE_DESCRIPTION:
                    {
                        clearErrorCodes();
                        try
                        {
                            ret = remoteableService.PhysicalDeviceDescription;
                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String = " + ret);
                            return ret;
                        }
                        catch (PointOfServiceException exc)
                        {
                            if (traceLogger.isActive())
                                traceLogger.Write(TraceLevel.Error, "PhysicalDeviceDescription", "POSException calling remotableService.PhysicalDeviceDescription(), ErrorCode = " + exc.ErrorCode + " ErrorCodeExtended = " + exc.ErrorCodeExtended);
                            resultCode = exc.ErrorCode;
                            resultCodeExtended = exc.ErrorCodeExtended;
                            return "[Error]";
                        }
                    }
                // Indexes outside the seven string properties return "[Error]" with resultCode
                // 106.
                default:
                    resultCode = 106;
                    return "[Error]";
            }
        }

        /// <summary>
        /// No string property can be written through this proxy: every call clears the codes, then
        /// sets resultCode to 106, and makes no remote call.
        /// </summary>
        public void SetPropertyString(int PropIndex, string String)
        {
            // Clear the error codes
            clearErrorCodes();
            // Set after the clear, so ResultCode reads 106 and ResultCodeExtended reads success.
            resultCode = 106;
        }
        #endregion
    }
}
